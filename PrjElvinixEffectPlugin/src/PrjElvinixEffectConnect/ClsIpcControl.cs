/*
 * Wraps a .NET Remoting IPC client connection. The constructor registers a client channel and
 * obtains a proxy to the remote object, and each public method forwards one call through that
 * proxy. Any exception during a call disposes the connection held in ClsPlugin.mControl and clears
 * that static field, so later calls through ClsPlugin are skipped and the form sees the
 * disconnect. Dispose unregisters the channel so a new instance can register it again.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;


namespace PrjElvinixEffectConnect
{
	public class ClsIpcControl : IDisposable
	{
		protected IpcClientChannel			mClientChannel			= null;
		protected ClsElvinixEffectRemoting		mRemotingObject			= null;

		public ClsIpcControl()
		{
			// Registering a second channel under this same name throws, which is why Dispose must
			// unregister it before the next connection is made.
			mClientChannel			= new IpcClientChannel("nikoeffectconnect", new BinaryClientFormatterSinkProvider());
			ChannelServices.RegisterChannel(mClientChannel, false);
			// GetObject builds a proxy without contacting the server, so a missing server only
			// shows up as an exception on the first forwarded call.
			mRemotingObject			= (ClsElvinixEffectRemoting)Activator.GetObject(typeof(ClsElvinixEffectRemoting), "ipc://ElvinixEffect/Remoting");
		}

		~ClsIpcControl()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(null != mClientChannel)
			{
				ChannelServices.UnregisterChannel(mClientChannel);
				mClientChannel		= null;
			}

			mRemotingObject			= null;
		}

		public bool SendComment(out string clMail, out string clComment)
		{
			// Outputs start as null so a failed call still hands the caller nulls and false.
			clMail = null;
			clComment = null;
			bool		isResult = false;

			try
			{
				isResult = mRemotingObject.SendComment(out clMail, out clComment);
			}
			catch(Exception)
			{
				PrjElvinixEffectPlugin.ClsPlugin.mControl.Dispose();
				PrjElvinixEffectPlugin.ClsPlugin.mControl	= null;
			}

			return isResult;
		}

		public bool SendAdmComment(out string clMail, out string clComment)
		{
			clMail = null;
			clComment = null;
			bool isResult = false;
			
			try
			{
				isResult = mRemotingObject.SendAdmComment(out clMail, out clComment);
			}
			catch(Exception)
			{
				PrjElvinixEffectPlugin.ClsPlugin.mControl.Dispose();
				PrjElvinixEffectPlugin.ClsPlugin.mControl	= null;
			}
			
			return isResult;
		}

		public string SendExtension()
		{
			// Stays empty rather than null when the remote call fails.
			string strResult = "";
			
			try
			{
				strResult = mRemotingObject.SendExtension();
			}
			catch(Exception)
			{
				PrjElvinixEffectPlugin.ClsPlugin.mControl.Dispose();
				PrjElvinixEffectPlugin.ClsPlugin.mControl	= null;
			}
			
			return strResult;
		}
		
		public void RecvExtension(int inResult)
		{
			try
			{
				mRemotingObject.RecvExtension(inResult);
			}
			catch(Exception)
			{
				PrjElvinixEffectPlugin.ClsPlugin.mControl.Dispose();
				PrjElvinixEffectPlugin.ClsPlugin.mControl	= null;
			}
		}

		public void RecvTime(DateTime clStartTime, DateTime clEndTime)
		{
			try
			{
				mRemotingObject.RecvTime(clStartTime, clEndTime);
			}
			catch(Exception)
			{
				PrjElvinixEffectPlugin.ClsPlugin.mControl.Dispose();
				PrjElvinixEffectPlugin.ClsPlugin.mControl	= null;
			}
		}

		public void RecvComment(Hashtable clTable)
		{
			try
			{
				mRemotingObject.RecvComment(clTable);
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				PrjElvinixEffectPlugin.ClsPlugin.mControl.Dispose();
				PrjElvinixEffectPlugin.ClsPlugin.mControl	= null;
			}
		}
	}
}
