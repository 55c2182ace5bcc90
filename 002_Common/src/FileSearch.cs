using System;
using System.Collections.Generic;
using System.IO;

namespace Common
{
    /// <summary>
    /// 查找文件
    /// </summary>
    public class FileSearch
    {
        /// <summary>
        /// Lists the files of a folder and of all its subfolders that match the pattern, as
        /// GetFiles with SearchOption.AllDirectories does, except that a subfolder that cannot be
        /// read is logged and skipped instead of failing the whole search.
        /// </summary>
        public static List<FileInfo> GetFiles(DirectoryInfo directory, string pattern)
        {
            List<FileInfo> files = new List<FileInfo>(directory.GetFiles(pattern));
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                try
                {
                    files.AddRange(GetFiles(subDirectory, pattern));
                }
                catch (UnauthorizedAccessException ex)
                {
                    LogManager.WriteLogT(string.Format("跳过无法访问的目录 {0}", subDirectory.FullName), ex);
                }
            }
            return files;
        }
    }
}
