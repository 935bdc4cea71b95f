/*
 * Warning dialog built on the error dialog: the base constructor fills in the message, then this
 * one replaces the icon and title.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// 警告表示ダイアログ（エラー表示ダイアログの画像と題名を替えたもの）
	/// </summary>
	public class FormSystemWarning : FormSystemError
	{
		//コンストラクタ
		public FormSystemWarning(string clMessage) : base(clMessage)
		{
			this.pictureBox_Icon.Image = global::PrjElvinixEffect.Properties.Resources.warning;
			this.Text = "警告";
		}
	}
}
