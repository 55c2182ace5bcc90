/*
 * Starts the tool. It points the log at TOOLS.log in the log folder, creates the result, log and
 * backup folders if they are missing, and requires the scheduler settings file to exist before
 * running the main form. Any failure along the way, including one thrown while the main form runs,
 * is shown in a message box and logged, and then the application exits.
 */
using Common;
using System;
using System.Windows.Forms;

namespace Tools
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // Set first so that the failure handler at the end writes into this log file.
                Common.LogManager.LogFullName = System.IO.Path.Combine(Global.logFolderPath, "TOOLS.log");
                //初始化目录文件夹
                if (!System.IO.Directory.Exists(Global.resultFolderPath))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(Global.resultFolderPath);
                    }
                    catch
                    {
                        // The underlying IO error is dropped, so only this fixed message reaches
                        // the message box and the log.
                        throw new Exception("无法创建对比结果目录");
                    }
                }

                if (!System.IO.Directory.Exists(Global.logFolderPath))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(Global.logFolderPath);
                    }
                    catch
                    {
                        throw new Exception("无法创建日志目录");
                    }
                }

                if (!System.IO.Directory.Exists(Global.backupFolderPath))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(Global.backupFolderPath);
                    }
                    catch
                    {
                        throw new Exception("无法创建默认备份保存目录");
                    }
                }

                // The scheduler file is not created here, so the main form never opens without it.
                if (!System.IO.File.Exists(References.SettingFileName_Scheduler))
                {
                    throw new Exception("计划任务配置文件不存在");
                }

                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "启动失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogManager.WriteLogT("启动失败", ex);
                Application.Exit();
            }
        }
    }
}
