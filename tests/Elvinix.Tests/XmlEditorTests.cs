/*
 * Tests for the XML editor's main form and its command property dialog, driven through the Ui
 * reflection helpers rather than by the user. Each main-form test shows a FormMain, loads a
 * temporary XML file, and checks the tabs and buttons, a save and reopen cycle, or a drag and drop
 * of files. The Dump text flattens every tab and action so that two states can be compared as one
 * string. The FormBase tests set the edited object's properties and check the command line the OK
 * button produces.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PrjElvinixEffect;
using PrjElvinixXmlEditor;
using Xunit;

namespace Elvinix.Tests
{
	public class XmlEditorTests
	{
		/// <summary>
		/// Tab T1 holds B1, with width, mode, an escaped chat condition and two commands, and B2,
		/// with a number condition and a /send line; tab T2 is empty.
		/// </summary>
		const string Xml =
			"<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\n<SaveData>\n" +
			"\t<tab>\n\t\t<name>T1</name>\n" +
			"\t\t<btn>\n\t\t\t<name>B1</name>\n\t\t\t<width>100</width>\n\t\t\t<mode>strong</mode>\n\t\t\t<comchat>^wa&amp;ko</comchat>\n" +
			"\t\t\t<com1>/snd \"a.wav\" 80 0</com1>\n\t\t\t<com2>/text 0 ${bottom-10} \"Sans\" 12 \"White\" \"xy\"</com2>\n\t\t</btn>\n" +
			"\t\t<btn>\n\t\t\t<name>B2</name>\n\t\t\t<comno>^1$</comno>\n\t\t\t<com1>/send abc hello world</com1>\n\t\t</btn>\n\t</tab>\n" +
			"\t<tab>\n\t\t<name>T2</name>\n\t</tab>\n</SaveData>\n";

		static string TempXml(string clName, string clText)
		{
			// A previous run's file is deleted first; passing null text leaves the path absent,
			// which is how save targets are made.
			string clPath = Path.Combine(Path.GetTempPath(), "elvinix008_" + clName + ".xml");
			File.Delete(clPath);
			if (clText != null) File.WriteAllText(clPath, clText);
			return clPath;
		}

		/// <summary>Opens the XML as the Open menu does once its file dialog returns.</summary>
		static void Open(FormMain clForm, string clPath)
		{
			// Loading is started directly and the test then pumps messages until the form is
			// enabled again, failing if that takes over 10 seconds.
			Ui.Call(clForm, "StartLoadXml", clPath);
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!clForm.Enabled && DateTime.Now < end) Ui.Pump(20);
			Assert.True(clForm.Enabled);
		}

		static CustomTabControl Tabs(FormMain clForm)
		{
			return Ui.Get<CustomTabControl>(clForm, "tabControl");
		}

		/// <summary>The texts of the buttons on the first tab (they sit in the tab page's panel).</summary>
		static string Buttons(CustomTabControl clTabs)
		{
			string clTexts = "";
			// Controls[0] is the panel that holds the tab page's buttons.
			foreach (Control c in clTabs.TabPages[0].Controls[0].Controls) if (c is Button) clTexts += c.Text + ";";
			return clTexts;
		}

		static string Dump(CustomTabControl clTabs)
		{
			string clRes = "";
			// Every action field and com1 to com9 are written, so any change made by a save and
			// reopen shows up as a string difference.
			foreach (ClsTab clTab in clTabs.GetTabList())
			{
				clRes += "[" + clTab.GetName() + "]";
				foreach (ClsAction a in clTab.GetActAll())
				{
					clRes += a.mName + "," + a.mWidth + "," + a.mHeight + "," + a.mLayer + "," + a.mMode + "," + a.mComChat + "," + a.mComNo + ";";
					for (int i = 1; i <= 9; i++) clRes += a.GetComLine("com" + i) + ";";
				}
			}
			return clRes;
		}

		[Fact]
		public void OpenShowsTabsAndButtons()
		{
			FormMain clForm = new FormMain();
			try
			{
				clForm.Show();
				Open(clForm, TempXml("open", Xml));
				CustomTabControl clTabs = Tabs(clForm);
				Assert.Equal(2, clTabs.TabCount);
				Assert.Equal("T1", clTabs.TabPages[0].Text);
				Assert.Equal("T2", clTabs.TabPages[1].Text);
				Assert.Equal("B1;B2;", Buttons(clTabs));
				Assert.True(Ui.Get<Button>(clForm, "button_NewButton").Enabled);
			}
			finally { clForm.Close(); }
		}

		[Fact]
		public void SaveAndReopenGivesTheSameActions()
		{
			FormMain clForm = new FormMain();
			try
			{
				clForm.Show();
				// & and < in the tab and button names, the chat condition, a /send line and a /text text
				Open(clForm, TempXml("src", Xml.Replace("T1<", "T&amp;1&lt;<").Replace("B1<", "B&amp;1&lt;<").Replace("ko<", "k&lt;o<")
					.Replace("\"xy\"</com2>", "\"Tom &amp; &lt;Jerry&gt;\"</com2>\n\t\t\t<com3>/send \"184\" Q&amp;A &lt;now</com3>")));
				string clBefore = Dump(Tabs(clForm));
				// The entities come back decoded; height 44 and layer 3 are not in the XML, so
				// they come from defaults, the mode reads STRONG, and the empty comno leaves an
				// empty field.
				Assert.StartsWith("[T&1<]B&1<,100,44,3,STRONG,^wa&k<o,;", clBefore);
				Assert.Contains(";/text 0 ${bottom-10} \"Sans\" 12 \"White\" \"Tom & <Jerry>\";/send \"184\" Q&A <now;", clBefore);
				string clPath = TempXml("saved", null);
				var clSeen = Ui.Dialogs(() => Ui.Call(clForm, "SaveXml", clPath));
				// The success message box is caught by Dialogs and closed automatically.
				Assert.Contains(clSeen, s => s.Contains("正常に保存できました"));
				// mode strong is written, and the ADD default is left out
				Assert.Contains("<mode>strong</mode>", File.ReadAllText(clPath));
				Assert.Single(File.ReadAllLines(clPath), l => l.Contains("<mode>"));

				// New clears the form, so the reopened state comes only from the saved file.
				Ui.Call(clForm, "ToolStripMenuItem_New_Click", null, EventArgs.Empty);
				// Reopening the saved file must raise no dialog at all.
				Assert.Empty(Ui.Dialogs(() => Open(clForm, clPath)));
				Assert.Equal(clBefore, Dump(Tabs(clForm)));
				// saved again, the file is the same
				string clAgain = TempXml("again", null);
				Ui.Dialogs(() => Ui.Call(clForm, "SaveXml", clAgain));
				// Equal text from a second save shows that loading and saving change nothing
				// further.
				Assert.Equal(File.ReadAllText(clPath), File.ReadAllText(clAgain));
			}
			finally { clForm.Close(); }
		}

		[Fact]
		public void DroppedFilesBecomeAButtonWithTheirCommands()
		{
			FormMain clForm = new FormMain();
			try
			{
				clForm.Show();
				Open(clForm, TempXml("drop", Xml));
				string[] clFiles = new string[12];
				// p0 is a sound file and p1 to p11 are images, twelve in all.
				for (int i = 0; i < 12; i++) clFiles[i] = "/x/p" + i + (i == 0 ? ".wav" : ".png");
				DragEventArgs clArgs = new DragEventArgs(new DataObject(DataFormats.FileDrop, clFiles), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
				// The naming dialog is answered by typing the button name and clicking OK.
				Ui.Dialogs(() => Ui.Call(clForm, "tabControl_DragDrop", clForm, clArgs), f =>
				{
					Ui.Get<TextBox>(f, "textBox_TabName").Text = "Dropped";
					Ui.Get<Button>(f, "button_OK").PerformClick();
				});
				ClsTab clTab = (ClsTab)Tabs(clForm).GetTabList()[0];
				// Index 2 is the new action after B1 and B2.
				ClsAction clAct = (ClsAction)clTab.GetActAll()[2];
				Assert.Equal("Dropped", clAct.mName);
				// The .wav becomes a /snd line and each .png an /img line at 0 0, so com9 holds
				// the eighth image, p8.
				Assert.Equal("/snd \"/x/p0.wav\"", clAct.GetComLine("com1"));
				Assert.Equal("/img 0 0 \"/x/p8.png\"", clAct.GetComLine("com9"));
				// only com1..com9 are saved, so no tenth command is taken
				Assert.Null(clAct.GetComLine("com10"));
				Assert.Equal("B1;B2;Dropped;", Buttons(Tabs(clForm)));
			}
			finally { clForm.Close(); }
		}

		static PropertyDescriptorCollection Props(FormBase clForm)
		{
			// mObject is what the dialog edits; its properties are reached through its
			// TypeConverter rather than by name.
			object clObj = Ui.Get<object>(clForm, "mObject");
			return TypeDescriptor.GetConverter(clObj).GetProperties(clObj);
		}

		static string Ok(FormBase clForm)
		{
			// OK is checked as enabled before its click handler is called, and the produced line
			// is read from mLine.
			Assert.True(Ui.Get<Button>(clForm, "button_OK").Enabled);
			Ui.Call(clForm, "button_OK_Click", null, EventArgs.Empty);
			return clForm.mLine;
		}

		[Fact]
		public void PropertyDialogMakesACommandLineThatReadsBack()
		{
			// The dialog is made with no starting line, so it begins from its defaults.
			FormBase clForm = new FormBase(EN_USERCONTROL.COMTEXT, null, false);
			object clObj = Ui.Get<object>(clForm, "mObject");
			PropertyDescriptorCollection clProps = Props(clForm);
			clProps["mX"].SetValue(clObj, "${right-5}");
			// a bad Y expression keeps OK off
			clProps["mY"].SetValue(clObj, "${bottom-10}+x");
			Assert.False(Ui.Get<Button>(clForm, "button_OK").Enabled);
			clProps["mY"].SetValue(clObj, "${bottom-10}");
			// The line is expected to show this 10.5 size as 10.
			clProps["mFont"].SetValue(clObj, new Font(FontFamily.GenericSansSerif, 10.5f));
			clProps["mText"].SetValue(clObj, "a <b> & c");
			string clLine = Ok(clForm);
			Assert.StartsWith("/text ${right-5} ${bottom-10} \"", clLine);
			// the text stays as typed; the XML is escaped only where it is written
			Assert.EndsWith("\" 10 \"White\" \"a <b> & c\"", clLine);

			// editing the line again gives it back unchanged
			Assert.Equal(clLine, Ok(new FormBase(EN_USERCONTROL.COMTEXT, clLine, true)));
		}

		[Fact]
		public void PropertyDialogMakesAConditionLine()
		{
			// Started from "(" as its line, the condition dialog has OK disabled.
			FormBase clForm = new FormBase(EN_USERCONTROL.SETNO, "(", true);
			Assert.False(Ui.Get<Button>(clForm, "button_OK").Enabled);
			Props(clForm)["mNo"].SetValue(Ui.Get<object>(clForm, "mObject"), "^1[0-9]$");
			// A condition line is the pattern alone, with no command word in front.
			Assert.Equal("^1[0-9]$", Ok(clForm));
		}
	}
}
