/*
 * Describes what to scan: a list of paths, each with included file types and exclusion rules, plus
 * global lists of types and exclusions. Lookups go through hashtables rebuilt from the lists on
 * each call and keyed by the lower-cased Value, so case alone never makes two entries distinct in
 * a table. The lists hold the stored state and the tables are throwaway indexes. Only
 * AddGlobalFileTypes writes back to a list after consulting its table.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Common.Entity
{
    /// <summary>
    /// 实体对象
    /// </summary>
    public class ScanExclude
    {
        #region 属性

        /// <summary>
        /// The parameterless constructor leaves Type at 0, which is neither File (1) nor Directory
        /// (2), so such an exclusion has no named type until Type is set.
        /// </summary>
        private ExcludeType type;
        /// <summary>
        /// 排除类型
        /// </summary>
        public ExcludeType Type
        {
            get { return type; }
            set
            {
                if (type != value)
                {
                    type = value;
                }
            }
        }

        private string value;
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ScanExclude()
        { }
        /// <summary>
        /// 提供参数的构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        public ScanExclude(string value,ExcludeType type)
        {
            this.value = value;
            this.type = type;
        }
    }
    /// <summary>
    /// 实体对象
    /// </summary>
    public class ScanFileType
    {
        /// <summary>
        /// Read-only after construction, like BackupFileType.
        /// </summary>
        private string value;
        /// <summary>
        /// 文件类型,如 *.html
        /// </summary>
        public string Value
        {
            get { return value; }
        }

        /// <summary>
        /// 提供参数的构造函数
        /// </summary>
        /// <param name="value"></param>
        public ScanFileType(string value)
        {
            this.value = value;
        }
    }
    /// <summary>
    /// 实体对象
    /// </summary>
    public class ScanPath
    {
        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ScanPath()
        {
            // Both constructors create the two lists so the hash methods work on a new path; the
            // setters accept null, after which those methods throw.
            fileTypes = new List<ScanFileType>();
            excludes = new List<ScanExclude>();
        }

        /// <summary>
        /// 提供参数的构造函数
        /// </summary>
        /// <param name="value"></param>
        public ScanPath(string value)
        {
            fileTypes = new List<ScanFileType>();
            excludes = new List<ScanExclude>();
            this.value = value;
        }
        #endregion
        #region 属性

        private List<ScanExclude> excludes;

        /// <summary>
        /// 排除规则
        /// </summary>
        public List<ScanExclude> Excludes
        {
            get { return excludes; }
            set
            {
                if (this.excludes != value)
                {
                    excludes = value;
                }
            }
        }

        private List<ScanFileType> fileTypes;

        /// <summary>
        /// 包含文件类型
        /// </summary>
        public List<ScanFileType> FileTypes
        {
            get { return fileTypes; }
            set
            {
                if (this.fileTypes != value)
                {
                    this.fileTypes = value;
                }
            }
        }

        /// <summary>
        /// Value keeps the casing it was given; GetPathsHash lower-cases it only to build the key,
        /// so the object itself keeps the original text.
        /// </summary>
        private string value;

        /// <summary>
        /// 路径
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                }
            }
        }


        #endregion

        #region   方法

        //创建哈希表提高查询性能

        /// <summary>
        /// 取得文件类型列表的哈希表
        /// </summary>
        /// <returns></returns>
        public Hashtable GetFileTypesHash()
        {
            // Keys are lower-cased, so "*.HTML" and "*.html" map to one entry, and the one earlier
            // in list order is kept.
            Hashtable result = new Hashtable();
            for (int i = 0; i < fileTypes.Count; i++)
            {
                string key = fileTypes[i].Value.ToLower();
                if (!result.Contains(key))
                {
                    result.Add(key, fileTypes[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// 取得排除列表的哈希表
        /// </summary>
        /// <returns></returns>
        public Hashtable GetExcludesHash()
        {
            // Keyed by Value only, not by Type, so a file rule and a directory rule with the same
            // text collapse into one key, e.g. "temp" as File followed by "temp" as Directory
            // leaves only the File rule in the table.
            Hashtable result = new Hashtable();
            for (int i = 0; i < excludes.Count; i++)
            {
                string key = excludes[i].Value.ToLower();
                if (!result.Contains(key))
                {
                    result.Add(key, excludes[i]);
                }
            }
            return result;
        }
        #endregion
    }
    /// <summary>
    /// 扫描参数的设置
    /// </summary>
    public class ScanSetting
    {
        #region 构造函数

        public ScanSetting()
        {
            // All three lists start empty and non-null; the setters do not guard against null, and
            // the hash methods read the fields directly.
            paths = new List<ScanPath>();
            globalExcludes = new List<ScanExclude>();
            globalFileTypes =new  List<ScanFileType>();

        }

        #endregion

        #region 属性

        //排除
        private List<ScanExclude> globalExcludes;
        /// <summary>
        /// 全局排除列表
        /// </summary>
        public List<ScanExclude> GlobalExcludes
        {
            get { return globalExcludes; }
            set
            {
                // The same instance is a no-op; a different list replaces the reference without
                // copying, so later edits the caller makes to that list show up here.
                if (this.globalExcludes != value)
                {
                    this.globalExcludes = value;
                }
            }
        }

        //包含
        private List<ScanFileType> globalFileTypes;
        /// <summary>
        /// 全局的文件类型
        /// </summary>
        public List<ScanFileType> GlobalFileTypes
        {
            get { return globalFileTypes; }
            set
            {
                if (this.globalFileTypes != value)
                {
                    this.globalFileTypes = value;
                }
            }
        }

        //spath 列表
        private List<ScanPath> paths;
        /// <summary>
        /// 扫描路径列表
        /// </summary>
        public List<ScanPath> Paths
        {
            get { return paths; }
            set
            {
                if (this.paths != value)
                {
                    this.paths = value;
                }
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 取到扫描目录的哈希列表,主要用于查找
        /// </summary>
        /// <returns></returns>
        public Hashtable GetPathsHash()
        {
            Hashtable result = new Hashtable();
            // Unlike BackupSetting.Paths there is no null fallback, so a null paths list, or a
            // path whose Value is null, throws here.
            for (int i = 0; i < paths.Count; i++)
            {
                string key= paths[i].Value.ToLower();
                if (!result.Contains(key))
                {
                    result.Add(key, paths[i]);
                }
            }
            return result;
        }



        /// <summary>
        /// 取得文件类型列表的哈希表
        /// </summary>
        /// <returns></returns>
        public Hashtable GetGlobalFileTypesHash()
        {
            // Duplicates already in the list, such as ones placed there through the
            // GlobalFileTypes setter, keep only their first entry in the table.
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
        public void AddGlobalFileTypes(params ScanFileType[] filetypes)
        {

            // Each added type goes into the table too, so duplicates within filetypes itself are
            // caught, e.g. adding "*.doc" twice appends it once.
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

            // Sorting happens after every call, even when nothing was added; string.Compare is
            // culture-sensitive, so the order can vary with the current culture.
            GlobalFileTypes.Sort(delegate(ScanFileType x, ScanFileType y) 
            {
                return string.Compare(x.Value, y.Value);
            });

        }

       

        #endregion
    }
}
