namespace PrjElvinixEffectPlugin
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.button_Connect = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.label_ConnectError = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label_ConnectSuccess = new System.Windows.Forms.Label();
			this.timerMain = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// button_Connect
			// 
			this.button_Connect.Location = new System.Drawing.Point(198, 12);
			this.button_Connect.Name = "button_Connect";
			this.button_Connect.Size = new System.Drawing.Size(75, 23);
			this.button_Connect.TabIndex = 2;
			this.button_Connect.Text = "接続";
			this.button_Connect.UseVisualStyleBackColor = true;
			this.button_Connect.Click += new System.EventHandler(this.button_Connect_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "PrjElvinixEffect.exe";
			this.openFileDialog.Filter = "EXEファイル(*.exe)|*.exe|すべてのファイル(*.*)|*.*";
			this.openFileDialog.Title = "PrjElvinixEffect.exe を選択してください";
			// 
			// label_ConnectError
			// 
			this.label_ConnectError.AutoSize = true;
			this.label_ConnectError.ForeColor = System.Drawing.Color.Crimson;
			this.label_ConnectError.Location = new System.Drawing.Point(12, 29);
			this.label_ConnectError.Name = "label_ConnectError";
			this.label_ConnectError.Size = new System.Drawing.Size(174, 12);
			this.label_ConnectError.TabIndex = 3;
			this.label_ConnectError.Text = "ニコ生Effectに接続できませんでした";
			this.label_ConnectError.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(130, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "ニコ生Effect に接続します";
			// 
			// label_ConnectSuccess
			// 
			this.label_ConnectSuccess.AutoSize = true;
			this.label_ConnectSuccess.Location = new System.Drawing.Point(12, 29);
			this.label_ConnectSuccess.Name = "label_ConnectSuccess";
			this.label_ConnectSuccess.Size = new System.Drawing.Size(81, 12);
			this.label_ConnectSuccess.TabIndex = 5;
			this.label_ConnectSuccess.Text = "～　接続中　～";
			this.label_ConnectSuccess.Visible = false;
			// 
			// timerMain
			// 
			this.timerMain.Enabled = true;
			this.timerMain.Interval = 1000;
			this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(285, 54);
			this.Controls.Add(this.label_ConnectSuccess);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label_ConnectError);
			this.Controls.Add(this.button_Connect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 110);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(200, 27);
			this.Name = "FormMain";
			this.Text = "ニコ生Effect on ニコ生Comment";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Button button_Connect;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Label label_ConnectError;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label_ConnectSuccess;
		private System.Windows.Forms.Timer timerMain;
	}
}
