namespace Tools.Forms
{
    partial class FrmScanPathDetail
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxFts = new System.Windows.Forms.ListBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnFtBrowserAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFtDelAll = new System.Windows.Forms.ToolStripButton();
            this.btnFtDel = new System.Windows.Forms.ToolStripButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tbFtInput = new System.Windows.Forms.ToolStripTextBox();
            this.btnFtInputAdd = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listBoxExcludes = new System.Windows.Forms.ListBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnExcludeBrowserAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExcludeDelAll = new System.Windows.Forms.ToolStripButton();
            this.btnExcludeDel = new System.Windows.Forms.ToolStripButton();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.tbExcludeInput = new System.Windows.Forms.ToolStripTextBox();
            this.btnExcludeInputAdd = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxFts);
            this.groupBox1.Controls.Add(this.toolStrip1);
            this.groupBox1.Controls.Add(this.toolStrip3);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 350);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文件类型";
            // 
            // listBoxFts
            // 
            this.listBoxFts.AllowDrop = true;
            this.listBoxFts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxFts.FormattingEnabled = true;
            this.listBoxFts.IntegralHeight = false;
            this.listBoxFts.ItemHeight = 12;
            this.listBoxFts.Location = new System.Drawing.Point(3, 67);
            this.listBoxFts.Name = "listBoxFts";
            this.listBoxFts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxFts.Size = new System.Drawing.Size(226, 280);
            this.listBoxFts.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFtBrowserAdd,
            this.toolStripSeparator1,
            this.btnFtDelAll,
            this.btnFtDel});
            this.toolStrip1.Location = new System.Drawing.Point(3, 42);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(226, 25);
            this.toolStrip1.TabIndex = 22;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnFtBrowserAdd
            // 
            this.btnFtBrowserAdd.Enabled = false;
            this.btnFtBrowserAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtBrowserAdd.Name = "btnFtBrowserAdd";
            this.btnFtBrowserAdd.Size = new System.Drawing.Size(59, 22);
            this.btnFtBrowserAdd.Text = "浏览添加";
            this.btnFtBrowserAdd.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFtDelAll
            // 
            this.btnFtDelAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtDelAll.Name = "btnFtDelAll";
            this.btnFtDelAll.Size = new System.Drawing.Size(59, 22);
            this.btnFtDelAll.Text = "删除全部";
            this.btnFtDelAll.Click += new System.EventHandler(this.btnFtDelAll_Click);
            // 
            // btnFtDel
            // 
            this.btnFtDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtDel.Name = "btnFtDel";
            this.btnFtDel.Size = new System.Drawing.Size(35, 22);
            this.btnFtDel.Text = "删除";
            this.btnFtDel.Click += new System.EventHandler(this.btnFtDel_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.CanOverflow = false;
            this.toolStrip3.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbFtInput,
            this.btnFtInputAdd});
            this.toolStrip3.Location = new System.Drawing.Point(3, 17);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip3.Size = new System.Drawing.Size(226, 25);
            this.toolStrip3.TabIndex = 21;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // tbFtInput
            // 
            this.tbFtInput.Name = "tbFtInput";
            this.tbFtInput.Size = new System.Drawing.Size(160, 25);
            // Mono sizes an empty ToolStripTextBox by its text; the width stays as a minimum.
            this.tbFtInput.TextBox.MinimumSize = new System.Drawing.Size(160, 0);
            // 
            // btnFtInputAdd
            // 
            this.btnFtInputAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtInputAdd.Name = "btnFtInputAdd";
            this.btnFtInputAdd.Size = new System.Drawing.Size(35, 22);
            this.btnFtInputAdd.Text = "添加";
            this.btnFtInputAdd.Click += new System.EventHandler(this.btnFtInputAdd_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listBoxExcludes);
            this.groupBox2.Controls.Add(this.toolStrip2);
            this.groupBox2.Controls.Add(this.toolStrip5);
            this.groupBox2.Location = new System.Drawing.Point(250, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(329, 350);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "排除项";
            // 
            // listBoxExcludes
            // 
            this.listBoxExcludes.AllowDrop = true;
            this.listBoxExcludes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxExcludes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxExcludes.FormattingEnabled = true;
            this.listBoxExcludes.IntegralHeight = false;
            this.listBoxExcludes.ItemHeight = 16;
            this.listBoxExcludes.Location = new System.Drawing.Point(3, 67);
            this.listBoxExcludes.Name = "listBoxExcludes";
            this.listBoxExcludes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxExcludes.Size = new System.Drawing.Size(323, 280);
            this.listBoxExcludes.TabIndex = 15;
            this.listBoxExcludes.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxExcludes_DrawItem);
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExcludeBrowserAdd,
            this.toolStripSeparator2,
            this.btnExcludeDelAll,
            this.btnExcludeDel});
            this.toolStrip2.Location = new System.Drawing.Point(3, 42);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(323, 25);
            this.toolStrip2.TabIndex = 20;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnExcludeBrowserAdd
            // 
            this.btnExcludeBrowserAdd.Enabled = false;
            this.btnExcludeBrowserAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcludeBrowserAdd.Name = "btnExcludeBrowserAdd";
            this.btnExcludeBrowserAdd.Size = new System.Drawing.Size(59, 22);
            this.btnExcludeBrowserAdd.Text = "浏览添加";
            this.btnExcludeBrowserAdd.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExcludeDelAll
            // 
            this.btnExcludeDelAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcludeDelAll.Name = "btnExcludeDelAll";
            this.btnExcludeDelAll.Size = new System.Drawing.Size(59, 22);
            this.btnExcludeDelAll.Text = "删除全部";
            this.btnExcludeDelAll.Click += new System.EventHandler(this.btnExcludeDelAll_Click);
            // 
            // btnExcludeDel
            // 
            this.btnExcludeDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcludeDel.Name = "btnExcludeDel";
            this.btnExcludeDel.Size = new System.Drawing.Size(35, 22);
            this.btnExcludeDel.Text = "删除";
            this.btnExcludeDel.Click += new System.EventHandler(this.btnExcludeDel_Click);
            // 
            // toolStrip5
            // 
            this.toolStrip5.CanOverflow = false;
            this.toolStrip5.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip5.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbExcludeInput,
            this.btnExcludeInputAdd});
            this.toolStrip5.Location = new System.Drawing.Point(3, 17);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip5.Size = new System.Drawing.Size(323, 25);
            this.toolStrip5.TabIndex = 22;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // tbExcludeInput
            // 
            this.tbExcludeInput.Name = "tbExcludeInput";
            this.tbExcludeInput.Size = new System.Drawing.Size(160, 25);
            // Mono sizes an empty ToolStripTextBox by its text; the width stays as a minimum.
            this.tbExcludeInput.TextBox.MinimumSize = new System.Drawing.Size(160, 0);
            // 
            // btnExcludeInputAdd
            // 
            this.btnExcludeInputAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcludeInputAdd.Name = "btnExcludeInputAdd";
            this.btnExcludeInputAdd.Size = new System.Drawing.Size(35, 22);
            this.btnExcludeInputAdd.Text = "添加";
            this.btnExcludeInputAdd.Click += new System.EventHandler(this.btnExcludeInputAdd_Click);
            // 
            // FrmScanPathDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 376);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmScanPathDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmPathSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox listBoxFts;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox listBoxExcludes;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnExcludeDel;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripTextBox tbFtInput;
        private System.Windows.Forms.ToolStripButton btnFtInputAdd;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnFtDel;
        private System.Windows.Forms.ToolStripButton btnFtDelAll;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripTextBox tbExcludeInput;
        private System.Windows.Forms.ToolStripButton btnExcludeInputAdd;
        private System.Windows.Forms.ToolStripButton btnExcludeDelAll;
        private System.Windows.Forms.ToolStripButton btnFtBrowserAdd;
        private System.Windows.Forms.ToolStripButton btnExcludeBrowserAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
