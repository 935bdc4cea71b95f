/*
 * Starts the effect program's main form on the shipped XML or on XML008, and learns which actions
 * ran from the dialogs that Ran collects. The tests cover reloads, comments from the bridge
 * program and the plugin, the comment and extension queues, time triggers, XML loading, .nya
 * drawing, position expressions, text wrapping and the negative filter. Start and Close point
 * FormEffect.mData at the test XML and back; Dispose drops the IPC server after each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Text;
using System.Windows.Forms;
using PrjElvinixEffect;
using PrjElvinixEffectPlugin;
using Xunit;

namespace Elvinix.Tests
{
	/// <summary>
	/// 003: the main form as Main creates it. No WPF under Mono, so an action that runs ends in
	/// the error dialog naming it (FormEffect.ExecAction); that dialog is how a test sees it ran.
	/// </summary>
	public class EffectTests : IDisposable
	{
		/// <summary>Takes down the IPC server the form opened, so other tests see 003 not running.</summary>
		public void Dispose()
		{
			object clIpc = Ui.Get<object>(typeof(FormEffect), "mIpcManager");
			// Also makes a second call harmless: the plugin test calls Dispose itself and xUnit
			// calls it again at the end.
			if (clIpc == null) return;
			ChannelServices.UnregisterChannel(Ui.Get<IChannel>(clIpc, "mServerChannel"));
			RemotingServices.Disconnect(Ui.Get<MarshalByRefObject>(clIpc, "mElvinixEffectRemoting"));
			Ui.Set(typeof(FormEffect), "mIpcManager", null);
		}

		const string XML008 =
			"<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\r\n<SaveData>\r\n\t<tab>\r\n\t\t<name>T1</name>\r\n" +
			"\t\t<btn>\r\n\t\t\t<name>Both</name>\r\n\t\t\t<layer>1</layer>\r\n\t\t\t<width>90</width>\r\n\t\t\t<mode>strong</mode>\r\n" +
			"\t\t\t<backcolor>#FF0000</backcolor>\r\n\t\t\t<comchat>^hello &amp;</comchat>\r\n\t\t\t<comuser_id>^LIME</comuser_id>\r\n" +
			"\t\t\t<com1>/send 184 thanks ${name}</com1>\r\n\t\t</btn>\r\n" +
			"\t\t<btn>\r\n\t\t\t<name>NoCond</name>\r\n\t\t\t<com1>/time 100</com1>\r\n\t\t</btn>\r\n\t</tab>\r\n\t<tab>\r\n\t\t<name>T2</name>\r\n" +
			"\t\t<btn>\r\n\t\t\t<name>Elapsed</name>\r\n\t\t\t<comtime>1000</comtime>\r\n\t\t</btn>\r\n" +
			"\t\t<btn>\r\n\t\t\t<name>Left</name>\r\n\t\t\t<comtime>@60000</comtime>\r\n\t\t</btn>\r\n\t</tab>\r\n</SaveData>\r\n";

		/// <summary>Starts the main form on clXml (null: the shipped XML) and waits for its buttons.</summary>
		static FormEffect Start(string clXml)
		{
			FormEffect clForm = new FormEffect();
			// Reset to the shipped XML first, so a null clXml never inherits a path left by an
			// earlier test.
			FormEffect.mData.mEffectXmlPath = FormEffect.GetAssemblyPath() + "\\ElvinixElvinix.xml";
			if (clXml != null)
			{
				File.WriteAllText("effect_test.xml", clXml, Encoding.UTF8);
				FormEffect.mData.mEffectXmlPath = Path.GetFullPath("effect_test.xml");
			}
			// ThreadWaitFinish waits for the tab control's loading thread; the pump then lets the
			// buttons appear before the test touches them.
			Ui.Dialogs(() => { clForm.Show(); Ui.Get<CustomTabControl>(clForm, "tabControl").ThreadWaitFinish(); Ui.Pump(300); });
			return clForm;
		}

		static void Close(FormEffect clForm)
		{
			FormEffect.mData.mEffectXmlPath = FormEffect.GetAssemblyPath() + "\\ElvinixElvinix.xml";
			clForm.Close();
		}

		/// <summary>Names of the actions that ran during clAction (from their error dialogs).</summary>
		static List<string> Ran(Action clAction)
		{
			return Ui.Dialogs(() => { clAction(); Ui.Pump(600); }).Select(s =>
			{
				List<string> l = s.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();
				// The action's name is two lines below the line starting with ErrorMessage; for
				// the lines "ErrorMessage…", any line, "テスト" it returns "テスト".
				return l[l.FindIndex(x => x.StartsWith("ErrorMessage")) + 2];
			}).ToList();
		}

		static Hashtable Comment(string clChat, string clUser)
		{
			return new Hashtable { { "no", 3 }, { "chat", clChat }, { "user_id", clUser }, { "name", "bob" }, { "gno", "G3" } };
		}

		[Fact]
		public void StartShowsShippedXmlAndButtonRunsItsAction()
		{
			FormEffect clForm = Start(null);
			try
			{
				CustomTabControl clTab = Ui.Get<CustomTabControl>(clForm, "tabControl");
				Assert.Equal(1, clTab.TabCount);
				Button clButton = clTab.TabPages[0].Controls[0].Controls.OfType<Button>().Single();
				Assert.Equal("テスト", clButton.Text);
				Assert.Equal(new[] { "テスト" }, Ran(() => clButton.PerformClick()));
			}
			finally { Close(clForm); }
		}

		[Fact]
		public void TwoReloadsWithFocusOnAButtonLeaveEachTabOnce()
		{
			FormEffect clForm = Start(XML008);
			try
			{
				CustomTabControl clTab = Ui.Get<CustomTabControl>(clForm, "tabControl");
				//--- a user's click leaves the focus on the button inside the tab page
				Assert.True(clTab.TabPages[0].Controls[0].Controls[0].Focus());
				// Both reloads are fired before messages are pumped; the tabs must still end up
				// listed once each.
				Ui.Dialogs(() =>
				{
					Ui.Call(clForm, "toolStripButton_ReLoad_Click", clForm, EventArgs.Empty);
					Ui.Call(clForm, "toolStripButton_ReLoad_Click", clForm, EventArgs.Empty);
					Ui.Pump(600);
				});
				Assert.Equal(new[] { "T1", "T2" }, clTab.TabPages.Cast<TabPage>().Select(p => p.Text));
			}
			finally { Close(clForm); }
		}

		[Fact]
		public void BridgeCommentRunsOnlyActionsWhoseConditionsAllMatch()
		{
			FormEffect clForm = Start(XML008);
			PrjElvinixEffectConnect.ClsIpcControl clIpc = null;
			try
			{
				//--- 007 as started: PrjElvinixUstBridge.exe name comment (its user is LIMECHAT2)
				MethodInfo clMain = Assembly.Load("PrjElvinixUstBridge").EntryPoint;
				// "hello & bye" matches ^hello & and the user matches ^LIME, so Both runs; NoCond,
				// with no condition, and the time-only buttons do not.
				Assert.Equal(new[] { "Both" }, Ran(() => clMain.Invoke(null, new object[] { new[] { "bob", "hello & bye" } })));
				clIpc = new PrjElvinixEffectConnect.ClsIpcControl();
				// Same chat but user "other" fails ^LIME, so nothing runs.
				Assert.Empty(Ran(() => clIpc.RecvComment(Comment("hello & bye", "other"))));
			}
			finally { if (clIpc != null) clIpc.Dispose(); Close(clForm); }
		}

		[Fact]
		public void PluginConnectsAndItsLabelResetsWhenTheLinkDrops()
		{
			FormEffect clForm = Start(null);
			ClsPlugin clPlugin = new ClsPlugin();
			clPlugin.Boot();
			Form clConnect = Application.OpenForms.OfType<PrjElvinixEffectPlugin.FormMain>().Single();
			try
			{
				Ui.Get<Button>(clConnect, "button_Connect").PerformClick();
				Assert.NotNull(ClsPlugin.mControl);
				Assert.True(Ui.Get<Label>(clConnect, "label_ConnectSuccess").Visible);

				// Drops the server mid-test; the next call into the plugin cannot reach it and is
				// expected to clear mControl, and within 1200 ms the form resets its label and
				// button.
				Dispose();
				clPlugin.RecvComment(Comment("x", "y"));
				Assert.Null(ClsPlugin.mControl);
				Ui.Pump(1200);
				Assert.False(Ui.Get<Label>(clConnect, "label_ConnectSuccess").Visible);
				Assert.Equal("接続", Ui.Get<Button>(clConnect, "button_Connect").Text);
			}
			finally { clConnect.Close(); clPlugin.Disconnect(); Close(clForm); }
		}

		[Fact]
		public void SendQueuesCommentsThePluginFetchesInOrder()
		{
			FormEffect clForm = Start(null);
			ClsPlugin clPlugin = new ClsPlugin();
			// Set directly, without going through the connect form.
			ClsPlugin.mControl = new PrjElvinixEffectConnect.ClsIpcControl();
			try
			{
				// Normal entries are a mail and a text; SendComment hands them out in the order
				// queued, and admin entries come only from SendAdmComment.
				FormEffect.ExecComment(EN_COMMENT.NORMAL, new ArrayList { "184", "one" });
				FormEffect.ExecComment(EN_COMMENT.NORMAL, new ArrayList { "", "two" });
				FormEffect.ExecComment(EN_COMMENT.ADMIN, new ArrayList { "red", "adm" });
				string clMail, clComment;
				Assert.True(clPlugin.SendComment(out clMail, out clComment));
				Assert.Equal("184/one", clMail + "/" + clComment);
				Assert.True(clPlugin.SendComment(out clMail, out clComment));
				Assert.Equal("/two", clMail + "/" + clComment);
				Assert.False(clPlugin.SendComment(out clMail, out clComment));
				Assert.True(clPlugin.SendAdmComment(out clMail, out clComment));
				Assert.Equal("red/adm", clMail + "/" + clComment);
			}
			finally { clPlugin.Disconnect(); Close(clForm); }
		}

		[Fact]
		public void ExtensionAnswerRunsOkOrNgButton()
		{
			FormEffect clForm = Start(XML008);
			ClsPlugin clPlugin = new ClsPlugin();
			ClsPlugin.mControl = new PrjElvinixEffectConnect.ClsIpcControl();
			try
			{
				FormEffect.ExecExtension("T2", "Elapsed", "T2", "Left");
				// The queued request is handed out once, then null.
				Assert.Equal("0", clPlugin.SendExtension());
				Assert.Null(clPlugin.SendExtension());
				// Answer 0 is expected to run the first button given (Elapsed) and 1 the second
				// (Left).
				Assert.Equal(new[] { "Elapsed" }, Ran(() => clPlugin.RecvExtension(0)));
				Assert.Equal(new[] { "Left" }, Ran(() => clPlugin.RecvExtension(1)));
			}
			finally { clPlugin.Disconnect(); Close(clForm); }
		}

		[Fact]
		public void ViewerTimeFiresEachTimeConditionOnceWhenPassed()
		{
			FormEffect clForm = Start(XML008);
			ClsPlugin clPlugin = new ClsPlugin();
			ClsPlugin.mControl = new PrjElvinixEffectConnect.ClsIpcControl();
			// One base time, so the four calls differ only in the offsets given.
			DateTime clNow = DateTime.Now;
			try
			{
				// 500 ms elapsed and 2 minutes left: neither threshold has been passed.
				Assert.Empty(Ran(() => clPlugin.RecvTime(clNow.AddMilliseconds(-500), clNow.AddMinutes(2))));
				// 2 s elapsed passes 1000 ms, so Elapsed fires.
				Assert.Equal(new[] { "Elapsed" }, Ran(() => clPlugin.RecvTime(clNow.AddSeconds(-2), clNow.AddMinutes(2))));
				// 30 s left is under 60000 ms, so Left fires; Elapsed already fired and does not
				// repeat.
				Assert.Equal(new[] { "Left" }, Ran(() => clPlugin.RecvTime(clNow.AddSeconds(-5), clNow.AddSeconds(30))));
				// Both have fired, so nothing runs again.
				Assert.Empty(Ran(() => clPlugin.RecvTime(clNow.AddSeconds(-9), clNow)));
			}
			finally { clPlugin.Disconnect(); Close(clForm); }
		}

		[Fact]
		public void LoadXmlReadsWhat008WritesAndMakesButtons()
		{
			// An unreadable width: one message naming width, and the action is then expected to
			// hold 75.
			File.WriteAllText("effect_test.xml", XML008.Replace("<width>90</width>", "<width>x</width>"), Encoding.UTF8);
			using (Form clForm = new Form())
			{
				CustomTabControl clTab = new CustomTabControl();
				clForm.Controls.Add(clTab);
				List<string> clSeen = Ui.Dialogs(() => { clTab.LoadXml("effect_test.xml", false, null); clTab.ThreadWaitFinish(); Ui.Pump(300); });
				Assert.Contains("width", Assert.Single(clSeen));
				clTab.MakeButton(null, null);

				Assert.Equal(new[] { "T1", "T2" }, clTab.GetTabList().Cast<ClsTab>().Select(t => t.GetName()));
				Button[] clButtons = clTab.TabPages[0].Controls[0].Controls.OfType<Button>().ToArray();
				ClsAction clAct = clTab.GetAction(clButtons[0].Name);
				Assert.Equal("Both", clButtons[0].Text);
				Assert.Equal(Color.Red.ToArgb(), clButtons[0].BackColor.ToArgb());
				// The &amp; comes back as a plain & in mComChat.
				Assert.Equal(new object[] { 1, EN_MODE.STRONG, "^hello &", 75 }, new object[] { clAct.mLayer, clAct.mMode, clAct.mComChat, clAct.mWidth });
				// com1 splits into command, mail and the rest, which keeps its spaces and its
				// ${name} unreplaced.
				Assert.Equal(new[] { "/send", "184", "thanks ${name}" }, clAct.GetCom("com1"));
				clAct.Clone().SetMember("com1", "/time 5");
				Assert.Equal("/send", clAct.GetCom("com1")[0]);
				// Names must differ, as GetAction looks actions up by them.
				Assert.NotEqual(clButtons[0].Name, clButtons[1].Name);
			}
		}

		[Fact]
		public void NyaFileIsReadAndDrawnAtItsPlace()
		{
			string clPath = Path.GetFullPath("effect_test.nya");
			using (BinaryWriter w = new BinaryWriter(File.Create(clPath)))
			{
				// Writes one record: an Int32 byte length, then the UTF-8 text.
				Action<string> s = t => { byte[] b = Encoding.UTF8.GetBytes(t); w.Write(b.Length); w.Write(b); };
				foreach (string t in "HEAD Start|Framerate=12|Frames=1|HEAD End|DEFINE Start|Type=DefineBitsLossless2|objectID=1|Format=5|Width=4|Height=4|Data=".Split('|')) s(t);
				// 64 bytes: 4 × 4 pixels of 4 bytes each.
				w.Write(64);
				for (int i = 0; i < 16; i++) w.Write(new byte[] { 255, 0, 0, 255 });
				foreach (string t in "----|Type=DefineShape|objectID=2|ClippedBitmapObjectID=1|----|DEFINE End|FRAME Start|PlaceObject2,2,0,1,10,20|ShowFrame|End|FRAME End".Split('|')) s(t);
			}
			using (Bitmap clBmp = new Bitmap(64, 64))
			using (Graphics g = Graphics.FromImage(clBmp))
			{
				FormEffect.mData = new ClsData();
				new ClsEffectNya(1, 5, 5, clPath, false).Exec(g, null, 1, true);
				// The checks fit a 4 × 4 image drawn from (15, 25), the placement (10, 20) plus 5,
				// 5: (16, 26) is inside it and (12, 26) lies to its left, untouched.
				Assert.Equal(Color.Blue.ToArgb(), clBmp.GetPixel(16, 26).ToArgb());
				Assert.Equal(0, clBmp.GetPixel(12, 26).A);
			}
		}

		[Fact]
		public void PositionsAreWorkedOutOnTheOutputSize()
		{
			FormEffect.mData = new ClsData();
			FormEffect.mData.mEffectDrawMode = EN_DARWMODE.GRAPHIC;
			FormEffect.mData.mEffectOutputWidth = 800;
			ClsAction clAct = new ClsAction();
			// Half the 800-pixel output width.
			Assert.Equal("400", ClsTool.ReplacePositionXY(clAct, "${center}", true));
			// 370 + 110 = 480, so the bottom resolves to 480 here.
			Assert.Equal("370", ClsTool.ReplacePositionXY(clAct, "${bottom-110}", false));
			// (800 − 886) / 2 = −43.
			Assert.Equal("-43", ClsTool.ReplacePositionXY(clAct, "(${right} - 886)/2", true));
			Assert.ThrowsAny<Exception>(() => ClsTool.ReplacePositionXY(clAct, "${center}+", true));

			//--- each tag takes its own variable or range
			ClsVariableTable.SetValue("posa", "10");
			ClsVariableTable.SetValue("posb", "20");
			try
			{
				Assert.Equal("30", ClsTool.ReplacePositionXY(clAct, "${posa}+${posb}", true));
				Assert.Equal("200", ClsTool.ReplacePositionWH(clAct, "${posa}*${posb}"));
				// Each range gives its lower end here: 5 + 9 = 14, and ${6-5} gives 5.
				Assert.Equal("14", ClsTool.ReplacePositionXY(clAct, "${5-6}+${9-10}", true));
				Assert.Equal("5", ClsTool.ReplacePositionXY(clAct, "${6-5}", true));
			}
			finally { ClsVariableTable.DelValue("posa"); ClsVariableTable.DelValue("posb"); }
		}

		[Fact]
		public void TextWiderThan1280IsDrawnWrappedOverItsLines()
		{
			FormEffect.mData = new ClsData();
			// Sixty WWWW words at 32 points are far wider than 1280 pixels on one line.
			string clText = string.Join(" ", Enumerable.Repeat("WWWW", 60));
			using (Bitmap clBmp = ClsEffectText.CreateTexture(FontFamily.GenericSansSerif.Name, 32, "#000000", clText))
			{
				Assert.InRange(clBmp.Width, 1, 1280);
				Assert.True(clBmp.Height > 80);
				//--- the lower half holds the wrapped lines
				Assert.Contains(Enumerable.Range(clBmp.Height / 2, clBmp.Height / 2),
					y => Enumerable.Range(0, clBmp.Width).Any(x => clBmp.GetPixel(x, y).A > 0));
			}
		}

		[Fact]
		public void NegaFilterInvertsOnlyItsAreaWhenWidthIsNotMultipleOf4()
		{
			using (Bitmap clBmp = new Bitmap(5, 4))
			{
				using (Graphics g = Graphics.FromImage(clBmp)) g.Clear(Color.White);
				// Only x 1..2 on row 2 are inside: black there, white everywhere else.
				ClsTool.DrawFilter(null, clBmp, "nega", new Rectangle(1, 2, 2, 1));
				for (int y = 0; y < 4; y++)
					for (int x = 0; x < 5; x++)
						Assert.Equal((y == 2 && x >= 1 && x <= 2) ? 0 : 255, (int)clBmp.GetPixel(x, y).R);
			}
		}
	}
}
