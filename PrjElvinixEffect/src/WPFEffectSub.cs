/*
 * Hosts a Flash ActiveX control in a borderless form kept out of the taskbar, loads a movie into
 * it at construction and starts playback on Load. GetBitmap captures the control with PrintWindow
 * and makes every pixel of the form's key color transparent, giving an ARGB frame that callers can
 * draw.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	//エフェクト表示クラス
	public class WPFEffectSub : Form
	{
		private System.ComponentModel.IContainer components = null;
		private AxShockwaveFlashObjects.AxShockwaveFlash flash;
		private Color mBackColor;
		private Bitmap mBmp;

		//リソース解放
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//コントロール初期化
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFEffectSub));
			this.flash = new AxShockwaveFlashObjects.AxShockwaveFlash();
			((System.ComponentModel.ISupportInitialize)(this.flash)).BeginInit();
			this.SuspendLayout();
			// 
			// flash
			// 
			this.flash.Enabled = true;
			this.flash.Location = new System.Drawing.Point(0, 0);
			this.flash.Name = "flash";
			this.flash.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("flash.OcxState")));
			this.flash.Size = new System.Drawing.Size(640, 480);
			this.flash.TabIndex = 2;
			// 
			// WPFEffectSub
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.flash);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "WPFEffectSub";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "WPFEffectSub";
			this.Load += new System.EventHandler(this.WPFEffectSub_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WPFEffectSub_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.flash)).EndInit();
			this.ResumeLayout(false);
		}

		//コンストラクタ
		public WPFEffectSub(string clPath, Color stColor, Rectangle stRect)
		{
			InitializeComponent();
			Left = stRect.Left;
			Top = stRect.Top;
			Width = stRect.Width;
			Height = stRect.Height;
			// The key color is also kept in mBackColor so GetBitmap can clear it from captured
			// frames.
			TransparencyKey = stColor;
			mBackColor = stColor;
			mBmp = null;
			flash.Width = stRect.Width;
			flash.Height = stRect.Height;
			flash.LoadMovie(0, clPath);
		}

		//フォームがロードされた
		private void WPFEffectSub_Load(object sender, EventArgs e)
		{
			flash.Play();
		}

		//フォームが閉じられた
		private void WPFEffectSub_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the form stops playback and releases the control and the last captured
			// bitmap.
			flash.Stop();
			flash.Dispose();
			if (mBmp != null)
			{
				mBmp.Dispose();
				mBmp = null;
			}
		}

		//ビットマップ取得
		public Bitmap GetBitmap()
		{
			// Only one capture exists at a time: the previous one is disposed here, so callers
			// must not use it after the next call.
			if (mBmp != null)
			{
				mBmp.Dispose();
				mBmp = null;
			}

			mBmp = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(mBmp))
			{
				IntPtr hdc = g.GetHdc();
				// PrintWindow draws the control into the bitmap's device context, and the HDC is
				// released before LockBits touches the bitmap.
				ClsWin32API.PrintWindow(flash.Handle, hdc, 0);
				g.ReleaseHdc(hdc);
			}

			unsafe
			{
				BitmapData clBitmapData = null;
				try
				{
					clBitmapData = mBmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
					byte bR = mBackColor.R;
					byte bG = mBackColor.G;
					byte bB = mBackColor.B;
					byte* scan0 = (byte*)clBitmapData.Scan0;
					int inWidth = mBmp.Width;
					int inHeight = mBmp.Height;
					int inStride = inWidth * 4;
					for (int y = 0; y < inHeight; y++)
					{
						for (int x = 0; x < inWidth; x++)
						{
							int i = x * 4;
							// Format32bppArgb pixels lie in memory as blue, green, red, alpha, so
							// bytes 0 to 2 are compared with the key color and byte 3 is set to
							// zero on a match.
							if ((scan0[i] == bB) && (scan0[i + 1] == bG) && (scan0[i + 2] == bR))
							{
								scan0[i + 3] = 0;
							}
						}
						// Each row is advanced by width times four bytes.
						scan0 += inStride;
					}
				}
				finally
				{
					// UnlockBits in the finally leaves the bitmap usable even if the scan throws.
					if (clBitmapData != null) mBmp.UnlockBits(clBitmapData);
				}
			}

			return mBmp;
		}
	}
}
