using System;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// ヘルプ表示ダイアログ（デスクトップの取込み）
	/// </summary>
	public partial class FormSystemHelp002 : Form
	{
		/// <summary>
		/// 表示するヘルプ
		/// </summary>
		public enum EN_HELP
		{
			HELP001,						//---[0]  デスクトップの取込み
		}

		//コンストラクタ
		public FormSystemHelp002(EN_HELP enHelp)
		{
			InitializeComponent();

			switch (enHelp)
			{
				case EN_HELP.HELP001:
					this.pictureBox_Help.Image = global::PrjElvinixEffect.Properties.Resources.help002;
					break;
			}
		}

		//OKボタン
		private void button_OK_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
