/*
 * Edits when one program runs: a daily, weekly or monthly schedule plus a time of day, held in an
 * AutoServer entry inside a SchedulerSetting. RefreshData loads the settings through
 * SchedulerManager, finds or adds the entry for the given program, and pushes its values into the
 * time picker and the type combo. Changing the combo fills the matching group box from the entry
 * and then saves. Each edit (a type change, a weekday click, adding or deleting a month day,
 * leaving the picker, pressing Enter, releasing the mouse) calls SaveData, which rewrites the
 * entry from the controls and saves the whole scheduler. Weekdays are stored as comma-separated
 * numbers 1–7 from Monday to Sunday, and month days as comma-separated numbers 1–31.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using Common.Entity;

namespace Tools.Modules
{
    /// <summary>
    /// A daily schedule is stored as EveryWeek holding all seven days with EveryMonth null, so the
    /// daily and weekly forms share one field and are told apart only by that full list.
    /// </summary>
    public class UserControlSchedule : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cBoxType;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.GroupBox groupBoxOfWeek;
        private System.Windows.Forms.GroupBox groupBoxOfMonth;
        private System.Windows.Forms.CheckBox checkBoxWeek4;
        private System.Windows.Forms.CheckBox checkBoxWeek7;
        private System.Windows.Forms.CheckBox checkBoxWeek3;
        private System.Windows.Forms.CheckBox checkBoxWeek6;
        private System.Windows.Forms.CheckBox checkBoxWeek2;
        private System.Windows.Forms.CheckBox checkBoxWeek5;
        private System.Windows.Forms.CheckBox checkBoxWeek1;
        private System.Windows.Forms.Button btnMonthDel;
        private System.Windows.Forms.Button btnMonthAdd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown upDownDay;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox listBoxDaysInMonth;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Whole settings object read by GetAutoServer and handed entire to
        /// SchedulerManager.SaveSetting; it stays null until RefreshData runs, and until then
        /// SaveData returns false without saving.
        /// </summary>
        private SchedulerSetting scheduler;
        /// <summary>
        /// Entry for the current program, held inside scheduler.AutoServers, so changes made to it
        /// are part of what SaveData saves.
        /// </summary>
        private AutoServer autoserver;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cBoxType = new System.Windows.Forms.ComboBox();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.groupBoxOfWeek = new System.Windows.Forms.GroupBox();
            this.checkBoxWeek4 = new System.Windows.Forms.CheckBox();
            this.checkBoxWeek7 = new System.Windows.Forms.CheckBox();
            this.checkBoxWeek3 = new System.Windows.Forms.CheckBox();
            this.checkBoxWeek6 = new System.Windows.Forms.CheckBox();
            this.checkBoxWeek2 = new System.Windows.Forms.CheckBox();
            this.checkBoxWeek5 = new System.Windows.Forms.CheckBox();
            this.checkBoxWeek1 = new System.Windows.Forms.CheckBox();
            this.groupBoxOfMonth = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnMonthAdd = new System.Windows.Forms.Button();
            this.upDownDay = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.listBoxDaysInMonth = new System.Windows.Forms.ListBox();
            this.btnMonthDel = new System.Windows.Forms.Button();
            this.groupBoxOfWeek.SuspendLayout();
            this.groupBoxOfMonth.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownDay)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "计划任务";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(110, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "执行时间";
            // 
            // cBoxType
            // 
            this.cBoxType.FormattingEnabled = true;
            this.cBoxType.Items.AddRange(new object[] {
            "每天",
            "每周",
            "每月"});
            this.cBoxType.Location = new System.Drawing.Point(13, 18);
            this.cBoxType.Name = "cBoxType";
            this.cBoxType.Size = new System.Drawing.Size(91, 20);
            this.cBoxType.TabIndex = 2;
            this.cBoxType.SelectedIndexChanged += new System.EventHandler(this.cBoxType_SelectedIndexChanged);
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(110, 18);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(97, 21);
            this.dtpTime.TabIndex = 3;
            this.dtpTime.Leave += new System.EventHandler(this.dtpTime_Leave);
            this.dtpTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtpTime_MouseUp);
            this.dtpTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpTime_KeyDown);
            // 
            // groupBoxOfWeek
            // 
            this.groupBoxOfWeek.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOfWeek.Controls.Add(this.checkBoxWeek4);
            this.groupBoxOfWeek.Controls.Add(this.checkBoxWeek7);
            this.groupBoxOfWeek.Controls.Add(this.checkBoxWeek3);
            this.groupBoxOfWeek.Controls.Add(this.checkBoxWeek6);
            this.groupBoxOfWeek.Controls.Add(this.checkBoxWeek2);
            this.groupBoxOfWeek.Controls.Add(this.checkBoxWeek5);
            this.groupBoxOfWeek.Controls.Add(this.checkBoxWeek1);
            this.groupBoxOfWeek.Location = new System.Drawing.Point(4, 44);
            this.groupBoxOfWeek.Margin = new System.Windows.Forms.Padding(10);
            this.groupBoxOfWeek.Name = "groupBoxOfWeek";
            this.groupBoxOfWeek.Size = new System.Drawing.Size(299, 74);
            this.groupBoxOfWeek.TabIndex = 5;
            this.groupBoxOfWeek.TabStop = false;
            this.groupBoxOfWeek.Text = "每周";
            // 
            // checkBoxWeek4
            // 
            this.checkBoxWeek4.AutoSize = true;
            this.checkBoxWeek4.Location = new System.Drawing.Point(206, 20);
            this.checkBoxWeek4.Name = "checkBoxWeek4";
            this.checkBoxWeek4.Size = new System.Drawing.Size(60, 16);
            this.checkBoxWeek4.TabIndex = 7;
            this.checkBoxWeek4.Text = "星期四";
            this.checkBoxWeek4.UseVisualStyleBackColor = true;
            this.checkBoxWeek4.Click += new System.EventHandler(this.checkBoxWeek_Click);
            // 
            // checkBoxWeek7
            // 
            this.checkBoxWeek7.AutoSize = true;
            this.checkBoxWeek7.Location = new System.Drawing.Point(140, 42);
            this.checkBoxWeek7.Name = "checkBoxWeek7";
            this.checkBoxWeek7.Size = new System.Drawing.Size(60, 16);
            this.checkBoxWeek7.TabIndex = 6;
            this.checkBoxWeek7.Text = "星期日";
            this.checkBoxWeek7.UseVisualStyleBackColor = true;
            this.checkBoxWeek7.Click += new System.EventHandler(this.checkBoxWeek_Click);
            // 
            // checkBoxWeek3
            // 
            this.checkBoxWeek3.AutoSize = true;
            this.checkBoxWeek3.Location = new System.Drawing.Point(140, 20);
            this.checkBoxWeek3.Name = "checkBoxWeek3";
            this.checkBoxWeek3.Size = new System.Drawing.Size(60, 16);
            this.checkBoxWeek3.TabIndex = 5;
            this.checkBoxWeek3.Text = "星期三";
            this.checkBoxWeek3.UseVisualStyleBackColor = true;
            this.checkBoxWeek3.Click += new System.EventHandler(this.checkBoxWeek_Click);
            // 
            // checkBoxWeek6
            // 
            this.checkBoxWeek6.AutoSize = true;
            this.checkBoxWeek6.Location = new System.Drawing.Point(74, 42);
            this.checkBoxWeek6.Name = "checkBoxWeek6";
            this.checkBoxWeek6.Size = new System.Drawing.Size(60, 16);
            this.checkBoxWeek6.TabIndex = 4;
            this.checkBoxWeek6.Text = "星期六";
            this.checkBoxWeek6.UseVisualStyleBackColor = true;
            this.checkBoxWeek6.Click += new System.EventHandler(this.checkBoxWeek_Click);
            // 
            // checkBoxWeek2
            // 
            this.checkBoxWeek2.AutoSize = true;
            this.checkBoxWeek2.Location = new System.Drawing.Point(74, 20);
            this.checkBoxWeek2.Name = "checkBoxWeek2";
            this.checkBoxWeek2.Size = new System.Drawing.Size(60, 16);
            this.checkBoxWeek2.TabIndex = 3;
            this.checkBoxWeek2.Text = "星期二";
            this.checkBoxWeek2.UseVisualStyleBackColor = true;
            this.checkBoxWeek2.Click += new System.EventHandler(this.checkBoxWeek_Click);
            // 
            // checkBoxWeek5
            // 
            this.checkBoxWeek5.AutoSize = true;
            this.checkBoxWeek5.Location = new System.Drawing.Point(8, 42);
            this.checkBoxWeek5.Name = "checkBoxWeek5";
            this.checkBoxWeek5.Size = new System.Drawing.Size(60, 16);
            this.checkBoxWeek5.TabIndex = 2;
            this.checkBoxWeek5.Text = "星期五";
            this.checkBoxWeek5.UseVisualStyleBackColor = true;
            this.checkBoxWeek5.Click += new System.EventHandler(this.checkBoxWeek_Click);
            // 
            // checkBoxWeek1
            // 
            this.checkBoxWeek1.AutoSize = true;
            this.checkBoxWeek1.Location = new System.Drawing.Point(8, 20);
            this.checkBoxWeek1.Name = "checkBoxWeek1";
            this.checkBoxWeek1.Size = new System.Drawing.Size(60, 16);
            this.checkBoxWeek1.TabIndex = 1;
            this.checkBoxWeek1.Text = "星期一";
            this.checkBoxWeek1.UseVisualStyleBackColor = true;
            this.checkBoxWeek1.Click += new System.EventHandler(this.checkBoxWeek_Click);
            // 
            // groupBoxOfMonth
            // 
            this.groupBoxOfMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOfMonth.Controls.Add(this.groupBox1);
            this.groupBoxOfMonth.Controls.Add(this.label3);
            this.groupBoxOfMonth.Controls.Add(this.listBoxDaysInMonth);
            this.groupBoxOfMonth.Controls.Add(this.btnMonthDel);
            this.groupBoxOfMonth.Location = new System.Drawing.Point(4, 124);
            this.groupBoxOfMonth.Margin = new System.Windows.Forms.Padding(10);
            this.groupBoxOfMonth.Name = "groupBoxOfMonth";
            this.groupBoxOfMonth.Size = new System.Drawing.Size(299, 157);
            this.groupBoxOfMonth.TabIndex = 6;
            this.groupBoxOfMonth.TabStop = false;
            this.groupBoxOfMonth.Text = "每月";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnMonthAdd);
            this.groupBox1.Controls.Add(this.upDownDay);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(8, 100);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(285, 51);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "添加";
            // 
            // btnMonthAdd
            // 
            this.btnMonthAdd.Location = new System.Drawing.Point(156, 20);
            this.btnMonthAdd.Name = "btnMonthAdd";
            this.btnMonthAdd.Size = new System.Drawing.Size(50, 23);
            this.btnMonthAdd.TabIndex = 3;
            this.btnMonthAdd.Text = "添加";
            this.btnMonthAdd.UseVisualStyleBackColor = true;
            this.btnMonthAdd.Click += new System.EventHandler(this.btnMonthAdd_Click);
            // 
            // upDownDay
            // 
            this.upDownDay.Location = new System.Drawing.Point(82, 21);
            this.upDownDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.upDownDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownDay.Name = "upDownDay";
            this.upDownDay.Size = new System.Drawing.Size(45, 21);
            this.upDownDay.TabIndex = 1;
            this.upDownDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "每个月的";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(133, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "每月执行的日期:";
            // 
            // listBoxDaysInMonth
            // 
            this.listBoxDaysInMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxDaysInMonth.ColumnWidth = 30;
            this.listBoxDaysInMonth.ItemHeight = 12;
            this.listBoxDaysInMonth.Location = new System.Drawing.Point(8, 32);
            this.listBoxDaysInMonth.MultiColumn = true;
            this.listBoxDaysInMonth.Name = "listBoxDaysInMonth";
            this.listBoxDaysInMonth.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxDaysInMonth.Size = new System.Drawing.Size(229, 64);
            this.listBoxDaysInMonth.TabIndex = 6;
            // 
            // btnMonthDel
            // 
            this.btnMonthDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMonthDel.Location = new System.Drawing.Point(243, 71);
            this.btnMonthDel.Name = "btnMonthDel";
            this.btnMonthDel.Size = new System.Drawing.Size(50, 23);
            this.btnMonthDel.TabIndex = 4;
            this.btnMonthDel.Text = "删除";
            this.btnMonthDel.UseVisualStyleBackColor = true;
            this.btnMonthDel.Click += new System.EventHandler(this.btnMonthDel_Click);
            // 
            // UserControlSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxOfMonth);
            this.Controls.Add(this.groupBoxOfWeek);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.cBoxType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "UserControlSchedule";
            this.Size = new System.Drawing.Size(309, 287);
            this.Load += new System.EventHandler(this.ScheduleUC_Load);
            this.groupBoxOfWeek.ResumeLayout(false);
            this.groupBoxOfWeek.PerformLayout();
            this.groupBoxOfMonth.ResumeLayout(false);
            this.groupBoxOfMonth.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownDay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Only builds the controls; no schedule is loaded until RefreshData is called with a
        /// program name.
        /// </summary>
        public UserControlSchedule()
        {
            InitializeComponent();
        }

        private void ScheduleUC_Load(object sender, EventArgs e)
        {
        }

        public void SelectType(int index)
        {

            // Exceptions from refilling a box, such as with no entry loaded or a null EveryMonth,
            // are swallowed, which leaves the box visible with its earlier contents.
            try
            {
                // Both boxes are hidden first so that only the box for the chosen type is left
                // showing; daily (index 1) shows neither.
                this.groupBoxOfWeek.Visible = false;
                this.groupBoxOfMonth.Visible = false;
                // Either box moves to the spot under the type combo, so the monthly box takes the
                // weekly box's place instead of leaving a gap.
                Point position = new Point(4, 44);
                // The index is one-based: cBoxType_SelectedIndexChanged adds 1 to the combo's
                // zero-based index, so 2 is weekly and 3 is monthly.
                switch (index)
                {
                    case 2:
                        this.groupBoxOfWeek.Visible = true;
                        this.groupBoxOfWeek.Location = position;
                        this.SetUIGroupBoxOfWeek();
                        break;
                    case 3:
                        this.groupBoxOfMonth.Visible = true;
                        this.groupBoxOfMonth.Location = position;
                        this.SetUIGroupBoxOfMonth();
                        break;
                    default:
                        break;
                }
            }
            catch { }
        }

      
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public bool SaveData()
        {
            bool result = false;
            if (autoserver != null)
            {
                // Both fields are reset first so that a type switch leaves no stale days from the
                // other type.
                autoserver.EveryWeek = null;
                autoserver.EveryMonth = null;
                // Seconds are always written as 00; only the hours and minutes come from the
                // picker.
                autoserver.RunDateTime = dtpTime.Value.ToString("HH:mm:00");
                // Compares against the combo's item text, so these strings must stay equal to the
                // items set in InitializeComponent; a null SelectedItem would throw here.
                if (cBoxType.SelectedItem.ToString() == "每天")
                {
                    autoserver.EveryWeek = "1,2,3,4,5,6,7";
                }
                if (cBoxType.SelectedItem.ToString() == "每周")
                {
                    autoserver.EveryWeek = this.GetGroupBoxOfWeek();
                }
                if (cBoxType.SelectedItem.ToString() == "每月")
                {
                    autoserver.EveryMonth = this.GetGroupBoxOfMonth();
                }
            }
            if (scheduler != null)
            {
                result = SchedulerManager.SaveSetting(this.Scheduler);
            }

            return result;
        }

        private void cBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectType runs before SaveData because it refills the week boxes or the day list
            // from the stored entry, and SaveData then reads those controls back. Example:
            // switching from daily to weekly checks all seven boxes from "1,2,3,4,5,6,7", so the
            // saved weekly value is that same full list.
            SelectType(cBoxType.SelectedIndex + 1);
            SaveData();
        }

        public SchedulerSetting Scheduler
        {
            get { return scheduler; }
        }

        private void GetAutoServer(string runProgram)
        {
            scheduler = SchedulerManager.Read();
            // When no entry matches, a new one is added under the lowercased program name so that
            // the next save stores it.
            autoserver = scheduler.GetAutoServerByRunProgram(runProgram);
            if (autoserver == null)
            {
                autoserver = new AutoServer(runProgram.ToLower());
                scheduler.AutoServers.Add(autoserver);
            }
        }

        public void RefreshData(string runProgram)
        {
            GetAutoServer(runProgram);
            if (autoserver != null)
            {
                if (!string.IsNullOrEmpty(autoserver.RunDateTime))
                {
                    try
                    {
                        // Text that fails to parse leaves the picker unchanged. The time is set
                        // before the combo because changing the combo triggers a save that reads
                        // the picker.
                        dtpTime.Value = Convert.ToDateTime(autoserver.RunDateTime);
                    }
                    catch { }
                }

                // Example: EveryWeek "1,3" with EveryMonth empty picks weekly; both empty falls
                // through to daily; a full EveryWeek with EveryMonth "5" picks monthly.
                if (string.IsNullOrEmpty(autoserver.EveryMonth) && autoserver.EveryWeek == "1,2,3,4,5,6,7")
                {
                    // Setting SelectedItem raises SelectedIndexChanged only when the index
                    // actually changes, and that handler refills the boxes and saves.
                    cBoxType.SelectedItem = "每天";
                }
                else if (!string.IsNullOrEmpty(autoserver.EveryWeek) && autoserver.EveryWeek != "1,2,3,4,5,6,7")
                {
                    cBoxType.SelectedItem = "每周";
                }
                else if (!string.IsNullOrEmpty(autoserver.EveryMonth))
                {
                    cBoxType.SelectedItem = "每月";
                }
                else
                {
                    cBoxType.SelectedItem = "每天";
                }
            }
        }

        private string GetGroupBoxOfWeek()
        {
            string value = string.Empty;
            for (int i = 1; i <= 7; i++)
            {
                // Fields are looked up by name, so the checkbox fields must keep the names
                // checkBoxWeek1 to checkBoxWeek7; the number in the name is the stored day number.
                FieldInfo item = this.GetType().GetField(string.Format("checkBoxWeek{0}", i), BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (item != null)
                {
                    CheckBox cBox = (CheckBox)item.GetValue(this);
                    if (cBox.Checked)
                    {
                        // Example: with Monday and Wednesday checked the result is "1,3"; with
                        // none checked it is an empty string.
                        if (value.Length >= 1)
                        {
                            value = value + ',' + i.ToString();
                        }
                        else if (value.Length == 0)
                        {
                            value = value + i.ToString();
                        }
                    }
                }
            }
            return value;
        }


        private void SetUIGroupBoxOfWeek()
        {
            // All boxes are cleared first so that days missing from the stored value end up
            // unchecked.
            checkBoxWeek1.Checked = false;
            checkBoxWeek2.Checked = false;
            checkBoxWeek3.Checked = false;
            checkBoxWeek4.Checked = false;
            checkBoxWeek5.Checked = false;
            checkBoxWeek6.Checked = false;
            checkBoxWeek7.Checked = false;
            if (!string.IsNullOrEmpty(autoserver.EveryWeek))
            {
                string[] values = autoserver.EveryWeek.Trim().Replace("\r\n", string.Empty).Split(',');
                foreach (string v in values)
                {
                    // Pieces that match no field, such as "8" or one with inner spaces, are
                    // skipped silently.
                    FieldInfo item = this.GetType().GetField(string.Format("checkBoxWeek{0}", v), BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                    if (item != null)
                    {
                        CheckBox cBox = (CheckBox)item.GetValue(this);
                        cBox.Checked = true;
                    }
                }
            }
        }
        private string GetGroupBoxOfMonth()
        {
            string value = string.Empty;
            // Items are joined in list order, which btnMonthAdd keeps ascending; for example, 5,
            // 12, 20 gives "5,12,20".
            for (int i = 0; i < listBoxDaysInMonth.Items.Count; i++)
            {
                if (value.Length >= 1)
                {
                    value = value + ',' + listBoxDaysInMonth.Items[i].ToString();
                }
                else if (value.Length == 0)
                {
                    value = value + listBoxDaysInMonth.Items[i].ToString();
                }
            }
            return value;
        }

        private void SetUIGroupBoxOfMonth()
        {
            // Requires a non-null EveryMonth. Items are added here as strings but as ints by the
            // add and delete buttons; both produce the same text when saved.
            string[] days = autoserver.EveryMonth.Trim().Replace("\r\n", string.Empty).Split(',');
            listBoxDaysInMonth.Items.Clear();
            for (int i = 0; i < days.Length; i++)
            {
                listBoxDaysInMonth.Items.Add(days[i]);
            }
        }

        #region GroupBoxofMonth 事件处理

        private void btnMonthAdd_Click(object sender, EventArgs e)
        {
            List<int> intdays = new List<int>();
            // Existing items are converted to ints with duplicates dropped, so the list sorts
            // numerically instead of as text, where "10" would come before "9".
            for (int i = 0; i < listBoxDaysInMonth.Items.Count; i++)
            {
                int day = Convert.ToInt32(listBoxDaysInMonth.Items[i]);
                if (!intdays.Contains(day))
                {
                    intdays.Add(day);
                }
            }
            if (!intdays.Contains((int)upDownDay.Value))
            {
                intdays.Add((int)upDownDay.Value);
            }
            // Example: a list of 5, 20 with 12 picked becomes 5, 12, 20; picking 5 again leaves
            // the list unchanged but still saves.
            intdays.Sort();
            listBoxDaysInMonth.Items.Clear();

            for (int i = 0; i < intdays.Count; i++)
            {
                listBoxDaysInMonth.Items.Add(intdays[i]);
            }
            this.SaveData();
        }

        private void btnMonthDel_Click(object sender, EventArgs e)
        {
            if (this.listBoxDaysInMonth.SelectedItems != null && this.listBoxDaysInMonth.SelectedItems.Count > 0)
            {
                List<int> intdays = new List<int>();
                for (int i = 0; i < listBoxDaysInMonth.Items.Count; i++)
                {
                    int day = Convert.ToInt32(listBoxDaysInMonth.Items[i]);
                    if (!intdays.Contains(day))
                    {
                        intdays.Add(day);
                    }
                }

                // SelectedItems is read before Items.Clear, which would empty the selection. The
                // list has no duplicates, so one Remove drops a day entirely, and the remaining
                // days keep their order without a re-sort.
                for (int i = 0; i < listBoxDaysInMonth.SelectedItems.Count; i++)
                {
                    int day = Convert.ToInt32(listBoxDaysInMonth.SelectedItems[i]);
                    if (intdays.Contains(day))
                    {
                        intdays.Remove(day);
                    }
                }

                listBoxDaysInMonth.Items.Clear();
                for (int i = 0; i < intdays.Count; i++)
                {
                    listBoxDaysInMonth.Items.Add(intdays[i]);
                }

                this.SaveData();
            }
        }


        #endregion

        /// <summary>
        /// Click fires after Checked has toggled, by the mouse or the space key, so the save
        /// includes this click.
        /// </summary>
        private void checkBoxWeek_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void dtpTime_Leave(object sender, EventArgs e)
        {
            // Leaving the picker saves typed time changes that the other handlers do not catch.
            SaveData();
        }

        private void dtpTime_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter saves here; other keys change the picker without saving until focus
            // leaves it or the mouse is released.
            if (e.KeyData == Keys.Return)
            {
                SaveData();
            }
        }

        private void dtpTime_MouseUp(object sender, MouseEventArgs e)
        {
            SaveData();
        }
    }
}
