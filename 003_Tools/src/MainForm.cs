/*
 * Hosts the main window. A toolbar swaps scan and backup modules into the central panel, and the
 * status strip installs, uninstalls, starts and stops the MIVAZAService Windows service. Service
 * state is read fresh through GetServiceStatus each time, and each button click that acts on the
 * service ends with UpdateUI_ServiceStatus, so the label, icon and links show the outcome. Install
 * and uninstall run InstallUtil as background work while a modal marquee dialog waits; the
 * completion handlers hide that dialog through the shared progressForm field. A global
 * scan-settings-changed flag is checked on each module switch and on closing, and the user is
 * prompted once to rebuild the comparison table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.ServiceProcess;
using System.Diagnostics;

using Common;
using Common.Entity;
using Tools.Modules;
using Tools.Forms;

namespace Tools
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// Simplified view of the service state. Only Running and Stopped map directly from
        /// ServiceControllerStatus. Pending or paused states stay Unknown, and Uninstall is
        /// reported when the service lookup throws InvalidOperationException.
        /// </summary>
        private enum ServiceStatus
        {
            Unknown = 0,
            Running = 1,
            Stopped = 2,
            Uninstall = 3
        }

		#region 模块声明
		/// <summary>
		/// The three module controls are created once with the form and reused, so switching back
		/// to a module shows the same instance with its state kept.
		/// </summary>
		ModuleScan scanModule = new ModuleScan();
        ModuleBackup backupModule = new ModuleBackup();
        ModuleResult resultModule = new ModuleResult();
        #endregion

        #region 构造函数
        public MainForm()
        {
            InitializeComponent();
        }
        #endregion
        
        #region 事件处理 - 服务
        /// <summary>
        /// 服务安装
        /// </summary>
        private void DoWork_ServiceInstall(object sender, DoWorkEventArgs e)
        {
            // InstallUtil is looked up under the .NET 2.0 runtime folder of the Windows directory.
            // When that file is absent, the method returns without doing anything or logging. If
            // windir is unset, Path.Combine throws outside the try, and that exception escapes
            // this method.
            string windir = Environment.GetEnvironmentVariable("windir");
            string strInstallUtil = Path.Combine(windir, @"Microsoft.NET\Framework\v2.0.50727\InstallUtil.exe");
            string args = null;

            if (File.Exists(strInstallUtil))
            {
                try
                {
                    // The service executable path is quoted so a folder name containing spaces
                    // stays one argument.
                    args = string.Format("\"{0}\"", Path.Combine(Global.appPath, "MIVAZAService.exe"));
                    Process prc = new Process();
                    prc.StartInfo.FileName = strInstallUtil;
                    prc.StartInfo.Arguments = args;
                    prc.StartInfo.UseShellExecute = false;
                    prc.StartInfo.CreateNoWindow = true;
                    prc.Start();
                    // Blocks the worker thread until InstallUtil exits. The exit code is not read,
                    // so the result is judged by the status refresh that follows.
                    prc.WaitForExit();
                    prc.Close();
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogT("服务-安装-失败", ex);
                }
            }
        }

        private void DoWorkCompleted_ServiceInstall(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hiding the modal dialog ends its ShowDialog call in ServiceInstall, which then
            // disposes the dialog and returns. Failures inside the DoWork try block are already
            // logged there, so e.Error carries only exceptions thrown outside it.
            if (null != progressForm)
            {
                progressForm.Hide();
                progressForm = null;
            }
            if (e.Error != null)
            {
                LogManager.WriteLogT("服务-安装-线程异常", e.Error);
            }
        }

        /// <summary>
        /// 服务卸载
        /// </summary>
        private void DoWork_ServiceUninstall(object sender, DoWorkEventArgs e)
        {
            string windir = Environment.GetEnvironmentVariable("windir");
            string strInstallUtil = Path.Combine(windir, @"Microsoft.NET\Framework\v2.0.50727\InstallUtil.exe");

            if (File.Exists(strInstallUtil))
            {
                try
                {
                    // A running service is stopped before InstallUtil is run with /u. ServiceStop
                    // waits up to 30 seconds for the service to report Stopped.
                    MainForm.ServiceStatus status = GetServiceStatus();
                    if (status == ServiceStatus.Running)
                    {
                        ServiceStop();
                    }

                    // The /u switch makes InstallUtil uninstall the same executable that the
                    // install step registers.
                    string args = string.Format("/u \"{0}\"", Path.Combine(Global.appPath, "MIVAZAService.exe"));
                    Process prc = new Process();
                    prc.StartInfo.FileName = strInstallUtil;
                    prc.StartInfo.Arguments = args;
                    prc.StartInfo.UseShellExecute = false;
                    prc.StartInfo.CreateNoWindow = true;
                    prc.Start();
                    prc.WaitForExit();
                    prc.Close();
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogT("服务-卸载-失败", ex);
                }
            }
        }

        private void DoWorkCompleted_ServiceUninstall(object sender, RunWorkerCompletedEventArgs e)
        {
            if (null != progressForm)
            {
                progressForm.Hide();
                progressForm = null;
            }
            if (e.Error != null)
            {
                LogManager.WriteLogT("服务-卸载-线程异常", e.Error);
            }
        }

        /// <summary>
        /// 获取服务状态
        /// </summary>
        private ServiceStatus GetServiceStatus()
        {
            try
            {
                // Status starts as Unknown and is overwritten only for Running or Stopped. For
                // example, StartPending matches neither check and is returned as Unknown.
                ServiceStatus status = ServiceStatus.Unknown;
                ServiceController sc = new ServiceController();
                sc.ServiceName = "MIVAZAService";

                bool canStop = sc.CanShutdown;
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    status = ServiceStatus.Running;
                }
                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    status = ServiceStatus.Stopped;
                }
                sc.Dispose();
                sc = null;
                return status;
            }
            catch (InvalidOperationException ex)
            {
                // ServiceController throws InvalidOperationException when no service by this name
                // exists, so that case is read as not installed; any other failure is reported as
                // Unknown.
                LogManager.WriteLogT("获取服务状态异常", ex);
                return MainForm.ServiceStatus.Uninstall;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("获取服务状态异常", ex);
                return MainForm.ServiceStatus.Unknown;
            }
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        private void ServiceStart()
        {
            try
            {
                ServiceController sc = new ServiceController();
                sc.ServiceName = "MIVAZAService";

                // The service is started only from Stopped. WaitForStatus gives up after 30
                // seconds, so a service that fails to start does not hang the window.
                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    sc.Dispose();
                    sc = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("启动服务出错", ex);
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        private void ServiceStop()
        {
            try
            {
                ServiceController sc = new ServiceController();
                sc.ServiceName = "MIVAZAService";

                // CanStop is false when the service is not running, so Stop is skipped and the
                // method returns at once without waiting.
                if (sc.CanStop)
                {
                    sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    sc.Dispose();
                    sc = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("停止服务出错", ex);
            }
        }

        /// <summary>
        /// 安装服务
        /// </summary>
        private void ServiceInstall()
        {
            // The background work is started before the dialog is shown. ShowDialog then blocks
            // this call until the completion handler hides the dialog, so callers see the service
            // state only after InstallUtil has finished.
            DoWorkInBackground(DoWork_ServiceInstall, DoWorkCompleted_ServiceInstall);

            // Disposed once closed: a dialog shown with ShowDialog is only hidden.
            using (progressForm = new FrmProgress("服务", "正在安装服务", ProgressBarStyle.Marquee, false))
            {
                progressForm.ShowDialog(this);
            }
            // Cleared again here because the completion handler may already have nulled it; either
            // way the field is null after return.
            progressForm = null;
        }

        /// <summary>
        /// 卸载服务
        /// </summary>
        private void ServiceUninstall()
        {
            // Follows the same sequence as ServiceInstall, using the uninstall worker, which first
            // stops a running service.
            DoWorkInBackground(DoWork_ServiceUninstall, DoWorkCompleted_ServiceUninstall);

            // Disposed once closed: a dialog shown with ShowDialog is only hidden.
            using (progressForm = new FrmProgress("服务", "正在卸载服务", ProgressBarStyle.Marquee, false))
            {
                progressForm.ShowDialog(this);
            }
            progressForm = null;
        }
        #endregion        
        
		#region 方法
		/// <summary>
		/// 取得版本号
		/// </summary>
		/// <returns></returns>
		private string GetVersion()
		{
			string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			int index = version.LastIndexOf('.');
			return version.Remove(index, version.Length - index);
		}

		/// <summary>
		/// 切换模块
		/// </summary>
		private void ChangeModule(UserControl uc)
		{
            // The rebuild prompt runs before the panel is cleared, so it appears while the
            // previous module is still on screen. Clear only detaches the old module; its field
            // keeps it for later reuse.
            RequestRebuildCt();
            panelMain.Controls.Clear();
            uc.Dock = DockStyle.Fill;
            panelMain.Controls.Add(uc);
        }
		#endregion

		#region 方法 - 扫描设置
		/// <summary>
		/// 判断扫描路径或类型后缀是否修改过，并弹出对话框确认是否要马上重建对照表
		/// </summary>
		private void RequestRebuildCt()
        {
            // The flag is reset whatever the answer, so each settings change prompts only once.
            // Choosing No leaves the comparison table as it was.
            if (Global.IsScanSettingChanged)
            {
                //更改路径的话，要马上重建对照表
                string message = "扫描路径更改，是否立即重新生成对照表？\r\n如果不重新生成对照表，会直接影响日后的对比结果，请注意！";
                DialogResult res = MessageBox.Show(this, message, "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (res == DialogResult.Yes)
                {
                    scanModule.BuildComparisonTable();
                }
                Global.IsScanSettingChanged = false;
            }
        }
		#endregion

		#region 方法 - 界面配置
		/// <summary>
		/// 初始化界面
		/// </summary>
		private void InitUI()
        {
			// The icon and toolbar images come from the skin folder at load time. The start/stop
			// and refresh links drop their designer text so only images show;
			// UpdateUI_ServiceStatus sets the start/stop image later.
			this.Icon = new Icon(Path.Combine(Global.skinFolderPath, "logo.ico"));
			btnModuleScan.Image = Global.GetImage("b1.png");
			btnModuleBackup.Image = Global.GetImage("b2.png");
			this.Text = string.Format("VALTATOR V{0}", GetVersion());

			this.btnServiceStartStop.Text = string.Empty;

			this.btnRefreshServiceStatus.Text = string.Empty;
			this.btnRefreshServiceStatus.Image = Global.GetImage("refresh.png");
		}

		/// <summary>
		/// 更新状态_服务
		/// </summary>
		private void UpdateUI_ServiceStatus()
        {
            // Each state sets the label, the start/stop icon and the install link together. The
            // icon shows the action the button would perform, so a running service gets the stop
            // image and tooltip. Unknown is treated like not installed for the buttons, but
            // clicking install then only refreshes, because the install handler acts only on
            // Uninstall, Running or Stopped.
            MainForm.ServiceStatus status = GetServiceStatus();
            if (status == MainForm.ServiceStatus.Running)
            {
                this.labelServiceStatus.Text = "运行中";
                this.btnServiceStartStop.Image = Global.GetImage("ServiceStopped.png");
                this.btnServiceStartStop.ToolTipText = "停止";
                this.btnServiceStartStop.Enabled = true;
                this.btnServiceInstall.Text = "卸载";
            }
            if (status == MainForm.ServiceStatus.Stopped)
            {
                this.labelServiceStatus.Text = "停止";
                this.btnServiceStartStop.Image = Global.GetImage("ServiceRunning.png");
                this.btnServiceStartStop.ToolTipText = "启动";
                this.btnServiceStartStop.Enabled = true;
                this.btnServiceInstall.Text = "卸载";
            }
            if (status == MainForm.ServiceStatus.Uninstall)
            {
                this.labelServiceStatus.Text = "未安装";
                this.btnServiceStartStop.Image = Global.GetImage("ServiceRunning.png");
                this.btnServiceStartStop.Enabled = false;
                this.btnServiceInstall.Text = "安装";
            }
            if (status == ServiceStatus.Unknown)
            {
                this.labelServiceStatus.Text = "未知状态";
                this.btnServiceStartStop.Image = Global.GetImage("ServiceRunning.png");
                this.btnServiceStartStop.Enabled = false;
                this.btnServiceInstall.Text = "安装";
            }
        }
		#endregion

		#region 事件处理
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing gives one last chance to rebuild the comparison table after the scan
            // settings have changed.
            RequestRebuildCt();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            InitUI();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Runs after the window is visible, so the prompts have an owner. A null result from
            // Read is replaced by a new setting before its paths are checked.
            ScanSetting scanSetting = ScanSettingManager.Read();
            if (null == scanSetting)
            {
                scanSetting = new ScanSetting();
            }
            if (scanSetting.Paths.Count == 0)
            {
                if (MessageBox.Show(this, "当前配置不存在扫描路径,要马上配置么？", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (MessageBox.Show(this, "要将IIS的站点和虚拟目录添加到扫描路径上么？", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // IIS site and virtual directory paths replace the path list, and their
                        // values are also passed to the scan module as backup paths.
                        scanSetting.Paths = ScanSettingManager.GetIISPaths();
                        List<string> dirs = new List<string>();
                        for (int i = 0; i < scanSetting.Paths.Count; i++)
                        {
                            dirs.Add(scanSetting.Paths[i].Value);
                        }
                        this.scanModule.AddBackupPath(dirs.ToArray());
                    }
                    // ChangeModule runs before the setting is assigned. The setting is then saved,
                    // and the module reloads its data.
                    ChangeModule(this.scanModule);
                    scanModule.setting = scanSetting;
                    ScanSettingManager.Write(scanSetting);
                    scanModule.RefreshData();
                }
                else
                {
                    // Declining still writes the setting, so it is saved even with no paths.
                    ScanSettingManager.Write(scanSetting);
                }
            }
            BackupSetting backupSetting = BackupManager.Load();
            if (null == backupSetting)
            {
                backupSetting = new BackupSetting();
            }

            // Service state is shown only after the settings prompts have finished.
            UpdateUI_ServiceStatus();
        }
		#endregion

		#region 事件 - 响应事件 - 服务

		private void btnRefreshServiceStatus_Click(object sender, EventArgs e)
		{
			UpdateUI_ServiceStatus();
		}

		private void btnServiceInstall_Click(object sender, EventArgs e)
		{
			// Status is read once before acting, and Unknown matches neither branch, so the click
			// only refreshes the display. ServiceInstall and ServiceUninstall return after their
			// dialogs close, so the refresh sees the result.
			MainForm.ServiceStatus status = GetServiceStatus();
			try
			{
				if (status == ServiceStatus.Uninstall)
				{
					ServiceInstall();
				}
				else if (status == MainForm.ServiceStatus.Running || status == MainForm.ServiceStatus.Stopped)
				{
					ServiceUninstall();
				}
				UpdateUI_ServiceStatus();
			}
			catch(Exception ex)
			{
				LogManager.WriteLogT("服务操作出错", ex);
			}		
		}

		private void btnServiceStartStop_Click(object sender, EventArgs e)
		{
			// Stopped leads to a start and Running to a stop; Unknown or Uninstall leave the
			// service untouched. Both service calls log their own errors, so this catch sees only
			// failures outside them, such as in the refresh.
			MainForm.ServiceStatus status = GetServiceStatus();
			try
			{
				if (status == ServiceStatus.Stopped)
				{
					ServiceStart();
				}
				else if (status == ServiceStatus.Running)
				{
					ServiceStop();
				}
				UpdateUI_ServiceStatus();
			}
			catch (Exception ex)
			{
				LogManager.WriteLogT("服务操作出错", ex);
			}
		}

		#endregion

		#region 事件 - 响应事件 - 模块
		/// <summary>
		/// 【结果】
		/// </summary>
		private void btnModuleResult_Click(object sender, EventArgs e)
        {
            // Switches to the result module and reloads its data. The toolbar check states are
            // left unchanged.
            ChangeModule(this.resultModule);
            this.resultModule.RefreshData();
        }

		/// <summary>
		/// 【备份】
		/// </summary>
		private void btnModuleBackup_Click(object sender, EventArgs e)
        {
            ChangeModule(this.backupModule);
            this.backupModule.RefreshData();
            this.btnModuleScan.Checked = false;
            // Indeterminate marks the active module button, and the other button is unchecked so
            // only one looks selected.
            this.btnModuleBackup.CheckState = CheckState.Indeterminate;
        }

		/// <summary>
		/// 【扫描】
		/// </summary>
		private void btnModuleScan_Click(object sender, EventArgs e)
        {
            ChangeModule(this.scanModule);
            this.scanModule.RefreshData();
            this.btnModuleScan.CheckState = CheckState.Indeterminate;
            this.btnModuleBackup.Checked = false;
        }
		#endregion
	}
}
