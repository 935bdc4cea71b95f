/*
 * Holds loaded images and parsed scripts in tables addressed by key, with each image's display
 * mode kept in a second table under the same key. Registering under an existing key replaces the
 * entry. Looking up an unknown key returns null, or Normal for the mode.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PrjElvinixConverter;

namespace PrjElvinixEffect
{
	//ファイル管理(画像、Nyaスクリプトのキャッシュ)
	public class ClsFileManager
	{
		private Hashtable mBitmapList;									//画像リスト
		private Hashtable mSizeModeList;								//画像表示モードリスト
		private Hashtable mScriptList;									//Nyaスクリプトリスト

		//コンストラクタ
		public ClsFileManager()
		{
			mBitmapList = new Hashtable();
			mSizeModeList = new Hashtable();
			mScriptList = new Hashtable();
		}

		//画像取得(無い場合はnull)
		public Bitmap GetBitmap(string clKey)
		{
			return mBitmapList[clKey] as Bitmap;
		}

		//画像と表示モード取得(無い場合はnull)
		public Bitmap GetBitmap(string clKey, out PictureBoxSizeMode enSizeMode)
		{
			enSizeMode = PictureBoxSizeMode.Normal;
			if (mSizeModeList[clKey] != null)
			{
				enSizeMode = (PictureBoxSizeMode)mSizeModeList[clKey];
			}
			return mBitmapList[clKey] as Bitmap;
		}

		//画像登録(表示モードは元の大きさ)
		public void SetBitmap(string clKey, Bitmap clBmp)
		{
			SetBitmap(clKey, clBmp, PictureBoxSizeMode.Normal);
		}

		//画像と表示モード登録
		public void SetBitmap(string clKey, Bitmap clBmp, PictureBoxSizeMode enSizeMode)
		{
			// Both tables are written together, so any key that has an image also has a mode.
			mBitmapList[clKey] = clBmp;
			mSizeModeList[clKey] = enSizeMode;
		}

		//Nyaスクリプト取得(無い場合はnull)
		public ClsNyaInfo GetScript(string clKey)
		{
			return mScriptList[clKey] as ClsNyaInfo;
		}

		//Nyaスクリプト登録
		public void SetScript(string clKey, ClsNyaInfo clNyaInfo)
		{
			mScriptList[clKey] = clNyaInfo;
		}

		//表示モード名から表示モードへ変換(既定はstretch)
		public static PictureBoxSizeMode Text2SizeMode(string clText)
		{
			// Matching ignores case and surrounding spaces, so " Zoom " gives Zoom and "center"
			// maps to CenterImage; null, empty or any other word gives StretchImage.
			switch ((clText == null) ? "" : clText.Trim().ToLower())
			{
				case "normal":
					return PictureBoxSizeMode.Normal;
				case "autosize":
					return PictureBoxSizeMode.AutoSize;
				case "center":
					return PictureBoxSizeMode.CenterImage;
				case "zoom":
					return PictureBoxSizeMode.Zoom;
			}
			return PictureBoxSizeMode.StretchImage;
		}
	}
}
