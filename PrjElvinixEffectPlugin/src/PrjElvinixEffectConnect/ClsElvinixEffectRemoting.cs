/*
 * Declares the remote object type that callers reach through a remoting proxy; these local bodies
 * only return null or false, and real results come from the serving process.
 */
using System;
using System.Collections;

namespace PrjElvinixEffectConnect
{
	public class ClsElvinixEffectRemoting : MarshalByRefObject
	{
		public bool SendComment(out string clMail, out string clComment)
		{
			clMail = null;
			clComment = null;
			return false;
		}

		public bool SendAdmComment(out string clMail, out string clComment)
		{
			clMail = null;
			clComment = null;
			return false;
		}

		public string SendExtension()
		{
			return null;
		}
		
		public void RecvExtension(int inResult)
		{ }

		public void RecvTime(DateTime clStartTime, DateTime clEndTime)
		{ }

		public void RecvComment(Hashtable clTable)
		{ }
	}
}
