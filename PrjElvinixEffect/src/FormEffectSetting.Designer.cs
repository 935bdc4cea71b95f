using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// エフェクト表示領域（デスクトップの取込み領域）の入力ダイアログ
	/// </summary>
	public partial class FormEffectSetting : Form
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label_X;
		private System.Windows.Forms.NumericUpDown numericUpDown_X;
		private System.Windows.Forms.Label label_Y;
		private System.Windows.Forms.NumericUpDown numericUpDown_Y;
		private System.Windows.Forms.Label label_W;
		private System.Windows.Forms.NumericUpDown numericUpDown_W;
		private System.Windows.Forms.Label label_H;
		private System.Windows.Forms.NumericUpDown numericUpDown_H;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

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
			this.label_X = new System.Windows.Forms.Label();
			this.numericUpDown_X = new System.Windows.Forms.NumericUpDown();
			this.label_Y = new System.Windows.Forms.Label();
			this.numericUpDown_Y = new System.Windows.Forms.NumericUpDown();
			this.label_W = new System.Windows.Forms.Label();
			this.numericUpDown_W = new System.Windows.Forms.NumericUpDown();
			this.label_H = new System.Windows.Forms.Label();
			this.numericUpDown_H = new System.Windows.Forms.NumericUpDown();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_X)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Y)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_H)).BeginInit();
			this.SuspendLayout();
			// 
			// label_X
			// 
			this.label_X.AutoSize = true;
			this.label_X.Location = new System.Drawing.Point(12, 14);
			this.label_X.Name = "label_X";
			this.label_X.Size = new System.Drawing.Size(41, 12);
			this.label_X.TabIndex = 0;
			this.label_X.Text = "Ｘ座標";
			// 
			// numericUpDown_X
			// 
			this.numericUpDown_X.Location = new System.Drawing.Point(72, 12);
			this.numericUpDown_X.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.numericUpDown_X.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
			this.numericUpDown_X.Name = "numericUpDown_X";
			this.numericUpDown_X.Size = new System.Drawing.Size(100, 19);
			this.numericUpDown_X.TabIndex = 1;
			// 
			// label_Y
			// 
			this.label_Y.AutoSize = true;
			this.label_Y.Location = new System.Drawing.Point(12, 39);
			this.label_Y.Name = "label_Y";
			this.label_Y.Size = new System.Drawing.Size(41, 12);
			this.label_Y.TabIndex = 2;
			this.label_Y.Text = "Ｙ座標";
			// 
			// numericUpDown_Y
			// 
			this.numericUpDown_Y.Location = new System.Drawing.Point(72, 37);
			this.numericUpDown_Y.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.numericUpDown_Y.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
			this.numericUpDown_Y.Name = "numericUpDown_Y";
			this.numericUpDown_Y.Size = new System.Drawing.Size(100, 19);
			this.numericUpDown_Y.TabIndex = 3;
			// 
			// label_W
			// 
			this.label_W.AutoSize = true;
			this.label_W.Location = new System.Drawing.Point(12, 64);
			this.label_W.Name = "label_W";
			this.label_W.Size = new System.Drawing.Size(41, 12);
			this.label_W.TabIndex = 4;
			this.label_W.Text = "幅";
			// 
			// numericUpDown_W
			// 
			this.numericUpDown_W.Location = new System.Drawing.Point(72, 62);
			this.numericUpDown_W.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.numericUpDown_W.Minimum = new decimal(new int[] {
            252,
            0,
            0,
            0});
			this.numericUpDown_W.Name = "numericUpDown_W";
			this.numericUpDown_W.Size = new System.Drawing.Size(100, 19);
			this.numericUpDown_W.TabIndex = 5;
			// 
			// label_H
			// 
			this.label_H.AutoSize = true;
			this.label_H.Location = new System.Drawing.Point(12, 89);
			this.label_H.Name = "label_H";
			this.label_H.Size = new System.Drawing.Size(41, 12);
			this.label_H.TabIndex = 6;
			this.label_H.Text = "高さ";
			// 
			// numericUpDown_H
			// 
			this.numericUpDown_H.Location = new System.Drawing.Point(72, 87);
			this.numericUpDown_H.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.numericUpDown_H.Minimum = new decimal(new int[] {
            189,
            0,
            0,
            0});
			this.numericUpDown_H.Name = "numericUpDown_H";
			this.numericUpDown_H.Size = new System.Drawing.Size(100, 19);
			this.numericUpDown_H.TabIndex = 7;
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(16, 118);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 8;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(97, 118);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 9;
			this.button_Cancel.Text = "キャンセル";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// FormEffectSetting
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(188, 153);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.numericUpDown_X);
			this.Controls.Add(this.label_X);
			this.Controls.Add(this.numericUpDown_Y);
			this.Controls.Add(this.label_Y);
			this.Controls.Add(this.numericUpDown_W);
			this.Controls.Add(this.label_W);
			this.Controls.Add(this.numericUpDown_H);
			this.Controls.Add(this.label_H);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEffectSetting";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "エフェクト表示領域設定";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_X)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Y)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_H)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
