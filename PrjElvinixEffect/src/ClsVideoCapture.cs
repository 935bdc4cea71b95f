/*
 * Opens a camera through a DirectShow filter graph and connects it to a sample grabber that asks
 * for RGB24. Each frame goes to a ClsVideoSample callback, and CaptureCamera returns the latest
 * bitmap from it. InitCamera first lets ExitCamera tear down any previous graph, then builds a new
 * one and records the RGB24 resolutions the camera offers. GetRaitoList, GetRaito and SetRaito
 * read that list, and SetRaito reopens the camera by name to switch size. Every DirectShow result
 * passes through Check, so a failing step throws and the remaining steps are skipped.
 */
using System;
using System.Collections;
using System.Drawing;
using DShowNET;

namespace PrjElvinixEffect
{
	//--------------------------------------------------------------------//
	// [ClsVideoCapture]
	//	カメラの映像を取り込むクラス（DirectShow）
	//--------------------------------------------------------------------//
	public class ClsVideoCapture
	{
		private const int CALLBACK_BUFFER = 1;					// BufferCB で受け取る
		
		private string mName;									// 開いているカメラ名
		private int mWidth = 640;								// 取込み幅
		private int mHeight = 480;								// 取込み高さ
		private IGraphBuilder mGraph;							// フィルタグラフ
		private IMediaControl mControl;							// 再生・停止
		private IBaseFilter mCapFilter;							// カメラのフィルタ
		private IAMStreamConfig mConfig;						// カメラの解像度設定
		private ISampleGrabber mGrabber;						// サンプルグラバ
		private ClsVideoSample mSample;							// フレームの受け取り先
		private ArrayList mRaitoList;							// 解像度一覧（ST_RAITO）
		
		/// <summary>
		/// カメラ名の一覧を取得します。
		/// </summary>
		public ArrayList GetCameraList()
		{
			ArrayList tmpDevs;
			if( !DsDevice.GetDevicesOfCat( FilterCategory.VideoInputDevice , out tmpDevs ) ) return null;
			
			ArrayList tmpList = new ArrayList();
			foreach( DsDevice tmpDev in tmpDevs )
			{
				tmpList.Add( tmpDev.Name );
			}
			return tmpList;
		}
		
		/// <summary>
		/// カメラを開いて取込みを始めます。inWidth x inHeight が無い時はカメラの既定の解像度で開きます。
		/// 名前のカメラが無い時は何も開きません。
		/// </summary>
		public void InitCamera( string clName , int inWidth , int inHeight )
		{
			// Closing first lets InitCamera also serve as a reopen, which is how SetRaito uses it.
			ExitCamera();
			
			ArrayList tmpDevs;
			DsDevice tmpDevice = null;
			if( DsDevice.GetDevicesOfCat( FilterCategory.VideoInputDevice , out tmpDevs ) )
			{
				foreach( DsDevice tmpDev in tmpDevs )
				{
					// There is no break, so if several devices share the name the last one is
					// opened.
					if( tmpDev.Name == clName ) tmpDevice = tmpDev;
				}
			}
			// An unknown name leaves the object closed, with the fields ExitCamera cleared still
			// null.
			if( tmpDevice == null ) return;
			
			mName = clName;
			FilterGraph tmpGraph = new FilterGraph();
			mGraph = tmpGraph;
			mControl = tmpGraph;
			mCapFilter = tmpDevice.CreateFilter();
			mConfig = mCapFilter as IAMStreamConfig;
			
			// 解像度一覧
			mRaitoList = new ArrayList();
			int iCount = 0;
			if( mConfig != null ) Check( mConfig.GetNumberOfCapabilities( out iCount ) , "GetNumberOfCapabilities" );
			for( int i = 0 ; i < iCount ; i ++ )
			{
				AMMediaType tmpType;
				Check( mConfig.GetStreamCaps( i , out tmpType ) , "GetStreamCaps" );
				// Only RGB24 formats are listed or chosen, because the grabber is set to that
				// subtype.
				if( tmpType.subType != MediaSubType.RGB24 ) continue;
				
				ST_RAITO stRaito = new ST_RAITO();
				stRaito.inWidth = tmpType.width;
				stRaito.inHeight = tmpType.height;
				mRaitoList.Add( stRaito );
				
				// 指定の解像度があればそれにする
				if( tmpType.width == inWidth && tmpType.height == inHeight )
				{
					// When the requested size is absent, SetFormat is never called and the camera
					// keeps its current format; if several entries match, each one is set in turn.
					Check( mConfig.SetFormat( tmpType ) , "SetFormat" );
				}
			}
			
			// RGB24 で受け取る
			SampleGrabber tmpGrabber = new SampleGrabber();
			mGrabber = tmpGrabber;
			AMMediaType stType = new AMMediaType();
			stType.majorType = MediaType.Video;
			stType.subType = MediaSubType.RGB24;
			Check( mGrabber.SetMediaType( stType ) , "SetMediaType" );
			
			Check( mGraph.AddFilter( mCapFilter , clName ) , "AddFilter" );
			Check( mGraph.AddFilter( tmpGrabber , "Grabber" ) , "AddFilter" );
			Check( mGraph.Connect( mCapFilter , tmpGrabber ) , "Connect" );
			
			// つながった解像度でフレームを受け取る
			Check( mGrabber.GetConnectedMediaType( stType ) , "GetConnectedMediaType" );
			mWidth = stType.width;
			mHeight = stType.height;
			mSample = new ClsVideoSample( mWidth , mHeight , stType.subType );
			Check( mGrabber.SetCallback( mSample , CALLBACK_BUFFER ) , "SetCallback" );
			
			Check( mControl.Run() , "Run" );
		}
		
		/// <summary>
		/// 解像度の一覧（ST_RAITO）と、今の解像度の番号を取得します。カメラが開いていない時は null。
		/// </summary>
		public ArrayList GetRaitoList( out int inDefault )
		{
			inDefault = 0;
			if( mRaitoList == null ) return null;
			
			for( int i = 0 ; i < mRaitoList.Count ; i ++ )
			{
				ST_RAITO stRaito = (ST_RAITO)mRaitoList[i];
				// There is no break, so the last matching entry wins; with no match the index
				// stays 0.
				if( stRaito.inWidth == mWidth && stRaito.inHeight == mHeight ) inDefault = i;
			}
			return mRaitoList;
		}
		
		/// <summary>
		/// 一覧の inIndex 番目の解像度でカメラを開き直します。
		/// </summary>
		public void SetRaito( int inIndex )
		{
			if( mRaitoList == null || inIndex < 0 || inIndex >= mRaitoList.Count ) return;
			
			ST_RAITO stRaito = (ST_RAITO)mRaitoList[inIndex];
			// Choosing the size already in use does nothing, which avoids a needless reopen.
			if( stRaito.inWidth == mWidth && stRaito.inHeight == mHeight ) return;
			
			InitCamera( mName , stRaito.inWidth , stRaito.inHeight );
		}
		
		/// <summary>
		/// 一覧の inIndex 番目の解像度を取得します。一覧に無い番号の時は今の解像度。
		/// </summary>
		public void GetRaito( int inIndex , out int inWidth , out int inHeight )
		{
			inWidth = mWidth;
			inHeight = mHeight;
			if( mRaitoList == null || inIndex < 0 || inIndex >= mRaitoList.Count ) return;
			
			ST_RAITO stRaito = (ST_RAITO)mRaitoList[inIndex];
			inWidth = stRaito.inWidth;
			inHeight = stRaito.inHeight;
		}
		
		/// <summary>
		/// 最後に届いたフレームを取得します（呼び出し側で Dispose）。カメラが開いていない時は空の画像。
		/// </summary>
		public Bitmap CaptureCamera()
		{
			// Without a camera this returns a blank bitmap of the last known size, which is 640 x
			// 480 if no camera was ever opened.
			if( mSample == null ) return new Bitmap( mWidth , mHeight );
			
			return mSample.GetBitmap();
		}
		
		/// <summary>
		/// 取込みを止めてカメラを閉じます。
		/// </summary>
		public void ExitCamera()
		{
			if( mControl != null ) mControl.Stop();
			// The callback is detached after the graph is stopped and before the references are
			// dropped.
			if( mGrabber != null ) mGrabber.SetCallback( null , CALLBACK_BUFFER );
			
			mControl = null;
			mGraph = null;
			mCapFilter = null;
			mConfig = null;
			mGrabber = null;
			mSample = null;
			mRaitoList = null;
		}
		
		/// <summary>
		/// DirectShow の戻り値が失敗なら例外にします。
		/// </summary>
		private static void Check( int hr , string clName )
		{
			// Failure HRESULTs are negative, while success codes of 0 or above pass; for example,
			// hr = -1 yields "Run : 0xFFFFFFFF".
			if( hr < 0 ) throw new Exception( clName + " : 0x" + hr.ToString( "X8" ) );
		}
	}
}
