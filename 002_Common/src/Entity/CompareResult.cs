/*
 * Holds the outcome of a comparison: a build time and a list of file names, each tagged with an
 * EnumCompareStatus. The setters only store values, and no code here fills or compares the list.
 */
using System;
using System.Collections.Generic;

namespace Common.Entity
{
    /// <summary>
    /// 比较文件信息
    /// </summary>
    public class CompareFileInfo
    {
        public CompareFileInfo()
        {
            // New entries start as Unknown (-1) rather than NoChange, the enum's zero value, so an
            // entry that was never classified stays distinct from an unchanged file.
            compareStatus = EnumCompareStatus.Unknown;
        }

        private EnumCompareStatus compareStatus;

        /// <summary>
        /// 比较结构
        /// </summary>
        public EnumCompareStatus CompareStatus
        {
            get { return compareStatus; }
            set
            {
                // The equality check only skips a redundant assignment and has no side effect
                // either way.
                if (compareStatus != value)
                {
                    compareStatus = value;
                }
            }
        }

      

        private string name;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                }
            }
        }
    }
    /// <summary>
    /// 比较结果
    /// </summary>
    public class CompareResult
    {
        public CompareResult()
        {
            // The list starts empty, but the Files setter accepts null, and Count then reports 0.
            files = new List<CompareFileInfo>();
        }

        private DateTime buildTime;
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime BuildTime
        {
            get { return buildTime; }
            set
            {
                if (buildTime != value)
                {
                    buildTime = value;
                }
            }
        }

        /// <summary>
        /// 文件数量
        /// </summary>
        public int Count
        {
            get
            {
                if (files != null)
                {
                    return files.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        private List<CompareFileInfo> files;

        /// <summary>
        /// 文件列表
        /// </summary>
        public List<CompareFileInfo> Files
        {
            get { return files; }
            set
            {
                if (files != value)
                {
                    files = value;
                }
            }
        }
    }
}
