/*
 * Runs caller-supplied work on a background thread and lets that work report progress to a
 * progress form from off the UI thread. Derived forms start the work with DoWorkInBackground, and
 * assign progressForm themselves. While progressForm is null, the three progress setters do
 * nothing.
 */
namespace Tools
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Tools.Forms;

    public class BaseForm : Form
    {
        protected FrmProgress progressForm = null;

        /// <summary>
        /// Returns without starting anything if either handler is null. Each call creates its own
        /// BackgroundWorker, so overlapping calls run side by side.
        /// </summary>
        protected void DoWorkInBackground(DoWorkEventHandler doWorkMethod, RunWorkerCompletedEventHandler completedMethod)
        {

            if (doWorkMethod != null && completedMethod != null)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(doWorkMethod);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(completedMethod);
                worker.RunWorkerAsync();
            }
        }

        protected void SetProgressFormValue(int value)
        {
            if (progressForm != null)
            {
                // Invoke runs the assignment on the thread that owns the progress form and blocks
                // the worker until it finishes. This is what lets DoWork handlers call these
                // setters directly.
                progressForm.Invoke(new MethodInvoker(() => { progressForm.Value = value; }));
            }
        }
        protected void SetProgressFormCaption(string caption)
        {
            if (progressForm != null)
            {
                progressForm.Invoke(new MethodInvoker(() => { progressForm.Caption = caption; }));
            }
        }
        protected void SetProgressFormMessage(string message)
        {
            if (progressForm != null)
            {
                progressForm.Invoke(new MethodInvoker(() => { progressForm.Message = message; }));
            }
        }
      
    }
     
}
