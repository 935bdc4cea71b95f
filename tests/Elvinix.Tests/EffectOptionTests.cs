/*
 * Checks the effect program's option dialog in two ways: answered through the main form's option
 * button, or shown alone with preset settings so its background preview can be sampled.
 * OpenFromMain saves the settings file's bytes and restores or deletes them afterwards, then
 * resets FormEffect.mData, so no test leaks settings into another. ShowOption fills mData before
 * the dialog is built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrjElvinixEffect;
using Xunit;

namespace Elvinix.Tests
{
	/// <summary>
	/// 003's option dialog: opened by the main form's option button (saved on OK), or shown on its
	/// own to watch its preview of a background source.
	/// </summary>
	public class EffectOptionTests
	{
		static string DatPath { get { return FormEffect.GetIniPath() + "\\PrjElvinixEffect.dat"; } }

		/// <summary>Clicks the main form's option button; clAnswer works the dialog. Restores the settings file.</summary>
		static List<string> OpenFromMain(Action<Form> clAnswer, Action clAfter)
		{
			// null records that no file existed, so the cleanup deletes the one the test wrote.
			byte[] clOld = File.Exists(DatPath) ? File.ReadAllBytes(DatPath) : null;
			FormEffect clMain = new FormEffect();
			try
			{
				// Only the option dialog goes to clAnswer; any other dialog raised by the click is
				// closed unanswered.
				List<string> clSeen = Ui.Dialogs(() => Ui.Get<ToolStripButton>(clMain, "toolStripButton_Option").PerformClick(),
					f => { if (f is FormEffectOption) clAnswer(f); else f.Close(); });
				// Runs inside the try so it still sees the saved file before the finally puts back
				// the old one.
				clAfter();
				return clSeen;
			}
			finally
			{
				clMain.Dispose();
				if (clOld != null) File.WriteAllBytes(DatPath, clOld); else File.Delete(DatPath);
				FormEffect.mData = new ClsData();
			}
		}

		/// <summary>Shows the dialog on its own for the given saved settings and lets its preview run.</summary>
		static FormEffectOption ShowOption(Action<ClsData> clSetup)
		{
			FormEffect.mData = new ClsData();
			clSetup(FormEffect.mData);
			FormEffectOption clForm = new FormEffectOption();
			clForm.StartPosition = FormStartPosition.Manual;
			clForm.Location = new Point(0, 500);
			clForm.Show();
			// Gives the preview time to draw before the test samples it.
			Ui.Pump(700);
			return clForm;
		}

		static Bitmap Preview(Form clForm)
		{
			// A copy, so later redraws of the dialog do not change the bitmap being checked.
			return new Bitmap(Ui.Get<PictureBox>(clForm, "pictureBox_Back").Image);
		}

		[Fact]
		public void OkSavesChangedValuesAndTheNextStartReadsThemBack()
		{
			int inX = 0;
			List<string> clSeen = OpenFromMain(f =>
			{
				//--- an X that is no number keeps the last one read
				inX = FormEffect.mData.mEffectX;
				Ui.Get<TextBox>(f, "textBox_X").Text = "abc";
				Ui.Get<TrackBar>(f, "trackBar_FPS").Value = 42;
				// Index 10 is expected to give the 800 × 600 output checked below.
				Ui.Get<ComboBox>(f, "comboBox_Output").SelectedIndex = 10;
				Ui.Get<CheckBox>(f, "checkBox_AntiAlias").Checked = true;
				Ui.Get<TextBox>(f, "textBox_ImagePath").Text = "/tmp/effect_images";
				Ui.Get<Button>(f, "button_OK").PerformClick();
			}, () =>
			{
				Assert.Equal("/tmp/effect_images", FormEffect.mTable["imagepath"]);
				// A newly built FormEffect is expected to read the saved settings back into
				// FormEffect.mData, which the next lines check.
				new FormEffect().Dispose();
				ClsData clData = FormEffect.mData;
				Assert.Equal(new object[] { 42, 800, 600, true, "/tmp/effect_images", inX },
					new object[] { clData.mEffectFPS, clData.mEffectOutputWidth, clData.mEffectOutputHeight, clData.mEffectTextAntiAlias, clData.mEffectImagePath, clData.mEffectX });
			});
			// Only the option dialog itself appears: the bad X raises no message.
			Assert.Single(clSeen);
		}

		[Fact]
		public void CancelChangesNothing()
		{
			int inFPS = 0;
			byte[] clBefore = null;
			OpenFromMain(f =>
			{
				inFPS = FormEffect.mData.mEffectFPS;
				clBefore = File.Exists(DatPath) ? File.ReadAllBytes(DatPath) : null;
				// Always a value different from the current one, so Cancel has a real change to
				// discard.
				Ui.Get<TrackBar>(f, "trackBar_FPS").Value = inFPS == 30 ? 31 : 30;
				Ui.Get<Button>(f, "button_Cancel").PerformClick();
			}, () =>
			{
				Assert.Equal(inFPS, FormEffect.mData.mEffectFPS);
				// The settings file is byte for byte what it was before the dialog opened.
				Assert.Equal(clBefore, File.Exists(DatPath) ? File.ReadAllBytes(DatPath) : null);
			});
		}

		[Fact]
		public void CameraSourceShowsUprightMovingFramesOfTheStandInCamera()
		{
			FormEffectOption clForm = ShowOption(d => { d.mEffectDrawMode = EN_DARWMODE.CAMERA; d.mEffectBackCamera = "Stand-in Camera"; });
			try
			{
				Bitmap clFirst = Preview(clForm);
				// the camera draws a red band over the top of its picture: seen at the top when upright
				Assert.Equal(Color.Red.ToArgb(), clFirst.GetPixel(clFirst.Width / 2, 2).ToArgb());
				// Not red at the bottom, so the picture is not upside down.
				Assert.NotEqual(Color.Red.ToArgb(), clFirst.GetPixel(clFirst.Width / 2, clFirst.Height - 3).ToArgb());
				Ui.Pump(500);
				Bitmap clNext = Preview(clForm);
				// Three quarters down lies below the red band, where the moving picture should
				// differ between the two samples.
				int y = clFirst.Height * 3 / 4;
				Assert.Contains(Enumerable.Range(0, clFirst.Width), x => clFirst.GetPixel(x, y) != clNext.GetPixel(x, y));
			}
			finally { clForm.Close(); }
		}

		[Fact]
		public void DesktopSourceCapturesTheSetArea()
		{
			// a green window at 100..500 x 100..400; the area 350..650 x 150..375 holds its right edge
			Form clMark = new Form { FormBorderStyle = FormBorderStyle.None, BackColor = Color.Lime, ShowInTaskbar = false,
				StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(400, 300) };
			// Shown first so it is on screen when the dialog captures.
			clMark.Show();
			FormEffectOption clForm = ShowOption(d =>
			{
				d.mEffectDrawMode = EN_DARWMODE.DESKTOP;
				d.mEffectX = 350; d.mEffectY = 150; d.mEffectW = 300; d.mEffectH = 225;
			});
			try
			{
				Bitmap clBmp = Preview(clForm);
				Assert.Equal(Color.Lime.ToArgb(), clBmp.GetPixel(clBmp.Width / 4, clBmp.Height / 2).ToArgb());
				Assert.NotEqual(Color.Lime.ToArgb(), clBmp.GetPixel(clBmp.Width * 3 / 4, clBmp.Height / 2).ToArgb());
			}
			finally { clForm.Close(); clMark.Close(); }
		}

		[Fact]
		public void VariableTableRefusesReservedWordAndListsOthers()
		{
			FormEffectOption clForm = ShowOption(d => { });
			try
			{
				// The second tab holds the variable table.
				Ui.Get<TabControl>(clForm, "tabControl").SelectedIndex = 1;
				TextBox clKey = Ui.Get<TextBox>(clForm, "textBox_TableKey");
				Ui.Get<TextBox>(clForm, "textBox_TableValue").Text = " red ";
				// Leading spaces and capitals: the test expects the key trimmed and lowercased and
				// the value trimmed to "red".
				clKey.Text = " Name";
				List<string> clSeen = Ui.Dialogs(() => Ui.Get<Button>(clForm, "button_AddTable").PerformClick());
				Assert.Contains("nameは予約語です", Assert.Single(clSeen));
				Assert.False(ClsVariableTable.ChkValue("name"));

				clKey.Text = "OptColor";
				Ui.Get<Button>(clForm, "button_AddTable").PerformClick();
				// Listed under its lowercased key.
				ListViewItem clRow = Ui.Get<ListView>(clForm, "listView_Table").Items.Cast<ListViewItem>().Single(i => i.Text == "optcolor");
				Assert.Equal("red", clRow.SubItems[1].Text);
				Assert.Equal("red", ClsVariableTable.GetValue("optcolor"));
			}
			finally { ClsVariableTable.DelValue("optcolor"); clForm.Close(); }
		}
	}
}
