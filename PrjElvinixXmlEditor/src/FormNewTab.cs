/*
 * Reuses the button-name input form for tab names, changing only the heading label.
 */
using System.Windows.Forms;
using System;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// タブ名入力フォーム（ボタン名入力フォームの見出しを替えたもの）
	/// </summary>
	public class FormNewTab : FormNewButton
	{
		public FormNewTab(string clName) : base(clName)
		{
			label1.Text = "タブの名前";
		}
	}
}
