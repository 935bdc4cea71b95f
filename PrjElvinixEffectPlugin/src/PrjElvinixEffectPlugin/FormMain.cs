/*
 * Connection window: the button toggles between creating and disposing ClsPlugin.mControl, and a
 * one-second timer resets the display when a failed call elsewhere has cleared it.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixEffectPlugin
{
	public partial class FormMain : Form
	{
		public FormMain()
		{
			InitializeComponent();
			if (null == ClsPlugin.mControl)
			{
				button_Connect.Text = "接続";
			}
			else
			{
				button_Connect.Text = "切断";
				label_ConnectSuccess.Visible = true;
			}
		}

		private void button_Connect_Click(object sender, EventArgs e)
		{
			try
			{
				if (null == ClsPlugin.mControl)
				{
					button_Connect.Text = "切断";
					label_ConnectSuccess.Visible = true;
					label_ConnectError.Visible = false;
					ClsPlugin.mControl = new PrjElvinixEffectConnect.ClsIpcControl();
					// Probe call: ClsIpcControl swallows its own failure and nulls mControl, so
					// the null check below is how an unreachable server becomes the error label.
					ClsPlugin.mControl.RecvComment(null);
					if (null == ClsPlugin.mControl)
					{
						throw new Exception("初期送信エラー");
					}
				}
				else
				{
					button_Connect.Text = "接続";
					label_ConnectSuccess.Visible = false;
					label_ConnectError.Visible = false;
					ClsPlugin.mControl.Dispose();
					ClsPlugin.mControl	 = null;
				}
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				button_Connect.Text = "接続";
				label_ConnectSuccess.Visible = false;
				label_ConnectError.Visible = true;

				if (null != ClsPlugin.mControl)
				{
					ClsPlugin.mControl.Dispose();
					ClsPlugin.mControl = null;
				}
			}
		}

		private void timerMain_Tick(object sender, EventArgs e)
		{
			// While connected nothing changes; once mControl is cleared the button returns to its
			// connect caption.
			if (null != ClsPlugin.mControl)
			{
				return;
			}

			button_Connect.Text = "接続";
			label_ConnectSuccess.Visible = false;
		}
	}
}
