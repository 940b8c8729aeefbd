using System;
using System.Windows.Forms;

namespace FindIP
{
    static class Program
    {
        /// <summary>
        /// Any culture other than Russian switches to the English strings; Russian keeps the
        /// built-in ones.
        /// </summary>
        static void ApplyLocale()
        {
            if (System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName != "ru")
            {
                Locale_en.Apply();
            }
#if PRIVINIA
            Locale_Privinia.Apply();
#endif
        }
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
           
            // Must run before any form is created so that bindings read the chosen strings.
            ApplyLocale();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
