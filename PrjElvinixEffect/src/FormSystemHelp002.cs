/*
 * Reuses the help dialog layout and swaps only the picture, chosen by the EN_HELP value passed to
 * the constructor.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// ヘルプ表示ダイアログ（デスクトップの取込み。背景の取込みのダイアログの画像を替えたもの）
	/// </summary>
	public class FormSystemHelp002 : FormSystemHelp001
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
			// The base constructor has already run InitializeComponent, so pictureBox_Help exists
			// here; a value with no case keeps the inherited image.
			switch (enHelp)
			{
				case EN_HELP.HELP001:
					this.pictureBox_Help.Image = global::PrjElvinixEffect.Properties.Resources.help002;
					break;
			}
		}
	}
}
