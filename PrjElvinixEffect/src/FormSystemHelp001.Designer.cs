using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// ヘルプ表示ダイアログ（背景の取込み）
	/// </summary>
	public partial class FormSystemHelp001 : Form
	{
		private System.ComponentModel.IContainer components = null;

		protected System.Windows.Forms.PictureBox pictureBox_Help;
		private System.Windows.Forms.Button button_OK;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox_Help = new System.Windows.Forms.PictureBox();
			this.button_OK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Help)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox_Help
			// 
			this.pictureBox_Help.Image = global::PrjElvinixEffect.Properties.Resources.help001;
			this.pictureBox_Help.Location = new System.Drawing.Point(12, 12);
			this.pictureBox_Help.Name = "pictureBox_Help";
			this.pictureBox_Help.Size = new System.Drawing.Size(320, 240);
			this.pictureBox_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_Help.TabIndex = 0;
			this.pictureBox_Help.TabStop = false;
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(257, 262);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// FormSystemHelp001
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_OK;
			this.ClientSize = new System.Drawing.Size(344, 297);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.pictureBox_Help);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSystemHelp001";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ヘルプ";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Help)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
