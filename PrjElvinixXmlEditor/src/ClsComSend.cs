/*
 * Parses and rebuilds one "/send" line. The second token becomes the command and the raw remainder
 * of the line becomes the comment. GetLine writes the command in quotes, followed by the comment
 * as it is. ChkEnable, called by each setter and after a successful parse, enables the OK button
 * through FormBase only when the comment is non-empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsComSend の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsComSend:ClsBase
	{
		public ClsComSend( string clLine):base()
		{
			this.mDataCommand = "";
			this.mDataComment = "";
			if( clLine == null ) { return; }
			
			ArrayList arr = null;
			
			string[] clsPart=ClsTool.SplitSpace( clLine , ref arr );
			// At least three tokens are needed, so a line with a command but no comment leaves
			// both fields empty.
			if( clsPart.Length < 3 ) { return; }
			clsPart[0] = clsPart[0].ToLower();
			if( clsPart[0] != "/send" ) { return; }
			this.mDataCommand = clsPart[1];
			
			// Reading the comment from clLine past the offset in arr[1], rather than from the
			// split tokens, keeps its inner spacing unchanged.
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
			pcRes += "/send ";
			pcRes += "\"" + this.mCommand + "\" ";
			pcRes +=  this.mComment;
			return pcRes;
		}
		/// <value>コマンド</value>
		[PropertyDisplayName("コマンド")]
        [Description("コマンドを入力してください")]
		public string mCommand{
			get{ return this.mDataCommand; }
			set
			{
				this.mDataCommand = value;
				ChkEnable();
			}
		}
		/// <value>コメント</value>
		[PropertyDisplayName("コメント")]
        [Description("コメントを入力してください\r\nこのエフェクトで発言したコメントを条件にしてエフェクトが発動してしまう無限ループにご注意ください")]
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
