/*
 * Drives the Tools GUI in-process on the UI thread that Gui.Run provides, against a temporary
 * output folder, and checks the XML settings, result files and logs the forms leave behind. The
 * constructor fills that folder with the shipped settings and a two-file site, points Global and
 * the log at it and makes it the current directory. Each test hosts a module in a plain form or
 * runs MainForm, and calls private handlers by reflection. Gui answers the dialogs and records
 * message boxes as caption|text for the asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Tools;
using Tools.Forms;
using Tools.Modules;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The GUI in an output folder of its own, started in that folder as the README says; needs a
    /// display (Xvfb in .ci/run).
    /// </summary>
    public class GuiTests : IDisposable
    {
        private readonly Programs programs = new Programs();
        private readonly Gui gui = new Gui();
        private readonly string site;

        public GuiTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Write creates the skin folder first, since File.Copy does not create folders; the
            // empty file is then overwritten by the shipped icon.
            programs.Write("skin/logo.ico", "");
            File.Copy(Path.Combine(bin, "skin/logo.ico"), programs.PathOf("skin/logo.ico"), true);
            File.Copy(Path.Combine(bin, "BackupSetting.xml"), programs.PathOf("BackupSetting.xml"));
            // The shipped schedule, with the programs named by their paths in this folder.
            File.WriteAllText(programs.PathOf("SchedulerServer.xml"), File.ReadAllText(Path.Combine(bin, "SchedulerServer.xml"))
                .Replace(">scan.exe<", ">" + programs.PathOf("scan.exe") + "<").Replace(">backup.exe<", ">" + programs.PathOf("backup.exe") + "<"));
            site = programs.PathOf("site");
            programs.Write("site/index.html", "a");
            programs.Write("site/notes.txt", "b");

            // Global and LogManager are static, so each test points them at its own folder before
            // any form is built.
            Global.appPath = programs.Dir;
            Global.resultFolderPath = programs.PathOf("result");
            Global.logFolderPath = programs.PathOf("log");
            Global.backupFolderPath = programs.PathOf("backup");
            Global.skinFolderPath = programs.PathOf("skin");
            Common.LogManager.LogFullName = programs.PathOf("log/TOOLS.log");
            // Relative paths now resolve inside the output folder, as when the GUI is started
            // there.
            Environment.CurrentDirectory = programs.Dir;
        }

        public void Dispose()
        {
            // The current directory is moved back before the folder is deleted, so the process is
            // not left inside a removed directory.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            programs.Dispose();
        }

        private XElement Xml(string name)
        {
            return XDocument.Load(programs.PathOf(name)).Root;
        }

        private void WriteScanSetting()
        {
            // One scanned path, the site, with *.html as its only type, so of the two site files
            // only index.html matches.
            programs.Write("ScanSetting.xml", string.Format("<ScanSetting><Paths><Path value=\"{0}\" /></Paths>" +
                "<GlobalFileTypes><FileType value=\"*.html\" /></GlobalFileTypes><GlobalExcludes /></ScanSetting>", site));
        }

        private static Form Host(Control control)
        {
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(694, 421);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            // Show makes the control visible, which for ModuleResult raises VisibleChanged and
            // loads the results without a RefreshData call.
            form.Show();
            return form;
        }

        [Fact]
        public void Start_WithoutSchedulerServer_ShowsTheFailure()
        {
            File.Delete(programs.PathOf("SchedulerServer.xml"));
            // Main is non-public, so it is found by reflection and invoked inside gui.Run to get
            // the UI thread and dialog answering.
            MethodInfo main = typeof(MainForm).Assembly.GetType("Tools.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);

            gui.Run(() => main.Invoke(null, null));

            Assert.Equal(new[] { "启动失败|计划任务配置文件不存在" }, gui.Messages);
            // Start-up fails with one message box, but only after the result and backup folders
            // were created.
            Assert.True(Directory.Exists(programs.PathOf("result")) && Directory.Exists(programs.PathOf("backup")));
            Assert.Contains("启动失败", File.ReadAllText(programs.PathOf("log/TOOLS.log")));
        }

        [Fact]
        public void MainWindow_AsksForScanPathsAndSwitchesModules()
        {
            // No declines both prompts: configuring scan paths on load, and building a new table
            // after the scan setting changed.
            gui.Answer = DialogResult.No;
            gui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                // Pumping lets the form's load handling and its first prompt run before the
                // asserts.
                Gui.Pump(1000);

                Assert.StartsWith("VALTATOR V", form.Text);
                Assert.Equal("未知状态", Gui.Get<ToolStripStatusLabel>(form, "labelServiceStatus").Text);
                Gui.Click(form, "btnModuleScan_Click");
                Assert.IsType<ModuleScan>(Gui.Get<Panel>(form, "panelMain").Controls[0]);
                // A changed scan setting asks for a new table before the module changes.
                Global.IsScanSettingChanged = true;
                Gui.Click(form, "btnModuleBackup_Click");
                Assert.IsType<ModuleBackup>(Gui.Get<Panel>(form, "panelMain").Controls[0]);
                form.Close();
            });

            Assert.Equal("温馨提示|当前配置不存在扫描路径,要马上配置么？", gui.Messages[0]);
            Assert.StartsWith("温馨提示|扫描路径更改", gui.Messages[1]);
            // Even after a No the flag is cleared, and ScanSetting.xml exists with an empty Paths
            // list.
            Assert.False(Global.IsScanSettingChanged);
            Assert.Empty(Xml("ScanSetting.xml").Element("Paths").Elements());
        }
    
        [Fact]
        public void ScanSettings_PathsGoToTheBackupToo()
        {
            programs.Write("site2/a.html", "c");
            // Only the program's own dialogs reach this handler; FolderBrowserDialog is a common
            // dialog, so Gui answers it with the default OK and the preset SelectedPath is used.
            gui.OnForm = form =>
            {
                if (form is FrmScanPathDetail)
                {
                    Gui.Get<ToolStripTextBox>(form, "tbExcludeInput").Text = "cache";
                    Gui.Click(form, "btnExcludeInputAdd_Click");
                    Gui.Get<ToolStripTextBox>(form, "tbFtInput").Text = "*.cfg";
                    Gui.Click(form, "btnFtInputAdd_Click");
                    form.Close();
                }
                else
                {
                    // The IIS dialog: nothing to check without IIS, so OK hands back nothing.
                    Gui.Click(form, "btnOK_Click");
                    // Setting DialogResult on a modal form ends its loop with OK.
                    form.DialogResult = DialogResult.OK;
                }
            };
            gui.Run(() =>
            {
                ModuleScan module = new ModuleScan();
                Host(module);
                module.RefreshData();
                FolderBrowserDialog dialog = Gui.Get<FolderBrowserDialog>(module, "folderAddDialog");
                dialog.SelectedPath = site;
                Gui.Click(module, "btnAddPathFolder_Click");
                dialog.SelectedPath = programs.PathOf("site2");
                Gui.Click(module, "btnAddPathFolder_Click");
                Gui.Click(module, "btnAddPathIISDir_Click");

                ListBox paths = Gui.Get<ListBox>(module, "listBoxPaths");
                paths.SelectedItem = site;
                Gui.Click(module, "btnPathDetail_Click");
                paths.SelectedItem = programs.PathOf("site2");
                // Deleting site2 has to reach both settings files: afterwards only site is left in
                // ScanSetting.xml and BackupSetting.xml.
                Gui.Click(module, "btnDelPath_Click");
            });

            XElement path = Xml("ScanSetting.xml").Element("Paths").Elements("Path").Single();
            Assert.Equal(site, path.Attribute("value").Value);
            // The file type and the exclude typed into FrmScanPathDetail are stored under that
            // path, not among the global ones.
            Assert.Equal("*.cfg", path.Element("FileTypes").Element("FileType").Attribute("value").Value);
            XElement exclude = path.Element("Excludes").Element("Exclude");
            Assert.Equal(new[] { "cache", "2" }, new[] { exclude.Attribute("value").Value, exclude.Attribute("type").Value });
            Assert.Equal(new[] { site }, Xml("BackupSetting.xml").Element("Paths").Elements("Path").Select(e => e.Attribute("value").Value));
        }

        [Fact]
        public void ScanSettings_FileTypesAndInterval()
        {
            WriteScanSetting();
            gui.Run(() =>
            {
                ModuleScan module = new ModuleScan();
                Host(module);
                module.RefreshData();
                // This module's field is tbFTInput, with a capital T; reflection needs the exact
                // name.
                ToolStripTextBox input = Gui.Get<ToolStripTextBox>(module, "tbFTInput");
                input.Text = "*.php";
                Gui.Click(module, "btnFtInputAdd_Click");
                // A type without the *. form is refused with an error box and is not stored.
                input.Text = "html";
                Gui.Click(module, "btnFtInputAdd_Click");
                // The quick-add handler takes the pressed button as sender; btnFtQuickAdd6 adds
                // *.zip.
                Gui.Click(module, "btnFtQuickAdd_Click", Gui.Get<ToolStripButton>(module, "btnFtQuickAdd6"));
                Gui.Get<NumericUpDown>(module, "upDownInterval").Value = 5;
                // The value reaches the schedule only through the Leave handler: 5 is saved as
                // RunPerTime 300, that is 5 × 60, in the first AutoServer entry.
                Gui.Click(module, "upDownInterval_Leave");
            });

            string[] types = Xml("ScanSetting.xml").Element("GlobalFileTypes").Elements().Select(e => e.Attribute("value").Value).ToArray();
            Assert.Contains("*.php", types);
            Assert.Contains("*.zip", types);
            Assert.DoesNotContain("html", types);
            Assert.StartsWith("错误提示|无法添加文件类型", gui.Messages.Single());
            Assert.Equal("300", Xml("SchedulerServer.xml").Elements("AutoServer").First().Element("RunPerTime").Value);
        }

        [Fact]
        public void BuildTableAndCompare_RunScanUnderTheProgressDialog()
        {
            WriteScanSetting();
            string progress = null;
            // FrmProgress is the only one of the program's own dialogs opened here, so the cast
            // holds.
            gui.OnForm = form => progress = ((FrmProgress)form).Caption;
            string[] labels = null;
            gui.Run(() =>
            {
                ModuleScan module = new ModuleScan();
                Host(module);
                module.RefreshData();
                module.BuildComparisonTable();
                // Changing index.html after the table is built gives the compare exactly one
                // changed file.
                File.AppendAllText(Path.Combine(site, "index.html"), "changed");
                module.Compare();
                labels = new[] { "labelCtFileCount", "labelCtBuildTime", "labelCompareExFile", "labelCompareTime" }
                    .Select(name => Gui.Get<Label>(module, name).Text).ToArray();

                // Without ScanSetting.xml scan.exe builds no table; without scan.exe nothing starts.
                File.Delete(programs.PathOf("ScanSetting.xml"));
                module.BuildComparisonTable();
                File.Delete(programs.PathOf("scan.exe"));
                module.Compare();
            });

            // Both runs show the progress dialog with the caption 扫描.
            Assert.Equal("扫描", progress);
            // Successes and failures arrive in call order: build, compare, then the build without
            // ScanSetting.xml and the compare without scan.exe.
            Assert.Equal(new[] { "扫描|生成对照表成功", "扫描|防篡改对比成功", "扫描|生成对照表失败", "扫描|防篡改对比失败" }, gui.Messages);
            string[] last = File.ReadAllLines(programs.PathOf("LastCompare"));
            // 1 个 because only index.html matches *.html. The build and compare times must equal
            // the buildtime attribute of ComparisonTable.xml and the second line of LastCompare.
            Assert.Equal(new[] { "1 个", Xml("ComparisonTable.xml").Attribute("buildtime").Value, "1", last[1] }, labels);
        }

        private void WriteResult(string name, string status)
        {
            // This is the layout ModuleResult.Read parses: a CompareResult root with FileInfo
            // entries that hold Name and Status.
            programs.Write("result/" + name, string.Format("<CompareResult buildtime=\"{0}\" count=\"1\"><FileInfo><Name>{1}</Name><Status>{2}</Status></FileInfo></CompareResult>",
                DateTime.Now, Path.Combine(site, "index.html"), status));
        }

        [Fact]
        public void Results_ListTheResultFilesNewestFirst()
        {
            WriteResult("RESULT_1.xml", "Deleted");
            // Backdated an hour, so RESULT_2, written later, comes first although its name sorts
            // after.
            File.SetLastWriteTime(programs.PathOf("result/RESULT_1.xml"), DateTime.Now.AddHours(-1));
            WriteResult("RESULT_2.xml", "Modified");
            // Unclosed XML: loading it throws, so the file is logged and left out of the list.
            programs.Write("result/RESULT_3.xml", "<CompareResult");
            string[] files = null, shown = null, again = null;
            gui.Run(() =>
            {
                ModuleResult module = new ModuleResult();
                Host(module);
                ListBox results = Gui.Get<ListBox>(module, "listBoxResults");
                files = results.Items.Cast<string>().ToArray();
                // Index 0 is selected on load, so the list view shows the single status of
                // RESULT_2.
                shown = Gui.Get<ListView>(module, "listViewFiles").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                module.Hide();
                WriteResult("RESULT_4.xml", "Added");
                // Hiding and showing again raises VisibleChanged, which reloads the folder and
                // picks up RESULT_4.
                module.Show();
                again = results.Items.Cast<string>().ToArray();
            });

            Assert.Equal(new[] { "RESULT_2.xml", "RESULT_1.xml" }, files);
            Assert.Equal(new[] { "Modified" }, shown);
            Assert.Equal("RESULT_4.xml", again[0]);
            Assert.Contains("RESULT_3.xml", File.ReadAllText(programs.PathOf("log/TOOLS.log")));
        }
    
        [Fact]
        public void Backup_SettingsFeedBackupAndItsLastBackupIsShown()
        {
            // Started from another folder that holds the schedule: the backup settings still go
            // beside backup.exe.
            programs.Write("elsewhere/SchedulerServer.xml", File.ReadAllText(programs.PathOf("SchedulerServer.xml")));
            Environment.CurrentDirectory = programs.PathOf("elsewhere");
            string[] before = null, after = null;
            gui.Run(() =>
            {
                ModuleBackup module = new ModuleBackup();
                Host(module);
                module.RefreshData();
                // Before any backup there is no LastBackup yet, so both labels read 无.
                before = new[] { "labelLastTime", "labelLastResult" }.Select(name => Gui.Get<Label>(module, name).Text).ToArray();
                Gui.Get<FolderBrowserDialog>(module, "folderBrowserDialog").SelectedPath = site;
                Gui.Click(module, "btnPathAdd_Click");
                ToolStripTextBox input = Gui.Get<ToolStripTextBox>(module, "tbFtInput");
                // txt is refused as on the scan module and *.txt is taken; this error is the
                // test's only message box.
                input.Text = "txt";
                Gui.Click(module, "btnFtInputAdd_Click");
                input.Text = "*.txt";
                Gui.Click(module, "btnFtInputAdd_Click");

                // backup.exe runs while the module is open; RefreshData then reads the LastBackup
                // it wrote.
                programs.Run("backup.exe");
                module.RefreshData();
                after = new[] { "labelLastFile", "labelLastResult" }.Select(name => Gui.Get<Label>(module, name).Text).ToArray();

                CheckBox all = Gui.Get<CheckBox>(module, "checkBoxAllFileTypes");
                all.Checked = true;
                // Setting Checked does not call the Click handler, so it is called here too;
                // afterwards *.* is the only global type.
                Gui.Click(module, "checkBoxAllFileTypes_Click");
            });

            Assert.Equal(new[] { "无", "无" }, before);
            Assert.StartsWith("错误提示|无法添加文件类型", gui.Messages.Single());
            string zip = Directory.GetFiles(programs.PathOf("backup"), "BACKUP_*.zip").Single();
            Assert.Equal(new[] { zip, "成功, 失败文件 0 个" }, after);
            using (ZipFile file = new ZipFile(zip))
            {
                // GetFileName drops the folders in front of each entry name; only notes.txt
                // matched the *.txt type.
                Assert.Equal(new[] { "notes.txt", "此次备份信息.txt" }, file.Cast<ZipEntry>().Select(e => Path.GetFileName(e.Name)));
            }
            Assert.Equal(new[] { "*.*" }, Xml("BackupSetting.xml").Element("GlobalFileTypes").Elements().Select(e => e.Attribute("value").Value));
        }
    
        [Fact]
        public void Backup_ScheduleWeeklyAndMonthly()
        {
            string[] weekly = null;
            gui.Run(() =>
            {
                ModuleBackup module = new ModuleBackup();
                Host(module);
                module.RefreshData();
                UserControlSchedule schedule = Gui.Get<UserControlSchedule>(module, "userControlSchedule");
                Gui.Get<ComboBox>(schedule, "cBoxType").SelectedItem = "每周";
                for (int day = 1; day <= 7; day++)
                {
                    // Days 1 and 3 are checked, which the schedule saves as EveryWeek 1,3.
                    Gui.Get<CheckBox>(schedule, "checkBoxWeek" + day).Checked = day == 1 || day == 3;
                }
                // 2.5 hours after midnight is saved as RunDateTime 02:30:00 once dtpTime_Leave
                // runs.
                Gui.Get<DateTimePicker>(schedule, "dtpTime").Value = DateTime.Today.AddHours(2.5);
                Gui.Click(schedule, "dtpTime_Leave");
                // Read before the switch to monthly, which later leaves EveryWeek empty.
                XElement backup = Xml("SchedulerServer.xml").Elements("AutoServer").Last();
                weekly = new[] { backup.Element("EveryWeek").Value, backup.Element("RunDateTime").Value };

                Gui.Get<ComboBox>(schedule, "cBoxType").SelectedItem = "每月";
                NumericUpDown day2 = Gui.Get<NumericUpDown>(schedule, "upDownDay");
                day2.Value = 20;
                Gui.Click(schedule, "btnMonthAdd_Click");
                day2.Value = 5;
                // Days added as 20 and then 5 are saved in ascending order, 5,20.
                Gui.Click(schedule, "btnMonthAdd_Click");
            });

            Assert.Equal(new[] { "1,3", "02:30:00" }, weekly);
            XElement saved = Xml("SchedulerServer.xml").Elements("AutoServer").Last();
            Assert.Equal(new[] { "", "5,20" }, new[] { saved.Element("EveryWeek").Value, saved.Element("EveryMonth").Value });
            // Still two AutoServer entries: the backup's entry is changed in place, not added
            // again.
            Assert.Equal(2, Xml("SchedulerServer.xml").Elements("AutoServer").Count());
        }
    }
}
