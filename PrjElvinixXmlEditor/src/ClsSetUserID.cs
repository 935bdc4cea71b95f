/*
 * Holds a user-id pattern that GetLine returns unchanged. ChkEnable enables OK only when the text
 * compiles as a case-insensitive, single-line regular expression.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsSetUserID の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsSetUserID:ClsBase
	{
		private string mDataUserID = "";
		public ClsSetUserID( string clLine):base()
		{
			if( clLine == null ) { return; }
			this.mDataUserID = clLine;
			ChkEnable();
		}
		public void ChkEnable()
		{
			bool bRet;
			try
			{
				// The Regex is built only to test the pattern. An invalid pattern such as "(", or
				// a null set through mUserID, throws here and disables OK.
				Regex reg = new Regex( this.mDataUserID , RegexOptions.IgnoreCase|RegexOptions.Singleline);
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
			return this.mUserID;
		}
		/// <value>User_id</value>
		[PropertyDisplayName("User_id")]
        [Description("反応させたいUser_idを入力してください（正規表現）")]
		public string mUserID{
			get{ return this.mDataUserID; }
			set
			{
				this.mDataUserID = value;
				ChkEnable();
			}
		}
	}
}
