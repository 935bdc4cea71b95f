/*
 * A dialog for editing a rectangle as X, Y, width and height. The constructor stores the given
 * values in the public fields and shows them clamped into each input's range. OK copies the edited
 * values back for the caller to read after ShowDialog, while Cancel leaves the original values.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// エフェクト表示領域（デスクトップの取込み領域）の入力ダイアログ
	/// </summary>
	public partial class FormEffectSetting : Form
	{
		public int mX;											// Ｘ座標
		public int mY;											// Ｙ座標
		public int mW;											// 幅
		public int mH;											// 高さ
		
		//コンストラクタ
		public FormEffectSetting( int inX , int inY , int inW , int inH )
		{
			InitializeComponent();
			
			mX = inX;
			mY = inY;
			mW = inW;
			mH = inH;
			
			// 入力範囲に収めて表示する
			numericUpDown_X.Value = Math.Min( Math.Max( inX , numericUpDown_X.Minimum ) , numericUpDown_X.Maximum );
			numericUpDown_Y.Value = Math.Min( Math.Max( inY , numericUpDown_Y.Minimum ) , numericUpDown_Y.Maximum );
			// NumericUpDown throws for a Value outside Minimum..Maximum; a width of 100 shows as
			// 252, but mW keeps 100 unless OK is pressed.
			numericUpDown_W.Value = Math.Min( Math.Max( inW , numericUpDown_W.Minimum ) , numericUpDown_W.Maximum );
			numericUpDown_H.Value = Math.Min( Math.Max( inH , numericUpDown_H.Minimum ) , numericUpDown_H.Maximum );
		}
		
		//OKボタン
		private void button_OK_Click( object sender , EventArgs e )
		{
			mX = (int)numericUpDown_X.Value;
			mY = (int)numericUpDown_Y.Value;
			mW = (int)numericUpDown_W.Value;
			mH = (int)numericUpDown_H.Value;
			
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		//キャンセルボタン
		private void button_Cancel_Click( object sender , EventArgs e )
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
