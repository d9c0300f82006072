using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace dalbevex
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。注册码与保存的机器码相符时以登录状态启动。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string token = "";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\alrovio");
            if (key != null)
            {
                string id = (string)key.GetValue("新锐幻灯片ID", "");
                if (id == new Padstr().MD5Encrypt((string)key.GetValue("cpuID", ""), (string)key.GetValue("diskID", "")))
                {
                    token = "LOGIN_TOKEN_PLACEHOLDER";
                }
                key.Close();
            }
            Application.Run(new mainForm(token));
        }
    }
}
