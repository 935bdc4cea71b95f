/*
 * Dialog for choosing which command type to add. The caller shows it, checks DialogResult, and
 * then calls GetControl, which maps the checked radio button to an EN_USERCONTROL value.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// Description of FormSelectCom.
	/// </summary>
	public partial class FormSelectCom : System.Windows.Forms.Form
	{
		#region [ 実装フォーム ] ----------------------------------
		public FormSelectCom()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		#endregion

		#region [ イベントハンドラ ] ------------------------------
		/// <summary>
		/// キャンセルボタン
		/// </summary>
		void button_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// OKボタン
		/// </summary>
		void button_OK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		/// <summary>
		/// Returns the value for the first checked button in the chain. All the radio buttons sit
		/// directly on the form, so at most one is checked at a time.
		/// </summary>
		public EN_USERCONTROL GetControl()
		{
			// The default matches radioButton_img, the button checked when the form opens, so the
			// result is COMIMG even if no other branch matches.
			EN_USERCONTROL enRet = EN_USERCONTROL.COMIMG;

			if( radioButton_img.Checked == true ) {
				enRet = EN_USERCONTROL.COMIMG;
			} else if( radioButton_imgne.Checked == true ) {
				enRet = EN_USERCONTROL.COMIMGNE;
			} else if( radioButton_nya.Checked == true ) {
				enRet = EN_USERCONTROL.COMNYA;
			} else if( radioButton_nyane.Checked == true ) {
				enRet = EN_USERCONTROL.COMNYANE;
			} else if( radioButton_swf.Checked == true ) {
				enRet = EN_USERCONTROL.COMSWF;
			} else if( radioButton_swfne.Checked == true ) {
				enRet = EN_USERCONTROL.COMSWFNE;
			} else if( radioButton_snd.Checked == true ) {
				enRet = EN_USERCONTROL.COMSND;
			} else if( radioButton_sndne.Checked == true ) {
				enRet = EN_USERCONTROL.COMSNDNE;
			} else if( radioButton_send.Checked == true ) {
				enRet = EN_USERCONTROL.COMSEND;
			} else if( radioButton_text.Checked == true ) {
				enRet = EN_USERCONTROL.COMTEXT;
			} else if( radioButton_exe.Checked == true ) {
				enRet = EN_USERCONTROL.COMEXE;
			} else if( radioButton_time.Checked == true ) {
				enRet = EN_USERCONTROL.COMTIME;
			} else if( radioButton_send.Checked == true ) {
				enRet = EN_USERCONTROL.COMSEND;
			} else if( radioButton_admsend.Checked == true ) {
				enRet = EN_USERCONTROL.COMADMSEND;
			} else if( radioButton_filter.Checked == true ) {
				enRet = EN_USERCONTROL.COMFILTER;
			} else if( radioButton_next.Checked == true ) {
				enRet = EN_USERCONTROL.COMNEXT;
			} else if( radioButton_ext.Checked == true ) {
				enRet = EN_USERCONTROL.COMEXT;
			}

			return enRet;
		}
	}
}
