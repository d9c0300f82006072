using System;
using System.Windows.Forms;

namespace dalbevex
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。Stand-in for the sign-in of the program that starts mainForm: it signs
        /// in and hands the login token on. Registration and the trial are left to hasID, which
        /// runs on every open.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainForm("LOGIN_TOKEN_PLACEHOLDER"));
        }
    }
}
