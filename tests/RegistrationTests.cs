/*
 * These tests cover the program's registration and trial checks: Padstr's digest, the trial date
 * and machine codes mainForm stores under Software\alrovio in LocalMachine, what hasID returns,
 * and the Frm注册 dialog. Each test changes values under that key and then removes or restores them
 * in finally. Priv.AutoClose closes the message boxes and keeps their texts, so a prompt
 * containing 提示信息 can be asserted present or absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
            // The expected value is MD5 over the UTF-8 bytes of both strings joined, as uppercase
            // hex with the dashes from BitConverter.ToString removed.
            byte[] d = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("2026年12月13日V2.0.1"));
            Assert.Equal(BitConverter.ToString(d).Replace("-", ""), new Padstr().MD5Encrypt("2026年12月13日", "V2.0.1"));
        }

        [Fact]
        public void SignedInOpenRecordsTheTrialAndTheMachineCodesAndWatermarksUntilRegistered()
        {
            string dir = Priv.TempDir("pics-");
            // Deleting the whole key first makes the first start look like the first run on this
            // machine; false means no error if the key is absent.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\alrovio", false);
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\alrovio");
            try
            {
                List<string> seen;
                // Started as Program.Main starts it: signed in, then 选择图片.
                using (mainForm form = PictureTests.Chosen(dir, new Queue<string>(), out seen, "LOGIN_TOKEN_PLACEHOLDER"))
                {
                    // start is expected to hold today's date in the 年月日 form with a four-digit
                    // year.
                    Assert.Equal(DateTime.Now.ToString("yyyy年MM月dd日"), key.GetValue("start"));
                    Assert.NotNull(key.GetValue("startID"));
                    // StartsWith rather than Equal, because the stored cpuID only has to begin
                    // with the CPU id.
                    Assert.StartsWith(new HardwareInfo().GetCpuID(), (string)key.GetValue("cpuID"));
                    Assert.NotEqual("", key.GetValue("diskID", ""));
                    // A LoadedImage path inside a temp folder shows that the watermarked copy was
                    // displayed.
                    Assert.Contains(@"\temp\", Priv.Get<string>(form, "LoadedImage"));
                    Assert.DoesNotContain(seen, s => s.Contains("提示信息"));
                    form.Hide();
                }
                // 40 days on, with the digest of two empty codes stored as the registration code.
                string start = DateTime.Now.AddDays(-40).ToString("yyyy年MM月dd日");
                key.SetValue("start", start);
                // startID is rewritten as the digest of the new start date and V2.0.1, so the
                // moved date stays consistent and only the 40 days and the stored code differ.
                key.SetValue("startID", new Padstr().MD5Encrypt(start, "V2.0.1"));
                key.SetValue("新锐幻灯片ID", new Padstr().MD5Encrypt("", ""));
                using (mainForm form = PictureTests.Chosen(dir, new Queue<string>(), out seen, "LOGIN_TOKEN_PLACEHOLDER"))
                {
                    Assert.Contains(seen, s => s.Contains("提示信息"));
                    Assert.Contains(@"\temp\", Priv.Get<string>(form, "LoadedImage"));
                    form.Hide();
                }
            }
            finally
            {
                Priv.StopAutoClose();
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\alrovio", false);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HasIdKeepsTheTrialWithinThirtyDaysAndRejectsAForgedStart()
        {
            // AutoClose clears the shared list, so seen holds only the texts from this test.
            var seen = Priv.AutoClose();
            using (mainForm form = new mainForm(""))
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\alrovio");
                key.DeleteValue("start", false);
                // With start removed, the first call is expected to return 1 and the second 2,
                // without any prompt.
                Assert.Equal(1, (int)Priv.Call(form, "hasID"));
                Assert.Equal(2, (int)Priv.Call(form, "hasID"));
                Assert.DoesNotContain(seen, s => s.Contains("提示信息"));
                // A start written directly, without a matching startID, is expected to make hasID
                // return 3 and show the prompt.
                key.SetValue("start", DateTime.Now.AddDays(-1).ToString("yyyy年MM月dd日"));
                Assert.Equal(3, (int)Priv.Call(form, "hasID"));
                Assert.Contains(seen, s => s.Contains("提示信息"));
                key.DeleteValue("start", false);
            }
        }

        [Fact]
        public void RegisterDialogShowsTheMachineCodesRefusesAnEmptyCodeAndStoresATypedOne()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\alrovio");
            // The old code is kept so that finally can put it back, or leave the value deleted if
            // there was none.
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
                    // OnClick is invoked by reflection so the dialog's click handling runs without
                    // a user; with the code box empty, nothing is stored.
                    Priv.Call(ok, "OnClick", EventArgs.Empty);
                    Assert.Null(key.GetValue("新锐幻灯片ID"));
                    // Not the digest of the machine codes, so the program stays unregistered.
                    Priv.Get<TextBox>(frm, "textBox3").Text = "not-a-code";
                    Priv.Call(ok, "OnClick", EventArgs.Empty);
                    // Any typed code is stored as typed, even one that fails the check.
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
