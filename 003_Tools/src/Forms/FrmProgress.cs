using System.Windows.Forms;

namespace Tools.Forms
{
    /// <summary>
    /// 进度窗口: shown modally while a job runs; the job's completion handler closes it with
    /// DialogResult.OK, and the user's cancel closes it with DialogResult.Cancel.
    /// </summary>
    public partial class FrmProgress : Form
    {
        public FrmProgress(string caption, string message, ProgressBarStyle style)
            : this(caption, message, style, true)
        {
        }

        /// <summary>
        /// canCancel false hides the cancel button and the close box, so only the job closes it.
        /// </summary>
        public FrmProgress(string caption, string message, ProgressBarStyle style, bool canCancel)
        {
            InitializeComponent();
            this.Text = caption;
            this.labelMessage.Text = message;
            this.progressBar.Style = style;
            this.btnCancel.Visible = canCancel;
            this.ControlBox = canCancel;
        }

        /// <summary>
        /// 进度
        /// </summary>
        public int Value
        {
            get { return progressBar.Value; }
            set { progressBar.Value = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Message
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        /// <summary>
        /// 用户是否已取消: the cancel button and the close box both close the dialog with Cancel.
        /// </summary>
        public bool Cancel
        {
            get { return this.DialogResult == DialogResult.Cancel; }
        }
    }
}
