/*
 * Parses and rebuilds one "/admsend" line for a property-grid editor. The constructor splits the
 * line, keeps the second token as the command and the raw tail as the comment, and GetLine writes
 * them back with the command quoted. Each setter, and a successful parse, calls ChkEnable, which
 * enables the OK button through FormBase only while the comment is non-empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsComAdmSend の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsComAdmSend:ClsBase
	{
		public ClsComAdmSend( string clLine):base()
		{
			this.mDataCommand = "";
			this.mDataComment = "";
			// A null line leaves both fields empty, and neither this nor any other early return
			// calls ChkEnable.
			if( clLine == null ) { return; }
			
			ArrayList arr = null;
			
			string[] clsPart=ClsTool.SplitSpace( clLine , ref arr );
			if( clsPart.Length < 3 ) { return; }
			clsPart[0] = clsPart[0].ToLower();
			if( clsPart[0] != "/admsend" ) { return; }
			this.mDataCommand = clsPart[1];
			
			// arr, filled by SplitSpace, is read at index 1 as an int offset into clLine. Taking
			// the Substring from one past that offset keeps the comment's own spacing instead of
			// rebuilding it from split tokens.
			int inCommentPosi = (int)arr[1];
			this.mDataComment = clLine.Substring( inCommentPosi + 1 );
			ChkEnable();
		}
		private string mDataCommand;
		private string mDataComment;
		public void ChkEnable()
		{
			if( this.mDataComment == "" ) { FormBase.button_OK_CallBack( false ); return; }
			FormBase.button_OK_CallBack( true );
		}
		public string GetLine()
		{
			string pcRes = "";
			pcRes += "/admsend ";
			pcRes += "\"" + this.mCommand + "\" ";
			pcRes +=  this.mComment;
			return pcRes;
		}
		/// <value>運営のコマンド</value>
        [Description("運営のコマンドを入力してください")]
		[PropertyDisplayName("コマンド")]
		public string mCommand{
			get{ return this.mDataCommand; }
			set
			{
				this.mDataCommand = value;
				ChkEnable();
			}
		}
		/// <value>運営のコメント</value>
		[PropertyDisplayName("コメント")]
        [Description("運営のコメントを入力してください\r\nこのエフェクトで発言したコメントを条件にしてエフェクトが発動してしまう無限ループにご注意ください")]
		public string mComment{
			get{ return this.mDataComment; }
			set
			{
				this.mDataComment = value;
				ChkEnable();
			}
		}
	}
}
