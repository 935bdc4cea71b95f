/*
 * Copies a rectangle of the screen into a bitmap again and again on a background thread, keeping
 * only the newest frame. Start launches the loop. SetPosAndSize and GetBitmap exchange the
 * rectangle and the frame with the loop under mSync. Dispose clears the run flag, waits for the
 * loop to end and releases the last frame. A change of rectangle takes effect on the next grab,
 * because each pass reads the position and size once at its start.
 */
using System;
using System.Drawing;
using System.Threading;

namespace PrjElvinixEffect
{
	//--------------------------------------------------------------------//
	// [ClsDesktopCapture]
	//	デスクトップの指定領域を一定間隔で取り込むクラス
	//--------------------------------------------------------------------//
	public class ClsDesktopCapture
		: IDisposable
	{
		private readonly object mSync = new object();
		private int mFPS = 15;									// 取込み回数（1秒）
		private Point mPos = new Point( 0 , 0 );					// 取込み位置
		private Size mSize = new Size( 640 , 480 );				// 取込みサイズ
		private Bitmap mBmp;									// 最後に取り込んだ画像
		private Thread mThread;									// 取込みスレッド
		private volatile bool mRun;								// 取込み中は true
		
		/// <summary>
		/// 1秒間の取込み回数を設定します。
		/// </summary>
		public void SetFPS( int inFPS )
		{
			// Clamped to at least 1 so the wait calculation in ThreadCapture never divides by
			// zero; 0 or a negative value becomes one grab per second.
			mFPS = Math.Max( 1 , inFPS );
		}
		
		/// <summary>
		/// 取り込む領域を設定します。次の取込みから使われます。
		/// </summary>
		public void SetPosAndSize( Point stPos , Size stSize )
		{
			lock( mSync )
			{
				mPos = stPos;
				mSize = stSize;
			}
		}
		
		/// <summary>
		/// 取込みを始めます。
		/// </summary>
		public void Start()
		{
			if( mRun ) return;
			
			mRun = true;
			mThread = new Thread( ThreadCapture );
			mThread.IsBackground = true;
			mThread.Start();
		}
		
		/// <summary>
		/// 最後に取り込んだ画像の複製を取得します（呼び出し側で Dispose）。まだ無い時は領域サイズの空の画像。
		/// </summary>
		public Bitmap GetBitmap()
		{
			lock( mSync )
			{
				// Before the first grab this returns a blank bitmap of the current size, with each
				// side raised to 1 because Bitmap rejects a zero width or height.
				if( mBmp == null ) return new Bitmap( Math.Max( 1 , mSize.Width ) , Math.Max( 1 , mSize.Height ) );
				
				return (Bitmap)mBmp.Clone();
			}
		}
		
		/// <summary>
		/// 取込みを止めます。
		/// </summary>
		public void Dispose()
		{
			mRun = false;
			if( mThread != null ) mThread.Join();
			mThread = null;
			
			lock( mSync )
			{
				if( mBmp != null ) mBmp.Dispose();
				mBmp = null;
			}
		}
		
		/// <summary>
		/// 取込みスレッド
		/// </summary>
		private void ThreadCapture()
		{
			while( mRun )
			{
				DateTime stStart = DateTime.Now;
				Point stPos;
				Size stSize;
				lock( mSync )
				{
					stPos = mPos;
					stSize = mSize;
				}
				
				try
				{
					if( stSize.Width > 0 && stSize.Height > 0 )
					{
						Bitmap tmpBmp = new Bitmap( stSize.Width , stSize.Height );
						using( Graphics g = Graphics.FromImage( tmpBmp ) )
						{
							g.CopyFromScreen( stPos , Point.Empty , stSize );
						}
						
						lock( mSync )
						{
							// Swapping under mSync means GetBitmap never clones a frame while it
							// is being disposed.
							if( mBmp != null ) mBmp.Dispose();
							mBmp = tmpBmp;
						}
					}
				}
				catch( Exception ex ) { ClsTool.DebugLine( "ClsDesktopCapture " + ex.Message ); }
				
				// Sleeps for the rest of the frame period: at 15 FPS the period is 66 ms, so a
				// grab taking 20 ms leaves a 46 ms wait, and a grab longer than the period starts
				// the next one at once.
				int iWait = 1000 / mFPS - (int)( DateTime.Now - stStart ).TotalMilliseconds;
				if( iWait > 0 ) Thread.Sleep( iWait );
			}
		}
	}
}
