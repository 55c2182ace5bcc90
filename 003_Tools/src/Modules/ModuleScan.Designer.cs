using Common;
using Tools.Forms;

namespace Tools.Modules
{
    partial class ModuleScan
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleScan));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolBarPath = new System.Windows.Forms.ToolStrip();
            this.btnPathAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.btnPathAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPathAddIISDir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPathDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPathDetail = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.listBoxPaths = new System.Windows.Forms.ListBox();
            this.folderAddDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnRefreshCt = new System.Windows.Forms.LinkLabel();
            this.labelCtFileCount = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelCtBuildTime = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.btnCompare = new ButtonEx();
            this.label6 = new System.Windows.Forms.Label();
            this.btnBuildCt = new ButtonEx();
            this.labelEx2 = new LabelEx();
            this.labelEx1 = new LabelEx();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnRefreshCompare = new System.Windows.Forms.LinkLabel();
            this.labelCompareExFile = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelCompareTime = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPagePaths = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.upDownInterval = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxFts = new System.Windows.Forms.ListBox();
            this.toolBarFt2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFtQuickAdd1 = new System.Windows.Forms.ToolStripButton();
            this.btnFtQuickAdd2 = new System.Windows.Forms.ToolStripButton();
            this.btnFtQuickAdd3 = new System.Windows.Forms.ToolStripButton();
            this.btnFtQuickAdd4 = new System.Windows.Forms.ToolStripButton();
            this.btnFtQuickAdd5 = new System.Windows.Forms.ToolStripButton();
            this.btnFtQuickAdd6 = new System.Windows.Forms.ToolStripButton();
            this.toolBarFt1 = new System.Windows.Forms.ToolStrip();
            this.tbFTInput = new System.Windows.Forms.ToolStripTextBox();
            this.btnFtInputAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFtDel = new System.Windows.Forms.ToolStripSplitButton();
            this.btnFtDelSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFtDelAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageResult = new System.Windows.Forms.TabPage();
            this.moduleResult1 = new ModuleResult();
            this.toolBarPath.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPagePaths.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownInterval)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolBarFt2.SuspendLayout();
            this.toolBarFt1.SuspendLayout();
            this.tabPageResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "(18,29).png");
            this.imageList1.Images.SetKeyName(1, "(21,35).png");
            this.imageList1.Images.SetKeyName(2, "(17,15).png");
            // 
            // toolBarPath
            // 
            this.toolBarPath.AutoSize = false;
            this.toolBarPath.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBarPath.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPathAdd,
            this.toolStripSeparator3,
            this.btnPathDel,
            this.toolStripSeparator4,
            this.btnPathDetail});
            this.toolBarPath.Location = new System.Drawing.Point(3, 3);
            this.toolBarPath.Name = "toolBarPath";
            this.toolBarPath.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBarPath.Size = new System.Drawing.Size(680, 25);
            this.toolBarPath.TabIndex = 1;
            this.toolBarPath.Text = "toolStrip2";
            // 
            // btnPathAdd
            // 
            this.btnPathAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPathAddFolder,
            this.btnPathAddIISDir});
            this.btnPathAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathAdd.Name = "btnPathAdd";
            this.btnPathAdd.Size = new System.Drawing.Size(47, 22);
            this.btnPathAdd.Text = "添加";
            this.btnPathAdd.ButtonClick += new System.EventHandler(this.btnAddPath_ButtonClick);
            // 
            // btnPathAddFolder
            // 
            this.btnPathAddFolder.Name = "btnPathAddFolder";
            this.btnPathAddFolder.Size = new System.Drawing.Size(172, 22);
            this.btnPathAddFolder.Text = "文件夹";
            this.btnPathAddFolder.Click += new System.EventHandler(this.btnAddPathFolder_Click);
            // 
            // btnPathAddIISDir
            // 
            this.btnPathAddIISDir.Name = "btnPathAddIISDir";
            this.btnPathAddIISDir.Size = new System.Drawing.Size(172, 22);
            this.btnPathAddIISDir.Text = "IIS站点或虚拟目录";
            this.btnPathAddIISDir.Click += new System.EventHandler(this.btnAddPathIISDir_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPathDel
            // 
            this.btnPathDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathDel.Name = "btnPathDel";
            this.btnPathDel.Size = new System.Drawing.Size(35, 22);
            this.btnPathDel.Text = "删除";
            this.btnPathDel.Click += new System.EventHandler(this.btnDelPath_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPathDetail
            // 
            this.btnPathDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPathDetail.Name = "btnPathDetail";
            this.btnPathDetail.Size = new System.Drawing.Size(59, 22);
            this.btnPathDetail.Text = "详细设置";
            this.btnPathDetail.Click += new System.EventHandler(this.btnPathDetail_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // listBoxPaths
            // 
            this.listBoxPaths.FormattingEnabled = true;
            this.listBoxPaths.IntegralHeight = false;
            this.listBoxPaths.ItemHeight = 12;
            this.listBoxPaths.Location = new System.Drawing.Point(6, 31);
            this.listBoxPaths.Name = "listBoxPaths";
            this.listBoxPaths.Size = new System.Drawing.Size(328, 359);
            this.listBoxPaths.TabIndex = 0;
            this.listBoxPaths.SelectedIndexChanged += new System.EventHandler(this.lBoxPaths_SelectedIndexChanged);
            this.listBoxPaths.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lBoxPaths_MouseMove);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnRefreshCt);
            this.groupBox4.Controls.Add(this.labelCtFileCount);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.labelCtBuildTime);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(381, 30);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(267, 128);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "对照表信息";
            // 
            // btnRefreshCt
            // 
            this.btnRefreshCt.AutoSize = true;
            this.btnRefreshCt.Location = new System.Drawing.Point(108, 82);
            this.btnRefreshCt.Name = "btnRefreshCt";
            this.btnRefreshCt.Size = new System.Drawing.Size(29, 12);
            this.btnRefreshCt.TabIndex = 22;
            this.btnRefreshCt.TabStop = true;
            this.btnRefreshCt.Text = "刷新";
            this.btnRefreshCt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnRefreshCt_LinkClicked);
            // 
            // labelCtFileCount
            // 
            this.labelCtFileCount.AutoSize = true;
            this.labelCtFileCount.Location = new System.Drawing.Point(118, 52);
            this.labelCtFileCount.Name = "labelCtFileCount";
            this.labelCtFileCount.Size = new System.Drawing.Size(71, 12);
            this.labelCtFileCount.TabIndex = 21;
            this.labelCtFileCount.Text = "[FileCount]";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(53, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 20;
            this.label5.Text = "信息数量:";
            // 
            // labelCtBuildTime
            // 
            this.labelCtBuildTime.AutoSize = true;
            this.labelCtBuildTime.Location = new System.Drawing.Point(118, 27);
            this.labelCtBuildTime.Name = "labelCtBuildTime";
            this.labelCtBuildTime.Size = new System.Drawing.Size(95, 12);
            this.labelCtBuildTime.TabIndex = 19;
            this.labelCtBuildTime.Text = "[BuildDateTime]";
            this.labelCtBuildTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(53, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "生成时间:";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 2000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem2.Text = "1222";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageInfo);
            this.tabControl1.Controls.Add(this.tabPagePaths);
            this.tabControl1.Controls.Add(this.tabPageResult);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(694, 421);
            this.tabControl1.TabIndex = 19;
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.label7);
            this.tabPageInfo.Controls.Add(this.btnCompare);
            this.tabPageInfo.Controls.Add(this.label6);
            this.tabPageInfo.Controls.Add(this.btnBuildCt);
            this.tabPageInfo.Controls.Add(this.labelEx2);
            this.tabPageInfo.Controls.Add(this.labelEx1);
            this.tabPageInfo.Controls.Add(this.label11);
            this.tabPageInfo.Controls.Add(this.groupBox3);
            this.tabPageInfo.Controls.Add(this.groupBox4);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 21);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfo.Size = new System.Drawing.Size(686, 396);
            this.tabPageInfo.TabIndex = 2;
            this.tabPageInfo.Text = "扫描";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("SimSun", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(178, 217);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 19);
            this.label7.TabIndex = 30;
            this.label7.Text = "对比扫描";
            // 
            // btnCompare
            // 
            this.btnCompare.DownImage = null;
            this.btnCompare.HoverImage = null;
            this.btnCompare.Location = new System.Drawing.Point(39, 211);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(128, 128);
            this.btnCompare.TabIndex = 29;
            this.btnCompare.Text = "对比扫描";
            this.btnCompare.UseVisualStyleBackColor = true;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("SimSun", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(178, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(109, 19);
            this.label6.TabIndex = 28;
            this.label6.Text = "生成对照表";
            // 
            // btnBuildCt
            // 
            this.btnBuildCt.DownImage = null;
            this.btnBuildCt.HoverImage = null;
            this.btnBuildCt.Location = new System.Drawing.Point(39, 30);
            this.btnBuildCt.Name = "btnBuildCt";
            this.btnBuildCt.Size = new System.Drawing.Size(128, 128);
            this.btnBuildCt.TabIndex = 27;
            this.btnBuildCt.Text = "生成对照表";
            this.btnBuildCt.UseVisualStyleBackColor = true;
            this.btnBuildCt.Click += new System.EventHandler(this.btnBuildComparisonTable_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.LineDistance = 5;
            this.labelEx2.Location = new System.Drawing.Point(171, 245);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(208, 55);
            this.labelEx2.TabIndex = 26;
            this.labelEx2.Text = "通过扫描目标路径的文件，与对照表进行比较，从而将路径内的文件的情况（增、删、改）反映给用户。";
            // 
            // labelEx1
            // 
            this.labelEx1.LineDistance = 5;
            this.labelEx1.Location = new System.Drawing.Point(171, 64);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(190, 73);
            this.labelEx1.TabIndex = 25;
            this.labelEx1.Text = "对照表的作用就是对扫描路径的文件的进行一次“登记”，当进行防篡改轮询扫描时，以此作为差别对照的依据。";
            // 
            // label11
            // 
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Location = new System.Drawing.Point(18, 180);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(650, 2);
            this.label11.TabIndex = 24;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnRefreshCompare);
            this.groupBox3.Controls.Add(this.labelCompareExFile);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.labelCompareTime);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(381, 211);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(267, 128);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "对比扫描信息";
            // 
            // btnRefreshCompare
            // 
            this.btnRefreshCompare.AutoSize = true;
            this.btnRefreshCompare.Location = new System.Drawing.Point(110, 82);
            this.btnRefreshCompare.Name = "btnRefreshCompare";
            this.btnRefreshCompare.Size = new System.Drawing.Size(29, 12);
            this.btnRefreshCompare.TabIndex = 22;
            this.btnRefreshCompare.TabStop = true;
            this.btnRefreshCompare.Text = "刷新";
            this.btnRefreshCompare.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnRefreshCompare_LinkClicked);
            // 
            // labelCompareExFile
            // 
            this.labelCompareExFile.AutoSize = true;
            this.labelCompareExFile.Location = new System.Drawing.Point(130, 52);
            this.labelCompareExFile.Name = "labelCompareExFile";
            this.labelCompareExFile.Size = new System.Drawing.Size(71, 12);
            this.labelCompareExFile.TabIndex = 21;
            this.labelCompareExFile.Text = "[FileCount]";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(53, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 12);
            this.label8.TabIndex = 20;
            this.label8.Text = "异常文件数:";
            // 
            // labelCompareTime
            // 
            this.labelCompareTime.AutoSize = true;
            this.labelCompareTime.Location = new System.Drawing.Point(130, 27);
            this.labelCompareTime.Name = "labelCompareTime";
            this.labelCompareTime.Size = new System.Drawing.Size(95, 12);
            this.labelCompareTime.TabIndex = 19;
            this.labelCompareTime.Text = "[BuildDateTime]";
            this.labelCompareTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(41, 27);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "上次扫描时间:";
            // 
            // tabPagePaths
            // 
            this.tabPagePaths.Controls.Add(this.groupBox2);
            this.tabPagePaths.Controls.Add(this.listBoxPaths);
            this.tabPagePaths.Controls.Add(this.toolBarPath);
            this.tabPagePaths.Controls.Add(this.groupBox1);
            this.tabPagePaths.Location = new System.Drawing.Point(4, 21);
            this.tabPagePaths.Name = "tabPagePaths";
            this.tabPagePaths.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePaths.Size = new System.Drawing.Size(686, 396);
            this.tabPagePaths.TabIndex = 1;
            this.tabPagePaths.Text = "扫描设置";
            this.tabPagePaths.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.upDownInterval);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(340, 31);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(340, 49);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "自动扫描";
            // 
            // upDownInterval
            // 
            this.upDownInterval.Location = new System.Drawing.Point(121, 17);
            this.upDownInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.upDownInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownInterval.Name = "upDownInterval";
            this.upDownInterval.Size = new System.Drawing.Size(81, 21);
            this.upDownInterval.TabIndex = 4;
            this.upDownInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.upDownInterval.Leave += new System.EventHandler(this.upDownInterval_Leave);
            this.upDownInterval.MouseUp += new System.Windows.Forms.MouseEventHandler(this.upDownInterval_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(208, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "分钟";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(62, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "扫描间隔";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxFts);
            this.groupBox1.Controls.Add(this.toolBarFt2);
            this.groupBox1.Controls.Add(this.toolBarFt1);
            this.groupBox1.Location = new System.Drawing.Point(340, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 304);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "扫描文件类型(全局)";
            // 
            // listBoxFts
            // 
            this.listBoxFts.ColumnWidth = 80;
            this.listBoxFts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxFts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxFts.FormattingEnabled = true;
            this.listBoxFts.IntegralHeight = false;
            this.listBoxFts.ItemHeight = 12;
            this.listBoxFts.Location = new System.Drawing.Point(3, 42);
            this.listBoxFts.MultiColumn = true;
            this.listBoxFts.Name = "listBoxFts";
            this.listBoxFts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxFts.Size = new System.Drawing.Size(248, 259);
            this.listBoxFts.TabIndex = 3;
            this.listBoxFts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxFt_DrawItem);
            // 
            // toolBarFt2
            // 
            this.toolBarFt2.AutoSize = false;
            this.toolBarFt2.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolBarFt2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBarFt2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator6,
            this.btnFtQuickAdd1,
            this.btnFtQuickAdd2,
            this.btnFtQuickAdd3,
            this.btnFtQuickAdd4,
            this.btnFtQuickAdd5,
            this.btnFtQuickAdd6});
            this.toolBarFt2.Location = new System.Drawing.Point(251, 42);
            this.toolBarFt2.Name = "toolBarFt2";
            this.toolBarFt2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBarFt2.Size = new System.Drawing.Size(86, 259);
            this.toolBarFt2.TabIndex = 4;
            this.toolBarFt2.Text = "快速添加";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(0, 6, 0, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(84, 13);
            this.toolStripLabel1.Text = "快速添加";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(84, 6);
            // 
            // btnFtQuickAdd1
            // 
            this.btnFtQuickAdd1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFtQuickAdd1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtQuickAdd1.Name = "btnFtQuickAdd1";
            this.btnFtQuickAdd1.Size = new System.Drawing.Size(84, 17);
            this.btnFtQuickAdd1.Tag = "website";
            this.btnFtQuickAdd1.Text = "网页";
            this.btnFtQuickAdd1.Click += new System.EventHandler(this.btnFtQuickAdd_Click);
            // 
            // btnFtQuickAdd2
            // 
            this.btnFtQuickAdd2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFtQuickAdd2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtQuickAdd2.Name = "btnFtQuickAdd2";
            this.btnFtQuickAdd2.Size = new System.Drawing.Size(84, 17);
            this.btnFtQuickAdd2.Tag = "image";
            this.btnFtQuickAdd2.Text = "图像";
            this.btnFtQuickAdd2.Click += new System.EventHandler(this.btnFtQuickAdd_Click);
            // 
            // btnFtQuickAdd3
            // 
            this.btnFtQuickAdd3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFtQuickAdd3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtQuickAdd3.Name = "btnFtQuickAdd3";
            this.btnFtQuickAdd3.Size = new System.Drawing.Size(84, 17);
            this.btnFtQuickAdd3.Tag = "video";
            this.btnFtQuickAdd3.Text = "视频媒体";
            this.btnFtQuickAdd3.Click += new System.EventHandler(this.btnFtQuickAdd_Click);
            // 
            // btnFtQuickAdd4
            // 
            this.btnFtQuickAdd4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFtQuickAdd4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtQuickAdd4.Name = "btnFtQuickAdd4";
            this.btnFtQuickAdd4.Size = new System.Drawing.Size(84, 17);
            this.btnFtQuickAdd4.Tag = "audio";
            this.btnFtQuickAdd4.Text = "音频媒体";
            this.btnFtQuickAdd4.Click += new System.EventHandler(this.btnFtQuickAdd_Click);
            // 
            // btnFtQuickAdd5
            // 
            this.btnFtQuickAdd5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFtQuickAdd5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtQuickAdd5.Name = "btnFtQuickAdd5";
            this.btnFtQuickAdd5.Size = new System.Drawing.Size(84, 17);
            this.btnFtQuickAdd5.Tag = "text";
            this.btnFtQuickAdd5.Text = "文本文档";
            this.btnFtQuickAdd5.Click += new System.EventHandler(this.btnFtQuickAdd_Click);
            // 
            // btnFtQuickAdd6
            // 
            this.btnFtQuickAdd6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFtQuickAdd6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtQuickAdd6.Name = "btnFtQuickAdd6";
            this.btnFtQuickAdd6.Size = new System.Drawing.Size(84, 17);
            this.btnFtQuickAdd6.Tag = "compression";
            this.btnFtQuickAdd6.Text = "压缩";
            this.btnFtQuickAdd6.Click += new System.EventHandler(this.btnFtQuickAdd_Click);
            // 
            // toolBarFt1
            // 
            this.toolBarFt1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBarFt1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbFTInput,
            this.btnFtInputAdd,
            this.toolStripSeparator7,
            this.btnFtDel});
            this.toolBarFt1.Location = new System.Drawing.Point(3, 17);
            this.toolBarFt1.Name = "toolBarFt1";
            this.toolBarFt1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBarFt1.Size = new System.Drawing.Size(334, 25);
            this.toolBarFt1.TabIndex = 2;
            this.toolBarFt1.Text = "toolBarFt1";
            // 
            // tbFTInput
            // 
            this.tbFTInput.Name = "tbFTInput";
            this.tbFTInput.Size = new System.Drawing.Size(140, 25);
            // Mono sizes an empty ToolStripTextBox by its text; the width stays as a minimum.
            this.tbFTInput.TextBox.MinimumSize = new System.Drawing.Size(140, 0);
            // 
            // btnFtInputAdd
            // 
            this.btnFtInputAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtInputAdd.Name = "btnFtInputAdd";
            this.btnFtInputAdd.Size = new System.Drawing.Size(35, 22);
            this.btnFtInputAdd.Text = "添加";
            this.btnFtInputAdd.Click += new System.EventHandler(this.btnFtInputAdd_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFtDel
            // 
            this.btnFtDel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFtDelSelected,
            this.toolStripSeparator5,
            this.btnFtDelAll});
            this.btnFtDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFtDel.Name = "btnFtDel";
            this.btnFtDel.Size = new System.Drawing.Size(47, 22);
            this.btnFtDel.Text = "删除";
            this.btnFtDel.ButtonClick += new System.EventHandler(this.btnFtDel_ButtonClick);
            // 
            // btnFtDelSelected
            // 
            this.btnFtDelSelected.Name = "btnFtDelSelected";
            this.btnFtDelSelected.Size = new System.Drawing.Size(122, 22);
            this.btnFtDelSelected.Text = "删除选中";
            this.btnFtDelSelected.Click += new System.EventHandler(this.btnFtDelSelected_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(119, 6);
            // 
            // btnFtDelAll
            // 
            this.btnFtDelAll.Name = "btnFtDelAll";
            this.btnFtDelAll.Size = new System.Drawing.Size(122, 22);
            this.btnFtDelAll.Text = "删除全部";
            this.btnFtDelAll.Click += new System.EventHandler(this.btnFtDelAll_Click);
            // 
            // tabPageResult
            // 
            this.tabPageResult.Controls.Add(this.moduleResult1);
            this.tabPageResult.Location = new System.Drawing.Point(4, 21);
            this.tabPageResult.Name = "tabPageResult";
            this.tabPageResult.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageResult.Size = new System.Drawing.Size(686, 396);
            this.tabPageResult.TabIndex = 3;
            this.tabPageResult.Text = "扫描结果";
            this.tabPageResult.UseVisualStyleBackColor = true;
            // 
            // moduleResult1
            // 
            this.moduleResult1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleResult1.Location = new System.Drawing.Point(3, 3);
            this.moduleResult1.Name = "moduleResult1";
            this.moduleResult1.Size = new System.Drawing.Size(680, 390);
            this.moduleResult1.TabIndex = 0;
            // 
            // ModuleScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "ModuleScan";
            this.Size = new System.Drawing.Size(694, 421);
            this.toolBarPath.ResumeLayout(false);
            this.toolBarPath.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageInfo.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPagePaths.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownInterval)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolBarFt2.ResumeLayout(false);
            this.toolBarFt2.PerformLayout();
            this.toolBarFt1.ResumeLayout(false);
            this.toolBarFt1.PerformLayout();
            this.tabPageResult.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStrip toolBarPath;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripSplitButton btnPathAdd;
        private System.Windows.Forms.ToolStripMenuItem btnPathAddFolder;
        private System.Windows.Forms.ToolStripMenuItem btnPathAddIISDir;
        private System.Windows.Forms.ListBox listBoxPaths;
        private System.Windows.Forms.ToolStripButton btnPathDel;
        private System.Windows.Forms.FolderBrowserDialog folderAddDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labelCtBuildTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPagePaths;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnPathDetail;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolBarFt1;
        private System.Windows.Forms.ToolStripSplitButton btnFtDel;
        private System.Windows.Forms.ToolStripMenuItem btnFtDelSelected;
        private System.Windows.Forms.ToolStripTextBox tbFTInput;
        private System.Windows.Forms.ToolStripButton btnFtInputAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem btnFtDelAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.TabPage tabPageResult;
        private System.Windows.Forms.Label labelCtFileCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown upDownInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel btnRefreshCt;
        private ModuleResult moduleResult1;
        private System.Windows.Forms.ListBox listBoxFts;
        private System.Windows.Forms.ToolStrip toolBarFt2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btnFtQuickAdd1;
        private System.Windows.Forms.ToolStripButton btnFtQuickAdd2;
        private System.Windows.Forms.ToolStripButton btnFtQuickAdd3;
        private System.Windows.Forms.ToolStripButton btnFtQuickAdd4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btnFtQuickAdd5;
        private System.Windows.Forms.ToolStripButton btnFtQuickAdd6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.LinkLabel btnRefreshCompare;
        private System.Windows.Forms.Label labelCompareExFile;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelCompareTime;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private ButtonEx btnBuildCt;
        private System.Windows.Forms.Label label6;
        private ButtonEx btnCompare;
        private System.Windows.Forms.Label label7;
    }
}
