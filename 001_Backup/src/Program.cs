/*
 * Runs one backup from the command line. It reads the XML settings beside the executable, names a
 * timestamped zip in the configured or default folder, and passes it to
 * CompressManager.CompressDirectory. Afterwards it deletes an unsuccessful archive and logs the
 * failed files, printing them as well when -output is given. It then writes a LastBackup summary
 * file in the program folder. When ReadConfig returns null, Main does nothing further.
 */
using System;
using Common;
using Common.Entity;
using System.Xml;
using System.IO;

namespace Backup
{
    class Program
    {
        static void Main(string[] args)
        {
            bool isShowFailed = false;

            // Only the first argument is checked; "-output" is the only value acted on and
            // anything else is ignored.
            if (args.Length > 0)
            {
                string param = args[0];
                switch (param)
                {
                    case "-output":
                        isShowFailed = true;
                        break;
                }
            }

            // A null result means the config file is missing or could not be parsed, and
            // ReadConfig has already logged why.
            BackupSetting setting = ReadConfig();
            if (setting != null)
            {
                // One log a day, as scan.exe keeps.
                LogManager.LogFullName = Path.Combine(Global.logFolderPath,
                    string.Format("BACKUP_{0}.Log", DateTime.Now.ToString("yyyyMMdd")));

                LogManager.WriteLog("--------------------------------------------");
                LogManager.WriteLogT("备份开始");

                // The timestamp goes down to the second; a run at 14:05:09 produces a name ending
                // in "_140509.zip".
                string zipFileName = string.Format("BACKUP_{0}.zip", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                string fileFolder = setting.SavePath;
                // An empty savepath falls back to a "backup" folder under the program directory,
                // and whichever folder is chosen is created if it is missing.
                if (string.IsNullOrEmpty(setting.SavePath))
                {
                    fileFolder = Path.Combine(Global.appPath, "backup");
                }
                if (!Directory.Exists(fileFolder))
                {
                    Directory.CreateDirectory(fileFolder);
                }
                string zipFile = Path.Combine(fileFolder, zipFileName);

                Console.WriteLine(string.Format("Backup To: {0}", zipFile));
                string[] failedFiles;
                bool success = CompressManager.CompressDirectory(setting, null, zipFile, out failedFiles);

                // Removes the partial archive left behind by an exception inside
                // CompressDirectory; a successful archive is kept even when some files failed.
                if (!success && File.Exists(zipFile))
                {
                    try
                    {
                        File.Delete(zipFile);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLogT("删除没有完成的zip文件失败", ex);
                    }
                }

                // The header line is written only when at least one file failed.
                if (failedFiles.Length > 0)
                {
                    LogManager.WriteLog("备份失败的文件名称:");
                }
                for (int i = 0; i < failedFiles.Length; i++)
                {
                    if (isShowFailed)
                    {
                        Console.WriteLine(failedFiles[i]);
                    }
                    LogManager.WriteLog(failedFiles[i]);
                }

                try
                {
                    // LastBackup holds one item per line: the finish time, the zip path, True or
                    // False, the failure count N, then N failed paths, so a reader can use N to
                    // know how many lines follow.
                    StreamWriter sw = File.CreateText(Path.Combine(Global.appPath, "LastBackup"));
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine(zipFile);
                    sw.WriteLine(success);
                    sw.WriteLine(failedFiles.Length);
                    for (int i = 0; i < failedFiles.Length; i++)
                    {
                        sw.WriteLine(failedFiles[i]);
                    }
                    sw.Flush();
                    sw.Close();
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogT("生成LastBackup文件失败", ex);
                }
                LogManager.WriteLogT("备份完成\r\n");
                LogManager.WriteLog("--------------------------------------------");
            }
        }

        /// <summary>
        /// Returns the parsed settings, or null when the file is absent or any step throws. A
        /// missing root element, a missing "savepath" attribute or a missing "value" attribute
        /// raises an exception that the catch turns into null.
        /// </summary>
        public static BackupSetting ReadConfig()
        {
            BackupSetting setting = new BackupSetting();
            try
            {
                string xmlFile = Path.Combine(Global.appPath, References.SettingFileName_Backup);
                if (File.Exists(xmlFile))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(xmlFile);

                    XmlNode rootNode = doc.SelectSingleNode("BackupSetting");

                    setting.SavePath = rootNode.Attributes["savepath"].Value;

                    XmlNodeList pnodes = doc.SelectNodes("BackupSetting/Paths/Path");
                    for (int i = 0; i < pnodes.Count; i++)
                    {
                        // The patterns found under each Path element apply only to that path, and
                        // are merged with the global patterns during compression.
                        BackupPath bp = new BackupPath(pnodes[i].Attributes["value"].Value);
                        XmlNodeList ftnodes = pnodes[i].SelectNodes("FileTypes/FileType");
                        for (int j = 0; j < ftnodes.Count; j++)
                        {
                            string rule = ftnodes[j].Attributes["value"].Value;
                            bp.FileTypes.Add(new BackupFileType(rule));
                        }
                        setting.Paths.Add(bp);
                    }

                    // The global patterns apply to every path and take precedence in the merge
                    // order used by CompressDirectory.
                    XmlNodeList gftnodes = doc.SelectNodes("BackupSetting/GlobalFileTypes/FileType");
                    for (int i = 0; i < gftnodes.Count; i++)
                    {
                        setting.GlobalFileTypes.Add(new BackupFileType(gftnodes[i].Attributes["value"].Value));
                    }
                }
                else
                {
                    LogManager.WriteLogT(new Exception("BackupSetting.xml配置文件不存在"));
                    setting = null;
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("读取BackupSetting.xml配置文件出错", ex);
                setting = null;
            }

            return setting;
        }
    }
}
