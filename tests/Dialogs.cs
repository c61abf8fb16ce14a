using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the MessageBox that a call shows. Under Mono a MessageBox is a Form in
    /// Application.OpenForms whose buttons read Yes / No / OK; a watcher thread clicks one.
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// Runs action and returns the text of the first MessageBox it shows (null if none),
        /// after answering it with the button labelled answer.
        /// </summary>
        public static string Answer(string answer, Action action)
        {
            string shown = null;
            bool done = false;
            var watcher = new Thread(() =>
            {
                while (!Volatile.Read(ref done) && shown == null)
                {
                    Form box = null;
                    try
                    {
                        box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    if (box != null)
                    {
                        box.Invoke((Action)(() =>
                        {
                            shown = MessageText(box);
                            box.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
                        }));
                    }
                    Thread.Sleep(20);
                }
            }) { IsBackground = true };
            watcher.Start();
            try
            {
                action();
            }
            finally
            {
                Volatile.Write(ref done, true);
                watcher.Join();
            }
            return shown;
        }

        static string MessageText(Form box)
        {
            return box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(box) as string;
        }
    }
}
