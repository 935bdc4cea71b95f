/*
 * Shows timed effect commands in a WPF window by drawing them onto one shared 32-bit ARGB bitmap.
 * AddAction wraps each action in a ClsExec and files it into one of four layer lists. A Windows
 * Forms timer then redraws every active exec each frame, counts down its remaining time, and marks
 * it inactive when the time runs out; RemoveCommandOnlyNotActive then releases whatever that exec
 * created. Each action holds up to nine command slots, com1 to com9, dispatched on their first
 * token: /exe and /ext run once when added, /filter runs only through ExecFilter, and the rest run
 * every frame. Drawn objects are cached in hashtables keyed "exec hash:slot number", sounds borrow
 * one of ten preallocated media player hosts tagged with the exec hash, and Window_Closed tears
 * all of this down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text.RegularExpressions;

using PrjElvinixConverter;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Media;
using System.Drawing.Imaging;

using Color = System.Drawing.Color;
using Rectangle = System.Drawing.Rectangle;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace PrjElvinixEffect
{
	/// <summary>
	/// 基準図形
	/// </summary>
	public partial class WPFEffect : Window
	{
		/// <summary>
		/// Lifetime in milliseconds (6000) given to an exec whose action has no /time command in
		/// any slot.
		/// </summary>
		public const int DEFAULT_TIME = 6 * 1000;				// 既定時間
		public const int MOSAIC_WH = 8;							// モザイク処理幅
		
		/// <summary>
		/// Static, so shared by every instance: the first unexpected exception from any command
		/// handler sets it, and from then on later errors are only returned as strings, never shown
		/// again. Nothing shown here resets it.
		/// </summary>
		public static bool mFlgError;							// エラー時にTrue
		/// <summary>
		/// Static counterpart of mFlgError for ClsException warnings: only the first warning is
		/// shown through ClsTool.Warning, and later ones are silent.
		/// </summary>
		public static bool mFlgWarning;							// 警告時にTrue
		/// <summary>
		/// Frame buffer that every command draws into. The constructor sizes it to the effect area,
		/// and it is cleared to transparent at the start of each tick.
		/// </summary>
		public static Bitmap mBmp;								// Bitmap
		
		/// <summary>
		/// Starts true and is set false only once the constructor's try block is entered. It goes
		/// back to true at the end of Window_Closed; IsClose reports it.
		/// </summary>
		private bool mClose = true;								// 閉じるときにTrue
		/// <summary>
		/// A Windows Forms timer, so its Tick runs on the UI thread, the same thread as the
		/// window's own events and the modal /text dialog.
		/// </summary>
		private System.Windows.Forms.Timer timerMain;			// めいんタイマー
		private System.Windows.Forms.Timer timerGC;				// GCタイマー
		/// <summary>
		/// Four layer lists, indexes 0 to 3, each holding ClsExec entries in the order they were
		/// added. Several methods refuse to work unless the array has exactly four entries.
		/// </summary>
		private ArrayList[] mExecList;							// 実行コマンドリスト
		/// <summary>
		/// Time of the previous tick. Subtracting it from now gives the elapsed milliseconds that
		/// each non-looping exec loses per frame.
		/// </summary>
		private DateTime mOldTime = DateTime.Now;        		// 1フレーム前
		/// <summary>
		/// Keys are exec hash codes and values are true. A key marks an exec whose /send or
		/// /admsend has already fired, so the comment goes out once and not on every frame.
		/// </summary>
		private Hashtable mCommentList;							// 送信済みコメントリスト
		/// <summary>
		/// Each of these drawn-object tables uses the key "hash:slot", for example "12345678:3" for
		/// slot com3 of the exec with that hash. An object is therefore created on the first frame
		/// and reused on later ones.
		/// </summary>
		private Hashtable mTextList;							// TextBoxリスト
		private Hashtable mImgList;								// Bitmapリスト
		private Hashtable mNyaList;								// EffectNyaリスト
		private Hashtable mSwfList;								// Swfリスト
		private Hashtable mFilterList;							// Filterリスト
		/// <summary>
		/// Byte count of mBmp's pixels (width × height × 4). It is used to copy the frame into
		/// mBuffer for the desktop draw mode.
		/// </summary>
		private int mBufferSize;                      			// Buffer size
		private byte[] mBuffer;                       			// Buffer
		
		/// <summary>
		/// 基準図形
		/// </summary>
		public WPFEffect()
		{
			ClsTool.DebugLine("WPFEffect - Start -");
			InitializeComponent();
			ClsTool.DebugLine("WPFEffect InitializeComponent");

			try
			{
				// Cleared inside the try block. If setup later throws, the window still reports
				// that it is not closed.
				mClose = false;

				// Exactly four lists, one per layer; AddAction, RemoveCommandOnlyLayer and
				// RemoveCommandOnlyNotActive check this count.
				this.mExecList = new ArrayList[] { new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList() };
				this.mCommentList = new Hashtable();
				this.mTextList = new Hashtable();
				this.mImgList = new Hashtable();
				this.mNyaList = new Hashtable();
				this.mSwfList = new Hashtable();
				this.mFilterList = new Hashtable();
				ClsTool.DebugLine("WPFEffect Init");

				this.timerMain = new System.Windows.Forms.Timer();
				this.timerMain.Tick += new EventHandler(this.timerMain_Tick);
				// Frame interval from the configured rate, e.g. 30 FPS gives 1000 / 30 = 33 ms. A
				// rate of 0 throws DivideByZeroException, which the catch below logs, and the
				// remaining setup is then skipped.
				this.timerMain.Interval = 1000 / FormEffect.mData.mEffectFPS;
				this.timerMain.Enabled = true;

				// Second timer that forces a garbage collection once a second (see timerGC_Tick).
				this.timerGC = new System.Windows.Forms.Timer();
				this.timerGC.Tick += new EventHandler(this.timerGC_Tick);
				this.timerGC.Interval = 1000;
				this.timerGC.Enabled = true;
				ClsTool.DebugLine("WPFEffect timerMain");

				// The window, canvas and image all take the same effect-area size, so bitmap pixel
				// coordinates map one to one onto the window.
				this.Left = FormEffect.mData.mEffectX;
				this.Top = FormEffect.mData.mEffectY;
				this.Width = FormEffect.mData.mEffectW;
				this.Height = FormEffect.mData.mEffectH;
				this.canvas.Width = FormEffect.mData.mEffectW;
				this.canvas.Height = FormEffect.mData.mEffectH;
				this.image.Width = FormEffect.mData.mEffectW;
				this.image.Height = FormEffect.mData.mEffectH;

				// Format32bppArgb is stored in memory as B, G, R, A bytes, which matches the
				// Bgra32 format used when the frame is handed to WPF in timerMain_Tick.
				mBmp = new Bitmap(FormEffect.mData.mEffectW, FormEffect.mData.mEffectH, PixelFormat.Format32bppArgb);
				ClsTool.DebugLine("WPFEffect WPFEffect.mBmp");
				
				// For example, a 640×480 area gives 640 × 480 × 4 = 1,228,800 bytes. No row
				// padding is needed at 32 bits per pixel.
				this.mBufferSize = mBmp.Width * mBmp.Height * 4;
				this.mBuffer = new byte[mBufferSize];
				ClsTool.DebugLine("WPFEffect mBuffer");

				AxWMPLib.AxWindowsMediaPlayer awmp = null;
				System.Windows.Forms.Integration.WindowsFormsHost wfh = null;
				// Ten media player hosts are made up front and added to the canvas. A Tag of 0
				// marks a free host, and /snd claims one by writing its exec hash into the Tag. So
				// at most ten sounds can play at once, and an eleventh /snd finds no free host and
				// plays nothing.
				for (int i = 0; i < 10; i++)
				{
					awmp = new AxWMPLib.AxWindowsMediaPlayer();
					wfh = new System.Windows.Forms.Integration.WindowsFormsHost();
					wfh.Child = awmp;
					// Stored as a boxed int because SerchSound casts Tag straight to int. A host
					// left with a non-int Tag would make that cast throw.
					wfh.Tag = 0;
					this.canvas.Children.Add(wfh);
				}
				ClsTool.DebugLine("WPFEffect AxWindowsMediaPlayer");
			}
			catch(Exception ex)
			{
				ClsTool.Error("WPFEffect", "WPFEffect", ex.Message);
			}
			ClsTool.DebugLine("WPFEffect - End -");
		}
		
		/// <summary>
		/// Closedイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Closed(object sender, EventArgs e)
		{
			// すべてのコマンドを消去し、メインのタイマーをへし折る
			
			this.timerMain.Enabled = false;
			// The timers are disposed and set to null. The catch in timerMain_Tick checks
			// timerMain for null for the case where the window closes while an error is on screen.
			this.timerMain.Dispose();
			this.timerMain = null;
			
			this.timerGC.Enabled = false;
			this.timerGC.Dispose();
			this.timerGC = null;
			
			// Fixed count of four matches the array built in the constructor. Setting mExecList to
			// null afterwards makes AddAction, the Remove methods, GetLayerList and the tick loops
			// return early.
			for (int i = 0; i < 4; i++)
			{
				this.mExecList[i].Clear();
				this.mExecList[i] = null;
			}
			this.mExecList = null;

			// RemoveAllSound removes every canvas child, not only the player hosts. The other
			// calls dispose the cached drawn objects and clear their tables.
			this.RemoveAllSound();
			this.RemoveAllComment();
			this.RemoveAllText();
			this.RemoveAllImg();
			this.RemoveAllNya();
			this.RemoveAllSwf();
			this.RemoveAllFilter();
			
			// Set last, so IsClose reports true only after every resource has been released.
			this.mClose = true;
		}
		
		/// <summary>
		/// 閉じたかチェック
		/// </summary>
		/// <returns></returns>
		public bool IsClose()
		{
			// True before construction reaches its try block and after Window_Closed has finished;
			// false otherwise.
			return this.mClose;
		}

		/// <summary>
		/// 実行コマンドを追加
		/// </summary>
		/// <param name="clAction">オアクション</param>
		/// <param name="clChatInfo">コメント情報</param>
		/// <param name="doMasterVolume">マスターボリューム</param>
		/// <returns>True=OK , False=NG</returns>
		public bool AddAction(ClsAction clAction, ClsCommentInfo clChatInfo, double doMasterVolume)
		{
			// Guard failures return false, the same result as a WEAK duplicate. Exceptions later
			// in the method still return true.
			if(clAction == null)								{ return false; }
			if(this.mExecList == null)							{ return false; }
			if(this.mExecList.Length != 4)						{ return false; }
			
			// Progress counter appended to any logged error message, so the log shows how far the
			// method got (0 to 3) before it threw.
			int i=0;
			try
			{
				// Hash of the action object itself. Every exec made from this same action carries
				// it as mActHash, which is how STRONG and WEAK find earlier runs of the action.
				int hash = clAction.GetHashCode();
				// Used directly as an index into mExecList. A value outside 0 to 3 throws; the
				// exception is logged and the method still returns true.
				int layer = clAction.mLayer;
				int j,jMax;
				ArrayList arrayList;
				ClsExec clExec;
	
				// STRONG mode restarts the action: earlier runs of the same action in this layer
				// are only marked inactive and are disposed at the end of the next tick, while the
				// new exec is added below.
				if(clAction.mMode == EN_MODE.STRONG)
				{
					arrayList = this.mExecList[ layer ];
					if(arrayList != null)
					{
						jMax = arrayList.Count;
						for(j=0; j<jMax; j++)
						{
							clExec = arrayList[ j ] as ClsExec;
							if(clExec != null && clExec.mActHash == hash)
							{
								clExec.mActive = false;
							}
						}
					}
				}
				else if(clAction.mMode == EN_MODE.WEAK)
				{
					arrayList = this.mExecList[ layer ];
					if(arrayList != null)
					{
						jMax = arrayList.Count;
						for(j=0; j<jMax; j++)
						{
							clExec = arrayList[ j ] as ClsExec;
							if(clExec != null && clExec.mActHash == hash)
							{
								return false;
							}
						}
					}
				}
				
				i++;
				
				bool boLoop;
				int time;
                // Sets loop mode and lifetime from the first /time slot, or DEFAULT_TIME if there
                // is none. The returned error string is not used here.
                GetCommandTimer(clAction, out boLoop, out time);

				i++;
				
				i++;
				
				clExec = new ClsExec();
				clExec.mActive = true;
				clExec.mLoop = boLoop;
				clExec.mLayer = layer;
                clExec.mBackColor = clAction.mBackColor;
				clExec.mForeColor = clAction.mForeColor;
				clExec.mTime = time;
				clExec.mText = null;
				clExec.mTextInput = null;
				clExec.mVolume = doMasterVolume;
				clExec.mAct = clAction;
				// Copied so that later changes to the caller's comment object do not change what
				// this exec substitutes into its commands.
				clExec.mChatInfo = clChatInfo == null ? null : clChatInfo.Clone();
				clExec.mActHash = hash;
				clExec.mThreadGetImage = null;
				clExec.mNextComNo = 0;
				// Scans from com9 down to com1, so the highest-numbered "/next a b" slot with at
				// least three tokens wins. A value of 0 means there is no follow-up. The tick
				// reads tokens 1 and 2 of that slot when the exec expires.
				for (int k = 9; k >= 1; k--)
				{
					string[] com = clAction.GetCom("com" + k);
					if (com == null)	{ continue; }
					if (com[0] == "/next" && com.Length >= 3)
					{
						clExec.mNextComNo = k;
						break;
					}
				}

				i++;

				// The exec is stored before ExecCommand1ST runs, so the one-time /exe and /ext
				// slots fire at once, and the per-frame slots start on the next tick.
				this.mExecList[ layer ].Add( clExec );
				ExecCommand1ST( clAction, clExec );
			}
			catch(Exception ex)
			{
				ClsTool.Error("WPFEffect", "AddAction", ex.Message + Environment.NewLine + i);
			}
			return true;
		}

		/// <summary>
		/// 実行中のコマンドを解除
		/// </summary>
		/// <param name="inLayerNo">レイヤー</param>
		public void RemoveCommandOnlyLayer( int inLayerNo )
		{
			// Only layers 0 to 3 exist; anything else is ignored silently.
			if(inLayerNo < 0)						{ return; }
			if(inLayerNo >= 4)						{ return; }
			if(this.mExecList == null)				{ return; }
			if(this.mExecList.Length != 4)			{ return; }

			ArrayList arrayList = this.mExecList[ inLayerNo ];
			if(arrayList == null)					{ return; }
			if(arrayList.Count <= 0)				{ return; }
			
			ClsExec clExec;
			
			int i;
			int iMax = arrayList.Count;
			// Only marks the execs inactive. Their resources are released later by
			// RemoveCommandOnlyNotActive, which timerMain_Tick calls after each frame.
			for(i=iMax-1; i >= 0; i--)
			{
				clExec = arrayList[ i ] as ClsExec;
				if(clExec != null)
				{
					clExec.mActive = false;
				}
			}
			
		}
		
		/// <summary>
		/// アクティブでないコマンドを解除
		/// </summary>
		public void RemoveCommandOnlyNotActive()
		{
			// Sweeps every layer, from 3 down to 0, the same order in which the tick draws them.
			for(int i = 3; i >= 0; i--)
			{
				RemoveCommandOnlyNotActive(i);
			}
		}
		
		/// <summary>
		/// アクティブでないコマンドを解除
		/// </summary>
		/// <param name="inLayerNo">レイヤー</param>
		public void RemoveCommandOnlyNotActive( int inLayerNo )
		{
			if(inLayerNo < 0)						{ return; }
			if(inLayerNo >= 4)						{ return; }
			if(this.mExecList == null)				{ return; }
			if(this.mExecList.Length != 4)			{ return; }

			ArrayList arrayList = this.mExecList[ inLayerNo ];
			if(arrayList == null)					{ return; }
			if(arrayList.Count <= 0)				{ return; }
			
			ClsExec clExec;
			
			int i, iMax;
			bool boUpdate = false;
			iMax = arrayList.Count;
			// Walks backwards so that RemoveAt does not shift entries that have not been visited
			// yet. Going forwards would skip the element after each removal.
			for(i=iMax-1; i >= 0; i--)
			{
				clExec = arrayList[ i ] as ClsExec;
				if(clExec.mActive == false)
				{
					// DelCommand releases the sound, comment mark and drawn objects keyed by the
					// exec's hash. It runs before Dispose and RemoveAt, while the exec can still
					// be looked up.
					DelCommand( clExec );
					clExec.Dispose();
					arrayList.RemoveAt( i );
					boUpdate = true;
				}
			}
			
			// FormEffect is told only when this layer really lost an entry, not on every sweep.
			if (boUpdate)
			{
				FormEffect.RefreshEffectLayer(inLayerNo);
			}
		}
		
		/// <summary>
		/// コマンド名だけを取得
		/// </summary>
		/// <param name="clCom">コマンド</param>
		/// <returns>コマンド名</returns>
		private string GetCommand( string clCom )
		{
			// Null and empty input both give an empty name.
			if(clCom == null)	{ return ""; }
			if(clCom == "")		{ return ""; }
			
			string rValue = "";
			
			// Returns the text before the first space: "/img 10 20 a.png" gives "/img", and a
			// string with no space is returned whole.
			int space = clCom.IndexOf(' ');
			if(space < 0)
			{
				rValue = clCom;
			}
			else
			{
				rValue = clCom.Substring(0, space);
			}
			
			return rValue;
		}
		
		/// <summary>
		/// アクションのタイマー情報を取得。エラー時にエラー文字列、OK=NULL
		/// </summary>
		/// <param name="clAct">アクション</param>
		/// <param name="boLoop">ループ時にTrue</param>
		/// <param name="inTime">時間</param>
		/// <returns>エラー文字列</returns>
		private string GetCommandTimer( ClsAction clAct, out bool boLoop, out int inTime )
		{
			boLoop = false;
			inTime = 0;
			
			string[] com;
			int i;
			bool boFind = false;
			string error = "";
			
			// Slots are checked in order from com1 and the first /time found wins. For example,
			// com2 = "/time 3000" gives a 3000 ms lifetime with no loop, while com2 = "/time"
			// alone gives loop mode with time 0.
			for(i=1; i <= 9; i++)
			{
				com = clAct.GetCom( "com" + i );
				// Each call resets boLoop and inTime, so after the loop they hold the values from
				// the slot where /time was found. The returned error is the one from the last slot
				// examined.
				error = GetCommandTimer(com, out boFind, out boLoop, out inTime);
				if(boFind)	{ break; }
			}
			
			// With no /time anywhere, the exec lasts DEFAULT_TIME and does not loop.
			if(boFind == false)
			{
				inTime = DEFAULT_TIME;					// コマンドに/timeが存在しない場合
			}
			
			return error;
		}
		
		/// <summary>
		/// アクションのタイマー情報を取得。エラー時にエラー文字列、OK=NULL
		/// </summary>
		/// <param name="pclCom">コマンド</param>
		/// <param name="boFind">見つけたならばTrue</param>
		/// <param name="boLoop">ループ時にTrue</param>
		/// <param name="inTime">時間</param>
		/// <returns>エラー文字列</returns>
		private string GetCommandTimer( string[] pclCom, out bool boFind, out bool boLoop, out int inTime )
		{
			boFind = false;
			boLoop = false;
			inTime = 0;
			
			bool boShowError = true;
			
			try
			{
				// An empty slot is not an error; it yields null with boFind false.
				if(pclCom == null)
				{
					return null;
				}
				
				string command = pclCom[0];
				
				if(command == "/time")
				{
					// /time accepts one or two tokens. Three or more raise a ClsException that the
					// catch below turns into a warning.
					if(pclCom.Length <= 0 || pclCom.Length > 2)
					{
						throw new ClsException("/time 命令の引数の数が違います" + Environment.NewLine
							+ "/time (ミリ秒)" + Environment.NewLine
							+ "ミリ秒指定が無い場合はループになります"
							);
					}
					
					boFind = true;
					// A bare "/time" means the exec loops, and timerMain_Tick never counts it
					// down.
					if(pclCom.Length == 1)
					{
						boLoop = true;
					}
					else
					{
						// A non-numeric argument throws FormatException, which the general catch
						// logs as an error.
						inTime = Convert.ToInt32(pclCom[1]);
					}
				}
			}
			catch(ClsException ex)
			{
				// A warning is shown only the first time in the process; the message is still
				// returned so that callers can use it.
				if (boShowError == false)	{ return null; }
				if (mFlgWarning == false)
				{
					mFlgWarning = true;
					ClsTool.Warning(ex.Message);
				}
				return ex.Message;
			}
			catch(Exception ex)
			{
				if (mFlgError == false)
				{
					mFlgError = true;
					ClsTool.Error("WPFEffect", "GetCommandTimer", ex.Message);
				}
				return ex.Message;
			}
			return null;
		}

		/// <summary>
		/// コマンドを実行(1st)。エラー時にエラー文字列、OK=NULL
		/// </summary>
		/// <param name="pclAction">アクション</param>
		/// <param name="clExec">実行管理</param>
		private void ExecCommand1ST( ClsAction clAction, ClsExec clExec )
		{
			// Called once per exec from AddAction. Each slot handles its own errors, so a bad slot
			// does not stop the ones after it.
			for(int i = 1; i <= 9; i++)
			{
				ExecCommand1ST( clAction, clExec, i );
			}
		}
		
		/// <summary>
		/// コマンドを実行(1st)。エラー時にエラー文字列、OK=NULL
		/// </summary>
		/// <param name="pclAction">アクション</param>
		/// <param name="clExec">実行管理</param>
		/// <param name="inComNo">コマンドNo</param>
		private string ExecCommand1ST( ClsAction clAction, ClsExec clExec, int inComNo )
		{
			string[] pclCom = clAction.GetCom( "com" + inComNo );
			ClsCommentInfo chatInfo = clExec.mChatInfo;

			try
			{
				if(pclCom == null)
				{
					return null;
				}
				
				string command = pclCom[0];
				
				// /exe needs exactly four tokens: x, y and the program path. It runs only when the
				// exec is added, never per frame.
				if(command == "/exe")
				{
					if(pclCom.Length != 4)
					{
						throw new ClsException("/exe 命令の引数の数が違います" + Environment.NewLine
							+ "/exe X座標 Y座標 実行ファイル名"
							);
					}
					
					// Position tokens may hold expressions that ReplacePositionXY resolves. The
					// result is parsed as a double and truncated, e.g. "12.7" becomes 12.
					string data = ClsTool.ReplacePositionXY( clAction, pclCom[1], true );
					int x = (int)Convert.ToDouble( data );
					data = ClsTool.ReplacePositionXY( clAction, pclCom[2], false );
					int y = (int)Convert.ToDouble( data );

					data = ClsTool.ReplaceStaticInfo(pclCom[3]);
					// 実行ファイル名にはコメントの内容を入れない
					data = ClsTool.ReplaceChatInfo(clAction, data, null);
					data = ClsTool.ConvertFullPath( data );
					
					// WaitForInputIdle waits until the new program's message loop is ready, so its
					// main window exists before it is moved. For a program with no message loop it
					// throws InvalidOperationException, which reaches the general catch.
					System.Diagnostics.Process process = System.Diagnostics.Process.Start(data);
					process.WaitForInputIdle();
					
					ClsWin32API.RECT rect = new ClsWin32API.RECT();
					ClsWin32API.GetWindowRect( process.MainWindowHandle, out rect );
					
					// Moves the program's main window to the effect window's position plus (x, y),
					// keeping the size that GetWindowRect read.
					ClsWin32API.MoveWindow( process.MainWindowHandle, (int)(Left + x), (int)(Top + y), rect.Width, rect.Height, 1 );
					process.Dispose();
				}
				else if(command == "/ext")
				{
					// /ext needs exactly five tokens: a tab and button name for success and a tab
					// and button name for failure. All four are passed on to
					// FormEffect.ExecExtension unchanged.
					if(pclCom.Length != 5)
					{
						throw new ClsException("/ext 命令の引数の数が違います" + Environment.NewLine
							+ "/ext 成功した時のタブ名 成功した時のボタン名 失敗した時のタブ名 失敗した時のボタン名"
							);
					}
					
					FormEffect.ExecExtension(pclCom[1], pclCom[2], pclCom[3], pclCom[4]);
				}
			}
			catch(ClsException ex)
			{
				if (mFlgWarning == false)
				{
					mFlgWarning = true;
					ClsTool.Warning(ex.Message);
				}
				return ex.Message;
			}
			catch(Exception ex)
			{
				if (mFlgError == false)
				{
					mFlgError = true;
					ClsTool.Error("WPFEffect", "ExecCommand1ST", ex.Message);
				}
				return ex.Message;
			}
			return null;
		}

		/// <summary>
		/// コマンドを実行(end)。エラー時にエラー文字列、OK=NULL
		/// </summary>
		/// <param name="clGraphic">Graphicオブジェクト</param>
		/// <param name="clExec">実行管理</param>
		/// <param name="clBmpBack">背景となる画像</param>
		private void ExecCommandEnd( Graphics clGraphic, ClsExec clExec, Bitmap clBmpBack )
		{
			// Reached only through ExecFilter, which passes a null Graphics. Every slot is tried,
			// but only /filter does anything here.
			for(int i = 1; i <= 9; i++)
			{
				ExecCommandEnd( clGraphic, clExec, clBmpBack, i );
			}
		}
		
		/// <summary>
		/// コマンドを実行(end)。エラー時にエラー文字列、OK=NULL
		/// </summary>
		/// <param name="clGraphic">Graphicオブジェクト</param>
		/// <param name="clExec">実行管理</param>
		/// <param name="clBmpBack">背景となる画像</param>
		/// <param name="inComNo">コマンドNo</param>
		private string ExecCommandEnd( Graphics clGraphic, ClsExec clExec, Bitmap clBmpBack, int inComNo )
		{
			string[] pclCom = clExec.mAct.GetCom( "com" + inComNo );
			ClsCommentInfo chatInfo = clExec.mChatInfo;

			try
			{
				if(pclCom == null)
				{
					return null;
				}
				
				string command = pclCom[0];
				
				if(command == "/filter")
				{
					// /filter takes 4 to 6 tokens: x, y, draw mode, and an optional width and
					// height.
					if(pclCom.Length < 4 || pclCom.Length > 6)
					{
						throw new ClsException(command + " 命令の引数の数が違います" + Environment.NewLine
							+ "/filter X座標 Y座標 描画方法 (幅) (高さ)"
							);
					}
					
					int hash = clExec.GetHashCode();
					
					// The filter is built on the first call for this exec and slot and then
					// reused, so its position, size and mode are read only once.
					ClsEffectFilter clEffectFilter = SerchFilter(hash, inComNo);
					if(clEffectFilter == null)
					{
						string data = ClsTool.ReplacePositionXY( clExec.mAct, pclCom[1], true );
						int x = (int)Convert.ToDouble( data );
						data = ClsTool.ReplacePositionXY( clExec.mAct, pclCom[2], false );
						int y = (int)Convert.ToDouble( data );
						
						// Unlike /img, width and height here are parsed as plain integers, without
						// ReplacePositionWH; when left out they default to the window size.
						int w = pclCom.Length >= 5 ? Convert.ToInt32( pclCom[4] ) : (int)Width;
						int h = pclCom.Length >= 6 ? Convert.ToInt32( pclCom[5] ) : (int)Height;
						
						clEffectFilter = new ClsEffectFilter(x, y, w, h, pclCom[3]);
						SetFilter(hash, inComNo, clEffectFilter);
					}
					
					// The filter works on the background image that was handed to ExecFilter.
					clEffectFilter.Exec( clGraphic, clBmpBack );
				}
			}
			catch(ClsException ex)
			{
				if (mFlgWarning == false)
				{
					mFlgWarning = true;
					ClsTool.Warning(ex.Message);
				}
				return ex.Message;
			}
			catch(Exception ex)
			{
				if (mFlgError == false)
				{
					mFlgError = true;
					ClsTool.Error("WPFEffect", "ExecCommandEnd", ex.Message);
				}
				return ex.Message;
			}
			return null;
		}

		/// <summary>
		/// コマンドを実行。エラー時にエラー文字列、OK=NULL
		/// </summary>
		/// <param name="clGraphic">Graphicオブジェクト</param>
		/// <param name="clExec">実行管理</param>
		private string ExecCommand( Graphics clGraphic, ClsExec clExec )
		{
			// Called every frame for every active exec. Each slot reports its own errors, and the
			// combined result is always null.
			for(int i = 1; i <= 9; i++)
			{
				ExecCommand( clGraphic, clExec, i );
			}
			return null;
		}
		
		/// <summary>
		/// Cache first, so each path is loaded from disk only once and the same Bitmap instance is
		/// shared by every exec that names that path.
		/// </summary>
		private Bitmap GetBitmap(string clFilePath)
		{
			// キャッシュから取得
			Bitmap picture = FormEffect.mFileManager.GetBitmap(clFilePath);
			// A path that is neither cached nor on disk yields null, and nothing is cached for it.
			if (picture != null)	{ return picture; }
			
			// ファイルから生成
			if (File.Exists(clFilePath) == false)	{ return null; }
			
			using(FileStream fsSrc = new FileStream(clFilePath, FileMode.Open, FileAccess.Read))
			{
				// 画像はストリームを閉じた後も使うので、データの写しから作る
				MemoryStream msSrc = new MemoryStream();
				// The Bitmap is built from a memory copy of the file, so the file is not kept open
				// or locked while the image is in use.
				fsSrc.CopyTo(msSrc);
				picture = new Bitmap(msSrc);

				fsSrc.Close();
				fsSrc.Dispose();
			}
			
			// キャッシュに保存
			FormEffect.mFileManager.SetBitmap(clFilePath, picture);
			
			return picture;
		}
		
		/// <summary>
		/// コマンドを実行。エラー時にエラー文字列、OK=NULL
		/// </summary>
		/// <param name="clGraphic">Graphicオブジェクト</param>
		/// <param name="pclAction">アクション</param>
		/// <param name="inComNo">コマンドNo</param>
		private string ExecCommand( Graphics clGraphic, ClsExec clExec, int inComNo )
		{
			ClsTool.DebugLine("ExecCommand - Start -");

			string[] pclCom = clExec.mAct.GetCom( "com" + inComNo );
			ClsCommentInfo chatInfo = clExec.mChatInfo;
			ClsTool.DebugLine("ExecCommand clChatInfo");

			try
			{
				if(pclCom == null)
				{
					return null;
				}

				string command = pclCom[0];
				ClsTool.DebugLine("ExecCommand " + command);
				
				// /exe is matched here only so that it does not fall through to the
				// unknown-command warning; it was already run by ExecCommand1ST.
				if (command == "/exe")
				{
					// 今の所、1stのみ
				}
				else if (command == "/img"
					|| command == "/imgne")
				{
					// The "ne" variants stay silent on bad input: a wrong token count or a missing
					// file returns without a warning.
					bool boShowError = (command == "/imgne") ? false : true;
					
					if (pclCom.Length < 4 || pclCom.Length > 6)
					{
						if(boShowError == false)	{ return null; }
						throw new ClsException("/img 命令の引数の数が違います" + Environment.NewLine
							+ "/img X座標 Y座標 画像ファイル名 (幅) (高さ)"
							);
					}
					
					int hash = clExec.GetHashCode();
					
					// The image object is built once per exec and slot; on later frames only Exec
					// runs.
					ClsEffectImg clEffectImg = SerchImg(hash, inComNo);
					if(clEffectImg == null)
					{
						string data;
						
						data = ClsTool.ReplacePositionXY( clExec.mAct, pclCom[1], true );
						int x = (int)Convert.ToDouble( data );
						data = ClsTool.ReplacePositionXY( clExec.mAct, pclCom[2], false );
						int y = (int)Convert.ToDouble( data );
						
						string filename = null;
						int w = 640;
						int h = 480;
						Bitmap pBitmap = null;

						filename = ClsTool.ReplaceStaticInfo(pclCom[3]);
						filename = ClsTool.ReplaceChatInfo(clExec.mAct, filename, chatInfo);
						// The path goes through static-info substitution, then chat-info
						// substitution, and is then made into a full path. This lets a viewer's
						// comment pick the file.
						filename = ClsTool.ConvertFullPath( filename );
						pBitmap = GetBitmap( filename );
						
						if(pBitmap == null)
						{
							
							// For /imgne an empty ClsEffectImg is cached, so later frames find an
							// entry and do not look for the missing file again.
							if(boShowError == false)
							{
								clEffectImg = new ClsEffectImg();
								SetImg(hash, inComNo, clEffectImg);
								return null;
							}
							throw new ClsException("/img で指定されているファイルがありませんでした。" + Environment.NewLine
								+ filename
								);
						}
						
						// Optional width and height go through ReplacePositionWH and are
						// truncated. When they are left out, the window's size is used.
						if (pclCom.Length >= 5)
						{
							data = ClsTool.ReplacePositionWH(clExec.mAct, pclCom[4]);
							w = (int)Convert.ToDouble(data);
						}
						else
						{
							w = (int)Width;
						}
						if (pclCom.Length >= 6)
						{
							data = ClsTool.ReplacePositionWH(clExec.mAct, pclCom[5]);
							h = (int)Convert.ToDouble(data);
						}
						else
						{
							h = (int)Height;
						}

						clEffectImg = new ClsEffectImg( x, y, w, h, filename );
						SetImg(hash, inComNo, clEffectImg);
					}

					// Draws into this frame's bitmap on every tick.
					clEffectImg.Exec(clGraphic);
					ClsTool.DebugLine("ExecCommand clEffectImg.Exec");
				}
				else if(command == "/nya"
					|| command == "/nyane"
				)
				{
					bool boShowError = (command == "/nyane") ? false : true;
					// /nya takes 4 to 9 tokens: x, y, file, an optional loop flag ("1" means
					// loop), and up to four attachment tokens written as name=value.
					if(pclCom.Length < 4 || pclCom.Length > 9)
					{
						if(boShowError == false)	{ return null; }
						throw new ClsException( command + " 命令の引数の数が違います" + Environment.NewLine
							+ "/nya X座標 Y座標 nyaファイル名 (ループフラグ) (アタッチ情報) (アタッチ情報) (アタッチ情報) (アタッチ情報)"
							);
					}
					
					// Becomes false on the frame that starts a download thread, so the nya is run
					// in its inactive state while the image is still on its way.
					bool boActive = true;
					int hash = clExec.GetHashCode();
					
					ClsEffectNya clEffectNya = SerchNya(hash, inComNo);
					// Attachments are processed only when the nya object is first built, so each
					// download, file load or text texture happens once per exec and slot.
					if(clEffectNya == null)
					{
						string data;
						
						data = ClsTool.ReplacePositionXY(clExec.mAct, pclCom[1], true );
						int x = (int)Convert.ToDouble( data );
						data = ClsTool.ReplacePositionXY(clExec.mAct, pclCom[2], false );
						int y = (int)Convert.ToDouble( data );
						
						string filename = ClsTool.ReplaceStaticInfo( pclCom[3] );
						filename = ClsTool.ReplaceChatInfo( clExec.mAct, filename, chatInfo );
						filename = ClsTool.ConvertFullPath( filename );
						
						bool boLoop = false;
						if(pclCom.Length >= 5)
						{
							boLoop = pclCom[4] == "1";
						}
						
						// i runs from 6 to 9 and reads token i - 1. For example, 7 tokens means i
						// = 6 and 7 read tokens 5 and 6, and i = 8 stops the loop.
						for(int i = 6; i < 6 + 4; i++)
						{
							// 開始位置
							if(pclCom.Length < i)				{ break; }
							string item = pclCom[i - 1];

							// Only a token with exactly one '=' is used; a value that itself
							// contains '=' splits into more parts and is skipped.
							string[] attach = item.Split(new char[]{'='});
							if(attach.Length == 2)
							{
								string name = attach[0];
								string value = attach[1];

								// A value starting "(net" names an image to fetch on a worker
								// thread. The text left after the prefix, after chat substitution,
								// becomes the URL.
								if (System.Text.RegularExpressions.Regex.IsMatch(value, "^\\(net.*?\\)") == true)
								{
									value = value.Remove(0, 5);		// (netは5文字
									
									if(value != null && value != "")
									{
										value = ClsTool.ReplaceChatInfo(clExec.mAct, value, chatInfo);
										if(value != null && value != "")
										{
											// NTのスレッドが使われていなかったら、イベントを作成
											bool boNewThread = true;
											// Only one download per exec at a time. A second net
											// attachment seen while the first thread is alive is
											// skipped.
											if (clExec.mThreadGetImage != null)
											{
												if (clExec.mThreadGetImage.IsAlive)
												{
													boNewThread = false;
												}
											}

											//
											// NTの起動
											if (boNewThread)
											{
												// The tag filename + hash + name is also the key
												// used by the file and text branches. The finished
												// image is stored under it by timerMain_Tick once
												// the thread ends.
												clExec.mBmpTag = filename + hash + name;
												clExec.mUrlGetImage = value;
												clExec.mThreadGetImage = new Thread(new ThreadStart(clExec.ThreadGetImage));
												clExec.mThreadGetImage.Start();
												boActive = false;
											}
										}
									}
								}
								else if (System.Text.RegularExpressions.Regex.IsMatch(value, "^\\(file.*?\\)") == true)
								{
									value = value.Remove(0, 6);		// (fileは6文字
									
									if(value != null && value != "")
									{
										value = ClsTool.ReplaceStaticInfo(value);
										value = ClsTool.ReplaceChatInfo(clExec.mAct, value, chatInfo);
										value = ClsTool.ConvertFullPath(value);
										if(value != null && value != "")
										{
											// A missing file is skipped without a warning, even
											// for /nya.
											if(File.Exists(value) == true)
											{
												Bitmap pBitmap = null;
												using(FileStream fsSrc = new FileStream(value, FileMode.Open, FileAccess.Read))
												{
													MemoryStream msSrc = new MemoryStream();
													fsSrc.CopyTo(msSrc);
													pBitmap = new Bitmap(msSrc);
													fsSrc.Close();
													fsSrc.Dispose();
												}
												FormEffect.mFileManager.SetBitmap( filename + hash + name, pBitmap);
											}
										}
									}
								}
								else if (System.Text.RegularExpressions.Regex.IsMatch(value, "^\\(text.*?\\)") == true)
								{
									string example = value;
									Regex exp = new Regex(@"\(text.*?\)");
									Match m = exp.Match(value);
									example = m.Success ? example.Remove(0, m.Groups[0].Length) : value;

									if (example != null && example != "")
									{
										example = ClsTool.ReplaceChatInfo(clExec.mAct, example, chatInfo);
										if (example != null && example != "")
										{
											string strName = "ＭＳ ゴシック";
											int sizeBase = 32;
											string strColor = "Black";
											string strSizeMode = "stretch";

											// A form like "(text,...)" carries settings inside the
											// brackets; ClsTool.SplitValue turns them into a
											// table, and only the keys name, size, color and
											// sizemode are read.
											exp = new Regex(@"\(text,(.*?)\)");
											m = exp.Match(value);
											if (m.Success == true)
											{
												// (name=MS ゴシック , size=24 , color=Black , sizemode=stretch)
												Hashtable param;
												ClsTool.SplitValue(m.Groups[1].Value, out param);

												if(param["name"] != null)		{ strName = param["name"] as string; }
												if(param["size"] != null)		{ sizeBase = Convert.ToInt32(param["size"]); }
												if(param["color"] != null)		{ strColor = param["color"] as string; }
												if(param["sizemode"] != null)	{ strSizeMode = param["sizemode"] as string; }
											}

											// The texture is cached with a size mode so the nya
											// can scale it, under the same key as the other
											// attachment kinds.
											Bitmap pBitmap = ClsEffectText.CreateTexture(strName, sizeBase, strColor, example);
											System.Windows.Forms.PictureBoxSizeMode mode = ClsFileManager.Text2SizeMode(strSizeMode);
											FormEffect.mFileManager.SetBitmap(filename + hash + name, pBitmap, mode);
										}
									}
								}
							}
						}
						
						clEffectNya = new ClsEffectNya(hash, x, y, filename, boLoop);
						SetNya(hash, inComNo, clEffectNya);
					}
					
					// Runs every frame; boActive is false only on the frame that started a
					// download.
					clEffectNya.Exec( clGraphic, clExec, inComNo, boActive );
					ClsTool.DebugLine("ExecCommand clEffectNya.Exec");
				}
				else if(command == "/swf" ||
						command == "/swfne")
				{
					bool boShowError = (command == "/swfne") ? false : true;
					// /swf takes 5 to 7 tokens: x, y, file, background color, and an optional
					// width and height parsed as plain integers.
					if(pclCom.Length < 5 || pclCom.Length > 7)
					{
						if(boShowError == false)	{ return null; }
						throw new ClsException("/swf 命令の引数の数が違います" + Environment.NewLine
							+ "/swf X座標 Y座標 swfファイル名 背景色 (幅) (高さ)"
							);
					}
					
					int hash = clExec.GetHashCode();
					
					ClsEffectSwf clEffectSwf = SerchSwf(hash, inComNo);
					if(clEffectSwf == null)
					{
						string data;
						
						data = ClsTool.ReplacePositionXY(clExec.mAct, pclCom[1], true );
						int x = (int)Convert.ToDouble( data );
						data = ClsTool.ReplacePositionXY(clExec.mAct, pclCom[2], false );
						int y = (int)Convert.ToDouble( data );
						
						string filePath = ClsTool.ReplaceStaticInfo(pclCom[3]);
						filePath = ClsTool.ReplaceChatInfo(clExec.mAct, filePath, chatInfo);
						filePath = ClsTool.ConvertFullPath(filePath);
						
						Color backColor = ClsTool.String2Color(pclCom[4]);
						
						int width = pclCom.Length >= 6 ? Convert.ToInt32( pclCom[5] ) : (int)Width;
						int height = pclCom.Length >= 7 ? Convert.ToInt32( pclCom[6] ) : (int)Height;
						
						clEffectSwf = new ClsEffectSwf(filePath, backColor, new Rectangle(x, y, width, height));
						SetSwf(hash, inComNo, clEffectSwf);
					}
					
					clEffectSwf.Exec(clGraphic);
					ClsTool.DebugLine("ExecCommand clEffectSwf.Exec");
				}
				else if(command == "/snd" ||
						command == "/sndne")
				{
					bool boShowError = (command == "/sndne") ? false : true;
					// /snd takes 2 to 4 tokens: the file, an optional volume (default 100) and an
					// optional loop flag ("1" means loop).
					if(pclCom.Length < 2 || pclCom.Length > 4)
					{
						if(boShowError == false)	{ return null; }
						throw new ClsException(command + " 命令の引数の数が違います" + Environment.NewLine
							+ "/snd 音声ファイル名 (ボリューム) (ループフラグ)"
							);
					}

					int volume = pclCom.Length >= 3 ? Convert.ToInt32( pclCom[2] ) : 100;
					// Scaled by the master volume and truncated: 80 × 0.5 gives 40. A master
					// volume above 1 can push the result out of range, e.g. 80 × 1.5 = 120, which
					// is rejected below.
					volume = (int)(volume * clExec.mVolume);
					
					if(volume < 0 || 100 < volume)
					{
						if(boShowError == false)	{ return null; }
						throw new ClsException(command + " のボリュームは0～100を指定してください");
					}
					
					bool boLoop = false;
					if(pclCom.Length >= 4)
					{
						boLoop = pclCom[3] == "1";
					}
					
					int hash = clExec.GetHashCode();
					
					// If a host already carries this exec's hash, the sound was started on an
					// earlier frame, and nothing is restarted.
					int serchedNo = SerchSound(hash, typeof(System.Windows.Forms.Integration.WindowsFormsHost));
					if( serchedNo < 0 )
					{
						// 新規
						serchedNo = SerchSound(0, typeof(System.Windows.Forms.Integration.WindowsFormsHost));
						if( serchedNo >= 0 )
						{
							System.Windows.Forms.Integration.WindowsFormsHost wfh =
								(System.Windows.Forms.Integration.WindowsFormsHost)canvas.Children[ serchedNo ];
							// Claims the host for this exec. StopSound, called from DelCommand,
							// frees it again by writing 0 back.
							wfh.Tag = hash;
							
							string filePath = ClsTool.ReplaceStaticInfo(pclCom[1]);
							filePath = ClsTool.ReplaceChatInfo(clExec.mAct, filePath, chatInfo);
							filePath = ClsTool.ConvertFullPath(filePath);
							
							AxWMPLib.AxWindowsMediaPlayer awmp = (AxWMPLib.AxWindowsMediaPlayer)wfh.Child;
												
							awmp.settings.setMode("loop", boLoop);
							awmp.settings.volume = volume;
							awmp.URL = filePath;
							awmp.Ctlcontrols.play();
						}
					}
					else
					{
						// 既にコマンドが実行されている
					}
					
					ClsTool.DebugLine("ExecCommand AxWindowsMediaPlayer");
				}
				else if(command == "/text")
				{
					// /text takes 6 or 7 tokens: x, y, font name, size, color, and optional text.
					if(pclCom.Length < 6 || pclCom.Length > 7)
					{
						throw new ClsException(command + " 命令の引数の数が違います" + Environment.NewLine
							+ "/text X座標 Y座標 フォント名 フォントサイズ 色 (テキスト)"
							);
					}

					int hash = clExec.GetHashCode();

					ClsEffectText clEffectText = SerchText(hash, inComNo);
					if(clEffectText == null)
					{
						string data;
						string strData = "";

						// With no text token, the text is asked for through a modal dialog. That
						// blocks this tick, and timerMain stays disabled until the dialog closes.
						// The answer is kept in mText, so a rebuilt text object reuses it instead
						// of asking again.
						if(pclCom.Length == 6)
						{
							// A non-null mTextInput means a dialog for this exec is still open, so
							// this slot returns without drawing.
							if(clExec.mTextInput == null)
							{
								if(clExec.mText == null)
								{
									clExec.mTextInput = new FormEffectTextInput();
									clExec.mTextInput.TopMost = this.Topmost;
									clExec.mTextInput.ShowDialog();
									strData = clExec.mTextInput.mText;
									clExec.mTextInput.Dispose();
									clExec.mTextInput = null;
								}
								else
								{
									strData = clExec.mText;
								}
							}
							else
							{
								// 入力中
								return null;
							}
						}
						else if(pclCom.Length == 7)
						{
							strData = pclCom[6];
						}
						
						data = ClsTool.ReplacePositionXY(clExec.mAct, pclCom[1], true );
						int x = (int)Convert.ToDouble( data );
						data = ClsTool.ReplacePositionXY(clExec.mAct, pclCom[2], false );
						int y = (int)Convert.ToDouble( data );
						
						int fontSize = Convert.ToInt32(pclCom[4]);
						ClsTool.String2Color(pclCom[5]);
						
						// Chat info is substituted into the final text, whether it was typed in or
						// given as a token.
						strData = ClsTool.ReplaceChatInfo( clExec.mAct, strData, chatInfo );
						clExec.mText = strData;
						clEffectText = new ClsEffectText(x, y, pclCom[3], fontSize, pclCom[5], strData);
						SetText(hash, inComNo, clEffectText);
					}
					
					clEffectText.Exec(clGraphic);
					ClsTool.DebugLine("ExecCommand clEffectText.Exec");
				}
				else if(command == "/send")
				{
					// /send needs a command and a comment; any tokens after those two are ignored.
					// Chat info is substituted into the comment only, not the command.
					if(pclCom.Length < 3)
					{
						throw new ClsException(command + " 命令の引数の数が違います" + Environment.NewLine
							+ "/send コマンド コメント"
							);
					}
					
					int hash = clExec.GetHashCode();
					int index = SerchComment(hash);
					if(index < 0)
					{
						// Marks the exec before sending, so the comment goes out on the first
						// frame only. RemoveComment clears the mark when the exec is deleted.
						mCommentList[hash] = true;
						
						ArrayList lists = new ArrayList();
						string key = pclCom[1];
						lists.Add(key);
						string value = ClsTool.ReplaceChatInfo( clExec.mAct, pclCom[2], chatInfo );
						lists.Add(value);
						
						FormEffect.ExecComment(EN_COMMENT.NORMAL, lists);
					}
					ClsTool.DebugLine("ExecCommand FormEffect.ExecComment NORMAL");
				}
				else if(command == "/admsend")
				{
					// Same as /send, except the comment is sent as EN_COMMENT.ADMIN.
					if(pclCom.Length < 3)
					{
						throw new ClsException(command + " 命令の引数の数が違います" + Environment.NewLine
							+ "/send コマンド コメント"
							);
					}
					
					int hash = clExec.GetHashCode();
					int index = SerchComment(hash);
					if(index < 0)
					{
						mCommentList[hash] = true;
						
						ArrayList lists = new ArrayList();
						string key = pclCom[1];
						lists.Add(key);
						string value = ClsTool.ReplaceChatInfo( clExec.mAct, pclCom[2], chatInfo );
						lists.Add(value);
						
						FormEffect.ExecComment(EN_COMMENT.ADMIN, lists);
					}
					ClsTool.DebugLine("ExecCommand FormEffect.ExecComment ADMIN");
				}
				else if(command == "/time" ||
						command == "/filter" ||
						command == "/next" ||
						command == "/ext")
				{
					
				}
				else
				{
					// Any other first token raises a warning, which is shown only if no warning
					// has been shown before.
					throw new ClsException("命令が認識できませんでした。" + Environment.NewLine
						+ command
						);
				}
				
				ClsTool.DebugLine("ExecCommand End " + command);
			}
			catch(ClsException ex)
			{
				// Like the other handlers, only the first warning and the first error in the
				// process are shown; later ones only come back as the return value.
				if (mFlgWarning == false)
				{
					mFlgWarning = true;
					ClsTool.Warning(ex.Message);
				}
				ClsTool.DebugLine("ExecCommand Warning");
				return ex.Message;
			}
			catch(Exception ex)
			{
				if(mFlgError == false)
				{
					mFlgError = true;
					ClsTool.Error("WPFEffect", "ExecCommand", ex.Message);
				}
				ClsTool.DebugLine("ExecCommand Error");
				return ex.Message;
			}
			ClsTool.DebugLine("ExecCommand - End -");
			return null;
		}
		
		/// <summary>
		/// コマンドを抹消
		/// </summary>
		/// <param name="clExec">実行管理</param>
		private void DelCommand( ClsExec clExec )
		{
			// Zeroes the time and marks the exec inactive, then releases, under its hash, the
			// sound host, the sent-comment mark and the drawn objects in slots 1 to 9.
			clExec.mTime = 0;
			clExec.mActive = false;
			
			int hash = clExec.GetHashCode();

			StopSound(hash);
			RemoveComment(hash);
			RemoveText(hash);
			RemoveImg(hash);
			RemoveNya(hash);
			RemoveSwf(hash);
			RemoveFilter(hash);
		}
		
		/// <summary>
		/// メインタイマーイベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void timerMain_Tick(object sender, EventArgs e)
		{
			int i, j;
			ArrayList arrayList = null;
			ClsExec clExec = null;
			
			try
			{
				// Disabled for the whole frame so a slow frame (a modal /text dialog, /exe waiting
				// for a program) cannot start another tick, and re-enabled at the end or in the
				// catch.
				this.timerMain.Enabled = false;
				Graphics graphic = Graphics.FromImage(mBmp);
				try
				{
					ClsTool.DrawInit(graphic);
					// Every frame starts from a fully transparent bitmap, so only execs that are
					// still active appear.
					ClsTool.DrawClear(graphic, Color.Transparent);
					
					// Actual elapsed time since the last tick, not the nominal interval, so
					// lifetimes stay in real time even when frames run late.
					TimeSpan ts = DateTime.Now - mOldTime;
					mOldTime = DateTime.Now;

					if (mExecList != null)
					{
						// Layers are drawn from 3 down to 0, so layer 0 is painted last and sits
						// on top; within a layer, older execs are drawn first.
						for(i=3; i >= 0; i--)
						{
							arrayList = this.mExecList[ i ];
							if( arrayList != null )
							{
								if( arrayList.Count > 0 )
								{
									int iMax = arrayList.Count;
									for( j=0; j <iMax; j++ )
									{
										clExec = arrayList[ j ] as ClsExec;
										if( clExec != null )
										{
											if( clExec.mActive )
											{
												//
												// NTの起動
												if (clExec.mThreadGetImage != null)
												{
													// While the download thread is running, the exec is
													// skipped entirely: it is neither drawn nor aged.
													if (clExec.mThreadGetImage.IsAlive)		{ continue; }

													// When the thread has finished, its image, if any,
													// is cached under the tag the nya attachment looks
													// for, and the thread reference is cleared so this
													// runs only once.
													if (clExec.mBmpGetImage != null)
													{
														FormEffect.mFileManager.SetBitmap(clExec.mBmpTag, clExec.mBmpGetImage);
													}
													clExec.mThreadGetImage = null;
												}
												
												// The exec is drawn before it is aged, so it is
												// still painted on the frame where its time runs
												// out.
												ExecCommand( graphic, clExec );
												if( clExec.mLoop == false )
												{
													// Looping execs never age. Others lose the elapsed
													// milliseconds each tick: the 6000 ms default at 33
													// ms per frame lasts about 180 frames.
													clExec.mTime -= ts.TotalMilliseconds;
													if(clExec.mTime < 0)
													{
														clExec.mActive = false;
														// The /next follow-up fires once, when the exec
														// expires, passing tokens 1 and 2 of that slot to
														// FormEffect.ExecEffectComment; it is then reset to
														// 0.
														if(clExec.mNextComNo >= 1)
														{
															string[] command = clExec.mAct.GetCom("com" + clExec.mNextComNo);
															FormEffect.ExecEffectComment(command[1], command[2], null);
		                                                    clExec.mNextComNo = 0;
														}
													}
												}
											}
										}
									}

								}
							}
						}
					}
				}
				finally
				{
					if( graphic != null ){ graphic.Dispose(); }
				}
				// Runs after the Graphics is disposed, so execs that expired this frame release
				// their resources straight away.
				RemoveCommandOnlyNotActive();

				// Only the desktop draw mode with desktop drawing turned on copies the frame into
				// the WPF Image; other modes leave mBmp for FormEffect to use.
				if(FormEffect.mData.mEffectDrawMode == EN_DARWMODE.DESKTOP
					&& FormEffect.mData.mEffectDrawDesktop == true)
				{
					image.Source = null;

					// Bitmapデータを取得
					BitmapData data = mBmp.LockBits(
						new Rectangle(0, 0, mBmp.Width, mBmp.Height),
						ImageLockMode.ReadWrite,
						PixelFormat.Format32bppArgb);

					// データをバッファへコピー
					Marshal.Copy(data.Scan0, mBuffer, 0, mBufferSize);
					mBmp.UnlockBits(data);
					
					// Stride
					int stride = (mBmp.Width * PixelFormats.Bgra32.BitsPerPixel + 7) / 8;

					image.Source = BitmapSource.Create(mBmp.Width, mBmp.Height, 96, 96, PixelFormats.Bgra32, null, mBuffer, stride);
				}
				
				this.timerMain.Enabled = true;
			}
			catch(Exception ex)
			{
				ClsTool.Error("WPFEffect", "timerMain_Tick", ex.Message);
				// エラーの後も描画を続ける(エラー表示中に閉じられた時はタイマーが無い)
				if( this.timerMain != null ){ this.timerMain.Enabled = true; }
			}
		}

		/// <summary>
		/// フィルタを実行
		/// </summary>
		/// <param name="clBmpBack">背景となる画像</param>
		public void ExecFilter(Bitmap clBmpBack)
		{
			// Called from outside with the background image. It walks the layers in the same order
			// as the tick and applies only the /filter slots of active execs.
			int i, j;
			ArrayList arrayList = null;
			ClsExec clExec = null;
			
			try
			{
				if (mExecList != null)
				{
					for(i=3; i >= 0; i--)
					{
						arrayList = this.mExecList[ i ];
						if( arrayList != null )
						{
							if( arrayList.Count > 0 )
							{
								int iMax = arrayList.Count;
								for( j=0; j <iMax; j++ )
								{
									clExec = arrayList[ j ] as ClsExec;
									if( clExec != null )
									{
										if( clExec.mActive )
										{
											// The Graphics argument is null; ClsEffectFilter works
											// on the background bitmap it is given.
											ExecCommandEnd(null, clExec, clBmpBack);
										}
									}
								}
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				ClsTool.Error("WPFEffect", "ExecFilter", ex.Message);
			}
		}

		/// <summary>
		/// Forces a full collection every second to release the large per-frame bitmaps, except in
		/// desktop mode with desktop drawing turned off.
		/// </summary>
		private void timerGC_Tick(object sender, EventArgs e)
		{
			if(FormEffect.mData.mEffectDrawMode == EN_DARWMODE.DESKTOP
				&& FormEffect.mData.mEffectDrawDesktop == false)
			{
				return;				// 透過の場合は、GCをしない
			}
			GC.Collect();
		}
		
		/// <summary>
		/// キー押下時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
			// Escape closes the window, and Window_Closed then releases everything.
			switch(e.Key)
			{
				case Key.Escape:
					this.Close();
					break;
			}
		}
		
		/// <summary>
		/// 表示リストを取得
		/// </summary>
		/// <param name="inLayerNo">レイヤー</param>
		/// <returns>表示リスト</returns>
		public ArrayList GetLayerList(int inLayerNo)
		{
			// Returns the live layer list, not a copy, so callers see execs being added and
			// removed.
			if (this.mExecList == null)				{ return null; }

			if(inLayerNo < 0)						{ return null; }
			if(inLayerNo >= 4)						{ return null; }
			return this.mExecList[ inLayerNo ];
		}

		private void RemoveAllSound()
		{
			System.Windows.UIElement ui = null;
			Type type = null;
			int i, iMax = this.canvas.Children.Count - 1;
			// Walks backwards while removing every canvas child. Player hosts are stopped and
			// disposed first; other children are only removed.
			for (i = iMax; i >= 0; i--)
			{
				ui = this.canvas.Children[i];
				type = ui.GetType();
				if (type == typeof(System.Windows.Forms.Integration.WindowsFormsHost))
				{
					System.Windows.Forms.Integration.WindowsFormsHost wfh = (System.Windows.Forms.Integration.WindowsFormsHost)ui;
					AxWMPLib.AxWindowsMediaPlayer awmp = (AxWMPLib.AxWindowsMediaPlayer)wfh.Child;
					awmp.Ctlcontrols.stop();
					awmp.Dispose();
				}
				this.canvas.Children.RemoveAt(i);
			}
		}
		
		/// <summary>
		/// サウンドを止める
		/// </summary>
		/// <param name="inHashCode">コマンドを比較するためのハッシュ</param>
		private void StopSound(int inHashCode)
		{
			// Finds the host that this exec's hash claimed. An exec that never played a sound has
			// no host, and nothing happens.
			int serchedNo = SerchSound(inHashCode, typeof(System.Windows.Forms.Integration.WindowsFormsHost));
			if( serchedNo < 0 ) { return; }
			
			System.Windows.UIElement sui = this.canvas.Children[serchedNo];
			Type t = sui.GetType();
			if (t != typeof(System.Windows.Forms.Integration.WindowsFormsHost))
			{
				return;
			}
			System.Windows.Forms.Integration.WindowsFormsHost wfh = (System.Windows.Forms.Integration.WindowsFormsHost)sui;
			// Writing 0 back frees the host, so a later /snd can claim it.
			wfh.Tag = 0;
			AxWMPLib.AxWindowsMediaPlayer awmp = (AxWMPLib.AxWindowsMediaPlayer)wfh.Child;
			awmp.Ctlcontrols.stop();
		}
		
		/// <summary>
		/// サウンドを見つける
		/// </summary>
		/// <param name="inHashCode">コマンドを比較するためのハッシュ</param>
		/// <param name="clSerchType">探すクラスタイプ</param>
		/// <returns>index(-1=見つからなかった)</returns>
		private int SerchSound( int inHashCode, Type clSerchType )
		{
			Type t = null;
			int i = 0;
			int childHashCode;

			// Returns the canvas child index of the first host whose Tag equals the hash. Passing
			// 0 therefore finds a free host, and the index is used directly on canvas.Children.
			foreach (System.Windows.UIElement item in this.canvas.Children)
			{
				t = item.GetType();
				if (t == typeof(System.Windows.Forms.Integration.WindowsFormsHost))
				{
					childHashCode = (int)((System.Windows.Forms.Integration.WindowsFormsHost)item).Tag;
				}
				else
				{
					// Children that are not hosts get -1 and can never match, because the type
					// test below must also pass.
					childHashCode = -1;
				}

				if (t == clSerchType && childHashCode == inHashCode)
				{
					return i;
				}
				i++;
			}
			return -1;
		}
		
		/// <summary>
		/// メッセージリストを消去
		/// </summary>
		private void RemoveAllComment()
		{
			this.mCommentList.Clear();
		}

		/// <summary>
		/// コメントを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		private void RemoveComment( int inHashCode )
		{
			this.mCommentList.Remove( inHashCode );
		}

		/// <summary>
		/// コメントを見つける
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <returns>リスト位置(-1=見つからなかった)</returns>
		private int SerchComment( int inHashCode )
		{
			// Only whether the key exists matters: 0 means the exec has already sent its comment,
			// and -1 means it has not.
			if(this.mCommentList[inHashCode] != null)
				{ return 0; }
			return -1;
		}
		
		/// <summary>
		/// テキストを追加
		/// </summary>
		/// <param name="inHashCode">ハッシュコード</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <param name="clEffectText">ClsEffectText</param>
		private void SetText(int inHashCode, int inComNo, ClsEffectText clEffectText)
		{
			string key;
			key = string.Format("{0}:{1}", inHashCode, inComNo);
			
			// An existing entry under the same key is disposed before it is overwritten, so the
			// replaced object does not stay undisposed.
			if (this.mTextList[key] != null)
			{
				RemoveText(inHashCode, inComNo);
			}
			this.mTextList[key] = clEffectText;
		}
		
		/// <summary>
		/// テキストを消去
		/// </summary>
		private void RemoveAllText()
		{
			ClsEffectText value;
			
			// Every value is disposed first, and the table is cleared afterwards, because a
			// Hashtable cannot be changed while its keys are being enumerated.
			foreach (string key in this.mTextList.Keys)
			{
				value = this.mTextList[key] as ClsEffectText;
				if (value != null)
				{
					value.Dispose();
				}
			}
			this.mTextList.Clear();
		}

		/// <summary>
		/// テキストを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		private void RemoveText(int inHashCode)
		{
			string key;
			// Covers slots 1 to 9, the full range of com numbers; the two-argument overload builds
			// its own key.
			for (int inCom = 1; inCom <= 9; inCom++)
			{
				key = string.Format("{0}:{1}", inHashCode, inCom);
				RemoveText(inHashCode, inCom);
			}
			
		}
		
		/// <summary>
		/// テキストを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		private void RemoveText(int inHashCode, int inComNo)
		{
			// A missing key is a no-op, so deleting an exec that never created text is harmless.
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			ClsEffectText serchedValue = this.mTextList[key] as ClsEffectText;
			if (serchedValue == null) { return; }
			serchedValue.Dispose();
			this.mTextList.Remove(key);
		}

		/// <summary>
		/// テキストを見つける
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <returns>ClsEffectText(NULL=見つからなかった)</returns>
		private ClsEffectText SerchText(int inHashCode, int inComNo)
		{
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			return this.mTextList[key] as ClsEffectText;
		}
		
		/// <summary>
		/// 画像を追加
		/// </summary>
		/// <param name="inHashCode">ハッシュコード</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <param name="clEffectBitmap">ClsEffectImg</param>
		private void SetImg(int inHashCode, int inComNo, ClsEffectImg clEffectBitmap)
		{
			string key;
			key = string.Format("{0}:{1}", inHashCode, inComNo);
			// As with SetText, any image already stored under this key is disposed before the new
			// one replaces it.
			if (this.mImgList[key] != null)
			{
				RemoveImg(inHashCode, inComNo);
			}
			this.mImgList[key] = clEffectBitmap;
		}
		
		/// <summary>
		/// 画像を消去
		/// </summary>
		private void RemoveAllImg()
		{
			ClsEffectImg value;
			
			// Each cached image object is disposed before the table is cleared.
			foreach (string key in this.mImgList.Keys)
			{
				value = this.mImgList[key] as ClsEffectImg;
				if (value != null)
				{
					value.Dispose();
				}
			}
			this.mImgList.Clear();
		}
		
		/// <summary>
		/// 画像を消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		private void RemoveImg(int inHashCode)
		{
			string key;
			// Releases every image slot, 1 to 9, that belongs to the exec.
			for (int inCom = 1; inCom <= 9; inCom++)
			{
				key = string.Format("{0}:{1}", inHashCode, inCom);
				RemoveImg(inHashCode, inCom);
			}
		}
		
		/// <summary>
		/// 画像を消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		private void RemoveImg(int inHashCode, int inComNo)
		{
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			ClsEffectImg serchedValue = this.mImgList[key] as ClsEffectImg;
			// Images that were never created under this key are skipped quietly.
			if (serchedValue == null) { return; }
			serchedValue.Dispose();
			this.mImgList.Remove(key);
		}

		/// <summary>
		/// 画像を見つける
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <returns>ClsEffectImg(NULL=見つからなかった)</returns>
		private ClsEffectImg SerchImg(int inHashCode, int inComNo)
		{
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			return this.mImgList[key] as ClsEffectImg;
		}
		
		/// <summary>
		/// nyaを追加
		/// </summary>
		/// <param name="inHashCode">ハッシュコード</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <param name="clNya">ClsEffectNya</param>
		private void SetNya(int inHashCode, int inComNo, ClsEffectNya clNya)
		{
			string key;
			key = string.Format("{0}:{1}", inHashCode, inComNo);
			// A nya already stored under this key is disposed before it is replaced.
			if (this.mNyaList[key] != null)
			{
				RemoveNya(inHashCode, inComNo);
			}
			this.mNyaList[key] = clNya;
		}
		
		/// <summary>
		/// Nyaを消去
		/// </summary>
		private void RemoveAllNya()
		{
			ClsEffectNya value;
			
			foreach (string key in this.mNyaList.Keys)
			{
				value = this.mNyaList[key] as ClsEffectNya;
				if (value != null)
				{
					value.Dispose();
				}
			}
			this.mNyaList.Clear();
		}
		
		/// <summary>
		/// Nyaを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		private void RemoveNya(int inHashCode)
		{
			string key;
			// Slots 1 to 9, written here as < 10, the same range as the text and image overloads.
			for (int inCom = 1; inCom < 10; inCom++)
			{
				key = string.Format("{0}:{1}", inHashCode, inCom);
				RemoveNya(inHashCode, inCom);
			}
		}
		
		/// <summary>
		/// Nyaを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		private void RemoveNya(int inHashCode, int inComNo)
		{
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			ClsEffectNya serchedValue = this.mNyaList[key] as ClsEffectNya;
			if (serchedValue == null) { return; }
			serchedValue.Dispose();
			this.mNyaList.Remove(key);
		}

		/// <summary>
		/// Nyaを見つける
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <returns>ClsEffectNya(NULL=見つからなかった)</returns>
		private ClsEffectNya SerchNya(int inHashCode, int inComNo)
		{
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			return this.mNyaList[key] as ClsEffectNya;
		}
		
		/// <summary>
		/// swfを追加
		/// </summary>
		/// <param name="inHashCode">ハッシュコード</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <param name="clSwf">ClsEffectSwf</param>
		private void SetSwf(int inHashCode, int inComNo, ClsEffectSwf clSwf)
		{
			string key;
			key = string.Format("{0}:{1}", inHashCode, inComNo);
			if (this.mSwfList[key] != null)
			{
				RemoveSwf(inHashCode, inComNo);
			}
			this.mSwfList[key] = clSwf;
		}
		
		/// <summary>
		/// Swfを消去
		/// </summary>
		private void RemoveAllSwf()
		{
			ClsEffectSwf value;
			
			foreach (string key in this.mSwfList.Keys)
			{
				value = this.mSwfList[key] as ClsEffectSwf;
				if (value != null)
				{
					value.Dispose();
				}
			}
			this.mSwfList.Clear();
		}
		
		/// <summary>
		/// Swfを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		private void RemoveSwf(int inHashCode)
		{
			string key;
			// Releases every swf slot, 1 to 9, of the exec; empty slots are skipped by the
			// overload.
			for (int inCom = 1; inCom < 10; inCom++)
			{
				key = string.Format("{0}:{1}", inHashCode, inCom);
				RemoveSwf(inHashCode, inCom);
			}
		}
		
		/// <summary>
		/// Swfを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		private void RemoveSwf(int inHashCode, int inComNo)
		{
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			ClsEffectSwf serchedValue = this.mSwfList[key] as ClsEffectSwf;
			if (serchedValue == null) { return; }
			serchedValue.Dispose();
			this.mSwfList.Remove(key);
		}

		/// <summary>
		/// Swfを見つける
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <returns>ClsEffectSwf(NULL=見つからなかった)</returns>
		private ClsEffectSwf SerchSwf(int inHashCode, int inComNo)
		{
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			return this.mSwfList[key] as ClsEffectSwf;
		}
		
		/// <summary>
		/// filterを追加
		/// </summary>
		/// <param name="inHashCode">ハッシュコード</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <param name="clFilter">ClsEffectFilter</param>
		private void SetFilter(int inHashCode, int inComNo, ClsEffectFilter clFilter)
		{
			string key;
			key = string.Format("{0}:{1}", inHashCode, inComNo);
			// A filter already stored under this key is disposed before the new one takes its
			// place.
			if (this.mFilterList[key] != null)
			{
				RemoveFilter(inHashCode, inComNo);
			}
			this.mFilterList[key] = clFilter;
		}
		
		/// <summary>
		/// filterを消去
		/// </summary>
		private void RemoveAllFilter()
		{
			ClsEffectFilter value;
			
			foreach (string key in this.mFilterList.Keys)
			{
				value = this.mFilterList[key] as ClsEffectFilter;
				if (value != null)
				{
					value.Dispose();
				}
			}
			this.mFilterList.Clear();
		}
		
		/// <summary>
		/// filterを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		private void RemoveFilter(int inHashCode)
		{
			string key;
			// Releases every filter slot, 1 to 9, that belongs to the exec.
			for (int inCom = 1; inCom < 10; inCom++)
			{
				key = string.Format("{0}:{1}", inHashCode, inCom);
				RemoveFilter(inHashCode, inCom);
			}
		}
		
		/// <summary>
		/// filterを消去
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		private void RemoveFilter(int inHashCode, int inComNo)
		{
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			ClsEffectFilter serchedValue = this.mFilterList[key] as ClsEffectFilter;
			if (serchedValue == null) { return; }
			serchedValue.Dispose();
			this.mFilterList.Remove(key);
		}

		/// <summary>
		/// filterを見つける
		/// </summary>
		/// <param name="inHashCode">ハッシュ</param>
		/// <param name="inComNo">コマンドNo</param>
		/// <returns>ClsEffectFilter(NULL=見つからなかった)</returns>
		private ClsEffectFilter SerchFilter(int inHashCode, int inComNo)
		{
			// A null result makes ExecCommandEnd build the filter from the command tokens and
			// cache it.
			string key = string.Format("{0}:{1}", inHashCode, inComNo);
			return this.mFilterList[key] as ClsEffectFilter;
		}
	}
}
