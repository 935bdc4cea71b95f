/*
 * Edits a "/sndne" line made of a sound file path, a volume and a loop flag. The constructor
 * assigns through the properties rather than the fields, so each parsed value runs ChkEnable,
 * which always enables OK. GetLine writes every field back, including defaults, so a two-token
 * line comes back out with four tokens.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsComSndne の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsComSndne: ClsBase
	{
		public ClsComSndne( string clLine):base()
		{
			this.mDataFilePath = "";
			// The volume defaults to 80 and loop defaults to false when the line omits them.
			this.mDataVolume = 80;
			if( clLine == null ) { return; }
			
			ArrayList arr = null;
			
			string[] clsPart=ClsTool.SplitSpace( clLine , ref arr );
			if( clsPart.Length < 2 || clsPart.Length > 4 ) { return; }
			clsPart[0] = clsPart[0].ToLower();
			if( clsPart[0] != "/sndne" ) { return; }
			this.mFilePath = clsPart[1];
			// Convert.ToInt32 throws on a non-numeric volume, and the value is not limited to
			// 0–100 here.
			if( clsPart.Length >= 3 ) { this.mVolume = Convert.ToInt32( clsPart[2] ); }
			// Only the exact token "1" turns looping on; "true" or "2" leave it false.
			if( clsPart.Length >= 4 ) { this.mLoop = clsPart[3] == "1"; }
			ChkEnable();
		}
		private string mDataFilePath;
		private int mDataVolume;
		private bool mDataLoop;
		public void ChkEnable()
		{
			FormBase.button_OK_CallBack( true );
		}
		public string GetLine()
		{
			string pcRes = "";
			pcRes += "/sndne ";
			pcRes += "\"" + this.mFilePath + "\" ";
			pcRes += ( this.mVolume ) + " ";
			// Convert.ToInt32 of a bool gives 1 or 0, which matches what the constructor reads
			// back.
			pcRes += ( Convert.ToInt32( this.mLoop ) );
			return pcRes;
		}
		/// <value>サウンドファイルパス</value>
        [Description("サウンドファイルのパスを入力してください")]
		[PropertyDisplayName("サウンドファイルパス")]
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(UITypeEditor))]
        public string mFilePath{
			get{ return this.mDataFilePath; }
			set
			{
				this.mDataFilePath = value;
				ChkEnable();
			}
		}
		/// <value>ボリューム</value>
		[PropertyDisplayName("ボリューム")]
        [Description("ボリュームを入力してください\r\n0～100の%で入力してください")]
		public int mVolume{
			get{ return this.mDataVolume; }
			set
			{
				this.mDataVolume = value;
				ChkEnable();
			}
		}
		/// <value>ループ</value>
        [Description("ループする場合は true にしてください")]
		[PropertyDisplayName("ループ")]
		public bool mLoop{
			get{ return this.mDataLoop; }
			set
			{
				this.mDataLoop = value;
				ChkEnable();
			}
		}
	}
}
