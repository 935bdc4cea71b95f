/*
 * Shows a Flash movie in a WPFEffectSub form placed to the left of the screen origin, at x equal
 * to minus its width, and on each Exec draws the form's current capture into mRect.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	//Flash表示情報
	public class ClsEffectSwf
	{
		private WPFEffectSub mForm;
		private Rectangle mRect;

		//Flash 初期化
		public ClsEffectSwf(string clPath, Color stColor, Rectangle stRect)
		{
			mRect = stRect;
			mForm = new WPFEffectSub(clPath, stColor, new Rectangle(-stRect.Width, 0, stRect.Width, stRect.Height));
			mForm.Show();
		}

		//Flash 解放
		public void Dispose()
		{
			if (mForm != null)
			{
				mForm.Dispose();
				mForm = null;
			}
		}

		//実行
		public void Exec(Graphics clGraphic)
		{
			if (clGraphic == null) return;
			if (mForm == null) return;
			Bitmap clBmp = mForm.GetBitmap();
			// This bitmap belongs to the form and is disposed by its next GetBitmap, so it is not
			// kept here.
			ClsTool.DrawImage(clGraphic, clBmp, mRect);
		}
	}
}
