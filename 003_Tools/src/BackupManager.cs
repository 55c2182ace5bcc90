/*
 * Reads and writes the backup configuration as an XML file in the application folder, turning it
 * into a BackupSetting object and back. Load and Save use the same element layout: a BackupSetting
 * root with a savepath attribute, Paths/Path elements that each carry their own FileTypes/FileType
 * list, and a GlobalFileTypes/FileType list. Every item is stored in a value attribute. Load
 * returns null instead of throwing when the file is missing or malformed, so callers must check
 * for null. Save reports a failed disk write through its bool result.
 */
using System;

using System.IO;
using System.Xml;

using Common.Entity;

namespace Tools
{
    public class BackupManager
    {
        /// <summary>
        /// 读取配置
        /// </summary>
        /// <returns>BackupSetting</returns>
        public static BackupSetting Load()
        {
            BackupSetting setting = new BackupSetting();
            try
            {
                #region 读取配置
                string filepath = Path.Combine(Global.appPath, Common.References.SettingFileName_Backup);
                if (File.Exists(filepath))
                {
                    XmlDocument doc = new XmlDocument();
                    // Clearing the resolver stops the loader from fetching any external DTD or
                    // entity that the file references.
                    doc.XmlResolver = null;
                    doc.Load(filepath);
                    XmlNode xn = doc.SelectSingleNode("BackupSetting");
                    // If the root element or the savepath attribute is missing, xn or the
                    // attribute is null. The exception that follows is caught below, so Load
                    // returns null rather than a partly filled setting.
                    setting.SavePath = xn.Attributes["savepath"].Value;
                    XmlNodeList xnl = doc.SelectNodes("BackupSetting/Paths/Path");
                    for (int i = 0; i < xnl.Count; i++)
                    {
                        // Each Path element becomes one BackupPath whose file types come from its
                        // own FileTypes child; a Path without file types gets an empty list.
                        BackupPath path = new BackupPath(xnl[i].Attributes["value"].Value);
                        XmlNodeList sub = xnl[i].SelectNodes("FileTypes/FileType");
                        for (int m = 0; m < sub.Count; m++)
                        {
                            string v = sub[m].Attributes["value"].Value;
                            path.FileTypes.Add(new BackupFileType(v));
                        }
                        setting.Paths.Add(path);
                    }

                    XmlNodeList globalXnl = doc.SelectNodes("BackupSetting/GlobalFileTypes/FileType");
                    for (int i = 0; i < globalXnl.Count; i++)
                    {
                        setting.GlobalFileTypes.Add(new BackupFileType(globalXnl[i].Attributes["value"].Value));
                    }
                }
                else
                {
                    Common.LogManager.WriteLogT(new Exception("BackupSetting.xml配置文件不存在"));
                    setting = null;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLogT("读取BackupSetting.xml配置文件出错", ex);
                // Any parse or attribute error throws away the half-built object, so callers get
                // either a complete setting or null.
                setting = null;
            }
            return setting;
        }

        public static bool Save(BackupSetting setting)
        {
            bool isSuccess = false;
            // The tree is built outside the try, so a null setting or a null list throws to the
            // caller. Only the write to disk is caught.
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", null, null);
            doc.AppendChild(dec);

            XmlElement root = doc.CreateElement("BackupSetting");
            // Element and attribute names must match the XPath expressions in Load exactly, or
            // saved files stop reading back.
            root.SetAttribute("savepath", setting.SavePath);
            doc.AppendChild(root);

            XmlElement pathsel = doc.CreateElement("Paths");
            root.AppendChild(pathsel);
            for (int i = 0; i < setting.Paths.Count; i++)
            {
                BackupPath item = setting.Paths[i];
                XmlElement path = doc.CreateElement("Path");
                path.SetAttribute("value", item.Value);
                pathsel.AppendChild(path);

                // FileTypes is written even when it is empty, and Load reads that back as an empty
                // list.
                XmlElement filetypes = doc.CreateElement("FileTypes");
                path.AppendChild(filetypes);
                for (int j = 0; j < item.FileTypes.Count; j++)
                {
                    XmlElement filetype = doc.CreateElement("FileType");
                    filetype.SetAttribute("value", item.FileTypes[j].Value);
                    filetypes.AppendChild(filetype);
                }
            }

            XmlElement globaltypes = doc.CreateElement("GlobalFileTypes");
            root.AppendChild(globaltypes);
            for (int i = 0; i < setting.GlobalFileTypes.Count; i++)
            {
                XmlElement type = doc.CreateElement("FileType");
                type.SetAttribute("value", setting.GlobalFileTypes[i].Value);
                globaltypes.AppendChild(type);
            }
            try
            {
                // Saved where Load reads it and backup.exe finds it, beside the programs.
                doc.Save(Path.Combine(Global.appPath, Common.References.SettingFileName_Backup));
                isSuccess = true;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Common.LogManager.WriteLogT("保存BackupSetting失败", ex);
            }
            return isSuccess;
        }
    }
}
