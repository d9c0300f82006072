/*
 * Tests drawing annotations on the main form by calling its private handlers and reading its
 * private fields through Priv. PenOnPictures writes two blank pictures and a list.xml that names
 * them, opens that list through a recent-document menu item, turns the pen on with the line tool
 * and shows the first slide. Drag then raises mouse events on pictureBox1 to draw a line. The
 * tests check that a shape stays with its slide across paging, and that undo and redo take back
 * the latest action first: a note goes before the line drawn ahead of it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dalbevex.Tests
{
    public class AnnotationTests
    {
        /// <summary>
        /// Shows the form with its settings in dir, plays a list of two pictures (opened as a
        /// recent document), turns the pen on with the line tool and goes to the first slide.
        /// </summary>
        static mainForm PenOnPictures(string dir)
        {
            string[] fn = { Path.Combine(dir, "a.png"), Path.Combine(dir, "b.png") };
            foreach (string f in fn)
                using (Bitmap b = new Bitmap(320, 240)) b.Save(f);
            // The sizes given match the 320x240 bitmaps; the second list holds the file names
            // alone.
            new picInfoIO(Path.Combine(dir, "list.xml")).write(
                new ArrayList { new picInfo(fn[0], 320, 240), new picInfo(fn[1], 320, 240) }, new ArrayList(fn));
            Priv.AutoClose();
            mainForm form = new mainForm("");
            // Set before Show, so the settings file the form uses is the one in dir.
            Priv.Set(form, "INIPath", Path.Combine(dir, "ini.ini"));
            form.Show();
            ToolStripMenuItem wd1 = Priv.Get<ToolStripMenuItem>(form, "WD1ToolStripMenuItem");
            wd1.Text = Path.Combine(dir, "list.xml");
            // The handler gets wd1 as its sender, and wd1's Text now holds the list's path.
            Priv.Call(form, "文档1ToolStripMenuItem_Click", wd1, EventArgs.Empty);
            Priv.Get<CheckBox>(form, "激活画笔checkBox1").Checked = true;
            Priv.Call(form, "AddLine_Click", Priv.Get<Button>(form, "AddLine"), EventArgs.Empty);
            Priv.Call(form, "Fristbutton_Click", null, EventArgs.Empty);
            return form;
        }

        /// <summary>A left-button drag on pictureBox1, raised through its mouse events.</summary>
        static void Drag(mainForm form, int x0, int y0, int x1, int y1)
        {
            PictureBox box = Priv.Get<PictureBox>(form, "pictureBox1");
            // The protected On* methods are called directly, with one move between press and
            // release, so no real input or focus is needed.
            Priv.Call(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x0, y0, 0));
            Priv.Call(box, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x1, y1, 0));
            Priv.Call(box, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
        }

        [Fact]
        public void ADrawnShapeStaysWithItsSlideWhenPagingAwayAndBack()
        {
            string dir = Priv.TempDir("annot-");
            try
            {
                using (mainForm form = PenOnPictures(dir))
                {
                    string slide = Priv.Get<string>(form, "ShownImage");
                    Drag(form, 50, 60, 150, 90);
                    DShape line = Priv.Get<DShapeList>(form, "drawingList")[0];
                    Assert.IsType<DLine>(line);

                    Priv.Call(form, "Nextbutton_Click", null, EventArgs.Empty);
                    Assert.NotEqual(slide, Priv.Get<string>(form, "ShownImage"));
                    // The next slide starts with an empty drawing list.
                    Assert.Equal(0, Priv.Get<DShapeList>(form, "drawingList").Count);

                    Priv.Call(form, "Prevbutton_Click", null, EventArgs.Empty);
                    Assert.Equal(slide, Priv.Get<string>(form, "ShownImage"));
                    DShapeList back = Priv.Get<DShapeList>(form, "drawingList");
                    Assert.Equal(1, back.Count);
                    // The very object that was drawn comes back, not a copy.
                    Assert.Same(line, back[0]);
                    form.Hide();
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void UndoingANoteRemovesTheNoteAndNotAShape()
        {
            string dir = Priv.TempDir("annot-");
            try
            {
                using (mainForm form = PenOnPictures(dir))
                {
                    Drag(form, 50, 60, 150, 90);
                    // Waits until the axPicShowX1 control is no longer busy before the note is
                    // added.
                    Priv.Pump(() => !Priv.Get<AxPicShowX3XControl1.AxPicShowX3>(form, "axPicShowX1").Busy);
                    Priv.Call(form, "标注toolStripMenuItem10_Click", null, EventArgs.Empty);
                    CusTextBox note = Priv.Get<CusTextBox>(form, "cusTextBox1");
                    PictureBox box = Priv.Get<PictureBox>(form, "pictureBox1");
                    Assert.Contains(note, box.Controls.Cast<Control>());

                    Priv.Call(form, "UndoButton_Click", null, EventArgs.Empty);
                    Assert.DoesNotContain(note, box.Controls.Cast<Control>());
                    Assert.Empty(Priv.Get<ArrayList>(form, "cusTextArray"));
                    // Only the note, the latest action, was undone; the line remains.
                    Assert.Equal(1, Priv.Get<DShapeList>(form, "drawingList").Count);

                    Priv.Call(form, "RedoButton_Click", null, EventArgs.Empty);
                    Assert.Contains(note, box.Controls.Cast<Control>());

                    // Undoing the line also drops the preview of the last drag.
                    Priv.Call(form, "UndoButton_Click", null, EventArgs.Empty);
                    Priv.Call(form, "UndoButton_Click", null, EventArgs.Empty);
                    Assert.Equal(0, Priv.Get<DShapeList>(form, "drawingList").Count);
                    Assert.Equal(Point.Empty, Priv.Get<MousePoint>(form, "newPoint").EndP);
                    form.Hide();
                }
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
