using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace PrjElvinixXmlEditor
{
	/// <summary>
	/// Description of FormSelectCom.
	/// </summary>
	public partial class FormSelectCom : System.Windows.Forms.Form 
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.RadioButton radioButton_img;
		private System.Windows.Forms.RadioButton radioButton_snd;
		private System.Windows.Forms.RadioButton radioButton_text;
		private System.Windows.Forms.RadioButton radioButton_exe;
		private System.Windows.Forms.RadioButton radioButton_nya;
		private System.Windows.Forms.RadioButton radioButton_time;
		private System.Windows.Forms.RadioButton radioButton_send;
		private System.Windows.Forms.RadioButton radioButton_admsend;
		private System.Windows.Forms.RadioButton radioButton_filter;
		private System.Windows.Forms.RadioButton radioButton_next;
		private System.Windows.Forms.RadioButton radioButton_nyane;
		private System.Windows.Forms.RadioButton radioButton_imgne;
		private System.Windows.Forms.RadioButton radioButton_ext;
		private System.Windows.Forms.RadioButton radioButton_swf;
		private System.Windows.Forms.RadioButton radioButton_swfne;
		private System.Windows.Forms.RadioButton radioButton_sndne;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectCom));
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.radioButton_img = new System.Windows.Forms.RadioButton();
			this.radioButton_snd = new System.Windows.Forms.RadioButton();
			this.radioButton_text = new System.Windows.Forms.RadioButton();
			this.radioButton_exe = new System.Windows.Forms.RadioButton();
			this.radioButton_nya = new System.Windows.Forms.RadioButton();
			this.radioButton_time = new System.Windows.Forms.RadioButton();
			this.radioButton_send = new System.Windows.Forms.RadioButton();
			this.radioButton_admsend = new System.Windows.Forms.RadioButton();
			this.radioButton_filter = new System.Windows.Forms.RadioButton();
			this.radioButton_next = new System.Windows.Forms.RadioButton();
			this.radioButton_nyane = new System.Windows.Forms.RadioButton();
			this.radioButton_imgne = new System.Windows.Forms.RadioButton();
			this.radioButton_ext = new System.Windows.Forms.RadioButton();
			this.radioButton_swf = new System.Windows.Forms.RadioButton();
			this.radioButton_swfne = new System.Windows.Forms.RadioButton();
			this.radioButton_sndne = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(172, 335);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 9;
			this.button_OK.Text = "適用";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(172, 306);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 8;
			this.button_Cancel.Text = "キャンセル";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// radioButton_img
			// 
			this.radioButton_img.AutoSize = true;
			this.radioButton_img.Checked = true;
			this.radioButton_img.Location = new System.Drawing.Point(12, 12);
			this.radioButton_img.Name = "radioButton_img";
			this.radioButton_img.Size = new System.Drawing.Size(133, 16);
			this.radioButton_img.TabIndex = 0;
			this.radioButton_img.TabStop = true;
			this.radioButton_img.Text = "画像ファイルを表示する";
			this.radioButton_img.UseVisualStyleBackColor = true;
			// 
			// radioButton_snd
			// 
			this.radioButton_snd.AutoSize = true;
			this.radioButton_snd.Location = new System.Drawing.Point(12, 144);
			this.radioButton_snd.Name = "radioButton_snd";
			this.radioButton_snd.Size = new System.Drawing.Size(112, 16);
			this.radioButton_snd.TabIndex = 2;
			this.radioButton_snd.Text = "サウンドを再生する";
			this.radioButton_snd.UseVisualStyleBackColor = true;
			// 
			// radioButton_text
			// 
			this.radioButton_text.AutoSize = true;
			this.radioButton_text.Location = new System.Drawing.Point(12, 188);
			this.radioButton_text.Name = "radioButton_text";
			this.radioButton_text.Size = new System.Drawing.Size(111, 16);
			this.radioButton_text.TabIndex = 3;
			this.radioButton_text.Text = "テキストを表示する";
			this.radioButton_text.UseVisualStyleBackColor = true;
			// 
			// radioButton_exe
			// 
			this.radioButton_exe.AutoSize = true;
			this.radioButton_exe.Location = new System.Drawing.Point(12, 210);
			this.radioButton_exe.Name = "radioButton_exe";
			this.radioButton_exe.Size = new System.Drawing.Size(109, 16);
			this.radioButton_exe.TabIndex = 4;
			this.radioButton_exe.Text = "ファイルを実行する";
			this.radioButton_exe.UseVisualStyleBackColor = true;
			// 
			// radioButton_nya
			// 
			this.radioButton_nya.AutoSize = true;
			this.radioButton_nya.Location = new System.Drawing.Point(12, 56);
			this.radioButton_nya.Name = "radioButton_nya";
			this.radioButton_nya.Size = new System.Drawing.Size(97, 16);
			this.radioButton_nya.TabIndex = 1;
			this.radioButton_nya.Text = "nya を表示する";
			this.radioButton_nya.UseVisualStyleBackColor = true;
			// 
			// radioButton_time
			// 
			this.radioButton_time.AutoSize = true;
			this.radioButton_time.Location = new System.Drawing.Point(12, 232);
			this.radioButton_time.Name = "radioButton_time";
			this.radioButton_time.Size = new System.Drawing.Size(149, 16);
			this.radioButton_time.TabIndex = 5;
			this.radioButton_time.Text = "エフェクトの時間を設定する";
			this.radioButton_time.UseVisualStyleBackColor = true;
			// 
			// radioButton_send
			// 
			this.radioButton_send.AutoSize = true;
			this.radioButton_send.Location = new System.Drawing.Point(12, 254);
			this.radioButton_send.Name = "radioButton_send";
			this.radioButton_send.Size = new System.Drawing.Size(108, 16);
			this.radioButton_send.TabIndex = 6;
			this.radioButton_send.Text = "コメントを送信する";
			this.radioButton_send.UseVisualStyleBackColor = true;
			// 
			// radioButton_admsend
			// 
			this.radioButton_admsend.AutoSize = true;
			this.radioButton_admsend.Location = new System.Drawing.Point(12, 276);
			this.radioButton_admsend.Name = "radioButton_admsend";
			this.radioButton_admsend.Size = new System.Drawing.Size(132, 16);
			this.radioButton_admsend.TabIndex = 7;
			this.radioButton_admsend.Text = "運営コメントを送信する";
			this.radioButton_admsend.UseVisualStyleBackColor = true;
			// 
			// radioButton_filter
			// 
			this.radioButton_filter.AutoSize = true;
			this.radioButton_filter.Location = new System.Drawing.Point(12, 298);
			this.radioButton_filter.Name = "radioButton_filter";
			this.radioButton_filter.Size = new System.Drawing.Size(118, 16);
			this.radioButton_filter.TabIndex = 8;
			this.radioButton_filter.Text = "フィルターを設定する";
			this.radioButton_filter.UseVisualStyleBackColor = true;
			// 
			// radioButton_next
			// 
			this.radioButton_next.AutoSize = true;
			this.radioButton_next.Location = new System.Drawing.Point(12, 320);
			this.radioButton_next.Name = "radioButton_next";
			this.radioButton_next.Size = new System.Drawing.Size(137, 16);
			this.radioButton_next.TabIndex = 8;
			this.radioButton_next.Text = "次のエフェクトを実行する";
			this.radioButton_next.UseVisualStyleBackColor = true;
			// 
			// radioButton_nyane
			// 
			this.radioButton_nyane.AutoSize = true;
			this.radioButton_nyane.Location = new System.Drawing.Point(12, 78);
			this.radioButton_nyane.Name = "radioButton_nyane";
			this.radioButton_nyane.Size = new System.Drawing.Size(157, 16);
			this.radioButton_nyane.TabIndex = 1;
			this.radioButton_nyane.Text = "nya を表示する（エラー無し）";
			this.radioButton_nyane.UseVisualStyleBackColor = true;
			// 
			// radioButton_imgne
			// 
			this.radioButton_imgne.AutoSize = true;
			this.radioButton_imgne.Location = new System.Drawing.Point(12, 34);
			this.radioButton_imgne.Name = "radioButton_imgne";
			this.radioButton_imgne.Size = new System.Drawing.Size(193, 16);
			this.radioButton_imgne.TabIndex = 0;
			this.radioButton_imgne.Text = "画像ファイルを表示する（エラー無し）";
			this.radioButton_imgne.UseVisualStyleBackColor = true;
			// 
			// radioButton_ext
			// 
			this.radioButton_ext.AutoSize = true;
			this.radioButton_ext.Location = new System.Drawing.Point(12, 342);
			this.radioButton_ext.Name = "radioButton_ext";
			this.radioButton_ext.Size = new System.Drawing.Size(102, 16);
			this.radioButton_ext.TabIndex = 8;
			this.radioButton_ext.Text = "無料延長を試す";
			this.radioButton_ext.UseVisualStyleBackColor = true;
			// 
			// radioButton_swf
			// 
			this.radioButton_swf.AutoSize = true;
			this.radioButton_swf.Location = new System.Drawing.Point(12, 100);
			this.radioButton_swf.Name = "radioButton_swf";
			this.radioButton_swf.Size = new System.Drawing.Size(97, 16);
			this.radioButton_swf.TabIndex = 1;
			this.radioButton_swf.Text = "swf を表示する";
			this.radioButton_swf.UseVisualStyleBackColor = true;
			// 
			// radioButton_swfne
			// 
			this.radioButton_swfne.AutoSize = true;
			this.radioButton_swfne.Location = new System.Drawing.Point(12, 122);
			this.radioButton_swfne.Name = "radioButton_swfne";
			this.radioButton_swfne.Size = new System.Drawing.Size(157, 16);
			this.radioButton_swfne.TabIndex = 1;
			this.radioButton_swfne.Text = "swf を表示する（エラー無し）";
			this.radioButton_swfne.UseVisualStyleBackColor = true;
			// 
			// radioButton_sndne
			// 
			this.radioButton_sndne.AutoSize = true;
			this.radioButton_sndne.Location = new System.Drawing.Point(12, 166);
			this.radioButton_sndne.Name = "radioButton_sndne";
			this.radioButton_sndne.Size = new System.Drawing.Size(172, 16);
			this.radioButton_sndne.TabIndex = 1;
			this.radioButton_sndne.Text = "サウンドを再生する（エラー無し）";
			this.radioButton_sndne.UseVisualStyleBackColor = true;
			// 
			// FormSelectCom
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(259, 370);
			this.Controls.Add(this.radioButton_sndne);
			this.Controls.Add(this.radioButton_swfne);
			this.Controls.Add(this.radioButton_nyane);
			this.Controls.Add(this.radioButton_swf);
			this.Controls.Add(this.radioButton_nya);
			this.Controls.Add(this.radioButton_ext);
			this.Controls.Add(this.radioButton_next);
			this.Controls.Add(this.radioButton_filter);
			this.Controls.Add(this.radioButton_admsend);
			this.Controls.Add(this.radioButton_send);
			this.Controls.Add(this.radioButton_time);
			this.Controls.Add(this.radioButton_exe);
			this.Controls.Add(this.radioButton_text);
			this.Controls.Add(this.radioButton_snd);
			this.Controls.Add(this.radioButton_imgne);
			this.Controls.Add(this.radioButton_img);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectCom";
			this.Text = "ニコ生XmlEditor   -   命令選択";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
