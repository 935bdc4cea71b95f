namespace PrjElvinixKeyTouch
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer and the context menu, both created with it in
            // InitializeComponent. Disposing it stops the timer from ticking after the form is
            // gone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form dispose releases the controls added to Controls, including the picture
            // box.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrjElvinixKeyTouch.FormMain));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_TopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Version = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.CornflowerBlue;
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(349, 106);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // timerMain
            // 
            this.timerMain.Enabled = true;
            this.timerMain.Interval = 33;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_TopMost,
            this.ToolStripMenuItem_Open,
            this.ToolStripMenuItem_Version,
            this.ToolStripMenuItem_Exit});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(204, 114);
            // 
            // ToolStripMenuItem_TopMost
            // 
            this.ToolStripMenuItem_TopMost.Name = "ToolStripMenuItem_TopMost";
            this.ToolStripMenuItem_TopMost.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_TopMost.Text = "最前面にする(&T)";
            this.ToolStripMenuItem_TopMost.Click += new System.EventHandler(this.ToolStripMenuItem_TopMost_Click);
            // 
            // ToolStripMenuItem_Open
            // 
            this.ToolStripMenuItem_Open.Name = "ToolStripMenuItem_Open";
            this.ToolStripMenuItem_Open.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_Open.Text = "保存フォルダを開く(&O)";
            this.ToolStripMenuItem_Open.Click += new System.EventHandler(this.ToolStripMenuItem_Open_Click);
            // 
            // ToolStripMenuItem_Version
            // 
            this.ToolStripMenuItem_Version.Name = "ToolStripMenuItem_Version";
            this.ToolStripMenuItem_Version.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_Version.Text = "バージョン情報(&A)";
            this.ToolStripMenuItem_Version.Click += new System.EventHandler(this.ToolStripMenuItem_Version_Click);
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_Exit.Text = "終了(&X)";
            this.ToolStripMenuItem_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Exit_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 106);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "KeyTouch";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// ピクチャーボックス
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox;

        /// <summary>
        /// メインタイマー 30msで動かしていい感じ
        /// </summary>
        private System.Windows.Forms.Timer timerMain;

        /// <summary>
        /// コンテクスチメニュー
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;

        /// <summary>
        /// 「終了」メニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;

        /// <summary>
        /// 「最前面にする」メニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_TopMost;

        /// <summary>
        /// 「バージョン情報」メニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Version;

        /// <summary>
        /// 「保存フォルダを開く」メニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Open;
    }
}
