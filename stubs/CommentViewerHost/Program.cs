// Stand-in for the comment viewer that hosts 004's plug-in (the real host can't be had here).
// It does the host's part only: loads bin/PrjElvinixEffectPlugin.dll, creates its IElvinixPlugin,
// calls Boot(), hands typed lines on as comments and prints what the plug-in hands back.
//   <line>      -> RecvComment (keys as 007 builds them, "no" counting up, "chat" the line)
//   ext N       -> RecvExtension(N)
//   time MIN    -> RecvTime(start, start + MIN minutes)
//   exit / EOF  -> Disconnect() and quit
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrjElvinixPlugin;

namespace CommentViewerHost
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			Assembly clAsm = Assembly.LoadFrom(Path.Combine(strDir, "PrjElvinixEffectPlugin.dll"));
			Type clType = clAsm.GetTypes().First(t => typeof(IElvinixPlugin).IsAssignableFrom(t) && !t.IsAbstract);
			IElvinixPlugin clPlugin = (IElvinixPlugin)Activator.CreateInstance(clType);
			clPlugin.Boot();

			DateTime clStart = DateTime.Now;
			int inNo = 0;
			ConcurrentQueue<string> clLines = new ConcurrentQueue<string>();
			Thread clReader = new Thread(() =>
			{
				string strLine;
				while (null != (strLine = Console.ReadLine()))
				{
					clLines.Enqueue(strLine);
				}
				clLines.Enqueue("exit");
			});
			clReader.IsBackground = true;
			clReader.Start();

			System.Windows.Forms.Timer clLineTimer = new System.Windows.Forms.Timer();
			clLineTimer.Interval = 100;
			clLineTimer.Tick += delegate
			{
				string strLine;
				while (clLines.TryDequeue(out strLine))
				{
					string[] astrWord = strLine.Split(' ');
					if ("exit" == strLine)
					{
						clPlugin.Disconnect();
						Application.Exit();
						return;
					}
					else if (2 == astrWord.Length && "ext" == astrWord[0])
					{
						clPlugin.RecvExtension(Convert.ToInt32(astrWord[1]));
					}
					else if (2 == astrWord.Length && "time" == astrWord[0])
					{
						clPlugin.RecvTime(clStart, clStart.AddMinutes(Convert.ToDouble(astrWord[1])));
					}
					else
					{
						Hashtable clTable = new Hashtable();
						clTable["no"] = ++inNo;
						clTable["chat"] = strLine;
						clTable["vpos"] = "0";
						clTable["date"] = "0";
						clTable["mail"] = "";
						clTable["user_id"] = "HOST";
						clTable["premium"] = "";
						clTable["anonymity"] = "";
						clTable["name"] = "";
						clTable["gno"] = "G3";
						clPlugin.RecvComment(clTable);
					}
				}
			};
			clLineTimer.Start();

			System.Windows.Forms.Timer clPollTimer = new System.Windows.Forms.Timer();
			clPollTimer.Interval = 1000;
			clPollTimer.Tick += delegate
			{
				string strMail, strComment;
				while (clPlugin.SendComment(out strMail, out strComment))
				{
					Console.WriteLine("comment\t{0}\t{1}", strMail, strComment);
				}
				while (clPlugin.SendAdmComment(out strMail, out strComment))
				{
					Console.WriteLine("admcomment\t{0}\t{1}", strMail, strComment);
				}
				string strExtension = clPlugin.SendExtension();
				if (!string.IsNullOrEmpty(strExtension))
				{
					Console.WriteLine("extension\t{0}", strExtension);
				}
			};
			clPollTimer.Start();

			Application.Run();
		}
	}
}
