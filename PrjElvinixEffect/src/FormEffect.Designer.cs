using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrjElvinixEffect
{
	/// <summary>
	/// エフェクトメインフォーム
	/// </summary>
	public partial class FormEffect : Form
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton toolStripButton_Open;
		private System.Windows.Forms.ToolStripButton toolStripButton_ReLoad;
		private System.Windows.Forms.ToolStripButton toolStripButton_Option;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private PrjElvinixEffect.CustomTabControl tabControl;
		private System.Windows.Forms.Panel panel_Layer;
		private System.Windows.Forms.GroupBox groupBox_Layer0;
		private System.Windows.Forms.ListBox listBox_Layer0;
		private System.Windows.Forms.GroupBox groupBox_Layer1;
		private System.Windows.Forms.ListBox listBox_Layer1;
		private System.Windows.Forms.GroupBox groupBox_Layer2;
		private System.Windows.Forms.ListBox listBox_Layer2;
		private System.Windows.Forms.GroupBox groupBox_Layer3;
		private System.Windows.Forms.ListBox listBox_Layer3;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEffect));
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_Open = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_ReLoad = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Option = new System.Windows.Forms.ToolStripButton();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.tabControl = new PrjElvinixEffect.CustomTabControl();
			this.panel_Layer = new System.Windows.Forms.Panel();
			this.groupBox_Layer0 = new System.Windows.Forms.GroupBox();
			this.listBox_Layer0 = new System.Windows.Forms.ListBox();
			this.groupBox_Layer1 = new System.Windows.Forms.GroupBox();
			this.listBox_Layer1 = new System.Windows.Forms.ListBox();
			this.groupBox_Layer2 = new System.Windows.Forms.GroupBox();
			this.listBox_Layer2 = new System.Windows.Forms.ListBox();
			this.groupBox_Layer3 = new System.Windows.Forms.GroupBox();
			this.listBox_Layer3 = new System.Windows.Forms.ListBox();
			this.toolStrip.SuspendLayout();
			this.panel_Layer.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton_Open,
			this.toolStripButton_ReLoad,
			this.toolStripButton_Option});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(624, 25);
			this.toolStrip.TabIndex = 0;
			// 
			// toolStripButton_Open
			// 
			this.toolStripButton_Open.Image = global::PrjElvinixEffect.Properties.Resources.open;
			this.toolStripButton_Open.Name = "toolStripButton_Open";
			this.toolStripButton_Open.Size = new System.Drawing.Size(52, 22);
			this.toolStripButton_Open.Text = "開く";
			this.toolStripButton_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
			// 
			// toolStripButton_ReLoad
			// 
			this.toolStripButton_ReLoad.Image = global::PrjElvinixEffect.Properties.Resources.reopen;
			this.toolStripButton_ReLoad.Name = "toolStripButton_ReLoad";
			this.toolStripButton_ReLoad.Size = new System.Drawing.Size(76, 22);
			this.toolStripButton_ReLoad.Text = "再読み込み";
			this.toolStripButton_ReLoad.Click += new System.EventHandler(this.toolStripButton_ReLoad_Click);
			// 
			// toolStripButton_Option
			// 
			this.toolStripButton_Option.Image = global::PrjElvinixEffect.Properties.Resources.spanner;
			this.toolStripButton_Option.Name = "toolStripButton_Option";
			this.toolStripButton_Option.Size = new System.Drawing.Size(76, 22);
			this.toolStripButton_Option.Text = "オプション";
			this.toolStripButton_Option.Click += new System.EventHandler(this.toolStripButton_Option_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "XMLファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.TabIndex = 1;
			// 
			// panel_Layer
			// 
			this.panel_Layer.Controls.Add(this.groupBox_Layer3);
			this.panel_Layer.Controls.Add(this.groupBox_Layer2);
			this.panel_Layer.Controls.Add(this.groupBox_Layer1);
			this.panel_Layer.Controls.Add(this.groupBox_Layer0);
			this.panel_Layer.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel_Layer.Name = "panel_Layer";
			this.panel_Layer.Size = new System.Drawing.Size(160, 400);
			this.panel_Layer.TabIndex = 2;
			// 
			// groupBox_Layer0
			// 
			this.groupBox_Layer0.Controls.Add(this.listBox_Layer0);
			this.groupBox_Layer0.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_Layer0.Name = "groupBox_Layer0";
			this.groupBox_Layer0.Size = new System.Drawing.Size(160, 100);
			this.groupBox_Layer0.TabIndex = 0;
			this.groupBox_Layer0.TabStop = false;
			this.groupBox_Layer0.Text = "レイヤー0";
			// 
			// listBox_Layer0
			// 
			this.listBox_Layer0.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox_Layer0.IntegralHeight = false;
			this.listBox_Layer0.Name = "listBox_Layer0";
			this.listBox_Layer0.TabIndex = 0;
			// 
			// groupBox_Layer1
			// 
			this.groupBox_Layer1.Controls.Add(this.listBox_Layer1);
			this.groupBox_Layer1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_Layer1.Name = "groupBox_Layer1";
			this.groupBox_Layer1.Size = new System.Drawing.Size(160, 100);
			this.groupBox_Layer1.TabIndex = 1;
			this.groupBox_Layer1.TabStop = false;
			this.groupBox_Layer1.Text = "レイヤー1";
			// 
			// listBox_Layer1
			// 
			this.listBox_Layer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox_Layer1.IntegralHeight = false;
			this.listBox_Layer1.Name = "listBox_Layer1";
			this.listBox_Layer1.TabIndex = 0;
			// 
			// groupBox_Layer2
			// 
			this.groupBox_Layer2.Controls.Add(this.listBox_Layer2);
			this.groupBox_Layer2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_Layer2.Name = "groupBox_Layer2";
			this.groupBox_Layer2.Size = new System.Drawing.Size(160, 100);
			this.groupBox_Layer2.TabIndex = 2;
			this.groupBox_Layer2.TabStop = false;
			this.groupBox_Layer2.Text = "レイヤー2";
			// 
			// listBox_Layer2
			// 
			this.listBox_Layer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox_Layer2.IntegralHeight = false;
			this.listBox_Layer2.Name = "listBox_Layer2";
			this.listBox_Layer2.TabIndex = 0;
			// 
			// groupBox_Layer3
			// 
			this.groupBox_Layer3.Controls.Add(this.listBox_Layer3);
			this.groupBox_Layer3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_Layer3.Name = "groupBox_Layer3";
			this.groupBox_Layer3.Size = new System.Drawing.Size(160, 100);
			this.groupBox_Layer3.TabIndex = 3;
			this.groupBox_Layer3.TabStop = false;
			this.groupBox_Layer3.Text = "レイヤー3";
			// 
			// listBox_Layer3
			// 
			this.listBox_Layer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox_Layer3.IntegralHeight = false;
			this.listBox_Layer3.Name = "listBox_Layer3";
			this.listBox_Layer3.TabIndex = 0;
			// 
			// FormEffect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 425);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.panel_Layer);
			this.Controls.Add(this.toolStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormEffect";
			this.Text = "ElvinixEffect";
			this.Load += new System.EventHandler(this.FormEffect_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEffect_FormClosing);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.panel_Layer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
