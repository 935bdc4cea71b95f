/*
 * Drives the timer program's main form through its setup dialog and checks laps, numbered title
 * logs, row editing and saved layouts. Start picks a layout in the setup dialog or cancels it,
 * closes every other dialog and keeps their texts in mSeen. The constructor makes the per-test
 * XDG_DATA_HOME folder with the save folder inside before any start, and Dispose deletes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using PrjElvinixTimer;
using Xunit;

namespace Elvinix.Tests
{
	/// <summary>
	/// 006: the save folder is a fresh temporary one per test (LocalApplicationData follows
	/// XDG_DATA_HOME under Mono); the shipped title log is read from bin/PrjElvinixTimer/.
	/// </summary>
	public class TimerTests : IDisposable
	{
		readonly string mOldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		readonly string mData = Path.Combine(Path.GetTempPath(), "TimerTests" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Where the program is expected to save its logs and layouts.
		/// </summary>
		string SaveDir { get { return Path.Combine(mData, "Galmeza", "PrjElvinixTimer"); } }

		public TimerTests()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", mData);
			Directory.CreateDirectory(SaveDir);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", mOldData);
			Directory.Delete(mData, true);
		}

		/// <summary>
		/// Shows FormMain as Main does; its setup dialog picks clXml ("" the defaults, null Cancel).
		/// Other dialogs are closed and their texts land in mSeen.
		/// </summary>
		FormMain Start(string clXml)
		{
			FormMain clForm = new FormMain();
			mSeen = Ui.Dialogs(() => clForm.Show(), f =>
			{
				if (!(f is FormSetup)) { f.Close(); return; }
				ComboBox clCombo = Ui.Get<ComboBox>(f, "comboBox_Xml");
				// "" selects the default entry; for null it is selected too, then Cancel is
				// pressed.
				clCombo.SelectedIndex = clCombo.Items.IndexOf(clXml ?? "");
				Ui.Get<Button>(f, clXml == null ? "button_Cancel" : "button_OK").PerformClick();
			});
			Ui.Pump(50);
			return clForm;
		}

		List<string> mSeen;

		static ListViewItem Row(FormMain clForm, int i)
		{
			return Ui.Get<ListView>(clForm, "listView").Items[i];
		}

		[Fact]
		public void LapAfterPlayFillsTheFirstFreeRowAndChoosingTheTitleReadsItBack()
		{
			FormMain clForm = Start("");
			try
			{
				Assert.Empty(Ui.Dialogs(() =>
				{
					Ui.Get<Button>(clForm, "button_Play").PerformClick();
					Ui.Pump(50);
					Ui.Call(clForm, "FormMain_KeyPress", clForm, new KeyPressEventArgs('l'));
					// Two laps right after Play: rows 0 and 1 fill and no dialog appears.
					Ui.Call(clForm, "FormMain_KeyPress", clForm, new KeyPressEventArgs('l'));
				}));

				string sLap = Row(clForm, 0).SubItems[2].Text;
				DateTime clTime;
				Assert.True(ClsTime.String2DateTime(sLap, out clTime));
				// A negative difference, shown in blue.
				Assert.StartsWith("-00:00:0", Row(clForm, 0).SubItems[3].Text);
				Assert.Equal(Color.Blue, Row(clForm, 0).SubItems[3].ForeColor);
				Assert.NotEqual("", Row(clForm, 1).SubItems[2].Text);
				Assert.Equal("", Row(clForm, 2).SubItems[2].Text);
				// The run is saved as a numbered log.
				Assert.True(File.Exists(Path.Combine(SaveDir, "Title(2).txt")));

				// The first title entry loads that log back into the rows.
				Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_Title").DropDownItems[0].PerformClick();
				Assert.Equal(sLap, Row(clForm, 0).SubItems[2].Text);
				Assert.NotEqual("", Row(clForm, 1).SubItems[2].Text);
			}
			finally
			{
				clForm.Close();
			}
		}

		[Fact]
		public void TheHighestLogIsReadALineOfFiveFieldsIsReportedAndATieIsRed()
		{
			// Run(10) must win over Run(9), so the numbers compare as numbers, not as text; its
			// line b has five fields and is reported, leaving only a.
			File.WriteAllText(Path.Combine(SaveDir, "Run(9).txt"), "HH:mm:ss.fff\r\nx,00:00:05.000,,\r\n");
			File.WriteAllText(Path.Combine(SaveDir, "Run(10).txt"),
				"HH:mm:ss.fff\r\na,00:00:00.000,,\r\nb,00:00:01.000,,,00:00:02.000\r\n");
			FormMain clForm = Start("");
			try
			{
				Assert.Contains(mSeen, s => s.Contains("書式が異常です 1"));
				Assert.Single(Ui.Get<ListView>(clForm, "listView").Items);
				Assert.Equal("a", Row(clForm, 0).Text);

				// Lap before Play records zero: equal to the best, so red.
				Ui.Get<Button>(clForm, "button_Lap").PerformClick();
				Assert.Equal("00:00:00.000", Row(clForm, 0).SubItems[3].Text);
				// 0 equals a's best of zero, so the lap column is red.
				Assert.Equal(Color.Red, Row(clForm, 0).SubItems[2].ForeColor);
				// The number after the highest, 10, is used.
				Assert.True(File.Exists(Path.Combine(SaveDir, "Run(11).txt")));
			}
			finally
			{
				clForm.Close();
			}
		}

		[Fact]
		public void ARowEditKeepsAnMmSsBestTimeAndCtrlASelectsEveryRow()
		{
			// A log whose times have no hours part.
			File.WriteAllText(Path.Combine(SaveDir, "Run(1).txt"), "mm:ss.fff\r\na,01:02.345,,\r\nb,00:03.000,,\r\n");
			FormMain clForm = Start("");
			try
			{
				ListView clList = Ui.Get<ListView>(clForm, "listView");
				clList.Items[0].Selected = true;
				// Double-click opens the row's edit dialog, which is accepted unchanged.
				Ui.Dialogs(() => Ui.Call(clForm, "listView_MouseDoubleClick", clList, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)),
					f => Ui.Get<Button>(f, "button_OK").PerformClick());
				DateTime clTime;
				Assert.True(ClsTime.String2DateTime(Row(clForm, 0).SubItems[1].Text, out clTime));
				// 01:02.345 still reads as 1 min 2.345 s.
				Assert.Equal(new TimeSpan(0, 0, 1, 2, 345), clTime.TimeOfDay);

				// Sent straight to the list's OnKeyDown.
				Ui.Call(clList, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
				Assert.Equal(2, clList.SelectedItems.Count);
			}
			finally
			{
				clForm.Close();
			}
		}

		[Fact]
		public void TheLayoutSavedOnCloseIsWhatTheSetupChoiceLoads()
		{
			using (FileStream clFile = File.Create(Path.Combine(SaveDir, "Mine.xml")))
			{
				// A layout file written as ClsSave would be.
				new XmlSerializer(typeof(ClsSave)).Serialize(clFile, new ClsSave { mFormColor = "Khaki" });
			}
			FormMain clForm = Start("Mine.xml");
			Assert.Equal("Khaki", clForm.BackColor.Name);
			// First is expected to set TopMost, which Exit then saves.
			Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_First").PerformClick();
			Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_Exit").PerformClick();

			clForm = Start("Mine.xml");
			try
			{
				Assert.True(clForm.TopMost);
				Assert.Equal("Khaki", clForm.BackColor.Name);
			}
			finally
			{
				clForm.Close();
			}

			//--- a layout file that cannot be read is written anew on close
			File.WriteAllText(Path.Combine(SaveDir, "Mine.xml"), "-");
			clForm = Start("Mine.xml");
			Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_First").PerformClick();
			Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_Exit").PerformClick();
			clForm = Start("Mine.xml");
			try
			{
				Assert.True(clForm.TopMost);
			}
			finally
			{
				clForm.Close();
			}

			// The default layout stays untouched by the saves to Mine.xml.
			clForm = Start("");
			try
			{
				Assert.False(clForm.TopMost);
				Assert.Equal("CornflowerBlue", clForm.BackColor.Name);
			}
			finally
			{
				clForm.Close();
			}
		}

		[Fact]
		public void CancellingTheSetupDialogEndsTheProgram()
		{
			FormMain clForm = Start(null);
			// Cancel leaves the form hidden.
			Assert.False(clForm.Visible);
		}
	}
}
