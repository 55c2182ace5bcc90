/*
 * Holds an IIS directory's configuration path together with its DirectoryEntry, pairing the two
 * values passed to the constructor.
 */
using System.DirectoryServices;

namespace Tools.Modules
{
    /// <summary>
    /// IIS目录信息
    /// </summary>
    public class IISDirInfo
    {
        private DirectoryEntry info;
        /// <summary>        
        /// 配置参数        
        /// </summary>        
        public DirectoryEntry Info
        {
            get { return info; }
            set
            {
                // The setters assign only when the value differs; for Info this compares
                // references, and for Path it compares string contents.
                if (info != value)
                {
                    info = value;
                }
            }
        }
        private string path;
        /// <summary>
        /// 配置路径
        /// </summary>
        public string Path
        {
            get { return path; }
            set
            {
                if (path != value)
                {
                    path = value;
                }
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public IISDirInfo(string path, DirectoryEntry info)
        {
            // The constructor sets the fields directly and accepts null for either value.
            this.path = path;
            this.info = info;
        }
    }
}
