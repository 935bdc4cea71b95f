/*
 * Exercises the key display form against a live X server: keys go down and up through XTEST and
 * the result is read back from screen pixels. Other tests check that position and topmost survive
 * an exit, the version dialog text, and a broken settings file. The constructor points
 * XDG_DATA_HOME at a new folder and Dispose restores the old value and deletes the folder, so
 * saved settings never reach the next test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrjElvinixKeyTouch;
using Xunit;

namespace Elvinix.Tests
{
	/// <summary>
	/// 005: the form as Main starts it; keys are pressed on the X display through XTEST, settings
	/// go to a scratch XDG_DATA_HOME.
	/// </summary>
	public class KeyTouchTests : IDisposable
	{
		[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11.so.6")] static extern UIntPtr XStringToKeysym(string name);
		[DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);
		[DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
		[DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, int isPress, UIntPtr delay);

		/// <summary>
		/// One connection shared by all tests; a null name makes Xlib use the DISPLAY variable.
		/// </summary>
		static readonly IntPtr mDisplay = XOpenDisplay(null);
		readonly string mOldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		readonly string mData = Path.Combine(Path.GetTempPath(), "keytouch-" + Guid.NewGuid().ToString("N"));

		public KeyTouchTests()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", mData);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", mOldData);
			if (Directory.Exists(mData)) Directory.Delete(mData, true);
		}

		static void Key(string sym, bool down)
		{
			// Key name to keysym to keycode; 1 presses, 0 releases, with no delay. XFlush sends
			// the event and the pump lets the form react.
			XTestFakeKeyEvent(mDisplay, XKeysymToKeycode(mDisplay, XStringToKeysym(sym)), down ? 1 : 0, UIntPtr.Zero);
			XFlush(mDisplay);
			Ui.Pump(300);
		}

		static FormMain Start()
		{
			FormMain clForm = new FormMain();
			clForm.Show();
			Ui.Pump(200);
			return clForm;
		}

		/// <summary>Colour on screen inside the piece drawn for a key at (x, y) of the keyboard.</summary>
		static Color Screen(PictureBox clBox, int x, int y)
		{
			Point clAt = clBox.PointToScreen(new Point(6 + x + 4, 6 + y + 4));
			using (Bitmap clShot = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(clShot)) g.CopyFromScreen(clAt, Point.Empty, new Size(1, 1));
				return clShot.GetPixel(0, 0);
			}
		}

		[Fact]
		public void KeyPressedOnDisplayLightsUpUntilReleased()
		{
			FormMain clForm = Start();
			try
			{
				PictureBox clBox = Ui.Get<PictureBox>(clForm, "pictureBox");
				// Colour of the A key's piece before any press.
				Color clBack = Screen(clBox, 27, 48);
				Key("a", true);
				// The A entry is negative while the key is held.
				Assert.True(Ui.Get<short[]>(clForm, "mNowKey")[(int)KEY.VK_A] < 0);
				Assert.NotEqual(clBack.ToArgb(), Screen(clBox, 27, 48).ToArgb());
				// A neighbouring piece stays unlit.
				Assert.Equal(clBack.ToArgb(), Screen(clBox, 42, 48).ToArgb());
				Key("a", false);
				Assert.Equal(clBack.ToArgb(), Screen(clBox, 27, 48).ToArgb());
			}
			finally
			{
				// Released again so a failing assert never leaves the key held on the display.
				Key("a", false);
				clForm.Close();
			}
		}

		[Fact]
		public void WindowSavedOnExitIsRestoredAtNextStart()
		{
			FormMain clForm = Start();
			clForm.Location = new Point(120, 80);
			// Right arrow moves the window one pixel, from x 120 to the 121 checked below.
			Ui.Call(clForm, "FormMain_KeyDown", clForm, new KeyEventArgs(Keys.Right));
			Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_TopMost").PerformClick();
			Size clSize = clForm.Size;
			// Exit saves what the next start reads.
			Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_Exit").PerformClick();

			clForm = Start();
			try
			{
				Assert.Equal(new Point(121, 80), clForm.Location);
				Assert.Equal(clSize, clForm.Size);
				Assert.True(clForm.TopMost);
				Assert.True(Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_TopMost").Checked);
			}
			finally
			{
				clForm.Close();
			}
		}

		[Fact]
		public void VersionMenuShowsProgramNameAndFileVersion()
		{
			FormMain clForm = Start();
			try
			{
				string text = string.Join("\n", Ui.Dialogs(() => Ui.Get<ToolStripMenuItem>(clForm, "ToolStripMenuItem_Version").PerformClick()));
				Assert.Contains("PrjElvinixKeyTouch", text);
				Assert.Contains(typeof(FormMain).Assembly.GetName().Version.ToString(), text);
			}
			finally
			{
				clForm.Close();
			}
		}

		[Fact]
		public void CorruptSettingsFileKeepsDesignerWindow()
		{
			Directory.CreateDirectory(mData + "/Galmeza/PrjElvinixKeyTouch");
			// Truncated XML that cannot be parsed.
			File.WriteAllText(mData + "/Galmeza/PrjElvinixKeyTouch/PrjElvinixKeyTouch.xml", "<ClsSave><mFormX>");
			FormMain clForm = Start();
			try
			{
				// The designer's position and no TopMost remain.
				Assert.Equal(Point.Empty, clForm.Location);
				Assert.False(clForm.TopMost);
			}
			finally
			{
				clForm.Close();
			}
		}
	}
}
