using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FindIP.Tests
{
    /// <summary>
    /// Reaches the forms' private members as the forms themselves use them.
    /// </summary>
    static class Reflect
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            return t.GetMethod(name, All).Invoke(o is Type ? null : o, args);
        }

        /// <summary>
        /// The locale choice as Program.Main makes it, for the given culture.
        /// </summary>
        public static void StartIn(string culture)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            Call(typeof(Form1).Assembly.GetType("FindIP.Program"), "ApplyLocale");
        }

        /// <summary>
        /// Runs the action; hands the New IP dialog that it opens to dialog, and closes each other
        /// modal window that it opens (its message boxes); returns how many of those it closed.
        /// </summary>
        public static int Answer(System.Action action, System.Action<NewIPForm> dialog = null)
        {
            int boxes = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        if (f is NewIPForm)
                            dialog((NewIPForm)f);
                        else
                        {
                            boxes++;
                            f.Close();
                        }
                        return;
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return boxes;
        }
    }
}
