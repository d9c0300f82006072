/*
 * The test shows one slide through mainForm's showNextPic and checks the picture control through
 * its OCX interface. Right afterwards the control is busy and not empty, timer1 is off and the
 * status label names the effect; once the control stops, timer1 is back on. The form's picture
 * lists and style list are filled by hand through Priv instead of by choosing files.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxPicShowX3XControl1;
using PicShowX3XControl1;
using Xunit;

namespace dalbevex.Tests
{
    public class SlideDisplayTests
    {
        [Fact]
        public void NextSlideIsShownByTheControlAndItsStopRestartsTheTimer()
        {
            string name = "slide" + Guid.NewGuid().ToString("N");
            string file = Path.Combine(Path.GetTempPath(), name + ".jpg");
            // The unregistered program saves a watermarked copy into temp\ beside StartupPath.
            string temp = Path.Combine(Application.StartupPath, "temp");
            // made records whether the test created temp, so finally removes that folder only in
            // that case.
            bool made = !Directory.Exists(temp);
            Directory.CreateDirectory(temp);
            // A blank 100 by 80 bitmap gives a real image file, whose size matches the picInfo
            // below.
            using (Bitmap b = new Bitmap(100, 80)) b.Save(file);
            try
            {
                using (mainForm form = new mainForm(""))
                {
                    // mainForm_Load fills the style list and marks every slide as having no notes.
                    int[] notes = Priv.Get<int[]>(form, "标注管理arrary");
                    for (int k = 0; k < notes.Length; k++) notes[k] = -1;
                    // Fills the style list with the strings 1 to 171.
                    Priv.Get<ComboBox>(form, "StylecomboBox").Items.AddRange(Enumerable.Range(1, 171).Select(n => (object)n.ToString()).ToArray());
                    Priv.Set(form, "Pictures", new ArrayList { new picInfo(file, new Size(100, 80)) });
                    Priv.Set(form, "PictureFiles", new ArrayList { file });
                    Priv.Get<ListView>(form, "listView1").Items.Add(name);
                    Priv.Set(form, "sourceType", "image");
                    AxPicShowX3 ax = Priv.Get<AxPicShowX3>(form, "axPicShowX1");
                    IPicShowX3 control = (IPicShowX3)ax.GetOcx();
                    Timer timer1 = Priv.Get<Timer>(form, "timer1");

                    Priv.Call(form, "showNextPic", -1);
                    Assert.False(control.Empty);
                    Assert.True(control.Busy);
                    // timer1 is stopped while the transition plays.
                    Assert.False(timer1.Enabled);
                    // The label is expected to read 效果： followed by the control's style name and
                    // its number after #.
                    Assert.Equal("效果：" + control.StyleName + "(#" + control.Style + ")", Priv.Get<ToolStripStatusLabel>(form, "StyleStatusLabel").Text);
                    // OnStop reaches axPicShowX1_OnStop, which restarts the timer in auto mode.
                    Assert.True(Priv.Pump(() => timer1.Enabled));
                    Assert.False(control.Busy);
                }
            }
            finally
            {
                File.Delete(file);
                // The watermarked copy is expected with a .jpeg extension, although the source is
                // .jpg.
                File.Delete(Path.Combine(temp, name + ".jpeg"));
                if (made) Directory.Delete(temp, true);
            }
        }
    }
}
