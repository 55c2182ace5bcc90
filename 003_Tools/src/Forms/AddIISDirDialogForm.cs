/*
 * Fills the checked list on load with each path from ScanSettingManager.GetIISPaths, all
 * unchecked. When OK is clicked, the text of the checked entries is copied into the list that
 * SelectedPath returns, and the OK button's DialogResult then closes the dialog. Cancel leaves
 * that list as it was, so callers should read it only after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tools.Forms
{
    /// <summary>
    /// 添加IIS站点或虚拟目录: lists the folders that ScanSettingManager.GetIISPaths finds and
    /// hands the checked ones back in SelectedPath.
    /// </summary>
    public partial class AddIISDirDialogForm : Form
    {
        private List<string> selectedPath = new List<string>();

        public AddIISDirDialogForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选中的路径
        /// </summary>
        public List<string> SelectedPath
        {
            get { return selectedPath; }
        }

        private void AddIISDirDialogForm_Load(object sender, EventArgs e)
        {
            List<Common.Entity.ScanPath> paths = ScanSettingManager.GetIISPaths();
            for (int i = 0; i < paths.Count; i++)
            {
                checkedListBoxPaths.Items.Add(paths[i].Value, false);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cleared first so that a repeated OK holds only the latest checked entries, with no
            // duplicates.
            selectedPath.Clear();
            foreach (object item in checkedListBoxPaths.CheckedItems)
            {
                selectedPath.Add(item.ToString());
            }
        }
    }
}
