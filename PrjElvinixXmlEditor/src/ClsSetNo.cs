/*
 * Holds a comment-number pattern such as "^1$" for the property grid; each assignment, and
 * construction from a non-null line, checks that it compiles as a regular expression and passes
 * the result to FormBase to enable or disable OK.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsSetNo の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsSetNo:ClsBase
	{
		private string mDataNo = "";
		public ClsSetNo( string clLine):base()
		{
			if( clLine == null ) { return; }
			this.mDataNo = clLine;
			ChkEnable();
		}
		public void ChkEnable()
		{
			bool bRet;
			try
			{
				// The Regex is built only to learn whether its constructor throws; the object
				// itself is dropped.
				Regex reg = new Regex( this.mDataNo , RegexOptions.IgnoreCase|RegexOptions.Singleline);
				bRet = true;
			}
			catch( Exception ev )
			{
				bRet = false;
			}
			FormBase.button_OK_CallBack( bRet );
		}
		public string GetLine()
		{
			// Returns the pattern unchanged; FormBase reads it through reflection when OK is
			// pressed.
			return this.mNo;
		}
		/// <value>No (コメ番)</value>
		[PropertyDisplayName("No (コメ番)")]
        [Description("反応させたいコメ番を入力してください（正規表現）\r\n例）^1$")]
		public string mNo{
			get{ return this.mDataNo; }
			set
			{
				this.mDataNo = value;
				ChkEnable();
			}
		}
	}
}
