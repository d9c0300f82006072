/*
 * Part of the main form. It restores a slide's saved annotations into the working lists, reads and
 * writes settings in a registry subkey, saves the picture area as a JPEG by copying screen pixels,
 * keeps the recorder's capture rectangle in step with form moves, and restarts background music.
 * Settings pass through LoadSetting and SaveSetting: Deactivate stores TopMost and timer1's state,
 * and Activated reads them back. The file also declares two comparers, the annotation type enum, a
 * typed Region list and the settings accessor.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.Threading;
using System.Collections.Generic;

using System.Configuration;


namespace dalbevex
{
	partial class mainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// BitBlt raster operation that copies source pixels unchanged.
        /// </summary>
        private const int SRCCOPY = 0x00CC0020;

        private void Get标注()
        {
            try
            {
                // Picture numbers start at 1, so zero or a negative value is treated as the first
                // picture.
                if (CurPicture <= 0) CurPicture = 1;
                // A negative entry means no annotations are stored for this picture, so only a
                // repaint is done.
                if (标注管理arrary[CurPicture] < 0) 
                {
                    pictureBox1.Refresh();
                    return;
                }
                标注arrary = new int[14];
                // The entry at the picture's start index is an int[14] header; entries 2 through
                // 13 give the lengths of the twelve segments that follow it in 标注arraryList, in
                // the order read below.
                标注arrary = (int[])标注arraryList[标注管理arrary[CurPicture]];
                // Every read uses the block's start index and is followed by removing that
                // segment, so the next segment always begins at that same index.
                标注arraryList.RemoveAt(标注管理arrary[CurPicture]);

                for (int i = 0; i < 标注arrary[2]; i++)
                {
                    drawImageType.Add((ImageType)标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[2]);

                for (int i = 0; i < 标注arrary[3]; i++)
                {
                    cusTextArrayUnDo.Add(标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[3]);

                for (int i = 0; i < 标注arrary[4]; i++)
                {
                    cusTextArray.Add(标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[4]);
                // Restored text boxes become child controls of the picture box again.
                foreach (Control control in cusTextArray)
                {
                    pictureBox1.Controls.Add(control);
                }

                for (int i = 0; i < 标注arrary[5]; i++)
                {
                    drawingListUndo.Add((DShape)标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[5]);

                for (int i = 0; i < 标注arrary[6]; i++)
                {
                    drawingList.Add((DShape)标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[6]);

                for (int i = 0; i < 标注arrary[7]; i++)
                {
                    regionCollectionUndo.Add((Region)标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[7]);

                for (int i = 0; i < 标注arrary[8]; i++)
                {
                    regionCollection.Add((Region)标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[8]);

                for (int i = 0; i < 标注arrary[9]; i++)
                {
                    pointArrayUndo.Add((Point[])标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[9]);

                for (int i = 0; i < 标注arrary[10]; i++)
                {
                    pointArray.Add((Point[])标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[10]);

                for (int i = 0; i < 标注arrary[11]; i++)
                {
                    regionArrayCollectionUndo.Add((Region[])标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[11]);

                for (int i = 0; i < 标注arrary[12]; i++)
                {
                    regionArrayCollection.Add((Region[])标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[12]);

                for (int i = 0; i < 标注arrary[13]; i++)
                {
                    drawImageTypeUndo.Add((ImageType)标注arraryList[标注管理arrary[CurPicture] + i]);
                }
                标注arraryList.RemoveRange(标注管理arrary[CurPicture], 标注arrary[13]);

                // Later blocks move down by header[1] + 1, the header plus its items. Example: a
                // block at 20 with header[1] = 7 filled 20 to 27, so a block that started at 28
                // now starts at 20.
                for (int i = 0; i < 标注管理arrary.Length; i++)
                {
                    if (标注管理arrary[i] > 标注管理arrary[CurPicture])
                        标注管理arrary[i] = 标注管理arrary[i] - 标注arrary[1] - 1;
                }
                // The block now lives in the working lists, so the picture is marked as having
                // none stored.
                标注管理arrary[CurPicture] = -1;
                pictureBox1.Refresh();

            }
            catch (System.Exception ex)
            {
                // A failure part way through is only shown; segments already moved stay in the
                // working lists.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads a string value from an application subkey under HKEY_LOCAL_MACHINE Software,
        /// creating the subkey if needed. It returns an empty string when the value is absent or
        /// when any step throws, for example when the key cannot be opened for writing.
        /// </summary>
        private string LoadSetting(string name)
        {
            string value = "";
            try
            {
                RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("Software", true);
                RegistryKey appKey = softwareKey.CreateSubKey("新锐幻灯片");
                value = appKey.GetValue(name, "").ToString();
                appKey.Close();
                softwareKey.Close();
            }
            catch (System.Exception)
            {
            }
            return value;
        }
        /// <summary>
        /// Writes the value as a string under the same subkey and returns false instead of throwing
        /// if any step fails.
        /// </summary>
        private bool SaveSetting(string name, string value)
        {
            bool saved = false;
            try
            {
                RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("Software", true);
                RegistryKey appKey = softwareKey.CreateSubKey("新锐幻灯片");
                appKey.SetValue(name, value);
                appKey.Close();
                softwareKey.Close();
                saved = true;
            }
            catch (System.Exception)
            {
            }
            return saved;
        }
        private void mainForm_Deactivate(object sender, System.EventArgs e)
        {
            try
            {
                // The state is saved before timer1 is stopped, so the stored flag tells whether
                // the timer was running when focus was lost.
                SaveSetting("TopMost", Convert.ToString(this.TopMost));
                SaveSetting("timer1.Enabled", Convert.ToString(timer1.Enabled));
                this.timer1.Stop();
            }
            catch
            {
            }
        }

        private void mainForm_Activated(object sender, System.EventArgs e)
        {
            try
            {
                // When nothing is stored, Convert.ToBoolean throws on the empty string and the
                // catch skips the rest, so timer1 and TopMost keep their current values.
                timer1.Enabled = Convert.ToBoolean(LoadSetting("timer1.Enabled"));
                this.TopMost = Convert.ToBoolean(LoadSetting("TopMost"));
            }
            catch
            {
            }
        }

        private void 当前另存为jpg文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The timer state is kept here, apart from the registry value that the Deactivate
            // handler writes while the dialog is open, and it is restored on every exit path.
            bool timerEnabled = timer1.Enabled;
            this.timer1.Stop();
            // The open dialog acts as a save picker: CheckFileExists is turned off so a new name
            // can be typed, and it is set back to true on both paths.
            openFileDialog1.FileName = "";
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "当前页面保存为jpg格式文件";
            openFileDialog1.Filter = "文件(*.jpg)|*.jpg";
            openFileDialog1.CheckFileExists = false;
            this.timer2.Stop();
            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                openFileDialog1.CheckFileExists = true;

                timer1.Enabled = timerEnabled;

                return;
            }
            openFileDialog1.CheckFileExists = true;

            if (System.IO.File.Exists(openFileDialog1.FileName))
            {
                // An existing file is replaced by an empty one, and the stream from File.Create is
                // closed at once so bmp.Save can write the file later.
                System.IO.File.Delete(openFileDialog1.FileName);
            }
            System.IO.File.Create(openFileDialog1.FileName).Close();
            toolStripProgressBar1.Value = 10;
            toolStripProgressBar1.Visible = true;
            this.timer2.Start();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.PicNameStatusLabel2.Text = "保存....";
            // DoEvents and the short sleep let the form repaint before the screen pixels are read.
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
            try
            {
                lock (this)
                {
                    // When minimised, nothing is copied: the file keeps zero length and the status
                    // label still reads as saved.
                    if (!this.WindowState.Equals(FormWindowState.Minimized))
                    {
                        this.Activate();
                        // A DC on DISPLAY covers the whole screen, so the copy takes whatever is
                        // visible at that position, including any window on top.
                        IntPtr displayDC = CreateDC("DISPLAY", null, null, (IntPtr)0);  /* 获取屏幕的设备场景 */

                        Graphics displayGraphics = Graphics.FromHdc(displayDC);

                        Bitmap bmp = new Bitmap(axPicShowX1.Width, axPicShowX1.Height, displayGraphics);

                        Graphics bitmapGraphics = Graphics.FromImage(bmp);

                        IntPtr hdcScrn = displayGraphics.GetHdc();

                        IntPtr hDCBitmap = bitmapGraphics.GetHdc();

                        // Source x is the form's left plus panel1's width, Panel2's left and 4.
                        // Source y is Panel2's top alone when there is no control box and no title
                        // text; otherwise the form's top and 30 are added.
                        if (!this.ControlBox && this.Text.Length == 0)
                        {
                            BitBlt(hDCBitmap, 0, 0, axPicShowX1.Width, axPicShowX1.Height, hdcScrn, splitContainer1.Panel2.Left + 4 + this.Location.X + this.panel1.Width, splitContainer1.Panel2.Top, SRCCOPY);
                        }
                        else
                        {
                            BitBlt(hDCBitmap, 0, 0, axPicShowX1.Width, axPicShowX1.Height, hdcScrn, splitContainer1.Panel2.Left + 4 + this.Location.X + this.panel1.Width, splitContainer1.Panel2.Top + this.Location.Y + 30, SRCCOPY);
                        }
                        // Both HDCs are released before the bitmap is saved and the Graphics
                        // objects are disposed; DeleteDC frees the screen DC made by CreateDC.
                        displayGraphics.ReleaseHdc(hdcScrn);
                        bitmapGraphics.ReleaseHdc(hDCBitmap);
                        bmp.Save(openFileDialog1.FileName, ImageFormat.Jpeg);
                        bitmapGraphics.Dispose();
                        displayGraphics.Dispose();
                        bmp.Dispose();
                        DeleteDC(displayDC);
                    }
                }
                this.PicNameStatusLabel2.Text = "当前页面已保存。";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Activate();
            Application.DoEvents();
            toolStripProgressBar1.Visible = false;
            System.Threading.Thread.Sleep(10);
            this.timer2.Stop();
            Application.DoEvents();
            // Puts timer1 back in the state it had when the handler began.
            timer1.Enabled = timerEnabled;
        }

        private void Capturetimer3_Tick(object sender, System.EventArgs e)
        {
            // Inverts Enabled on each tick, so the capture button alternates for as long as the
            // timer runs.
            this.CapturetoolStripSplitButton1.Enabled = !this.CapturetoolStripSplitButton1.Enabled;
        }

        private void mainForm_Move(object sender, System.EventArgs e)
        {
            try
            {
                if (recorder != null)
                {
                    // isScreen 2 leaves the rectangle alone. 0 sets it at (3,0) with the picture's
                    // size. 1 uses screen coordinates built like the JPEG capture, with offsets 5
                    // and 28 and one pixel less width. Other values and all errors are ignored.
                    switch (recorder.isScreen)
                    {
                        case 2:
                            break;
                        case 0:
                            recorder.setWindow(3, 0, this.axPicShowX1.Width, this.axPicShowX1.Height);
                            break;
                        case 1:
                            recorder.setWindow(this.splitContainer1.Panel2.Left + 5 + this.Location.X + this.panel1.Width, splitContainer1.Panel2.Top + this.Location.Y + 28, this.axPicShowX1.Width - 1, this.axPicShowX1.Height);
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        private void 背景音乐_Click(object sender, System.EventArgs e)
        {
            playlistfrm playlistDialog = new playlistfrm();

            if (playlistDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
            {
                // Any current player is ended and disposed before the settings decide whether a
                // new one is made.
                if (背景音乐play != null)
                {
                    背景音乐play.end();
                    背景音乐play.Dispose();
                }
                this.playFileNameLabel1.Visible = false;
                string setting = LoadSetting("playMode");
                // A playMode of "0", or an empty or "0" playCount, returns here and no new player
                // is created.
                if (setting == "0") return;
                setting = LoadSetting("playCount");
                if (setting.Length == 0 || setting == "0")
                {
                    this.playFileNameLabel1.Visible = false;
                    return;
                }
                // The new player is added to the form, its playFile1 event is wired up, and
                // playNext is called.
                背景音乐play = new Control播放器();
                this.Controls.Add(背景音乐play);
                背景音乐play.playFile1 += new dalbevex.Control播放器.playFile(背景音乐play_playFile1);
                背景音乐play.playNext();
            }
        }

        /// <summary>
        /// Compares two paths, padding the shorter one with zeros right after the four-character
        /// marker "\幻灯片" so the numbers after it compare by value. Example: "...\幻灯片2.jpg" and
        /// "...\幻灯片10.jpg" differ in length by 1, so the first becomes "...\幻灯片02.jpg" and sorts
        /// before 10. Both paths are expected to contain the marker.
        /// </summary>
        public class mySortClass : IComparer
        {
            int IComparer.Compare(Object x, Object y)
            {
                string pathX = (String)x;
                string pathY = (String)y;
                string zeros = "";
                int i;
                for (i = 0; i < pathX.Length - pathY.Length; i++) zeros += "0";
                if (zeros.Length > 0) pathY=pathY.Insert(pathY.IndexOf("\\幻灯片")+4,zeros);
                zeros = "";
                for (i = 0; i < pathY.Length - pathX.Length; i++) zeros += "0";
                if (zeros.Length > 0) pathX=pathX.Insert(pathX.IndexOf("\\幻灯片") + 4, zeros);
                return String.Compare(pathX, pathY);
            }

        }
        /// <summary>
        /// Orders ListView items by their current Index, so sorting with it keeps the existing
        /// order.
        /// </summary>
        private class ListViewIndexComparer : System.Collections.IComparer 
        {
            public int Compare(object x, object y) 
            {
                return (((ListViewItem)x).Index - ((ListViewItem)y).Index);
            }
        }

        #region 批注处理

        /// <summary>
        /// 标注类型枚举
        /// </summary>
        public enum ImageType
        {
            Empty = 0, Point, Line,
            Rectangle, FillRectangle,
            Circle, FillCircle,
            Ellipse, FillEllipse,
            /// <summary>
            /// cusText is an alias of Text and shares its value, so CircleAt is Text + 1.
            /// </summary>
            Path, Eraser, Text, cusText = Text, CircleAt,
            Polygon, 
            Curve,
            ClosedCurve,
            Beziers,
            Set,
            Pick
        };
        #endregion
    }



    /// <summary>
    /// A typed list of Region objects on CollectionBase; the indexer casts stored entries back to
    /// Region.
    /// </summary>
    public class NewRegion : System.Collections.CollectionBase
    {
        public void Add(Region newRegion)
        {
            List.Add(newRegion);
        }
        public void Remove(Region oldRegion)
        {
            List.Remove(oldRegion);
        }
        public void RemoveAt(int i)
        {
            List.RemoveAt(i);
        }
        public Region this[int regionIndex]
        {
            get { return ((Region)List[regionIndex]); }
            set { List[regionIndex] = value; }
        }
    }
}

namespace dalbevex.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// One synchronized, thread-safe settings wrapper, created once and returned by Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
