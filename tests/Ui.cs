using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One UI thread for every test, as the office program has one: under Mono,
    /// WindowsFormsSynchronizationContext posts every await's continuation to the thread that
    /// first made one. MessageBoxes shown there are answered from a watcher thread: under Mono a
    /// MessageBox is a Form in Application.OpenForms whose buttons read Yes / No / OK.
    /// </summary>
    static class Ui
    {
        static readonly Control marshal;

        static Ui()
        {
            var ready = new ManualResetEventSlim();
            Control control = null;
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            marshal = control;
        }

        public static T Invoke<T>(Func<T> call) => (T)marshal.Invoke(call);

        public static void Invoke(Action call) => marshal.Invoke(call);

        /// <summary>
        /// Runs call on the UI thread and waits for it, answering the first MessageBox it shows with
        /// the button labelled answer; returns that box's text, null if none showed. With until, it
        /// then waits until a box was answered or until() holds.
        /// </summary>
        public static string Answer(string answer, Func<Task> call, Func<bool> until = null)
        {
            string shown = null;
            bool done = false;
            var watcher = new Thread(() =>
            {
                while (!Volatile.Read(ref done) && Volatile.Read(ref shown) == null)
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
                        string text = (string)box.Invoke((Func<string>)(() =>
                        {
                            box.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
                            return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                        }));
                        SpinWait.SpinUntil(() => box.IsDisposed || !box.Visible);
                        Volatile.Write(ref shown, text);
                    }
                    Thread.Sleep(20);
                }
            }) { IsBackground = true };
            watcher.Start();
            try
            {
                Invoke(call).GetAwaiter().GetResult();
                SpinWait.SpinUntil(() => until == null || Volatile.Read(ref shown) != null || until(), TimeSpan.FromSeconds(30));
            }
            finally
            {
                Volatile.Write(ref done, true);
                watcher.Join();
            }
            return shown;
        }

        public static string Answer(string answer, Action call, Func<bool> until = null) => Answer(answer, () => { call(); return Task.CompletedTask; }, until);
    }
}
