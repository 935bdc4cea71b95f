/*
 * Plugin entry point that shows the connection form and forwards each host call to the shared IPC
 * connection. The static mControl is shared with FormMain and ClsIpcControl, and null means not
 * connected, so every forwarding method returns false, null or nothing without calling out.
 */
using System;
using System.Collections;
using PrjElvinixPlugin;

namespace PrjElvinixEffectPlugin
{
	public class ClsPlugin : IElvinixPlugin
	{
		private FormMain mForm;

		/// <summary>
		/// Set by FormMain's connect button and cleared on disconnect or on any failed remote call.
		/// </summary>
		public static PrjElvinixEffectConnect.ClsIpcControl mControl;

		public ClsPlugin()
		{
			mControl = null;
			mForm = new FormMain();
		}

		public void Boot()
		{
			if (null == mForm)
			{
				mForm = new FormMain();
			}

			// A closed form is disposed and cannot be shown again, so a fresh one is built; its
			// constructor reads mControl to restore the button state.
			if (true == mForm.IsDisposed)
			{
				mForm = new FormMain();
			}

			mForm.Show();
		}

		public bool SendComment(out string clMail, out string clComment)
		{
			clMail = null;
			clComment = null;

			if(null == mControl)
			{
				return false;
			}

			return mControl.SendComment(out clMail, out clComment);
		}

		public bool SendAdmComment(out string clMail, out string clComment)
		{
			clMail = null;
			clComment = null;

			if (null == mControl)
			{
				return false;
			}

			return mControl.SendAdmComment(out clMail, out clComment);
		}

		public string SendExtension()
		{
			if (null == mControl)
			{
				return null;
			}
			
			return mControl.SendExtension();
		}
		
		public void RecvExtension(int inResult)
		{
			if (null == mControl)
			{
				return;
			}
			
			mControl.RecvExtension(inResult);
		}
		
		public void RecvTime(DateTime clStartTime, DateTime clEndTime)
		{
			if (null == mControl)
			{
				return;
			}

			mControl.RecvTime(clStartTime, clEndTime);
		}

		public void RecvComment(Hashtable clTable)
		{
			if (null == mControl)
			{
				return;
			}

			mControl.RecvComment(clTable);
		}

		public void Disconnect()
		{
			if (null == mControl)
			{
				return;
			}

			mControl.Dispose();
			mControl = null;
		}
	}
}
