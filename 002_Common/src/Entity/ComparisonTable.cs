/*
 * Defines the record of a file scan: per-file details and a table that collects them together with
 * the time it was built. Each file carries its full path, size, creation and last-write times, an
 * MD5 string and a scan status. ScanStatus marks each file as OK, Denied or still Unknown. These
 * types only store values; no scanning or comparing happens in them.
 */
using System;
using System.Collections.Generic;

namespace Common.Entity
{
    /// <summary>
    /// 扫描状态
    /// </summary>
    public enum EnumScanStatus
    {
        /// <summary>
        /// No member has the value 0, which is what an unset field of this type holds;
        /// ComparisonFileInfo sets Unknown in its constructor, so its entries start with a named
        /// value.
        /// </summary>
        Unknown = -1,
        OK = 1,
        Denied = 2
    }

    /// <summary>
    /// 比对文件的信息结构
    /// </summary>
    public class ComparisonFileInfo
    {
        public ComparisonFileInfo()
        {

            scanStatus = EnumScanStatus.Unknown;
        }


        private DateTime creationTime;

        /// <summary>
        /// 文件创建时间
        /// </summary>
        public DateTime CreationTime
        {
            get { return creationTime; }
            set
            {
                if (creationTime != value)
                {
                    creationTime = value;
                }
            }
        }

        /// <summary>
        /// Kept as text with no format check, so the setter's test is an ordinary string equality
        /// check.
        /// </summary>
        private string md5;

        /// <summary>
        /// MD5验证码
        /// </summary>
        public string MD5
        {
            get { return md5; }
            set
            {
                if (md5 != value)
                {
                    md5 = value;
                }
            }
        }

        private DateTime lastWriteTime;

        /// <summary>
        /// 最近修改时间
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return lastWriteTime; }
            set
            {
                if (lastWriteTime != value)
                {
                    lastWriteTime = value;
                }
            }
        }

        private string name;

        /// <summary>
        /// 完全路径名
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

        private EnumScanStatus scanStatus;

        /// <summary>
        /// 扫描状态
        /// </summary>
        public EnumScanStatus ScanStatus
        {
            get { return scanStatus; }
            set
            {
                if (scanStatus != value)
                {
                    scanStatus = value;
                }
            }
        }

        /// <summary>
        /// A long, so sizes above int.MaxValue bytes fit.
        /// </summary>
        private long size;

        /// <summary>
        /// 大小
        /// </summary>
        public long Size
        {
            get { return size; }
            set
            {
                if (size != value)
                {
                    size = value;
                }
            }
        }
    }
    /// <summary>
    /// 比对文件结果
    /// </summary>
    public class ComparisonTable
    {
        /// <summary>
        /// Unlike CompareResult, this constructor leaves files null, so Files returns null on a new
        /// table and a list has to be assigned before entries can be added; Count already handles
        /// the null case by returning 0.
        /// </summary>
        public ComparisonTable()
        {

        }


        private DateTime buildTime;
        /// <summary>
        /// 创建时间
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

        private List<ComparisonFileInfo> files;
        /// <summary>
        /// 文件名列表
        /// </summary>
        public List<ComparisonFileInfo> Files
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
