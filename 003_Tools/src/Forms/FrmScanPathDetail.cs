/*
 * Lets the user edit one scan path's file-type patterns and exclude entries. The caller must set
 * curPath, setting and SaveSettingMethod before the form loads, because Load reads curPath at
 * once. Every add or delete handler follows the same sequence: change a list on curPath, rebuild
 * that list box from the list, then call SaveSettingMethod if one is set. InitUI adds a pair of
 * radio buttons to the exclude input strip, and their state picks the type given to new exclude
 * entries. The exclude list box is owner-drawn, with each entry shown after an icon for its type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

using Common;
using Common.Entity;

namespace Tools.Forms
{
    public partial class FrmScanPathDetail : Form
    {
        /// <summary>
        /// The path being edited; the handlers change its FileTypes and Excludes lists directly, so
        /// the caller's object carries the edits.
        /// </summary>
        public ScanPath curPath;
        public ScanSetting setting;
        /// <summary>
        /// Called after each change to persist it; its bool result is ignored everywhere here.
        /// </summary>
        public delegate bool SaveSettingDelegate();
        public SaveSettingDelegate SaveSettingMethod;
        public FrmScanPathDetail()
        {
            InitializeComponent();
        }

        private void FrmPathSetting_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("详细设置 - {0}", curPath.Value);

            InitUI();
        }
        /// <summary>
        /// Runs on Load, so the radio buttons exist only after the form has loaded, and
        /// btnExcludeInputAdd_Click depends on that.
        /// </summary>
        private void InitUI()
        {
            btnFtInputAdd.Image = Global.GetImage("add.png");
            btnFtBrowserAdd.Image = Global.GetImage("add2.png");
            btnFtDel.Image = Global.GetImage("del.png");
            btnFtDelAll.Image = Global.GetImage("delall.png");

            btnExcludeInputAdd.Image = Global.GetImage("add.png");
            btnExcludeBrowserAdd.Image = Global.GetImage("add2.png");
            btnExcludeDel.Image = Global.GetImage("del.png");
            btnExcludeDelAll.Image = Global.GetImage("delall.png");

            // init
            RadioButton rbFile = new RadioButton();
            rbFile.AutoSize = true;
            rbFile.Name = "rbFile";
            rbFile.Text = "文件";
            RadioButton rbDirectory = new RadioButton();
            rbDirectory.AutoSize = true;
            rbDirectory.Checked = true;
            rbDirectory.Name = "rbDirectory";
            rbDirectory.Text = "目录";

            ToolStripControlHost rbFileHost = new ToolStripControlHost(rbFile);
            ToolStripControlHost rbDirectoryHost = new ToolStripControlHost(rbDirectory);
 
            // Both hosts are inserted at index 1, so the directory button inserted second ends up
            // before the file button: text box, Directory, File, add button.
            toolStrip5.Items.Insert(1, rbFileHost);
            toolStrip5.Items.Insert(1, rbDirectoryHost);
    


            // The file-type list box is filled with the patterns' string values, while the exclude
            // list box receives ScanExclude objects.
            UpdateUI_FileTypes();
            UpdateUI_Excludes();
        }

        private void btnFtInputAdd_Click(object sender, EventArgs e)
        {
            // Input must be "*." followed by letters, digits and the listed punctuation. For example
            // "*.txt" passes, while "txt" or "*.a b" fail silently with no message.
            Regex re = new Regex(@"^[*][.][a-zA-Z0-9`~!@#$%^&(){}'._-]+$");
            string input = tbFtInput.Text.Trim();
            if (!string.IsNullOrEmpty(input))
            {
            
                if (re.Match(input).Success)
                {
                    // A pattern already in the global file types is dropped silently, with no
                    // refresh or save.
                    Hashtable htAll = setting.GetGlobalFileTypesHash();
                    if (!htAll.Contains(input))
                    {
                        Hashtable htCur = curPath.GetFileTypesHash();
                        // A pattern already on this path is not added again, but the list is still
                        // refreshed and the save still runs.
                        if (!htCur.Contains(input))
                        {
                            curPath.FileTypes.Add(new ScanFileType(input));
                        }
                        UpdateUI_FileTypes();
                        if (SaveSettingMethod != null)
                        {
                            SaveSettingMethod();
                        }
                    }
                }
            }
        }
        private void btnFtDel_Click(object sender, EventArgs e)
        {
            if (listBoxFts.SelectedItems.Count > 0)
            {
                // Items are only removed from curPath here; the list box is rebuilt after the
                // loop, so SelectedItems stays stable while the loop indexes it.
                for (int i = 0; i < listBoxFts.SelectedItems.Count; i++)
                {
                    // The selected text is lowercased before the lookup, so a match needs the hash
                    // keys to be lowercase.
                    string key = listBoxFts.SelectedItems[i].ToString().ToLower();
                    // The hash is rebuilt on every pass so it reflects the removals already made.
                    Hashtable htCur = curPath.GetFileTypesHash();
                    if (htCur.Contains(key))
                    {
                        curPath.FileTypes.Remove((ScanFileType)htCur[key]);
                    }
                }
                UpdateUI_FileTypes();
                if (SaveSettingMethod != null)
                {
                    SaveSettingMethod();
                }
            }
        }
        private void btnFtDelAll_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when there is something to delete.
            if (listBoxFts.Items.Count > 0)
            {
                if (MessageBox.Show(this, "是否全部删除", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    curPath.FileTypes.Clear();
                    UpdateUI_FileTypes();
                    if (SaveSettingMethod != null)
                    {
                        SaveSettingMethod();
                    }
                }
            }
        }
        private void btnFtBrowserAdd_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Clears and re-adds every entry, so any selection in the list box is lost.
        /// </summary>
        private void UpdateUI_FileTypes()
        {
            listBoxFts.Items.Clear();
            for (int i = 0; i < curPath.FileTypes.Count; i++)
            {
                listBoxFts.Items.Add(curPath.FileTypes[i].Value);
            }
        }
        private void UpdateUI_Excludes()
        {
            listBoxExcludes.Items.Clear();
            for (int i = 0; i < curPath.Excludes.Count; i++)
            {
                listBoxExcludes.Items.Add(curPath.Excludes[i]);
            }
        }
        private void btnExcludeInputAdd_Click(object sender, EventArgs e)
        {
            string input = tbExcludeInput.Text.Trim();
            if (!string.IsNullOrEmpty(input))
            {
                // Finds the radio button by name through all child controls; indexing [0] throws
                // if InitUI has not inserted it.
                RadioButton rb = (RadioButton)Controls.Find("rbDirectory", true)[0];
                // A checked Directory button gives Directory; otherwise the File button is
                // assumed.
                ExcludeType t = rb.Checked ? ExcludeType.Directory : ExcludeType.File;

                Hashtable htCur = curPath.GetExcludesHash();
                // The raw trimmed input is used as the key here, and an input already present is
                // ignored with no refresh or save.
                if (!htCur.Contains(input))
                {
                    curPath.Excludes.Add(new ScanExclude(input, t));
                    UpdateUI_Excludes();
                    if (SaveSettingMethod != null)
                    {
                        SaveSettingMethod();
                    }
                }
            }
        }
        private void btnExcludeDelAll_Click(object sender, EventArgs e)
        {
            if (listBoxExcludes.Items.Count > 0)
            {
                if (MessageBox.Show(this, "是否全部删除", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    curPath.Excludes.Clear();
                    UpdateUI_Excludes();
                    if (SaveSettingMethod != null)
                    {
                        SaveSettingMethod();
                    }
                }
            }
        }
        private void btnExcludeDel_Click(object sender, EventArgs e)
        {
            if (listBoxExcludes.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listBoxExcludes.SelectedItems.Count; i++)
                {
                    // The cast works because UpdateUI_Excludes puts ScanExclude objects, not
                    // strings, into the list box.
                    ScanExclude ex = (ScanExclude)listBoxExcludes.SelectedItems[i];
                    // As with file types, the value is lowercased before it is looked up in the
                    // exclude hash.
                    string key = ex.Value.ToLower();
                    Hashtable htCur = curPath.GetExcludesHash();
                    if (htCur.Contains(key))
                    {
                        curPath.Excludes.Remove((ScanExclude)htCur[key]);
                    }
                }
                UpdateUI_Excludes();
                if (SaveSettingMethod != null)
                {
                    SaveSettingMethod();
                }
            }
        }
        /// <summary>
        /// Draws each exclude row as a type icon at the top-left of the row, followed by its value.
        /// </summary>
        private void listBoxExcludes_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Index is -1 when there is no item to draw, for example while the list is empty,
                // so nothing is painted beyond the default.
                if (e.Index != -1)
                {
                    //开始处理图像
                    e.DrawBackground();
                    e.DrawFocusRectangle();

                    StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
                    // The text starts 18 pixels to the right of the row's left edge, leaving room
                    // for the icon drawn at the row's origin.
                    Rectangle textRectangle = new Rectangle(e.Bounds.X + 18, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

                    ScanExclude exclude = (ScanExclude)listBoxExcludes.Items[e.Index];

                    // icon
                    Image icon = Global.GetImage("Error.png");
                    if (exclude.Type == ExcludeType.File)
                    {
                        icon = Global.GetImage("File.png");
                    }
                    else if (exclude.Type == ExcludeType.Directory)
                    {
                        icon = Global.GetImage("Folder.png");
                    }
                    e.Graphics.DrawImage(icon, e.Bounds.Location);

                    using (SolidBrush brush = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(exclude.Value, e.Font, brush, textRectangle, sf);
                    }
                    sf.Dispose();
                }
            }
            catch (Exception ex)
            {
                // A failure while drawing only writes its message to the console, so that row is
                // left partly drawn and the list keeps working.
                Console.WriteLine(ex.Message);
            }
        }

       
    }
}
