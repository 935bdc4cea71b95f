/*
 * Edits an "/img" line: X and Y as text, an image file path and a size. The file is loaded into
 * mBmp so that its pixel size can fill in the size. The constructor parses four to six tokens, the
 * file-path setter reloads the bitmap, and each change runs ChkEnable. ChkEnable disables OK
 * unless X and Y pass ChkDataX and ChkDataY, the file exists and a bitmap was loaded. GetLine
 * writes the values back in the same token order the constructor reads them.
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
	/// ClsComImg の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsComImg:ClsBase
	{
		public Bitmap mBmp;
		public ClsComImg( string clLine ):base()
		{
			this.mDataFilePath = "";
			this.mDataX = "0";
			this.mDataY = "0";
			// The size defaults to 256 by 256 and keeps that value when no bitmap loads and no
			// size tokens are given.
			this.mDataSize = new Size( 256 , 256 );
			if( clLine == null ) { return; }
			
			ArrayList arr = null;
			
			string[] clsPart=ClsTool.SplitSpace( clLine , ref arr );
			if( clsPart.Length < 4 || clsPart.Length > 6 ) { return; }
			clsPart[0] = clsPart[0].ToLower();
			if( clsPart[0] != "/img" ) { return; }
			this.mDataX = clsPart[1];
			this.mDataY = clsPart[2];
			// The path is stored only when the file exists, so a missing file leaves mDataFilePath
			// empty and ChkEnable then disables OK.
			if( ClsTool.FileExists( clsPart[3] ) == true )
			{
				this.mDataFilePath = clsPart[3];
				try
				{
					using( FileStream fs = new FileStream( clsPart[3] , FileMode.Open , FileAccess.Read ) )
					{
						using( Bitmap bmp = new Bitmap( fs ) )
						{
							// The clone is kept, while the source bitmap and the stream are
							// disposed at the end of their using blocks.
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
			// Explicit size tokens win over the bitmap's size: for "/img 10 20 a.png 100" with a
			// 64x48 image, the size becomes 100 by 48. A non-numeric token makes Convert.ToInt32
			// throw out of the constructor.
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
			// A true result from ChkDataX or ChkDataY disables OK, and the checks stop at the
			// first failure.
			if( ChkDataX( this.mDataX ) == true ) { FormBase.button_OK_CallBack( false ); return; }
			if( ChkDataY( this.mDataY ) == true ) { FormBase.button_OK_CallBack( false ); return; }
			if( ClsTool.FileExists( this.mDataFilePath ) == false ) { FormBase.button_OK_CallBack( false ); return; }
			if( this.mBmp == null ) { FormBase.button_OK_CallBack( false ); return; }
			FormBase.button_OK_CallBack( true );
		}
		public string GetLine()
		{
			string pcRes = "";
			pcRes += "/img ";
			pcRes += this.mX + " ";
			pcRes += this.mY + " ";
			pcRes += "\"" + this.mFilePath + "\" ";
			pcRes += ( this.mSize.Width ) + " ";
			pcRes += ( this.mSize.Height );
			return pcRes;
		}
		/// <value>X座標</value>
		[PropertyDisplayName("Ｘ座標")]
        [Description("画像の左上のＸ座標を入力してください")]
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
		[PropertyDisplayName("画像ファイルパス")]
        [Description("画像ファイルのパスを入力してください")]
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(UITypeEditor))]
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
						// The old bitmap is disposed before the new load, so after a failed or
						// missing file mBmp stays null.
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
								// Assigning through mSize rather than the field also runs
								// ChkEnable, and it replaces any size typed earlier.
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
