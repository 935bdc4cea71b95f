/*
 * Edits one command or condition line in a dialog: the constructor picks the Cls* class matching
 * the enum value, builds it from the line and shows it in the property grid. Property setters in
 * those classes call back through the static button_OK_CallBack to enable OK only while the input
 * is valid. On OK the line is rebuilt through the object's GetLine and left in mLine for the
 * caller; on Cancel mLine keeps the line that was passed in.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// 命令・条件のプロパティ入力フォーム
	/// </summary>
	public partial class FormBase : Form
	{
		#region [ 実装フォーム ] ----------------------------------
		public FormBase(EN_USERCONTROL enControl, string clLine, bool boEdit)
		{
			InitializeComponent();
			// The Cls* objects enable OK through button_OK_CallBack, some from their
			// constructors, so this form is registered before the object is made.
			mForm = this;
			// Set before the object is made so that a cancelled dialog still returns the original
			// line.
			this.mLine = clLine;

			// Each case creates the Cls* class for that enum value; the object parses clLine
			// itself.
			switch( enControl )
			{
			case EN_USERCONTROL.COMADMSEND:	this.mObject = new ClsComAdmSend( clLine );	break;
			case EN_USERCONTROL.COMEXE:		this.mObject = new ClsComExe( clLine );		break;
			case EN_USERCONTROL.COMIMG:		this.mObject = new ClsComImg( clLine );		break;
			case EN_USERCONTROL.COMIMGNE:	this.mObject = new ClsComImgne( clLine );	break;
			case EN_USERCONTROL.COMNYA:		this.mObject = new ClsComNya( clLine );		break;
			case EN_USERCONTROL.COMNYANE:	this.mObject = new ClsComNyane( clLine );	break;
			case EN_USERCONTROL.COMSWF:		this.mObject = new ClsComSwf( clLine );		break;
			case EN_USERCONTROL.COMSWFNE:	this.mObject = new ClsComSwfne( clLine );	break;
			case EN_USERCONTROL.COMSEND:	this.mObject = new ClsComSend( clLine );	break;
			case EN_USERCONTROL.COMSND:		this.mObject = new ClsComSnd( clLine );		break;
			case EN_USERCONTROL.COMSNDNE:	this.mObject = new ClsComSndne( clLine );	break;
			case EN_USERCONTROL.COMTEXT:	this.mObject = new ClsComText( clLine );	break;
			case EN_USERCONTROL.COMTIME:	this.mObject = new ClsComTime( clLine );	break;
			case EN_USERCONTROL.COMFILTER:	this.mObject = new ClsComFilter( clLine );	break;
			case EN_USERCONTROL.COMNEXT:	this.mObject = new ClsComNext( clLine );	break;
			case EN_USERCONTROL.COMEXT:		this.mObject = new ClsComExt( clLine );		break;
			case EN_USERCONTROL.SETTIME:	this.mObject = new ClsSetTime( clLine );	break;
			case EN_USERCONTROL.SETNO:		this.mObject = new ClsSetNo( clLine );		break;
			case EN_USERCONTROL.SETUSERID:	this.mObject = new ClsSetUserID( clLine );	break;
			case EN_USERCONTROL.SETMAIL:	this.mObject = new ClsSetMail( clLine );	break;
			case EN_USERCONTROL.SETCHAT:	this.mObject = new ClsSetChat( clLine );	break;
			case EN_USERCONTROL.SETNAME:	this.mObject = new ClsSetName( clLine );	break;
			case EN_USERCONTROL.SETPREMIUM:	this.mObject = new ClsSetPremium( clLine );	break;
			case EN_USERCONTROL.SETGROUP:	this.mObject = new ClsSetGroup( clLine );	break;
			}
			// Edits in the grid go through the object's property setters, which revalidate and
			// toggle OK.
			propertyGrid.SelectedObject = this.mObject;

			// The title shows the enum name, e.g. "SETNO の修正" when editing an existing line, or
			// "の追加" when adding one.
			if( boEdit == true )
			{
				this.Text = "ニコ生XmlEditor   -   " + enControl + " の修正";
			}
			else
			{
				this.Text = "ニコ生XmlEditor   -   " + enControl + " の追加";
			}
		}
		#endregion

		#region [ イベントハンドラ ] ------------------------------
		/// <summary>
		/// OKボタン
		/// </summary>
		void button_OK_Click(object sender, EventArgs e)
		{
			// Every Cls* object has its own GetLine, which builds the line from its properties.
			this.mLine = (string)this.mObject.GetType().GetMethod( "GetLine" ).Invoke( this.mObject, null );
			// Callers check for DialogResult.OK before reading mLine.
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

		/// <summary>
		/// 入力内容に応じてOKボタンの有効・無効を切り替えます。
		/// </summary>
		public static void button_OK_CallBack(bool boEnable)
		{
			// Nothing happens until a FormBase has been constructed, so Cls* objects made earlier
			// leave no effect.
			if( mForm == null ) { return; }
			// Targets whichever form registered itself last in mForm.
			mForm.button_OK.Enabled = boEnable;
		}

		//-----------------------
		// 本体定義
		//-----------------------

		/// <summary>
		/// 表示中のフォーム
		/// </summary>
		private static FormBase mForm;

		/// <summary>
		/// 編集中のプロパティ
		/// </summary>
		private ClsBase mObject;

		/// <summary>
		/// 命令・条件の行
		/// </summary>
		public string mLine;
	}
}
