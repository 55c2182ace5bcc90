/*
 * Runs one scan job per process start. Main names a per-day log file, makes sure the result and
 * log folders exist and loads the scan settings; without settings it stops with exit code 1. It
 * then either rebuilds the baseline table through ScanManager or, by default, scans again and
 * compares against the saved baseline through CompareManager. A compare writes a timestamped
 * result file and a LastCompare summary. Failures up to and including writing the result file set
 * exit code 1, while a failed LastCompare write is only logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Entity;
using Common;
using System.IO;
using System.Text.RegularExpressions;

namespace Scan
{
    /// <summary>
    /// Entry point: loads the scan settings, then either rebuilds the baseline table or compares
    /// the current files against it. The exit code is 1 when that failed, so the GUI can say so.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            //初始化日志全名。
            LogManager.LogFullName = Path.Combine(Global.LogFolderPath, string.Format("SCAN_{0}.Log", DateTime.Now.ToString("yyyyMMdd")));
            LogManager.WriteLog("-----------------------------------------");
            LogManager.WriteLogT("Scan.exe开始执行");
            bool isError = false;

            // Both folders are created before any result, table or backup is written.
            if (!Directory.Exists(Global.ResultFolderPath))
            {
                Directory.CreateDirectory(Global.ResultFolderPath);
            }

            if (!Directory.Exists(Global.LogFolderPath))
            {
                Directory.CreateDirectory(Global.LogFolderPath);
            }
            //读取筛选条件
            ScanSetting thisScanSetting = ScanSettingManager.Read();
            // A null setting means the settings file was missing or could not be parsed. Nothing
            // else runs, and the exit code is 1.
            if (thisScanSetting == null)
            {
                isError = true;
                Console.WriteLine("读取扫描配置文件失败！");
                Environment.ExitCode = 1;

            }

            if (!isError)
            {
                // Only the first argument is read. For example, "-n" passes the pattern,
                // Substring(1, 1) gives "n", and the baseline is rebuilt. "-x", or a bare "-" that
                // leaves an empty arg, runs a compare. "n" without the dash, or "-a.b", fails the
                // pattern and runs neither action.
                if (args.Length > 0)
                {
                    Regex r = new Regex(@"^-\w*$");
                    if (r.Match(args[0]).Success)
                    {
                        string arg = args[0].Substring(1, args[0].Length - 1);
                        switch (arg)
                        {
                            case "n":
                                ComparisonTable(thisScanSetting);
                                break;
                            default:
                                Compare(thisScanSetting);
                                break;
                        }
                    }
                }
                else
                {
                    Compare(thisScanSetting);
                }
            }
            LogManager.WriteLogT("Scan.exe执行结束");
            LogManager.WriteLog("-----------------------------------------");
            LogManager.WriteLog("\r");
        }
        private static void Compare(ScanSetting setting)
        {
            if (setting != null)
            {
                string path = Path.Combine(Global.AppPath, References.BuildFileName_ComparisonTable);
                // Without a baseline, a compare turns into building one, so the first run creates
                // the table and writes no result file.
                if (File.Exists(path))
                {
                    List<ComparisonFileInfo> originList = ScanManager.Read(path);
                    // Read and Scan return null on failure instead of throwing, and the checks
                    // below depend on that.
                    List<ComparisonFileInfo> curList = ScanManager.Scan(setting);

                    if (originList == null)
                    {
                        LogManager.WriteLogT("读取对照表失败，对比失败");
                        Environment.ExitCode = 1;
                        return;
                    }
                    if (curList == null)
                    {
                        LogManager.WriteLogT("获取当前文件信息失败，对比失败");
                        Environment.ExitCode = 1;
                        return;
                    }
                    CompareResult result = CompareManager.Compare(originList, curList);
                    if (result == null)
                    {
                        LogManager.WriteLogT("无法获得对比结果，对比失败");
                        Environment.ExitCode = 1;
                        return;
                    }

                    // "HH" is a 24-hour clock, so runs twelve hours apart get different names.
                    string compareFileName = string.Format("RESULT_{0}.xml", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                    // The file name resolves to the second. Two compares within the same second
                    // write to the same path, and the later one replaces the earlier.
                    string filefullname = Path.Combine(Global.ResultFolderPath, compareFileName);
                    // Build returns true for an empty Files list, so a run with no changes still
                    // writes a result file.
                    if (!CompareManager.Build(result.Files, filefullname))
                    {
                        LogManager.WriteLogT("生成对比结果失败，对比失败");
                        Environment.ExitCode = 1;
                        return;
                    }

                    LogManager.WriteLog("对比成功！创建对比结果成功！");
                    StreamWriter sw;
                    try
                    {
                        // LastCompare holds three lines: the result file's full path, the finish
                        // time and the number of changed entries. File.CreateText replaces any
                        // earlier copy, and a failure here leaves the exit code unchanged.
                        sw = File.CreateText(Path.Combine(Global.AppPath, "LastCompare"));
                        sw.WriteLine(filefullname);
                        sw.WriteLine(DateTime.Now.ToString());
                        sw.WriteLine(result.Files.Count);
                        sw.Flush();
                        sw.Close();
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLogT("生成LastCompare文件失败", ex);
                    }

                }
                else
                {
                    ComparisonTable(setting);
                }
            }
        }

        private static void ComparisonTable(ScanSetting filter)
        {
            string path = Path.Combine(Global.AppPath, References.BuildFileName_ComparisonTable);
            string bakPath = Path.Combine(Global.AppPath, References.BuildFileName_ComparisonTable_Backup);
            if (File.Exists(path))
            {
                // The current table is copied aside before scanning. BuildComparisonTable deletes
                // that copy after a successful save, so the copy stays on disk only when the save
                // did not go through.
                File.Copy(path, bakPath, true);
            }
            List<ComparisonFileInfo> compareList = ScanManager.Scan(filter);
            // If the scan returns null, or the save fails, BuildComparisonTable writes nothing and
            // the failure is reported instead.
            if (!ScanManager.BuildComparisonTable(compareList, path))
            {
                LogManager.WriteLog("创建对照表失败！");
                Console.WriteLine("Build the file of scan (comparison table) Failed!");
                Environment.ExitCode = 1;
                return;
            }

            LogManager.WriteLog("创建对照表成功！");
            Console.WriteLine("Build the file of scan (comparison table) Success!");            
        }
    
    }
}
