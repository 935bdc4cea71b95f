/*
 * Dialog that collects one line of text: OK copies the text box into mText and Cancel clears it,
 * each setting DialogResult before closing. Its screen position is read from and written back to
 * the shared FormEffect.mData, so each new instance opens where the last one was closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// /text 命令のテキスト入力ダイアログ
	/// </summary>
	public partial class FormEffectTextInput : Form
	{
		/// <summary>入力テキスト(キャンセル時は"")</summary>
		public string mText = "";

		//コンストラクタ
		public FormEffectTextInput()
		{
			InitializeComponent();
			//前回の位置に表示
			this.Location = new Point(FormEffect.mData.mTextInputWinX, FormEffect.mData.mTextInputWinY);
		}

		//OKボタン
		private void button_OK_Click(object sender, EventArgs e)
		{
			mText = textBox_Text.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		//キャンセルボタン
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			mText = "";
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		//閉じる時に位置を記録
		private void FormEffectTextInput_FormClosing(object sender, FormClosingEventArgs e)
		{
			// FormClosing fires for OK, Cancel and the title-bar close alike, so the position is
			// saved on every path.
			FormEffect.mData.mTextInputWinX = this.Left;
			FormEffect.mData.mTextInputWinY = this.Top;
		}
	}
}
