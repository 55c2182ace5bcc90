/*
 * Base control that runs work on a BackgroundWorker and lets that work update a shared progress
 * form from the worker's own thread. Each progress setter uses Invoke to move the change onto the
 * form's UI thread, and does nothing while progressForm is null.
 */
using Tools.Forms;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tools.Modules
{
    public class BaseUserControl:UserControl
    {
        protected FrmProgress progressForm;
        /// <summary>
        /// Creates a new worker on every call, so several jobs can run at once. The completed
        /// handler is raised through the synchronization context captured when RunWorkerAsync
        /// starts.
        /// </summary>
        protected void DoWorkInBackground(DoWorkEventHandler doWorkMethod, RunWorkerCompletedEventHandler completedMethod)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(doWorkMethod);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(completedMethod);
            backgroundWorker.RunWorkerAsync();
        }

        #region 进度条
        protected void SetProgressFormValue(int value)
        {
            if (progressForm != null)
                progressForm.Invoke(new MethodInvoker(() =>
                {
                    progressForm.Value = value;
                }));

        }

        protected void SetProgressFormCaption(string caption)
        {
            if (progressForm != null)
                progressForm.Invoke(new MethodInvoker(() =>
                {
                    progressForm.Caption = caption;
                }));
        }

        protected void SetProgressFormMessage(string message)
        {
            if (progressForm != null)
                progressForm.Invoke(new MethodInvoker(() =>
                {
                    progressForm.Message = message;
                }));
        }
        #endregion
    }
}
