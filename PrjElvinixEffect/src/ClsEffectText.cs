/*
 * Renders a string once into a transparent bitmap at construction and draws that bitmap at a fixed
 * position on each Exec; Dispose frees it.
 */
using System.Drawing;

namespace PrjElvinixEffect
{
	//文字列表示情報
	public class ClsEffectText
	{
		private int mX;											//X
		private int mY;											//Y
		private Bitmap mBmp;									//Bitmap
		
		//コンストラクタ
		public ClsEffectText(int inX, int inY, string clFontName, int inFontSize, string clColName, string clText)
		{
			mX = inX;
			mY = inY;
			// Null or empty text leaves no bitmap, so Exec draws nothing.
			if ((clText == null) || (clText == ""))
			{
				mBmp = null;
				return;
			}
			mBmp = CreateTexture(clFontName, inFontSize, clColName, clText);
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
			ClsTool.DrawImage(clGraphic, mBmp, new Rectangle(mX, mY, mBmp.Width, mBmp.Height));
		}

		//テクスチャ作成
		public static Bitmap CreateTexture(string clFontName, int inFontSize, string clFontColor, string clText)
		{
			Bitmap clBmp = null;
			Brush objBrush = null;
			Font objFont = null;
			Bitmap clAntiAliasBmp = null;
			try
			{
				// The size is treated as pixels and converted to points at 96 dpi, then truncated:
				// 32 becomes 24 and 15 becomes 11.
				objFont = new Font(clFontName, (int)(inFontSize * 72.0 / 96.0), FontStyle.Regular);
				Color clCol = ClsTool.String2Color(clFontColor);
				objBrush = new SolidBrush(clCol);
				clBmp = new Bitmap(256, 256);
				SizeF clSizeF;
				using (Graphics objGraphics = Graphics.FromImage(clBmp))
				{
					StringFormat stf = new StringFormat();
					// Measuring wraps at 1280 pixels, so long text is measured as several lines
					// and the bitmap height covers them all.
					clSizeF = objGraphics.MeasureString(clText, objFont, 1280, stf);
					stf.Dispose();
				}
				clAntiAliasBmp = new Bitmap((int)clSizeF.Width, (int)clSizeF.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				using (Graphics objGraphics = Graphics.FromImage(clAntiAliasBmp))
				{
					// The anti-alias setting is read when the texture is created, so changing it
					// affects only textures created afterwards.
					if (FormEffect.mData.mEffectTextAntiAlias == true)
					{
						objGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					}
					// 計測と同じ 1280 幅で折り返して描く
					objGraphics.DrawString(clText, objFont, objBrush, new RectangleF(0, 0, 1280, clSizeF.Height));
				}
			}
			finally
			{
				if (clBmp != null)
				{
					clBmp.Dispose();
					clBmp = null;
				}
				if (objBrush != null)
				{
					objBrush.Dispose();
					objBrush = null;
				}
				if (objFont != null)
				{
					objFont.Dispose();
					objFont = null;
				}
			}
			return clAntiAliasBmp;
		}
	}
}
