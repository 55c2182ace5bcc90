/*
 * Loads and stores the list of scheduled program entries held in the scheduler XML settings file.
 * Read parses each AutoServer element under the SchedulerServer root into an AutoServer object.
 * SaveSetting rebuilds the whole file from a SchedulerSetting, writing the same eight child
 * elements in the same order, so a saved file can be read back. Read signals failure by returning
 * null and SaveSetting by returning false, and both log the cause.
 */
using Common;
using Common.Entity;
using System;
using System.IO;
using System.Xml;

namespace Tools
{
    public class SchedulerManager
    {
        /// <summary>
        /// Returns null, not an empty setting, when the file is missing or anything fails while
        /// loading, so callers must check for null. A file whose root holds no AutoServer elements
        /// yields a setting with no entries.
        /// </summary>
        public static Common.Entity.SchedulerSetting Read()
        {
            SchedulerSetting result = new SchedulerSetting();
            try
            {
                if (File.Exists(References.SettingFileName_Scheduler))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(References.SettingFileName_Scheduler);
                    // The path is relative to the document node, so it matches AutoServer children
                    // of a SchedulerServer root. For example, a file with two such elements yields
                    // two entries.
                    var nodeList = xmlDoc.SelectNodes("SchedulerServer/AutoServer");
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        var childNode = nodeList[i];
                        AutoServer au = new AutoServer();
                        // SelectSingleNode returns null for a missing child, so one entry lacking
                        // any of these eight elements raises an exception and the whole Read
                        // returns null.
                        au.RunProgram = childNode.SelectSingleNode("RunProgram").InnerText;
                        au.RunParam = childNode.SelectSingleNode("RunParam").InnerText;
                        au.RunIdle = childNode.SelectSingleNode("RunIdle").InnerText;
                        au.RunPerTime = childNode.SelectSingleNode("RunPerTime").InnerText;
                        au.RunOnceTime = childNode.SelectSingleNode("RunOnceTime").InnerText;
                        au.RunDateTime = childNode.SelectSingleNode("RunDateTime").InnerText;
                        au.EveryWeek = childNode.SelectSingleNode("EveryWeek").InnerText;
                        au.EveryMonth = childNode.SelectSingleNode("EveryMonth").InnerText;
                        result.AutoServers.Add(au);
                    }
                }
                else
                {
                    LogManager.WriteLogT(new Exception("SchedulerServer.xml配置文件不存在"));
                    result = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("读取SchedulerServer.xml配置文件出错", ex);
                result = null;
            }
            return result;

        }

        /// <summary>
        /// The document is built fully in memory before anything is written. Only the Save call is
        /// guarded, so a null setting or list throws to the caller instead of returning false.
        /// </summary>
        public static bool SaveSetting(SchedulerSetting setting)
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", null, null);
            xmlDoc.AppendChild(dec);

            XmlElement root = xmlDoc.CreateElement("SchedulerServer");
            xmlDoc.AppendChild(root);

            for (int i = 0; i < setting.AutoServers.Count; i++)
            {
                XmlElement autoServerElement = xmlDoc.CreateElement("AutoServer");
                root.AppendChild(autoServerElement);

                XmlElement RunProgram = xmlDoc.CreateElement("RunProgram");
                RunProgram.InnerText = setting.AutoServers[i].RunProgram;
                autoServerElement.AppendChild(RunProgram);

                XmlElement RunParam = xmlDoc.CreateElement("RunParam");
                RunParam.InnerText = setting.AutoServers[i].RunParam;
                autoServerElement.AppendChild(RunParam);

                XmlElement RunIdle = xmlDoc.CreateElement("RunIdle");
                RunIdle.InnerText = setting.AutoServers[i].RunIdle;
                autoServerElement.AppendChild(RunIdle);

                XmlElement RunPerTime = xmlDoc.CreateElement("RunPerTime");
                RunPerTime.InnerText = setting.AutoServers[i].RunPerTime;
                autoServerElement.AppendChild(RunPerTime);

                XmlElement RunOnceTime = xmlDoc.CreateElement("RunOnceTime");
                RunOnceTime.InnerText = setting.AutoServers[i].RunOnceTime;
                autoServerElement.AppendChild(RunOnceTime);

                XmlElement RunDateTime = xmlDoc.CreateElement("RunDateTime");
                RunDateTime.InnerText = setting.AutoServers[i].RunDateTime;
                autoServerElement.AppendChild(RunDateTime);

                XmlElement EveryWeek = xmlDoc.CreateElement("EveryWeek");
                EveryWeek.InnerText = setting.AutoServers[i].EveryWeek;
                autoServerElement.AppendChild(EveryWeek);

                XmlElement EveryMonth = xmlDoc.CreateElement("EveryMonth");
                EveryMonth.InnerText = setting.AutoServers[i].EveryMonth;
                autoServerElement.AppendChild(EveryMonth);
            }

            try
            {
                // Overwrites the existing file with the new entries in list order.
                xmlDoc.Save(References.SettingFileName_Scheduler);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("写入配置文件出错", ex);
                return false;
            }
        }
    }

}
