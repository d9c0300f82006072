using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace dalbevex.Tests
{
    public class RegistrationTests
    {
        [Fact]
        public void MD5EncryptIsTheDigestOfBothStrings()
        {
            byte[] d = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("2026年12月13日V2.0.1"));
            Assert.Equal(BitConverter.ToString(d).Replace("-", ""), new Padstr().MD5Encrypt("2026年12月13日", "V2.0.1"));
        }

        [Fact]
        public void HasIdCountsTheTrialFromTheFirstRunAndRejectsAForgedStart()
        {
            var seen = Priv.AutoClose();
            using (mainForm form = new mainForm(""))
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\alrovio");
                key.DeleteValue("start", false);
                Assert.Equal(1, (int)Priv.Call(form, "hasID"));
                Assert.Equal(DateTime.Now.ToString("yyyy年MM月dd日"), key.GetValue("start"));
                Assert.Equal(2, (int)Priv.Call(form, "hasID"));
                key.SetValue("start", DateTime.Now.AddDays(-40).ToString("yyyy年MM月dd日"));
                Assert.Equal(3, (int)Priv.Call(form, "hasID"));
                Assert.Contains(seen, s => s.Contains("提示信息"));
                key.DeleteValue("start", false);
            }
        }

        [Fact]
        public void RegisterDialogShowsTheMachineCodesRefusesAnEmptyCodeAndStoresATypedOne()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\alrovio");
            object before = key.GetValue("新锐幻灯片ID");
            Priv.AutoClose();
            try
            {
                key.DeleteValue("新锐幻灯片ID", false);
                using (Frm注册 frm = new Frm注册())
                {
                    Assert.Equal(key.GetValue("cpuID", ""), Priv.Get<TextBox>(frm, "textBox1").Text);
                    Assert.Equal(key.GetValue("diskID", ""), Priv.Get<TextBox>(frm, "textBox2").Text);
                    Button ok = Priv.Get<Button>(frm, "button1");
                    Priv.Call(ok, "OnClick", EventArgs.Empty);
                    Assert.Null(key.GetValue("新锐幻灯片ID"));
                    // Not the digest of the machine codes, so the program stays unregistered.
                    Priv.Get<TextBox>(frm, "textBox3").Text = "not-a-code";
                    Priv.Call(ok, "OnClick", EventArgs.Empty);
                    Assert.Equal("not-a-code", key.GetValue("新锐幻灯片ID"));
                }
            }
            finally
            {
                Priv.StopAutoClose();
                key.DeleteValue("新锐幻灯片ID", false);
                if (before != null) key.SetValue("新锐幻灯片ID", before);
            }
        }
    }
}
