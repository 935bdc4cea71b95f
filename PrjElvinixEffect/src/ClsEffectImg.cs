/*
 * Keeps a private copy of a bitmap fetched from FormEffect.mFileManager and draws it into a fixed
 * rectangle through ClsTool.DrawImage; Dispose frees that copy.
 */
using System.Drawing;

namespace PrjElvinixEffect
{
	//画像情報
	public class ClsEffectImg
	{
		private int mX;											//X
		private int mY;											//Y
		private int mW;											//W
		private int mH;											//H
		private Bitmap mBmp;									//Bitmap

		//コンストラクタ
		public ClsEffectImg()
		{
			mX = 0;
			mY = 0;
			mW = 640;
			mH = 480;
			mBmp = null;
		}

		//コンストラクタ
		public ClsEffectImg(int inX, int inY, int inW, int inH, string clPath)
		{
			mX = inX;
			mY = inY;
			mW = inW;
			mH = inH;
			mBmp = null;
			Bitmap clBmp = FormEffect.mFileManager.GetBitmap(clPath);
			if (clBmp != null)
			{
				// Cloning means Dispose releases only this instance's bitmap, not the one held by
				// the file manager; if the lookup returns null, Exec draws nothing.
				mBmp = clBmp.Clone() as Bitmap;
			}
		}

		//ディストラクタ
		public void Dispose()
		{
			if (mBmp != null)
			{
				mBmp.Dispose();
				mBmp = null;
			}
		}

		//実行
		public void Exec(Graphics clGraphic)
		{
			if (clGraphic == null) return;
			if (mBmp == null) return;
			ClsTool.DrawImage(clGraphic, mBmp, new Rectangle(mX, mY, mW, mH));
		}
	}
}
