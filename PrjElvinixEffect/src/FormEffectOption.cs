/*
 * Shows the effect's options dialog. It loads the shared settings in FormEffect.mData into the
 * controls and draws a live preview of the chosen background source. It writes the controls back
 * to mData only when 適用 is pressed. The background source is one of four modes: gradation, still
 * image, desktop or camera. mSelectIndex tells timerMain_Tick which source to draw, and a desktop
 * or camera capture object is opened for those modes and released when another mode is chosen or
 * the form closes. m_InitFlg stays false through the constructor and Load, so the selection events
 * raised while filling controls don't open devices. The second tab edits the variable table held
 * by ClsVariableTable, and those edits apply at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DShowNET;

using PrjElvinixConverter;


namespace PrjElvinixEffect
{
	/// <summary>
	/// Modal options form; its caller can read DialogResult, which is OK only after button_OK_Click
	/// has copied every control into FormEffect.mData.
	/// </summary>
	public class FormEffectOption
		: Form
	{
		#region ミニメンバ
		private const int WS_CHILD 		    =	0x40000000;	// 子ウインドウ
		private const int WS_CLIPCHILDREN 	=	0x02000000;
		private const int WM_GRAPHNOTIFY	=	0x00008001;
		#endregion

		#region コンポーネント
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox_Camera;
		private ComboBox comboBox_InputDevice;
		private GroupBox groupBox_Desktop;
		private TextBox textBox_H;
		private TextBox textBox_Y;
		private TextBox textBox_W;
		private System.Windows.Forms.Label label7;
		private TextBox textBox_X;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private Button button_Desktop;
		private TabControl tabControl;
		private TabPage tabPage1;
		private Button button_OK;
		private Button button_Cancel;
		private TabPage tabPage3;
		private CheckBox checkBox_CapMouse;
		private Button button_DragAndDrop;
		private PictureBox pictureBox_Back;
		private Timer timerMain;
		private GroupBox groupBox_Graphic;
		private TextBox textBox_Graphic;
		private Button button_Graphic;
		private TrackBar trackBar_FPS;
		private System.Windows.Forms.Label label_FPS;
		private GroupBox groupBox1;
		private System.Windows.Forms.Label label_BackColor;
		private PictureBox pictureBox_BackColor;
		private ComboBox comboBox_SizeMode;
		private System.Windows.Forms.Label label3;
		private PictureBox pictureBox_HelpDesktop;
		private CheckBox checkBox_DrawDesktop;
		private PictureBox pictureBox_HelpCamera;
		private PictureBox pictureBox_HelpGraphic;
		private CheckBox checkBox_NewBitmap;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label9;
		private ComboBox comboBox_InterpolationMode;
		private System.Windows.Forms.Label label11;
		private CheckBox checkBox_AntiAlias;
		private System.Windows.Forms.Label label_Info1;
		private System.Windows.Forms.Label label_Info2;
		private System.Windows.Forms.Label label_Info3;
		private Button button_DataOpen;
		private ComboBox comboBox_Raito;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private ComboBox comboBox_Input;
		private GroupBox groupBox_Gradation;
		private System.Windows.Forms.Label label_Info0;
		private PictureBox pictureBox_HelpGradation;
		private PictureBox pictureBox_Color1;
		private PictureBox pictureBox_Color2;
		private TabPage tabPage2;
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_ImagePath;
		private Button button_ImagePath;
		private GroupBox groupBox4;
		private ListView listView_Table;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button button_AddTable;
		private Button button_DelTable;
		private TextBox textBox_TableValue;
		private TextBox textBox_TableKey;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label15;
		private GroupBox groupBox5;
		private ComboBox comboBox_Output;
		private GroupBox groupBox6;
		private NumericUpDown numericUpDown;
		private System.Windows.Forms.Label label8;
		private CheckBox checkBox_Aero;
		private System.Windows.Forms.Label label16;
		private Timer timerVariableTableRefresh;
		
		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the timers created with
			// this.components are stopped and released with it.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEffectOption));
			this.groupBox_Camera = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.pictureBox_HelpCamera = new System.Windows.Forms.PictureBox();
			this.comboBox_Raito = new System.Windows.Forms.ComboBox();
			this.label_Info3 = new System.Windows.Forms.Label();
			this.comboBox_InputDevice = new System.Windows.Forms.ComboBox();
			this.groupBox_Desktop = new System.Windows.Forms.GroupBox();
			this.label_Info2 = new System.Windows.Forms.Label();
			this.button_Desktop = new System.Windows.Forms.Button();
			this.pictureBox_HelpDesktop = new System.Windows.Forms.PictureBox();
			this.checkBox_DrawDesktop = new System.Windows.Forms.CheckBox();
			this.button_DragAndDrop = new System.Windows.Forms.Button();
			this.textBox_H = new System.Windows.Forms.TextBox();
			this.textBox_Y = new System.Windows.Forms.TextBox();
			this.textBox_W = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_X = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.comboBox_Input = new System.Windows.Forms.ComboBox();
			this.groupBox_Gradation = new System.Windows.Forms.GroupBox();
			this.pictureBox_Color2 = new System.Windows.Forms.PictureBox();
			this.pictureBox_Color1 = new System.Windows.Forms.PictureBox();
			this.label_Info0 = new System.Windows.Forms.Label();
			this.pictureBox_HelpGradation = new System.Windows.Forms.PictureBox();
			this.groupBox_Graphic = new System.Windows.Forms.GroupBox();
			this.label_Info1 = new System.Windows.Forms.Label();
			this.comboBox_SizeMode = new System.Windows.Forms.ComboBox();
			this.button_Graphic = new System.Windows.Forms.Button();
			this.pictureBox_HelpGraphic = new System.Windows.Forms.PictureBox();
			this.textBox_Graphic = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBox_InterpolationMode = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label_BackColor = new System.Windows.Forms.Label();
			this.label_FPS = new System.Windows.Forms.Label();
			this.trackBar_FPS = new System.Windows.Forms.TrackBar();
			this.pictureBox_BackColor = new System.Windows.Forms.PictureBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.comboBox_Output = new System.Windows.Forms.ComboBox();
			this.pictureBox_Back = new System.Windows.Forms.PictureBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox_TableValue = new System.Windows.Forms.TextBox();
			this.textBox_TableKey = new System.Windows.Forms.TextBox();
			this.button_AddTable = new System.Windows.Forms.Button();
			this.button_DelTable = new System.Windows.Forms.Button();
			this.listView_Table = new System.Windows.Forms.ListView();
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.button_ImagePath = new System.Windows.Forms.Button();
			this.textBox_ImagePath = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.checkBox_Aero = new System.Windows.Forms.CheckBox();
			this.checkBox_CapMouse = new System.Windows.Forms.CheckBox();
			this.checkBox_NewBitmap = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.checkBox_AntiAlias = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button_DataOpen = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.timerMain = new System.Windows.Forms.Timer(this.components);
			this.timerVariableTableRefresh = new System.Windows.Forms.Timer(this.components);
			this.groupBox_Camera.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpCamera)).BeginInit();
			this.groupBox_Desktop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpDesktop)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox_Gradation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpGradation)).BeginInit();
			this.groupBox_Graphic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpGraphic)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_FPS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_BackColor)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Back)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Camera
			// 
			this.groupBox_Camera.Controls.Add(this.label12);
			this.groupBox_Camera.Controls.Add(this.pictureBox_HelpCamera);
			this.groupBox_Camera.Controls.Add(this.comboBox_Raito);
			this.groupBox_Camera.Controls.Add(this.label_Info3);
			this.groupBox_Camera.Controls.Add(this.comboBox_InputDevice);
			this.groupBox_Camera.Location = new System.Drawing.Point(6, 44);
			this.groupBox_Camera.Name = "groupBox_Camera";
			this.groupBox_Camera.Size = new System.Drawing.Size(296, 97);
			this.groupBox_Camera.TabIndex = 0;
			this.groupBox_Camera.TabStop = false;
			this.groupBox_Camera.Text = "カメラの映像を背景とする";
			this.groupBox_Camera.Visible = false;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(13, 71);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(171, 12);
			this.label12.TabIndex = 9;
			this.label12.Text = "デバイスによっては変化ありません→";
			// 
			// pictureBox_HelpCamera
			// 
			this.pictureBox_HelpCamera.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_HelpCamera.Image = global::PrjElvinixEffect.Properties.Resources.help;
			this.pictureBox_HelpCamera.Location = new System.Drawing.Point(6, 18);
			this.pictureBox_HelpCamera.Name = "pictureBox_HelpCamera";
			this.pictureBox_HelpCamera.Size = new System.Drawing.Size(16, 18);
			this.pictureBox_HelpCamera.TabIndex = 13;
			this.pictureBox_HelpCamera.TabStop = false;
			this.pictureBox_HelpCamera.Click += new System.EventHandler(this.pictureBox_HelpCamera_Click);
			// 
			// comboBox_Raito
			// 
			this.comboBox_Raito.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Raito.FormattingEnabled = true;
			this.comboBox_Raito.Location = new System.Drawing.Point(190, 68);
			this.comboBox_Raito.Name = "comboBox_Raito";
			this.comboBox_Raito.Size = new System.Drawing.Size(100, 20);
			this.comboBox_Raito.TabIndex = 8;
			this.comboBox_Raito.SelectedIndexChanged += new System.EventHandler(this.comboBox_Raito_SelectedIndexChanged);
			// 
			// label_Info3
			// 
			this.label_Info3.AutoSize = true;
			this.label_Info3.ForeColor = System.Drawing.Color.Crimson;
			this.label_Info3.Location = new System.Drawing.Point(28, 18);
			this.label_Info3.Name = "label_Info3";
			this.label_Info3.Size = new System.Drawing.Size(232, 12);
			this.label_Info3.TabIndex = 6;
			this.label_Info3.Text = "ブラウザかFMEでPrjElvinixFilterを選択してください";
			// 
			// comboBox_InputDevice
			// 
			this.comboBox_InputDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_InputDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InputDevice.FormattingEnabled = true;
			this.comboBox_InputDevice.Location = new System.Drawing.Point(6, 42);
			this.comboBox_InputDevice.Name = "comboBox_InputDevice";
			this.comboBox_InputDevice.Size = new System.Drawing.Size(284, 20);
			this.comboBox_InputDevice.TabIndex = 7;
			this.comboBox_InputDevice.SelectedIndexChanged += new System.EventHandler(this.comboBox_InputDevice_SelectedIndexChanged);
			// 
			// groupBox_Desktop
			// 
			this.groupBox_Desktop.Controls.Add(this.label_Info2);
			this.groupBox_Desktop.Controls.Add(this.button_Desktop);
			this.groupBox_Desktop.Controls.Add(this.pictureBox_HelpDesktop);
			this.groupBox_Desktop.Controls.Add(this.checkBox_DrawDesktop);
			this.groupBox_Desktop.Controls.Add(this.button_DragAndDrop);
			this.groupBox_Desktop.Controls.Add(this.textBox_H);
			this.groupBox_Desktop.Controls.Add(this.textBox_Y);
			this.groupBox_Desktop.Controls.Add(this.textBox_W);
			this.groupBox_Desktop.Controls.Add(this.label7);
			this.groupBox_Desktop.Controls.Add(this.textBox_X);
			this.groupBox_Desktop.Controls.Add(this.label6);
			this.groupBox_Desktop.Controls.Add(this.label4);
			this.groupBox_Desktop.Controls.Add(this.label5);
			this.groupBox_Desktop.Location = new System.Drawing.Point(6, 44);
			this.groupBox_Desktop.Name = "groupBox_Desktop";
			this.groupBox_Desktop.Size = new System.Drawing.Size(296, 142);
			this.groupBox_Desktop.TabIndex = 1;
			this.groupBox_Desktop.TabStop = false;
			this.groupBox_Desktop.Text = "デスクトップを背景とする";
			this.groupBox_Desktop.Visible = false;
			// 
			// label_Info2
			// 
			this.label_Info2.AutoSize = true;
			this.label_Info2.ForeColor = System.Drawing.Color.Crimson;
			this.label_Info2.Location = new System.Drawing.Point(28, 18);
			this.label_Info2.Name = "label_Info2";
			this.label_Info2.Size = new System.Drawing.Size(232, 12);
			this.label_Info2.TabIndex = 6;
			this.label_Info2.Text = "ブラウザかFMEでPrjElvinixFilterを選択してください";
			// 
			// button_Desktop
			// 
			this.button_Desktop.Location = new System.Drawing.Point(53, 92);
			this.button_Desktop.Name = "button_Desktop";
			this.button_Desktop.Size = new System.Drawing.Size(131, 23);
			this.button_Desktop.TabIndex = 8;
			this.button_Desktop.Text = "エフェクト表示領域設定";
			this.button_Desktop.UseVisualStyleBackColor = true;
			this.button_Desktop.Click += new System.EventHandler(this.button_Desktop_Click);
			// 
			// pictureBox_HelpDesktop
			// 
			this.pictureBox_HelpDesktop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_HelpDesktop.Image = global::PrjElvinixEffect.Properties.Resources.help;
			this.pictureBox_HelpDesktop.Location = new System.Drawing.Point(6, 18);
			this.pictureBox_HelpDesktop.Name = "pictureBox_HelpDesktop";
			this.pictureBox_HelpDesktop.Size = new System.Drawing.Size(16, 18);
			this.pictureBox_HelpDesktop.TabIndex = 12;
			this.pictureBox_HelpDesktop.TabStop = false;
			this.pictureBox_HelpDesktop.Click += new System.EventHandler(this.pictureBox_HelpDesktop_Click);
			// 
			// checkBox_DrawDesktop
			// 
			this.checkBox_DrawDesktop.AutoSize = true;
			this.checkBox_DrawDesktop.Checked = true;
			this.checkBox_DrawDesktop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_DrawDesktop.Location = new System.Drawing.Point(6, 121);
			this.checkBox_DrawDesktop.Name = "checkBox_DrawDesktop";
			this.checkBox_DrawDesktop.Size = new System.Drawing.Size(236, 16);
			this.checkBox_DrawDesktop.TabIndex = 11;
			this.checkBox_DrawDesktop.Text = "エフェクトをデスクトップに表示する（デバッグ用）";
			this.checkBox_DrawDesktop.UseVisualStyleBackColor = true;
			this.checkBox_DrawDesktop.CheckedChanged += new System.EventHandler(this.checkBox_DrawDesktop_CheckedChanged);
			// 
			// button_DragAndDrop
			// 
			this.button_DragAndDrop.Location = new System.Drawing.Point(190, 92);
			this.button_DragAndDrop.Name = "button_DragAndDrop";
			this.button_DragAndDrop.Size = new System.Drawing.Size(100, 23);
			this.button_DragAndDrop.TabIndex = 9;
			this.button_DragAndDrop.Text = "Drag&&Drop";
			this.button_DragAndDrop.UseVisualStyleBackColor = true;
			this.button_DragAndDrop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DragAndDrop_MouseDown);
			// 
			// textBox_H
			// 
			this.textBox_H.Location = new System.Drawing.Point(190, 67);
			this.textBox_H.Name = "textBox_H";
			this.textBox_H.Size = new System.Drawing.Size(100, 19);
			this.textBox_H.TabIndex = 6;
			this.textBox_H.Leave += new System.EventHandler(this.textBox_H_Leave);
			// 
			// textBox_Y
			// 
			this.textBox_Y.Location = new System.Drawing.Point(49, 67);
			this.textBox_Y.Name = "textBox_Y";
			this.textBox_Y.Size = new System.Drawing.Size(100, 19);
			this.textBox_Y.TabIndex = 4;
			this.textBox_Y.Leave += new System.EventHandler(this.textBox_Y_Leave);
			// 
			// textBox_W
			// 
			this.textBox_W.Location = new System.Drawing.Point(190, 42);
			this.textBox_W.Name = "textBox_W";
			this.textBox_W.Size = new System.Drawing.Size(100, 19);
			this.textBox_W.TabIndex = 5;
			this.textBox_W.Leave += new System.EventHandler(this.textBox_W_Leave);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(159, 70);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(25, 12);
			this.label7.TabIndex = 4;
			this.label7.Text = "高さ";
			// 
			// textBox_X
			// 
			this.textBox_X.Location = new System.Drawing.Point(49, 42);
			this.textBox_X.Name = "textBox_X";
			this.textBox_X.Size = new System.Drawing.Size(100, 19);
			this.textBox_X.TabIndex = 3;
			this.textBox_X.Leave += new System.EventHandler(this.textBox_X_Leave);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(167, 45);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(17, 12);
			this.label6.TabIndex = 5;
			this.label6.Text = "幅";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 70);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(37, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "Ｙ座標";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 45);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(37, 12);
			this.label5.TabIndex = 5;
			this.label5.Text = "Ｘ座標";
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tabPage1);
			this.tabControl.Controls.Add(this.tabPage2);
			this.tabControl.Controls.Add(this.tabPage3);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(731, 377);
			this.tabControl.TabIndex = 3;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage1.Controls.Add(this.groupBox6);
			this.tabPage1.Controls.Add(this.groupBox5);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(723, 351);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "デバイス設定";
			// 
			// groupBox6
			// 
			this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox6.Controls.Add(this.comboBox_Input);
			this.groupBox6.Controls.Add(this.groupBox_Camera);
			this.groupBox6.Controls.Add(this.groupBox_Gradation);
			this.groupBox6.Controls.Add(this.groupBox_Desktop);
			this.groupBox6.Controls.Add(this.groupBox_Graphic);
			this.groupBox6.Controls.Add(this.groupBox1);
			this.groupBox6.Location = new System.Drawing.Point(6, 6);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(309, 339);
			this.groupBox6.TabIndex = 17;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "入力設定";
			// 
			// comboBox_Input
			// 
			this.comboBox_Input.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Input.FormattingEnabled = true;
			this.comboBox_Input.Items.AddRange(new object[] {
            "グラデーション",
            "静止画",
            "デスクトップ",
            "カメラ"});
			this.comboBox_Input.Location = new System.Drawing.Point(6, 18);
			this.comboBox_Input.Name = "comboBox_Input";
			this.comboBox_Input.Size = new System.Drawing.Size(200, 20);
			this.comboBox_Input.TabIndex = 14;
			this.comboBox_Input.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
			// 
			// groupBox_Gradation
			// 
			this.groupBox_Gradation.Controls.Add(this.pictureBox_Color2);
			this.groupBox_Gradation.Controls.Add(this.pictureBox_Color1);
			this.groupBox_Gradation.Controls.Add(this.label_Info0);
			this.groupBox_Gradation.Controls.Add(this.pictureBox_HelpGradation);
			this.groupBox_Gradation.Location = new System.Drawing.Point(6, 44);
			this.groupBox_Gradation.Name = "groupBox_Gradation";
			this.groupBox_Gradation.Size = new System.Drawing.Size(296, 72);
			this.groupBox_Gradation.TabIndex = 15;
			this.groupBox_Gradation.TabStop = false;
			this.groupBox_Gradation.Text = "グラデーションを背景とする";
			this.groupBox_Gradation.Visible = false;
			// 
			// pictureBox_Color2
			// 
			this.pictureBox_Color2.BackColor = System.Drawing.Color.White;
			this.pictureBox_Color2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_Color2.Location = new System.Drawing.Point(91, 42);
			this.pictureBox_Color2.Name = "pictureBox_Color2";
			this.pictureBox_Color2.Size = new System.Drawing.Size(79, 22);
			this.pictureBox_Color2.TabIndex = 14;
			this.pictureBox_Color2.TabStop = false;
			this.pictureBox_Color2.Click += new System.EventHandler(this.pictureBox_Color2_Click);
			// 
			// pictureBox_Color1
			// 
			this.pictureBox_Color1.BackColor = System.Drawing.Color.White;
			this.pictureBox_Color1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_Color1.Location = new System.Drawing.Point(6, 42);
			this.pictureBox_Color1.Name = "pictureBox_Color1";
			this.pictureBox_Color1.Size = new System.Drawing.Size(79, 22);
			this.pictureBox_Color1.TabIndex = 14;
			this.pictureBox_Color1.TabStop = false;
			this.pictureBox_Color1.Click += new System.EventHandler(this.pictureBox_Color1_Click);
			// 
			// label_Info0
			// 
			this.label_Info0.AutoSize = true;
			this.label_Info0.ForeColor = System.Drawing.Color.Crimson;
			this.label_Info0.Location = new System.Drawing.Point(28, 18);
			this.label_Info0.Name = "label_Info0";
			this.label_Info0.Size = new System.Drawing.Size(232, 12);
			this.label_Info0.TabIndex = 6;
			this.label_Info0.Text = "ブラウザかFMEでPrjElvinixFilterを選択してください";
			// 
			// pictureBox_HelpGradation
			// 
			this.pictureBox_HelpGradation.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_HelpGradation.Image = global::PrjElvinixEffect.Properties.Resources.help;
			this.pictureBox_HelpGradation.Location = new System.Drawing.Point(6, 18);
			this.pictureBox_HelpGradation.Name = "pictureBox_HelpGradation";
			this.pictureBox_HelpGradation.Size = new System.Drawing.Size(16, 18);
			this.pictureBox_HelpGradation.TabIndex = 13;
			this.pictureBox_HelpGradation.TabStop = false;
			this.pictureBox_HelpGradation.Click += new System.EventHandler(this.pictureBox_HelpGradation_Click);
			// 
			// groupBox_Graphic
			// 
			this.groupBox_Graphic.Controls.Add(this.label_Info1);
			this.groupBox_Graphic.Controls.Add(this.comboBox_SizeMode);
			this.groupBox_Graphic.Controls.Add(this.button_Graphic);
			this.groupBox_Graphic.Controls.Add(this.pictureBox_HelpGraphic);
			this.groupBox_Graphic.Controls.Add(this.textBox_Graphic);
			this.groupBox_Graphic.Controls.Add(this.label3);
			this.groupBox_Graphic.Location = new System.Drawing.Point(6, 44);
			this.groupBox_Graphic.Name = "groupBox_Graphic";
			this.groupBox_Graphic.Size = new System.Drawing.Size(296, 97);
			this.groupBox_Graphic.TabIndex = 6;
			this.groupBox_Graphic.TabStop = false;
			this.groupBox_Graphic.Text = "静止画を背景とする";
			this.groupBox_Graphic.Visible = false;
			// 
			// label_Info1
			// 
			this.label_Info1.AutoSize = true;
			this.label_Info1.ForeColor = System.Drawing.Color.Crimson;
			this.label_Info1.Location = new System.Drawing.Point(28, 18);
			this.label_Info1.Name = "label_Info1";
			this.label_Info1.Size = new System.Drawing.Size(232, 12);
			this.label_Info1.TabIndex = 6;
			this.label_Info1.Text = "ブラウザかFMEでPrjElvinixFilterを選択してください";
			// 
			// comboBox_SizeMode
			// 
			this.comboBox_SizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_SizeMode.FormattingEnabled = true;
			this.comboBox_SizeMode.Items.AddRange(new object[] {
            "アス比固定",
            "ストレッチ",
            "ズーム"});
			this.comboBox_SizeMode.Location = new System.Drawing.Point(190, 69);
			this.comboBox_SizeMode.Name = "comboBox_SizeMode";
			this.comboBox_SizeMode.Size = new System.Drawing.Size(100, 20);
			this.comboBox_SizeMode.TabIndex = 5;
			this.comboBox_SizeMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_SizeMode_SelectedIndexChanged);
			// 
			// button_Graphic
			// 
			this.button_Graphic.Location = new System.Drawing.Point(267, 40);
			this.button_Graphic.Name = "button_Graphic";
			this.button_Graphic.Size = new System.Drawing.Size(23, 23);
			this.button_Graphic.TabIndex = 1;
			this.button_Graphic.Text = "...";
			this.button_Graphic.UseVisualStyleBackColor = true;
			this.button_Graphic.Click += new System.EventHandler(this.button_Graphic_Click);
			// 
			// pictureBox_HelpGraphic
			// 
			this.pictureBox_HelpGraphic.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_HelpGraphic.Image = global::PrjElvinixEffect.Properties.Resources.help;
			this.pictureBox_HelpGraphic.Location = new System.Drawing.Point(6, 18);
			this.pictureBox_HelpGraphic.Name = "pictureBox_HelpGraphic";
			this.pictureBox_HelpGraphic.Size = new System.Drawing.Size(16, 18);
			this.pictureBox_HelpGraphic.TabIndex = 13;
			this.pictureBox_HelpGraphic.TabStop = false;
			this.pictureBox_HelpGraphic.Click += new System.EventHandler(this.pictureBox_HelpGraphic_Click);
			// 
			// textBox_Graphic
			// 
			this.textBox_Graphic.Location = new System.Drawing.Point(6, 42);
			this.textBox_Graphic.Name = "textBox_Graphic";
			this.textBox_Graphic.ReadOnly = true;
			this.textBox_Graphic.Size = new System.Drawing.Size(255, 19);
			this.textBox_Graphic.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(122, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "サイズモード";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.comboBox_InterpolationMode);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label_BackColor);
			this.groupBox1.Controls.Add(this.label_FPS);
			this.groupBox1.Controls.Add(this.trackBar_FPS);
			this.groupBox1.Controls.Add(this.pictureBox_BackColor);
			this.groupBox1.Location = new System.Drawing.Point(6, 204);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 128);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "描画設定";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(12, 97);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(85, 12);
			this.label14.TabIndex = 13;
			this.label14.Text = "軽い（カクカク）←";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(153, 97);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(89, 12);
			this.label13.TabIndex = 13;
			this.label13.Text = "→（ヌルヌル）重い";
			// 
			// comboBox_InterpolationMode
			// 
			this.comboBox_InterpolationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InterpolationMode.FormattingEnabled = true;
			this.comboBox_InterpolationMode.Items.AddRange(new object[] {
            "Low",
            "Middle",
            "High"});
			this.comboBox_InterpolationMode.Location = new System.Drawing.Point(65, 46);
			this.comboBox_InterpolationMode.Name = "comboBox_InterpolationMode";
			this.comboBox_InterpolationMode.Size = new System.Drawing.Size(79, 20);
			this.comboBox_InterpolationMode.TabIndex = 12;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 49);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(53, 12);
			this.label11.TabIndex = 11;
			this.label11.Text = "補完方法";
			// 
			// label_BackColor
			// 
			this.label_BackColor.AutoSize = true;
			this.label_BackColor.Location = new System.Drawing.Point(6, 23);
			this.label_BackColor.Name = "label_BackColor";
			this.label_BackColor.Size = new System.Drawing.Size(41, 12);
			this.label_BackColor.TabIndex = 3;
			this.label_BackColor.Text = "背景色";
			// 
			// label_FPS
			// 
			this.label_FPS.AutoSize = true;
			this.label_FPS.Location = new System.Drawing.Point(253, 77);
			this.label_FPS.Name = "label_FPS";
			this.label_FPS.Size = new System.Drawing.Size(33, 12);
			this.label_FPS.TabIndex = 10;
			this.label_FPS.Text = "15fps";
			// 
			// trackBar_FPS
			// 
			this.trackBar_FPS.AutoSize = false;
			this.trackBar_FPS.Location = new System.Drawing.Point(6, 72);
			this.trackBar_FPS.Maximum = 60;
			this.trackBar_FPS.Minimum = 1;
			this.trackBar_FPS.Name = "trackBar_FPS";
			this.trackBar_FPS.Size = new System.Drawing.Size(241, 22);
			this.trackBar_FPS.TabIndex = 9;
			this.trackBar_FPS.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar_FPS.Value = 15;
			this.trackBar_FPS.Scroll += new System.EventHandler(this.trackBar_FPS_Scroll);
			// 
			// pictureBox_BackColor
			// 
			this.pictureBox_BackColor.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBox_BackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_BackColor.Location = new System.Drawing.Point(65, 18);
			this.pictureBox_BackColor.Name = "pictureBox_BackColor";
			this.pictureBox_BackColor.Size = new System.Drawing.Size(79, 22);
			this.pictureBox_BackColor.TabIndex = 4;
			this.pictureBox_BackColor.TabStop = false;
			this.pictureBox_BackColor.Click += new System.EventHandler(this.pictureBox_BackColor_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.numericUpDown);
			this.groupBox5.Controls.Add(this.comboBox_Output);
			this.groupBox5.Controls.Add(this.pictureBox_Back);
			this.groupBox5.Location = new System.Drawing.Point(321, 6);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(396, 339);
			this.groupBox5.TabIndex = 16;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "出力設定";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(263, 21);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(11, 12);
			this.label8.TabIndex = 8;
			this.label8.Text = "%";
			// 
			// numericUpDown
			// 
			this.numericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown.Location = new System.Drawing.Point(212, 19);
			this.numericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown.Name = "numericUpDown";
			this.numericUpDown.Size = new System.Drawing.Size(45, 19);
			this.numericUpDown.TabIndex = 7;
			this.numericUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// comboBox_Output
			// 
			this.comboBox_Output.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Output.FormattingEnabled = true;
			this.comboBox_Output.Items.AddRange(new object[] {
            "160 x 120 ( 4 : 3 )",
            "320 x 240 ( 4 : 3 )",
            "480 x 270 ( 16 : 9 )",
            "480 x 360 ( 4 : 3 )",
            "512 x 288 ( 16 : 9 )",
            "512 x 384 ( 4 : 3 )",
            "608 x 342 ( 16 : 9 )",
            "640 x 360 ( 16 : 9 )",
            "640 x 480 ( 4 : 3 )",
            "800 x 450 ( 16 : 9 )",
            "800 x 600 ( 4 : 3 )",
            "810 x 456 ( 16 : 9 )"});
			this.comboBox_Output.Location = new System.Drawing.Point(6, 18);
			this.comboBox_Output.Name = "comboBox_Output";
			this.comboBox_Output.Size = new System.Drawing.Size(200, 20);
			this.comboBox_Output.TabIndex = 6;
			this.comboBox_Output.SelectedIndexChanged += new System.EventHandler(this.comboBox_Output_SelectedIndexChanged);
			// 
			// pictureBox_Back
			// 
			this.pictureBox_Back.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBox_Back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_Back.Location = new System.Drawing.Point(6, 44);
			this.pictureBox_Back.Name = "pictureBox_Back";
			this.pictureBox_Back.Size = new System.Drawing.Size(384, 288);
			this.pictureBox_Back.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox_Back.TabIndex = 5;
			this.pictureBox_Back.TabStop = false;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage2.Controls.Add(this.groupBox4);
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(723, 351);
			this.tabPage2.TabIndex = 2;
			this.tabPage2.Text = "変数設定";
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.label15);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.textBox_TableValue);
			this.groupBox4.Controls.Add(this.textBox_TableKey);
			this.groupBox4.Controls.Add(this.button_AddTable);
			this.groupBox4.Controls.Add(this.button_DelTable);
			this.groupBox4.Controls.Add(this.listView_Table);
			this.groupBox4.Location = new System.Drawing.Point(6, 72);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(710, 276);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "変数設定（未実装）";
			// 
			// label15
			// 
			this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(176, 234);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(17, 12);
			this.label15.TabIndex = 4;
			this.label15.Text = "値";
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 234);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(41, 12);
			this.label10.TabIndex = 4;
			this.label10.Text = "変数名";
			// 
			// textBox_TableValue
			// 
			this.textBox_TableValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_TableValue.Location = new System.Drawing.Point(178, 249);
			this.textBox_TableValue.Name = "textBox_TableValue";
			this.textBox_TableValue.Size = new System.Drawing.Size(438, 19);
			this.textBox_TableValue.TabIndex = 3;
			this.textBox_TableValue.TextChanged += new System.EventHandler(this.textBox_TableValue_TextChanged);
			// 
			// textBox_TableKey
			// 
			this.textBox_TableKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textBox_TableKey.Location = new System.Drawing.Point(8, 249);
			this.textBox_TableKey.Name = "textBox_TableKey";
			this.textBox_TableKey.Size = new System.Drawing.Size(164, 19);
			this.textBox_TableKey.TabIndex = 3;
			this.textBox_TableKey.TextChanged += new System.EventHandler(this.textBox_TableKey_TextChanged);
			// 
			// button_AddTable
			// 
			this.button_AddTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_AddTable.Enabled = false;
			this.button_AddTable.Location = new System.Drawing.Point(622, 247);
			this.button_AddTable.Name = "button_AddTable";
			this.button_AddTable.Size = new System.Drawing.Size(82, 23);
			this.button_AddTable.TabIndex = 2;
			this.button_AddTable.Text = "追加 or 変更";
			this.button_AddTable.UseVisualStyleBackColor = true;
			this.button_AddTable.Click += new System.EventHandler(this.button_AddTable_Click);
			// 
			// button_DelTable
			// 
			this.button_DelTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_DelTable.Enabled = false;
			this.button_DelTable.Location = new System.Drawing.Point(622, 218);
			this.button_DelTable.Name = "button_DelTable";
			this.button_DelTable.Size = new System.Drawing.Size(82, 23);
			this.button_DelTable.TabIndex = 1;
			this.button_DelTable.Text = "削除";
			this.button_DelTable.UseVisualStyleBackColor = true;
			this.button_DelTable.Click += new System.EventHandler(this.button_DelTable_Click);
			// 
			// listView_Table
			// 
			this.listView_Table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listView_Table.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.listView_Table.FullRowSelect = true;
			this.listView_Table.GridLines = true;
			this.listView_Table.Location = new System.Drawing.Point(8, 18);
			this.listView_Table.MultiSelect = false;
			this.listView_Table.Name = "listView_Table";
			this.listView_Table.Size = new System.Drawing.Size(696, 194);
			this.listView_Table.TabIndex = 0;
			this.listView_Table.UseCompatibleStateImageBehavior = false;
			this.listView_Table.View = System.Windows.Forms.View.Details;
			this.listView_Table.SelectedIndexChanged += new System.EventHandler(this.listView_Table_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "変数名";
			this.columnHeader1.Width = 163;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "値";
			this.columnHeader2.Width = 460;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.button_ImagePath);
			this.groupBox3.Controls.Add(this.textBox_ImagePath);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Location = new System.Drawing.Point(6, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(710, 58);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "パス設定";
			// 
			// button_ImagePath
			// 
			this.button_ImagePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_ImagePath.Location = new System.Drawing.Point(681, 28);
			this.button_ImagePath.Name = "button_ImagePath";
			this.button_ImagePath.Size = new System.Drawing.Size(23, 23);
			this.button_ImagePath.TabIndex = 2;
			this.button_ImagePath.Text = "...";
			this.button_ImagePath.UseVisualStyleBackColor = true;
			this.button_ImagePath.Click += new System.EventHandler(this.button_ImagePath_Click);
			// 
			// textBox_ImagePath
			// 
			this.textBox_ImagePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_ImagePath.Location = new System.Drawing.Point(8, 30);
			this.textBox_ImagePath.Name = "textBox_ImagePath";
			this.textBox_ImagePath.Size = new System.Drawing.Size(667, 19);
			this.textBox_ImagePath.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(133, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "イメージパス　${imagepath}";
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage3.Controls.Add(this.groupBox2);
			this.tabPage3.Controls.Add(this.button_DataOpen);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(723, 351);
			this.tabPage3.TabIndex = 1;
			this.tabPage3.Text = "その他設定";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.checkBox_Aero);
			this.groupBox2.Controls.Add(this.checkBox_CapMouse);
			this.groupBox2.Controls.Add(this.checkBox_NewBitmap);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.checkBox_AntiAlias);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(6, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(502, 157);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "その他設定";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(22, 136);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(264, 12);
			this.label16.TabIndex = 4;
			this.label16.Text = "※デスクトップキャプチャー処理が早くなる場合があります";
			// 
			// checkBox_Aero
			// 
			this.checkBox_Aero.AutoSize = true;
			this.checkBox_Aero.Location = new System.Drawing.Point(6, 117);
			this.checkBox_Aero.Name = "checkBox_Aero";
			this.checkBox_Aero.Size = new System.Drawing.Size(153, 16);
			this.checkBox_Aero.TabIndex = 3;
			this.checkBox_Aero.Text = "起動時に Aero を停止する";
			this.checkBox_Aero.UseVisualStyleBackColor = true;
			// 
			// checkBox_CapMouse
			// 
			this.checkBox_CapMouse.AutoSize = true;
			this.checkBox_CapMouse.Checked = true;
			this.checkBox_CapMouse.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_CapMouse.Location = new System.Drawing.Point(6, 18);
			this.checkBox_CapMouse.Name = "checkBox_CapMouse";
			this.checkBox_CapMouse.Size = new System.Drawing.Size(171, 16);
			this.checkBox_CapMouse.TabIndex = 0;
			this.checkBox_CapMouse.Text = "マウスカーソルもキャプチャーする";
			this.checkBox_CapMouse.UseVisualStyleBackColor = true;
			// 
			// checkBox_NewBitmap
			// 
			this.checkBox_NewBitmap.AutoSize = true;
			this.checkBox_NewBitmap.Location = new System.Drawing.Point(6, 40);
			this.checkBox_NewBitmap.Name = "checkBox_NewBitmap";
			this.checkBox_NewBitmap.Size = new System.Drawing.Size(145, 16);
			this.checkBox_NewBitmap.TabIndex = 1;
			this.checkBox_NewBitmap.Text = "起動時に画像を生成する";
			this.checkBox_NewBitmap.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(22, 77);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(205, 12);
			this.label9.TabIndex = 2;
			this.label9.Text = "※ニコ生Effect立ち上げ時は重くなります。";
			// 
			// checkBox_AntiAlias
			// 
			this.checkBox_AntiAlias.AutoSize = true;
			this.checkBox_AntiAlias.Location = new System.Drawing.Point(6, 95);
			this.checkBox_AntiAlias.Name = "checkBox_AntiAlias";
			this.checkBox_AntiAlias.Size = new System.Drawing.Size(254, 16);
			this.checkBox_AntiAlias.TabIndex = 1;
			this.checkBox_AntiAlias.Text = "テキストを表示する際、アンチエイリアスを使用する";
			this.checkBox_AntiAlias.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(22, 59);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(474, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "※チェックを入れると使用するメモリは増えますが、軽くなる場合があります。再起動後、反映されます。";
			// 
			// button_DataOpen
			// 
			this.button_DataOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_DataOpen.Location = new System.Drawing.Point(3, 350);
			this.button_DataOpen.Name = "button_DataOpen";
			this.button_DataOpen.Size = new System.Drawing.Size(144, 23);
			this.button_DataOpen.TabIndex = 10;
			this.button_DataOpen.Text = "データの保存フォルダを開く";
			this.button_DataOpen.UseVisualStyleBackColor = true;
			this.button_DataOpen.Click += new System.EventHandler(this.button_DataOpen_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Cancel.Location = new System.Drawing.Point(587, 395);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 3;
			this.button_Cancel.Text = "キャンセル";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(668, 395);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 3;
			this.button_OK.Text = "適用";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// timerMain
			// 
			this.timerMain.Enabled = true;
			this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
			// 
			// timerVariableTableRefresh
			// 
			this.timerVariableTableRefresh.Enabled = true;
			this.timerVariableTableRefresh.Interval = 500;
			this.timerVariableTableRefresh.Tick += new System.EventHandler(this.timerVariableTableRefresh_Tick);
			// 
			// FormEffectOption
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(755, 430);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.button_OK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(744, 455);
			this.Name = "FormEffectOption";
			this.Text = "ニコ生Effect   -   オプション";
			this.Load += new System.EventHandler(this.FormEffectDevice_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormEffectOption_DragDrop);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormEffectOption_FormClosed);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormEffectOption_DragEnter);
			this.groupBox_Camera.ResumeLayout(false);
			this.groupBox_Camera.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpCamera)).EndInit();
			this.groupBox_Desktop.ResumeLayout(false);
			this.groupBox_Desktop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpDesktop)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox_Gradation.ResumeLayout(false);
			this.groupBox_Gradation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Color1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpGradation)).EndInit();
			this.groupBox_Graphic.ResumeLayout(false);
			this.groupBox_Graphic.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_HelpGraphic)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar_FPS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_BackColor)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Back)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// 640 x 480 preview sources for modes 0 and 1, rebuilt whenever their colours, file or
		/// size mode change; the timer clones them each tick, so they stay owned by this form.
		/// </summary>
		public Bitmap mBackGradation;
		public Bitmap mBackGraphic;
		
		/// <summary>
		/// False until the end of FormEffectDevice_Load; the device, resolution and input-mode
		/// handlers return early while it is false, so programmatic selections during setup open no
		/// camera or desktop capture.
		/// </summary>
		private bool m_InitFlg;
		
		/// <summary>
		/// Last parsed desktop rectangle; the text boxes show it, but a failed parse leaves these
		/// unchanged while the text may differ.
		/// </summary>
		private int mDesktopX;
		private int mDesktopY;
		private int mDesktopW;
		private int mDesktopH;
		
		/// <summary>
		/// Input mode as 0 gradation, 1 still image, 2 desktop, 3 camera, matching the order of
		/// comboBox_Input items; timerMain_Tick reads it every tick.
		/// </summary>
		private int mSelectIndex;

		/// <summary>
		/// Output size in pixels chosen in comboBox_Output; the preview box is this size scaled by
		/// numericUpDown percent.
		/// </summary>
		private int mOutputW;
		private int mOutputH;

		/// <summary>
		/// Capture rectangle handed to ClsDesktopCapture; rebuilt from mDesktopX..mDesktopH by
		/// AspectSetupDesktop after each edit.
		/// </summary>
		private Point mDesktopCutPos;
		private Size mDesktopCutSize;
		
		private ClsVideoCapture mVideoCapture;
		private ClsDesktopCapture mDesktopCapture;

		private readonly static Guid GUID_FORMAT = MediaSubType.RGB24;


		
		public FormEffectOption()
		{
			// デバッグ時の確認用
			if( FormEffect.mDebug ) this.BackColor = System.Drawing.Color.SpringGreen;
			
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			// Stays None if the form is closed by キャンセル or the window frame, so the caller sees no
			// OK.
			DialogResult = DialogResult.None;
			
			try
			{
				// Keeps the handlers inert while the values below fire SelectedIndexChanged
				// events.
				m_InitFlg = false;
				
				// コントロールの初期化
				textBox_X.Text = "" + FormEffect.mData.mEffectX;
				textBox_Y.Text = "" + FormEffect.mData.mEffectY;
				textBox_W.Text = "" + FormEffect.mData.mEffectW;
				textBox_H.Text = "" + FormEffect.mData.mEffectH;
				// The fields copy the saved rectangle so the preview and later parses start from
				// the stored values even before any text box is left.
				mDesktopX = FormEffect.mData.mEffectX;
				mDesktopY = FormEffect.mData.mEffectY;
				mDesktopW = FormEffect.mData.mEffectW;
				mDesktopH = FormEffect.mData.mEffectH;
				
				mOutputW = FormEffect.mData.mEffectOutputWidth;
				mOutputH = FormEffect.mData.mEffectOutputHeight;
				
				// The saved draw mode is applied later in Load; until then the preview draws the
				// gradation.
				mSelectIndex = 0;
				AspectSetupDesktop();
				textBox_Graphic.Text = FormEffect.mData.mEffectBackGraphic;
				trackBar_FPS.Value = FormEffect.mData.mEffectFPS;
				// Assigning Value in code raises no Scroll event, so the interval and label are
				// set here by hand, e.g. 15 fps gives 1000 / 15 = 66 ms.
				timerMain.Interval = 1000 / trackBar_FPS.Value;
				label_FPS.Text = "" + FormEffect.mData.mEffectFPS + "fps";
				pictureBox_BackColor.BackColor = FormEffect.mData.mEffectBackColor;
				comboBox_InterpolationMode.SelectedIndex = FormEffect.mData.mEffectInterpolationMode;
				// Raises comboBox_SizeMode_SelectedIndexChanged, which already builds mBackGraphic
				// from the path set just above.
				comboBox_SizeMode.SelectedIndex = FormEffect.mData.mEffectBackSizeMode;
				
				checkBox_DrawDesktop.Checked = FormEffect.mData.mEffectDrawDesktop;
				checkBox_NewBitmap.Checked = FormEffect.mData.mEffectNewBitmap;
				checkBox_AntiAlias.Checked = FormEffect.mData.mEffectTextAntiAlias;
				checkBox_Aero.Checked = FormEffect.mData.mEffectDisableAero;
				
				pictureBox_Color1.BackColor = FormEffect.mData.mEffectGradationColor1;
				pictureBox_Color2.BackColor = FormEffect.mData.mEffectGradationColor2;
				
				textBox_ImagePath.Text = FormEffect.mData.mEffectImagePath;
				
				// The control accepts only 10 to 100 here; a stored ratio outside that throws, and
				// the catch then skips every later step, including building the preview bitmaps.
				numericUpDown.Value = FormEffect.mData.mEffectOutputRatio;

				// Programmatic SelectedIndex does not raise SelectionChangeCommitted, so no group
				// box is shown yet; Load sets the real mode.
				comboBox_Input.SelectedIndex = 0;
				// Raises comboBox_Output_SelectedIndexChanged, which overwrites mOutputW/H with
				// 640 x 480 and sizes the preview; Load then selects the entry matching the saved
				// size.
				comboBox_Output.SelectedIndex = 8;
				
				// Both bitmaps must exist before timerMain, enabled by the designer, runs its
				// first tick, since modes 0 and 1 clone them.
				MakeBackGradation();
				MakeBackGraphic(textBox_Graphic.Text);
				
				checkBox_CapMouse.Checked = FormEffect.mData.mEffectDrawMouse;
			}
			catch( System.Exception ex ){ ClsTool.Error( "FormEffectOption" , "FormEffectOption" , ex.Message ); }
		}
		
		
		
		/// <summary>
		/// Fills the resolution list from the open camera; inIndex below zero selects the default
		/// index reported by GetRaitoList. With no camera or no list the combo is left empty, and
		/// selecting an item raises comboBox_Raito_SelectedIndexChanged, which applies it only once
		/// m_InitFlg is true.
		/// </summary>
		public void InitRaitoList( int inIndex )
		{
			comboBox_Raito.Items.Clear();
			
			if( mVideoCapture == null ) return;
			
			int iDefault = 0;
			
			// The combo keeps the order of this list, so comboBox_Raito.SelectedIndex can later be
			// handed back to GetRaito and SetRaito.
			ArrayList tmpList = mVideoCapture.GetRaitoList( out iDefault );
			if( tmpList == null ) return;
			
			foreach( ST_RAITO tmpData in tmpList )
			{
				comboBox_Raito.Items.Add( "" + tmpData.inWidth + " x " + tmpData.inHeight );
			}
			
			if( comboBox_Raito.Items.Count >= 1 )
			{
				comboBox_Raito.SelectedIndex = ( inIndex < 0 ) ? iDefault : inIndex;
			}
		}
		
		
		
		/// <summary>
		/// Finishes setup once the form loads: lists cameras, restores the saved input mode and
		/// output size, then sets m_InitFlg. iCount counts finished stages and is appended to the
		/// error text, so a failure report shows how far loading got.
		/// </summary>
		private void FormEffectDevice_Load( object sender , EventArgs e )
		{
			int iCount = 0;
			
			try
			{
				// ビデオキャプチャ
				mVideoCapture = new ClsVideoCapture();
				ArrayList tmpList = mVideoCapture.GetCameraList();
				iCount ++;
				
				if( tmpList != null )
				{
					int i = 0;
					foreach( string tmpStr in tmpList )
					{
						comboBox_InputDevice.Items.Add( tmpStr );
						// The saved camera name is selected when found; selecting raises the
						// device handler, which does nothing yet because m_InitFlg is false.
						if( tmpStr == FormEffect.mData.mEffectBackCamera )
						{
							comboBox_InputDevice.SelectedIndex = i;
						}
						i ++;
					}
				}
				iCount ++;
				
				// If the saved camera is gone, the first listed device is used instead.
				if( comboBox_InputDevice.Items.Count >= 1 && comboBox_InputDevice.SelectedIndex < 0 )
				{
					comboBox_InputDevice.SelectedIndex = 0;
				}
				iCount ++;
				
				if( FormEffect.mData.mEffectDrawMode == EN_DARWMODE.GRADATION )
				{
					mSelectIndex = 0;
					
					comboBox_Input.SelectedIndex = 0;
					
					groupBox_Gradation.Visible = true;
					
					mVideoCapture = null;
					mDesktopCapture = null;
				}
				else if( FormEffect.mData.mEffectDrawMode == EN_DARWMODE.GRAPHIC )
				{
					mSelectIndex = 1;
					
					comboBox_Input.SelectedIndex = 1;
					
					groupBox_Graphic.Visible = true;
					
					mVideoCapture = null;
					mDesktopCapture = null;
				}
				else if( FormEffect.mData.mEffectDrawMode == EN_DARWMODE.DESKTOP )
				{
					mSelectIndex = 2;
					
					comboBox_Input.SelectedIndex = 2;
					
					groupBox_Desktop.Visible = true;
					
					mVideoCapture = null;
					// Desktop mode starts capturing now with the current FPS and rectangle, so the
					// preview shows the desktop from the first tick.
					mDesktopCapture = new ClsDesktopCapture();
					
					mDesktopCapture.SetFPS( trackBar_FPS.Value );
					
					mDesktopCapture.SetPosAndSize( mDesktopCutPos , mDesktopCutSize );
					
					mDesktopCapture.Start();
				}
				else
				{
					mSelectIndex = 3;
					
					comboBox_Input.SelectedIndex = 3;
					
					groupBox_Camera.Visible = true;
					
					// Camera mode (any value other than the three above) opens the saved device at
					// the saved width and height.
					mVideoCapture.InitCamera( FormEffect.mData.mEffectBackCamera ,
					                          FormEffect.mData.mEffectCameraWidth , FormEffect.mData.mEffectCameraHeight );
					
					InitRaitoList( -1 );
					
					mDesktopCapture = null;
				}
				
				// Maps the saved size to its combo entry; this table, the combo items and the
				// switch in comboBox_Output_SelectedIndexChanged must list the same sizes in the
				// same order. An unknown size falls back to entry 8, 640 x 480.
				if( FormEffect.mData.mEffectOutputWidth == 160 &&
				    FormEffect.mData.mEffectOutputHeight == 120 ) comboBox_Output.SelectedIndex = 0;
				else if( FormEffect.mData.mEffectOutputWidth == 320 &&
				    FormEffect.mData.mEffectOutputHeight == 240 ) comboBox_Output.SelectedIndex = 1;
				else if( FormEffect.mData.mEffectOutputWidth == 480 &&
				    FormEffect.mData.mEffectOutputHeight == 270 ) comboBox_Output.SelectedIndex = 2;
				else if( FormEffect.mData.mEffectOutputWidth == 480 &&
				    FormEffect.mData.mEffectOutputHeight == 360 ) comboBox_Output.SelectedIndex = 3;
				else if( FormEffect.mData.mEffectOutputWidth == 512 &&
				    FormEffect.mData.mEffectOutputHeight == 288 ) comboBox_Output.SelectedIndex = 4;
				else if( FormEffect.mData.mEffectOutputWidth == 512 &&
				    FormEffect.mData.mEffectOutputHeight == 384 ) comboBox_Output.SelectedIndex = 5;
				else if( FormEffect.mData.mEffectOutputWidth == 608 &&
				    FormEffect.mData.mEffectOutputHeight == 342 ) comboBox_Output.SelectedIndex = 6;
				else if( FormEffect.mData.mEffectOutputWidth == 640 &&
				    FormEffect.mData.mEffectOutputHeight == 360 ) comboBox_Output.SelectedIndex = 7;
				else if( FormEffect.mData.mEffectOutputWidth == 640 &&
				    FormEffect.mData.mEffectOutputHeight == 480 ) comboBox_Output.SelectedIndex = 8;
				else if( FormEffect.mData.mEffectOutputWidth == 800 &&
				    FormEffect.mData.mEffectOutputHeight == 450 ) comboBox_Output.SelectedIndex = 9;
				else if( FormEffect.mData.mEffectOutputWidth == 800 &&
				    FormEffect.mData.mEffectOutputHeight == 600 ) comboBox_Output.SelectedIndex = 10;
				else if( FormEffect.mData.mEffectOutputWidth == 810 &&
				    FormEffect.mData.mEffectOutputHeight == 456 ) comboBox_Output.SelectedIndex = 11;
				else comboBox_Output.SelectedIndex = 8;
				iCount ++;
				
				m_InitFlg = true;
			}
			catch( System.Exception ex )
			{
				ClsTool.Error( "FormEffectOption" , "FormEffectDevice_Load" ,
									ex.Message + Environment.NewLine + iCount );
			}
		}
		
		/// <summary>
		/// Releases whichever capture is still open so desktop capture and the camera stop with the
		/// form.
		/// </summary>
		private void FormEffectOption_FormClosed( object sender , FormClosedEventArgs e )
		{
			if( mDesktopCapture != null )
			{
				mDesktopCapture.Dispose();
				mDesktopCapture = null;
			}
			
			if( mVideoCapture != null )
			{
				mVideoCapture.ExitCamera();
				mVideoCapture = null;
			}
		}
		
		/// <summary>
		/// Scales a source of inW x inH so it fills the fit area and crops the overflow, centring
		/// it with a negative offset. A source at least 4:3 wide is scaled to the fit height,
		/// otherwise to the fit width. Example 1920 x 1080 into 640 x 480: rate 480 / 1080 gives
		/// 853 x 480, iW becomes 640 and iX = 320 - 426 = -106, so the result is (-106, 0, 853,
		/// 480).
		/// </summary>
		public static void ZoomSetupImage( int inW , int inH , int inFitW , int inFitH ,
		                                     out Rectangle stRect )
		{
			double dbRate = 0.0;
			// Integer division truncates before multiplying, e.g. 1001 / 4 * 3 is 750, not 750.75.
			if( inW / 4 * 3 >= inH )
			{
				dbRate = (double)inFitH / inH;
				inW = (int)( inW * dbRate );
				inH = (int)( inH * dbRate );
			}
			else
			{
				dbRate = (double)inFitW / inW;
				inW = (int)( inW * dbRate );
				inH = (int)( inH * dbRate );
			}
			
			int iX = 0;
			int iY = 0;
			int iW = inW;
			int iH = inH;
			if( iW / 4 * 3 > iH )
			{
				iW = iH / 3 * 4;
				iX = iW / 2 - inW / 2;
			}
			else if( iW / 4 * 3 < iH )
			{
				iH = iW / 4 * 3;
				iY = iH / 2 - inH / 2;
			}
			
			stRect = new Rectangle( iX , iY , inW , inH );
		}
		
		/// <summary>
		/// Fits a source of inW x inH inside the fit area and centres it, leaving margins for the
		/// caller's background colour. A fit area wider than 3:2 uses a 16:9 frame, otherwise a 4:3
		/// one. Example 800 x 600 into 640 x 360: the 16:9 branch scales by 360 / 600 to 480 x 360,
		/// W becomes 640 and X = 320 - 240 = 80, giving (80, 0, 480, 360).
		/// </summary>
		public static void AspectSetupImage( int inW , int inH , int inFitW , int inFitH ,
		                                     out Rectangle stRect )
		{
			int X = 0;
			int Y = 0;
			
			bool bWideFlg = ( ( (double)inFitW / inFitH ) > 3.0 / 2.0 );
			
			if( bWideFlg )
			{
				double dbRate = 0.0;
				if( ( inW / 16 * 9 ) < inH )
				{
					dbRate = (double)inFitH / inH;
					inW = (int)( inW * dbRate );
					inH = (int)( inH * dbRate );
				}
				else
				{
					dbRate = (double)inFitW / inW;
					inW = (int)( inW * dbRate );
					inH = (int)( inH * dbRate );
				}
				
				int W = inW;
				int H = inH;
				if( ( W / 16 * 9 ) < H )
				{
					W = H / 9 * 16;
					X = W / 2 - inW / 2;
				}
				else if( ( W / 16 * 9 ) > H )
				{
					H = W / 16 * 9;
					Y = H / 2 - inH / 2;
				}
			}
			else
			{
				double dbRate = 0.0;
				// 4:3 frame example 1920 x 1080 into 384 x 288: 1440 is not below 1080, so it
				// scales by width to 384 x 216, H becomes 288 and Y = 144 - 108 = 36, giving (0,
				// 36, 384, 216).
				if( ( inW / 4 * 3 ) < inH )
				{
					dbRate = (double)inFitH / inH;
					inW = (int)( inW * dbRate );
					inH = (int)( inH * dbRate );
				}
				else
				{
					dbRate = (double)inFitW / inW;
					inW = (int)( inW * dbRate );
					inH = (int)( inH * dbRate );
				}
				
				int W = inW;
				int H = inH;
				if( ( W / 4 * 3 ) < H )
				{
					W = H / 3 * 4;
					X = W / 2 - inW / 2;
				}
				else if( ( W / 4 * 3 ) > H )
				{
					H = W / 4 * 3;
					Y = H / 2 - inH / 2;
				}
			}
			
			stRect = new Rectangle( X , Y , inW , inH );
		}
		
		
		
		
		/// <summary>
		/// Must run after any change to mDesktopX..mDesktopH, since capture and preview read only
		/// mDesktopCutPos and mDesktopCutSize.
		/// </summary>
		private void AspectSetupDesktop()
		{
			mDesktopCutPos = new Point( mDesktopX , mDesktopY );
			mDesktopCutSize = new Size( mDesktopW , mDesktopH );
		}
		
		
		
		private void button_Desktop_Click( object sender, EventArgs e )
		{
			// The picker starts from the current rectangle; its result is taken only on OK and
			// skips the 252 and 189 minimums the Leave handlers apply.
			FormEffectSetting tmpOption = new FormEffectSetting( mDesktopX , mDesktopY ,
			                                          mDesktopW , mDesktopH );
			tmpOption.TopMost = this.TopMost;
			
			DialogResult dr = tmpOption.ShowDialog();
			if( dr == DialogResult.OK )
			{
				textBox_X.Text = "" + tmpOption.mX;
				textBox_Y.Text = "" + tmpOption.mY;
				textBox_W.Text = "" + tmpOption.mW;
				textBox_H.Text = "" + tmpOption.mH;
				mDesktopX = tmpOption.mX;
				mDesktopY = tmpOption.mY;
				mDesktopW = tmpOption.mW;
				mDesktopH = tmpOption.mH;
				
				AspectSetupDesktop();
			}
			
			tmpOption.Dispose();
			tmpOption = null;
		}
		
		
		/// <summary>
		/// Runs only for a user choice in comboBox_Input. It switches the visible group box and the
		/// preview source at once, then, once setup is done, opens the capture for the new mode and
		/// releases the one no longer used.
		/// </summary>
		private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			mSelectIndex = comboBox_Input.SelectedIndex;
			
			groupBox_Gradation.Visible = false;
			groupBox_Graphic.Visible = false;
			groupBox_Desktop.Visible = false;
			groupBox_Camera.Visible = false;
			
			switch( comboBox_Input.SelectedIndex )
			{
				case 0 :
					groupBox_Gradation.Visible = true;
					break;
				case 1 :
					groupBox_Graphic.Visible = true;
					break;
				case 2 :
					groupBox_Desktop.Visible = true;
					break;
				case 3 :
					groupBox_Camera.Visible = true;
					break;
			}
			
			// The red notice shows only in desktop mode when drawing to the desktop is off.
			label_Info2.Visible = ( comboBox_Input.SelectedIndex == 2 && !checkBox_DrawDesktop.Checked );
			
			// 準備段階では終了
			if( !m_InitFlg ) return;
			
			try
			{
				FormEffect.ChangeCursor();
				
				// Releasing before opening means a desktop capture and a camera are not kept open
				// together by this handler.
				if( comboBox_Input.SelectedIndex != 2 && mDesktopCapture != null )
				{
					mDesktopCapture.Dispose();
					mDesktopCapture = null;
				}
				if( comboBox_Input.SelectedIndex != 3 && mVideoCapture != null )
				{
					mVideoCapture.ExitCamera();
					mVideoCapture = null;
				}
				
				if( comboBox_Input.SelectedIndex == 2 )
				{
					if( mDesktopCapture == null )
					{
						mDesktopCapture = new ClsDesktopCapture();
						
						mDesktopCapture.SetFPS( trackBar_FPS.Value );
						
						mDesktopCapture.SetPosAndSize( mDesktopCutPos , mDesktopCutSize );
						
						mDesktopCapture.Start();
					}
					
				}
				else if( comboBox_Input.SelectedIndex == 3 )
				{
					if( mVideoCapture == null )
					{
						mVideoCapture = new ClsVideoCapture();
						
						// The camera is opened from the device combo, not the saved name, so a
						// device picked while another mode was active is used.
						mVideoCapture.InitCamera( comboBox_InputDevice.Text , 
						                          FormEffect.mData.mEffectCameraWidth , FormEffect.mData.mEffectCameraHeight );
						
						InitRaitoList( -1 );
					}
				}
				
				// Resets the checkbox to the saved setting, so an unsaved tick on it is lost when
				// the mode changes.
				checkBox_DrawDesktop.Checked = FormEffect.mData.mEffectDrawDesktop;
			}
			catch( System.Exception ex )
			{ ClsTool.Error( "FormEffectOption" , "radioButton_CheckedChanged" , ex.Message ); }
			finally { FormEffect.ChangeCursorPutItBack(); }
		}
		
		/// <summary>
		/// Turns the combo entry into output pixels and resizes the preview; the default case
		/// covers index -1. Example entry 8 at 60 %: 640 x 480 becomes a 384 x 288 preview.
		/// </summary>
		private void comboBox_Output_SelectedIndexChanged(object sender, EventArgs e)
		{
			int iIndex = comboBox_Output.SelectedIndex;
			
			switch( iIndex )
			{
				case 0:
					mOutputW = 160;
					mOutputH = 120;
					break;
				case 1:
					mOutputW = 320;
					mOutputH = 240;
					break;
				case 2:
					mOutputW = 480;
					mOutputH = 270;
					break;
				case 3:
					mOutputW = 480;
					mOutputH = 360;
					break;
				case 4:
					mOutputW = 512;
					mOutputH = 288;
					break;
				case 5:
					mOutputW = 512;
					mOutputH = 384;
					break;
				case 6:
					mOutputW = 608;
					mOutputH = 342;
					break;
				case 7:
					mOutputW = 640;
					mOutputH = 360;
					break;
				case 8:
					mOutputW = 640;
					mOutputH = 480;
					break;
				case 9:
					mOutputW = 800;
					mOutputH = 450;
					break;
				case 10:
					mOutputW = 800;
					mOutputH = 600;
					break;
				case 11:
					mOutputW = 810;
					mOutputH = 456;
					break;
				default:
					mOutputW = 640;
					mOutputH = 480;
					break;
			}
			
			double d = (double)numericUpDown.Value / 100.0;
			pictureBox_Back.Width = (int)( mOutputW * d );
			pictureBox_Back.Height = (int)( mOutputH * d );
		}
		/// <summary>
		/// Same scaling as the output handler, kept separate because only the percent changed; 10 %
		/// of 160 x 120 gives a 16 x 12 preview.
		/// </summary>
		private void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			double d = (double)numericUpDown.Value / 100.0;
			pictureBox_Back.Width = (int)( mOutputW * d );
			pictureBox_Back.Height = (int)( mOutputH * d );
		}
		/// <summary>
		/// Turns full-width digits and the full-width period into ASCII so Convert.ToInt32 accepts
		/// Japanese IME input; every other character passes through unchanged, e.g. "１２３" becomes
		/// "123".
		/// </summary>
		public static string CngTextReplace( string clText )
		{
			clText = clText.Replace( "０" , "0" );
			clText = clText.Replace( "１" , "1" );
			clText = clText.Replace( "２" , "2" );
			clText = clText.Replace( "３" , "3" );
			clText = clText.Replace( "４" , "4" );
			clText = clText.Replace( "５" , "5" );
			clText = clText.Replace( "６" , "6" );
			clText = clText.Replace( "７" , "7" );
			clText = clText.Replace( "８" , "8" );
			clText = clText.Replace( "９" , "9" );
			
			clText = clText.Replace( "．" , "." );
			
			return clText;
		}
		
		/// <summary>
		/// On a parse error the warning is shown and mDesktopX keeps its old value while the box
		/// keeps the text the user typed.
		/// </summary>
		private void textBox_X_Leave( object sender, EventArgs e )
		{
			try
			{
				textBox_X.Text = CngTextReplace( textBox_X.Text );
				mDesktopX = Convert.ToInt32( textBox_X.Text );
				
				AspectSetupDesktop();
			}
			catch( System.Exception ex )
			{
				ClsTool.Warning( ex.Message + Environment.NewLine +
				                              "数字以外の文字が使用されている可能性があります" );
			}
		}
		
		private void textBox_Y_Leave( object sender, EventArgs e )
		{
			try
			{
				textBox_Y.Text = CngTextReplace( textBox_Y.Text );
				mDesktopY = Convert.ToInt32( textBox_Y.Text );
				
				AspectSetupDesktop();
			}
			catch( System.Exception ex )
			{
				ClsTool.Warning( ex.Message + Environment.NewLine +
				                              "数字以外の文字が使用されている可能性があります" );
			}
		}
		
		private void textBox_W_Leave( object sender, EventArgs e )
		{
			try
			{
				// Full-width digits are replaced before parsing; unparsable text resets to 640.
				// Values up to 252 are raised to 252.
				int m = Convert.ToInt32( CngTextReplace( textBox_W.Text ) );
				// The check parses the text, but the clamped text is what is parsed again and
				// stored below.
				if( m <= 252 )
				{
					textBox_W.Text = "" + 252;
				}
				
				textBox_W.Text = CngTextReplace( textBox_W.Text );
				mDesktopW = Convert.ToInt32( textBox_W.Text );
				
				AspectSetupDesktop();
			}
			catch( System.Exception ex )
			{
				ClsTool.Warning( ex.Message + Environment.NewLine +
				                              "数字以外の文字が使用されている可能性があります" );
				// Only the text is reset; mDesktopW keeps its last parsed value until the box is
				// left again.
				textBox_W.Text = "" + 640;
			}
		}
		
		private void textBox_H_Leave( object sender, EventArgs e )
		{
			try
			{
				// Same flow as the width handler with a 189 minimum; failure resets the text to
				// 480 without touching mDesktopH.
				int m = Convert.ToInt32( CngTextReplace( textBox_H.Text ) );
				if( m <= 189 )
				{
					textBox_H.Text = "" + 189;
				}
				
				textBox_H.Text = CngTextReplace( textBox_H.Text );
				mDesktopH = Convert.ToInt32( textBox_H.Text );
				
				AspectSetupDesktop();
			}
			catch( System.Exception ex )
			{
				ClsTool.Warning( ex.Message + Environment.NewLine +
				                              "数字以外の文字が使用されている可能性があります" );
				textBox_H.Text = "" + 480;
			}
		}
		
		/// <summary>
		/// Copies every control into FormEffect.mData and closes with OK; nothing reaches mData
		/// before this point.
		/// </summary>
		private void button_OK_Click(object sender, EventArgs e)
		{
			FormEffect.mData.mEffectDrawMouse = checkBox_CapMouse.Checked;
			FormEffect.mData.mEffectDrawDesktop = checkBox_DrawDesktop.Checked;
			FormEffect.mData.mEffectNewBitmap = checkBox_NewBitmap.Checked;
			FormEffect.mData.mEffectTextAntiAlias = checkBox_AntiAlias.Checked;
			FormEffect.mData.mEffectDisableAero = checkBox_Aero.Checked;
			
			// The mode index is mapped back in the same order as comboBox_Input items; anything
			// but 0 to 2 is stored as camera.
			switch( comboBox_Input.SelectedIndex )
			{
				case 0 : FormEffect.mData.mEffectDrawMode = EN_DARWMODE.GRADATION; break;
				case 1 : FormEffect.mData.mEffectDrawMode = EN_DARWMODE.GRAPHIC; break;
				case 2 : FormEffect.mData.mEffectDrawMode = EN_DARWMODE.DESKTOP; break;
				default : FormEffect.mData.mEffectDrawMode = EN_DARWMODE.CAMERA; break;
			}
			
			FormEffect.mData.mEffectBackGraphic = textBox_Graphic.Text;
			// The camera name is saved from the combo in every mode, so it is remembered even when
			// another source is chosen.
			FormEffect.mData.mEffectBackCamera = comboBox_InputDevice.Text;
			
			FormEffect.mData.mEffectFPS = trackBar_FPS.Value;
			
			FormEffect.mData.mEffectBackSizeMode = comboBox_SizeMode.SelectedIndex;
			FormEffect.mData.mEffectBackColor = pictureBox_BackColor.BackColor;
			
			FormEffect.mData.mEffectInterpolationMode = comboBox_InterpolationMode.SelectedIndex;
			
			// Gradation colours are stored only in gradation mode and camera size only in camera
			// mode; switching modes keeps the others' saved values.
			if( comboBox_Input.SelectedIndex == 0 )
			{
				FormEffect.mData.mEffectGradationColor1 = pictureBox_Color1.BackColor;
				FormEffect.mData.mEffectGradationColor2 = pictureBox_Color2.BackColor;
			}
			else if( comboBox_Input.SelectedIndex == 3 )
			{
				int iW = 0;
				int iH = 0;
				// The resolution index is read back from the open camera, in the list order built
				// by InitRaitoList.
				mVideoCapture.GetRaito( comboBox_Raito.SelectedIndex , out iW , out iH );
				
				FormEffect.mData.mEffectCameraWidth = iW;
				FormEffect.mData.mEffectCameraHeight = iH;
			}
			
			FormEffect.mData.mEffectImagePath = textBox_ImagePath.Text;
			// The text boxes are parsed again here; X or Y text that failed in its Leave handler
			// keeps the last value that was read.
			FormEffect.mData.mEffectX = ClsTool.ConvertToInt32( textBox_X.Text , mDesktopX );
			FormEffect.mData.mEffectY = ClsTool.ConvertToInt32( textBox_Y.Text , mDesktopY );
			// Width and height are parsed with plain Convert.ToInt32, which throws on text that
			// does not parse.
			FormEffect.mData.mEffectW = Convert.ToInt32( textBox_W.Text );
			FormEffect.mData.mEffectH = Convert.ToInt32( textBox_H.Text );
			FormEffect.mData.mEffectOutputWidth = mOutputW;
			FormEffect.mData.mEffectOutputHeight = mOutputH;
			FormEffect.mData.mEffectOutputRatio = (int)numericUpDown.Value;
			
			DialogResult = DialogResult.OK;
			Close();
		}
		
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// A user device change closes the current camera, opens the new one at the saved size and
		/// rebuilds the resolution list with its default.
		/// </summary>
		private void comboBox_InputDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 準備段階では終了
			if( !m_InitFlg ) return;
			
			try
			{
				FormEffect.ChangeCursor();
				
				if( mVideoCapture != null )
				{
					mVideoCapture.ExitCamera();
					mVideoCapture = null;
				}
				
				mVideoCapture = new ClsVideoCapture();
				mVideoCapture.InitCamera( comboBox_InputDevice.Text , FormEffect.mData.mEffectCameraWidth , FormEffect.mData.mEffectCameraHeight );
				
				InitRaitoList( -1 );
			}
			catch( System.Exception ex )
			{ ClsTool.Error( "FormEffectOption" , "comboBox_InputDevice_SelectedIndexChanged" , ex.Message ); }
			finally { FormEffect.ChangeCursorPutItBack(); }
		}
		
		/// <summary>
		/// Applies the chosen resolution to the open camera; a cleared list (index -1) is ignored.
		/// </summary>
		private void comboBox_Raito_SelectedIndexChanged( object sender, EventArgs e )
		{
			// 準備段階では終了
			if( !m_InitFlg ) return;
			
			int iIndex = comboBox_Raito.SelectedIndex;
			if( iIndex < 0 ) return;
			
			try
			{
				FormEffect.ChangeCursor();
				
				if( mVideoCapture != null )
				{
					mVideoCapture.SetRaito( iIndex );
				}
			}
			catch( System.Exception ex )
			{ ClsTool.Error( "FormEffectOption" , "comboBox_Raito_SelectedIndexChanged" , ex.Message ); }
			finally { FormEffect.ChangeCursorPutItBack(); }
		}
		
		/// <summary>
		/// Redraws the preview on each tick. The interval is 1000 / FPS of the slider, from the
		/// saved FPS at load on.
		/// </summary>
		private void timerMain_Tick( object sender, EventArgs e )
		{
			int iW = pictureBox_Back.Width;
			int iH = pictureBox_Back.Height;
			Rectangle stRectangle = default( Rectangle );
			
			// Each branch makes the bitmap; with no camera open it is an empty one.
			Bitmap tmpBitmap = null;
			
			if( mSelectIndex == 0 )
			{
				// The stored bitmaps are cloned because tmpBitmap is disposed at the end of every
				// tick.
				tmpBitmap = mBackGradation.Clone() as Bitmap;
				stRectangle = new Rectangle( 0 , 0 , iW , iH );
			}
			else if( mSelectIndex == 1 )
			{
				tmpBitmap = mBackGraphic.Clone() as Bitmap;
				stRectangle = new Rectangle( 0 , 0 , iW , iH );
			}
			else if( mSelectIndex == 2 )
			{
				if( mDesktopCapture == null ) tmpBitmap = new Bitmap( mDesktopCutSize.Width , mDesktopCutSize.Height );
				else
				{
					// The rectangle is pushed every tick so edits in the X/Y/W/H boxes take effect
					// without restarting the capture.
					mDesktopCapture.SetPosAndSize( mDesktopCutPos , mDesktopCutSize );
					tmpBitmap = mDesktopCapture.GetBitmap();
				}
				
				// The desktop cut is fitted with its own size, so for a 640 x 480 cut in a 384 x
				// 288 preview the 4:3 branch gives (0, 0, 384, 288).
				AspectSetupImage( mDesktopCutSize.Width , mDesktopCutSize.Height , iW , iH ,
				                                out stRectangle );
			}
			else
			{
				if( mVideoCapture != null ) tmpBitmap = mVideoCapture.CaptureCamera();
				else tmpBitmap = new Bitmap( iW , iH );
				
				stRectangle = new Rectangle( 0 , 0 , iW , iH );
			}
			
			// A new frame is built each tick; the old image is disposed only after the new one
			// replaces it in the picture box.
			Bitmap gsc = new Bitmap( iW , iH );
			
			using( Graphics g = Graphics.FromImage( gsc ) )
			{
				ClsTool.DrawClear( g , pictureBox_BackColor.BackColor );
				
				ClsTool.DrawImage( g , tmpBitmap , stRectangle );
			}
			
			if( pictureBox_Back.Image != null )
			{
				pictureBox_Back.Image.Dispose();
			}
			pictureBox_Back.Image = gsc;
			
			// Every branch leaves a bitmap owned by this method, including the camera frame, so it
			// is released here.
			tmpBitmap.Dispose();
			tmpBitmap = null;
		}

		
		
		/// <summary>
		/// Rebuilds the 640 x 480 gradation cache, running top to bottom from Color1 to Color2; the
		/// old bitmap is disposed first.
		/// </summary>
		private void MakeBackGradation()
		{
			if( mBackGradation != null )
			{
				mBackGradation.Dispose();
				mBackGradation = null;
			}
			mBackGradation = new Bitmap( 640 , 480 , PixelFormat.Format24bppRgb );

			using( Graphics g = Graphics.FromImage( mBackGradation ) )
			{
				ClsTool.DrawInit( g );
				
				LinearGradientBrush Br = new LinearGradientBrush( g.VisibleClipBounds , pictureBox_Color1.BackColor , pictureBox_Color2.BackColor ,
				                                                  LinearGradientMode.Vertical );
				
				g.FillRectangle( Br , g.VisibleClipBounds );
	
				Br.Dispose();
				g.Dispose();
			}
		}
		
		/// <summary>
		/// Rebuilds the 640 x 480 still-image cache from the file, or from a blank 640 x 480 bitmap
		/// if the path does not exist. The image is drawn over the background colour using the size
		/// mode: 0 fit with margins, 1 stretch, 2 fill and crop; with no size mode selected only
		/// the background is drawn.
		/// </summary>
		private void MakeBackGraphic( string clPath )
		{
			Bitmap tmpBitmap = null;
			
			if( System.IO.File.Exists( clPath ) )
			{
				tmpBitmap = ClsTool.BitmapFromPath( clPath );
			}
			else
			{
				tmpBitmap = new Bitmap( 640 , 480 , PixelFormat.Format24bppRgb );
			}
			
			if( mBackGraphic != null )
			{
				mBackGraphic.Dispose();
				mBackGraphic = null;
			}
			mBackGraphic = new Bitmap( 640 , 480 , PixelFormat.Format24bppRgb );

			using( Graphics g = Graphics.FromImage( mBackGraphic ) )
			{
				ClsTool.DrawInit( g );
				ClsTool.DrawClear( g , pictureBox_BackColor.BackColor );
				
				Rectangle r;
				switch( comboBox_SizeMode.SelectedIndex )
				{
					case 0 :
						AspectSetupImage( tmpBitmap.Width , tmpBitmap.Height , 640 , 480 , out r );
						ClsTool.DrawImage( g , tmpBitmap , r );
						break;
					case 1 :
						ClsTool.DrawImage( g , tmpBitmap , new Rectangle( 0 , 0 , 640 , 480 ) );
						break;
					case 2 :
						ZoomSetupImage( tmpBitmap.Width , tmpBitmap.Height , 640 , 480 , out r );
						ClsTool.DrawImage( g , tmpBitmap , r );
						break;
				}
			}
			tmpBitmap.Dispose();
		}

		/// <summary>
		/// Opens the picker in the current image's folder, or in the assembly folder with back.png,
		/// and rebuilds the preview only on OK.
		/// </summary>
		private void button_Graphic_Click(object sender, EventArgs e)
		{
			string clPath = "";
			string clName = "";
			if( System.IO.File.Exists( textBox_Graphic.Text ) )
			{
				clPath = System.IO.Path.GetDirectoryName( textBox_Graphic.Text );
				clName = System.IO.Path.GetFileName( textBox_Graphic.Text );
			}
			else
			{
				clPath = FormEffect.GetAssemblyPath();
				clName = "back.png";
			}
			
			// ファイルの指定
			System.Windows.Forms.OpenFileDialog FileDialog = new System.Windows.Forms.OpenFileDialog();
			FileDialog.FileName = clName;
			FileDialog.InitialDirectory = clPath;
			FileDialog.Filter = "bmpファイル(*.bmp)|*.bmp|pngファイル(*.png)|*.png|jpgファイル(*.jpg)|*.jpg|すべてのファイル(*.*)|*.*";
			FileDialog.FilterIndex = 1;
			FileDialog.Title = "背景の画像ファイルを選択してください";
			FileDialog.RestoreDirectory = true;
			if ( FileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
				textBox_Graphic.Text = FileDialog.FileName;
				MakeBackGraphic( FileDialog.FileName );
			}
		}
		
		/// <summary>
		/// The slider minimum of 1 keeps the division from reaching zero; 60 fps gives a 16 ms
		/// interval. The desktop capture rate follows the slider at once.
		/// </summary>
		private void trackBar_FPS_Scroll( object sender, EventArgs e )
		{
			timerMain.Interval = 1000 / trackBar_FPS.Value;
			label_FPS.Text = "" + trackBar_FPS.Value + "fps";
			
			if( mDesktopCapture != null )
			{
				mDesktopCapture.SetFPS( trackBar_FPS.Value );
			}
		}
		
		/// <summary>
		/// The dialog result is not checked; on cancel Color still holds the value set above, so
		/// the background stays. The still image is rebuilt because its margins use this colour.
		/// </summary>
		private void pictureBox_BackColor_Click(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			cd.Color = pictureBox_BackColor.BackColor;

			cd.ShowDialog();
			
			pictureBox_BackColor.BackColor = cd.Color;
			
			MakeBackGraphic( textBox_Graphic.Text );
			
			cd = null;
		}
		
		private void comboBox_SizeMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			MakeBackGraphic( textBox_Graphic.Text );
		}

		/// <summary>
		/// Only an OK result changes the colour and rebuilds the gradation cache.
		/// </summary>
		private void pictureBox_Color1_Click(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			DialogResult dr = cd.ShowDialog();
			
			if( dr != DialogResult.OK ) return;
			
			pictureBox_Color1.BackColor = cd.Color;
			MakeBackGradation();
		}

		private void pictureBox_Color2_Click(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			DialogResult dr = cd.ShowDialog();
			
			if( dr != DialogResult.OK ) return;
			
			pictureBox_Color2.BackColor = cd.Color;
			MakeBackGradation();
		}

		/// <summary>
		/// The form's AllowDrop is true; only file drops are accepted, and any other data shows the
		/// no-drop cursor.
		/// </summary>
		private void FormEffectOption_DragEnter( object sender, DragEventArgs e )
		{
			if( e.Data.GetDataPresent( DataFormats.FileDrop ) )
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Only the first dropped file is used; the drop works whatever input mode is selected.
		/// </summary>
		private void FormEffectOption_DragDrop( object sender, DragEventArgs e )
		{
			if( !e.Data.GetDataPresent( DataFormats.FileDrop ) ) return;
			
			string[] fileNames = e.Data.GetData( DataFormats.FileDrop ) as string[];
			if( fileNames == null || fileNames.Length == 0 ) return;
			
			string clFile = fileNames[0];
			
			// A dropped file sets the path text and rebuilds the preview, as the browse button does.
			textBox_Graphic.Text = clFile;
			MakeBackGraphic( clFile );
		}

		/// <summary>
		/// Uses mSelectIndex, which equals the combo index after a committed selection.
		/// </summary>
		private void checkBox_DrawDesktop_CheckedChanged(object sender, EventArgs e)
		{
			label_Info2.Visible = ( mSelectIndex == 2 && !checkBox_DrawDesktop.Checked );
		}

		private void pictureBox_HelpGradation_Click(object sender, EventArgs e)
		{
			FormSystemHelp001 tmpForm = new FormSystemHelp001();
			tmpForm.ShowDialog();
			
			tmpForm.Dispose();
			tmpForm = null;
		}

		private void pictureBox_HelpGraphic_Click(object sender, EventArgs e)
		{
			FormSystemHelp001 tmpForm = new FormSystemHelp001();
			tmpForm.ShowDialog();
			
			tmpForm.Dispose();
			tmpForm = null;
		}

		private void pictureBox_HelpDesktop_Click(object sender, EventArgs e)
		{
			FormSystemHelp002 tmpForm = new FormSystemHelp002( FormSystemHelp002.EN_HELP.HELP001 );
			tmpForm.ShowDialog();
			
			tmpForm.Dispose();
			tmpForm = null;
		}

		private void pictureBox_HelpCamera_Click(object sender, EventArgs e)
		{
			FormSystemHelp001 tmpForm = new FormSystemHelp001();
			tmpForm.ShowDialog();
			
			tmpForm.Dispose();
			tmpForm = null;
		}

		/// <summary>
		/// The WPF window's rectangle is copied without checking how it closed and without the 252
		/// and 189 minimums of the Leave handlers.
		/// </summary>
		private void button_DragAndDrop_MouseDown(object sender, MouseEventArgs e)
		{
			WPFDandDFullWindow tmpWPF = new WPFDandDFullWindow();
			tmpWPF.ShowDialog();
			
			textBox_X.Text = tmpWPF.mX.ToString();
			textBox_Y.Text = tmpWPF.mY.ToString();
			textBox_W.Text = tmpWPF.mW.ToString();
			textBox_H.Text = tmpWPF.mH.ToString();
			
			mDesktopX = tmpWPF.mX;
			mDesktopY = tmpWPF.mY;
			mDesktopW = tmpWPF.mW;
			mDesktopH = tmpWPF.mH;
			
			AspectSetupDesktop();
			
			tmpWPF = null;
		}

		/// <summary>
		/// Process.Start on the settings path lets the shell open it, so a folder opens in
		/// Explorer.
		/// </summary>
		private void button_DataOpen_Click(object sender, EventArgs e)
		{
			string strPath = FormEffect.GetIniPath();
			System.Diagnostics.Process.Start( strPath );
		}

		/// <summary>
		/// The picker starts at the settings path; the chosen folder only fills the text box and is
		/// saved by 適用.
		/// </summary>
		private void button_ImagePath_Click( object sender, EventArgs e )
		{
			System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();

			folderBrowserDialog1.Description = "ユーザーイメージのフォルダを指定してください";

			folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;

			folderBrowserDialog1.SelectedPath = FormEffect.GetIniPath();
		
			folderBrowserDialog1.ShowNewFolderButton = true;

			if ( folderBrowserDialog1.ShowDialog(this) == DialogResult.OK )
			{
				this.textBox_ImagePath.Text = folderBrowserDialog1.SelectedPath;
			}
		}
		
		/// <summary>
		/// With MultiSelect off, the delete button is enabled only while one row is selected, and
		/// that row is copied into the edit boxes.
		/// </summary>
		private void listView_Table_SelectedIndexChanged( object sender , EventArgs e )
		{
			button_DelTable.Enabled = ( listView_Table.SelectedIndices.Count == 1 );
			
			if( listView_Table.SelectedIndices.Count != 1 ) return;
			int i = listView_Table.SelectedIndices[0];
			
			textBox_TableKey.Text = listView_Table.Items[i].SubItems[0].Text;
			textBox_TableValue.Text = listView_Table.Items[i].SubItems[1].Text;
		}
		
		/// <summary>
		/// Rebuilds every row from ClsVariableTable keys; clearing the list also drops any
		/// selection.
		/// </summary>
		private void RefreshTable()
		{
			ArrayList tmpList = ClsVariableTable.GetAllKey();
			
			listView_Table.Items.Clear();
			
			for( int i = 0 ; i < tmpList.Count ; i ++ )
			{
				string strKey = tmpList[i] as string;
				string strValue = ClsVariableTable.GetValue( strKey );
				
				string [] items = { strKey , strValue };
				listView_Table.Items.Add( new ListViewItem( items ) );
			}
		}
		
		/// <summary>
		/// Deletes from the store first, then removes the row directly, so no full refresh is
		/// needed.
		/// </summary>
		private void button_DelTable_Click(object sender, EventArgs e)
		{
			if( listView_Table.SelectedIndices.Count != 1 ) return;
			int i = listView_Table.SelectedIndices[0];
			
			string str = listView_Table.Items[i].SubItems[0].Text;
			
			ClsVariableTable.DelValue( str );
			
			listView_Table.Items.RemoveAt( i );
		}
		
		private void button_AddTable_Click(object sender, EventArgs e)
		{
			// Key and value pass through CngKey and CngValue before storing; SetValue returns null
			// on success or a message to show.
			string ck = ClsVariableTable.CngKey( textBox_TableKey.Text );
			string cv = ClsVariableTable.CngValue( textBox_TableValue.Text );
			
			string str = ClsVariableTable.SetValue( ck , cv );
			if( str != null )
			{
				MessageBox.Show( str , "エラー" , MessageBoxButtons.OK , MessageBoxIcon.Error );
				return;
			}
			
			RefreshTable();
		}
		
		/// <summary>
		/// Add is enabled only when both key and value are non-empty.
		/// </summary>
		private void TextChange()
		{
			int iCount = 0;
			
			if( !string.IsNullOrEmpty( textBox_TableKey.Text ) ) iCount ++;
			if( !string.IsNullOrEmpty( textBox_TableValue.Text ) ) iCount ++;
			
			button_AddTable.Enabled = ( iCount == 2 );
		}
		
		private void textBox_TableKey_TextChanged(object sender, EventArgs e)
		{
			TextChange();
		}
		
		private void textBox_TableValue_TextChanged(object sender, EventArgs e)
		{
			TextChange();
		}
		
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 1 is the second tab, tabPage2 (変数設定); its TabIndex property is 2, but
			// SelectedIndex counts tab order.
			if( tabControl.SelectedIndex != 1 ) return;
			
			RefreshTable();
		}
		
		/// <summary>
		/// Every 500 ms the open variable tab is reloaded, skipped while a row is selected so the
		/// refresh does not clear the selection and the edit boxes during editing.
		/// </summary>
		private void timerVariableTableRefresh_Tick(object sender, EventArgs e)
		{
			if(tabControl.SelectedIndex != 1) return;
			if(listView_Table.SelectedIndices.Count >= 1) return;
			
			RefreshTable();
		}
	}
}
