namespace PrjElvinixXmlEditor
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_New = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ReLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.編集EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_NewTab = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DelTab = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_EditTab = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_NewButton = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new PrjElvinixEffect.CustomTabControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_EditTab = new System.Windows.Forms.Button();
            this.button_DelTab = new System.Windows.Forms.Button();
            this.button_NewTab = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_NewButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.編集EToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(594, 26);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_New,
            this.ToolStripMenuItem_Open,
            this.ToolStripMenuItem_ReLoad,
            this.toolStripSeparator1,
            this.ToolStripMenuItem_Save,
            this.ToolStripMenuItem_SaveAs});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // ToolStripMenuItem_New
            // 
            this.ToolStripMenuItem_New.Name = "ToolStripMenuItem_New";
            this.ToolStripMenuItem_New.Size = new System.Drawing.Size(190, 22);
            this.ToolStripMenuItem_New.Text = "新規作成(&N)";
            this.ToolStripMenuItem_New.Click += new System.EventHandler(this.ToolStripMenuItem_New_Click);
            // 
            // ToolStripMenuItem_Open
            // 
            this.ToolStripMenuItem_Open.Name = "ToolStripMenuItem_Open";
            this.ToolStripMenuItem_Open.Size = new System.Drawing.Size(190, 22);
            this.ToolStripMenuItem_Open.Text = "開く(&O)";
            this.ToolStripMenuItem_Open.Click += new System.EventHandler(this.ToolStripMenuItem_Open_Click);
            // 
            // ToolStripMenuItem_ReLoad
            // 
            this.ToolStripMenuItem_ReLoad.Enabled = false;
            this.ToolStripMenuItem_ReLoad.Name = "ToolStripMenuItem_ReLoad";
            this.ToolStripMenuItem_ReLoad.Size = new System.Drawing.Size(190, 22);
            this.ToolStripMenuItem_ReLoad.Text = "再読み込み(&R)";
            this.ToolStripMenuItem_ReLoad.Click += new System.EventHandler(this.ToolStripMenuItem_ReLoad_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // ToolStripMenuItem_Save
            // 
            this.ToolStripMenuItem_Save.Name = "ToolStripMenuItem_Save";
            this.ToolStripMenuItem_Save.Size = new System.Drawing.Size(190, 22);
            this.ToolStripMenuItem_Save.Text = "上書き保存(&S)";
            this.ToolStripMenuItem_Save.Click += new System.EventHandler(this.ToolStripMenuItem_Save_Click);
            // 
            // ToolStripMenuItem_SaveAs
            // 
            this.ToolStripMenuItem_SaveAs.Name = "ToolStripMenuItem_SaveAs";
            this.ToolStripMenuItem_SaveAs.Size = new System.Drawing.Size(190, 22);
            this.ToolStripMenuItem_SaveAs.Text = "名前を付けて保存(&A)";
            this.ToolStripMenuItem_SaveAs.Click += new System.EventHandler(this.ToolStripMenuItem_SaveAs_Click);
            // 
            // 編集EToolStripMenuItem
            // 
            this.編集EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_NewTab,
            this.ToolStripMenuItem_DelTab,
            this.ToolStripMenuItem_EditTab,
            this.ToolStripMenuItem_NewButton});
            this.編集EToolStripMenuItem.Name = "編集EToolStripMenuItem";
            this.編集EToolStripMenuItem.Size = new System.Drawing.Size(61, 22);
            this.編集EToolStripMenuItem.Text = "編集(&E)";
            // 
            // ToolStripMenuItem_NewTab
            // 
            this.ToolStripMenuItem_NewTab.Name = "ToolStripMenuItem_NewTab";
            this.ToolStripMenuItem_NewTab.Size = new System.Drawing.Size(191, 22);
            this.ToolStripMenuItem_NewTab.Text = "タブを新規追加(&T)";
            this.ToolStripMenuItem_NewTab.Click += new System.EventHandler(this.ToolStripMenuItem_NewTab_Click);
            // 
            // ToolStripMenuItem_DelTab
            // 
            this.ToolStripMenuItem_DelTab.Name = "ToolStripMenuItem_DelTab";
            this.ToolStripMenuItem_DelTab.Size = new System.Drawing.Size(191, 22);
            this.ToolStripMenuItem_DelTab.Text = "タブを削除(&D)";
            this.ToolStripMenuItem_DelTab.Click += new System.EventHandler(this.ToolStripMenuItem_DelTab_Click);
            // 
            // ToolStripMenuItem_EditTab
            // 
            this.ToolStripMenuItem_EditTab.Name = "ToolStripMenuItem_EditTab";
            this.ToolStripMenuItem_EditTab.Size = new System.Drawing.Size(191, 22);
            this.ToolStripMenuItem_EditTab.Text = "タブの名前を修正(&N)";
            this.ToolStripMenuItem_EditTab.Click += new System.EventHandler(this.ToolStripMenuItem_EditTab_Click);
            // 
            // ToolStripMenuItem_NewButton
            // 
            this.ToolStripMenuItem_NewButton.Name = "ToolStripMenuItem_NewButton";
            this.ToolStripMenuItem_NewButton.Size = new System.Drawing.Size(191, 22);
            this.ToolStripMenuItem_NewButton.Text = "ボタンを新規追加(&B)";
            this.ToolStripMenuItem_NewButton.Click += new System.EventHandler(this.ToolStripMenuItem_NewButton_Click);
            // 
            // tabControl
            // 
            this.tabControl.AllowDrop = true;
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(12, 84);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(570, 359);
            this.tabControl.TabIndex = 1;
            this.tabControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabControl_DragDrop);
            this.tabControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.tabControl_DragEnter);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_EditTab);
            this.groupBox1.Controls.Add(this.button_DelTab);
            this.groupBox1.Controls.Add(this.button_NewTab);
            this.groupBox1.Location = new System.Drawing.Point(12, 29);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 49);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "タブ制御";
            // 
            // button_EditTab
            // 
            this.button_EditTab.Location = new System.Drawing.Point(168, 18);
            this.button_EditTab.Name = "button_EditTab";
            this.button_EditTab.Size = new System.Drawing.Size(75, 23);
            this.button_EditTab.TabIndex = 0;
            this.button_EditTab.Text = "名前を修正";
            this.button_EditTab.UseVisualStyleBackColor = true;
            this.button_EditTab.Click += new System.EventHandler(this.button_EditTab_Click);
            // 
            // button_DelTab
            // 
            this.button_DelTab.Location = new System.Drawing.Point(87, 18);
            this.button_DelTab.Name = "button_DelTab";
            this.button_DelTab.Size = new System.Drawing.Size(75, 23);
            this.button_DelTab.TabIndex = 0;
            this.button_DelTab.Text = "削除";
            this.button_DelTab.UseVisualStyleBackColor = true;
            this.button_DelTab.Click += new System.EventHandler(this.button_DelTab_Click);
            // 
            // button_NewTab
            // 
            this.button_NewTab.Location = new System.Drawing.Point(6, 18);
            this.button_NewTab.Name = "button_NewTab";
            this.button_NewTab.Size = new System.Drawing.Size(75, 23);
            this.button_NewTab.TabIndex = 0;
            this.button_NewTab.Text = "新規追加";
            this.button_NewTab.UseVisualStyleBackColor = true;
            this.button_NewTab.Click += new System.EventHandler(this.button_NewTab_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.button_NewButton);
            this.groupBox2.Location = new System.Drawing.Point(268, 29);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(211, 49);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ボタン制御";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Crimson;
            this.label1.Location = new System.Drawing.Point(87, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "※ボタン右クリックで削除";
            // 
            // button_NewButton
            // 
            this.button_NewButton.Enabled = false;
            this.button_NewButton.Location = new System.Drawing.Point(6, 18);
            this.button_NewButton.Name = "button_NewButton";
            this.button_NewButton.Size = new System.Drawing.Size(75, 23);
            this.button_NewButton.TabIndex = 0;
            this.button_NewButton.Text = "新規追加";
            this.button_NewButton.UseVisualStyleBackColor = true;
            this.button_NewButton.Click += new System.EventHandler(this.button_NewButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "ElvinixElvinix.xml";
            this.openFileDialog.Filter = "XMLファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
            this.openFileDialog.Title = "エフェクトファイルを選択してください";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.FileName = "ElvinixElvinix.xml";
            this.saveFileDialog.Filter = "XMLファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
            this.saveFileDialog.Title = "エフェクトファイルを選択してください";
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 455);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(508, 230);
            this.Name = "FormMain";
            this.Text = "ニコ生XmlEditor";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Open;
        private PrjElvinixEffect.CustomTabControl tabControl;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Save;
        private System.Windows.Forms.ToolStripMenuItem 編集EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_NewButton;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_NewTab;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DelTab;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_EditTab;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_NewTab;
        private System.Windows.Forms.Button button_DelTab;
        private System.Windows.Forms.Button button_EditTab;
        private System.Windows.Forms.Button button_NewButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SaveAs;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_New;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ReLoad;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label label1;
    }
}
