/*
 * Dialog that asks for a button name. The constructor pre-fills the text box and mName, and OK is
 * enabled only while the box is non-empty. OK copies the text into mName and closes with
 * DialogResult.OK; Cancel leaves mName at its initial value.
 */
using System.Windows.Forms;
using System;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// ボタン名入力フォーム
	/// </summary>
	public partial class FormNewButton : Form
	{
		#region [ 実装フォーム ] ----------------------------------
		public FormNewButton(string clName)
		{
			InitializeComponent();
			// Setting Text raises TextChanged, so a non-empty initial name enables the OK button
			// that starts out disabled.
			textBox_TabName.Text = clName;
			
			this.mName = clName;
		}
		#endregion

		#region [ イベントハンドラ ] ------------------------------
		/// <summary>
		/// 入力テキストボックスの値が変更されたら呼ばれます。
		/// </summary>
		void textBox_TabName_TextChanged(object sender, EventArgs e)
		{
			if (textBox_TabName.Text.Length == 0)
			{
				button_OK.Enabled = false;
			}
			else
			{
				button_OK.Enabled = true;
			}
		}

		/// <summary>
		/// OKボタン
		/// </summary>
		void button_OK_Click(object sender, EventArgs e)
		{
			// Callers should read mName only after an OK result.
			this.mName = textBox_TabName.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// キャンセルボタン
		/// </summary>
		void button_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion

		//-----------------------
		// 本体定義
		//-----------------------

		/// <summary>
		/// ボタンの名前
		/// </summary>
		public string mName;
	}
}
