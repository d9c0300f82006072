/*
 * The first test sets options through one form's controls, checks that they reach an Ini file, and
 * reads them back with getIni in a second form; it also checks what Ini returns for missing
 * entries and long values. The second test covers the form with a solid-coloured window and checks
 * that screenCopy saves those pixels at the size of the slide control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dalbevex.Tests
{
    public class WindowsApiTests
    {
        [Fact]
        public void SettingsChangedInOneFormComeBackThroughGetIniInTheNext()
        {
            string dir = Priv.TempDir("ini");
            string path = dir + @"\ini.ini";
            try
            {
                using (mainForm first = new mainForm(""))
                {
                    // ini1 is replaced before any control changes, so the writes go to the temp
                    // file.
                    Priv.Set(first, "ini1", new Ini(path));
                    Priv.Get<TrackBar>(first, "trackBar1").Value = 8;
                    // Setting Value does not raise Scroll, so the handler is called by hand.
                    Priv.Call(first, "trackBar1_Scroll", first, EventArgs.Empty);
                    Priv.Get<RadioButton>(first, "manualTimeRadioButton2").Checked = true;
                    Priv.Get<CheckBox>(first, "PlacecheckBox2").Checked = true;
                    Priv.Get<NumericUpDown>(first, "numericUpDown1").Value = 5;
                }
                // Disposing the first form leaves a [布局.位置] section in the file.
                Assert.Contains("[布局.位置]", File.ReadAllText(Path.Combine(dir, "ini.ini")));
                using (mainForm next = new mainForm(""))
                {
                    Priv.Set(next, "INIPath", path);
                    Priv.Call(next, "getIni");
                    Assert.Equal(8, Priv.Get<TrackBar>(next, "trackBar1").Value);
                    // A track bar value of 8 is expected to give an 8000 ms interval, that is,
                    // seconds times 1000.
                    Assert.Equal(8000, Priv.Get<Timer>(next, "timer1").Interval);
                    Assert.True(Priv.Get<RadioButton>(next, "manualTimeRadioButton2").Checked);
                    Assert.True(Priv.Get<CheckBox>(next, "PlacecheckBox2").Checked);
                    Assert.Equal(5m, Priv.Get<NumericUpDown>(next, "numericUpDown1").Value);
                }
                Ini ini = new Ini(path);
                // A missing key and a missing section both read back as an empty string.
                Assert.Equal("", ini.IniReadValue("效果", "无此项"));
                Assert.Equal("", ini.IniReadValue("无此节", "时间间隔"));
                ini.IniWriteValue("最近文档", "文档1", new string('a', 300));
                // A 300-character value reads back as 254 characters.
                Assert.Equal(254, ini.IniReadValue("最近文档", "文档1").Length);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ScreenCopySavesWhatIsOnScreenOverTheSlideArea()
        {
            Color known = Color.FromArgb(30, 144, 90);
            string bmp = Path.Combine(Application.StartupPath, "Myplay.bmp");
            using (mainForm form = new mainForm(""))
            using (Form cover = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, ShowInTaskbar = false, BackColor = known })
            {
                // Covers the form's place on screen and the title bar screenCopy allows for.
                cover.Bounds = new Rectangle(form.Left, form.Top, form.Width, form.Height + 30);
                cover.Show();
                // The condition is never true, so Pump just runs the message loop for 500 ms to
                // let the cover paint.
                Priv.Pump(() => false, 500);
                // Deleting first ensures that an old Myplay.bmp cannot pass the checks.
                File.Delete(bmp);
                try
                {
                    Priv.Call(form, "screenCopy");
                    // Loading through a MemoryStream keeps the file unlocked, so finally can
                    // delete it.
                    using (Bitmap shot = new Bitmap(new MemoryStream(File.ReadAllBytes(bmp))))
                    {
                        // The size must equal the slide control's, and two corners and the centre
                        // must all show the cover colour.
                        Assert.Equal(Priv.Get<Control>(form, "axPicShowX1").Size, shot.Size);
                        foreach (Point p in new[] { new Point(0, 0), new Point(shot.Width - 1, shot.Height - 1), new Point(shot.Width / 2, shot.Height / 2) })
                            Assert.Equal(known.ToArgb(), shot.GetPixel(p.X, p.Y).ToArgb());
                    }
                }
                finally
                {
                    File.Delete(bmp);
                }
            }
        }
    }
}
