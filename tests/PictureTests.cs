/*
 * Checks how the main form takes in pictures chosen through its file dialog: which files are kept,
 * the order the show steps through them, separate copies for pictures that share a name, drag
 * reordering in the list, and saving and reopening a picture list. Chosen builds the shared
 * starting state: a form holding one.png and two.jpg after bad.jpg was refused. Each test then
 * answers later dialogs by adding names to the same queue. The seen list collects the message
 * boxes closed along the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dalbevex.Tests
{
    public class PictureTests
    {
        /// <summary>
        /// Row texts of listView1, in display order.
        /// </summary>
        static string[] Rows(mainForm form)
        {
            return Priv.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Chooses one.png, bad.jpg (not a picture) and two.jpg through 选择图片 on a form shown with token.
        /// </summary>
        internal static mainForm Chosen(string dir, Queue<string> names, out List<string> seen, string token = "")
        {
            // one.png and two.jpg are real pictures of different sizes; bad.jpg has a picture
            // extension but text content.
            using (Bitmap b = new Bitmap(320, 240)) b.Save(Path.Combine(dir, "one.png"));
            using (Bitmap b = new Bitmap(300, 200)) b.Save(Path.Combine(dir, "two.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            File.WriteAllText(Path.Combine(dir, "bad.jpg"), "not a picture");
            // One answer names all three files, each quoted and separated by spaces, as a
            // multi-select dialog returns them.
            names.Enqueue(string.Join(" ", new[] { "one.png", "bad.jpg", "two.jpg" }.Select(n => "\"" + Path.Combine(dir, n) + "\"")));
            Priv.AutoClose();
            mainForm form = new mainForm(token);
            Priv.AnswerFileDialogs(form, names);
            Priv.Set(form, "INIPath", Path.Combine(dir, "ini.ini"));
            // Mono's dialog deadlocks when confirmed while it still makes thumbnails of the
            // pictures in its folder, so it opens in an empty one, which is kept: Mono remembers
            // it as the next dialog's folder.
            Priv.Get<OpenFileDialog>(form, "openFileDialog1").InitialDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dalbevex-dialog")).FullName;
            form.Show();
            // Pumps messages for 300 ms so that the form finishes showing first.
            Priv.Pump(() => false, 300);
            // seen comes from this second call, made after the form has shown; the tests expect it
            // to hold one entry, the message for bad.jpg.
            seen = Priv.AutoClose();
            // Opens the picture dialog, which takes the queued answer.
            Priv.Call(form, "button1_Click", null, EventArgs.Empty);
            return form;
        }

        [Fact]
        public void ChosenPicturesAreListedWithoutTheNonPictureAndNextShowsThemInTurn()
        {
            string dir = Priv.TempDir("pics-");
            try
            {
                List<string> seen;
                using (mainForm form = Chosen(dir, new Queue<string>(), out seen))
                {
                    // The row of bad.jpg goes, with a message; one.png keeps its row.
                    Assert.Equal(new[] { "one.png", "two.jpg" }, Rows(form));
                    Assert.Equal(new[] { Path.Combine(dir, "one.png"), Path.Combine(dir, "two.jpg") }, Priv.Get<ArrayList>(form, "PictureFiles").Cast<string>());
                    Assert.Equal(2, Priv.Get<ArrayList>(form, "Pictures").Count);
                    Assert.Single(seen);

                    ArrayList shown = new ArrayList();
                    // Records the shown picture, then steps forward; three steps over two pictures
                    // wrap back to the first.
                    for (int i = 0; i < 3; i++)
                    {
                        shown.Add(Priv.Get<string>(form, "ShownImage"));
                        Priv.Call(form, "Nextbutton_Click", null, EventArgs.Empty);
                    }
                    // The first picture comes first, then the second, then the first again.
                    Assert.Equal(new[] { "one.png", "two.jpg", "one.png" }, shown.Cast<string>().Select(Path.GetFileName));
                    // The selected row follows the shown picture.
                    Assert.Equal(Priv.Get<ListView>(form, "listView1").SelectedItems[0].Text, Path.GetFileName(Priv.Get<string>(form, "ShownImage")));
                    form.Hide();
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void PicturesOfOneNameKeepTheirOwnCopiesAndAWideGifIsTaken()
        {
            string dir = Priv.TempDir("pics-");
            try
            {
                var names = new Queue<string>();
                List<string> seen;
                using (mainForm form = Chosen(dir, names, out seen))
                {
                    // Added to the list: a red one.png from another folder, and a GIF wider than the screen.
                    string other = Directory.CreateDirectory(Path.Combine(dir, "other")).FullName;
                    using (Bitmap b = new Bitmap(320, 240))
                    {
                        using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Red);
                        b.Save(Path.Combine(other, "one.png"));
                    }
                    // 200 pixels wider than the screen's working area.
                    using (Bitmap b = new Bitmap(Screen.PrimaryScreen.WorkingArea.Width + 200, 100)) b.Save(Path.Combine(other, "wide.gif"), System.Drawing.Imaging.ImageFormat.Gif);
                    names.Enqueue("\"" + Path.Combine(other, "one.png") + "\" \"" + Path.Combine(other, "wide.gif") + "\"");
                    // A second choice adds to the list: four rows, with the first two kept.
                    Priv.Call(form, "button1_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "one.png", "two.jpg", "one.png", "wide.gif" }, Rows(form));
                    // No new message appears, so the wide GIF is not refused.
                    Assert.Single(seen);

                    // Steps through all four pictures before their copies are read from Pictures.
                    for (int i = 0; i < 4; i++)
                        Priv.Call(form, "Nextbutton_Click", null, EventArgs.Empty);
                    string[] copies = Priv.Get<ArrayList>(form, "Pictures").Cast<picInfo>().Select(p => p.fn).ToArray();
                    // The two one.png entries have distinct copies. A new Bitmap starts as all
                    // zeros, so the first copy reads red near 0 and the red one reads above 200.
                    Assert.NotEqual(copies[0], copies[2]);
                    using (Bitmap b = new Bitmap(copies[0])) Assert.True(b.GetPixel(2, 2).R < 60);
                    using (Bitmap b = new Bitmap(copies[2])) Assert.True(b.GetPixel(2, 2).R > 200);
                    form.Hide();
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void DraggingTheNextPictureToTheFrontShowsItNextAndLeavingTheListKeepsTheSpeed()
        {
            string dir = Priv.TempDir("pics-");
            try
            {
                List<string> seen;
                using (mainForm form = Chosen(dir, new Queue<string>(), out seen))
                {
                    ListView list = Priv.Get<ListView>(form, "listView1");
                    Timer timer1 = Priv.Get<Timer>(form, "timer1");
                    // The trackbar value times 1000 ms, for example 3 gives 3000; the drags must
                    // leave this interval in place.
                    int interval = Priv.Get<TrackBar>(form, "trackBar1").Value * 1000;
                    // The drag carries the second row, two.jpg, as a move.
                    DragEventArgs drag = new DragEventArgs(new DataObject(list.Items[1]), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
                    // A drag that passes over the list and ends elsewhere leaves the timer as it was.
                    Priv.Call(form, "myListView_DragEnter", list, drag);
                    Priv.Call(form, "myListView_DragLeave", list, EventArgs.Empty);
                    Assert.Equal(interval, timer1.Interval);

                    // one.png is shown, so two.jpg is next; dropped before one.png, it stays next.
                    Priv.Call(form, "myListView_DragEnter", list, drag);
                    // An insertion mark before row 0 makes the drop land ahead of one.png.
                    list.InsertionMark.Index = 0;
                    list.InsertionMark.AppearsAfterItem = false;
                    Priv.Call(form, "myListView_DragDrop", list, drag);
                    Assert.Equal(new[] { "two.jpg", "one.png" }, Rows(form));
                    Priv.Call(form, "Nextbutton_Click", null, EventArgs.Empty);
                    Assert.Equal("two.jpg", Path.GetFileName(Priv.Get<string>(form, "ShownImage")));
                    // After the drop, the timer is back at the trackbar interval.
                    Assert.Equal(interval, timer1.Interval);
                    form.Hide();
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void APictureListSavesReopensAndReopensFromTheRecentMenu()
        {
            string dir = Priv.TempDir("pics-");
            try
            {
                string list = Path.Combine(dir, "list.xml");
                var names = new Queue<string>();
                List<string> seen;
                using (mainForm form = Chosen(dir, names, out seen))
                {
                    string[] files = { Path.Combine(dir, "one.png"), Path.Combine(dir, "two.jpg") };
                    // The save dialog is answered with list.xml.
                    names.Enqueue(list);
                    Priv.Call(form, "保存ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.True(File.Exists(list));
                    // The saved path becomes the first recent-document item.
                    Assert.Equal(list, Priv.Get<ToolStripMenuItem>(form, "WD1ToolStripMenuItem").Text);

                    names.Enqueue(list);
                    // Reopening the list restores both rows and the full paths, and shows the
                    // first picture.
                    Priv.Call(form, "打开ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "one.png", "two.jpg" }, Rows(form));
                    Assert.Equal(files[0], Priv.Get<string>(form, "ShownImage"));
                    Assert.Equal(files, Priv.Get<ArrayList>(form, "PictureFiles").Cast<string>());

                    // The recent item is passed as sender, as a click on it would pass it.
                    Priv.Call(form, "文档1ToolStripMenuItem_Click", Priv.Get<ToolStripMenuItem>(form, "WD1ToolStripMenuItem"), EventArgs.Empty);
                    Assert.Equal(new[] { "one.png", "two.jpg" }, Rows(form));
                    Assert.Equal(files, Priv.Get<ArrayList>(form, "PictureFiles").Cast<string>());
                    // None of these steps raised another message.
                    Assert.Single(seen);
                    form.Hide();
                }
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
