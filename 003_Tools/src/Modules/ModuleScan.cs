/*
 * Lets the user choose what the external scan.exe checks, and runs it. The scan-settings tab edits
 * the scan paths, the global file-type list and the auto-scan interval; the scan tab starts
 * scan.exe either to build a comparison table or to compare files against it. RefreshData loads
 * the ScanSetting into the shared setting field and fills the lists and status labels. Each edit
 * changes setting, redraws the affected list and calls SaveSetting, which also writes the interval
 * to the scheduler entry for scan.exe; path additions and removals are copied into the backup
 * settings too. BuildComparisonTable and Compare run scan.exe on a worker behind a modal progress
 * dialog, keeping the running process in curProc so a cancel can kill it, and the completion
 * handlers close the dialog with OK or Abort from the exit code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Xml;
using System.Diagnostics;
using System.IO;
using Common;
using Common.Entity;
using Tools.Modules;
using Tools.Forms;
using System.Drawing;
using System.Collections;
using System.Text.RegularExpressions;

namespace Tools.Modules
{
    /// <summary>
    /// 扫描模块
    /// </summary>
    public partial class ModuleScan : BaseUserControl
    {
        /// <summary>
        /// 当前运行的扫描进程
        /// </summary>
        private Process curProc;

        /// <summary>
        /// 扫描配置
        /// </summary>
        public ScanSetting setting;
        /// <summary>
        /// Only builds the designer controls; setting stays null until RefreshData runs, and the
        /// path and file-type handlers dereference it, so RefreshData has to run before any of them
        /// fire.
        /// </summary>
        public ModuleScan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 添加路径到备份
        /// </summary>
        /// <param name="backupPaths">路径集合</param>
        public void AddBackupPath(string[] backupPaths)
        {
            // Loads the backup settings once, adds each given path and saves once at the end; when
            // Load returns null nothing is added or saved. An empty array still saves the
            // unchanged settings.
            BackupSetting bSetting = BackupManager.Load();
            if (bSetting != null)
            {
                for (int i = 0; i < backupPaths.Length; i++)
                {
                    bSetting.AddBackupPath(backupPaths[i]);
                }
                BackupManager.Save(bSetting);
            }
        }

        /// <summary>
        /// Runs in a fixed order: images first, then the setting, then the two lists and the two
        /// status groups, and the interval box last, which is set from the scheduler entry.
        /// </summary>
        public void RefreshData()
        {
            //初始化界面
            InitUI();

            //读取配置
            setting = ScanSettingManager.Read();
            // A null from ScanSettingManager.Read is replaced by a new ScanSetting, so setting is
            // not null after this line.
            if (setting == null)
            {
                setting = new ScanSetting();
            }
            // The detail button starts disabled each time; lBoxPaths_SelectedIndexChanged enables
            // it once a path is selected.
            btnPathDetail.Enabled = false;
            
            //更新路径与文件类型显示
            UpdateUI_Paths();
            UpdateUI_FileTypes();

            //检查对照表
            UpdateUI_CheckComparisonTable();

            //检查对比
            UpdateUI_CheckCompare();




            //加载自动服务配置
            LoadScheduler();

        }

        /// <summary>
        /// 加载自动扫描配置
        /// </summary>
        private void LoadScheduler()
        {
            // The scheduler holds the scan.exe interval in seconds as text, while the box shows
            // whole minutes: "600" becomes 10, and "90" becomes 1 because integer division
            // truncates. Any failure is swallowed and the box keeps its current value. That covers
            // text that is not a number, a null entry, and a minute count outside the box's range
            // of 1 to 3600, such as 0 from "30", which the Value setter rejects.
            try
            {
                SchedulerSetting sSetting = SchedulerManager.Read();
                AutoServer server = sSetting.GetAutoServerByRunProgram(Path.Combine(Global.appPath, "scan.exe"));
                if (!string.IsNullOrEmpty(server.RunPerTime))
                {
                    int minutes = Convert.ToInt32(server.RunPerTime) / 60;
                    upDownInterval.Value = minutes;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存自动扫描配置
        /// </summary>
        private void SaveScheduler()
        {
            // Reverses LoadScheduler by multiplying minutes by 60, so 10 becomes "600". Nothing
            // here is wrapped in a try. SaveSetting calls this first inside its own try, so a
            // failure here makes SaveSetting log and return false before the scan setting is
            // written; the interval handlers call it directly.
            SchedulerSetting sSetting = SchedulerManager.Read();
            AutoServer server = sSetting.GetAutoServerByRunProgram(Path.Combine(Global.appPath, "scan.exe"));
            int seconds = (int)upDownInterval.Value * 60;
            server.RunPerTime = seconds.ToString();
            SchedulerManager.SaveSetting(sSetting);
        }

        /// <summary>
        /// The four delegates below match the signatures of the setters that follow, so each setter
        /// can pass itself to Invoke.
        /// </summary>
        private delegate void UpdateLabelDelegate(Label lb, string text);

        private delegate void ClearCheckedListBoxDelegate(CheckedListBox clBox);

        private delegate void EnabledButtonDelegate(Button btn, bool enabled);

        private delegate void AddCheckedListBoxItemDelegate(CheckedListBox clBox, string item, bool check);


        /// <summary>
        /// The UpdateUI_Check methods, which the DoWork handlers also call, set labels through
        /// here. Off the UI thread it re-enters itself through this.Invoke, which waits until the
        /// UI thread has run it; on the UI thread the second call finds InvokeRequired false and
        /// sets the text directly.
        /// </summary>
        private void SetLabelText(Label lb, string text)
        {
            if (lb.InvokeRequired)
            {
                UpdateLabelDelegate d = new UpdateLabelDelegate(SetLabelText);
                this.Invoke(d, new object[] { lb, text });
            }
            else
            {
                lb.Text = text;
            }
        }

        /// <summary>
        /// Same marshalling pattern as SetLabelText, used to clear the items of a CheckedListBox.
        /// </summary>
        private void ClearCheckedListBox(CheckedListBox clBox)
        {
            if (clBox.InvokeRequired)
            {
                ClearCheckedListBoxDelegate d = new ClearCheckedListBoxDelegate(ClearCheckedListBox);
                this.Invoke(d, new object[] { clBox });
            }
            else
            {
                clBox.Items.Clear();
            }
        }

        /// <summary>
        /// Same pattern, used to set a button's Enabled flag.
        /// </summary>
        private void EnabledButton(Button btn,bool enabled)
        {
            if (btn.InvokeRequired)
            {
                EnabledButtonDelegate d=new EnabledButtonDelegate(EnabledButton);
                this.Invoke(d, new object[] { btn,enabled });
            }
            else
            {
                btn.Enabled = enabled;
            }
        }

        /// <summary>
        /// Same pattern; the item is added with its checked state taken from check.
        /// </summary>
        private void AddCheckedListBoxItem(CheckedListBox clBox, string item, bool check)
        {
            if (clBox.InvokeRequired)
            {
                AddCheckedListBoxItemDelegate d = new AddCheckedListBoxItemDelegate(AddCheckedListBoxItem);
                this.Invoke(d,new object[]{clBox,item,check});
            }
            else
            {
                clBox.Items.Add(item, check);
            }
        }

        /// <summary>
        /// 保存扫描过滤配置
        /// </summary>
        /// <returns></returns>
        public bool SaveSetting()
        {
            // The scheduler is saved before the scan setting, so if SaveScheduler throws, the
            // setting file is not written; any failure is logged and reported as false rather than
            // thrown. After a successful write the global IsScanSettingChanged flag is raised, and
            // both DoWork workers lower it again in their finally blocks. FrmScanPathDetail also
            // receives this method as its save delegate.
            try
            {
                SaveScheduler();

                ScanSettingManager.Write(setting);
                Global.IsScanSettingChanged = true;

                return true;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("保存扫描过滤配置出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 删除路径到备份
        /// </summary>
        /// <param name="backupPaths">路径集合</param>
        private void DelBackupPath(string[] backupPaths)
        {
            // Does the reverse of AddBackupPath: one load, one removal per path, one save, and
            // nothing at all if Load returns null. btnDelPath_Click passes the paths lowercased.
            BackupSetting bSetting = BackupManager.Load();
            if (bSetting != null)
            {
                for (int i = 0; i < backupPaths.Length; i++)
                {
                    bSetting.DelBackupPath(backupPaths[i]);
                }
                BackupManager.Save(bSetting);
            }
        }   

        /// <summary>
        /// 获取默认配置[文件类型_组名][hashtable]
        /// </summary>
        /// <param name="groupName">组名</param>
        /// <returns></returns>
        private Hashtable GetDefaultFileTypeHash(string groupName)
        {
            // Reads the group named groupName from Default.xml, a path resolved against the
            // process's current directory. It maps the lowercased text of each add node to that
            // text with a leading asterisk, so an add node holding ".HTM" gives the key ".htm" and
            // the value "*.htm". Hashtable.Add throws on a repeated key; that, or any load or
            // XPath error, ends the loop, and the caller gets whatever was added before it,
            // possibly an empty table.
            Hashtable hashtable = new Hashtable();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load("Default.xml");

                XmlNodeList nodeList = xmlDoc.SelectNodes(string.Format("default/filetype/{0}/add", groupName));
                for (int i = 0; i < nodeList.Count; i++)
                {
                    string item = nodeList[i].InnerText.ToLower();
                    hashtable.Add(item,string.Format("*{0}",item));
                }

            }
            catch
            {
            }
            return hashtable;
        }

        /// <summary>
        /// 生成对照表
        /// </summary>
        public void BuildComparisonTable()
        {
            // The worker is started before the progress dialog is created, and ShowDialog then
            // blocks this method until the dialog closes. The completion handler closes it with OK
            // or Abort; a Cancel result comes from the dialog itself, and only then are the kill
            // and restore steps run.
            bool bCancel = false;//记录是否终止
            DoWorkInBackground(new DoWorkEventHandler(DoWork_BuildComparisonTable), new RunWorkerCompletedEventHandler(DoWorkCompleted_BuildComparisonTable));
            progressForm = new FrmProgress("扫描", "正在生成对照表", ProgressBarStyle.Marquee);
            DialogResult dialogResult = progressForm.ShowDialog(this);
            if (dialogResult == DialogResult.Cancel)
            {
                bCancel = true;
                // curProc is null once the worker has finished with the process, so only a process
                // still held by the worker is killed. A process that the worker has just closed
                // throws on HasExited; the catch takes that.
                if (curProc != null)
                {
                    try
                    {
                        //终止生存对照表
                        if (!curProc.HasExited)
                        {
                            curProc.Kill();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLogT("扫描-生成对照表（手动）-消灭进程失败",ex);
                    }
                }

                //恢复备份
                string bak = Path.Combine(Global.appPath, References.BuildFileName_ComparisonTable_Backup);
                // After a cancel, the backup copy of the comparison table, if there is one, is
                // copied over the table and then deleted, so the table goes back to the backup's
                // content. A failure in either step is logged, and the backup may then stay on
                // disk.
                if (File.Exists(bak))
                {
                    try
                    {
                        string comparisonTable = Path.Combine(Global.appPath, References.BuildFileName_ComparisonTable);
                        File.Copy(bak, comparisonTable, true);
                        File.Delete(bak);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLogT("扫描-生成对照表（手动）-还原对照表失败", ex);
                    }
                }
            }
            // Cleared here too, so a completion handler that runs after a cancel finds it null and
            // leaves the closed dialog alone.
            progressForm = null;
            // The message depends only on the dialog result, which is Abort when scan.exe failed
            // to start or to build the table.
            if (!bCancel)
            {
                MessageBox.Show(this, dialogResult == DialogResult.OK ? "生成对照表成功" : "生成对照表失败", "扫描");
            }
            else
            {
                MessageBox.Show(this, "用户终止生成对照表", "扫描");
            }
        }


        /// <summary>
        /// Follows the same flow as BuildComparisonTable, except that scan.exe runs without
        /// arguments and nothing is restored after a cancel; each outcome ends in a message box.
        /// </summary>
        public void Compare()
        {
            bool bCancel = false;//记录是否终止
            DoWorkInBackground(new DoWorkEventHandler(DoWork_Compare), new RunWorkerCompletedEventHandler(DoWorkCompleted_Compare));
            progressForm = new FrmProgress("扫描", "正在进行防篡改对比", ProgressBarStyle.Marquee);
            
            DialogResult dialogResult = progressForm.ShowDialog(this);
            if (dialogResult == DialogResult.Cancel)
            {
                bCancel = true;
                if (curProc != null)
                {
                    try
                    {
                        //终止
                        if (!curProc.HasExited)
                        {
                            curProc.Kill();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLogT("扫描-防篡改对比-消灭进程失败", ex);
                    }
                }
            }
            progressForm = null;
            if (!bCancel)
            {
                MessageBox.Show(this, dialogResult == DialogResult.OK ? "防篡改对比成功" : "防篡改对比失败", "扫描");
            }
            else
            {
                MessageBox.Show(this, "用户终止防篡改对比", "扫描");
            }
        }

        /// <summary>
        /// 防篡改对比
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoWork_Compare(object sender, DoWorkEventArgs e)
        {
            // Runs scan.exe without the shell and with no window, then waits for it to exit.
            // curProc is set before Start so that Compare can kill the process on a cancel, and it
            // is cleared after Close. The comparison labels are then refreshed from this worker,
            // which is why UpdateUI_CheckCompare sets them through SetLabelText.
            Process compareProc = new Process();
            compareProc.StartInfo.FileName = Path.Combine(Global.appPath, "scan.exe");
            compareProc.StartInfo.UseShellExecute = false;
            compareProc.StartInfo.CreateNoWindow = true;
            try
            {
                curProc = compareProc;
                compareProc.Start();
                compareProc.WaitForExit();
                // scan.exe exits with 1 when the compare failed.
                e.Result = compareProc.ExitCode == 0;
                compareProc.Close();
                curProc = null;
                UpdateUI_CheckCompare();
            }
            catch (Exception ex)
            {
                // When Start, the wait or reading the exit code throws, e.Result is never set, so
                // the completion handler sees no true result and closes the dialog with Abort. A
                // process that is still running is killed, with any error from Kill ignored,
                // before the error is logged.
                if (!compareProc.HasExited)
                {
                    try
                    {
                        compareProc.Kill();
                    }
                    catch
                    {
                    }
                    curProc = null;
                }
                LogManager.WriteLogT("扫描-防篡改对比（手动）-防篡改对比出错", ex);
            }
            finally
            {
                // Runs on success and on failure alike, so the flag raised by SaveSetting is
                // lowered after every attempt.
                Global.IsScanSettingChanged = false;
            }

        }

        private void DoWorkCompleted_Compare(object sender, RunWorkerCompletedEventArgs e)
        {
            if (progressForm != null)
            {
                // Setting DialogResult on the modal dialog closes it, so ShowDialog in Compare
                // returns OK and the success message follows, or Abort and the failure message
                // when the worker failed. Only the user's own cancel yields Cancel.
                progressForm.DialogResult = e.Error == null && true.Equals(e.Result) ? DialogResult.OK : DialogResult.Abort;
                progressForm.Hide();
                progressForm = null;
            }

            // A worker exception has already turned the dialog result into Abort above; here it is
            // only logged.
            if (e.Error != null)
            {
                LogManager.WriteLogT("扫描-防篡改对比（手动）-线程异常", e.Error);
            }
        }

        /// <summary>
        /// 生成对照表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoWork_BuildComparisonTable(object sender, DoWorkEventArgs e)
        {
            // Same pattern as DoWork_Compare, but scan.exe gets the -n argument and the
            // comparison-table labels are refreshed after it exits. The worker pauses 200
            // milliseconds before curProc is set and the process is started.
            Process buildComparisonTableProc = new Process();
            buildComparisonTableProc.StartInfo.FileName = Path.Combine(Global.appPath, "scan.exe");
            buildComparisonTableProc.StartInfo.Arguments = "-n";
            buildComparisonTableProc.StartInfo.UseShellExecute = false;
            buildComparisonTableProc.StartInfo.CreateNoWindow = true;
            try
            {
                System.Threading.Thread.Sleep(200);
                curProc = buildComparisonTableProc;
                buildComparisonTableProc.Start();
                buildComparisonTableProc.WaitForExit();
                // scan.exe exits with 1 when the table was not built.
                e.Result = buildComparisonTableProc.ExitCode == 0;
                buildComparisonTableProc.Close();
                
                curProc = null;
                UpdateUI_CheckComparisonTable();
            }
            catch (Exception ex)
            {
                // As in DoWork_Compare, e.Result stays unset on failure, which makes the
                // completion handler choose Abort; the error is logged.
                if (!buildComparisonTableProc.HasExited)
                {
                    try
                    {
                        buildComparisonTableProc.Kill();
                    }
                    catch
                    {
                    }
                    curProc = null;
                }
                LogManager.WriteLogT("扫描-生成对照表（手动）-生成对照表出错", ex);
            }
            finally
            {
                Global.IsScanSettingChanged = false;
            }

        }

        private void DoWorkCompleted_BuildComparisonTable(object sender, RunWorkerCompletedEventArgs e)
        {
            if (progressForm != null)
            {
                // Closing the dialog with OK, or Abort when the worker failed, is what makes
                // BuildComparisonTable skip the kill and restore steps.
                progressForm.DialogResult = e.Error == null && true.Equals(e.Result) ? DialogResult.OK : DialogResult.Abort;
                progressForm.Hide();
                progressForm = null;
            }

            if (e.Error != null)
            {
                LogManager.WriteLogT("扫描-获取文件类型-线程异常", e.Error);
            }
        }

        /// <summary>
        /// 提取文件类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoWork_SetUI_FileTypes(object sender, DoWorkEventArgs e)
        {

            // Walks every file under each existing scan path, subfolders included, and collects
            // each distinct extension in lowercase, such as ".html". A path that does not exist is
            // skipped but still counts toward progress. Any exception, such as an access error
            // raised by GetFiles deep in a tree, is logged and ends the work.
            try
            {
                // 遍历所有扫描路径，提取不同后缀的文件信息
                List<string> list = new List<string>();
                for (int i = 0; i < setting.Paths.Count; i++)
                {
                    string curPath = setting.Paths[i].Value;
                    DirectoryInfo curFolder = new DirectoryInfo(curPath);
                    if (curFolder.Exists)
                    {
                        FileInfo[] fileInfos = curFolder.GetFiles("*", SearchOption.AllDirectories);
                        foreach (FileInfo item in fileInfos)
                        {
                            if (!list.Contains(item.Extension.ToLower()))
                            {
                                list.Add(item.Extension.ToLower());
                            }
                        }
                    }

                    // The first half of the bar tracks paths with integer division, so 3 paths
                    // give 16, 33 and 50. progressForm.Cancel is checked after each step and stops
                    // the work with e.Cancel set.
                    SetProgressFormValue((i + 1) * 50 / setting.Paths.Count);
                    if (progressForm.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // 按名称排序
                list.Sort(delegate(string x, string y)
                {
                    // Sorted with the culture-sensitive string.Compare.
                    return string.Compare(x, y);
                });

                setting.GetGlobalFileTypesHash(); 

                for (int j = 0; j < list.Count; j++)
                {
                    string extension = list[j];

                    // The second half adds 50 to each extension's share, so 4 extensions give 62,
                    // 75, 87 and 100. With no extensions this loop is skipped and the bar stays at
                    // 50.
                    SetProgressFormValue((j + 1) * 50 / list.Count + 50);
                    if (progressForm.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("测试线程啊！！！！！！！错了啊！！！！", ex);
            }
        }

        /// <summary>
        /// Closes the dialog with OK whatever the outcome; a cancel or a worker error only shows up
        /// in the log.
        /// </summary>
        private void DoWorkCompleted_SetUIFileTypes(object sender, RunWorkerCompletedEventArgs e)
        {
            if (progressForm != null)
            {
                progressForm.DialogResult = DialogResult.OK;
                progressForm.Hide();
                progressForm = null;
            }

            if (e.Error != null)
            {
                LogManager.WriteLogT("扫描-获取文件类型-线程异常", e.Error);
            }
            else if (e.Cancelled)
            {
                LogManager.WriteLogT("扫描-获取文件类型-取消");
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitUI()
        {
            // Sets the toolbar images from Global.GetImage; the two large ButtonEx buttons each
            // get a normal, a hover and a pressed image.
            btnPathAdd.Image = Global.GetImage("Add.png");
            btnPathAddFolder.Image = Global.GetImage("Folder.png");
            btnPathAddIISDir.Image = Global.GetImage("FolderWeb.png");
            btnPathDetail.Image = Global.GetImage("Detail.png");
            btnPathDel.Image = Global.GetImage("Del.png");


            btnFtInputAdd.Image = Global.GetImage("Add.png");
            btnFtDel.Image = Global.GetImage("del.png");
            btnFtDelSelected.Image = Global.GetImage("del.png");
            btnFtDelAll.Image = Global.GetImage("delall.png");

            btnFtQuickAdd1.Image = Global.GetImage("web.png");
            btnFtQuickAdd2.Image = Global.GetImage("image.png");
            btnFtQuickAdd3.Image = Global.GetImage("video.png");
            btnFtQuickAdd4.Image = Global.GetImage("audio.png");
            btnFtQuickAdd5.Image = Global.GetImage("file.png");
            btnFtQuickAdd6.Image = Global.GetImage("zip.png");


            btnBuildCt.HoverImage = Global.GetImage("b3b_hover.png");
            btnBuildCt.Image = Global.GetImage("b3b.png");
            btnBuildCt.DownImage = Global.GetImage("b3b_down.png");

            btnCompare.HoverImage = Global.GetImage("b1b_hover.png");
            btnCompare.Image = Global.GetImage("b1b.png");
            btnCompare.DownImage = Global.GetImage("b1b_down.png");

        }

        /// <summary>
        /// 更新文件类型显示
        /// </summary>
        private void UpdateUI_FileTypes()
        {
            // Rebuilds the list from setting.GlobalFileTypes in stored order, showing each entry's
            // Value; any selection is lost, and listBoxFt_DrawItem paints the items.
            listBoxFts.Items.Clear();

            for (int i = 0; i < setting.GlobalFileTypes.Count; i++)
            {
                listBoxFts.Items.Add(setting.GlobalFileTypes[i].Value);
            }

        }

        /// <summary>
        /// 更新路径显示
        /// </summary>
        private void UpdateUI_Paths()
        {
            // Rebuilds the path list from setting.Paths in stored order. The delete and detail
            // handlers look entries up in GetPathsHash by this displayed text.
            listBoxPaths.Items.Clear();

            for (int i = 0; i < setting.Paths.Count; i++)
            {
                listBoxPaths.Items.Add(setting.Paths[i].Value);
            }
        }

        /// <summary>
        /// 检查对照表
        /// </summary>
        private void UpdateUI_CheckComparisonTable()
        {
            //检查对照表
            string ctPath = Path.Combine(Global.appPath, References.BuildFileName_ComparisonTable);
            // Reads the buildtime and count attributes of the root ComparisonTable element, so a
            // count of 250 shows as "250 个". A missing element or attribute throws, is logged and
            // leaves both labels with their previous text; a missing file puts the fixed absence
            // text in both labels. The labels are set through SetLabelText because
            // DoWork_BuildComparisonTable also calls this.
            if (File.Exists(ctPath))
            {
                try
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(ctPath);

                    string bt = xDoc.SelectSingleNode("ComparisonTable").Attributes["buildtime"].Value;
                    string fc = xDoc.SelectSingleNode("ComparisonTable").Attributes["count"].Value;
                    SetLabelText(labelCtBuildTime, bt);
                    SetLabelText(labelCtFileCount, string.Format("{0} 个", fc));
                   

                }
                catch (Exception ex)
                {
                    LogManager.WriteLogT("[检查对照表出错]", ex);
                }
            }
            else
            {
                SetLabelText(labelCtBuildTime, "不存在");
                SetLabelText(labelCtFileCount, "不存在");
                
            }

        }

        /// <summary>
        /// 检查对比
        /// </summary>
        private void UpdateUI_CheckCompare()
        {
            // Reads the file LastCompare from the current directory. The second line is shown as
            // the last scan time and the third as the abnormal file count; the first line is not
            // used. A file with three or more lines fills both labels, while fewer lines, or a
            // read failure (which is logged), shows "无" in both.
            string[] lines = null;
            try
            {
                lines = File.ReadAllLines("LastCompare");
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("获取最近一次对比信息出错", ex);
            }

            if (lines != null)
            {
                if (lines.Length > 2)
                {

                    try
                    {
                        SetLabelText(labelCompareTime, lines[1]);
                        SetLabelText(labelCompareExFile, lines[2]);
                    }
                    catch
                    {
                    }

                }
                else
                {
                    SetLabelText(labelCompareTime, "无");
                    SetLabelText(labelCompareExFile, "无");
                }
            }
            else
            {
                SetLabelText(labelCompareTime, "无");
                SetLabelText(labelCompareExFile, "无");
            }

        }

        /// <summary>
        /// 添加路径按钮下拉单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddPathFolder_Click(object sender, EventArgs e)
        {
            // The chosen folder is lowercased before the duplicate check, so C:\Site and c:\site
            // count as the same path, and Path.IsPathRooted rejects a relative one. A duplicate or
            // unrooted choice is dropped without a message. The setting is saved before the backup
            // list is updated and the list is redrawn.
            if (folderAddDialog.ShowDialog() == DialogResult.OK)
            {
                string newPath = folderAddDialog.SelectedPath.ToLower();

                Hashtable pathHash = setting.GetPathsHash();

                if (!pathHash.Contains(newPath) && Path.IsPathRooted(newPath))
                {
                    setting.Paths.Add(new ScanPath(newPath));
                    SaveSetting();

                    //备份路径添加
                    AddBackupPath(new string[] { newPath });
                    UpdateUI_Paths();
                }
            }
        }

        /// <summary>
        /// 添加路径（IIS目录）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddPathIISDir_Click(object sender, EventArgs e)
        {
            AddIISDirDialogForm frm = new AddIISDirDialogForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                List<string> backupPaths = new List<string>();

                List<string> newPaths = frm.SelectedPath;
                Hashtable pathHash = setting.GetPathsHash();
                for (int i = 0; i < newPaths.Count; i++)
                {
                    string newPath = newPaths[i];
                    // IIS paths are kept as the dialog returns them, without lower-casing. pathHash
                    // is read once before the loop, so it filters only against paths saved before
                    // this click.
                    if (!pathHash.Contains(newPath) && Path.IsPathRooted(newPath))
                    {
                        setting.Paths.Add(new ScanPath(newPath));
                        backupPaths.Add(newPath);
                    }
                }
                // The setting and the backup are each saved once after the loop, even when every
                // returned path was skipped; in that case AddBackupPath gets an empty array.
                SaveSetting();
                LogManager.WriteLogT("保存当前设置");
                AddBackupPath(backupPaths.ToArray());
                LogManager.WriteLogT("更新备份路径");

                UpdateUI_Paths();
            }
        }

        /// <summary>
        /// 添加路径按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddPath_ButtonClick(object sender, EventArgs e)
        {
            //点击了添加按钮文本
            btnPathAdd.ShowDropDown();
        }

        /// <summary>
        /// 生成对照表单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBuildComparisonTable_Click(object sender, EventArgs e)
        {
            BuildComparisonTable();
        }

        /// <summary>
        /// 防篡改对比单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCompare_Click(object sender, EventArgs e)
        {
            Compare();
        }

        /// <summary>
        /// 删除路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelPath_Click(object sender, EventArgs e)
        {
            // Each selected entry is found in the path table by its displayed text, removed from
            // setting.Paths, and collected in lowercase for the backup removal.
            if (listBoxPaths.SelectedItems != null && listBoxPaths.SelectedItems.Count > 0)
            {
                List<string> backupPaths = new List<string>();

                Hashtable pathHash = setting.GetPathsHash();
                foreach (object selectitem in listBoxPaths.SelectedItems)
                {
                    string path = selectitem.ToString();
                    if (pathHash.Contains(path))
                    {
                        ScanPath delItem = (ScanPath)pathHash[path];
                        setting.Paths.Remove(delItem);
                        backupPaths.Add(delItem.Value.ToLower());
                    }
                }

                // Redrawn only after the loop, since clearing the items inside it would change
                // SelectedItems while they are being enumerated. The redraw also comes before the
                // save, so the list shows the removal even if SaveSetting returns false.
                UpdateUI_Paths();
                SaveSetting();

                //备份路径删除
                DelBackupPath(backupPaths.ToArray());
            }
        }

        private void btnDetailSetting_Click(object sender, EventArgs e)
        {

        }

        //悬念工具提示
        private void lBoxPaths_MouseMove(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 below the last item, where the tooltip keeps its previous
            // text; over an item it shows the full path, which may be wider than the list.
            int index = this.listBoxPaths.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                this.toolTip1.SetToolTip(this.listBoxPaths, this.listBoxPaths.Items[index].ToString());
            }
        }

        /// <summary>
        /// 选中路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lBoxPaths_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the detail button enabled only while a path is selected.
            if (listBoxPaths.SelectedIndex >= 0)
            {
                this.btnPathDetail.Enabled = true;
            }
            else
            {
                this.btnPathDetail.Enabled = false;
            }
        }

        /// <summary>
        /// 键盘敲击了某个键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upDownInterval_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Enter saves: KeyData includes the modifier keys, so Shift+Enter does not
            // match.
            if (e.KeyData == Keys.Enter)
            {
                this.SaveScheduler();
            }
        }

        /// <summary>
        /// 修改结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upDownInterval_Leave(object sender, EventArgs e)
        {
            // Leave and MouseUp are the events the designer hooks up, so the interval is saved
            // when focus leaves the box and on each mouse release over it.
            this.SaveScheduler();
        }

        /// <summary>
        /// 单击上下箭头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upDownInterval_MouseUp(object sender, MouseEventArgs e)
        {
            SaveScheduler();
        }

       
        private void listBoxFt_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // The list is owner-drawn at a fixed height, and e.Index is -1 when an empty list
                // is drawn with focus, so nothing is drawn then. The text starts 4 pixels right of
                // the item's edge, and NoClip lets a long extension run past the 80-pixel column
                // instead of being cut off.
                if (e.Index != -1)
                {
                    e.DrawBackground();
                    e.DrawFocusRectangle();
                    using (StringFormat fmt = new StringFormat(StringFormatFlags.NoClip))
                    using (SolidBrush brush = new SolidBrush(e.ForeColor))
                    {
                        Rectangle rtBase = new Rectangle(e.Bounds.X + 4, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                        e.Graphics.DrawString(listBoxFts.Items[e.Index].ToString(), e.Font, brush, rtBase, fmt);
                    }
                }
            }
            catch (Exception ex)
            {
                // Drawing errors only go to the console and do not propagate out of the paint
                // event.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 单击列表框[添加按钮]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFtInputAdd_Click(object sender, EventArgs e)
        {
            // The trimmed input must be an asterisk, a dot, then one or more letters, digits, dots
            // or listed symbols. "*.html" and "*.tar.gz" pass; ".html" fails for the missing
            // asterisk, "*." because nothing follows the dot, and "*.my file" because a space is
            // not allowed. The text is stored as typed, without lowercasing.
            string input = tbFTInput.Text.Trim();
            Regex regex = new Regex("^[*][.][a-zA-Z0-9`~!@#$%^&(){}'._-]+$");
            if (regex.Match(input).Success)
            {
                //是正确的格式
                setting.AddGlobalFileTypes(new ScanFileType[] { new ScanFileType(input) });
                // The list is redrawn before the save, so it shows the new type even if
                // SaveSetting returns false.
                UpdateUI_FileTypes();
                SaveSetting();
            }
            else
            {
                MessageBox.Show(this, "无法添加文件类型，输入的文件类型不正确\r请以 *.[扩展名] 的格式输入，如 *.html", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 快速添加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFtQuickAdd_Click(object sender, EventArgs e)
        {
            // The sender's Tag names a group in Default.xml; the designer sets these to website,
            // image, video, audio, text and compression. A group with no entries, or a file that
            // fails to load, gives an empty array, which is still passed on and saved.
            ToolStripButton sBtn = (ToolStripButton)sender;
            if (sBtn.Tag != null)
            {
                string tag = sBtn.Tag.ToString();
                if (!string.IsNullOrEmpty(tag))
                {
                    ScanFileType[] types = GetFileTypeGroup(tag);
                    setting.AddGlobalFileTypes(types);
                    UpdateUI_FileTypes();
                    SaveSetting();
                }
            }
        }

        private ScanFileType[] GetFileTypeGroup(string groupName)
        {
            
            // Runs the same query as GetDefaultFileTypeHash, but each lowercased add text becomes
            // a ScanFileType in document order, repeats included. A load or XPath error returns
            // what was read so far, possibly nothing.
            List<ScanFileType> list = new List<ScanFileType>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load("Default.xml");

                XmlNodeList nodeList = xmlDoc.SelectNodes(string.Format("default/filetype/{0}/add", groupName));
                for (int i = 0; i < nodeList.Count; i++)
                {
                    string item = nodeList[i].InnerText.ToLower();
                    list.Add(new ScanFileType(item));
                }
            }
            catch
            {
            }
            return list.ToArray();
        }

        /// <summary>
        /// 删除选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFtDelSelected_Click(object sender, EventArgs e)
        {
            // Only setting.GlobalFileTypes changes inside the loop, so the list box's
            // SelectedItems stay stable while they are read by index. The type table is rebuilt on
            // every pass and so reflects earlier removals, and each selected text is lowercased
            // before the lookup.
            if (listBoxFts.SelectedItems != null && listBoxFts.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listBoxFts.SelectedItems.Count; i++)
                {
                    string item = listBoxFts.SelectedItems[i].ToString().ToLower();
                    Hashtable hashtable = setting.GetGlobalFileTypesHash();
                    if (hashtable.Contains(item))
                    {
                        setting.GlobalFileTypes.Remove((ScanFileType)hashtable[item]);
                    }
                }
                UpdateUI_FileTypes();
                SaveSetting();
            }
        }

        /// <summary>
        /// 删除全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFtDelAll_Click(object sender, EventArgs e)
        {
            // Every global file type is cleared only after a Yes in the confirmation box; No
            // leaves the setting and the list untouched.
            if (MessageBox.Show(this, "是否全部删除", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                setting.GlobalFileTypes.Clear();
                UpdateUI_FileTypes();
                SaveSetting();
            }
        }

        /// <summary>
        /// 删除选择[下拉单击事件]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFtDel_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button only opens its menu, so a delete always
            // goes through one of the two menu items.
            btnFtDel.ShowDropDown();
        }

        /// <summary>
        /// 详细设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPathDetail_Click(object sender, EventArgs e)
        {
            // The selected text is lowercased before the lookup. The dialog gets the live setting
            // object, the chosen ScanPath and SaveSetting as its save method, so its edits are
            // written through this control's save path.
            if (listBoxPaths.SelectedItem != null)
            {
                Hashtable hashtable = setting.GetPathsHash();
                string item = listBoxPaths.SelectedItem.ToString().ToLower();

                if (hashtable.Contains(item))
                {
                    //调用详细设置窗口
                    FrmScanPathDetail frm = new FrmScanPathDetail();
                    frm.setting = setting;
                    frm.curPath = (ScanPath)hashtable[item];
                    frm.SaveSettingMethod = new FrmScanPathDetail.SaveSettingDelegate(SaveSetting);
                    frm.ShowDialog();
                }
            }
        }

        private void btnBuildComparisonTable_Paint(object sender, PaintEventArgs e)
        {
            // Draws b1.png at the top-left corner of the graphics of whichever control raised the
            // paint event.
            e.Graphics.DrawImage(Global.GetImage("b1.png"), new Point(0, 0));
        }

        private void btnRefreshCompare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the left button refreshes; other mouse buttons are ignored.
            if (e.Button == MouseButtons.Left)
            { 
                UpdateUI_CheckCompare();
            }
        }

        private void btnRefreshCt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the left button re-reads the comparison table; other mouse buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                UpdateUI_CheckComparisonTable();
            }
        }
    }
}
