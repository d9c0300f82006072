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
        /// Answers each file dialog that opens with the next text of names, typed into its file
        /// name box and confirmed as a user would, a second after it opens (Mono's dialog
        /// deadlocks when confirmed while it is still making thumbnails); closes every other modal
        /// form (message boxes) and keeps its texts. Priv.AutoClose would close the file dialogs too.
        /// </summary>
        static List<string> Answer(Queue<string> names)
        {
            var seen = new List<string>();
            int open = 0;
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (!f.Modal) continue;
                    ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null && names.Count > 0)
                    {
                        if (++open < 10) continue;
                        open = 0;
                        name.Text = names.Dequeue();
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    else
                    {
                        seen.Add(f.Text + "|" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                        f.Close();
                    }
                }
            };
            t.Start();
            return seen;
        }

        static string[] Rows(mainForm form)
        {
            return Priv.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Chooses one.png, bad.jpg (not a picture) and two.jpg through 选择图片 on a shown form.
        /// </summary>
        static mainForm Chosen(string dir, Queue<string> names, out List<string> seen)
        {
            using (Bitmap b = new Bitmap(320, 240)) b.Save(Path.Combine(dir, "one.png"));
            using (Bitmap b = new Bitmap(300, 200)) b.Save(Path.Combine(dir, "two.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            File.WriteAllText(Path.Combine(dir, "bad.jpg"), "not a picture");
            names.Enqueue(string.Join(" ", new[] { "one.png", "bad.jpg", "two.jpg" }.Select(n => "\"" + Path.Combine(dir, n) + "\"")));
            seen = Answer(names);
            mainForm form = new mainForm("");
            Priv.Set(form, "INIPath", Path.Combine(dir, "ini.ini"));
            form.Show();
            Priv.Pump(() => false, 300);
            seen.Clear();
            Priv.Call(form, "button1_Click", null, EventArgs.Empty);
            return form;
        }

        [Fact]
        public void APictureListSavesReopensAndReopensFromTheRecentMenu()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pics-" + Guid.NewGuid())).FullName;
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
