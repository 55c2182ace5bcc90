/*
 * Shows and edits the backup settings held in one BackupSetting. RefreshData loads the settings
 * and fills the path, file-type and save-location views. It also points the schedule control at
 * backup.exe and shows the LastBackup file. Each handler changes the in-memory setting, writes it
 * through SaveSetting, then redraws only the view it touched. RefreshData must run before any
 * handler, because setting stays null until then.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common;
using Common.Entity;

namespace Tools.Modules
{
    /// <summary>
    /// 备份模块: the settings of BackupSetting.xml, the schedule of backup.exe and its LastBackup.
    /// </summary>
    public partial class ModuleBackup : BaseUserControl
    {
        /// <summary>
        /// 备份配置
        /// </summary>
        private BackupSetting setting;

        public ModuleBackup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 读取配置、计划任务和最近一次备份
        /// </summary>
        public void RefreshData()
        {
            InitUI();

            // Load returning null, when no saved settings exist, is replaced by a default
            // BackupSetting so the views and handlers have an object to edit.
            setting = BackupManager.Load();
            if (setting == null)
            {
                setting = new BackupSetting();
            }
            UpdateUI_Paths();
            UpdateUI_FileTypes();
            UpdateUI_SavePath();

            // The schedule control gets the full path of backup.exe inside Global.appPath.
            userControlSchedule.RefreshData(Path.Combine(Global.appPath, "backup.exe"));

            UpdateUI_LastBackup();
        }

        private void InitUI()
        {
            btnPathAdd.Image = Global.GetImage("Folder.png");
            btnPathDel.Image = Global.GetImage("Del.png");
            btnFtInputAdd.Image = Global.GetImage("Add.png");
            btnFtDel.Image = Global.GetImage("del.png");
        }

        /// <summary>
        /// 保存备份配置
        /// </summary>
        private void SaveSetting()
        {
            // Besides writing the file, the shared Global.IsBackupSettingChanged flag is raised so
            // other code can tell the settings were rewritten.
            BackupManager.Save(setting);
            Global.IsBackupSettingChanged = true;
        }

        private void UpdateUI_Paths()
        {
            listBoxPaths.Items.Clear();
            for (int i = 0; i < setting.Paths.Count; i++)
            {
                listBoxPaths.Items.Add(setting.Paths[i].Value);
            }
        }

        private void UpdateUI_FileTypes()
        {
            listBoxFts.Items.Clear();
            for (int i = 0; i < setting.GlobalFileTypes.Count; i++)
            {
                listBoxFts.Items.Add(setting.GlobalFileTypes[i].Value);
            }
            checkBoxAllFileTypes.Checked = setting.AllFileTypes;
        }

        private void UpdateUI_SavePath()
        {
            // An empty SavePath means backup.exe saves into the backup folder beside it.
            tbSavePath.Text = string.IsNullOrEmpty(setting.SavePath) ? Global.backupFolderPath : setting.SavePath;
        }

        /// <summary>
        /// 最近一次备份: LastBackup holds the time, the archive, the success flag, the failed count,
        /// then one failed path a line.
        /// </summary>
        private void UpdateUI_LastBackup()
        {
            string[] lines = null;
            // A missing or unreadable LastBackup file is only logged and leaves lines null, which
            // falls through to the "无" display instead of throwing.
            try
            {
                lines = File.ReadAllLines(Path.Combine(Global.appPath, "LastBackup"));
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("获取最近一次备份信息出错", ex);
            }

            listBoxFailed.Items.Clear();
            // All four header lines are required. A four-line file shows the header with an empty
            // failure list, while a three-line file shows "无" everywhere.
            if (lines != null && lines.Length > 3)
            {
                labelLastTime.Text = lines[0];
                labelLastFile.Text = lines[1];
                // lines[2] must equal bool.TrueString ("True") exactly to read as 成功; any other
                // text reads as 失败. lines[3] is shown as written, not parsed.
                labelLastResult.Text = string.Format("{0}, 失败文件 {1} 个", lines[2] == bool.TrueString ? "成功" : "失败", lines[3]);
                // Every line from index 4 onward is one failed path.
                for (int i = 4; i < lines.Length; i++)
                {
                    listBoxFailed.Items.Add(lines[i]);
                }
            }
            else
            {
                labelLastTime.Text = "无";
                labelLastFile.Text = "无";
                labelLastResult.Text = "无";
            }
        }

        private void btnPathAdd_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                setting.AddBackupPath(folderBrowserDialog.SelectedPath);
                SaveSetting();
                UpdateUI_Paths();
            }
        }

        private void btnPathDel_Click(object sender, EventArgs e)
        {
            if (listBoxPaths.SelectedItems.Count > 0)
            {
                // Each selected entry's displayed text is passed to DelBackupPath. Only the
                // setting changes inside the loop, and the list box is rebuilt after it.
                foreach (object item in listBoxPaths.SelectedItems)
                {
                    setting.DelBackupPath(item.ToString());
                }
                SaveSetting();
                UpdateUI_Paths();
            }
        }

        private void btnFtInputAdd_Click(object sender, EventArgs e)
        {
            // Trimmed so surrounding spaces do not fail the pattern check.
            string input = tbFtInput.Text.Trim();
            // The same form as the scan module's file types, e.g. "*.html".
            Regex regex = new Regex("^[*][.][a-zA-Z0-9`~!@#$%^&(){}'._-]+$");
            // Requires "*." then one or more letters, digits or listed punctuation. "*.html"
            // passes, while "html", "*.*" and "*. html" are rejected with the message below.
            if (regex.Match(input).Success)
            {
                setting.AddGlobalFileTypes(new BackupFileType(input));
                SaveSetting();
                UpdateUI_FileTypes();
            }
            else
            {
                MessageBox.Show(this, "无法添加文件类型，输入的文件类型不正确\r请以 *.[扩展名] 的格式输入，如 *.html", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnFtDel_Click(object sender, EventArgs e)
        {
            if (listBoxFts.SelectedItems.Count > 0)
            {
                foreach (object item in listBoxFts.SelectedItems)
                {
                    // The table is rebuilt for each item, so removals earlier in the loop are
                    // reflected. The key is the displayed text in lower case, and an item without
                    // a matching key is skipped.
                    Hashtable hashtable = setting.GetGlobalFileTypesHash();
                    string key = item.ToString().ToLower();
                    if (hashtable.Contains(key))
                    {
                        setting.GlobalFileTypes.Remove((BackupFileType)hashtable[key]);
                    }
                }
                SaveSetting();
                UpdateUI_FileTypes();
            }
        }

        private void checkBoxAllFileTypes_Click(object sender, EventArgs e)
        {
            // Click fires after the box has toggled, so Checked already holds the new value.
            // UpdateUI_FileTypes then sets it back from the saved setting.
            setting.AllFileTypes = checkBoxAllFileTypes.Checked;
            SaveSetting();
            UpdateUI_FileTypes();
        }

        private void btnSavePath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // An explicit folder replaces the empty default, so the text box stops showing
                // Global.backupFolderPath.
                setting.SavePath = folderBrowserDialog.SelectedPath;
                SaveSetting();
                UpdateUI_SavePath();
            }
        }
    }
}
