/*
 * Exercises the main form's export commands from end to end: pictures to a presentation and back
 * as slides, the shown page to one JPEG, and every page of a document to numbered JPEGs. Each test
 * builds its input in a fresh temp folder and shows the form through Shown, which queues the one
 * file-dialog answer the export asks for. It then calls private handlers and reads private fields
 * through Priv. The finally blocks also remove what the application leaves under its own temp
 * folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalbevex.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Shows the form as DocumentTests does; the first file dialog is answered with path.
        /// </summary>
        static mainForm Shown(string dir, string path)
        {
            mainForm form = DocumentTests.Shown(dir);
            // Mono's dialog opens in the folder the last dialog used (~/.mono/mwf_config) or in
            // ~/Desktop, and refuses to confirm while that folder is missing; it keeps this one.
            Priv.Get<OpenFileDialog>(form, "openFileDialog1").InitialDirectory = Path.GetTempPath();
            Priv.AnswerFileDialogs(form, new Queue<string>(new[] { path }));
            return form;
        }

        [Fact]
        public void PicturesGoToAPresentationAndComeBackAsSlidesInOrder()
        {
            string d = Priv.TempDir("ppt");
            // Ten pictures make 幻灯片10 and 幻灯片11, which sort wrongly as plain text.
            Color[] colors = Enumerable.Range(0, 10).Select(k => Color.FromArgb(k < 5 ? 51 * (k + 1) : 0, k < 5 ? 0 : 51 * (k - 4), 102)).ToArray();
            ArrayList pictures = new ArrayList();
            for (int k = 0; k < colors.Length; k++)
            {
                string fn = Path.Combine(d, "p" + k + ".bmp");
                using (Bitmap b = new Bitmap(40, 30))
                {
                    using (Graphics g = Graphics.FromImage(b)) g.Clear(colors[k]);
                    b.Save(fn);
                }
                pictures.Add(new picInfo(fn, new Size(40, 30)));
            }
            try
            {
                string ppt = Path.Combine(d, "deck.ppt");
                using (mainForm form = Shown(d, ppt))
                {
                    Priv.Set(form, "Pictures", pictures);
                    Priv.Set(form, "sourceType", "image");
                    // Writes deck.ppt to the path queued by Shown.
                    Priv.Call(form, "转换成PowerPoint文件ToolStripMenuItem_Click", null, null);

                    // Opened as button2_Click opens a .ppt, and as a .pot.
                    File.Copy(ppt, Path.ChangeExtension(ppt, ".pot"));
                    foreach (string file in new[] { Path.ChangeExtension(ppt, ".pot"), ppt })
                    {
                        // Only the rows are cleared here. PictureFiles is left as it is, so a
                        // count of 11 after the second file shows that a load replaces that list
                        // rather than adding to it.
                        Priv.Get<ListView>(form, "listView1").Items.Clear();
                        ppt2jpg open = new ppt2jpg(Application.StartupPath);
                        // Binds the form's private ppt_addPPT to the loader's addPPT event, so the
                        // slides the loader reports are added to the form's lists.
                        open.addPPT += (AddPPT)Delegate.CreateDelegate(typeof(AddPPT), form, typeof(mainForm).GetMethod("ppt_addPPT", BindingFlags.Instance | BindingFlags.NonPublic));
                        Assert.True(open.loadFile(file));
                        Assert.Equal(11, Priv.Get<ArrayList>(form, "PictureFiles").Count);
                    }
                    // Stopped so that a tick cannot move the show while the slides are checked.
                    Priv.Get<Timer>(form, "timer1").Stop();

                    ArrayList slides = Priv.Get<ArrayList>(form, "PictureFiles");
                    // The names must run 1 to 11 numerically; a text sort would put 幻灯片10 and
                    // 幻灯片11 right after 幻灯片1.
                    Assert.Equal(Enumerable.Range(1, 11).Select(n => "幻灯片" + n + ".gif"), slides.Cast<string>().Select(Path.GetFileName));
                    Assert.Equal(11, Priv.Get<ArrayList>(form, "Pictures").Count);
                    Assert.Equal(slides.Cast<string>().Select(Path.GetFileName), Priv.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text));
                    for (int k = 0; k < colors.Length; k++)
                    {
                        // The stand-in draws 720x540 slides; a 40x30 picture sits at (355, 260).
                        using (Bitmap b = new Bitmap((string)slides[k]))
                        {
                            // (375, 275) is the centre of the 40x30 picture placed at (355, 260),
                            // so it reads the picture and not the slide background.
                            Color c = b.GetPixel(375, 275);
                            Assert.True(Math.Abs(c.R - colors[k].R) + Math.Abs(c.G - colors[k].G) + Math.Abs(c.B - colors[k].B) < 40, "slide " + (k + 1) + " is " + c);
                        }
                    }
                    // Loading a presentation leaves sourceType as "image".
                    Assert.Equal("image", Priv.Get<string>(form, "sourceType"));

                    // The show starts at slide 1. Back from the last slide, slide 10 (not shown
                    // yet) is shown from a BMP copy.
                    Assert.Equal("幻灯片1.gif", Path.GetFileName(Priv.Get<string>(form, "ShownImage")));
                    Priv.Call(form, "Lastbutton_Click", null, null);
                    Priv.Call(form, "Prevbutton_Click", null, null);
                    Assert.Equal("幻灯片10.gif", Path.GetFileName(Priv.Get<string>(form, "ShownImage")));
                    // The BMP copy keeps the slide's full width of 720.
                    using (Bitmap b = new Bitmap(Priv.Get<string>(form, "LoadedImage"))) Assert.Equal(720, b.Width);
                }
            }
            finally
            {
                Directory.Delete(d, true);
                // The application writes slide images, and folders named after the deck, under its
                // own temp folder; they are removed so the next run starts clean.
                string temp = Path.Combine(Application.StartupPath, "temp");
                if (Directory.Exists(temp)) foreach (string f in Directory.GetFiles(temp, "幻灯片*")) File.Delete(f);
                foreach (string f in new[] { "deck", "deck.ppt", "deck.pot" }) if (Directory.Exists(Path.Combine(temp, f))) Directory.Delete(Path.Combine(temp, f), true);
            }
        }

        [Fact]
        public void TheShownPageIsSavedAsAJpegAndTheSlideTimerRunsOnAfterTheDialog()
        {
            string d = Priv.TempDir("jpg");
            string file = Path.Combine(d, "page.jpg");
            try
            {
                using (mainForm form = Shown(d, file))
                {
                    DocumentTests.ThreePages(form, d);
                    Timer timer1 = Priv.Get<Timer>(form, "timer1");
                    // Started before the save, so the check below shows that the save left it
                    // running.
                    timer1.Start();
                    // The open dialog deactivates the form, as a window manager reports it.
                    var deactivate = new Timer { Interval = 50 };
                    deactivate.Tick += delegate
                    {
                        if (!Application.OpenForms.OfType<Form>().Any(f => f.Modal)) return;
                        deactivate.Dispose();
                        Priv.Call(form, "mainForm_Deactivate", form, EventArgs.Empty);
                    };
                    deactivate.Start();
                    Priv.Call(form, "当前另存为jpg文件ToolStripMenuItem_Click", null, EventArgs.Empty);
                    // The JPEG has exactly the size of axPicShowX1.
                    using (Bitmap b = new Bitmap(file)) Assert.Equal(Priv.Get<Control>(form, "axPicShowX1").Size, b.Size);
                    Assert.True(timer1.Enabled);
                    timer1.Stop();
                }
            }
            finally
            {
                Directory.Delete(d, true);
            }
        }

        [Fact]
        public void EveryPageOfADocumentBecomesOneJpeg()
        {
            string d = Priv.TempDir("jpg");
            // The folder of the chosen name is made in the chosen folder, not the current one.
            string name = "pages" + Guid.NewGuid().ToString("N");
            try
            {
                using (mainForm form = Shown(d, Path.Combine(d, name)))
                {
                    // ThreePages loads a three-page document; the height it returns is checked
                    // against the last JPEG.
                    int h = DocumentTests.ThreePages(form, d);
                    // Moves to the third page; the export must still write every page.
                    Priv.Call(form, "Nextbutton_Click", null, null);
                    Priv.Call(form, "Nextbutton_Click", null, null);

                    Priv.Call(form, "转换成jpg文件ToolStripMenuItem_Click", null, null);
                    // Sorted, because GetFiles gives no fixed order.
                    Assert.Equal(new[] { "1.jpg", "2.jpg", "3.jpg" }, Directory.GetFiles(Path.Combine(d, name)).Select(Path.GetFileName).OrderBy(s => s));
                    using (Bitmap b = new Bitmap(Path.Combine(d, name, "3.jpg"))) Assert.Equal(h, b.Height);
                    Assert.False(Directory.Exists(name));
                }
            }
            finally
            {
                Directory.Delete(d, true);
                if (Directory.Exists(name)) Directory.Delete(name, true);
            }
        }
    }
}
