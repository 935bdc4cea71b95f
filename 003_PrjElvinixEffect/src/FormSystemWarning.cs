using System;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// 警告表示ダイアログ
	/// </summary>
	public partial class FormSystemWarning : Form
	{
		//コンストラクタ
		public FormSystemWarning(string clMessage)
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
