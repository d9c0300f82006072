using System;
using System.Security.Cryptography;
using System.Text;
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
    }
}
