using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace dalbevex.Tests
{
    /// <summary>Reaches the program's private handlers and fields, and pumps the message loop.</summary>
    static class Priv
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object o, string name, params object[] args)
        {
            try { return o.GetType().GetMethod(name, All).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        /// <summary>
        /// Closes every message box or dialog, file and colour dialogs aside, that opens from now
        /// on (they are modal and would wait for a user); the list returned keeps their texts
        /// from this call on.
        /// </summary>
        public static System.Collections.Generic.List<string> AutoClose()
        {
            seen.Clear();
            if (closer == null || closerThread != System.Threading.Thread.CurrentThread)
            {
                StopAutoClose();
                closerThread = System.Threading.Thread.CurrentThread;
                closer = new Timer { Interval = 100 };
                closer.Tick += delegate
                {
                    foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    {
                        if (f.Modal && !(f.GetType().DeclaringType == typeof(CommonDialog)))
                        {
                            string text = f.Text;
                            foreach (Control c in f.Controls) text += "|" + c.Text;
                            seen.Add(text);
                            f.Close();
                        }
                    }
                };
            }
            closer.Start();
            return seen;
        }

        /// <summary>Lets modal dialogs stay open again, for tests that drive them.</summary>
        public static void StopAutoClose()
        {
            if (closer != null) closer.Stop();
        }

        static readonly System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
        static Timer closer;
        static System.Threading.Thread closerThread;

        /// <summary>
        /// While form lives, answers each file dialog that opens with the next text of names,
        /// typed into its file name box and confirmed as a user would once it has shown for a
        /// while. AutoClose leaves file dialogs open and closes the message boxes.
        /// </summary>
        public static void AnswerFileDialogs(Form form, System.Collections.Generic.Queue<string> names)
        {
            int open = 0;
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    ComboBox name = NameBox(f);
                    if (!f.Modal || name == null || names.Count == 0 || ++open < 3) continue;
                    open = 0;
                    name.Text = names.Dequeue();
                    ((Button)f.AcceptButton).PerformClick();
                }
            };
            t.Start();
            form.Disposed += delegate { t.Dispose(); };
        }

        /// <summary>The file name box of Mono's file dialog f (its only editable plain combo box), or null.</summary>
        public static ComboBox NameBox(Form f)
        {
            return f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
        }

        /// <summary>A new empty folder under the temp folder, its name starting with prefix.</summary>
        public static string TempDir(string prefix)
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>Runs the message loop until done() holds or the time is over; returns done().</summary>
        public static bool Pump(Func<bool> done, int ms = 5000)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (!done() && w.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return done();
        }
    }
}
