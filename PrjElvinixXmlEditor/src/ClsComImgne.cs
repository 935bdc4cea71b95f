/*
 * Edits an "/imgne" line with the same tokens and loading as the "/img" editor: X, Y, a quoted
 * file path and an optional width and height. Unlike that editor, this one keeps the path even
 * when the file is missing. Its ChkEnable checks only X and Y through ChkDataX and ChkDataY, so a
 * missing or unreadable image does not disable OK. mBmp supplies the image's pixel size, which
 * explicit size tokens then override.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsComImgne の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsComImgne:ClsBase
	{
		public Bitmap mBmp;
		public ClsComImgne( string clLine ):base()
		{
			this.mDataFilePath = "";
			this.mDataX = "0";
			this.mDataY = "0";
			this.mDataSize = new Size( 256 , 256 );
			if( clLine == null ) { return; }
			
			ArrayList arr = null;
			
			string[] clsPart=ClsTool.SplitSpace( clLine , ref arr );
			if( clsPart.Length < 4 || clsPart.Length > 6 ) { return; }
			clsPart[0] = clsPart[0].ToLower();
			if( clsPart[0] != "/imgne" ) { return; }
			this.mDataX = clsPart[1];
			this.mDataY = clsPart[2];
			// The path is stored before the existence check, so GetLine writes it back even when
			// no file is found.
			this.mDataFilePath = clsPart[3];
            if (ClsTool.FileExists(clsPart[3]) == true)
			{
				try
				{
					using( FileStream fs = new FileStream( clsPart[3] , FileMode.Open , FileAccess.Read ) )
					{
						using( Bitmap bmp = new Bitmap( fs ) )
						{
							this.mBmp = (Bitmap)bmp.Clone();
						}
						fs.Close();
					}
				}
				catch( Exception ev ){}
			}
			else
			{
				this.mBmp = null;
			}
			if( this.mBmp != null )
			{
				this.mDataSize.Width = this.mBmp.Width;
				this.mDataSize.Height = this.mBmp.Height;
			}
			// For "/imgne 0 0 b.png 320 240", both tokens replace the bitmap's size or the 256 by
			// 256 default. A non-numeric token makes Convert.ToInt32 throw.
			if( clsPart.Length >= 5 ) { this.mDataSize.Width = Convert.ToInt32( clsPart[4] ); }
			if( clsPart.Length >= 6 ) { this.mDataSize.Height = Convert.ToInt32( clsPart[5] ); }
			ChkEnable();
		}
		private string mDataFilePath;
		private string mDataX;
		private string mDataY;
		private Size mDataSize;
		public void ChkEnable()
		{
            if (ChkDataX(this.mDataX) == true) { FormBase.button_OK_CallBack(false); return; }
            if (ChkDataY(this.mDataY) == true) { FormBase.button_OK_CallBack(false); return; }
			FormBase.button_OK_CallBack( true );
		}
		public string GetLine()
		{
			string pcRes = "";
			pcRes += "/imgne ";
			pcRes += this.mX + " ";
			pcRes += this.mY + " ";
			pcRes += "\"" + this.mFilePath + "\" ";
			pcRes += ( this.mSize.Width ) + " ";
			pcRes += ( this.mSize.Height );
			return pcRes;
		}
		/// <value>X座標</value>
        [Description("画像の左上のＸ座標を入力してください")]
		[PropertyDisplayName("Ｘ座標")]
		public string mX{
			get{ return this.mDataX; }
			set
			{
				this.mDataX = value;
				ChkEnable();
			}
		}
		/// <value>Y座標</value>
		[PropertyDisplayName("Ｙ座標")]
        [Description("画像の左上のＹ座標を入力してください")]
		public string mY{
			get{ return this.mDataY; }
			set
			{
				this.mDataY = value;
				ChkEnable();
			}
		}
		/// <value>画像ファイルパス</value>
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(UITypeEditor))]
        [Description("画像ファイルのパスを入力してください")]
		[PropertyDisplayName("画像ファイルパス")]
        public string mFilePath{
			get{ return this.mDataFilePath; }
			set
			{
				this.mDataFilePath = value;
				try
				{
					// ビットマップを開放
					if( this.mBmp != null )
					{
						// Because the old bitmap is disposed first, a path that fails to load
						// leaves mBmp null while the size keeps its last value.
						this.mBmp.Dispose();
						this.mBmp = null;
					}
					if( ClsTool.FileExists( value ) == true )
					{
						using( FileStream fs = new FileStream( value , FileMode.Open , FileAccess.Read ) )
						{
							using( Bitmap bmp = new Bitmap( fs ) )
							{
								this.mBmp = (Bitmap)bmp.Clone();
								// Setting mSize here runs ChkEnable an extra time and discards any
								// size entered by hand.
								this.mSize = new Size( this.mBmp.Width , this.mBmp.Height );
							}
							fs.Close();
						}
					}
				}
				catch( Exception ev ){}
				ChkEnable();
			}
		}
		/// <value>サイズ</value>
		[PropertyDisplayName("サイズ")]
        [Description("画像のサイズを入力してください")]
		public Size mSize{
			get{ return this.mDataSize; }
			set
			{
				this.mDataSize = value;
				ChkEnable();
			}
		}
	}
}
