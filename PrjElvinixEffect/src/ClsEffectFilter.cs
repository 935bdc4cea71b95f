/*
 * Stores a rectangle and a filter name and, when executed, passes them to ClsTool.DrawFilter with
 * the caller's Graphics and destination bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace PrjElvinixEffect
{
	//フィルター情報
	public class ClsEffectFilter
	{
		private int mX;														//X
		private int mY;														//Y
		private int mW;														//W
		private int mH;														//H
		private string mFilter;												//フィルター

		//コンストラクタ
		public ClsEffectFilter(int inX, int inY, int inW, int inH, string clFilter)
		{
			mX = inX;
			mY = inY;
			mW = inW;
			mH = inH;
			mFilter = clFilter;
		}

		//ディストラクタ
		public void Dispose()
		{
		}

		//シーケンスの実行
		public void Exec(Graphics clGraphic, Bitmap clDst)
		{
			// Only the names nega, mosaic and nejire reach DrawFilter; any other name, null
			// included, returns without drawing.
			if (mFilter != "nega")
			{
				if (mFilter != "mosaic")
				{
					if (mFilter != "nejire")
					{
						return;
					}
				}
			}
			ClsTool.DrawFilter(clGraphic, clDst, mFilter, new Rectangle(mX, mY, mW, mH));
		}
	}
}
