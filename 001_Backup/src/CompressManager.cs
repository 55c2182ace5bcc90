/*
 * Builds one zip archive from the configured backup folders and then adds a text summary entry.
 * For each folder in setting.Paths, the global and per-path file patterns are merged without
 * repeats, matching files are collected through FileSearch.GetFiles, and each file is read whole
 * and written as its own entry. A file that cannot be stored is recorded instead of stopping the
 * run. The caller receives these through failedFiles, which is assigned in the finally block so it
 * is filled even when the archive fails. The method returns true once Finish has completed without
 * an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Common;
using Common.Entity;

namespace Backup
{
    public class CompressManager
    {
        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="setting">备份设置</param>
        /// <param name="password">压缩密码</param>
        /// <param name="zipFile">压缩文件保存路径</param>
        /// <param name="failedFiles">压缩失败的文件</param>
        /// <returns>压缩成功:true 失败:false</returns>
        public static bool CompressDirectory(BackupSetting setting, string password, string zipFile, out string[] failedFiles)
        {
            bool result = false;
            List<string> failedList = new List<string>();
            // Declared outside the try so the finally block can close it even when File.Create or
            // a later step throws.
            ZipOutputStream zipOut = null;
            try
            {
                ZipEntry entry = null;
                // One stream variable is reused for every file; the finally block resets it to
                // null so a failed open never closes the previous file a second time.
                FileStream stream = null;
                zipOut = new ZipOutputStream(File.Create(zipFile));
                // A null or empty password leaves the archive unencrypted; Program always passes
                // null.
                if (!string.IsNullOrEmpty(password))
                {
                    zipOut.Password = password;
                }
                zipOut.SetLevel(6); // 压缩质量和压缩速度的平衡点

                foreach (BackupPath bp in setting.Paths)
                {
                    string sourcePath = bp.Value;
                    // A configured path that is not an existing directory is skipped without a
                    // message and is not added to failedFiles.
                    if (Directory.Exists(sourcePath))
                    {
                        // index is the prefix length cut from each file path, so entries keep the
                        // source folder's own name. For C:\data\docs the parent is "C:\data", so
                        // index = 7 + 1 = 8 and a file becomes "docs\...".
                        string root = Directory.GetDirectoryRoot(sourcePath);
                        int index = root.Length;
                        // When sourcePath is itself a drive root such as C:\, index stays at
                        // root.Length (3), so files are stored relative to the drive.
                        if (Path.GetFullPath(sourcePath) != root)
                        {
                            string folderName = Directory.GetParent(sourcePath).FullName;
                            // When the parent is the drive root, for example C:\data whose parent
                            // is "C:\", index stays 3 and C:\data\a.txt becomes "data\a.txt".
                            if (folderName != root)
                            {
                                index = folderName.Length + 1;
                            }
                        }
                        // Flattens the full source path into one top-level folder name, so
                        // C:\data\docs becomes "C_data_docs" and same-named folders from different
                        // places do not collide inside the zip.
                        string storePath = sourcePath.Replace(":", "").Replace("\\", "_");

                        // The Hashtable acts as a set keyed on the pattern text. Global patterns
                        // are taken first, then the path's own, and a repeated pattern keeps only
                        // its first occurrence; the key comparison is case-sensitive.
                        Hashtable itemTypes = new Hashtable();
                        List<BackupFileType> fileTypes = new List<BackupFileType>();
                        for (int i = 0; i < setting.GlobalFileTypes.Count; i++)
                        {
                            BackupFileType ft = setting.GlobalFileTypes[i];
                            if (!itemTypes.ContainsKey(ft.Value))
                            {
                                fileTypes.Add(ft);
                                itemTypes.Add(ft.Value, null);
                            }
                        }
                        for (int i = 0; i < bp.FileTypes.Count; i++)
                        {
                            BackupFileType ft = bp.FileTypes[i];
                            if (!itemTypes.ContainsKey(ft.Value))
                            {
                                fileTypes.Add(ft);
                                itemTypes.Add(ft.Value, null);
                            }
                        }
                        itemTypes = null;

                        List<string> sourceFiles = new List<string>();
                        // Either flag, setting-wide or per-path, ignores the merged patterns and
                        // takes every file with "*".
                        if(setting.AllFileTypes || bp.AllFileTypes)
                        {
                            // A subfolder that cannot be read is skipped, not the whole backup.
                            sourceFiles.AddRange(FileSearch.GetFiles(new DirectoryInfo(sourcePath), "*").Select(f => f.FullName));
                        }
                        else
                        {
                            foreach (BackupFileType ft in fileTypes)
                            {
                                try
                                {
                                    // A file found by two overlapping patterns is listed once, below;
                                    // a bad pattern is logged and skipped, and so is a subfolder
                                    // that cannot be read.
                                    sourceFiles.AddRange(FileSearch.GetFiles(new DirectoryInfo(sourcePath), ft.Value).Select(f => f.FullName));
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteLogT("获取文件名数组失败", ex);
                                }
                            }
                            sourceFiles = sourceFiles.Distinct().ToList();
                        }

                        // Each file has its own try, so a locked or unreadable file goes to
                        // failedList and the loop moves on to the next file.
                        foreach (string s in sourceFiles)
                        {
                            try
                            {
                                stream = File.OpenRead(s);
                                // The whole file is held in one buffer sized from its length, so
                                // memory use follows the largest file being backed up.
                                byte[] buffer = new byte[stream.Length];
                                stream.Read(buffer, 0, buffer.Length);

                                // Using the example above, s = C:\data\docs\a.txt with index 8
                                // gives "docs\a.txt", and the entry is stored as
                                // "C_data_docs\docs\a.txt".
                                string storeFile = Path.Combine(storePath, s.Remove(0, index));
                                entry = new ZipEntry(storeFile);
                                zipOut.PutNextEntry(entry);
                                zipOut.Write(buffer, 0, buffer.Length);
                            }
                            catch
                            {
                                // The full source path is recorded, and it is also listed in the
                                // summary entry and by Program.
                                failedList.Add(s);
                            }
                            finally
                            {
                                // Each file is closed once read, or once its read failed.
                                if (stream != null)
                                {
                                    stream.Close();
                                    stream = null;
                                }
                            }
                        }
                    }
                }

                // The summary has its own handler, so a failure while writing it only prints a
                // message and does not fail the archive.
                try
                {
                    StringBuilder sb = new StringBuilder();
                    // The summary lists every configured path, including any that were skipped
                    // because they do not exist, followed by the files that failed.
                    sb.AppendLine(string.Format("备份包文件名:\r\n{0}", Path.GetFileName(zipFile)));
                    sb.AppendLine(string.Format("\r\n完成时间:\r\n{0}", DateTime.Now.ToString()));
                    if (setting.Paths.Count > 0)
                    {
                        sb.AppendLine(string.Format("\r\n被备份的路径:"));
                        for (int i = 0; i < setting.Paths.Count; i++)
                        {
                            sb.AppendLine(setting.Paths[i].Value);
                        }
                    }
                    if (failedList.Count > 0)
                    {
                        sb.AppendLine(string.Format("\r\n压缩失败的文件清单："));
                        for (int i = 0; i < failedList.Count; i++)
                        {
                            sb.AppendLine(failedList[i]);
                        }
                    }
                    byte[] buffer = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    entry = new ZipEntry("此次备份信息.txt");
                    zipOut.PutNextEntry(entry);
                    zipOut.Write(buffer, 0, buffer.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                // Finish writes the zip's central directory; the result becomes true only after
                // this succeeds.
                zipOut.Finish();

                result = true;
            }
            catch
            {
                // Reached when creating the zip file, writing the summary outside its own handler,
                // or Finish throws; Program then deletes the partial archive.
                result = false;
            }
            finally
            {
                if (zipOut != null)
                {
                    // Errors from Close are swallowed so that the finally block can still go on to
                    // assign failedFiles.
                    try
                    {
                        zipOut.Close();
                    }
                    catch
                    {
                    }
                    zipOut = null;
                }
                // Assigned in finally so the out parameter is set on every path, including
                // failure.
                failedFiles = failedList.ToArray();
            }
            return result;
        }

    }
}
