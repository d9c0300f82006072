using System;
using System.Diagnostics;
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
        /// Closes every message box or dialog that opens from now on (they are modal and would
        /// wait for a user) and keeps their texts.
        /// </summary>
        public static System.Collections.Generic.List<string> AutoClose()
        {
            var seen = new System.Collections.Generic.List<string>();
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f.Modal)
                    {
                        string text = f.Text;
                        foreach (Control c in f.Controls) text += "|" + c.Text;
                        seen.Add(text);
                        f.Close();
                    }
                }
            };
            t.Start();
            return seen;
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
