/*
 * Edits one effect button described by a ClsAction and returns a fresh ClsAction plus a matching
 * Button when the user applies. The constructor fills the tab combo from the caller's list and
 * copies the action's name, size, colours, mode, layer, flags, eight match conditions and the
 * com1..com9 lines into the controls. From then until confirm, the controls are the working state:
 * two picture boxes hold the chosen colours and two list views hold the conditions and commands.
 * Change handlers keep a sample button and the enabled state of the buttons in step with the
 * inputs. Individual condition and command lines are edited in the FormBase and FormSelectCom
 * sub-dialogs. button_OK_Click reads everything back from the controls.
 */
namespace PrjElvinixXmlEditor {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using PrjElvinixEffect;
    /// <summary>
    /// Dialog that edits one effect button. The caller reads mTabIndex, mSrcAction and mSrcButton
    /// only after a DialogResult of OK, because only button_OK_Click sets them.
    /// </summary>
    public class FormEditButton : Form {
        private IContainer components;
        private Label label1;
        private TextBox textBox_ButtonName;
        private Label label2;
        /// <summary>
        /// The selected index itself (0..3, or -1 for none) is stored as mLayer, not the item text,
        /// so the item order here is the stored value.
        /// </summary>
        private ComboBox comboBox_Layer;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Items must stay in the order ADD, STRONG, WEAK, because the constructor and
        /// button_OK_Click both map enum values to these positions by number.
        /// </summary>
        private ComboBox comboBox_Mode;
        private CheckBox checkBox_Force;
        /// <summary>
        /// Its BackColor is where the chosen background colour is kept. SystemColors.Control, the
        /// designer default, is read as "no background colour" on save.
        /// </summary>
        private PictureBox pictureBox_BackColor;
        /// <summary>
        /// Its BackColor holds the chosen text colour. Black, the designer default, is read as "no
        /// text colour" on save.
        /// </summary>
        private PictureBox pictureBox_ForeColor;
        private Label label9;
        private CheckBox checkBox_Block;
        /// <summary>
        /// Filled in the constructor from the tab list in list order, so its SelectedIndex is a
        /// position in that same list and becomes mTabIndex.
        /// </summary>
        private ComboBox comboBox_TagName;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        /// <summary>
        /// Range 1..140 in steps of 6. A loaded mHeight outside this range makes the constructor
        /// throw.
        /// </summary>
        private NumericUpDown numericUpDown_Height;
        /// <summary>
        /// Range 1..202 in steps of 6. A loaded mWidth outside this range makes the constructor
        /// throw.
        /// </summary>
        private NumericUpDown numericUpDown_Width;
        /// <summary>
        /// Column 0 holds the 1-based row number and column 1 the full command line. The Add button
        /// is disabled at nine rows.
        /// </summary>
        private ListView listView_Com;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button button_ComEdit;
        private Button button_ComDel;
        private Button button_ComAdd;
        /// <summary>
        /// A preview only. Its text, size and colours are pushed to it by the change handlers, and
        /// it has no click handler.
        /// </summary>
        private Button button_Sample;
        private Button button_OK;
        private Button button_Cancel;
        /// <summary>
        /// Eight fixed rows. A checked row means the condition is present, and subitem 1 holds its
        /// value.
        /// </summary>
        private ListView listView_Condition;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button button_ConditionEdit;
        private Button button_Up;
        private Button button_Down;
        private Button button_ConditionDelete;
        /// <summary>
        /// Index into the tab list passed to the constructor. It is set only when the dialog is
        /// confirmed.
        /// </summary>
        public int mTabIndex;
        /// <summary>
        /// A new ClsAction built from the controls on confirm. The ClsAction passed to the
        /// constructor is only read and never changed.
        /// </summary>
        public ClsAction mSrcAction;
        /// <summary>
        /// A new Button on each confirm. It is not added to this form or disposed here, so the
        /// caller owns it.
        /// </summary>
        public Button mSrcButton;
        // Dispose 関数.
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // InitializeComponent関数.
        private void InitializeComponent() {
            ListViewItem item1 = new ListViewItem(new string[] {
                        "時間",
                        ""}, -1);
            ListViewItem item2 = new ListViewItem(new string[] {
                        "No (コメ番)",
                        ""}, -1);
            ListViewItem item3 = new ListViewItem(new string[] {
                        "User_id",
                        ""}, -1);
            ListViewItem item4 = new ListViewItem(new string[] {
                        "Mail (コマンド)",
                        ""}, -1);
            ListViewItem item5 = new ListViewItem(new string[] {
                        "Chat (コメント)",
                        ""}, -1);
            ListViewItem item6 = new ListViewItem(new string[] {
                        "Name (名前)",
                        ""}, -1);
            ListViewItem item7 = new ListViewItem(new string[] {
                        "Premium(プレミアム)",
                        ""}, -1);
            ListViewItem item8 = new ListViewItem(new string[] {
                        "グループ",
                        ""}, -1);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormEditButton));
            this.label1 = new Label();
            this.textBox_ButtonName = new TextBox();
            this.label2 = new Label();
            this.comboBox_Layer = new ComboBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.comboBox_Mode = new ComboBox();
            this.checkBox_Force = new CheckBox();
            this.pictureBox_BackColor = new PictureBox();
            this.pictureBox_ForeColor = new PictureBox();
            this.label9 = new Label();
            this.checkBox_Block = new CheckBox();
            this.comboBox_TagName = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.button_ConditionDelete = new Button();
            this.button_ConditionEdit = new Button();
            this.listView_Condition = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.groupBox2 = new GroupBox();
            this.numericUpDown_Height = new NumericUpDown();
            this.numericUpDown_Width = new NumericUpDown();
            this.groupBox3 = new GroupBox();
            this.button_Down = new Button();
            this.button_ComAdd = new Button();
            this.button_Up = new Button();
            this.button_ComEdit = new Button();
            this.button_ComDel = new Button();
            this.listView_Com = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.groupBox4 = new GroupBox();
            this.button_Sample = new Button();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            ((ISupportInitialize)(this.pictureBox_BackColor)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_ForeColor)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_Height)).BeginInit();
            ((ISupportInitialize)(this.numericUpDown_Width)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ボタン名";
            // textBox_ButtonName
            this.textBox_ButtonName.Location = new System.Drawing.Point(68, 44);
            this.textBox_ButtonName.Name = "textBox_ButtonName";
            this.textBox_ButtonName.Size = new System.Drawing.Size(122, 19);
            this.textBox_ButtonName.TabIndex = 1;
            this.textBox_ButtonName.Text = "サンプル";
            this.textBox_ButtonName.TextChanged += new System.EventHandler(this.textBox_ButtonName_TextChanged);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "レイヤー";
            // comboBox_Layer
            this.comboBox_Layer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Layer.FormattingEnabled = true;
            this.comboBox_Layer.Items.AddRange(new object[] {
            "最前面",
            "1",
            "2",
            "最背面"});
            this.comboBox_Layer.Location = new System.Drawing.Point(69, 44);
            this.comboBox_Layer.Name = "comboBox_Layer";
            this.comboBox_Layer.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Layer.TabIndex = 1;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "モード";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(45, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "幅";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "高さ";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "文字の色";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 149);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "背景の色";
            // comboBox_Mode
            this.comboBox_Mode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Mode.FormattingEnabled = true;
            this.comboBox_Mode.Items.AddRange(new object[] {
            "ADD",
            "STRONG",
            "WEAK"});
            this.comboBox_Mode.Location = new System.Drawing.Point(69, 18);
            this.comboBox_Mode.Name = "comboBox_Mode";
            this.comboBox_Mode.Size = new System.Drawing.Size(121, 20);
            this.comboBox_Mode.TabIndex = 0;
            // checkBox_Force
            this.checkBox_Force.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBox_Force.Location = new System.Drawing.Point(9, 70);
            this.checkBox_Force.Name = "checkBox_Force";
            this.checkBox_Force.Size = new System.Drawing.Size(75, 19);
            this.checkBox_Force.TabIndex = 2;
            this.checkBox_Force.Text = "強制表示";
            this.checkBox_Force.UseVisualStyleBackColor = true;
            // pictureBox_BackColor
            this.pictureBox_BackColor.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox_BackColor.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox_BackColor.Location = new System.Drawing.Point(69, 144);
            this.pictureBox_BackColor.Name = "pictureBox_BackColor";
            this.pictureBox_BackColor.Size = new System.Drawing.Size(64, 19);
            this.pictureBox_BackColor.TabIndex = 5;
            this.pictureBox_BackColor.TabStop = false;
            this.pictureBox_BackColor.BackColorChanged += new System.EventHandler(this.pictureBox_BackColor_BackColorChanged);
            this.pictureBox_BackColor.Click += new System.EventHandler(this.pictureBox_BackColor_Click);
            // pictureBox_ForeColor
            this.pictureBox_ForeColor.BackColor = System.Drawing.Color.Black;
            this.pictureBox_ForeColor.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox_ForeColor.Location = new System.Drawing.Point(69, 119);
            this.pictureBox_ForeColor.Name = "pictureBox_ForeColor";
            this.pictureBox_ForeColor.Size = new System.Drawing.Size(64, 19);
            this.pictureBox_ForeColor.TabIndex = 5;
            this.pictureBox_ForeColor.TabStop = false;
            this.pictureBox_ForeColor.BackColorChanged += new System.EventHandler(this.pictureBox_ForeColor_BackColorChanged);
            this.pictureBox_ForeColor.Click += new System.EventHandler(this.pictureBox_ForeColor_Click);
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(28, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "タグ名";
            // checkBox_Block
            this.checkBox_Block.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBox_Block.Location = new System.Drawing.Point(24, 95);
            this.checkBox_Block.Name = "checkBox_Block";
            this.checkBox_Block.Size = new System.Drawing.Size(60, 19);
            this.checkBox_Block.TabIndex = 3;
            this.checkBox_Block.Text = "ブロック";
            this.checkBox_Block.UseVisualStyleBackColor = true;
            // comboBox_TagName
            this.comboBox_TagName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_TagName.FormattingEnabled = true;
            this.comboBox_TagName.Location = new System.Drawing.Point(69, 18);
            this.comboBox_TagName.Name = "comboBox_TagName";
            this.comboBox_TagName.Size = new System.Drawing.Size(121, 20);
            this.comboBox_TagName.TabIndex = 0;
            // groupBox1
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.button_ConditionDelete);
            this.groupBox1.Controls.Add(this.button_ConditionEdit);
            this.groupBox1.Controls.Add(this.listView_Condition);
            this.groupBox1.Location = new System.Drawing.Point(220, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(537, 216);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "条件";
            // button_ConditionDelete
            this.button_ConditionDelete.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_ConditionDelete.Enabled = false;
            this.button_ConditionDelete.Location = new System.Drawing.Point(375, 186);
            this.button_ConditionDelete.Name = "button_ConditionDelete";
            this.button_ConditionDelete.Size = new System.Drawing.Size(75, 23);
            this.button_ConditionDelete.TabIndex = 2;
            this.button_ConditionDelete.Text = "削除";
            this.button_ConditionDelete.UseVisualStyleBackColor = true;
            this.button_ConditionDelete.Click += new System.EventHandler(this.button_ConditionDelete_Click);
            // button_ConditionEdit
            this.button_ConditionEdit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_ConditionEdit.Enabled = false;
            this.button_ConditionEdit.Location = new System.Drawing.Point(456, 186);
            this.button_ConditionEdit.Name = "button_ConditionEdit";
            this.button_ConditionEdit.Size = new System.Drawing.Size(75, 23);
            this.button_ConditionEdit.TabIndex = 1;
            this.button_ConditionEdit.Text = "編集";
            this.button_ConditionEdit.UseVisualStyleBackColor = true;
            this.button_ConditionEdit.Click += new System.EventHandler(this.button_ConditionEdit_Click);
            // listView_Condition
            this.listView_Condition.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.listView_Condition.CheckBoxes = true;
            this.listView_Condition.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listView_Condition.FullRowSelect = true;
            this.listView_Condition.GridLines = true;
            this.listView_Condition.HideSelection = false;
            item1.StateImageIndex = 0;
            item2.StateImageIndex = 0;
            item3.StateImageIndex = 0;
            item4.StateImageIndex = 0;
            item5.StateImageIndex = 0;
            item6.StateImageIndex = 0;
            item7.StateImageIndex = 0;
            item8.StateImageIndex = 0;
            this.listView_Condition.Items.AddRange(new ListViewItem[] {
            item1,
            item2,
            item3,
            item4,
            item5,
            item6,
            item7,
            item8});
            this.listView_Condition.Location = new System.Drawing.Point(6, 18);
            this.listView_Condition.MultiSelect = false;
            this.listView_Condition.Name = "listView_Condition";
            this.listView_Condition.Size = new System.Drawing.Size(525, 161);
            this.listView_Condition.TabIndex = 0;
            this.listView_Condition.UseCompatibleStateImageBehavior = false;
            this.listView_Condition.View = System.Windows.Forms.View.Details;
            this.listView_Condition.SelectedIndexChanged += new System.EventHandler(this.listView_Condition_SelectedIndexChanged);
            // columnHeader3
            this.columnHeader3.Text = "項目";
            this.columnHeader3.Width = 122;
            // columnHeader4
            this.columnHeader4.Text = "値";
            this.columnHeader4.Width = 388;
            // groupBox2
            this.groupBox2.Controls.Add(this.numericUpDown_Height);
            this.groupBox2.Controls.Add(this.numericUpDown_Width);
            this.groupBox2.Controls.Add(this.comboBox_TagName);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.textBox_ButtonName);
            this.groupBox2.Controls.Add(this.pictureBox_ForeColor);
            this.groupBox2.Controls.Add(this.pictureBox_BackColor);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(202, 172);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ボタン情報";
            // numericUpDown_Height
            this.numericUpDown_Height.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDown_Height.Location = new System.Drawing.Point(69, 94);
            this.numericUpDown_Height.Maximum = new decimal(new int[] {
            140,
            0,
            0,
            0});
            this.numericUpDown_Height.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Height.Name = "numericUpDown_Height";
            this.numericUpDown_Height.Size = new System.Drawing.Size(64, 19);
            this.numericUpDown_Height.TabIndex = 3;
            this.numericUpDown_Height.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Height.ValueChanged += new System.EventHandler(this.numericUpDown_Height_ValueChanged);
            // numericUpDown_Width
            this.numericUpDown_Width.Increment = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDown_Width.Location = new System.Drawing.Point(69, 69);
            this.numericUpDown_Width.Maximum = new decimal(new int[] {
            202,
            0,
            0,
            0});
            this.numericUpDown_Width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Width.Name = "numericUpDown_Width";
            this.numericUpDown_Width.Size = new System.Drawing.Size(64, 19);
            this.numericUpDown_Width.TabIndex = 2;
            this.numericUpDown_Width.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Width.ValueChanged += new System.EventHandler(this.numericUpDown_Width_ValueChanged);
            // groupBox3
            this.groupBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.button_Down);
            this.groupBox3.Controls.Add(this.button_ComAdd);
            this.groupBox3.Controls.Add(this.button_Up);
            this.groupBox3.Controls.Add(this.button_ComEdit);
            this.groupBox3.Controls.Add(this.button_ComDel);
            this.groupBox3.Controls.Add(this.listView_Com);
            this.groupBox3.Location = new System.Drawing.Point(220, 234);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(537, 228);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "命令";
            // button_Down
            this.button_Down.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_Down.Enabled = false;
            this.button_Down.Location = new System.Drawing.Point(35, 198);
            this.button_Down.Name = "button_Down";
            this.button_Down.Size = new System.Drawing.Size(23, 23);
            this.button_Down.TabIndex = 2;
            this.button_Down.Text = "↓";
            this.button_Down.UseVisualStyleBackColor = true;
            this.button_Down.Click += new System.EventHandler(this.button_Down_Click);
            // button_ComAdd
            this.button_ComAdd.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_ComAdd.Location = new System.Drawing.Point(294, 198);
            this.button_ComAdd.Name = "button_ComAdd";
            this.button_ComAdd.Size = new System.Drawing.Size(75, 23);
            this.button_ComAdd.TabIndex = 3;
            this.button_ComAdd.Text = "追加";
            this.button_ComAdd.UseVisualStyleBackColor = true;
            this.button_ComAdd.Click += new System.EventHandler(this.button_ComAdd_Click);
            // button_Up
            this.button_Up.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_Up.Enabled = false;
            this.button_Up.Location = new System.Drawing.Point(6, 198);
            this.button_Up.Name = "button_Up";
            this.button_Up.Size = new System.Drawing.Size(23, 23);
            this.button_Up.TabIndex = 1;
            this.button_Up.Text = "↑";
            this.button_Up.UseVisualStyleBackColor = true;
            this.button_Up.Click += new System.EventHandler(this.button_Up_Click);
            // button_ComEdit
            this.button_ComEdit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_ComEdit.Enabled = false;
            this.button_ComEdit.Location = new System.Drawing.Point(375, 198);
            this.button_ComEdit.Name = "button_ComEdit";
            this.button_ComEdit.Size = new System.Drawing.Size(75, 23);
            this.button_ComEdit.TabIndex = 4;
            this.button_ComEdit.Text = "編集";
            this.button_ComEdit.UseVisualStyleBackColor = true;
            this.button_ComEdit.Click += new System.EventHandler(this.button_ComEdit_Click);
            // button_ComDel
            this.button_ComDel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_ComDel.Enabled = false;
            this.button_ComDel.Location = new System.Drawing.Point(456, 198);
            this.button_ComDel.Name = "button_ComDel";
            this.button_ComDel.Size = new System.Drawing.Size(75, 23);
            this.button_ComDel.TabIndex = 5;
            this.button_ComDel.Text = "削除";
            this.button_ComDel.UseVisualStyleBackColor = true;
            this.button_ComDel.Click += new System.EventHandler(this.button_ComDel_Click);
            // listView_Com
            this.listView_Com.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.listView_Com.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView_Com.FullRowSelect = true;
            this.listView_Com.GridLines = true;
            this.listView_Com.HideSelection = false;
            this.listView_Com.Location = new System.Drawing.Point(6, 18);
            this.listView_Com.MultiSelect = false;
            this.listView_Com.Name = "listView_Com";
            this.listView_Com.Size = new System.Drawing.Size(525, 174);
            this.listView_Com.TabIndex = 0;
            this.listView_Com.UseCompatibleStateImageBehavior = false;
            this.listView_Com.View = System.Windows.Forms.View.Details;
            this.listView_Com.SelectedIndexChanged += new System.EventHandler(this.listView_Com_SelectedIndexChanged);
            // columnHeader1
            this.columnHeader1.Text = "No";
            this.columnHeader1.Width = 27;
            // columnHeader2
            this.columnHeader2.Text = "命令";
            this.columnHeader2.Width = 484;
            // groupBox4
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.comboBox_Layer);
            this.groupBox4.Controls.Add(this.comboBox_Mode);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.checkBox_Force);
            this.groupBox4.Controls.Add(this.checkBox_Block);
            this.groupBox4.Location = new System.Drawing.Point(12, 190);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(202, 121);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "挙動";
            // button_Sample
            this.button_Sample.Location = new System.Drawing.Point(12, 317);
            this.button_Sample.Name = "button_Sample";
            this.button_Sample.Size = new System.Drawing.Size(75, 44);
            this.button_Sample.TabIndex = 6;
            this.button_Sample.Text = "サンプル";
            this.button_Sample.UseVisualStyleBackColor = true;
            // button_OK
            this.button_OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(676, 468);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "適用";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // button_Cancel
            this.button_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(595, 468);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // FormEditButton
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 503);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Sample);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1280, 640);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(552, 506);
            this.Name = "FormEditButton";
            this.Text = "ニコ生XmlEditor   -   エフェクトの修正";
            ((ISupportInitialize)(this.pictureBox_BackColor)).EndInit();
            ((ISupportInitialize)(this.pictureBox_ForeColor)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_Height)).EndInit();
            ((ISupportInitialize)(this.numericUpDown_Width)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        // コンストラクタ.
        public FormEditButton(ArrayList clTabList,int inTabIndex,ClsAction clAct) {
            // InitializeComponentのコールに始まる.
            this.InitializeComponent();
            // コンボ・ボックスにタブ一覧を格納する.
            foreach(ClsTab clTab in clTabList) {
                // The foreach casts each element to ClsTab, so a list holding anything else throws
                // InvalidCastException here.
                this.comboBox_TagName.Items.Add(clTab.GetName());
            }
            // 親の選んでいたタグがデフォルトで表示する.
            this.comboBox_TagName.SelectedIndex = inTabIndex;

            // 編集中の内容を初期値とする.
            this.textBox_ButtonName.Text = clAct.mName;
            // NumericUpDown throws ArgumentOutOfRangeException outside Minimum..Maximum. mWidth
            // must be 1..202 and mHeight 1..140, or construction fails.
            this.numericUpDown_Width.Value = clAct.mWidth;
            // Setting Value raises ValueChanged when the value differs from the designer's 1, and
            // that handler resizes button_Sample. The preview therefore starts at the loaded size.
            this.numericUpDown_Height.Value = clAct.mHeight;
            // A null colour keeps the designer default: Black for text, SystemColors.Control for
            // background. button_OK_Click treats these same defaults as "no colour".
            if(clAct.mForeColor != null) this.pictureBox_ForeColor.BackColor = ClsTool.String2Color(clAct.mForeColor);
            // Assigning BackColor raises BackColorChanged, which recolours button_Sample, so the
            // preview shows the loaded colours. String2Color is paired with Color2String in
            // button_OK_Click.
            if(clAct.mBackColor != null) this.pictureBox_BackColor.BackColor = ClsTool.String2Color(clAct.mBackColor);
            // Any mode other than these three leaves comboBox_Mode with no selection (-1), and
            // button_OK_Click then assigns no mode.
            switch(clAct.mMode) {
            // Keep these cases in step with the switch in button_OK_Click that maps positions 0..2
            // back to the same enum values.
            case EN_MODE.ADD:
                this.comboBox_Mode.SelectedIndex = 0;
                break;
            case EN_MODE.STRONG:
                this.comboBox_Mode.SelectedIndex = 1;
                break;
            case EN_MODE.WEAK:
                this.comboBox_Mode.SelectedIndex = 2;
                break;
            }
            // Must be -1..3, matching the four layer entries, or setting SelectedIndex throws.
            this.comboBox_Layer.SelectedIndex = clAct.mLayer;

            // Both flags are copied as they are and read back unchanged in button_OK_Click.
            this.checkBox_Force.Checked = clAct.mForce;
            this.checkBox_Block.Checked = clAct.mBlock;

            // Condition rows are addressed by fixed position 0..7, in the order the designer adds
            // them: time, no, user_id, mail, chat, name, premium, group. button_OK_Click and
            // button_ConditionEdit_Click use the same positions, so reordering the rows breaks all
            // three.
            if(clAct.mComTime != null) {
                // Any non-null value checks the row, even an empty string. This matches
                // button_OK_Click, which saves a checked row with an empty value as "".
                this.listView_Condition.Items[0].Checked          = true;
                this.listView_Condition.Items[0].SubItems[1].Text = clAct.mComTime;
            }
            if(clAct.mComNo != null) {
                this.listView_Condition.Items[1].Checked          = true;
                this.listView_Condition.Items[1].SubItems[1].Text = clAct.mComNo;
            }
            if(clAct.mComUser_id != null) {
                this.listView_Condition.Items[2].Checked          = true;
                this.listView_Condition.Items[2].SubItems[1].Text = clAct.mComUser_id;
            }
            if(clAct.mComMail != null) {
                this.listView_Condition.Items[3].Checked          = true;
                this.listView_Condition.Items[3].SubItems[1].Text = clAct.mComMail;
            }
            if(clAct.mComChat != null) {
                this.listView_Condition.Items[4].Checked          = true;
                this.listView_Condition.Items[4].SubItems[1].Text = clAct.mComChat;
            }
            if(clAct.mComName != null) {
                this.listView_Condition.Items[5].Checked          = true;
                this.listView_Condition.Items[5].SubItems[1].Text = clAct.mComName;
            }
            if(clAct.mComPremium != null) {
                this.listView_Condition.Items[6].Checked          = true;
                this.listView_Condition.Items[6].SubItems[1].Text = clAct.mComPremium;
            }
            if(clAct.mComGroup != null) {
                this.listView_Condition.Items[7].Checked          = true;
                this.listView_Condition.Items[7].SubItems[1].Text = clAct.mComGroup;
            }


            // Rows are numbered in sequence, skipping missing commands. For example, com1 and com3
            // show as rows 1 and 2, and on save they are written back as com1 and com2.
            int inRows = 1;
            {
                // strItems is reused on every pass. This works because the ListViewItem
                // constructor turns each string into its own subitem rather than keeping the
                // array.
                string strLine;
                string[] strItems = new string[2];

                // 順番はcom1から.com9まで.
                for(int index = 1; index <= 9; index++){
                    // A null result means the slot is empty. All nine slots are probed, so gaps do
                    // not stop the loop.
                    strLine = clAct.GetComLine("com" + index);
                    if(strLine != null) {
                        // Column 0 shows the running row number as text, not the slot number. With
                        // com2 and com5 present they show as 1 and 2.
                        strItems[0] = (inRows) + "";
                        strItems[1] = strLine;
                        this.listView_Com.Items.Add(new ListViewItem(strItems));
                        inRows++;
                    }
                }

                // Both buttons are designer-enabled and must be recomputed after loading. Add is
                // disabled once nine commands exist, and OK is disabled while there are none.
                this.SetAddButtonEnable();
                // Setting textBox_ButtonName.Text earlier already ran SetOKButtonEnable while the
                // command list was still empty. This call re-evaluates it with the loaded
                // commands.
                this.SetOKButtonEnable();
            }
        }
        // キャンセルボタン.
        private void button_Cancel_Click(object sender, System.EventArgs e) {
            // このフォームを閉じる.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        // 適用ボタン.
        private void button_OK_Click(object sender, System.EventArgs e) {
            // 保存処理.
            this.mTabIndex      = this.comboBox_TagName.SelectedIndex;

            // A new object rather than the action passed to the constructor. Any ClsAction field
            // not assigned below keeps the value its parameterless constructor gives it.
            this.mSrcAction           = new ClsAction();
            this.mSrcAction.mName     = textBox_ButtonName.Text;
            // The decimal Value is cast to int. The Minimum of 1 keeps the stored width and height
            // at 1 or more.
            this.mSrcAction.mWidth    = (int)this.numericUpDown_Width.Value;
            this.mSrcAction.mHeight   = (int)this.numericUpDown_Height.Value;
            // Only colours that differ from the defaults are stored. System.Drawing.Color equality
            // also compares the known-colour identity, so a colour picked in the dialog with the
            // same RGB as a default still counts as set.
            if(this.pictureBox_BackColor.BackColor != System.Drawing.SystemColors.Control){ // デフォルト以外の場合.
                // Color2String is the reverse of the String2Color call in the constructor, so a
                // colour that was loaded and left unchanged is written back in the same form.
                this.mSrcAction.mBackColor = ClsTool.Color2String(this.pictureBox_BackColor.BackColor);
            }
            if(this.pictureBox_ForeColor.BackColor != System.Drawing.Color.Black){         // デフォルト以外の場合.
                this.mSrcAction.mForeColor = ClsTool.Color2String(this.pictureBox_ForeColor.BackColor);
            }
            // With no selection (-1), no case matches and mMode is left as the new ClsAction holds
            // it.
            switch(this.comboBox_Mode.SelectedIndex) {
            // Positions follow the comboBox_Mode item order ADD, STRONG, WEAK.
            case 0:
                this.mSrcAction.mMode = EN_MODE.ADD;
                break;
            case 1:
                this.mSrcAction.mMode = EN_MODE.STRONG;
                break;
            case 2:
                this.mSrcAction.mMode = EN_MODE.WEAK;
                break;
            }
            // Stores -1 when no layer is selected. The constructor accepts -1 back, which leaves
            // the combo blank.
            this.mSrcAction.mLayer    = this.comboBox_Layer.SelectedIndex;
            this.mSrcAction.mForce    = this.checkBox_Force.Checked;
            this.mSrcAction.mBlock    = this.checkBox_Block.Checked;
            // Only checked rows are stored. A checked row with an empty value is stored as an
            // empty string, not null.
            if(this.listView_Condition.Items[0].Checked){
                // For example, if row 3 is checked with value "abc", mComMail becomes "abc". If
                // the user unchecks a row that still shows a value, that value is dropped, because
                // only Checked is tested.
                this.mSrcAction.mComTime = this.listView_Condition.Items[0].SubItems[1].Text;
            }
            if(this.listView_Condition.Items[1].Checked){
                this.mSrcAction.mComNo = this.listView_Condition.Items[1].SubItems[1].Text;
            }
            if(this.listView_Condition.Items[2].Checked){
                this.mSrcAction.mComUser_id = this.listView_Condition.Items[2].SubItems[1].Text;
            }
            if(this.listView_Condition.Items[3].Checked){
                this.mSrcAction.mComMail = this.listView_Condition.Items[3].SubItems[1].Text;
            }
            if(this.listView_Condition.Items[4].Checked){
                this.mSrcAction.mComChat = this.listView_Condition.Items[4].SubItems[1].Text;
            }
            if(this.listView_Condition.Items[5].Checked){
                this.mSrcAction.mComName = this.listView_Condition.Items[5].SubItems[1].Text;
            }
            if(this.listView_Condition.Items[6].Checked){
                this.mSrcAction.mComPremium = this.listView_Condition.Items[6].SubItems[1].Text;
            }
            if(this.listView_Condition.Items[7].Checked){
                this.mSrcAction.mComGroup = this.listView_Condition.Items[7].SubItems[1].Text;
            }
            // Commands are saved as com1, com2, ... in the current list order. This discards the
            // original slot numbers and leaves no gaps.
            int iNo = 1;
            // For example, rows showing "/snd a" then "/text b" become com1 = "/snd a" and com2 =
            // "/text b". SetMember receives the member name as a string.
            foreach(ListViewItem item in this.listView_Com.Items){
                this.mSrcAction.SetMember("com"+iNo, item.SubItems[1].Text);
                iNo++;
            }

            // The returned Button mirrors the action's name, size and non-default colours, so the
            // caller can show it without rebuilding it from mSrcAction.
            this.mSrcButton           = new Button();
            // Uses the same control values as mSrcAction, so the Button and the action agree on
            // text and size.
            this.mSrcButton.Text      = this.textBox_ButtonName.Text;
            this.mSrcButton.Width     = (int)this.numericUpDown_Width.Value;
            this.mSrcButton.Height    = (int)this.numericUpDown_Height.Value;
            // Same default test as for mSrcAction, so a Button's colours are set only when the
            // action also stores a colour.
            if(this.pictureBox_BackColor.BackColor != SystemColors.Control){         // デフォルト以外の場合.
                this.mSrcButton.BackColor = this.pictureBox_BackColor.BackColor;
            }
            if(this.pictureBox_ForeColor.BackColor != System.Drawing.Color.Black){   // デフォルト以外の場合.
                this.mSrcButton.ForeColor = this.pictureBox_ForeColor.BackColor;
            }

            // このフォームを閉じる.
            this.DialogResult = DialogResult.OK;
            // DialogResult is set before Close, so the caller sees OK. mTabIndex, mSrcAction and
            // mSrcButton are all assigned by this point.
            this.Close();
        }
        // OKボタン--を有効にするかどうかを設定する
        private void SetOKButtonEnable() {
            // OK needs a selected tab, a non-empty name and at least one command. It is recomputed
            // after name edits, command adds and command deletes.
            bool bFlag = false;
            // 各要素が入力されており、命令が1行以上あれば有効にする.
            if(this.comboBox_TagName.SelectedIndex >= 0
             && this.textBox_ButtonName.Text.Length > 0
             && this.listView_Com.Items.Count > 0) {
                bFlag = true;
            }
            // The single place where button_OK is enabled, so every path that changes the tab,
            // name or command count must call this method.
            this.button_OK.Enabled = bFlag;
        }
        // ボタン名が変更された時に、サンプルの方も変更する.
        private void textBox_ButtonName_TextChanged(object sender, System.EventArgs e) {
            // The sample button previews the result. Its text, size and colours follow the inputs
            // but are never read back.
            this.button_Sample.Text = this.textBox_ButtonName.Text;
            // The name is one of the three inputs to SetOKButtonEnable, so clearing it disables
            // Apply at once.
            this.SetOKButtonEnable();
        }
        // ボタンの幅が変更された時に、サンプルの方も変更する.
        private void numericUpDown_Width_ValueChanged(object sender, System.EventArgs e) {
            // Preview only. The saved width is read from numericUpDown_Width in button_OK_Click,
            // not from the sample.
            this.button_Sample.Width = (int)this.numericUpDown_Width.Value;
        }
        // ボタンの高さが変更された時に、サンプルの方も変更する.
        private void numericUpDown_Height_ValueChanged(object sender, System.EventArgs e) {
            this.button_Sample.Height = (int)this.numericUpDown_Height.Value;
        }
        // ボタンの色が変更された時に、サンプルの方も変更する.
        private void pictureBox_ForeColor_BackColorChanged(object sender, System.EventArgs e) {
            // Fires on load and after each colour pick, because both assign
            // pictureBox_ForeColor.BackColor.
            this.button_Sample.ForeColor = this.pictureBox_ForeColor.BackColor;
        }
        // 背景色.
        private void pictureBox_BackColor_BackColorChanged(object sender, System.EventArgs e) {
            this.button_Sample.BackColor = this.pictureBox_BackColor.BackColor;
        }
        // 前景色のボタンをクリックした.
        private void pictureBox_ForeColor_Click(object sender, System.EventArgs e) {
            // 色を選択する.
            ColorDialog ncolor          = new ColorDialog();
            // Cancelling the picker leaves the current colour unchanged. The picker is not given
            // the current colour, so it opens at its own default.
            if(ncolor.ShowDialog() == DialogResult.OK) {
                this.pictureBox_ForeColor.BackColor = ncolor.Color;
            }
            // メモリを開放する.
            ncolor.Dispose();
            // Each click creates and disposes its own ColorDialog, so no colour choice carries
            // over between clicks.
            ncolor  = null;
        }
        // 背景色のボタンをクリックした.
        private void pictureBox_BackColor_Click(object sender, System.EventArgs e) {
            // 色を選択する.
            ColorDialog ncolor      = new ColorDialog();
            // Choosing a colour assigns BackColor, which fires
            // pictureBox_BackColor_BackColorChanged and updates the sample button's background.
            if(ncolor.ShowDialog() == DialogResult.OK) {
                this.pictureBox_BackColor.BackColor = ncolor.Color;
            }
            // メモリを開放する.
            ncolor.Dispose();
            ncolor  = null;
        }
        // Conditionリストで選択が変更されたら、編集ボタンの有効設定を更新する.
        private void listView_Condition_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Edit needs exactly one selected row. Delete is offered only when the row is checked
            // or has a value, since clearing an already empty row changes nothing.
            if(this.listView_Condition.SelectedIndices.Count == 1){
                // MultiSelect is false, so a count of 1 is the normal case when a row is selected
                // and 0 when the selection is cleared.
                this.button_ConditionEdit.Enabled = true;
                // チェックが入っているか、値がセットされていれば削除できる
                if(this.listView_Condition.SelectedItems[0].Checked
                 || this.listView_Condition.SelectedItems[0].SubItems[1].Text != ""){
                    this.button_ConditionDelete.Enabled = true;
                }else{
                    this.button_ConditionDelete.Enabled = false;
                }
            }else{
                this.button_ConditionEdit.Enabled = false;
                this.button_ConditionDelete.Enabled = false;
            }
        }
        // Conditionの編集ボタン.
        private void button_ConditionEdit_Click(object sender, System.EventArgs e) {
            // The button can be clicked only while one row is selected. The guard still protects
            // SelectedItems[0] below.
            if(this.listView_Condition.SelectedIndices.Count != 1) return;
            // The row position 0..7 decides which condition editor opens, in the fixed order the
            // constructor fills.
            int iIndex = this.listView_Condition.SelectedIndices[0];
            string strLine = this.listView_Condition.SelectedItems[0].SubItems[1].Text;
            // Overwritten for every row 0..7. The default applies only if more condition rows are
            // added without a matching case.
            EN_USERCONTROL enControl = EN_USERCONTROL.COMADMSEND;   // 初期値.
            switch(iIndex) {
            case 0:
                enControl = EN_USERCONTROL.SETTIME;
                break;
            case 1:
                enControl = EN_USERCONTROL.SETNO;
                break;
            case 2:
                enControl = EN_USERCONTROL.SETUSERID;
                break;
            case 3:
                enControl = EN_USERCONTROL.SETMAIL;
                break;
            case 4:
                enControl = EN_USERCONTROL.SETCHAT;
                break;
            case 5:
                enControl = EN_USERCONTROL.SETNAME;
                break;
            case 6:
                enControl = EN_USERCONTROL.SETPREMIUM;
                break;
            case 7:
                enControl = EN_USERCONTROL.SETGROUP;
                break;
            }
            // The current value is passed in so the editor starts from it. An unchecked row passes
            // its text, which is normally "".
            FormBase fbase = new FormBase(enControl, strLine, true);
            fbase.ShowDialog();
            // The result and the DialogResult are copied out before fbase is disposed.
            strLine = fbase.mLine;
            DialogResult dialogResult = fbase.DialogResult;
            fbase.Dispose();
            fbase   = null;
            // Cancel leaves the row unchanged. An empty result unchecks and clears the row, so the
            // condition is dropped on save.
            if(dialogResult != DialogResult.OK) return;
            // For example, editing the chat row and emptying the value unchecks row 4, so
            // button_OK_Click leaves mComChat unset.
            if(strLine == null || strLine == "") {
                this.listView_Condition.SelectedItems[0].Checked = false;
                this.listView_Condition.SelectedItems[0].SubItems[1].Text = "";
                return;
            }
            // An edit that returns text checks the row even if it was unchecked, so editing a
            // condition also turns it on.
            this.listView_Condition.SelectedItems[0].Checked = true;
            this.listView_Condition.SelectedItems[0].SubItems[1].Text = strLine;
        }
        // Conditionの削除ボタン.
        private void button_ConditionDelete_Click(object sender, System.EventArgs e) {
            // Unchecking and clearing the text together makes the row count as absent in
            // button_OK_Click.
            if(this.listView_Condition.SelectedIndices.Count != 1) return;
            // Afterwards the row looks the same as one that was never loaded. The Delete button's
            // enabled state is not recomputed here.
            this.listView_Condition.SelectedItems[0].Checked = false;
            this.listView_Condition.SelectedItems[0].SubItems[1].Text = "";
        }
        // 命令リストで選択が変更されたら、編集ボタンと移動ボタンの有効設定を更新する.
        private void listView_Com_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Up and Down depend on the row's position and are disabled at the first and last
            // rows. The handlers check the same bounds again.
            if(this.listView_Com.SelectedIndices.Count != 1) {
                // With no single selection, Edit, Delete, Up and Down have no target row.
                this.button_Up.Enabled              = false;
                this.button_Down.Enabled            = false;
                this.button_ComEdit.Enabled         = false;
                this.button_ComDel.Enabled          = false;
            }else{
                this.button_ComEdit.Enabled         = true;
                this.button_ComDel.Enabled          = true;
                this.button_Up.Enabled              = true;
                this.button_Down.Enabled            = true;

                // 1行目の時は↑を押せなくする.
                if(this.listView_Com.SelectedIndices[0] <= 0) {
                    this.button_Up.Enabled              = false;
                }

                // 最終行の時は↓を押せなくする.
                if(this.listView_Com.SelectedIndices[0] >= this.listView_Com.Items.Count - 1) {
                    this.button_Down.Enabled            = false;
                }

            }

        }
        /// <summary>
        /// Called after load, add and delete, the three places where the command count changes.
        /// </summary>
        private void SetAddButtonEnable() {
            // The limit of 9 matches the com1..com9 slots that the constructor reads and
            // button_OK_Click writes.
            if(this.listView_Com.Items.Count >= 9) {
                this.button_ComAdd.Enabled = false;
                return;
            }
            this.button_ComAdd.Enabled = true;
        }
        // 命令入力 -- 「追加」ボタン.
        private void button_ComAdd_Click(object sender, System.EventArgs e) {
            // A command is added in two steps: choose its type, then edit its line. Cancelling
            // either step adds nothing.
            FormSelectCom fsCom = new FormSelectCom();
            // The dialog is modal. GetControl is read on every path but used only after OK.
            fsCom.ShowDialog();
            EN_USERCONTROL enControl = fsCom.GetControl();
            DialogResult dialogResult = fsCom.DialogResult;
            fsCom.Dispose();
            fsCom   = null;
            if(dialogResult!=DialogResult.OK) return;

            // A new command starts with no line. The false third argument differs from the true
            // passed by both edit paths.
            FormBase fbase = new FormBase(enControl,null,false);
            fbase.ShowDialog();
            dialogResult = fbase.DialogResult;
            string strLine = fbase.mLine;
            fbase.Dispose();
            fbase   = null;
            if(dialogResult != DialogResult.OK) return;

            string[] strItem = new string[2];
            // The new row's number is the count before adding plus one, which stays in sequence
            // because deletes renumber.
            strItem[0] = (this.listView_Com.Items.Count+1)+"";
            strItem[1] = strLine;
            // Appended at the end. The current selection is left as it is.
            this.listView_Com.Items.Add(new ListViewItem(strItem));

            // Adding the ninth command disables Add, and the first command makes Apply possible if
            // a tab and name are set.
            this.SetAddButtonEnable();
            this.SetOKButtonEnable();
        }
        // リストの項目番号を連番になるように振りなおす.
        private void RenumberLine() {
            // Rewrites column 0 of every row to its position plus one. The command text in column
            // 1 is untouched.
            int iSize = this.listView_Com.Items.Count;
            for(int iNo = 0; iNo < iSize; iNo++) {
                this.listView_Com.Items[iNo].SubItems[0].Text = (iNo+1)+"";
            }
        }
        /// <summary>
        /// Swaps only the command text. The ListViewItem objects keep their positions, so the
        /// numbers are rewritten afterwards.
        /// </summary>
        private void SwapLine(int inDstIndex,int inSrcIndex) {
            // For example, rows "/a", "/b", "/c" with Up on index 2 give dst 1 and src 2, and
            // produce "/a", "/c", "/b".
            string strDst = this.listView_Com.Items[inDstIndex].SubItems[1].Text;
            this.listView_Com.Items[inDstIndex].SubItems[1].Text = this.listView_Com.Items[inSrcIndex].SubItems[1].Text;
            this.listView_Com.Items[inSrcIndex].SubItems[1].Text = strDst;
            this.RenumberLine();

            // 移動元をunselectしてから、移動先を選択する.
            this.listView_Com.SelectedItems[0].Selected           = false;
            this.listView_Com.Items[inDstIndex].Selected          = true;
        }
        // ↑ボタン.
        private void button_Up_Click(object sender, System.EventArgs e) {
            // Repeats the checks from listView_Com_SelectedIndexChanged so the handler does
            // nothing if it runs with no valid row.
            if(this.listView_Com.SelectedIndices.Count != 1) return;
            // 1行目の時は押せない.
            if(this.listView_Com.SelectedIndices[0] <= 0) return;
            int inSrcIndex = this.listView_Com.SelectedIndices[0];
            // Moves the selected line one place toward the top. After the swap, the selection
            // follows the line to inDstIndex.
            int inDstIndex = inSrcIndex-1;
            this.SwapLine(inDstIndex,inSrcIndex);
        }
        // ↓ボタン.
        private void button_Down_Click(object sender, System.EventArgs e) {
            if(this.listView_Com.SelectedIndices.Count != 1) return;
            // 最終行の時は押せない.
            if(this.listView_Com.SelectedIndices[0] >= this.listView_Com.Items.Count -1) return;
            int inSrcIndex = this.listView_Com.SelectedIndices[0];
            // Moves the selected line one place toward the bottom. The bound check above ensures
            // that inDstIndex is still a valid row.
            int inDstIndex = inSrcIndex+1;
            this.SwapLine(inDstIndex,inSrcIndex);
        }
        // 編集ボタン.
        private void button_ComEdit_Click(object sender, System.EventArgs e) {
            if(this.listView_Com.SelectedIndices.Count != 1) return;

            // Used when the command word matches no case below.
            EN_USERCONTROL enControl = EN_USERCONTROL.COMADMSEND;   // 初期値.
            string strLine = this.listView_Com.SelectedItems[0].SubItems[1].Text;
            // The command type is the text before the first space, lowercased. For "/Snd a.wav"
            // that is "/snd". A line with no space is taken whole.
            int iSpace = strLine.IndexOf(' ');
            string strCom  = iSpace<0?strLine:strLine.Substring(0,iSpace);  // スペース区切りの前半部分を命令とみなす.
            strCom  = strCom.ToLower();
            // The cases must use the same lowercase words that the command editors write, or an
            // edit opens the COMADMSEND editor.
            switch(strCom) {
            case "/time":
                enControl = EN_USERCONTROL.COMTIME;
                break;
            case "/text":
                enControl = EN_USERCONTROL.COMTEXT;
                break;
            case "/snd":
                enControl = EN_USERCONTROL.COMSND;
                break;
            case "/sndne":
                enControl = EN_USERCONTROL.COMSNDNE;
                break;
            case "/nya":
                enControl = EN_USERCONTROL.COMNYA;
                break;
            case "/nyane":
                enControl = EN_USERCONTROL.COMNYANE;
                break;
            case "/swf":
                enControl = EN_USERCONTROL.COMSWF;
                break;
            case "/swfne":
                enControl = EN_USERCONTROL.COMSWFNE;
                break;
            case "/img":
                enControl = EN_USERCONTROL.COMIMG;
                break;
            case "/imgne":
                enControl = EN_USERCONTROL.COMIMGNE;
                break;
            case "/exe":
                enControl = EN_USERCONTROL.COMEXE;
                break;
            case "/admsend":
                enControl = EN_USERCONTROL.COMADMSEND;
                break;
            case "/send":
                enControl = EN_USERCONTROL.COMSEND;
                break;
            case "/filter":
                enControl = EN_USERCONTROL.COMFILTER;
                break;
            case "/next":
                enControl = EN_USERCONTROL.COMNEXT;
                break;
            case "/ext":
                enControl = EN_USERCONTROL.COMEXT;
                break;
            }

            // An unrecognised command word falls through to the COMADMSEND default, and the line
            // is opened in that editor.
            FormBase fbase = new FormBase(enControl,strLine,true);
            fbase.ShowDialog();
            DialogResult dialogResult = fbase.DialogResult;
            strLine = fbase.mLine;
            fbase.Dispose();
            fbase   = null;
            // Cancel leaves the line unchanged.
            if(dialogResult != DialogResult.OK) return;

            // Replaces only the text. The row number and position are kept.
            this.listView_Com.SelectedItems[0].SubItems[1].Text = strLine;
        }
        // 削除ボタン.
        private void button_ComDel_Click(object sender, System.EventArgs e) {
            if(this.listView_Com.SelectedIndices.Count != 1) return;
            int iIndex = this.listView_Com.SelectedIndices[0];
            // Removing a row clears the selection, so Up, Down, Edit and Delete are disabled
            // through SelectedIndexChanged. The remaining rows are then renumbered from 1.
            this.listView_Com.Items.RemoveAt(iIndex);
            this.RenumberLine();
            // Going from nine commands to eight re-enables Add, and deleting the last command
            // disables Apply.
            this.SetAddButtonEnable();
            this.SetOKButtonEnable();
        }


    }  // end of class FormEditButton.
}  // end of namespace  PrjElvinixXmlEditor.
