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
        static string[] Rows(mainForm form)
        {
            return Priv.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Chooses one.png, bad.jpg (not a picture) and two.jpg through 选择图片 on a form shown with token.
        /// </summary>
        internal static mainForm Chosen(string dir, Queue<string> names, out List<string> seen, string token = "")
        {
            using (Bitmap b = new Bitmap(320, 240)) b.Save(Path.Combine(dir, "one.png"));
            using (Bitmap b = new Bitmap(300, 200)) b.Save(Path.Combine(dir, "two.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            File.WriteAllText(Path.Combine(dir, "bad.jpg"), "not a picture");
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
            Priv.Pump(() => false, 300);
            seen = Priv.AutoClose();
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
                    Assert.Equal(new[] { Path.Combine(dir, "one.png"), Path.Combine(dir, "two.jpg") }, Priv.Get<ArrayList>(form, "Pictures2").Cast<string>());
                    Assert.Equal(2, Priv.Get<ArrayList>(form, "Pictures").Count);
                    Assert.Single(seen);

                    ArrayList shown = new ArrayList();
                    for (int i = 0; i < 3; i++)
                    {
                        shown.Add(Priv.Get<string>(form, "ShownImage"));
                        Priv.Call(form, "button6_Click", null, EventArgs.Empty);
                    }
                    // The first picture comes first, then the second, then the first again.
                    Assert.Equal(new[] { "one.png", "two.jpg", "one.png" }, shown.Cast<string>().Select(Path.GetFileName));
                    Assert.Equal(Priv.Get<ListView>(form, "listView1").SelectedItems[0].Text, Path.GetFileName(Priv.Get<string>(form, "ShownImage")));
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
                    names.Enqueue(list);
                    Priv.Call(form, "保存ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.True(File.Exists(list));
                    Assert.Equal(list, Priv.Get<ToolStripMenuItem>(form, "WD1ToolStripMenuItem").Text);

                    names.Enqueue(list);
                    Priv.Call(form, "打开ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "one.png", "two.jpg" }, Rows(form));
                    Assert.Equal(files[0], Priv.Get<string>(form, "ShownImage"));
                    Assert.Equal(files, Priv.Get<ArrayList>(form, "Pictures2").Cast<string>());

                    Priv.Call(form, "文档1ToolStripMenuItem_Click", Priv.Get<ToolStripMenuItem>(form, "WD1ToolStripMenuItem"), EventArgs.Empty);
                    Assert.Equal(new[] { "one.png", "two.jpg" }, Rows(form));
                    Assert.Equal(files, Priv.Get<ArrayList>(form, "Pictures2").Cast<string>());
                    Assert.Single(seen);
                    form.Hide();
                }
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
