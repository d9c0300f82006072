/*
 * Tests paging through a document and loading files with rtfToPicClass, and converting a .doc with
 * DoctoRtf. Renderer joins a renderer to the form the way the program does: its addArray event
 * goes to the form's private addArray method, bound by reflection, and the renderer is stored in
 * the form's prtf field so the paging handlers draw pages into dir\temp. ThreePages sizes a
 * three-line RTF so that each line fills a page and records it as the open file. The last test
 * checks that a .doc copied to .rtf is loaded and that its event arrives on the form's thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dalbevex.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Shows the form as a user starts it (settings in dir, manual paging), closing the message
        /// boxes that open (the help is not in the test host's folder).
        /// </summary>
        internal static mainForm Shown(string dir)
        {
            Priv.AutoClose();
            mainForm form = new mainForm("");
            Priv.Set(form, "INIPath", Path.Combine(dir, "ini.ini"));
            form.Show();
            Priv.Get<RadioButton>(form, "manualTimeRadioButton2").Checked = true;
            return form;
        }

        /// <summary>Joins a renderer writing under dir\temp to the form as startOpen does.</summary>
        static rtfToPicClass Renderer(mainForm form, string dir)
        {
            Directory.CreateDirectory(Path.Combine(dir, "temp"));
            rtfToPicClass r = new rtfToPicClass(dir);
            r.addArray += (AddArray)Delegate.CreateDelegate(typeof(AddArray), form, typeof(mainForm).GetMethod("addArray", BindingFlags.Instance | BindingFlags.NonPublic));
            Priv.Set(form, "prtf", r);
            return r;
        }

        /// <summary>
        /// Opens dir\three.rtf in the form as startOpen does, one letter to a page (a line of it
        /// takes about 0.7 of the page); returns the page height.
        /// </summary>
        internal static int ThreePages(mainForm form, string dir)
        {
            rtfToPicClass r = Renderer(form, dir);
            // The page height is Panel2's height less twice numericUpDown1's value. RTF \fs counts
            // half-points, so h = 480 gives \fs414, a 207-point font.
            int h = Priv.Get<SplitContainer>(form, "splitContainer1").Panel2.Height - 2 * (int)Priv.Get<NumericUpDown>(form, "numericUpDown1").Value;
            string file = Path.Combine(dir, "three.rtf");
            // Three paragraphs, A, B and C, one to a page.
            File.WriteAllText(file, @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs" + (int)(0.9 * (h - 20)) + @" A\par B\par C}");
            Assert.True(r.loadFile(file));
            Priv.Set(form, "RtfFileName", file);
            Priv.Set(form, "sourceType", "file");
            return h;
        }

        [Fact]
        public void NextPrevAndFirstPageThroughADocumentAndWrapToTheFirstFile()
        {
            string d = Priv.TempDir("doc");
            try
            {
                using (mainForm form = Shown(d))
                {
                    ThreePages(form, d);
                    ToolStripStatusLabel label = Priv.Get<ToolStripStatusLabel>(form, "PicNameStatusLabel2");
                    // Calls a handler with null sender and arguments, then returns the loaded
                    // image's file name, the status text and the Pictures list.
                    Func<string, string> show = handler =>
                    {
                        Priv.Call(form, handler, null, null);
                        return Path.GetFileName(Priv.Get<string>(form, "LoadedImage")) + " " + label.Text + " " + string.Join(",", Priv.Get<ArrayList>(form, "Pictures").ToArray());
                    };

                    Assert.Equal("three1.Jpeg three.rtf : 第 1 页 0", show("Nextbutton_Click"));
                    // Pictures gains an entry for each page reached (0, 2, 4 here), and Prev drops
                    // the last one.
                    Assert.Equal("three2.Jpeg three.rtf : 第 2 页 0,2", show("Nextbutton_Click"));
                    Assert.Equal("three3.Jpeg three.rtf : 第 3 页 0,2,4", show("Nextbutton_Click"));
                    Assert.Equal("three2.Jpeg three.rtf : 第 2 页 0,2", show("Prevbutton_Click"));
                    Assert.Equal("three3.Jpeg three.rtf : 第 3 页 0,2,4", show("Nextbutton_Click"));
                    Assert.Equal("three1.Jpeg three.rtf : 第 1 页 0", show("Fristbutton_Click"));
                    show("Nextbutton_Click");
                    show("Nextbutton_Click");
                    // After the last page the first comes again under the same file name.
                    Assert.Equal("three1.Jpeg three.rtf : 第 1 页 0", show("Nextbutton_Click"));
                    // Pages are rendered as files in dir\temp, named after the document and the
                    // page number.
                    Assert.True(File.Exists(Path.Combine(d, "temp", "three1.Jpeg")));
                }
            }
            finally
            {
                Directory.Delete(d, true);
            }
        }

        [Fact]
        public void LoadFileTakesRtfAndTextAndRefusesWhatItCannotRead()
        {
            string d = Priv.TempDir("doc");
            try
            {
                rtfToPicClass r = new rtfToPicClass(d);
                PrintableRtf text = Priv.Get<PrintableRtf>(r, "prtf");
                string txt = Path.Combine(d, "a.txt"), rtf = Path.Combine(d, "b.rtf"), bad = Path.Combine(d, "c.rtf");
                File.WriteAllText(txt, "甲\r\n乙", Encoding.Default);
                // Chinese Word writes its text as \'xx bytes of code page 936.
                File.WriteAllText(rtf, @"{\rtf1\ansi\ansicpg936\deff0 \'c4\'e3\'ba\'c3 ok}", Encoding.ASCII);
                File.WriteAllText(bad, "not a document");

                Assert.True(r.loadFile(txt));
                // The file's \r\n comes back as \n in the loaded text.
                Assert.Equal("甲\n乙", text.Text);
                Assert.True(r.loadFile(rtf));
                Assert.Equal("你好 ok", text.Text.Trim());
                // A .rtf that does not hold RTF and a file that does not exist both give false
                // rather than throwing.
                Assert.False(r.loadFile(bad));
                Assert.False(r.loadFile(Path.Combine(d, "missing.rtf")));
            }
            finally
            {
                Directory.Delete(d, true);
            }
        }

        [Fact]
        public void DocIsWrittenAsRtfAndLoadedOnTheFormsThread()
        {
            string d = Priv.TempDir("doc");
            try
            {
                using (mainForm form = new mainForm(""))
                {
                    // Reading Handle creates the form's window, which the event needs in order to
                    // reach the form's thread while the form is not shown.
                    IntPtr handle = form.Handle;
                    rtfToPicClass r = Renderer(form, d);
                    string doc = Path.Combine(d, "word.doc"), content = @"{\rtf1\ansi\deff0 Word text\par}";
                    File.WriteAllText(doc, content);
                    object got = null;
                    int thread = 0;
                    // Joined as startOpen joins it: the copy is the .doc's name with .rtf appended.
                    DoctoRtf conv = new DoctoRtf(form, doc, doc + ".rtf");
                    conv.loadRTFfile += t => { got = t; thread = Thread.CurrentThread.ManagedThreadId; };
                    // The form's own private handler is joined after the recording one, bound by
                    // reflection.
                    conv.loadRTFfile += (LoadRTFfile)Delegate.CreateDelegate(typeof(LoadRTFfile), form, typeof(mainForm).GetMethod("doc_loadRTFfile", BindingFlags.Instance | BindingFlags.NonPublic));
                    conv.doConvert();
                    // The event comes through the message loop, so messages are pumped until it
                    // has arrived.
                    Assert.True(Priv.Pump(() => got != null, 10000));
                    Assert.Equal(doc + ".rtf", got);
                    Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
                    // The .doc already holds RTF, so the copy is its bytes unchanged.
                    Assert.Equal(content, File.ReadAllText(doc + ".rtf"));
                    // The form's handler loaded the copy into the renderer and marked the source
                    // as a file.
                    Assert.Equal("Word text", Priv.Get<PrintableRtf>(r, "prtf").Text.Trim());
                    Assert.Equal("file", Priv.Get<string>(form, "sourceType"));
                    Priv.Get<System.Windows.Forms.Timer>(form, "timer1").Stop();

                }
            }
            finally
            {
                Directory.Delete(d, true);
            }
        }
    }
}
