using System.Drawing;
using System.Windows.Forms;

namespace Tools {
	partial class MainForm {
		private System.ComponentModel.IContainer components = null;
		private ToolStripButton mbtnScanFilter;
		private Panel panelMain;
		private ToolStripButton mbtnResult;
		private ToolStripButton mbtnGeneral;
		private ToolStripSeparator toolStripSeparator1;
		private StatusStrip statusStrip1;
		private ToolStrip toolStrip1;
		private ToolStripButton btnModuleScan;
		private ToolStripStatusLabel labelServiceStatus;
		private ToolStripButton btnModuleBackup;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripStatusLabel btnRefreshServiceStatus;
		private ToolStripStatusLabel btnServiceInstall;
		private ToolStripStatusLabel btnServiceStartStop;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.panelMain = new System.Windows.Forms.Panel();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.btnServiceInstall = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnServiceStartStop = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnRefreshServiceStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelServiceStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnModuleScan = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnModuleBackup = new System.Windows.Forms.ToolStripButton();
			this.mbtnGeneral = new System.Windows.Forms.ToolStripButton();
			this.mbtnScanFilter = new System.Windows.Forms.ToolStripButton();
			this.mbtnResult = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 52);
			// 
			// panelMain
			// 
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 52);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(694, 421);
			this.panelMain.TabIndex = 1;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnServiceInstall,
            this.btnServiceStartStop,
            this.btnRefreshServiceStatus,
            this.labelServiceStatus,
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 473);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.statusStrip1.ShowItemToolTips = true;
			this.statusStrip1.Size = new System.Drawing.Size(694, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// btnServiceInstall
			// 
			this.btnServiceInstall.IsLink = true;
			this.btnServiceInstall.Name = "btnServiceInstall";
			this.btnServiceInstall.Size = new System.Drawing.Size(31, 17);
			this.btnServiceInstall.Text = "安装";
			this.btnServiceInstall.Click += new System.EventHandler(this.btnServiceInstall_Click);
			// 
			// btnServiceStartStop
			// 
			this.btnServiceStartStop.IsLink = true;
			this.btnServiceStartStop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
			this.btnServiceStartStop.Name = "btnServiceStartStop";
			this.btnServiceStartStop.Size = new System.Drawing.Size(35, 17);
			this.btnServiceStartStop.Text = "启/停";
			this.btnServiceStartStop.Click += new System.EventHandler(this.btnServiceStartStop_Click);
			// 
			// btnRefreshServiceStatus
			// 
			this.btnRefreshServiceStatus.IsLink = true;
			this.btnRefreshServiceStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
			this.btnRefreshServiceStatus.Name = "btnRefreshServiceStatus";
			this.btnRefreshServiceStatus.Size = new System.Drawing.Size(31, 17);
			this.btnRefreshServiceStatus.Text = "刷新";
			this.btnRefreshServiceStatus.ToolTipText = "刷新";
			this.btnRefreshServiceStatus.Click += new System.EventHandler(this.btnRefreshServiceStatus_Click);
			// 
			// labelServiceStatus
			// 
			this.labelServiceStatus.AutoSize = false;
			this.labelServiceStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.labelServiceStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.labelServiceStatus.Name = "labelServiceStatus";
			this.labelServiceStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelServiceStatus.Size = new System.Drawing.Size(80, 17);
			this.labelServiceStatus.Text = "未知";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(59, 17);
			this.toolStripStatusLabel1.Text = "服务状态:";
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnModuleScan,
            this.toolStripSeparator2,
            this.btnModuleBackup});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(694, 52);
			this.toolStrip1.Stretch = true;
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnModuleScan
			// 
			this.btnModuleScan.AutoSize = false;
			this.btnModuleScan.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnModuleScan.Name = "btnModuleScan";
			this.btnModuleScan.Size = new System.Drawing.Size(60, 49);
			this.btnModuleScan.Text = "扫描";
			this.btnModuleScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnModuleScan.Click += new System.EventHandler(this.btnModuleScan_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 52);
			// 
			// btnModuleBackup
			// 
			this.btnModuleBackup.AutoSize = false;
			this.btnModuleBackup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnModuleBackup.Name = "btnModuleBackup";
			this.btnModuleBackup.Size = new System.Drawing.Size(60, 49);
			this.btnModuleBackup.Text = "备份";
			this.btnModuleBackup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnModuleBackup.Click += new System.EventHandler(this.btnModuleBackup_Click);
			// 
			// mbtnGeneral
			// 
			this.mbtnGeneral.Name = "mbtnGeneral";
			this.mbtnGeneral.Size = new System.Drawing.Size(23, 23);
			// 
			// mbtnScanFilter
			// 
			this.mbtnScanFilter.Name = "mbtnScanFilter";
			this.mbtnScanFilter.Size = new System.Drawing.Size(23, 23);
			// 
			// mbtnResult
			// 
			this.mbtnResult.Name = "mbtnResult";
			this.mbtnResult.Size = new System.Drawing.Size(23, 23);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(694, 495);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VALTATOR";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
