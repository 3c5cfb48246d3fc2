using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BravoLia.Wallpaper.Tests
{
    /// <summary>
    /// One UI thread with a message loop for the whole run: the program's forms live there, tests
    /// hand their steps to it, and When acts on a dialog once it is open (modal loops pump it).
    /// </summary>
    public static class Ui
    {
        private static Form host;

        public static void Start()
        {
            if (host != null)
                return;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                host = new Form();
                IntPtr handle = host.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        public static T Run<T>(Func<T> step)
        {
            return (T)host.Invoke(step);
        }

        public static void Run(Action step)
        {
            host.Invoke(step);
        }

        /// <summary>Runs act on the first visible open form of type T, once.</summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f));
        }

        public static void When(Func<Form, bool> match, Action<Form> act)
        {
            Run(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.Visible && match(f))
                        {
                            timer.Stop();
                            act(f);
                            return;
                        }
                    }
                };
                timer.Start();
            });
        }

        /// <summary>Answers the next message box with the button of that text.</summary>
        public static void Answer(string button)
        {
            When(f => f.GetType().Name.Contains("MessageBox"), f => Find<Button>(f, b => b.Text.Replace("&", "") == button).PerformClick());
        }

        /// <summary>Answers the next folder dialog with this folder and OK.</summary>
        public static void PickFolder(string folder)
        {
            When(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", f =>
            {
                ((FolderBrowserDialog)Field(f, "owner")).SelectedPath = folder;
                f.DialogResult = DialogResult.OK;
            });
        }

        public static T Control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && match((T)c))
                    return (T)c;
                T inner = Find(c, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Clicks one of the tray menu's items, on the UI thread; returns when its handler did.</summary>
        public static void Click(WallpaperInstance wi, string menuItem)
        {
            Run(() => ((ToolStripMenuItem)Field(wi, menuItem)).PerformClick());
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Thread.Sleep(100);
            }
            return condition();
        }
    }
}
