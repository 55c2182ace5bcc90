using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Common;
using Common.Entity;

namespace Tools.Modules
{
    /// <summary>
    /// 扫描结果模块: the RESULT_*.xml files that scan.exe writes into Global.resultFolderPath, newest
    /// first, and for the chosen one each file with its compare status.
    /// </summary>
    public partial class ModuleResult : UserControl
    {
        /// <summary>
        /// The parsed results, in the order of listBoxResults.
        /// </summary>
        private List<CompareResult> results = new List<CompareResult>();

        public ModuleResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 重新读取结果目录
        /// </summary>
        public void RefreshData()
        {
            results.Clear();
            listBoxResults.Items.Clear();
            listViewFiles.Items.Clear();
            if (!Directory.Exists(Global.resultFolderPath))
            {
                return;
            }

            // The file names use a 12-hour clock, so the write time orders them.
            FileInfo[] files = new DirectoryInfo(Global.resultFolderPath).GetFiles("RESULT_*.xml");
            Array.Sort(files, delegate(FileInfo x, FileInfo y) { return y.LastWriteTime.CompareTo(x.LastWriteTime); });
            foreach (FileInfo file in files)
            {
                try
                {
                    results.Add(Read(file.FullName));
                    listBoxResults.Items.Add(file.Name);
                }
                catch (Exception ex)
                {
                    LogManager.WriteLogT(string.Format("读取对比结果{0}出错", file.Name), ex);
                }
            }
            if (listBoxResults.Items.Count > 0)
            {
                listBoxResults.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 读取对比结果,格式同 CompareManager.Build
        /// </summary>
        private static CompareResult Read(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            XmlNode root = doc.SelectSingleNode("CompareResult");
            CompareResult result = new CompareResult();
            foreach (XmlNode node in root.SelectNodes("FileInfo"))
            {
                CompareFileInfo info = new CompareFileInfo();
                info.Name = node.SelectSingleNode("Name").InnerText;
                info.CompareStatus = (EnumCompareStatus)Enum.Parse(typeof(EnumCompareStatus), node.SelectSingleNode("Status").InnerText);
                result.Files.Add(info);
            }
            return result;
        }

        private void listBoxResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            listViewFiles.Items.Clear();
            if (listBoxResults.SelectedIndex >= 0)
            {
                foreach (CompareFileInfo info in results[listBoxResults.SelectedIndex].Files)
                {
                    listViewFiles.Items.Add(new ListViewItem(new string[] { info.Name, info.CompareStatus.ToString() }));
                }
            }
        }

        private void ModuleResult_VisibleChanged(object sender, EventArgs e)
        {
            // Shown again, e.g. on its tab after 对比扫描, it reads the result folder anew.
            if (this.Visible)
            {
                RefreshData();
            }
        }
    }
}
