/*
 * Error dialog that shows the given message in a read-only, scrollable text box; OK only closes
 * it.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// エラー表示ダイアログ
	/// </summary>
	public partial class FormSystemError : Form
	{
		//コンストラクタ
		public FormSystemError(string clMessage)
		{
			InitializeComponent();
			this.textBox_Message.Text = clMessage;
		}

		//OKボタン
		private void button_OK_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
