using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// エラー表示ダイアログ
	/// </summary>
	public partial class FormSystemError : Form
	{
		private System.ComponentModel.IContainer components = null;

		protected System.Windows.Forms.PictureBox pictureBox_Icon;
		private System.Windows.Forms.TextBox textBox_Message;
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
			this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
			this.textBox_Message = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox_Icon
			// 
			this.pictureBox_Icon.Image = global::PrjElvinixEffect.Properties.Resources.error;
			this.pictureBox_Icon.Location = new System.Drawing.Point(12, 12);
			this.pictureBox_Icon.Name = "pictureBox_Icon";
			this.pictureBox_Icon.Size = new System.Drawing.Size(32, 32);
			this.pictureBox_Icon.TabIndex = 0;
			this.pictureBox_Icon.TabStop = false;
			// 
			// textBox_Message
			// 
			this.textBox_Message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Message.Location = new System.Drawing.Point(56, 12);
			this.textBox_Message.Multiline = true;
			this.textBox_Message.Name = "textBox_Message";
			this.textBox_Message.ReadOnly = true;
			this.textBox_Message.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Message.Size = new System.Drawing.Size(364, 160);
			this.textBox_Message.TabIndex = 1;
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(345, 182);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 2;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// FormSystemError
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(432, 217);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.textBox_Message);
			this.Controls.Add(this.pictureBox_Icon);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSystemError";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "エラー";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
