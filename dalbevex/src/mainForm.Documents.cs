/*
 * Handles the form's document side: opening rtf, doc, txt and slide files, turning them into
 * pictures, stepping back through them, plus startup and closing work. startOpen and button2_Click
 * empty the temp folder and route each file by extension: .doc goes to DoctoRtf, whose loadRTFfile
 * event reaches doc_loadRTFfile; .ppt, .pot and .pptx go to ppt2jpg, whose addPPT event hands a
 * folder of gif slides to ppt_addPPT; any other file goes straight to prtf.loadFile, which reports
 * integer end points back through addArray. sourceType then tells LoadPrevImage how to read
 * Pictures: as end points to render ("file") or as picInfo records ("image"). CurPicture is shared
 * by all of them and normally sits one past the item on screen. timer1 drives automatic advance
 * through timer1_Tick.
 */
namespace dalbevex
{
    using AxPicShowX3XControl1;
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Management;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    internal partial class mainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the item before the current one. Because CurPicture points one past the item on
        /// screen, file mode decrements twice, renders, then increments once. For example, while
        /// item 3 is shown CurPicture is 4; it drops to 2, item 2 is rendered, and it ends at 3.
        /// Any exception escaping the body stops timer1, so automatic play halts instead of failing
        /// again on every tick.
        /// </summary>
        private void LoadPrevImage()
        {
            try
            {
                Graphics graphics;
                SizeF ef;
                int intStyle;
                FontStyle regular;
                string source = this.sourceType;
                // A null sourceType means nothing has been loaded yet, so neither branch runs.
                if (source != null)
                {
                    if (!(source == "image"))
                    {
                        if (source == "file")
                        {
                            this.CurPicture--;
                            this.CurPicture--;
                            // At the first page the index clamps to 0, so page 0 is simply
                            // rendered again.
                            if (this.CurPicture < 0)
                            {
                                this.CurPicture = 0;
                            }
                            // The bundled readme and help documents always pass true as the last
                            // argument to getPrevPic; any other document passes the current
                            // logined flag.
                            if ((this.RtfFileName == (System.Windows.Forms.Application.StartupPath + @"\readme.rtf")) || (this.RtfFileName == (System.Windows.Forms.Application.StartupPath + @"\help.rtf")))
                            {
                                // The render area is Panel2 minus 6 pixels in width and minus
                                // twice the frame width from numericUpDown1 in each direction. For
                                // example, an 806x600 panel with a frame of 10 gives a 780x580
                                // rectangle. getPrevPic returns a file path, which becomes
                                // LoadedImage.
                                this.LoadedImage = this.prtf.getPrevPic(new Rectangle(0, 0, (int) (((this.splitContainer1.Panel2.Width - 6) - this.numericUpDown1.Value) - this.numericUpDown1.Value), (int) ((this.splitContainer1.Panel2.Height - this.numericUpDown1.Value) - this.numericUpDown1.Value)), (int) this.Pictures[this.CurPicture], true);
                            }
                            else
                            {
                                this.LoadedImage = this.prtf.getPrevPic(new Rectangle(0, 0, (int) (((this.splitContainer1.Panel2.Width - 6) - this.numericUpDown1.Value) - this.numericUpDown1.Value), (int) ((this.splitContainer1.Panel2.Height - this.numericUpDown1.Value) - this.numericUpDown1.Value)), (int) this.Pictures[this.CurPicture], this.logined);
                            }
                            // If the rendered file does not exist, the control keeps showing its
                            // previous picture, but CurPicture is still incremented below.
                            if (File.Exists(this.LoadedImage))
                            {
                                this.axPicShowX1.LoadPictureFile(this.LoadedImage);
                            }
                            this.CurPicture++;
                        }
                    }
                    else
                    {
                        // In image mode one decrement normally reaches the previous entry. If that
                        // entry is already the loaded file, CurPicture was pointing at the shown
                        // item, so a second step back is taken. Both steps clamp at 0.
                        this.CurPicture--;
                        if (this.CurPicture <= -1)
                        {
                            this.CurPicture = 0;
                        }
                        if (this.LoadedImage == ((picInfo) this.Pictures[this.CurPicture]).fn)
                        {
                            this.CurPicture--;
                            if (this.CurPicture <= -1)
                            {
                                this.CurPicture = 0;
                            }
                        }
                        // The list view selection follows CurPicture. The empty catch only
                        // swallows failures to scroll the selection into view.
                        this.listView1.SelectedItems.Clear();
                        this.listView1.Items[this.CurPicture].Selected = true;
                        try
                        {
                            this.listView1.EnsureVisible(this.listView1.SelectedIndices[0]);
                        }
                        catch
                        {
                        }
                        this.PicInfo = (picInfo) this.Pictures[this.CurPicture];
                        this.LoadedImage = this.PicInfo.fn;
                        // ShownImage keeps the original path from PictureFiles. tempCopy uses it
                        // to build names for derived copies, while LoadedImage may already point
                        // at such a copy.
                        this.ShownImage = (string) this.PictureFiles[this.CurPicture];
                        // When the user is not logged in, a red caption is stamped onto the
                        // picture. A file already under the temp folder is not stamped again.
                        if ((!this.logined && (this.LoadedImage.IndexOf(System.Windows.Forms.Application.StartupPath + @"\temp\") == -1)))
                        {
                            try
                            {
                                Bitmap image = new Bitmap(this.LoadedImage);
                                // The caption uses a 12-point regular font with underline added.
                                intStyle = 12;
                                regular = FontStyle.Regular;
                                regular |= FontStyle.Underline;
                                // image.Width / axPicShowX1.Width is integer division, so this
                                // branch runs only when the image is at least twice as wide as the
                                // control. For example, 1500/800 gives 1 and the image is stamped
                                // in place, while 1600/800 gives 2 and it is redrawn. Every gif
                                // takes this branch regardless of size.
                                if (((image.Width / this.axPicShowX1.Width) > 1.5) || (Path.GetExtension(this.LoadedImage).ToLower() == ".gif"))
                                {
                                    Bitmap bitmap = null;
                                    // A gif is copied at its own size onto a new 32-bit bitmap,
                                    // because Graphics.FromImage cannot draw on indexed-colour
                                    // images. A wide image is instead scaled down to the control's
                                    // size.
                                    if (Path.GetExtension(this.LoadedImage).ToLower() == ".gif")
                                    {
                                        bitmap = new Bitmap(image.Width, image.Height);
                                    }
                                    else
                                    {
                                        bitmap = new Bitmap(this.axPicShowX1.Width, this.axPicShowX1.Height);
                                    }
                                    graphics = Graphics.FromImage(bitmap);
                                    graphics.Clear(Color.White);
                                    graphics.DrawImage(image, new Rectangle(0, 0, bitmap.Width, bitmap.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                                    // The caption is centred: x = (width − text width − 5) / 2 and
                                    // y = (height − text height − 10) / 2. For example, on an
                                    // 800x600 bitmap with 300x16 text it starts at (247.5, 287).
                                    ef = graphics.MeasureString("alrovio www.slideshow-studio.example", new Font("宋体", (float) intStyle, regular));
                                    graphics.DrawString("alrovio www.slideshow-studio.example", new Font("宋体", (float) intStyle, regular), new System.Drawing.SolidBrush(Color.Red), new RectangleF((((float) (bitmap.Width - ef.Width)) - 5f) / 2f, (((float) (bitmap.Height - ef.Height)) - 10f) / 2f, ef.Width, 100f));
                                    // The stamped copy of the shown picture is saved as JPEG under
                                    // temp. Its Pictures entry is replaced, so later visits load
                                    // the copy.
                                    this.LoadedImage = this.tempCopy(this.ShownImage, ".jpeg");
                                    // The source bitmap is released once it has been drawn, before
                                    // the stamped bitmap is written out.
                                    image.Dispose();
                                    bitmap.Save(this.LoadedImage, ImageFormat.Jpeg);
                                    this.Pictures[this.CurPicture] = new picInfo(this.LoadedImage, bitmap.Size);
                                    graphics.Dispose();
                                    bitmap.Dispose();
                                }
                                else
                                {
                                    // Here the stamp is drawn directly onto the loaded bitmap at
                                    // full size and then saved as a JPEG copy. Any failure in
                                    // either branch is swallowed, and display goes on with
                                    // whatever LoadedImage holds at that point.
                                    graphics = Graphics.FromImage(image);
                                    ef = graphics.MeasureString("alrovio www.slideshow-studio.example", new Font("宋体", (float) intStyle, regular));
                                    graphics.DrawString("alrovio www.slideshow-studio.example", new Font("宋体", (float) intStyle, regular), new System.Drawing.SolidBrush(Color.Red), new RectangleF((((float) (image.Width - ef.Width)) - 5f) / 2f, (((float) (image.Height - ef.Height)) - 10f) / 2f, ef.Width, 100f));
                                    this.LoadedImage = this.tempCopy(this.ShownImage, ".jpeg");
                                    image.Save(this.LoadedImage, ImageFormat.Jpeg);
                                    this.Pictures[this.CurPicture] = new picInfo(this.LoadedImage, image.Size);
                                    graphics.Dispose();
                                    image.Dispose();
                                }
                            }
                            catch
                            {
                            }
                        }
                        // Only bmp, jpg and jpeg files are passed to the control as they are. Any
                        // other format is re-saved as a bmp copy under temp, and its Pictures
                        // entry is pointed at that copy so later visits skip the conversion.
                        string extension = Path.GetExtension(this.LoadedImage).ToLower();
                        if ((extension == null) || (((extension != ".bmp") && (extension != ".jpg")) && (extension != ".jpeg")))
                        {
                            try
                            {
                                using (Bitmap picture = new Bitmap(this.LoadedImage))
                                {
                                    this.LoadedImage = this.tempCopy(this.ShownImage, ".bmp");
                                    picture.Save(this.LoadedImage, ImageFormat.Bmp);
                                    this.Pictures[this.CurPicture] = new picInfo(this.LoadedImage, picture.Size);
                                }
                            }
                            catch
                            {
                            }
                        }
                        // PicInfo is read again because either step above may have replaced this
                        // Pictures entry.
                        this.PicInfo = (picInfo) this.Pictures[this.CurPicture];
                        this.axPicShowX1.LoadPictureFile(this.LoadedImage);
                        this.axPicShowX1.Stretch = this.PlacecheckBox2.Checked;
                        this.axPicShowX1.Proportional = this.PlacecheckBox3.Checked;
                        // When neither Stretch nor Proportional is chosen, an oversized picture is
                        // fitted automatically. Stretch is turned on, and Proportional is turned
                        // on only if the two aspect ratios differ by more than 1.5 times. For
                        // example, a 2000x500 picture in an 800x600 control gives 1,200,000 >
                        // 600,000, so it keeps its ratio. A 1000x700 picture gives 600,000 against
                        // 840,000 and 560,000 against 900,000, so it is stretched to fill.
                        if (!this.PlacecheckBox2.Checked && !this.PlacecheckBox3.Checked)
                        {
                            if ((this.PicInfo.Width > this.axPicShowX1.Width) || (this.PicInfo.Height > this.axPicShowX1.Height))
                            {
                                this.axPicShowX1.Stretch = true;
                                if (((this.PicInfo.Width * this.axPicShowX1.Height) > ((this.axPicShowX1.Width * this.PicInfo.Height) * 1.5)) || ((this.axPicShowX1.Width * this.PicInfo.Height) > ((this.PicInfo.Width * this.axPicShowX1.Height) * 1.5)))
                                {
                                    this.axPicShowX1.Proportional = true;
                                }
                                else
                                {
                                    this.axPicShowX1.Proportional = false;
                                }
                            }
                        }
                        // Restores the one-past-the-shown-item position that the next forward or
                        // backward step expects.
                        this.CurPicture++;
                    }
                }
            }
            catch
            {
                this.timer1.Stop();
            }
        }

        /// <summary>
        /// Event handler for prtf.addArray, which collects the end points behind each rendered
        /// page. It sets CurPicture to i. An index of 0 resets the list to this single value.
        /// Otherwise the list is cut back to i entries and the value appended, so it ends with i +
        /// 1 entries. For example, with Count 5 and i = 2, RemoveRange(2, 3) leaves 2 entries and
        /// the Add makes 3. When i is Count − 1 or more, the value is only appended.
        /// </summary>
        private void addArray(int i, int endPoint)
        {
            this.CurPicture = i;
            if (i == 0)
            {
                this.Pictures.Clear();
                this.Pictures.Add(endPoint);
            }
            else
            {
                // A user who is not logged in and reaches the second page of the bundled readme or
                // help document is switched to the other one. From readme the 帮助ToolStripMenuItem
                // click handler is invoked; from help, readme.rtf is opened.
                if ((((i == 1) && !this.logined) && (this.Pictures.Count > 1)) && (this.RtfFileName.IndexOf(System.Windows.Forms.Application.StartupPath + @"\readme.rtf") > -1))
                {
                    this.Pictures.Clear();
                    this.帮助ToolStripMenuItem_Click(this, null);
                }
                else if ((((i == 1) && !this.logined) && (this.Pictures.Count > 1)) && (this.RtfFileName.IndexOf(System.Windows.Forms.Application.StartupPath + @"\help.rtf") > -1))
                {
                    this.Pictures.Clear();
                    this.startOpen(System.Windows.Forms.Application.StartupPath + @"\readme.rtf");
                }
                else if (i < (this.Pictures.Count - 1))
                {
                    this.Pictures.RemoveRange(i, this.Pictures.Count - i);
                    this.Pictures.Add(endPoint);
                }
                else
                {
                    this.Pictures.Add(endPoint);
                }
            }
        }

        private void setPicStyle()
        {
            if (this.StyleradioButton1.Checked)
            {
                // NextDouble returns a value below 1, so the random style lies between 1 and
                // StyleCount inclusive.
                double fraction = 0.0;
                Random random = new Random();
                fraction = random.NextDouble();
                // NextDouble is below 1, so the style ranges from 1 up to StyleCount.
                this.axPicShowX1.Style = (byte) ((int) (fraction * this.StyleCount) + 1);
            }
            if (this.StyleradioButton2.Checked)
            {
                // In sequential mode the style moves up by one and wraps to 1 after StyleCount.
                // For example, with StyleCount 20, style 20 becomes 1 and style 7 becomes 8.
                byte previousStyle = this.axPicShowX1.Style;
                this.axPicShowX1.Style = (byte) (previousStyle + 1);
                if (previousStyle == this.StyleCount)
                {
                    this.axPicShowX1.Style = 1;
                }
            }
            // The combo box index is 0-based while styles are 1-based. Changing the index also
            // fires StylecomboBox_SelectedIndexChanged, which writes the same style back and
            // updates the label.
            this.StylecomboBox.SelectedIndex = this.axPicShowX1.Style - 1;
        }
        /// <summary>
        /// Prepares the form in a fixed order. It resets markers, adds each style name from the
        /// picture control, opens the help document, and reads saved settings through getIni. It
        /// then applies the placement checkboxes, hooks up list drag and drop, and finally starts
        /// background music if enabled.
        /// </summary>
        private void mainForm_Load(object sender, System.EventArgs e)
        {
            int slot;
            // Every slot of 标注管理arrary is set to -1, the same reset button2_Click performs before
            // opening a new document.
            for (slot = 0; slot < this.标注管理arrary.Length; slot++)
            {
                this.标注管理arrary[slot] = -1;
            }
            this.timer1.Stop();
            this.保存ToolStripMenuItem.Enabled = false;
            this.Text += " V2.0.1";
            this.tabControl1.Enabled = false;
            this.timer1.Interval = 1000;
            this.Refresh();
            System.Windows.Forms.Application.DoEvents();
            this.axPicShowX1.setkey("YOUR_PICSHOW_LICENSE_KEY");
            this.axPicShowX1.FrameWidth = (int) this.numericUpDown1.Value;
            this.openFileDialog1.FileName = "";
            this.Pictures = new ArrayList();
            this.PictureFiles = new ArrayList();
            this.Opacity = 0.4;
            byte style = 1;
            // Each style is selected on the control in turn so its StyleName can be read into the
            // combo box. Opacity rises as a progress cue from 0.4 towards 0.9, reached at the last
            // style (1/2 + 0.4), and is then set to fully opaque.
            while (style <= this.StyleCount)
            {
                this.axPicShowX1.Style = style;
                this.StylecomboBox.Items.Add(this.axPicShowX1.StyleName);
                this.Opacity = ((((double) style) / ((double) this.StyleCount)) / 2.0) + 0.4;
                System.Windows.Forms.Application.DoEvents();
                style = (byte) (style + 1);
            }
            this.Opacity = 1.0;
            this.StylecomboBox.SelectedIndex = 0;
            this.axPicShowX1.Stretch = false;
            this.axPicShowX1.Proportional = true;
            this.axPicShowX1.Execute();
            this.Refresh();
            System.Windows.Forms.Application.DoEvents();
            // getIni runs after the help document is opened. The placement checkbox states are
            // copied to the control right after it, so saved settings take effect.
            this.startOpen(System.Windows.Forms.Application.StartupPath + @"\help.rtf");
            this.getIni();
            this.Stylelabel.Text = "[#" + (this.StylecomboBox.SelectedIndex + 1).ToString() + "]";
            this.axPicShowX1.Proportional = this.PlacecheckBox3.Checked;
            this.axPicShowX1.Center = this.PlacecheckBox1.Checked;
            this.axPicShowX1.Stretch = this.PlacecheckBox2.Checked;
            // trackBar1 holds seconds, and the timer interval is in milliseconds, so a value of 3
            // gives 3000.
            this.timer1.Interval = this.trackBar1.Value * 1000;
            this.winSize = base.Size;
            this.winLocate = base.Location;
            this.newType = ImageType.Path;
            this.Cursor = Cursors.Default;
            System.Windows.Forms.Application.DoEvents();
            // Drag and drop reordering of the list and the index-based sorter are only installed
            // when visual themes are available.
            if (System.Windows.Forms.OSFeature.Feature.IsPresent(System.Windows.Forms.OSFeature.Themes))
            {
                this.listView1.ListViewItemSorter = new ListViewIndexComparer();
                this.listView1.AllowDrop = true;
                this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.myListView_ItemDrag);
                this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.myListView_DragEnter);
                this.listView1.DragOver += new System.Windows.Forms.DragEventHandler(this.myListView_DragOver);
                this.listView1.DragLeave += new System.EventHandler(this.myListView_DragLeave);
                this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.myListView_DragDrop);
            }
            this.tabControl1.Enabled = true;
            this.Refresh();
            this.BGStylecomboBox.SelectedIndexChanged+=new EventHandler(BGStylecomboBox_SelectedIndexChanged);

            //开启背景音乐
            string playCountString = LoadSetting("playCount");
            // An empty or "0" playCount setting hides the music label and ends Load without
            // creating a player.
            if (playCountString.Length == 0 || playCountString == "0")
            {
                playFileNameLabel1.Visible = false;
                return;
            }
            // The player is added to the form's Controls. Its playFile1 event reports the name of
            // each file played, which the label shows, and playNext starts playback.
            背景音乐play = new Control播放器();
            this.Controls.Add(背景音乐play);
            背景音乐play.playFile1 += new Control播放器.playFile(背景音乐play_playFile1);
            背景音乐play.playNext();
        }


        void 背景音乐play_playFile1(string s)
        {
            playFileNameLabel1.Visible = true;
            playFileNameLabel1.Text = s;
        }

        private void mainForm_ActivatedNextPic(object sender, System.EventArgs e)
        {
            this.showNextPic(-1);
        }

        /// <summary>
        /// Opens one document by path; it is used at startup for help.rtf and by addArray to switch
        /// between the bundled documents. The temp folder is wiped and recreated first, so copies
        /// made by LoadPrevImage for the previous document disappear. The .doc and slide branches
        /// return early. That skips the tail that hides the progress bar and disables the last-page
        /// controls, so the conversion callbacks finish that work instead.
        /// </summary>
        private void startOpen(string fileName)
        {
            try
            {
                this.添加图片button.Enabled = false;
                this.groupBox6.Visible = false;
                this.RtfFileName = fileName;
                this.timer1.Stop();

                //进度条
                this.timer1.Interval *= 10;
                this.toolStripProgressBar1.Value = 10;
                this.toolStripProgressBar1.Visible = true;
                this.timer2.Start();

                this.PicNameStatusLabel2.Text = "正在读入..." + Path.GetFileName(fileName);
                this.Refresh();
                System.Windows.Forms.Application.DoEvents();
                // Deleting the folder can fail if a file in it is still open. That failure is
                // ignored, and CreateDirectory does nothing if the folder is still there.
                if (Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\temp"))
                {
                    try
                    {
                        Directory.Delete(System.Windows.Forms.Application.StartupPath + @"\temp", true);
                    }
                    catch
                    {
                    }
                }
                Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + @"\temp");
                // The addArray subscription is made only when prtf is first created, so repeated
                // opens do not add duplicate handlers.
                if (this.prtf == null)
                {
                    this.prtf = new rtfToPicClass(System.Windows.Forms.Application.StartupPath);
                    this.prtf.addArray += new AddArray(this.addArray);
                }
                this.prtf.clear();
                string extension = Path.GetExtension(fileName).ToLower();
                if (extension != null)
                {
                    ppt2jpg ppt;
                    DoctoRtf rtf;
                    if (!(extension == ".doc"))
                    {
                        if ((extension == ".ppt") || (extension == ".pot") || (extension == ".pptx"))
                        {
                            ppt = new ppt2jpg(System.Windows.Forms.Application.StartupPath);
                            ppt.addPPT += new AddPPT(this.ppt_addPPT);
                            ppt.loadFile(fileName);
                            return;
                        }
                    }
                    else
                    {
                        this.RtfFileName = fileName;
                        this.PicNameStatusLabel2.Text = "准备读入..." + Path.GetFileName(fileName);
                        this.Refresh();
                        System.Windows.Forms.Application.DoEvents();
                        object objDoc = fileName;
                        // The Word file is converted to a file with ".rtf" appended to its name.
                        // Loading that result is left to doc_loadRTFfile.
                        object objToRtf = fileName + ".rtf";
                        rtf = new DoctoRtf(this, objDoc, objToRtf);
                        rtf.loadRTFfile += new LoadRTFfile(this.doc_loadRTFfile);
                        rtf.doConvert();
                        return;
                    }
                }
                this.RtfFileName = fileName;
                // A failed load shows a message, but the navigation buttons are still enabled and
                // the timer restarted afterwards.
                if (!this.prtf.loadFile(fileName))
                {
                    MessageBox.Show("读入文件" + fileName + "失败!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                //进度条
                this.toolStripProgressBar1.Visible = false;
                this.timer2.Start();

                this.CurPicture = 0;
                this.Nextbutton.Enabled = true;
                this.toolStripSplitButton2.Enabled = true;
                this.Prevbutton.Enabled = true;
                this.Fristbutton.Enabled = true;
                this.sourceType = "file";
                // CurPicture is reset to 0 both before and after the direct timer1_Tick call, so
                // timed play starts again from index 0 whatever the tick changed.
                this.timer1.Interval = 1000;
                this.PicNameStatusLabel2.Text = "读入完毕。";
                this.timer1_Tick(null, null);
                this.CurPicture = 0;
                this.timer1.Interval = this.trackBar1.Value * 1000;
                this.timer1.Start();
            }
            catch
            {
                this.Nextbutton.Enabled = false;
                this.toolStripSplitButton2.Enabled = false;
            }
            // The last-page controls are enabled only by ppt_addPPT; on this path they always end
            // disabled.
            this.Lastbutton.Enabled = false;
            最后一页ToolStripMenuItem.Enabled = false;
            最后一页ToolStripMenuItem1.Enabled = false;

            this.timer2.Stop();
            this.toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// Returns 0 when the registration value under HKLM\Software\alrovio matches a hash of the
        /// stored CPU and disk strings. It returns 1 when no start date exists yet and records one,
        /// 2 while the recorded start date lies within the last 30 days, and 3 after showing a
        /// message when the start record does not check out or the period has passed. The registry
        /// keys are opened writable, and values are created when missing.
        /// </summary>
        private int hasID()
        {
            HardwareInfo info = new HardwareInfo();
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software", true);
            Microsoft.Win32.RegistryKey key2 = key.CreateSubKey("alrovio");
            Padstr str = new Padstr();
            string hardDiskID = info.GetCpuID();
            string left = (string) key2.GetValue("cpuID", "");
            string nullstring = (string) key.GetValue("tormetec_slide1", "tormetec_slide1");
            // A stored CPU string is kept only if it still contains the current CPU id and the
            // suffix saved in tormetec_slide1. Otherwise both are rebuilt from the current
            // millisecond count. The disk string below follows the same rule using
            // tormetec_slide2.
            if ((left.IndexOf(hardDiskID) == -1) || (left.IndexOf(nullstring) == -1))
            {
                nullstring = DateTime.Now.Millisecond.ToString().Trim();
                left = hardDiskID + nullstring.Trim();
                key.SetValue("tormetec_slide1", nullstring.Trim());
                key2.SetValue("cpuID", left);
            }
            hardDiskID = info.GetHardDiskID() + "TX";
            left = (string) key2.GetValue("diskID", "");
            nullstring = (string) key.GetValue("tormetec_slide2", "tormetec_slide2");
            if ((left.IndexOf(hardDiskID) == -1) || (left.IndexOf(nullstring) == -1))
            {
                nullstring = DateTime.Now.Millisecond.ToString().Trim();
                left = hardDiskID + nullstring.Trim();
                key.SetValue("tormetec_slide2", nullstring.Trim());
                key2.SetValue("diskID", left);
            }
            // Padstr.MD5Encrypt combines the two stored strings, and the result must equal the
            // value stored as 新锐幻灯片ID for a 0 result.
            hardDiskID = str.MD5Encrypt((string) key2.GetValue("cpuID", ""), (string) key2.GetValue("diskID", ""));
            if (hardDiskID == ((string) key2.GetValue("新锐幻灯片ID", "")))
            {
                return 0;
            }
            string str2 = "V2.0.1";
            hardDiskID = (string) key2.GetValue("start", "");
            if (hardDiskID == "")
            {
                key2.SetValue("start", DateTime.Now.ToString("yyyy年MM月dd日"));
                hardDiskID = str.MD5Encrypt(DateTime.Now.ToString("yyyy年MM月dd日"), str2);
                key2.SetValue("startID", hardDiskID);
                return 1;
            }
            // hardDiskID now holds the stored start date. Its hash with the version string must
            // equal startID; otherwise the start record is treated as invalid.
            if (str.MD5Encrypt(hardDiskID, str2).CompareTo((string) key2.GetValue("startID", "")) != 0)
            {
                MessageBox.Show("欢迎您试用本软件！\n\n 本软件免费试用30天，如果30天后仍未注册，部分功能将受到限制。\n\n 请不要破解。", " 提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 3;
            }
            // The dates are compared as strings. Because year, month and day are fixed-width and
            // zero-padded, string order matches date order. The start date must be later than 30
            // days ago and no later than today.
            if ((hardDiskID.CompareTo(DateTime.Now.AddDays(-30.0).ToString("yyyy年MM月dd日")) > 0) && (hardDiskID.CompareTo(DateTime.Now.ToString("yyyy年MM月dd日")) <= 0))
            {
                return 2;
            }
            MessageBox.Show("欢迎您试用本软件！\n\n本软件免费试用30天，试用期30天已过，部分功能已受到限制。 ", " 提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return 3;
        }

        /// <summary>
        /// Lets the user pick one document and loads it in the same way as startOpen. Before
        /// loading it also clears annotation state and the list view and, for a logged-in user,
        /// checks registration again. Multiselect is off, so the loop over FileNames runs once; as
        /// in startOpen, the .doc and slide branches return early and leave cleanup to their
        /// callbacks.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The interval is enlarged while the dialog is open and restored from trackBar1 if
                // the dialog is cancelled.
                this.timer1.Interval = this.trackBar1.Value * 5000;
                this.openFileDialog1.Title = "选择一个文档文件";
                this.添加图片button.Enabled = false;
                this.openFileDialog1.FileName = "";
                this.openFileDialog1.Filter = "文档 (*.rtf,*.doc,*.txt,*.ppt,*.pot)|*.rtf;*.doc;*.txt;*.ppt;*.pot|PowerPoint文件(*.ppt,*.pot)|*.ppt;*.pot|rtf 文件 (*.rtf)|*.rtf|Word 文件(*.doc)|*.doc";
                this.openFileDialog1.Multiselect = false;
                if (this.openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    this.timer1.Interval = this.trackBar1.Value * 1000;
                    return;
                }
                System.GC.Collect();
                for (int i = 0; i < this.标注管理arrary.Length; i++)
                {
                    this.标注管理arrary[i] = -1;
                }
                this.标注arraryList.Clear();
                this.标注arrary = new int[14];
                this.clearAllShap();
                this.listView1.Items.Clear();

                this.groupBox6.Visible = false;

                //进度条
                this.toolStripProgressBar1.Value = 10;
                this.toolStripProgressBar1.Visible = true;
                this.timer2.Start();

                Application.DoEvents();

                // A logged-in user stays logged in only if hasID returns 0; a logged-out user is
                // not checked here.
                if (this.logined)
                {
                    this.logined = this.hasID() == 0;
                }
                this.timer1.Interval *= 100;
                this.timer1.Stop();
                this.PicNameStatusLabel2.Text = "开始读入..." + Path.GetFileName(this.openFileDialog1.FileName);
                this.Refresh();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.Application.DoEvents();
                this.CurPicture = 0;
                this.保存ToolStripMenuItem.Enabled = false;
                if (Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\temp"))
                {
                    try
                    {
                        Directory.Delete(System.Windows.Forms.Application.StartupPath + @"\temp", true);
                    }
                    catch
                    {
                    }
                }
                Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + @"\temp");
                // When prtf is created here, no addArray handler is attached; the handler exists
                // only if startOpen created prtf first, as mainForm_Load does.
                if (this.prtf == null)
                {
                    this.prtf = new rtfToPicClass(System.Windows.Forms.Application.StartupPath);
                }

                this.prtf.clear();
                foreach (string file in this.openFileDialog1.FileNames)
                {
                    this.最近文档();
                    string extension = Path.GetExtension(file).ToLower();
                    if (extension != null)
                    {
                        if (!(extension == ".doc"))
                        {
                            if (((extension == ".ppt") || (extension == ".pot")) || (extension == ".pptx"))
                            {
                                ppt2jpg ppt = new ppt2jpg(System.Windows.Forms.Application.StartupPath);
                                ppt.addPPT += new AddPPT(this.ppt_addPPT);
                                ppt.loadFile(file);
                                return;
                            }
                        }
                        else
                        {
                            string objToRtf;
                            this.RtfFileName = file;
                            this.PicNameStatusLabel2.Text = "准备读入..." + Path.GetFileName(file);
                            this.Refresh();
                            System.Windows.Forms.Application.DoEvents();
                            // The dialog's FileName equals file here because only one file can be
                            // selected.
                            object objDoc = this.openFileDialog1.FileName;
                            objToRtf = this.openFileDialog1.FileName + ".rtf";
                            DoctoRtf rtf = new DoctoRtf(this, objDoc, objToRtf);
                            rtf.loadRTFfile += new LoadRTFfile(this.doc_loadRTFfile);
                            rtf.doConvert();
                            return;
                        }
                    }
                    this.RtfFileName = file;
                    if (!this.prtf.loadFile(file))
                    {
                        MessageBox.Show("读入文件" + file + "失败!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    
                    //进度条
                    this.toolStripProgressBar1.Visible = false;
                    this.timer2.Start();

                }
                this.CurPicture = 0;
                this.PicNameStatusLabel2.Text = "读入结束。";
                this.Refresh();
                this.Nextbutton.Enabled = true;
                this.toolStripSplitButton2.Enabled = true;
                this.Fristbutton.Enabled = true;
                this.Prevbutton.Enabled = true;
                this.sourceType = "file";
                this.toolStripProgressBar1.Visible = false;
                this.timer2.Stop();
                // The first page is shown immediately through timer1_Tick before timed play
                // resumes at the trackBar1 interval.
                this.timer1_Tick(null, null);
                this.timer1.Interval = this.trackBar1.Value * 1000;
                this.timer1.Start();
            }
            catch
            {
                this.Fristbutton.Enabled = false;
                this.Prevbutton.Enabled = false;
                this.Nextbutton.Enabled = false;
                this.toolStripSplitButton2.Enabled = false;
            }
            // Only paths that do not return early reach this point; the early returns leave the
            // wait cursor on until ppt_addPPT or doc_loadRTFfile restores it.
            this.Cursor = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.DoEvents();
            this.最后一页ToolStripMenuItem.Enabled = false;
            this.最后一页ToolStripMenuItem1.Enabled = false;
            this.Lastbutton.Enabled = false;
        }
        /// <summary>
        /// Event handler for ppt2jpg.addPPT, given the folder of exported slide gifs. It rebuilds
        /// the picture lists from every gif under that folder, ordered by mySortClass, and switches
        /// to image mode. For each file it adds a list item and a PictureFiles entry and calls
        /// picReSize. Nothing else refills Pictures in this method, so whether Pictures ends
        /// non-empty depends on picReSize.
        /// </summary>
        private void ppt_addPPT(string pptPath)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();
            this.Refresh();
            System.Windows.Forms.Application.DoEvents();
            this.timer1.Interval *= 10;
            this.Pictures.Clear();
            this.timer1.Stop();
            this.CurPicture = 0;
            this.Pictures.Clear();
            this.PictureFiles.Clear();
            string[] files = Directory.GetFiles(pptPath, "*.gif", SearchOption.AllDirectories);
            IComparer comparer = new mySortClass();
            Array.Sort(files, comparer);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                try
                {
                    // The form is locked while each file is added. An exception for one file is
                    // swallowed, and the loop goes on with the next.
                    System.Threading.Monitor.Enter(this);
                    try
                    {
                        this.PicNameStatusLabel2.Text = "正在读入..." + Path.GetFileName(file);
                        System.Windows.Forms.Application.DoEvents();
                        ListViewItem item = new ListViewItem(Path.GetFileName(file));
                        this.listView1.Items.Add(item);
                        this.PictureFiles.Add(file);
                        this.picReSize(file);
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(this);
                    }
                }
                catch
                {
                }
                System.Windows.Forms.Application.DoEvents();
                this.Refresh();
            }
            // The renderer's state is cleared because the slides are now shown from image files
            // rather than from a rendered document.
            if (this.prtf != null)
            {
                this.prtf.clear();
            }
            this.sourceType = "image";
            this.timer1.Interval = this.trackBar1.Value * 1000;
            this.timer1_Tick(null, null);
            this.timer1.Start();
            // With at least one picture, every navigation control is enabled, the last-page ones
            // included; otherwise all of them are disabled.
            if (this.Pictures.Count >= 1)
            {
                this.添加图片button.Enabled = true;
                this.Nextbutton.Enabled = true;
                this.toolStripSplitButton2.Enabled = true;
                this.Fristbutton.Enabled = true;
                this.Lastbutton.Enabled = true;
                this.Prevbutton.Enabled = true;
                最后一页ToolStripMenuItem.Enabled = true;
                最后一页ToolStripMenuItem1.Enabled = true;
            }
            else
            {
                this.添加图片button.Enabled = false;
                this.Nextbutton.Enabled = false;
                this.toolStripSplitButton2.Enabled = false;
                this.Fristbutton.Enabled = false;
                this.Lastbutton.Enabled = false;
                this.Prevbutton.Enabled = false;
                最后一页ToolStripMenuItem.Enabled = false;
                最后一页ToolStripMenuItem1.Enabled = false;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.DoEvents();

            //进度条
            this.toolStripProgressBar1.Visible = false;
            this.timer2.Stop();

            // groupBox6 is hidden by both open paths and shown again only once slides are loaded
            // as images.
            this.groupBox6.Visible = true;
        }

        /// <summary>
        /// Event handler for DoctoRtf.loadRTFfile; target is the converted file's path. It retries
        /// prtf.loadFile once a second until it returns true. There is no retry limit, so while
        /// loading keeps failing or throwing, the loop keeps sleeping. Unlike the other open paths,
        /// it does not call timer1_Tick directly, so the first page appears on the first timer
        /// tick.
        /// </summary>
        private void doc_loadRTFfile(object target)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();
            bool loaded = false;
            while (!loaded)
            {
                try
                {
                    Thread.Sleep(1000);
                    loaded = this.prtf.loadFile(target.ToString());
                }
                catch
                {
                    loaded = false;
                }
            }
            this.CurPicture = 0;
            this.Nextbutton.Enabled = true;
            this.toolStripSplitButton2.Enabled = true;
            Thread.Sleep(500);
            this.Fristbutton.Enabled = true;
            this.Prevbutton.Enabled = true;
            this.Lastbutton.Enabled = false;
            最后一页ToolStripMenuItem.Enabled = false;
            最后一页ToolStripMenuItem1.Enabled = false;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.DoEvents();
            this.sourceType = "file";
            this.timer1.Interval = this.trackBar1.Value * 1000;
            this.timer1.Start();

            //进度条
            this.toolStripProgressBar1.Visible = false;
            this.timer2.Stop();

        }

        /// <summary>
        /// In automatic timing mode the first close request is cancelled: appExit is set, the
        /// interval drops to one second and the control box is hidden. Only a later close goes
        /// through. That early return also skips the folder cleanup below.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.autoTimeRadioButton1.Checked)
            {
                if (!this.appExit)
                {
                    this.appExit = true;
                    this.timer1.Interval = 1000;
                    this.ControlBox = false;
                    e.Cancel = true;
                    return;
                }
                e.Cancel = false;
            }
            // The slide export folder and the picture temp folder are deleted on exit. Errors such
            // as files still open are ignored.
            if (Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\pptTemp"))
            {
                try
                {
                    Directory.Delete(System.Windows.Forms.Application.StartupPath + @"\pptTemp", true);
                }
                catch
                {
                }
            }
            if (Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\temp"))
            {
                try
                {
                    Directory.Delete(System.Windows.Forms.Application.StartupPath + @"\temp", true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// ImageIndex records the panel state: 1 means the control panel is shown and a click
        /// collapses it, 0 means collapsed and a click restores it. The state is saved as "1" for
        /// collapsed and "0" for shown. Any other index changes nothing.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            switch (this.button3.ImageIndex)
            {
                case 1:
                    this.splitContainer1.Panel1Collapsed = true;
                    this.button3.ImageIndex = 0;
                    this.button3.Cursor = Cursors.PanEast;
                    this.ini1.IniWriteValue("布局", "控制面板", "1");
                    this.axPicShowX1.Center = this.PlacecheckBox1.Checked;
                    break;

                case 0:
                    this.splitContainer1.Panel1Collapsed = false;
                    this.button3.ImageIndex = 1;
                    this.button3.Cursor = Cursors.PanWest;
                    this.ini1.IniWriteValue("布局", "控制面板", "0");
                    break;
            }
            this.splitContainer1.Panel2.Focus();
        }

        /// <summary>
        /// Style numbers are the combo index plus one, so index 0 selects style 1, shown as "[#1]".
        /// </summary>
        private void StylecomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Stylelabel.Text = "[#" + (this.StylecomboBox.SelectedIndex + 1).ToString() + "]";
            this.axPicShowX1.Style = (byte) (this.StylecomboBox.SelectedIndex + 1);
        }

        /// <summary>
        /// The centring choice is saved as "1" or "0" and applied to the control at once.
        /// </summary>
        private void PlacecheckBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.PlacecheckBox1.Checked)
            {
                this.ini1.IniWriteValue("布局.位置", "窗口中央", "1");
            }
            else
            {
                this.ini1.IniWriteValue("布局.位置", "窗口中央", "0");
            }
            this.axPicShowX1.Center = this.PlacecheckBox1.Checked;
        }

        /// <summary>
        /// The stretch choice is saved as "1" or "0" and applied at once. LoadPrevImage reapplies
        /// it for each picture and may override it for oversized ones.
        /// </summary>
        private void PlacecheckBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.PlacecheckBox2.Checked)
            {
                this.ini1.IniWriteValue("布局.位置", "拉伸", "1");
            }
            else
            {
                this.ini1.IniWriteValue("布局.位置", "拉伸", "0");
            }
            this.axPicShowX1.Stretch = this.PlacecheckBox2.Checked;
        }

        /// <summary>
        /// The proportional choice is saved and applied the same way, and LoadPrevImage also
        /// reapplies it for each picture.
        /// </summary>
        private void PlacecheckBox3_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.PlacecheckBox3.Checked)
            {
                this.ini1.IniWriteValue("布局.位置", "按比例缩放", "1");
            }
            else
            {
                this.ini1.IniWriteValue("布局.位置", "按比例缩放", "0");
            }
            this.axPicShowX1.Proportional = this.PlacecheckBox3.Checked;
        }

        private void BGStylecomboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The frame width is applied and saved. LoadPrevImage also subtracts it twice from each
        /// dimension of the area it renders into.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
        {
            this.axPicShowX1.SetFrameWidth((int) this.numericUpDown1.Value);
            this.ini1.IniWriteValue("布局", "边框宽度", this.numericUpDown1.Value.ToString());
        }

        /// <summary>
        /// Whenever the container resizes, the left panel is kept at no more than 160 pixels wide.
        /// Errors from setting SplitterDistance are ignored, so the panel still repaints.
        /// </summary>
        private void splitContainer1_Resize(object sender, System.EventArgs e)
        {
            try
            {
                if (this.splitContainer1.Panel1.Width > 160)
                {
                    this.splitContainer1.SplitterDistance = 160;
                }
            }
            catch
            {
            }
            this.splitContainer1.Panel1.Refresh();
        }

        private void splitContainer1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            this.splitContainer1.Panel1.Refresh();
        }

        /// <summary>
        /// The dialog opens with the current frame colour. A chosen colour is saved as its signed
        /// ARGB integer written as text.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            this.colorDialog1.Color = this.axPicShowX1.FrameColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.axPicShowX1.FrameColor = this.colorDialog1.Color;
                this.ini1.IniWriteValue("布局", "边框颜色", this.colorDialog1.Color.ToArgb().ToString());
            }
        }


    }
}
