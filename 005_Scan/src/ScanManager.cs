/*
 * Produces and stores the baseline of scanned files. Scan walks each configured path, merges the
 * global and per-path file types and excludes, removes excluded files and hashes the rest with
 * MD5. FilePatternToRegex turns the wildcard patterns of file excludes into regular expressions
 * for that step. BuildComparisonTable writes the list to the baseline XML and removes the backup
 * copy once it has saved. Read parses that XML back into the same entries, so Program can hand
 * both lists to CompareManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Common.Entity;
using Common;
using System.Xml;
using System.Collections;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Scan
{
    public class ScanManager
    {
        /// <summary>
        /// Saves the baseline table. The scan status is written as its integer value, so Read can
        /// cast it back. Returns false when there is no list or the save failed.
        /// </summary>
        public static bool BuildComparisonTable(List<ComparisonFileInfo> fileList, string fileName)
        {
            bool isSuccess = false;
            if (fileList != null)
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(xmldecl);

                XmlElement root = xmlDoc.CreateElement("ComparisonTable");
                xmlDoc.AppendChild(root);

                // Every ComparisonFileInfo field is written as its own element. Read expects all
                // six children in each FileInfo and fails the whole load if any one is missing.
                for (int i = 0; i < fileList.Count; i++)
                {
                    XmlElement fileInfo = xmlDoc.CreateElement("FileInfo");
                    root.AppendChild(fileInfo);

                    XmlElement name = xmlDoc.CreateElement("Name");
                    name.InnerText = fileList[i].Name;
                    fileInfo.AppendChild(name);

                    XmlElement md5 = xmlDoc.CreateElement("MD5");
                    md5.InnerText = fileList[i].MD5;
                    fileInfo.AppendChild(md5);

                    XmlElement size = xmlDoc.CreateElement("Size");
                    size.InnerText = fileList[i].Size.ToString();
                    fileInfo.AppendChild(size);

                    XmlElement creationTime = xmlDoc.CreateElement("CreationTime");
                    // Times are written with DateTime.ToString under the current culture, and Read
                    // parses them with Convert.ToDateTime. A table therefore reads back under the
                    // same culture settings, and fractions of a second are not kept.
                    creationTime.InnerText = fileList[i].CreationTime.ToString();
                    fileInfo.AppendChild(creationTime);

                    XmlElement lastWriteTime = xmlDoc.CreateElement("LastWriteTime");
                    lastWriteTime.InnerText = fileList[i].LastWriteTime.ToString();
                    fileInfo.AppendChild(lastWriteTime);

                    XmlElement status = xmlDoc.CreateElement("Status");
                    status.InnerText = ((int)fileList[i].ScanStatus).ToString();
                    fileInfo.AppendChild(status);

                }
                root.SetAttribute("buildtime", DateTime.Now.ToString());
                root.SetAttribute("count", fileList.Count.ToString());

                try
                {
                    xmlDoc.Save(fileName);
                    // The backup removed here is always the fixed one in the application folder,
                    // whatever fileName is, and only after the save has succeeded.
                    string bakPath = Path.Combine(Global.AppPath, References.BuildFileName_ComparisonTable_Backup);
                    if (File.Exists(bakPath))
                    {
                        File.Delete(bakPath);
                    }
                    isSuccess = true;
                }
                catch (Exception ex)
                {
                    // A failure while deleting the backup also lands here, so the method returns
                    // false even though the table itself was saved.
                    LogManager.WriteLogT("[生成扫描文件出错]", ex);
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// 将文件过滤条件声明转换为正则表达式
        /// * 匹配任意个字符
        /// ? 匹配固定字符
        /// . 匹配点号
        /// </summary>
        /// <param name="filePattern"></param>
        /// <returns></returns>
        public static string FilePatternToRegex(string filePattern)
        {
            // Each ';'-separated pattern is translated on its own, with its own group and anchors.
            if (filePattern.Contains(";"))
            {
                // For example, "*.txt;*.log" gives "^(.*)[.]txt$|^(.*)[.]log$". An empty part, as
                // a trailing ';' produces, adds "^$", which matches only an empty name.
                return string.Join("|", filePattern.Split(';').Select(pattern => FilePatternToRegex(pattern)));
            }
            StringBuilder regexBuilder = new StringBuilder("^");
            // lastIndex records the position of the last '.', which decides where the group around
            // the base name closes. readQuest and readIndex track a run of '?' so that the run is
            // written as one counted quantifier.
            bool readQuest = false;
            int lastIndex = -1;
            int readIndex = 0;
            // The pattern is lower-cased; callers match it with RegexOptions.IgnoreCase, so names
            // match without regard to case.
            filePattern = filePattern.ToLower();
            for (int i = 0; i < filePattern.Length; i++)
            {
                char x = filePattern[i];
                if (x == '.')
                {
                    lastIndex = i;
                }
            }
            // The group opens only when the pattern contains a dot, and it covers everything
            // before the last dot; "readme" becomes just "^readme$".
            if (lastIndex != -1)
            {
                regexBuilder.Append("(");
            }
            for (int i = 0; i < filePattern.Length; i++)
            {
                char x = filePattern[i];
                if (x == '?')
                {
                    // For example, "a??b" gives "^a.{2}b$". The first '?' writes ".{", each '?'
                    // raises the count, and the next other character writes "2}" before itself.
                    if (!readQuest)
                    {
                        regexBuilder.Append(".{");
                        readQuest = true;
                    }

                    readIndex += 1;
                    continue;
                }
                else
                {
                    if (readQuest)
                    {
                        regexBuilder.Append(readIndex);
                        regexBuilder.Append("}");
                        readIndex = 0;
                        readQuest = false;
                    }

                    switch (x)
                    {
                        case '*':
                            {
                                regexBuilder.Append(".*");
                                continue;
                            }
                        case '.':
                            {
                                // For example, "*.tar.gz" gives "^(.*[.]tar)[.]gz$": an earlier
                                // dot becomes a plain "[.]", and only the last dot closes the
                                // group.
                                if (i == lastIndex)
                                {
                                    regexBuilder.Append(")[.]");
                                }
                                else
                                {
                                    regexBuilder.Append("[.]");
                                }
                                continue;
                            }
                        default:
                            {
                                // Other characters are escaped, so '+', '(' or '[' match themselves.
                                regexBuilder.Append(Regex.Escape(x.ToString()));
                                break;
                            }
                    }

                }
            }
            // A run of '?' at the end has no following character to close it, so it is closed
            // here; "log??" becomes "^log.{2}$".
            if (readQuest)
            {
                regexBuilder.Append(readIndex);
                regexBuilder.Append("}");
                readIndex = 0;
                readQuest = false;
            }
            regexBuilder.Append("$");
            return regexBuilder.ToString();

        }
        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns> 
        public static List<ComparisonFileInfo> Read(string fileName)
        {
            List<ComparisonFileInfo> result = null;
            try
            {
                // The list is created inside the try, so every failure returns null, while a table
                // with no FileInfo elements returns an empty list.
                result = new List<ComparisonFileInfo>();
                XmlDocument doc = new XmlDocument();
                // With no resolver set, Load fetches no external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(fileName);
                // A missing root or child element causes a null dereference, and the catch turns
                // it into a null result; a malformed number or date ends the same way.
                XmlNode root = doc.SelectSingleNode("ComparisonTable");
                XmlNodeList files = root.SelectNodes("FileInfo");
                for (int i = 0; i < files.Count; i++)
                {
                    ComparisonFileInfo fileInfo = new ComparisonFileInfo();
                    fileInfo.Name = files[i].SelectSingleNode("Name").InnerText;
                    fileInfo.MD5 = files[i].SelectSingleNode("MD5").InnerText;
                    fileInfo.Size = Convert.ToInt64(files[i].SelectSingleNode("Size").InnerText);
                    fileInfo.CreationTime = Convert.ToDateTime(files[i].SelectSingleNode("CreationTime").InnerText);
                    fileInfo.LastWriteTime = Convert.ToDateTime(files[i].SelectSingleNode("LastWriteTime").InnerText);
                    // Status is stored as the enum's integer value, and any integer casts without
                    // error, including values outside the defined members.
                    fileInfo.ScanStatus = (EnumScanStatus)Convert.ToInt32(files[i].SelectSingleNode("Status").InnerText);
                    result.Add(fileInfo);
                }
                doc = null;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("[读取扫描文件出错]", ex);
                result = null;
            }
            return result;
        }
        /// <summary>  
        /// 获取文件内容的MD5值  
        /// </summary>  
        /// <param name="get_file">文件流</param>  
        /// <returns></returns>  
        private static string MD5(FileStream get_file)
        {
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

                // ComputeHash reads from the stream's current position to its end. Scan passes a
                // freshly opened stream, so the whole file is hashed, and the stream is left open
                // for the caller to close.
                byte[] md5_bytes = md5.ComputeHash(get_file);

                string md5_string = BitConverter.ToString(md5_bytes);

                // BitConverter produces dash-separated byte pairs; removing the dashes leaves 32
                // upper-case hex digits.
                md5_string = md5_string.Replace("-", "");

                return md5_string;
            }
            catch (IOException)
            {
                // An IOException returns the "DENIED" marker and any other exception returns null.
                // Scan treats both as a failed read.
                return "DENIED";
            }
            catch (Exception )
            {
                return null;
            }
        }
        /// <summary>
        /// Scans each configured path. A file that cannot be opened is marked Denied; any other
        /// exception that escapes makes the whole result null.
        /// </summary>
        public static List<ComparisonFileInfo> Scan(ScanSetting setting)
        {
            List<ComparisonFileInfo> compareList = new List<ComparisonFileInfo>();
            // hashFile is shared across all paths, so a file reached from two configured paths, or
            // matched by two types, is listed once.
            Hashtable hashFile = new Hashtable();
            try
            {
                // A null setting, or a path value that the DirectoryInfo constructor rejects (such
                // as an empty string), throws into the outer catch and ends the whole scan with
                // null.
                for (int i = 0; i < setting.Paths.Count; i++)
                {
                    //扫描路径设置
                    ScanPath path = setting.Paths[i];
                    DirectoryInfo directory = new DirectoryInfo(path.Value);
                    //筛选条件：文件类型
                    List<ScanFileType> fileTypes = new List<ScanFileType>();
                    //筛选条件：排除规则
                    List<ScanExclude> excludes = new List<ScanExclude>();
                    //扫描得到的文件列表
                    List<FileInfo> fileInfoList = new List<FileInfo>();

                    //文件类型去重
                    Hashtable hashFileType = new Hashtable();
                    //将文件类型加入list
                    //加入全局文件类型
                    for (int cFileType = 0; cFileType < setting.GlobalFileTypes.Count; cFileType++)
                    {
                        ScanFileType curFileType = setting.GlobalFileTypes[cFileType];                        
                        // Types are de-duplicated by their Value text with case-sensitive keys,
                        // global types first. "*.txt" and "*.TXT" therefore both stay and are both
                        // searched, but hashFile still lists each matching file once.
                        if (!hashFileType.ContainsKey(curFileType.Value))
                        {
                            fileTypes.Add(curFileType);
                            hashFileType.Add(curFileType.Value, null);
                        }
                    }
                    //加入当前路径的特殊文件类型与全局文件类型进行对比
                    for (int cCurFileType = 0; cCurFileType < path.FileTypes.Count; cCurFileType++)
                    {
                        ScanFileType curFileType = path.FileTypes[cCurFileType];                        
                        if (!hashFileType.ContainsKey(curFileType.Value))
                        {
                            fileTypes.Add(curFileType);
                            hashFileType.Add(curFileType.Value, null);
                        }                        
                    }

                    // The de-duplication tables matter only while the lists are built; types and
                    // excludes are rebuilt from scratch for each path.
                    hashFileType = null;
                    //排除文件目录去重
                    Hashtable hashExclude = new Hashtable();
                    //将文件排除目录加入list
                    //加入全局文件排除
                    for (int j = 0; j < setting.GlobalExcludes.Count; j++)
                    {
                        ScanExclude curExclude = setting.GlobalExcludes[j];                        
                        // Excludes are keyed on Value alone, so a path rule with the same value as
                        // a global rule is dropped even if its Type differs, and the global rule's
                        // type applies.
                        if (!hashExclude.ContainsKey(curExclude.Value))
                        {
                            excludes.Add(curExclude);
                            hashExclude.Add(curExclude.Value, null);
                        }
                    }
                    //加入当前扫描路径下的文件排除
                    for (int j = 0; j < path.Excludes.Count; j++)
                    {
                        ScanExclude curExclude = path.Excludes[j];
                        if (!hashExclude.ContainsKey(curExclude.Value))
                        {
                            excludes.Add(curExclude);
                            hashExclude.Add(curExclude.Value, null);
                        }
                    }
                    hashExclude = null;
                    //遍历文件类型，获取原始文件列表
                    for (int j = 0; j < fileTypes.Count; j++)
                    {
                        List<FileInfo> scanFiles = null;
                        try
                        {
                            // A denied subfolder is skipped; a type whose search fails otherwise,
                            // for example on a missing path, contributes no files for this path and
                            // the failure is only logged.
                            scanFiles = FileSearch.GetFiles(directory, fileTypes[j].Value);
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteLogT("[遍历文件类型，获取原始文件列表出错]");
                            LogManager.WriteLogT(string.Format("获取{0}失败", fileTypes[j].Value), ex);
                        }

                        // scanFiles stays null when the search threw, so that type adds nothing
                        // for this path.
                        if (scanFiles != null)
                        {
                            for (int k = 0; k < scanFiles.Count; k++)
                            {
                                // The key is the lower-cased full name, so the same file found
                                // with different letter case is kept once. The stored FileInfo
                                // keeps its original case, and that becomes the entry's Name.
                                string fileKey = scanFiles[k].FullName.ToLower();
                                if (!hashFile.ContainsKey(fileKey))
                                {
                                    fileInfoList.Add(scanFiles[k]);
                                    hashFile.Add(fileKey, scanFiles[k]);
                                }
                            }
                        }
                    }
                    //遍历文件排除路径：目录
                    var cacheFileInfoList = new List<FileInfo>(fileInfoList);
                    // Walking a copy lets files be removed from fileInfoList without shifting the
                    // index being walked.
                    for (int j = 0; j < cacheFileInfoList.Count; j++)
                    {
                        string fileinfoPath = cacheFileInfoList[j].DirectoryName.ToLower() + Path.DirectorySeparatorChar;
                        for (int k = 0; k < excludes.Count; k++)
                        {
                            if (excludes[k].Type == ExcludeType.Directory)
                            {
                                // Both paths end in a separator, so excluding "bin" drops the files
                                // under "bin" but not those under "binaries".
                                string excludePath = Path.Combine(path.Value, excludes[k].Value).ToLower().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                // For example, with path "C:\App" and exclude "bin", excludePath
                                // is "c:\app\bin\". A file in "C:\App\bin\sub" has fileinfoPath
                                // "c:\app\bin\sub\", whose prefix of that length matches, so
                                // subfolders are excluded too. A rooted exclude value comes back
                                // from Path.Combine unchanged and so acts as an absolute folder.
                                if (fileinfoPath.Length >= excludePath.Length)
                                {
                                    string fileinfoPrefix = fileinfoPath.Substring(0, excludePath.Length);
                                    if (fileinfoPrefix == excludePath)
                                    {
                                        // List.Remove takes out the first matching reference and
                                        // does nothing when the file is already gone, so several
                                        // rules matching one file do no harm.
                                        fileInfoList.Remove(cacheFileInfoList[j]);
                                    }
                                }
                            }
                        }
                    }
                    // The copy is refreshed so the file-name rules see only files that survived
                    // the directory rules.
                    cacheFileInfoList = new List<FileInfo>(fileInfoList);
                    //遍历排除文件名模式：精确排除
                    for (int j = 0; j < cacheFileInfoList.Count; j++)
                    {
                        for (int k = 0; k < excludes.Count; k++)
                        {
                            if (excludes[k].Type == ExcludeType.File)
                            {
                                // An exclude value may carry a folder part; for example,
                                // "logs\*.tmp" splits into the folder "logs" and the pattern
                                // "*.tmp".
                                string fileName = Path.GetFileName(excludes[k].Value);
                                Regex regex = new Regex(FilePatternToRegex(fileName), RegexOptions.IgnoreCase);
                                string excludeDirectory = Path.GetDirectoryName(excludes[k].Value);
                                // With a folder part, the directory names must be equal, so only
                                // files directly in that folder match and files in its subfolders
                                // do not. Without a folder part, the pattern applies to files
                                // anywhere under the scan path.
                                if (!string.IsNullOrEmpty(excludeDirectory))
                                {
                                    string excludePath = Path.Combine(path.Value, excludeDirectory).ToLower();
                                    string fileinfoPath = cacheFileInfoList[j].DirectoryName.ToLower();
                                    if (excludePath == fileinfoPath && regex.Match(cacheFileInfoList[j].Name).Success)
                                    {
                                        fileInfoList.Remove(cacheFileInfoList[j]);
                                    }
                                }
                                else
                                {
                                    if (regex.Match(cacheFileInfoList[j].Name).Success)
                                    {
                                        fileInfoList.Remove(cacheFileInfoList[j]);
                                    }
                                }
                            }
                        }
                    }
                    cacheFileInfoList = null;
                    //将文件加入进度列表
                    for (int j = 0; j < fileInfoList.Count; j++)
                    {
                        // Name is the full path. Times and size come from the FileInfo data, and
                        // only the content hash needs the file to be opened.
                        ComparisonFileInfo fileInfo = new ComparisonFileInfo();
                        fileInfo.Name = fileInfoList[j].FullName;
                        fileInfo.CreationTime = fileInfoList[j].CreationTime;
                        fileInfo.LastWriteTime = fileInfoList[j].LastWriteTime;
                        fileInfo.Size = fileInfoList[j].Length;
                        // OpenRead throws for a locked or denied file before MD5 is reached; that
                        // file alone gets no MD5 and is marked Denied below.
                        string md5 = null;
                        try
                        {
                            FileStream fs = fileInfoList[j].OpenRead();
                            md5 = MD5(fs);
                            // MD5 catches its own exceptions, so Close is reached whenever
                            // OpenRead succeeded.
                            fs.Close();
                        }
                        catch (Exception)
                        {
                        }
                        // Denied entries carry an empty MD5. Compare tests the scan status before
                        // it looks at hashes, so these empty values are never compared as if they
                        // were real hashes.
                        if (string.IsNullOrEmpty(md5)|| md5 =="DENIED")
                        {
                            //扫描失败
                            fileInfo.ScanStatus = EnumScanStatus.Denied;
                            fileInfo.MD5 = string.Empty;
                            LogManager.WriteLogT(string.Format("文件拒绝访问，无法获取MD5： {0}", fileInfo.Name));
                        }
                        else
                        {
                            fileInfo.ScanStatus = EnumScanStatus.OK;
                            fileInfo.MD5 = md5;
                        }
                        compareList.Add(fileInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogT("[扫描文件出错]", ex);
                compareList = null;
            }
            return compareList;

        }
    }
}
