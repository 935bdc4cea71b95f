using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrjElvinixTimer {

    /// <summary>
    /// 項目の編集フォーム
    /// </summary>
    public partial class FormItem : Form {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_Index;
        private System.Windows.Forms.NumericUpDown numericUpDown_Hour;
        private System.Windows.Forms.NumericUpDown numericUpDown_Minute;
        private System.Windows.Forms.NumericUpDown numericUpDown_Second;
        private System.Windows.Forms.NumericUpDown numericUpDown_Mili;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_Index = new System.Windows.Forms.TextBox();
            this.numericUpDown_Hour = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Minute = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Second = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Mili = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Minute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Second)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Mili)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "項目";
            // 
            // textBox_Index
            // 
            this.textBox_Index.Location = new System.Drawing.Point(60, 12);
            this.textBox_Index.Name = "textBox_Index";
            this.textBox_Index.Size = new System.Drawing.Size(204, 19);
            this.textBox_Index.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "最速";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(101, 39);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = ":";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(153, 39);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = ":";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(205, 39);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = ".";
            // 
            // numericUpDown_Hour
            // 
            this.numericUpDown_Hour.Location = new System.Drawing.Point(60, 37);
            this.numericUpDown_Hour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.numericUpDown_Hour.Name = "numericUpDown_Hour";
            this.numericUpDown_Hour.Size = new System.Drawing.Size(40, 19);
            this.numericUpDown_Hour.TabIndex = 3;
            // 
            // numericUpDown_Minute
            // 
            this.numericUpDown_Minute.Location = new System.Drawing.Point(112, 37);
            this.numericUpDown_Minute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numericUpDown_Minute.Name = "numericUpDown_Minute";
            this.numericUpDown_Minute.Size = new System.Drawing.Size(40, 19);
            this.numericUpDown_Minute.TabIndex = 5;
            // 
            // numericUpDown_Second
            // 
            this.numericUpDown_Second.Location = new System.Drawing.Point(164, 37);
            this.numericUpDown_Second.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numericUpDown_Second.Name = "numericUpDown_Second";
            this.numericUpDown_Second.Size = new System.Drawing.Size(40, 19);
            this.numericUpDown_Second.TabIndex = 7;
            // 
            // numericUpDown_Mili
            // 
            this.numericUpDown_Mili.Location = new System.Drawing.Point(216, 37);
            this.numericUpDown_Mili.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDown_Mili.Name = "numericUpDown_Mili";
            this.numericUpDown_Mili.Size = new System.Drawing.Size(48, 19);
            this.numericUpDown_Mili.TabIndex = 9;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(108, 66);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 10;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(189, 66);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 11;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // FormItem
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(276, 101);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_Index);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericUpDown_Hour);
            this.Controls.Add(this.numericUpDown_Minute);
            this.Controls.Add(this.numericUpDown_Second);
            this.Controls.Add(this.numericUpDown_Mili);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "項目の編集";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Minute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Second)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Mili)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
