/*
 * Loads the scan configuration from the settings XML in the application folder into a ScanSetting.
 * Each Path element becomes a scan root with its own file types and excludes. The top-level global
 * types and excludes are merged into every root by ScanManager.Scan. A missing file or any parse
 * error gives null, which Main treats as a fatal start-up failure.
 */
using System;
using System.Xml;
using Common.Entity;
using Common;
using System.IO;

namespace Scan
{
    public class ScanSettingManager
    {
        public static ScanSetting Read()
        {
            ScanSetting scanSetting = new ScanSetting();

            try
            {
                string settingFile = Path.Combine(Global.AppPath, References.SettingFileName_Scan);

                if (File.Exists(settingFile))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(settingFile);

                    //读取扫描设置
                    XmlNodeList paths = doc.SelectNodes("ScanSetting/Paths/Path");
                    // Missing sections are not errors, because SelectNodes returns an empty list;
                    // a file with no Path elements gives a setting that scans nothing.
                    for (int i = 0; i < paths.Count; i++)
                    {
                        //读取扫描路径
                        ScanPath path = new ScanPath(paths[i].Attributes["value"].Value);
                        //读取文件类型
                        XmlNodeList fileTypes = paths[i].SelectNodes("FileTypes/FileType");
                        for (int j = 0; j < fileTypes.Count; j++)
                        {
                            path.FileTypes.Add(new ScanFileType(fileTypes[j].Attributes["value"].Value));
                        }
                        //读取排除规则
                        XmlNodeList excludes = paths[i].SelectNodes("Excludes/Exclude");
                        for (int j = 0; j < excludes.Count; j++)
                        {
                            string excludeValue = excludes[j].Attributes["value"].Value;
                            // The type attribute holds the ExcludeType as a number.
                            // Convert.ToInt16 throws on non-numeric text, which again ends in the
                            // catch. Any number within the Int16 range casts, whether or not it is
                            // a defined member.
                            ExcludeType excludeType = (ExcludeType)Convert.ToInt16(excludes[j].Attributes["type"].Value);
                            path.Excludes.Add(new ScanExclude(excludeValue, excludeType));
                        }

                        scanSetting.Paths.Add(path);
                    }
                    //读取全局文件类型
                    XmlNodeList globalFileTypes = doc.SelectNodes("ScanSetting/GlobalFileTypes/FileType");
                    for (int i = 0; i < globalFileTypes.Count; i++)
                    {
                        scanSetting.GlobalFileTypes.Add(new ScanFileType(globalFileTypes[i].Attributes["value"].Value));
                    }
                    //读取全局排除
                    XmlNodeList globalExcludes = doc.SelectNodes("ScanSetting/GlobalExcludes/Exclude");
                    for (int i = 0; i < globalExcludes.Count; i++)
                    {
                        string excludeValue = globalExcludes[i].Attributes["value"].Value;
                        ExcludeType excludeType = (ExcludeType)Convert.ToInt16(globalExcludes[i].Attributes["type"].Value);
                        scanSetting.GlobalExcludes.Add(new ScanExclude(excludeValue, excludeType));
                    }

                }
                else
                {
                    LogManager.WriteLogT(new Exception("ScanSetting.xml配置文件不存在"));
                    scanSetting = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("读取ScanSetting.xml配置文件出错", ex);
                scanSetting = null;
            }
            return scanSetting;
        }
    }
}
