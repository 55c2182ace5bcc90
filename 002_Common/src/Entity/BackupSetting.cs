/*
 * Describes what to back up: a list of paths, each with its own file-type filter, a global
 * file-type list and a save folder. Lookups go through hashtables that are rebuilt from the lists
 * on every call and keyed by the lower-cased Value. The lists hold the stored state and the tables
 * are throwaway indexes. The add and remove methods check such a table first, so a path or type
 * that differs only in case from an existing one is not added twice. The pattern "*.*" marks the
 * all-types case, which the AllFileTypes properties read and set.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Common.Entity
{
    /// <summary>
    /// 备份文件参数的设置
    /// </summary>
    public class BackupSetting
    {
        #region 构造函数

        /// <summary>
        /// All three fields start non-null, so the methods that use globalFileTypes directly work
        /// on a new instance; a null assigned later through the setter is not guarded against.
        /// </summary>
        public BackupSetting()
        {
            paths = new List<BackupPath>();
            globalFileTypes = new List<BackupFileType>();
            savePath = string.Empty;
        }
        #endregion

        #region 获取部分哈希表,主要用于查找

        /// <summary>
        /// 取到备份目录的哈希列表,主要用于查找
        /// </summary>
        /// <returns></returns>
        public Hashtable GetPathsHash()
        {
            // Built fresh from paths on each call, so it always reflects the current list at the
            // cost of a full pass; a path whose Value is null makes ToLower throw.
            Hashtable result = new Hashtable();
            foreach (BackupPath t in paths)
            {
                // Two paths that differ only in case share one key; the first of them is kept.
                string key = t.Value.ToLower();
                if (!result.Contains(key))
                {
                    result.Add(key, t);
                }
            }
            return result;
        }
        #endregion

        #region 备份的路径

        private List<BackupPath> paths;


        /// <summary>
        /// 需要备份的路径表，可以为多个文件夹和文件
        /// </summary>
        public List<BackupPath> Paths
        {
            // Recreates the list if it was set to null, so AddBackupPath can append through this
            // property.
            get
            {
                if (paths == null)
                {
                    paths = new List<BackupPath>();
                }
                return paths;
            }
            set { paths = value; }
        }

        #endregion

        #region  全局变量

        /// <summary>
        /// 全局的文件类型
        /// </summary>
        private List<BackupFileType> globalFileTypes;

        /// <summary>
        /// 全局的文件类型
        /// </summary>
        public List<BackupFileType> GlobalFileTypes
        {
            get { return globalFileTypes; }
            set
            {
                if (globalFileTypes != value)
                {
                    globalFileTypes = value;
                }
            }
        }

        /// <summary>
        /// 保存的路径
        /// </summary>
        private string savePath;

        /// <summary>
        /// 保存的路径
        /// </summary>
        public string SavePath
        {
            get { return savePath; }
            set { savePath = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 增加一个备份路径
        /// </summary>
        /// <param name="backupPath"></param>
        public void AddBackupPath(string backupPath)
        {
            // The path is lower-cased before both the lookup and the add, so the stored Value is
            // lower-case, e.g. adding "D:\Data" stores "d:\data", and a later "d:\DATA" is
            // skipped.
            Hashtable pathHash = GetPathsHash();
            backupPath = backupPath.ToLower();

            if (!pathHash.Contains(backupPath))
            {
                Paths.Add(new BackupPath(backupPath));
            }
        }

        /// <summary>
        /// 减少一个备份路径
        /// </summary>
        /// <param name="backupPath"></param>
        public void DelBackupPath(string backupPath)
        {
            Hashtable pathHash = GetPathsHash();
            backupPath = backupPath.ToLower();

            // Removes the object the table maps to, which is the first matching path in list
            // order; any later entry with the same lower-cased text stays in the list.
            if (pathHash.Contains(backupPath))
            {
                Paths.Remove((BackupPath)pathHash[backupPath]);
            }
        }

        /// <summary>
        /// 取得文件类型列表的哈希表
        /// </summary>
        /// <returns></returns>
        public Hashtable GetGlobalFileTypesHash()
        {
            // Reads the field directly, so it throws if GlobalFileTypes was set to null; keys are
            // lower-cased, so "*.HTML" and "*.html" share one entry.
            Hashtable result = new Hashtable();
            for (int i = 0; i < globalFileTypes.Count; i++)
            {
                string key = globalFileTypes[i].Value.ToLower();
                if (!result.Contains(key))
                {
                    result.Add(key, globalFileTypes[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// 添加文件类型
        /// </summary>
        /// <param name="filetypes"></param>
        public void AddGlobalFileTypes(params BackupFileType[] filetypes)
        {

            // The same rule as in ScanSetting applies: each type is added once, also when one call
            // holds it twice, and the list is sorted afterwards.
            Hashtable globalhash = GetGlobalFileTypesHash();
            for (int i = 0; i < filetypes.Length; i++)
            {
                string key = filetypes[i].Value.ToLower();
                if (!globalhash.Contains(key))
                {
                    GlobalFileTypes.Add(filetypes[i]);
                    globalhash.Add(key, filetypes[i]);
                }
            }

            // Runs after every call, even when nothing was added; string.Compare is
            // culture-sensitive, so the order can vary with the current culture.
            GlobalFileTypes.Sort(delegate(BackupFileType x, BackupFileType y)
            {
                return string.Compare(x.Value, y.Value);
            });

        }


        /// <summary>
        /// 是否使用全部文件类型
        /// </summary>
        public bool AllFileTypes
        {
            get
            {
                // True as soon as any entry equals "*.*" after lower-casing, even when specific
                // types are listed with it.
                Hashtable globalhash = GetGlobalFileTypesHash();

                if (globalhash.Contains("*.*"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {

                // True drops every other global type and leaves only "*.*"; false removes just
                // that entry, so earlier specific types are not restored and the list may end up
                // empty.
                if (value)
                {

                    //直接修改为全文件包含
                    globalFileTypes.Clear();
                    globalFileTypes.Add(new BackupFileType("*.*"));

                }
                else
                {
                    Hashtable globalhash = GetGlobalFileTypesHash();

                    if (globalhash.Contains("*.*"))
                    {
                        globalFileTypes.Remove((BackupFileType)globalhash["*.*"]);
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// One backup root with its own type filter; Value keeps the text as given, and AddBackupPath
    /// passes it already lower-cased.
    /// </summary>
    public class BackupPath
    {
        private string value;

        /// <summary>
        /// 备份路径
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
        #region  构造函数

        public BackupPath()
        {
            // Both constructors create the list so GetFileTypesHash and AllFileTypes work on a new
            // instance; assigning null through FileTypes later makes them throw.
            FileTypes = new List<BackupFileType>();
            
        }

        public BackupPath(string value)
        {
            this.value = value;
            FileTypes = new List<BackupFileType>();
           
        }

        #endregion

        #region 备份的路径单独的文件设置
        private List<BackupFileType> fileTypes;

        /// <summary>
        /// 需要备份的文件类型,为空时备份整个文件夹
        /// </summary>
        public List<BackupFileType> FileTypes
        {
            get { return fileTypes; }
            set { fileTypes = value; }
        }

        /// <summary>
        /// 取到哈希列表,主要用于查找
        /// </summary>
        /// <returns></returns>
        public Hashtable GetFileTypesHash()
        {
            Hashtable fileTypesHash = new Hashtable();
            foreach (BackupFileType t in FileTypes)
            {
                // Two types that differ only in case share one key; the first of them is kept.
                string key = t.Value.ToLower();
                if (!fileTypesHash.Contains(key))
                {
                    fileTypesHash.Add(key, t);
                }
            }
            return fileTypesHash;
        }

        
        /// <summary>
        /// 是否使用全部文件类型
        /// </summary>
        public bool AllFileTypes
        {
            get
            {
                Hashtable fileTypesHash = GetFileTypesHash();

                if (fileTypesHash.Contains("*.*"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {

                // Follows the same rule as the global switch: true replaces this path's list with
                // a single "*.*", and false removes only that entry.
                if (value)
                {

                    //直接修改为全文件包含
                    fileTypes.Clear();
                    fileTypes.Add(new BackupFileType("*.*"));
                   
                }
                else
                {
                    Hashtable fileTypesHash = GetFileTypesHash();

                    if (fileTypesHash.Contains("*.*"))
                    {
                        fileTypes.Remove((BackupFileType)fileTypesHash["*.*"]);
                    }
                }
            }
        }

      
        #endregion
    }

    /// <summary>
    /// Value has no setter, so a type cannot be changed in place and has to be replaced with a new
    /// object.
    /// </summary>
    public class BackupFileType
    {
        private string value;

        /// <summary>
        /// 备份文件类型,如 *.html; *.* 为全部类型
        /// </summary>
        public string Value
        {
            get { return value; }
        }

        public BackupFileType(string value)
        {
            this.value = value;
        }
    }
}
