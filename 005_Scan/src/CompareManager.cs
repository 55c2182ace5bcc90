/*
 * Turns a baseline file list and a current file list into a change report, then writes that report
 * to disk. Compare indexes the current list by name and walks the baseline in order. It sorts each
 * baseline entry into modified, denied, unknown or deleted, and removes each matched name from the
 * index. Whatever names are left in the index are then reported as added. Build writes the
 * resulting entries into a CompareResult XML document, with a build time and an entry count on the
 * root.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Common.Entity;
using Common;
using System.Collections;

namespace Scan
{
    public class CompareManager
    {
        /// <summary>
        /// Writes the compare result as XML; a null list writes no file. A failed save is logged
        /// and not rethrown; either gives false.
        /// </summary>
        public static bool Build(List<CompareFileInfo> fileList, string fileName)
        {
            bool isSuccess = false;
            if (fileList != null)
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(xmldecl);

                XmlElement root = xmlDoc.CreateElement("CompareResult");
                xmlDoc.AppendChild(root);

                // One FileInfo element is written per entry, in list order. An empty list still
                // produces a root with count 0 and returns true.
                for (int i = 0; i < fileList.Count; i++)
                {
                    XmlElement fileInfo = xmlDoc.CreateElement("FileInfo");
                    root.AppendChild(fileInfo);

                    XmlElement name = xmlDoc.CreateElement("Name");
                    name.InnerText = fileList[i].Name;
                    fileInfo.AppendChild(name);

                    XmlElement status = xmlDoc.CreateElement("Status");
                    // Unlike the baseline table, the status is written as the enum member's name,
                    // not as its integer value.
                    status.InnerText = fileList[i].CompareStatus.ToString();
                    fileInfo.AppendChild(status);

                }
                // The timestamp uses the current culture's default date format, so its text
                // differs between machines with different settings.
                root.SetAttribute("buildtime", DateTime.Now.ToString());
                root.SetAttribute("count", fileList.Count.ToString());

                try
                {
                    // XmlDocument.Save replaces an existing file at the same path.
                    xmlDoc.Save(fileName);
                    isSuccess = true;
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogT("[生成对比结果XML文件出错]", ex);
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// Compares by file name, using the baseline as reference. Baseline entries missing now are
        /// Deleted, names present only now are Added, and NoChange entries are left out of the
        /// result. Returns null if either list is null.
        /// </summary>
        public static CompareResult Compare(List<ComparisonFileInfo> originList, List<ComparisonFileInfo> curList)
        {
            if (originList == null || curList == null)
            {
                return null;
            }

            CompareResult thisResult = new CompareResult();
            Hashtable curHash = new Hashtable();

            //将当前的文件列表存入哈希
            for (int i = 0; i < curList.Count; i++)
            {
                // Hashtable.Add throws on a repeated key, so the current list must hold each name
                // once. Lists from ScanManager.Scan meet this, because Scan drops files whose
                // lower-cased full names repeat. Keys compare with case, so a path whose letter
                // case changed shows up as one Deleted entry and one Added entry.
                curHash.Add(curList[i].Name, curList[i]);
            }


            //对照的时候，以原始文件为对照目标进行对比
            //如果当前文件里有原始文件的记录不存在，那么认为文件被删除了
            EnumCompareStatus compareStatus;
            for (int i = 0; i < originList.Count; i++)
            {
                CompareFileInfo resultFileInfo;
                // The status is reset on every pass. A pairing that none of the branches below
                // matches keeps this Unknown.
                compareStatus = EnumCompareStatus.Unknown;
                ComparisonFileInfo originFile = originList[i];
                if (curHash.ContainsKey(originList[i].Name))
                {
                    ComparisonFileInfo curFile = (ComparisonFileInfo)curHash[originList[i].Name];
                    // When both scans succeeded, equal hashes give NoChange and the entry is
                    // dropped, while different hashes give Modified. Denied is tested before
                    // Unknown, so OK paired with Denied, or Denied paired with Unknown, gives
                    // Denied.
                    if (originFile.ScanStatus == EnumScanStatus.OK && curFile.ScanStatus == EnumScanStatus.OK)
                    {
                        //文件两头都扫描成功-则比较MD5
                        if (originFile.MD5 == curFile.MD5)
                        {
                            //MD5相同-文件正常
                            compareStatus = EnumCompareStatus.NoChange;
                        }
                        else
                        {
                            //MD5变动
                            compareStatus = EnumCompareStatus.Modified;
                        }
                    }
                    else if (originFile.ScanStatus == EnumScanStatus.Denied || curFile.ScanStatus == EnumScanStatus.Denied)
                    {
                        compareStatus = EnumCompareStatus.Denied;
                    }
                    else if (originFile.ScanStatus == EnumScanStatus.Unknown || curFile.ScanStatus == EnumScanStatus.Unknown)
                    {
                        compareStatus = EnumCompareStatus.Unknown;
                    }
                    // Removing the matched name leaves only names that exist in the current scan
                    // alone, which the loop after this one reports as Added.
                    curHash.Remove(originList[i].Name);
                }
                else
                {
                    //当前列表中没有找到原始列表文件记录-则认为文件已删除
                    compareStatus = EnumCompareStatus.Deleted;
                }
                // Only changes are kept, so an unchanged tree gives an empty Files list and a
                // result file with count 0.
                if (compareStatus != EnumCompareStatus.NoChange)
                {
                    resultFileInfo = new CompareFileInfo();
                    resultFileInfo.Name = originFile.Name;
                    resultFileInfo.CompareStatus = compareStatus;
                    thisResult.Files.Add(resultFileInfo);
                }
            }

            // Hashtable enumeration order is not defined, so the Added entries follow the
            // baseline-ordered entries in no set order.
            foreach (DictionaryEntry curEntry in curHash)
            {

                ComparisonFileInfo curFile = (ComparisonFileInfo)curEntry.Value;
                CompareFileInfo resultFileInfo = new CompareFileInfo();
                resultFileInfo.Name = curFile.Name;
                resultFileInfo.CompareStatus = EnumCompareStatus.Added;
                thisResult.Files.Add(resultFileInfo);
            }
            //生成对比结果
            thisResult.BuildTime = DateTime.Now;
            return thisResult;
        }
    }
}
