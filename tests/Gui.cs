using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs GUI code on a UI thread of its own and answers the modal dialogs it opens: a message box
    /// is recorded in Messages as "caption|text" and answered with Answer, a common dialog gets
    /// Answer too, and the program's own dialogs go to OnForm.
    /// </summary>
    public sealed class Gui
    {
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Action<Form> OnForm = delegate { };

        public void Run(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                HashSet<Form> seen = new HashSet<Form>();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!form.Modal || !form.Visible)
                        {
                            continue;
                        }
                        // A common dialog keeps its form, and its old DialogResult, from one
                        // showing to the next, so it is answered on every tick.
                        if (form.GetType().Name == "MessageBoxForm" && seen.Add(form))
                        {
                            Messages.Add(form.Text + "|" + Get<string>(form, "msgbox_text"));
                        }
                        if (form.GetType().Namespace == "System.Windows.Forms")
                        {
                            form.DialogResult = Answer;
                        }
                        else if (seen.Add(form))
                        {
                            OnForm(form);
                        }
                    }
                };
                timer.Start();
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw new Exception("GUI thread failed", error);
            }
        }

        /// <summary>
        /// Lets the UI thread handle what is queued, for about the given time.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            for (int i = 0; i < milliseconds / 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Calls an event handler of the control, as a click on it does.
        /// </summary>
        public static void Click(object target, string handler, object sender = null, EventArgs args = null)
        {
            try
            {
                target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { sender, args ?? EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
