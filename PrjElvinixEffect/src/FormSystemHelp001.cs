/*
 * Help dialog showing a fixed resource image; the designer makes OK both accept and cancel button,
 * so Enter and Esc close it.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// ヘルプ表示ダイアログ（背景の取込み）
	/// </summary>
	public partial class FormSystemHelp001 : Form
	{
		//コンストラクタ
		public FormSystemHelp001()
		{
			InitializeComponent();
		}

		//OKボタン
		private void button_OK_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
