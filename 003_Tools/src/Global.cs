/*
 * Reads and writes the scan configuration XML, lists local IIS virtual directory folders as scan
 * paths, loads skin images, and draws wrapped label text. The static folder paths are all built
 * from the executable's own directory. ScanSettingManager.Read and Write use the same XML layout,
 * so a saved setting loads back with the same paths, file types and excludes. The IIS lookup
 * starts at the metabase web service root and walks every child entry recursively. LabelEx splits
 * its text into rows by measuring prefixes and draws each row itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.DirectoryServices;
using System.Reflection;

using System.IO;

using System.Xml;
using System.Xml.Serialization;

using Common.Entity;




namespace Tools
{
    /// <summary>
    /// 全局类
    /// </summary>
    public class Global
    {

        /// <summary>
        /// Built from the executing assembly's location rather than the current directory, so the
        /// result, log, backup and skin folders below stay next to the program however it is
        /// started; this class does not create them.
        /// </summary>
        public static string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);//程序根目录
        public static string resultFolderPath = Path.Combine(appPath, "result");//结果输出目录
        public static string logFolderPath = Path.Combine(appPath, "log");//日志目录
        public static string backupFolderPath = Path.Combine(appPath, "backup");//备份目录
        public static string skinFolderPath = Path.Combine(appPath, "skin");//皮肤文件目录


        //是否扫描配置已改变
        public static bool IsScanSettingChanged = false;

        //是否备份配置已改变
        public static bool IsBackupSettingChanged = false;


        /// <summary>
        /// 返回Image对象
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static Image GetImage(string filename)
        {
            // Fallback image so callers never receive null, whatever goes wrong below.
            Image image = Properties.Resources.ErrorImage;
            try
            {
                // Image.FromFile keeps the file open until the image is disposed, so the copy is
                // returned and the loaded instance is disposed to release the skin file.
                Image im = Image.FromFile(Path.Combine(skinFolderPath, filename));
                image = (Image)im.Clone();
                im.Dispose();
                im = null;
            }
            catch
            {
                // Any failure, such as a missing file or a file that is not an image, yields the
                // built-in error image.
                image = Properties.Resources.ErrorImage;
            }
            return image;
        }

    }

    public class ScanSettingManager
    {
        public ScanSettingManager()
        { 
        }

        //读取
        public static ScanSetting Read()
        {
            // Starts empty, so a file with no matching nodes gives empty lists. A missing file or
            // any read error returns null instead, and callers must tell null apart from an empty
            // setting.
            ScanSetting setting = new ScanSetting();
            try
            {
                if (File.Exists(Common.References.SettingFileName_Scan))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Common.References.SettingFileName_Scan);

                    // Absolute-style XPath from the document, so the root element must be
                    // ScanSetting, e.g. ScanSetting/Paths/Path[@value] holding FileTypes/FileType
                    // and Excludes/Exclude[@value,@type].
                    XmlNodeList pathNodeList = doc.SelectNodes("ScanSetting/Paths/Path");
                    for (int i = 0; i < pathNodeList.Count; i++)
                    {
                        // A node without a value attribute throws NullReferenceException, which
                        // the catch below turns into a null result for the whole read.
                        ScanPath path = new ScanPath(pathNodeList[i].Attributes["value"].Value);
                        //添加本目录扫描文件类型列表
                        XmlNodeList fileTypeNodeList = pathNodeList[i].SelectNodes("FileTypes/FileType");
                        for (int j = 0; j < fileTypeNodeList.Count; j++)
                        {
                            path.FileTypes.Add(new ScanFileType(fileTypeNodeList[j].Attributes["value"].Value));
                        }

                        //添加本目录排除列表
                        XmlNodeList excludeNodeList = pathNodeList[i].SelectNodes("Excludes/Exclude");
                        for (int j = 0; j < excludeNodeList.Count; j++)
                        {
                            string v = excludeNodeList[j].Attributes["value"].Value;
                            // The type attribute must be an integer that fits Int16; text such as
                            // "abc" throws and the read returns null. An in-range number is cast
                            // to ExcludeType without checking that the enum defines it.
                            ExcludeType t = (ExcludeType)Convert.ToInt16(excludeNodeList[j].Attributes["type"].Value);
                            path.Excludes.Add(new ScanExclude(v, t));
                        }
                        //添加扫描目录
                        setting.Paths.Add(path);
                    }

                    //添加全局文件类型
                    XmlNodeList globalFileTypeNodeList = doc.SelectNodes("ScanSetting/GlobalFileTypes/FileType");
                    for (int i = 0; i < globalFileTypeNodeList.Count; i++)
                    {
                        setting.GlobalFileTypes.Add(new ScanFileType(globalFileTypeNodeList[i].Attributes["value"].Value));
                    }

                    //添加全局排除
                    XmlNodeList globalExcludeNodeList = doc.SelectNodes("ScanSetting/GlobalExcludes/Exclude");
                    for (int i = 0; i < globalExcludeNodeList.Count; i++)
                    {
                        string v = globalExcludeNodeList[i].Attributes["value"].Value;
                        ExcludeType t = (ExcludeType)Convert.ToInt16(globalExcludeNodeList[i].Attributes["type"].Value);
                        setting.GlobalExcludes.Add(new ScanExclude(v, t));
                    }

                }
                else
                {
                    Common.LogManager.WriteLogT(new Exception("ScanSetting.xml配置文件不存在"));
                    setting = null;
                }
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLogT("读取配置文件出错", ex);
                setting = null;
            }
            return setting;
        }

        //写入
        public static bool Write(ScanSetting setting)
        {
            // The whole document is built in memory before saving, and its layout mirrors what
            // Read selects. The setting and all its lists must be non-null, because only the save
            // step below is inside the try.
            XmlDocument doc = new XmlDocument();

            XmlDeclaration xd = doc.CreateXmlDeclaration("1.0", null, null);
            doc.AppendChild(xd);

            //添加根节点
            XmlElement root = doc.CreateElement("ScanSetting");
            doc.AppendChild(root);

            //添加Path节点
            XmlElement path = doc.CreateElement("Paths");
            root.AppendChild(path);
            //添加path子节点
            for (int i = 0; i < setting.Paths.Count; i++)
            {
                XmlElement pathNode = doc.CreateElement("Path");
                pathNode.SetAttribute("value", setting.Paths[i].Value);
                path.AppendChild(pathNode);

                //添加FileType节点
                XmlElement fileTypes = doc.CreateElement("FileTypes");
                pathNode.AppendChild(fileTypes);
                //添加FileType子节点
                for (int j = 0; j < setting.Paths[i].FileTypes.Count; j++)
                {
                    XmlElement fileType = doc.CreateElement("FileType");
                    fileType.SetAttribute("value", setting.Paths[i].FileTypes[j].Value);
                    fileTypes.AppendChild(fileType);
                }

                //添加exclude节点
                XmlElement excludes = doc.CreateElement("Excludes");
                pathNode.AppendChild(excludes);
                //添加exclude子节点
                for (int j = 0; j < setting.Paths[i].Excludes.Count; j++)
                {
                    XmlElement exclude = doc.CreateElement("Exclude");
                    exclude.SetAttribute("value", setting.Paths[i].Excludes[j].Value);
                    // The enum is stored as its integer value, matching Read's Convert.ToInt16
                    // parse.
                    exclude.SetAttribute("type", ((int)setting.Paths[i].Excludes[j].Type).ToString());
                    excludes.AppendChild(exclude);
                }
            }

            //添加GlobalFileTypes节点
            XmlElement globaltypes = doc.CreateElement("GlobalFileTypes");
            root.AppendChild(globaltypes);
            //添加GlobalFileTypes子节点
            for (int i = 0; i < setting.GlobalFileTypes.Count; i++)
            {
                XmlElement globaltype = doc.CreateElement("FileType");
                globaltype.SetAttribute("value", setting.GlobalFileTypes[i].Value);
                globaltypes.AppendChild(globaltype);
            }

            //添加GlobalExcludes节点
            XmlElement globalexcludes = doc.CreateElement("GlobalExcludes");
            root.AppendChild(globalexcludes);
            //添加exclude子节点
            for (int i = 0; i < setting.GlobalExcludes.Count; i++)
            {
                XmlElement exclude = doc.CreateElement("Exclude");
                exclude.SetAttribute("value", setting.GlobalExcludes[i].Value);
                exclude.SetAttribute("type", ((int)setting.GlobalExcludes[i].Type).ToString());
                globalexcludes.AppendChild(exclude);
            }
           
            try
            {
                //保存
                doc.Save(Common.References.SettingFileName_Scan);
                return true;
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLogT("写入配置文件出错", ex);
                return false;
            }
        }

        #region 获取IIS站点目录

        /// <summary>
        /// 获取IIS站点目录
        /// </summary>
        /// <returns></returns>
        public static List<Common.Entity.ScanPath> GetIISPaths()
        {
            List<Common.Entity.ScanPath> paths = new List<Common.Entity.ScanPath>();
            try
            {
                // ADSI path to the local IIS web service node; each child is a site or another
                // service object.
                DirectoryEntry de = new DirectoryEntry("IIS://localhost/W3SVC");
                foreach (DirectoryEntry d in de.Children)
                {
                    if (d.SchemaClassName == "IIsWebServer")
                    {
                        foreach (DirectoryEntry vd in d.Children)
                        {
                            if (vd.SchemaClassName == "IIsWebVirtualDir")
                            {
                                // The physical path is lowercased. A missing or null Path value
                                // throws here, and the outer catch then ends the whole walk,
                                // returning the paths found so far.
                                string path = vd.Properties["Path"].Value.ToString().ToLower();
                                // Physical folders that do not exist are skipped, but their child
                                // entries are still searched.
                                if (Directory.Exists(path))
                                {
                                    Common.Entity.ScanPath np = new Common.Entity.ScanPath(path);
                                    paths.Add(np);
                                }
                                GetVirtualDir(paths, vd.Children);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLogT("生成IIS站点出错", ex);
            }
            return paths;
        }

        //递归查询虚拟目录
        private static void GetVirtualDir(List<Common.Entity.ScanPath> paths, DirectoryEntries des)
        {
            // Each recursion level has its own try, so an error stops only the remaining siblings
            // at this level, and the caller moves on to its next entry.
            try
            {
                foreach (DirectoryEntry de in des)
                {
                    if (de.SchemaClassName == "IIsWebVirtualDir")
                    {
                        string path = de.Properties["Path"].Value.ToString().ToLower();
                        if (Directory.Exists(path))
                        {
                            Common.Entity.ScanPath np=new Common.Entity.ScanPath(path);
                            paths.Add(np);
                        }
                    }
                    // Recurses into every child, whatever its class, so virtual directories nested
                    // under plain folders are found too. Duplicate physical paths are not
                    // filtered.
                    GetVirtualDir(paths, de.Children);
                }
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLogT("生成IIS虚拟目录出错", ex);
            }
        
        }

        #endregion

    }

}



namespace Tools
{
    /// <summary>
    /// 超出显示控件
    /// </summary>
    class LabelEx : System.Windows.Forms.Label
    {
        /// <summary>
        /// Extra pixels added between rows, both to the height estimate and to each row's y
        /// position; defaults to 5.
        /// </summary>
        public int LineDistance
        {
            set
            {
                lineDistance = value;
            }
            get
            {
                return lineDistance;
            }
        }

        private int lineDistance = 5;

        protected override void OnPaint( System.Windows.Forms.PaintEventArgs e )
        {
            System.Drawing.Graphics g = e.Graphics;

            string text = this.Text;
            System.Drawing.Font font = this.Font;
            // Disposed on both exit paths below, along with sf.
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush( this.ForeColor );
            // Size of the whole text as a single line, used for the row estimate and as the height
            // of each row.
            System.Drawing.SizeF sizeTest = g.MeasureString( this.Text, this.Font );
            // Estimated row count with a 10% allowance, rounded to the nearest whole number, and
            // at least one. Example: text 500 px wide in a 200 px label gives 2.5 * 1.1 = 2.75,
            // which becomes 3 rows.
            int rowNum = Math.Max( 1, (int)Convert.ToInt16( sizeTest.Width/this.Width*1.1 ) );

            // Example: a 15 px text height, LineDistance 5 and 3 rows gives (15-2+5)*3 = 54 px.
            // Convert.ToInt16 throws if the product exceeds 32767.
            this.Height = Convert.ToInt16( ( sizeTest.Height - 2 + lineDistance ) * rowNum );

            this.AutoSize = false;
            float x = 0;

            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();

            int rowIndex = 1;

            // The estimate is replaced by the character count, which caps the number of drawing
            // passes.
            rowNum = text.Length;

            for ( int i = 0; i < rowNum; i++ )
            {
                int rIndex = 0;

                // Finds the break point by measuring each prefix in turn. Example: with a 100 px
                // width and 30 px characters (ignoring GDI+ padding), "abc" is 90 px and fits
                // while "abcd" is 120 px, so rowIndex becomes 3.
                for ( ; rIndex < text.Length; rIndex++ ) {
                    string s1 = text.Substring( 0, rIndex ); //冗余字符
                    string s2 = text.Substring( 0, rIndex + 1 ); //冗余字符+下一个字符

                    System.Drawing.SizeF s1Size = g.MeasureString( s1, this.Font );

                    if ( s1Size.Width <= this.Width ) {
                        if ( g.MeasureString( s2, this.Font ).Width > this.Width ) {
                            rowIndex = rIndex;

                            break;
                        }
                    }
                }

                // Reaching the end without a break means the remaining text fits on one row, so it
                // is drawn as the last row and painting ends.
                if ( rIndex == text.Length ) {
                    string tempText = text;

                    // Row y is the single-line height times the row index plus the accumulated
                    // spacing; for example a height of 15, LineDistance 5 and row 2 give 30 + 10 =
                    // 40.
                    e.Graphics.DrawString( tempText, font, brush, x, Convert.ToInt16( sizeTest.Height * i ) + i * LineDistance, sf );

                    brush.Dispose();
                    sf.Dispose();
                    return;
                } else {
                    string tempText = text.Substring( 0, rowIndex );
                    // The rest becomes the text for the next pass. Leading spaces are not trimmed,
                    // so a row can start with one.
                    text = text.Substring( rowIndex );
                    e.Graphics.DrawString( tempText, font, brush, x, Convert.ToInt16( sizeTest.Height * i ) + i * LineDistance, sf );
                }
            }
            // Reached only when the pass cap runs out before the remaining text fits on one row.
            brush.Dispose();
            sf.Dispose();
        }

    }
}
