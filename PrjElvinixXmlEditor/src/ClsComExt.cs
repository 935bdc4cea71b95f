/*
 * Holds the four values of an "/ext" line: a success tab and button and a failure tab and button.
 * They are parsed from exactly five space-split tokens and written back by GetLine with each value
 * quoted. The constructor and every setter call ChkEnable, which here always enables the OK
 * button, so no value is ever rejected. A line that is null, has another token count or starts
 * with another word leaves all four values as empty strings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsComExt の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsComExt:ClsBase
	{
		public ClsComExt( string clLine):base()
		{
			this.mDataOKTab = "";
			this.mDataOKBtn = "";
			this.mDataNGTab = "";
			this.mDataNGBtn = "";
			if( clLine == null ) { return; }
			
			ArrayList arr = null;
			
			string[] clsPart=ClsTool.SplitSpace( clLine , ref arr );
			if( clsPart.Length != 5 ) { return; }
			// Lowercasing the first token lets "/EXT" and "/Ext" match as well.
			clsPart[0] = clsPart[0].ToLower();
			if( clsPart[0] != "/ext" ) { return; }
			this.mDataOKTab = clsPart[1];
			this.mDataOKBtn = clsPart[2];
			this.mDataNGTab = clsPart[3];
			this.mDataNGBtn = clsPart[4];
			ChkEnable();
		}
		private string mDataOKTab;
		private string mDataOKBtn;
		private string mDataNGTab;
		private string mDataNGBtn;
		public void ChkEnable()
		{
			FormBase.button_OK_CallBack( true );
		}
		public string GetLine()
		{
			string pcRes = "";
			pcRes += "/ext ";
			pcRes += "\"" + this.mDataOKTab + "\" ";
			pcRes += "\"" + this.mDataOKBtn + "\" ";
			pcRes += "\"" + this.mDataNGTab + "\" ";
			// The last value has no trailing space, unlike the first three, so the line ends at
			// its closing quote.
			pcRes += "\"" + this.mDataNGBtn + "\"";
			return pcRes;
		}
		/// <value>成功時エフェクトのタブ名</value>
        [PropertyDisplayName("成功時エフェクトのタブ名")]
        [Description("タブ名を入力してください")]
		public string mOKTab{
			get{ return this.mDataOKTab; }
			set
			{
				this.mDataOKTab = value;
				ChkEnable();
			}
		}
		/// <value>成功時エフェクトのボタン名</value>
        [PropertyDisplayName("成功時エフェクトのボタン名")]
        [Description("ボタン名を入力してください")]
		public string mOKBtn{
			get{ return this.mDataOKBtn; }
			set
			{
				this.mDataOKBtn = value;
				ChkEnable();
			}
		}
		/// <value>失敗時エフェクトのタブ名</value>
        [Description("タブ名を入力してください")]
		[PropertyDisplayName("失敗時エフェクトのタブ名")]
		public string mNGTab{
			get{ return this.mDataNGTab; }
			set
			{
				this.mDataNGTab = value;
				ChkEnable();
			}
		}
		/// <value>失敗時エフェクトのボタン名</value>
        [PropertyDisplayName("失敗時エフェクトのボタン名")]
        [Description("ボタン名を入力してください")]
		public string mNGBtn{
			get{ return this.mDataNGBtn; }
			set
			{
				this.mDataNGBtn = value;
				ChkEnable();
			}
		}
	}
}
