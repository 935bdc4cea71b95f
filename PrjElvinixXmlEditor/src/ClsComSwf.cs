/*
 * Edits an "/swf" line: X and Y as text, an swf file path, a background color and a size. The
 * constructor reads five to seven tokens and decodes the color with ClsTool.String2Color. Setting
 * the path runs swfmill.exe to dump the file as XML and takes the stage size from the header
 * rectangle. Each change calls ChkEnable, which disables OK unless X and Y pass ChkDataX and
 * ChkDataY and the path names an existing file with a .swf extension in any letter case.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Xml;
using System.Drawing.Design;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsComSwf の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsComSwf : ClsBase
	{
		public ClsComSwf( string clLine):base()
		{
			this.mDataFilePath = "";
			this.mDataX = "0";
			this.mDataY = "0";
			this.mDataColor = Color.White;
			this.mDataSize = new Size( 256 , 256 );
			if( clLine == null ) { return; }
			
			ArrayList arr = null;
			
			string[] clsPart=ClsTool.SplitSpace( clLine , ref arr );
			if( clsPart.Length < 5 || clsPart.Length > 7 ) { return; }
			clsPart[0] = clsPart[0].ToLower();
			if( clsPart[0] != "/swf" ) { return; }
			this.mDataX = clsPart[1];
			this.mDataY = clsPart[2];
			// The constructor does not run swfmill the way the path setter does, so here the size
			// comes only from the optional tokens or the 256 by 256 default.
			this.mDataFilePath = clsPart[3];
			// Read back as ClsTool.Color2String writes it in GetLine.
			this.mDataColor = ClsTool.String2Color( clsPart[4] );
			if( clsPart.Length >= 6 ) { this.mDataSize.Width = Convert.ToInt32( clsPart[5] ); }
			if( clsPart.Length >= 7 ) { this.mDataSize.Height = Convert.ToInt32( clsPart[6] ); }
			ChkEnable();
		}
		private string mDataFilePath;
		private string mDataX;
		private string mDataY;
		private Color mDataColor;
		private Size mDataSize;
		public void ChkEnable()
		{
			if( ChkDataX( this.mDataX ) == true ) { FormBase.button_OK_CallBack( false ); return; }
			if( ChkDataY( this.mDataY ) == true ) { FormBase.button_OK_CallBack( false ); return; }
            if( ClsTool.FileExists( this.mDataFilePath ) == false ) { FormBase.button_OK_CallBack( false ); return; }
			// Path.GetExtension returns only the last extension, so "anim.SWF" passes after
			// lowercasing and "anim.swf.bak" fails.
			string pcExt = Path.GetExtension( this.mDataFilePath );
			pcExt = pcExt.ToLower();
			if( pcExt != ".swf" ){ FormBase.button_OK_CallBack( false ); return; }
			FormBase.button_OK_CallBack( true );
		}
		public string GetLine()
		{
			string pcRes = "";
			pcRes += "/swf ";
			pcRes += this.mX + " ";
			pcRes += this.mY + " ";
			pcRes += "\"" + this.mFilePath + "\" ";
			pcRes += "\"" + ClsTool.Color2String( this.mColor ) + "\" ";
			pcRes += ( this.mSize.Width ) + " ";
			pcRes += ( this.mSize.Height);
			return pcRes;
		}
		/// <value>X座標</value>
		[PropertyDisplayName("Ｘ座標")]
        [Description("アニメの左上のＸ座標を入力してください")]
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
        [Description("アニメの左上のＹ座標を入力してください")]
		public string mY{
			get{ return this.mDataY; }
			set
			{
				this.mDataY = value;
				ChkEnable();
			}
		}
		/// <value>swf ファイルパス</value>
        [PropertyDisplayName("swf ファイルパス")]
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(UITypeEditor))]
        [Description("swf ファイルのパスを入力してください")]
        public string mFilePath
		{
			get{ return this.mDataFilePath; }
			set
			{
				this.mDataFilePath = value;
				try
				{
					if( ClsTool.FileExists( value ) == true )
					{
						// swfmill.exe is started by bare name. If it cannot start, the catch below
						// swallows the exception and the size stays as it was.
						string pcFilePath = "swfmill.exe";
						ProcessStartInfo ps = new ProcessStartInfo( pcFilePath );
						ps.Arguments = "swf2xml \"" + value + "\"";
						ps.RedirectStandardOutput = true;
						ps.CreateNoWindow = true;
						ps.UseShellExecute = false;
						Process p = Process.Start( ps );
						// Standard output is read to the end before WaitForExit, so the child
						// cannot block on a full output pipe while this process waits for it.
						string pcXml = p.StandardOutput.ReadToEnd();
						p.WaitForExit();
						p.Dispose();
                        var doc = new System.Xml.XmlDocument();
						// With no resolver, LoadXml does not fetch external DTDs or entities named
						// in swfmill's output.
						doc.XmlResolver = null;
						doc.LoadXml( pcXml );
						XmlNode clNode = doc.SelectSingleNode( "/swf/Header/size/Rectangle" );
						if( clNode == null )
						{
							throw new Exception( "/swf/Header/size/Rectangle タグが存在しません" );
						}
						// SWF header coordinates are in twips, twenty to a pixel, so right="5120"
						// gives a width of 256. A missing attribute or a non-numeric value throws,
						// and the catch swallows it.
						int iWidth = Convert.ToInt32( clNode.Attributes["right"].Value ) / 20;
						int iHeight = Convert.ToInt32( clNode.Attributes["bottom"].Value ) / 20;
						// Assigning through mSize replaces any size typed earlier and runs
						// ChkEnable.
						this.mSize = new Size( iWidth , iHeight );
					}
				}
				catch( Exception ev ){}
				ChkEnable();
			}
		}
		/// <value>背景色</value>
		[PropertyDisplayName("背景色")]
        [Description("背景色を入力してください")]
		public Color mColor{
			get{ return this.mDataColor; }
			set
			{
				this.mDataColor = value;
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
