namespace Tools.Modules
{
    partial class ModuleBackup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxPaths = new System.Windows.Forms.GroupBox();
            this.listBoxPaths = new System.Windows.Forms.ListBox();
            this.toolStripPaths = new System.Windows.Forms.ToolStrip();
            this.btnPathAdd = new System.Windows.Forms.ToolStripButton();
            this.btnPathDel = new System.Windows.Forms.ToolStripButton();
            this.groupBoxFileTypes = new System.Windows.Forms.GroupBox();
            this.listBoxFts = new System.Windows.Forms.ListBox();
            this.checkBoxAllFileTypes = new System.Windows.Forms.CheckBox();
            this.toolStripFts = new System.Windows.Forms.ToolStrip();
            this.tbFtInput = new System.Windows.Forms.ToolStripTextBox();
            this.btnFtInputAdd = new System.Windows.Forms.ToolStripButton();
            this.btnFtDel = new System.Windows.Forms.ToolStripButton();
            this.groupBoxSavePath = new System.Windows.Forms.GroupBox();
            this.btnSavePath = new System.Windows.Forms.Button();
            this.tbSavePath = new System.Windows.Forms.TextBox();
            this.groupBoxSchedule = new System.Windows.Forms.GroupBox();
            this.userControlSchedule = new Tools.Modules.UserControlSchedule();
            this.groupBoxLastBackup = new System.Windows.Forms.GroupBox();
            this.listBoxFailed = new System.Windows.Forms.ListBox();
            this.labelLastResult = new System.Windows.Forms.Label();
            this.labelLastFile = new System.Windows.Forms.Label();
            this.labelLastTime = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxPaths.SuspendLayout();
            this.toolStripPaths.SuspendLayout();
            this.groupBoxFileTypes.SuspendLayout();
            this.toolStripFts.SuspendLayout();
            this.groupBoxSavePath.SuspendLayout();
            this.groupBoxSchedule.SuspendLayout();
            this.groupBoxLastBackup.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPaths
            // 
            this.groupBoxPaths.Controls.Add(this.listBoxPaths);
            this.groupBoxPaths.Controls.Add(this.toolStripPaths);
            this.groupBoxPaths.Location = new System.Drawing.Point(6, 6);
            this.groupBoxPaths.Name = "groupBoxPaths";
            this.groupBoxPaths.Size = new System.Drawing.Size(330, 190);
            this.groupBoxPaths.TabIndex = 0;
            this.groupBoxPaths.TabStop = false;
            this.groupBoxPaths.Text = "备份路径";
            // 
            // listBoxPaths
            // 
            this.listBoxPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxPaths.ItemHeight = 12;
            this.listBoxPaths.Name = "listBoxPaths";
            this.listBoxPaths.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxPaths.TabIndex = 1;
            // 
            // toolStripPaths
            // 
            this.toolStripPaths.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPaths.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPathAdd,
            this.btnPathDel});
            this.toolStripPaths.Name = "toolStripPaths";
            this.toolStripPaths.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripPaths.TabIndex = 0;
            // 
            // btnPathAdd
            // 
            this.btnPathAdd.Name = "btnPathAdd";
            this.btnPathAdd.Text = "添加";
            this.btnPathAdd.Click += new System.EventHandler(this.btnPathAdd_Click);
            // 
            // btnPathDel
            // 
            this.btnPathDel.Name = "btnPathDel";
            this.btnPathDel.Text = "删除";
            this.btnPathDel.Click += new System.EventHandler(this.btnPathDel_Click);
            // 
            // groupBoxFileTypes
            // 
            this.groupBoxFileTypes.Controls.Add(this.listBoxFts);
            this.groupBoxFileTypes.Controls.Add(this.checkBoxAllFileTypes);
            this.groupBoxFileTypes.Controls.Add(this.toolStripFts);
            this.groupBoxFileTypes.Location = new System.Drawing.Point(6, 200);
            this.groupBoxFileTypes.Name = "groupBoxFileTypes";
            this.groupBoxFileTypes.Size = new System.Drawing.Size(330, 215);
            this.groupBoxFileTypes.TabIndex = 1;
            this.groupBoxFileTypes.TabStop = false;
            this.groupBoxFileTypes.Text = "备份文件类型";
            // 
            // listBoxFts
            // 
            this.listBoxFts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxFts.ItemHeight = 12;
            this.listBoxFts.Name = "listBoxFts";
            this.listBoxFts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxFts.TabIndex = 2;
            // 
            // checkBoxAllFileTypes
            // 
            this.checkBoxAllFileTypes.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxAllFileTypes.Name = "checkBoxAllFileTypes";
            this.checkBoxAllFileTypes.Size = new System.Drawing.Size(324, 20);
            this.checkBoxAllFileTypes.TabIndex = 1;
            this.checkBoxAllFileTypes.Text = "全部文件类型 (*.*)";
            this.checkBoxAllFileTypes.UseVisualStyleBackColor = true;
            this.checkBoxAllFileTypes.Click += new System.EventHandler(this.checkBoxAllFileTypes_Click);
            // 
            // toolStripFts
            // 
            this.toolStripFts.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripFts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbFtInput,
            this.btnFtInputAdd,
            this.btnFtDel});
            this.toolStripFts.Name = "toolStripFts";
            this.toolStripFts.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripFts.TabIndex = 0;
            // 
            // tbFtInput
            // 
            this.tbFtInput.Name = "tbFtInput";
            this.tbFtInput.Size = new System.Drawing.Size(140, 25);
            // Mono sizes an empty ToolStripTextBox by its text; the width stays as a minimum.
            this.tbFtInput.TextBox.MinimumSize = new System.Drawing.Size(140, 0);
            // 
            // btnFtInputAdd
            // 
            this.btnFtInputAdd.Name = "btnFtInputAdd";
            this.btnFtInputAdd.Text = "添加";
            this.btnFtInputAdd.Click += new System.EventHandler(this.btnFtInputAdd_Click);
            // 
            // btnFtDel
            // 
            this.btnFtDel.Name = "btnFtDel";
            this.btnFtDel.Text = "删除";
            this.btnFtDel.Click += new System.EventHandler(this.btnFtDel_Click);
            // 
            // groupBoxSavePath
            // 
            this.groupBoxSavePath.Controls.Add(this.btnSavePath);
            this.groupBoxSavePath.Controls.Add(this.tbSavePath);
            this.groupBoxSavePath.Location = new System.Drawing.Point(342, 6);
            this.groupBoxSavePath.Name = "groupBoxSavePath";
            this.groupBoxSavePath.Size = new System.Drawing.Size(340, 50);
            this.groupBoxSavePath.TabIndex = 2;
            this.groupBoxSavePath.TabStop = false;
            this.groupBoxSavePath.Text = "保存位置";
            // 
            // btnSavePath
            // 
            this.btnSavePath.Location = new System.Drawing.Point(274, 18);
            this.btnSavePath.Name = "btnSavePath";
            this.btnSavePath.Size = new System.Drawing.Size(60, 23);
            this.btnSavePath.TabIndex = 1;
            this.btnSavePath.Text = "浏览";
            this.btnSavePath.UseVisualStyleBackColor = true;
            this.btnSavePath.Click += new System.EventHandler(this.btnSavePath_Click);
            // 
            // tbSavePath
            // 
            this.tbSavePath.Location = new System.Drawing.Point(6, 19);
            this.tbSavePath.Name = "tbSavePath";
            this.tbSavePath.ReadOnly = true;
            this.tbSavePath.Size = new System.Drawing.Size(262, 21);
            this.tbSavePath.TabIndex = 0;
            // 
            // groupBoxSchedule
            // 
            this.groupBoxSchedule.Controls.Add(this.userControlSchedule);
            this.groupBoxSchedule.Location = new System.Drawing.Point(342, 60);
            this.groupBoxSchedule.Name = "groupBoxSchedule";
            this.groupBoxSchedule.Size = new System.Drawing.Size(340, 225);
            this.groupBoxSchedule.TabIndex = 3;
            this.groupBoxSchedule.TabStop = false;
            this.groupBoxSchedule.Text = "自动备份";
            // 
            // userControlSchedule
            // 
            this.userControlSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlSchedule.Name = "userControlSchedule";
            this.userControlSchedule.TabIndex = 0;
            // 
            // groupBoxLastBackup
            // 
            this.groupBoxLastBackup.Controls.Add(this.listBoxFailed);
            this.groupBoxLastBackup.Controls.Add(this.labelLastResult);
            this.groupBoxLastBackup.Controls.Add(this.labelLastFile);
            this.groupBoxLastBackup.Controls.Add(this.labelLastTime);
            this.groupBoxLastBackup.Controls.Add(this.label3);
            this.groupBoxLastBackup.Controls.Add(this.label2);
            this.groupBoxLastBackup.Controls.Add(this.label1);
            this.groupBoxLastBackup.Location = new System.Drawing.Point(342, 289);
            this.groupBoxLastBackup.Name = "groupBoxLastBackup";
            this.groupBoxLastBackup.Size = new System.Drawing.Size(340, 126);
            this.groupBoxLastBackup.TabIndex = 4;
            this.groupBoxLastBackup.TabStop = false;
            this.groupBoxLastBackup.Text = "最近一次备份";
            // 
            // listBoxFailed
            // 
            this.listBoxFailed.ItemHeight = 12;
            this.listBoxFailed.Location = new System.Drawing.Point(8, 74);
            this.listBoxFailed.Name = "listBoxFailed";
            this.listBoxFailed.Size = new System.Drawing.Size(326, 40);
            this.listBoxFailed.TabIndex = 6;
            // 
            // labelLastResult
            // 
            this.labelLastResult.AutoSize = true;
            this.labelLastResult.Location = new System.Drawing.Point(72, 56);
            this.labelLastResult.Name = "labelLastResult";
            this.labelLastResult.TabIndex = 5;
            // 
            // labelLastFile
            // 
            this.labelLastFile.AutoSize = true;
            this.labelLastFile.Location = new System.Drawing.Point(72, 38);
            this.labelLastFile.Name = "labelLastFile";
            this.labelLastFile.TabIndex = 4;
            // 
            // labelLastTime
            // 
            this.labelLastTime.AutoSize = true;
            this.labelLastTime.Location = new System.Drawing.Point(72, 20);
            this.labelLastTime.Name = "labelLastTime";
            this.labelLastTime.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 56);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = "备份结果:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 38);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            this.label2.Text = "备份文件:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "备份时间:";
            // 
            // ModuleBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxLastBackup);
            this.Controls.Add(this.groupBoxSchedule);
            this.Controls.Add(this.groupBoxSavePath);
            this.Controls.Add(this.groupBoxFileTypes);
            this.Controls.Add(this.groupBoxPaths);
            this.Name = "ModuleBackup";
            this.Size = new System.Drawing.Size(694, 421);
            this.groupBoxPaths.ResumeLayout(false);
            this.groupBoxPaths.PerformLayout();
            this.toolStripPaths.ResumeLayout(false);
            this.toolStripPaths.PerformLayout();
            this.groupBoxFileTypes.ResumeLayout(false);
            this.groupBoxFileTypes.PerformLayout();
            this.toolStripFts.ResumeLayout(false);
            this.toolStripFts.PerformLayout();
            this.groupBoxSavePath.ResumeLayout(false);
            this.groupBoxSavePath.PerformLayout();
            this.groupBoxSchedule.ResumeLayout(false);
            this.groupBoxLastBackup.ResumeLayout(false);
            this.groupBoxLastBackup.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBoxPaths;
        private System.Windows.Forms.ListBox listBoxPaths;
        private System.Windows.Forms.ToolStrip toolStripPaths;
        private System.Windows.Forms.ToolStripButton btnPathAdd;
        private System.Windows.Forms.ToolStripButton btnPathDel;
        private System.Windows.Forms.GroupBox groupBoxFileTypes;
        private System.Windows.Forms.ListBox listBoxFts;
        private System.Windows.Forms.CheckBox checkBoxAllFileTypes;
        private System.Windows.Forms.ToolStrip toolStripFts;
        private System.Windows.Forms.ToolStripTextBox tbFtInput;
        private System.Windows.Forms.ToolStripButton btnFtInputAdd;
        private System.Windows.Forms.ToolStripButton btnFtDel;
        private System.Windows.Forms.GroupBox groupBoxSavePath;
        private System.Windows.Forms.Button btnSavePath;
        private System.Windows.Forms.TextBox tbSavePath;
        private System.Windows.Forms.GroupBox groupBoxSchedule;
        private UserControlSchedule userControlSchedule;
        private System.Windows.Forms.GroupBox groupBoxLastBackup;
        private System.Windows.Forms.ListBox listBoxFailed;
        private System.Windows.Forms.Label labelLastResult;
        private System.Windows.Forms.Label labelLastFile;
        private System.Windows.Forms.Label labelLastTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
