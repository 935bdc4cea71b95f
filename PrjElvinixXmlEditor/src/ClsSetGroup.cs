/*
 * Holds a group pattern edited in FormBase's property grid; construction from a non-null line and
 * every assignment test-compile it as a regular expression and enable or disable the open form's
 * OK button by the outcome.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ClsSetGroup の概要の説明です。
	/// </summary>
	[TypeConverter( typeof( PropertyDisplayConverter ) )]
	class ClsSetGroup:ClsBase
	{
		private string mDataGroup = "";
		public ClsSetGroup( string clLine):base()
		{
			// With a null line ChkEnable is skipped, so OK stays disabled, as the designer sets
			// it, until the property is edited.
			if( clLine == null ) { return; }
			this.mDataGroup = clLine;
			ChkEnable();
		}
		public void ChkEnable()
		{
			bool bRet;
			try
			{
				Regex reg = new Regex( this.mDataGroup , RegexOptions.IgnoreCase|RegexOptions.Singleline);
				bRet = true;
			}
			catch( Exception ev )
			{
				bRet = false;
			}
			// Only the most recently constructed FormBase is affected.
			FormBase.button_OK_CallBack( bRet );
		}
		public string GetLine()
		{
			return this.mGroup;
		}
		/// <value>グループ</value>
		[PropertyDisplayName("グループ")]
        [Description("反応させたいグループを入力してください（正規表現）")]
		public string mGroup{
			get{ return this.mDataGroup; }
			set
			{
				this.mDataGroup = value;
				ChkEnable();
			}
		}
	}
}
