/*
 * These tests drive the recording window through its private click handlers, reached by reflection
 * through Priv, and then read the file it writes to check the profile, the cropping and the order
 * of Started, Paused, Resumed and Stopped. Each test snapshots the registry values listed in
 * Settings before it runs and puts them back in finally, so values changed during the run do not
 * leak into later tests. Priv.AutoClose is started early so that modal message boxes are closed on
 * a timer instead of blocking the test thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace dalbevex.Tests
{
    public class RecorderTests
    {
        /// <summary>
        /// Each row is a key path under LocalMachine followed by the value names that Save reads
        /// and Restore writes back; Save keeps this row order, so index k means the same key in
        /// both.
        /// </summary>
        static readonly string[][] Settings =
        {
            new[] { @"Software\alrovio", "CurProfile", "NewFile", "rbScreen", "rbWindow", "tbX", "tbY", "tbL", "tbW", "AutoId", "ckbSound", "ckbMin", "ckbShowBorder" },
            new[] { @"Software\新锐幻灯片", "TopMost", "timer1.Enabled" }
        };

        [Fact]
        public void RecordingTheSlideAreaWritesTheFileAndMainFormFollowsEachStep()
        {
            string dir = Priv.TempDir("rec");
            var saved = Save();
            try
            {
                using (mainForm form = new mainForm(""))
                {
                    var menu = Priv.Get<ToolStripMenuItem>(form, "录制ToolStripMenuItem");
                    var status = Priv.Get<ToolStripSplitButton>(form, "CapturetoolStripSplitButton1");
                    var blink = Priv.Get<Timer>(form, "Capturetimer3");
                    // AutoClose starts before Show, so any message box raised by the menu handler
                    // or the recorder is closed by the 100 ms timer rather than waiting for a
                    // click.
                    Priv.AutoClose();
                    form.Show();
                    Priv.Call(form, "录制ToolStripMenuItem_Click", form, EventArgs.Empty);
                    // The window is taken from mainForm's recorder field after the menu handler
                    // has run, so the links from the recorder back to the menu, status button and
                    // blink timer are the ones under test.
                    my录制class ve = Priv.Get<my录制class>(form, "recorder");
                    ComboBox profile = Priv.Get<ComboBox>(ve, "cbbEncProfile");
                    // Pump keeps the message loop running until the profile list has an entry, for
                    // at most its default 5000 ms; if the list is still empty, the assertion
                    // fails.
                    Assert.True(Priv.Pump(() => profile.Items.Count > 0));
                    profile.SelectedIndex = 0;
                    Priv.Get<TextBox>(ve, "tbFileSave").Text = Path.Combine(dir, "rec.wmv");
                    // step calls one recorder handler, with the recorder as sender, then checks
                    // mainForm's menu text, status text and running blink timer; the pause handler
                    // is called twice below, so the status goes 正在录制, 暂停录制 and then back to 正在录制.
                    Action<string, string, string> step = (handler, menuText, statusText) =>
                    {
                        Priv.Call(ve, handler, ve, EventArgs.Empty);
                        Assert.Equal(menuText, menu.Text);
                        Assert.Equal(statusText, status.Text);
                        Assert.True(blink.Enabled);
                    };
                    step("buttonCap_Click", "暂停录制", "正在录制");
                    step("buttonCapPas_Click", "暂停录制", "暂停录制");
                    step("buttonCapPas_Click", "暂停录制", "正在录制");
                    step("buttonCapStop_Click", "暂停录制", "停止录制");
                    // The box says rec.wmv, but the file read is rec00000.wmv, so the test expects
                    // a five-digit number inserted before the extension.
                    string text = File.ReadAllText(Path.Combine(dir, "rec00000.wmv"));
                    Assert.Contains("profile: " + profile.Items[0], text);
                    Assert.Contains("cropping left " + Priv.Get<TextBox>(ve, "tbX").Text + ",", text);
                    // (?s) lets .* span line breaks, so the four words only have to appear in this
                    // order somewhere in the file.
                    Assert.Matches("(?s)Started.*Paused.*Resumed.*Stopped", text);
                    ve.Close();
                    Assert.Equal("录制", menu.Text);
                    Assert.False(blink.Enabled);
                }
            }
            finally
            {
                // Restore runs even after a failed assertion; the temp folder is then deleted
                // recursively, together with the recordings in it.
                Restore(saved);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FullScreenRecordingsAreNumberedOneAfterAnother()
        {
            string dir = Priv.TempDir("rec");
            var saved = Save();
            try
            {
                Priv.AutoClose();
                using (my录制class ve = new my录制class())
                {
                    ve.Show();
                    // Choosing whole-screen mode is expected to reset the X box to 0.
                    Priv.Get<RadioButton>(ve, "rbScreen").Checked = true;
                    Assert.Equal("0", Priv.Get<TextBox>(ve, "tbX").Text);
                    // With automatic numbering on, two recordings to the same name give
                    // take00000.wmv and then take00001.wmv.
                    Priv.Get<CheckBox>(ve, "ckbAutoId").Checked = true;
                    // A name without extension in a folder with a dot still gets .wmv.
                    string folder = Directory.CreateDirectory(Path.Combine(dir, "v1.0")).FullName;
                    Priv.Get<TextBox>(ve, "tbFileSave").Text = Path.Combine(folder, "take");
                    foreach (string name in new[] { "take00000.wmv", "take00001.wmv" })
                    {
                        // A recording stopped while paused leaves the next one's pause button pausing.
                        Priv.Call(ve, "buttonCap_Click", ve, EventArgs.Empty);
                        Priv.Call(ve, "buttonCapPas_Click", ve, EventArgs.Empty);
                        Priv.Call(ve, "buttonCapStop_Click", ve, EventArgs.Empty);
                        string text = File.ReadAllText(Path.Combine(folder, name));
                        Assert.Contains("cropping left 0, top 0, right 0, bottom 0", text);
                        // There is no Resumed here, because pause is pressed only once before stop
                        // in each loop.
                        Assert.Matches("(?s)Started.*Paused.*Stopped", text);
                    }
                }
            }
            finally
            {
                Restore(saved);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Opens each Settings key, creating it if absent, and reads each named value, null when
        /// missing; result[k][i-1] holds the value of Settings[k][i].
        /// </summary>
        static object[][] Save()
        {
            return Settings.Select(s =>
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(s[0]))
                    return s.Skip(1).Select(n => key.GetValue(n)).ToArray();
            }).ToArray();
        }

        /// <summary>
        /// Writes each snapshot value back and deletes values that were null in it, with false
        /// meaning no error if they are already gone; for example, if tbX was absent before,
        /// saved[0][4] is null and any tbX the test wrote is removed.
        /// </summary>
        static void Restore(object[][] saved)
        {
            for (int k = 0; k < Settings.Length; k++)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Settings[k][0]))
                    for (int i = 1; i < Settings[k].Length; i++)
                        if (saved[k][i - 1] == null) key.DeleteValue(Settings[k][i], false); else key.SetValue(Settings[k][i], saved[k][i - 1]);
            }
        }
    }
}
