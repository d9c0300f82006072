/*
 * Keeps the slideshow's settings, navigation, full-screen mode and drawing overlay in step with
 * the playback control axPicShowX1 and the INI store ini1. Most handlers change a control property
 * and write the new value back to ini1 at once, so the INI file always holds the latest choice.
 * Navigation goes through showNextPic/showPrevPic, driven by timer1 in automatic mode. Drawing
 * works through a snapshot: screenCopy grabs the on-screen pixels of axPicShowX1 into Myplay.bmp,
 * and pictureBox1 shows that file on top, where the mouse handlers record shapes. The
 * pictureBox1IsTop flag, shared by OnStop and the checkbox handler, tracks whether that overlay is
 * currently in front.
 */
using System;
using System.IO;
using System.Management;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace dalbevex
{
    internal partial class mainForm : Form
    {
        #region button4_Click
        /// <summary>
        /// Lets the user pick one image file as the playback background. The dialog is reset on
        /// each call (single select, empty name, fixed title and filter) because openFileDialog1
        /// may be shared with other commands. Any failure, such as a file GDI+ cannot decode, is
        /// shown in a message box instead of being thrown.
        /// </summary>
        void button4_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog1.Multiselect = false;
                openFileDialog1.FileName = "";
                openFileDialog1.Title = "选择一个背景图片文件";
                openFileDialog1.Filter = "图片文件|*.jpeg;*.jpg;*.gif;*.bmp;|jpeg文件(*.jpeg;*.jpg)|*.jpeg;*.jpg|bmp文件(*.bmp)|*.bmp|gif文件(*.gif)|*.gif";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    axPicShowX1.BgPicture = Image.FromFile(openFileDialog1.FileName.ToString());
                    // The path is saved only after Image.FromFile has succeeded, so a file that
                    // fails to load never reaches the INI store.
                    ini1.IniWriteValue("布局", "背景图片文件", openFileDialog1.FileName.ToString());
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region BGStylecomboBox_SelectedIndexChanged
        /// <summary>
        /// Maps the combo index to a background mode and stores the index as text under the 布局
        /// section. Index 0 gives bmNone, 1 bmTiled, 2 bmStretched and 3 bmCentered. Any other
        /// index, including -1 when nothing is selected, falls through the switch and changes
        /// nothing. Exceptions are ignored.
        /// </summary>
        private void BGStylecomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try 
	        {
        		switch (BGStylecomboBox.SelectedIndex)
                {
                    // OverDraw is true only in the bmNone case. Every mode that paints a
                    // background image switches it off.
                    case 0:
                        axPicShowX1.BgMode = PicShowX3XControl1.TxBackgroundMode.bmNone;
                        axPicShowX1.OverDraw = true;
                        ini1.IniWriteValue("布局", "背景显示方式", "0");
                        break;
                    case 1:
                        axPicShowX1.OverDraw = false;
                        axPicShowX1.BgMode = PicShowX3XControl1.TxBackgroundMode.bmTiled;
                        ini1.IniWriteValue("布局", "背景显示方式", "1");
                        break;
                    case 2:
                        axPicShowX1.OverDraw = false;
                        axPicShowX1.BgMode = PicShowX3XControl1.TxBackgroundMode.bmStretched;
                        ini1.IniWriteValue("布局", "背景显示方式", "2");
                        break;
                    case 3:
                        axPicShowX1.OverDraw = false;
                        axPicShowX1.BgMode = PicShowX3XControl1.TxBackgroundMode.bmCentered;
                        ini1.IniWriteValue("布局", "背景显示方式", "3");
                        break;
                }
            }
	        catch (Exception)
	        {
	        }
        }
        #endregion
        #region trackBar1_Scroll
        /// <summary>
        /// The track bar value is in seconds and the timer works in milliseconds. For example, a
        /// value of 5 is stored as "5", sets Interval to 5000 and shows "[5秒]".
        /// </summary>
        void trackBar1_Scroll(object sender, EventArgs e)
        {
            ini1.IniWriteValue("效果", "时间间隔", trackBar1.Value.ToString());
            timer1.Interval = trackBar1.Value*1000;
            timelabel.Text = "[" + trackBar1.Value.ToString() + "秒]";
        }
		#endregion
        #region axPicShowX1_OnDblClick
        /// <summary>
        /// The timer is stopped before the manual advance, so a tick cannot fire during
        /// showNextPic. It is restarted only in automatic mode. Focus returns to button3
        /// afterwards.
        /// </summary>
        void axPicShowX1_OnDblClick(object sender, EventArgs e)
        {
            timer1.Stop();
            
            showNextPic(-1);
            if (autoTimeRadioButton1.Checked)
            {
                timer1.Start();
            }
            button3.Focus();
        }
		#endregion
        #region timeRadioButton1_CheckedChanged
        /// <summary>
        /// Handles the automatic-play radio button. When it becomes checked, it records mode "1"
        /// and starts timer1.
        /// </summary>
        void timeRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (autoTimeRadioButton1.Checked)
            {
                ini1.IniWriteValue("效果", "播放方式", "1");
                timer1.Start();
            }
            // The interval track bar is usable only in automatic mode. The menu item mirrors the
            // manual radio button, so it stays correct whichever button raised the event.
            trackBar1.Enabled = autoTimeRadioButton1.Checked;
			this.手动ToolStripMenuItem.Checked= this.manualTimeRadioButton2.Checked;
			
        }
		 #endregion
        #region timeRadioButton2_CheckedChanged
        /// <summary>
        /// The manual counterpart: it records mode "2" and stops timer1, so only the buttons or a
        /// double-click advance the show.
        /// </summary>
        void timeRadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (manualTimeRadioButton2.Checked)
            {
                ini1.IniWriteValue("效果", "播放方式", "2");
                timer1.Stop();
            }
			this.手动ToolStripMenuItem.Checked= this.manualTimeRadioButton2.Checked;
        }
		#endregion
        #region Nextbutton_Click 下一图片
        /// <summary>
        /// Does nothing while sourceType is empty, meaning nothing is loaded. Unlike
        /// Prevbutton_Click, it restarts the timer in automatic mode afterwards.
        /// </summary>
        void Nextbutton_Click(object sender, EventArgs e)
        {
            if (sourceType == "") return;
            // Interval is scaled up tenfold only for the duration of showNextPic and divided back
            // afterwards. For example, 3000 becomes 30000 and then 3000 again. Integer division
            // restores the exact value because it was just multiplied.
            timer1.Interval *= 10;
            showNextPic(-1);
            timer1.Interval /= 10;
            if (autoTimeRadioButton1.Checked)
            {
                timer1.Start();
            }
        }
		#endregion
        #region axPicShowX1_OnStop
        /// <summary>
        /// Runs when the control finishes showing a picture. Under the form lock it decides whether
        /// to exit, whether the timer keeps running, and whether the drawing overlay must be
        /// rebuilt over the new picture.
        /// </summary>
        void axPicShowX1_OnStop(object sender, EventArgs e)
        {
            lock (this)
            {
                GC.Collect();
                // Application.Exit only posts the shutdown, so the rest of this method still runs
                // once appExit is set.
                if (appExit)
                {
                    Application.Exit();
                }
                if (autoTimeRadioButton1.Checked)
                {
                    timer1.Start();
                }
                else
                {
                    timer1.Stop();
                }
                // The overlay is rebuilt when drawing is switched on, or when shapes are still
                // recorded in drawImageType even with drawing off.
                if (激活画笔checkBox1.Checked == true || drawImageType.Count >0)
                {
                    System.Threading.Thread.Sleep(1);
                    if (this.pictureBox1 != null)
                    {
                        try
                        {
                            // The old snapshot must be disposed before screenCopy overwrites
                            // Myplay.bmp, because an image from Image.FromFile keeps its file
                            // locked. If there is no image, Dispose throws and the catch skips the
                            // size reset and Refresh.
                            this.pictureBox1.Image.Dispose();
                            this.pictureBox1.Image = null;
                            this.pictureBox1.Size = new Size(0, 0);
                            Refresh();
                        }
                        catch { }
                    }



                    // The overlay is laid exactly over axPicShowX1 and docked to fill, with no
                    // image yet. That way the capture shows the control itself and not the stale
                    // overlay.
                    this.pictureBox1.BackColor = Color.Transparent;
                    this.pictureBox1.Location = axPicShowX1.Location;
                    this.pictureBox1.Size = axPicShowX1.Size;
                    this.pictureBox1.Dock = DockStyle.Fill;
                    this.pictureBox1.Image = null;
                    System.Threading.Thread.Sleep(5);
                    System.Threading.Thread.Sleep(5);
                    // screenCopy writes Myplay.bmp, which is loaded straight back. If the window
                    // is minimised, screenCopy writes nothing and the previously saved file, if
                    // any, is loaded instead.
                    screenCopy();
                    this.pictureBox1.Image = Image.FromFile(Application.StartupPath + "\\Myplay.bmp");
                    this.ColorBox.Enabled = true;
                    this.pictureBox1.BringToFront();
                    this.pictureBox1IsTop = true;
                }
                else
                {
                    this.pictureBox1IsTop = false;
                }
            }
            button3.Focus();
        }
		#endregion
        #region button7_Click 背景颜色
        /// <summary>
        /// Opens the colour dialog pre-set to the control's current background colour. A confirmed
        /// choice is applied and stored as its ARGB integer in decimal text; for example, opaque
        /// white is stored as "-1". The form is refreshed whether or not the dialog was confirmed.
        /// </summary>
        void button7_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = axPicShowX1.Color;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                axPicShowX1.Color = colorDialog1.Color;
                ini1.IniWriteValue("布局", "背景颜色", colorDialog1.Color.ToArgb().ToString());
            }
            Refresh();

        }
		#endregion
        #region Prevbutton_Click 上一图片
        /// <summary>
        /// Steps back one picture with the same tenfold Interval scaling as Nextbutton_Click. It
        /// never restarts the timer.
        /// </summary>
        void Prevbutton_Click(object sender, EventArgs e)
        {
            if (sourceType == "") return;
            timer1.Interval *= 10;
            showPrevPic();//上一图片
            timer1.Interval /= 10;
        }
		#endregion
        #region Fristbutton_Click 第一个图片
        /// <summary>
        /// Save标注 and clearAllShap run before the empty-source check, so annotations are saved and
        /// shapes cleared even when nothing is loaded.
        /// </summary>
        void Fristbutton_Click(object sender, EventArgs e)
        {
            Save标注();
            clearAllShap();
            if (sourceType == "") return;
            // CurPicture is set to 1 before stepping back with showPrevPic, so the jump lands on
            // whatever showPrevPic treats as the picture before index 1.
            CurPicture = 1;
            timer1.Interval *= 10;
            showPrevPic();//上一图片
            timer1.Interval /= 10;
        }
        #endregion
        #region Lastbutton_Click 跳到图片最后
        /// <summary>
        /// Not available for the "file" source type or with no source. For example, with 10
        /// pictures CurPicture becomes 9 before showNextPic(-1) advances from there.
        /// </summary>
        void Lastbutton_Click(object sender, EventArgs e)
        {
            if (sourceType == "file") return;
            if (sourceType == "") return;
            CurPicture = Pictures.Count - 1;
            timer1.Interval *= 10;
            showNextPic(-1);//下一图片
            timer1.Interval /= 10;
        }
        #endregion
        #region mainForm_FormClosed
        /// <summary>
        /// Shuts playback down under the form lock, then deletes the temp folders and exits. Errors
        /// in the first stage are ignored so that cleanup still runs.
        /// </summary>
        void mainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (this)
            {
                try
                {
                   
                    // Switching to manual and stopping timer1 first keeps a tick from starting a
                    // new transition while the control is being stopped.
                    autoTimeRadioButton1.Checked = false;
                    manualTimeRadioButton2.Checked = true;
                    timer1.Stop();
                    axPicShowX1.Stop();
                    // Stop is repeated until the control reports it is idle. Sleep, Refresh and
                    // DoEvents let the control process its messages between attempts.
                    while (axPicShowX1.Busy)
                    {
                        System.Threading.Thread.Sleep(5);
                        axPicShowX1.Stop();
                        Refresh();
                        Application.DoEvents();
                    }
                    if (null != prtf)
                    {
                        prtf.clear();
                    }
                    
                    // The control is cleared and the field set to null only after it is idle.
                    // Anything that uses axPicShowX1 after this point would fail with a null
                    // reference.
                    axPicShowX1.Clear();
                    axPicShowX1 = null;
                    prtf = null;
                    GC.Collect();
                    timer1.Stop();
                }
                catch { }
                // The pptTemp and temp folders under the startup path are deleted recursively. If
                // a file is still in use the delete fails quietly and the folder stays.
                if (Directory.Exists(Application.StartupPath + "\\pptTemp"))
                {
                    try
                    {
                        System.IO.Directory.Delete(Application.StartupPath + "\\pptTemp", true);
                    }
                    catch { }
                }

                if (System.IO.Directory.Exists(Application.StartupPath + "\\temp"))
                {
                    try
                    {
                        System.IO.Directory.Delete(Application.StartupPath + "\\temp", true);
                    }
                    catch { }
                }

                Application.Exit();
            }
        }
        #endregion
        #region 注册ToolStripMenuItem_Click
        /// <summary>
        /// Shows the registration form modally. Control returns here only after it closes.
        /// </summary>
        void 注册ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Frm注册 frm = new Frm注册();
            frm.ShowDialog();
        }
        #endregion 
        #region 关闭ToolStripMenuItem_Click
        void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region 全屏ToolStripMenuItem_Click
        /// <summary>
        /// Reads the menu item's Checked state to choose between entering and leaving full screen,
        /// under the form lock.
        /// </summary>
        void 全屏ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lock (this)
            {
                if (全屏ToolStripMenuItem.Checked == true)
                {
                    //设置窗体最大化
                    this.winLocate = this.Location;
                    // winLocate and winSize are saved here and read back by the else branch.
                    // Leaving full screen relies on an earlier entry having saved them.
                    this.winSize = this.Size;
                    this.splitContainer1.Panel1Collapsed = true;
                    this.button3.ImageIndex = 0;
                    this.statusStrip1.Visible = false;
                    //隐藏标题栏相关
                    this.ControlBox = false;
                    this.Text = "";
                    this.WindowState = FormWindowState.Maximized;
                    button3.Cursor = System.Windows.Forms.Cursors.PanEast;
                }
                else
                {
                    // Restores the side panel, status bar, control box and fixed title text, then
                    // puts back the saved size and location. WindowState is set to Normal first so
                    // that Size and Location take effect.
                    this.splitContainer1.Panel1Collapsed = false;
                    this.button3.ImageIndex = 1;
                    this.statusStrip1.Visible = true;
                    //显示标题栏
                    this.ControlBox = true;
                    this.Text = "新锐幻灯片 V2.0.1" ;
                    this.WindowState = FormWindowState.Normal;
                    this.Size = winSize;
                    this.Location = winLocate;
                    button3.Cursor = System.Windows.Forms.Cursors.PanWest;
                }
            }
        }

        #endregion
        #region 帮助ToolStripMenuItem_Click
        /// <summary>
        /// Resets all annotation state before opening the help document. Every 标注管理arrary entry
        /// becomes -1, the annotation list and the 14-element array are replaced (the array starts
        /// as zeros), and drawn shapes are cleared.
        /// </summary>
        void 帮助ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.标注管理arrary.Length; i++)
            {
                this.标注管理arrary[i] = -1;
            }
            this.标注arraryList = new System.Collections.ArrayList();
            this.标注arrary = new int[14];
            this.clearAllShap();
            this.添加图片button.Enabled = false;
            // RtfFileName is set before startOpen, and the help file is opened from the
            // application's startup folder.
            RtfFileName = "help.rtf";
            startOpen(Application.StartupPath + "\\help.rtf");
        }
        #endregion
        #region screenCopy
        /// <summary>
        /// Copies the pixels currently shown over axPicShowX1 from the screen into a bitmap of the
        /// same size, and saves it as Myplay.bmp in the startup folder. Every failure is swallowed,
        /// so callers cannot tell whether the file was refreshed.
        /// </summary>
        unsafe private void screenCopy()
        {
            try
            {
                // A minimised window has nothing on screen to copy, so no file is written in that
                // case.
                if (WindowState != FormWindowState.Minimized)
                {
                    // The form is activated first so that its own pixels, not another window's,
                    // occupy the screen area being copied.
                    this.Activate();
                    // The DISPLAY device context covers the whole screen, so the source
                    // coordinates below are screen coordinates built from the form's location.
                    IntPtr screenDC = CreateDC("DISPLAY", null, null, (IntPtr)(0));
                    Graphics screenGraphics = Graphics.FromHdc(screenDC);
                    Bitmap curBmp = new Bitmap(axPicShowX1.Width,
                                            axPicShowX1.Height, screenGraphics);

                    Graphics bmpGraphics = Graphics.FromImage(curBmp);
                    IntPtr screenHdc = screenGraphics.GetHdc();
                    IntPtr bmpHdc = bmpGraphics.GetHdc();
                    // This is the full-screen case set by the full-screen menu handler. The source
                    // x is Panel2.Left + 4 + Location.X + panel1.Width; for example, 200 + 4 + 100
                    // + 50 = 354. The source y is Panel2.Top alone.
                    if (ControlBox == false & this.Text == "")
                    {
                        // SRCCOPY is the GDI raster operation for a straight pixel copy.
                        BitBlt(bmpHdc, 0, 0, axPicShowX1.Width,
                                    axPicShowX1.Height, screenHdc, splitContainer1.Panel2.Left + 4 + this.Location.X + panel1.Width, splitContainer1.Panel2.Top, SRCCOPY);
                    }
                    else
                    {
                        // In windowed mode, the source y adds the form's Location.Y plus 30 to
                        // Panel2.Top; for example, Panel2.Top 25 at Location.Y 80 gives 135.
                        BitBlt(bmpHdc, 0, 0, axPicShowX1.Width,
                                    axPicShowX1.Height, screenHdc, splitContainer1.Panel2.Left + 4 + this.Location.X + panel1.Width, splitContainer1.Panel2.Top + this.Location.Y + 30, SRCCOPY);
                    }
                    // Both device contexts are released before curBmp.Save. A Graphics object
                    // whose HDC is held cannot be used, and the bitmap cannot be saved while it is
                    // locked.
                    screenGraphics.ReleaseHdc(screenHdc);
                    bmpGraphics.ReleaseHdc(bmpHdc);

                    curBmp.Save(Application.StartupPath + "\\Myplay.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                    bmpGraphics.Dispose();
                    screenGraphics.Dispose();
                    curBmp.Dispose();
                    DeleteDC(screenDC);
                }
            }
            catch { }
        }
        #endregion
        #region 激活画笔checkBox1_CheckedChanged
        /// <summary>
        /// Switches the drawing overlay on or off and keeps the menu item, the INI flag, the tool
        /// controls and newType in step with the checkbox.
        /// </summary>
        private void 激活画笔checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.激活画笔ToolStripMenuItem.Checked = this.激活画笔checkBox1.Checked;
            // Unchecking always records "0" and resets the tool to Text, even when recorded shapes
            // keep the overlay up.
            if (!this.激活画笔checkBox1.Checked)
            {
                ini1.IniWriteValue("效果", "激活画笔", "0");
                newType = ImageType.Text;
            }
            // The overlay is removed only when drawing is off and drawImageType is empty.
            // Otherwise the else branch runs, including the case of unchecked with shapes
            // remaining; there the INI value is overwritten with "1" and the tool group is
            // disabled.
            if (!this.激活画笔checkBox1.Checked & drawImageType.Count < 1)
            {
                this.pictureBox1.Dock = DockStyle.None;

                // The snapshot image is disposed to release its lock on Myplay.bmp. It is then
                // cleared and the overlay sent behind the playback control.
                if (this.pictureBox1.Image != null)
                {
                    try
                    {
                        this.pictureBox1.Image.Dispose();
                        this.pictureBox1.Size = new Size(0, 0);
                    }
                    catch { }
                }
                this.pictureBox1.SendToBack();
                this.axPicShowX1.BringToFront();
                this.pictureBox1.Image = null;

                this.Refresh();
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
  
                // The colour box, tool group and line-width controls are disabled together, and
                // pictureBox1IsTop is cleared so the next activation rebuilds the snapshot.
                ColorBox.Enabled = false;
                grpTool.Enabled = false;
                lineWidthUpDown.Enabled = false;
                label2.Enabled = false;
                System.Threading.Thread.Sleep(1);
                pictureBox1IsTop = false;

            }
            else
            {
                ini1.IniWriteValue("效果", "激活画笔", "1");
                if (this.激活画笔checkBox1.Checked)
                {

                    // The active tool is found by its red ForeColor, which the Add*_Click handlers
                    // set. A red control whose name is not listed here, such as AddCircle,
                    // AddPoint or AddPolygon, leaves newType unchanged.
                    foreach (Control c in this.grpTool.Controls)
                    {
                        if (c.ForeColor == Color.Red)
                        {
                            switch (c.Name)
                            {
                                case "AddFillCircle":
                                    newType = ImageType.FillCircle;
                                    break;
                                case "AddFilledEllipse":
                                    newType = ImageType.FillEllipse;
                                    break;
                                case "AddFilledRectangle":
                                    newType = ImageType.FillRectangle;
                                    break;
                                case "AddHollowEllipse":
                                    newType = ImageType.Ellipse;
                                    break;
                                case "AddHollowRectangle":
                                    newType = ImageType.Rectangle;
                                    break;
                                case "AddLine":
                                    newType = ImageType.Line;
                                    break;
                                case "AddPath":
                                    newType = ImageType.Path;
                                    break;
                            }
                        }
                    }
                    grpTool.Enabled = true;
                }
                else
                {
                    grpTool.Enabled = false;
                }
                // While a transition is running the overlay is not built. OnStop builds it when
                // the transition ends, because the checkbox is checked by then.
                if (axPicShowX1.Busy) return;
                // Drawing forces manual mode, so the timer cannot change the picture under the
                // annotations.
                manualTimeRadioButton2.Checked = true;
                // The snapshot is taken only when the overlay is not already on top, so a visible
                // overlay with its drawings is not replaced.
                if (this.pictureBox1IsTop == false)
                {
                    this.pictureBox1.Dock = DockStyle.None;
                    if (this.pictureBox1 != null)
                    {
                        this.pictureBox1.Size = new Size(0, 0);
                    }
                    this.pictureBox1.SendToBack();
                    try
                    {
                        if (this.pictureBox1 != null)
                        {
                            this.pictureBox1.Size = new Size(0, 0);
                            this.pictureBox1.Image.Dispose();
                            this.pictureBox1.Image = null;
                            Refresh();
                        }
                    }
                    catch { }

                    ColorBox.Enabled = true;
                    lineWidthUpDown.Enabled = true;
                    label2.Enabled = true;
                    this.pictureBox1.BackColor = Color.Transparent;
                    this.pictureBox1.Location = axPicShowX1.Location;
                    this.pictureBox1.Size = axPicShowX1.Size;
                    this.pictureBox1.Dock = DockStyle.Fill;
                    this.pictureBox1.Image = null;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5);
                    Refresh();
                    screenCopy();
                    // Myplay.bmp is the file screenCopy has just written. Loading it keeps the
                    // file locked until the image is disposed on the next rebuild or teardown.
                    this.pictureBox1.Image = Image.FromFile(Application.StartupPath + "\\Myplay.bmp");
                }
                this.pictureBox1.BringToFront();
                this.pictureBox1IsTop = true;
            }
        }
        #endregion
        #region Black_Click
        /// <summary>
        /// Each swatch handler sets both btnColor, which shows the current colour, and newColor,
        /// which new shapes are drawn with, from the swatch's own BackColor.
        /// </summary>
        void Black_Click(object sender, EventArgs e)
        {
            btnColor.BackColor = Black.BackColor;
            newColor = Black.BackColor;
        }
        #endregion
        #region blue_Click
        void blue_Click(object sender, EventArgs e)
        {
            btnColor.BackColor = blue.BackColor;
            newColor = blue.BackColor;
        }
        #endregion
        #region White_Click
        void White_Click(object sender, EventArgs e)
        {
            btnColor.BackColor = White.BackColor;
            newColor = White.BackColor;
        }
        #endregion
        #region Yellow_Click
        void Yellow_Click(object sender, EventArgs e)
        {
            btnColor.BackColor = Yellow.BackColor;
            newColor = Yellow.BackColor;
        }
        #endregion
        #region Red_Click
        void Red_Click(object sender, EventArgs e)
        {
            btnColor.BackColor = Red.BackColor;
            newColor = Red.BackColor;
        }
        #endregion
        #region LawnGreen_Click
        void LawnGreen_Click(object sender, EventArgs e)
        {
            btnColor.BackColor = LawnGreen.BackColor;
            newColor = LawnGreen.BackColor;
        }
        #endregion
        #region Magenta_Click
        void Magenta_Click(object sender, EventArgs e)
        {
            btnColor.BackColor = Magenta.BackColor;
            newColor = Magenta.BackColor;
        }
        #endregion
        #region Cyan_Click
        void Cyan_Click(object sender, EventArgs e)
        {
            btnColor.BackColor = Cyan.BackColor;
            newColor = Cyan.BackColor;
        }
        #endregion
        #region MoreColor_Click
        /// <summary>
        /// colorDialog1 is shared with button7_Click and is not pre-set here, so it opens on the
        /// last colour chosen in either place. Cancel leaves newColor unchanged.
        /// </summary>
        void MoreColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                newColor = colorDialog1.Color;
                btnColor.BackColor = colorDialog1.Color;
            }
        }
        #endregion
        #region AddCircle_Click
        /// <summary>
        /// Each tool handler sets newType and resets newPoint to the origin. It then paints every
        /// sibling in the tool group white and the clicked control red; the red ForeColor is what
        /// the checkbox handler reads back to restore the tool.
        /// </summary>
        void AddCircle_Click(object sender, EventArgs e)
        {
            newType = ImageType.Circle;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddFillCircle_Click
        /// <summary>
        /// Same pattern as AddCircle_Click, for the filled circle tool.
        /// </summary>
        void AddFillCircle_Click(object sender, EventArgs e)
        {
            newPoint = new MousePoint(0, 0);
            newType = ImageType.FillCircle;
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddFilledEllipse_Click
        /// <summary>
        /// Same pattern, for the filled ellipse tool.
        /// </summary>
        void AddFilledEllipse_Click(object sender, EventArgs e)
        {
            newType = ImageType.FillEllipse;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddFilledRectangle_Click
        /// <summary>
        /// Same pattern, for the filled rectangle tool.
        /// </summary>
        void AddFilledRectangle_Click(object sender, EventArgs e)
        {
            newType = ImageType.FillRectangle;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddHollowEllipse_Click
        /// <summary>
        /// Same pattern, for the hollow ellipse tool.
        /// </summary>
        void AddHollowEllipse_Click(object sender, EventArgs e)
        {
            newType = ImageType.Ellipse;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddHollowRectangle_Click
        /// <summary>
        /// Same pattern, for the hollow rectangle tool.
        /// </summary>
        void AddHollowRectangle_Click(object sender, EventArgs e)
        {
            newType = ImageType.Rectangle;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddLine_Click
        /// <summary>
        /// Same pattern, for the line tool.
        /// </summary>
        void AddLine_Click(object sender, EventArgs e)
        {
            newType = ImageType.Line;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddPath_Click
        /// <summary>
        /// Same pattern, for the freehand path tool, whose strokes are gathered in mousePath by the
        /// mouse handlers.
        /// </summary>
        void AddPath_Click(object sender, EventArgs e)
        {
            newType = ImageType.Path;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddPoint_Click
        /// <summary>
        /// Same pattern, for the point tool.
        /// </summary>
        void AddPoint_Click(object sender, EventArgs e)
        {
            newType = ImageType.Point;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region AddPolygon_Click
        /// <summary>
        /// Same pattern, for the polygon tool, whose vertices are gathered one per click in
        /// Drawing_MouseDown.
        /// </summary>
        void AddPolygon_Click(object sender, EventArgs e)
        {
            newType = ImageType.Polygon;
            newPoint = new MousePoint(0, 0);
            foreach (Control c in ((Control)sender).Parent.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Red;
            ((Control)sender).ForeColor = Color.Red;
        }
        #endregion
        #region Drawing_MouseEnter
        /// <summary>
        /// Shows a crosshair over the drawing surface for every tool except Eraser and Pick, which
        /// keep the default cursor.
        /// </summary>
        void Drawing_MouseEnter(object sender, EventArgs e)
        {
            if (newType != ImageType.Eraser && newType != ImageType.Pick)
            {
                this.Cursor = Cursors.Cross;

            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region Drawing_MouseLeave
        void Drawing_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region Drawing_MouseDown
        /// <summary>
        /// Records the press position as the start of newPoint for any mouse button, but only a
        /// left press starts or extends a shape.
        /// </summary>
        void Drawing_MouseDown(object sender, MouseEventArgs e)
        {
            newPoint = new MousePoint(e.X, e.Y);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                switch (newType)
                {
                    case ImageType.Eraser:
                        break;
                    // A freehand path starts with a zero-length segment at the press point, which
                    // gives later segments a start to connect to.
                    case ImageType.Path:
                        mousePath = new GraphicsPath();
                        mousePath.AddLine(e.X, e.Y, e.X, e.Y);
                        break;
                    // These tools take no action on mouse down.
                    case ImageType.CircleAt:
                    case ImageType.Beziers:
                    case ImageType.Set:
                        return;
                    // Polygon, Curve and ClosedCurve add one vertex per click to pointCollection.
                    // Each also adds a one-point DPoint with the current colour and width to
                    // tempPoint, so the vertex is drawn at once on the invalidated overlay.
                    case ImageType.Polygon:
                        pointCollection.Add(newPoint.StartP);
                        System.Drawing.Point[] polygonVertex = { newPoint.StartP };
                        tempPoint.Add(new DPoint(polygonVertex, newColor, lineWidth));
                        pictureBox1.Invalidate();
                        break;
                    case ImageType.Curve:
                        pointCollection.Add(newPoint.StartP);
                        System.Drawing.Point[] curveVertex = { newPoint.StartP };
                        tempPoint.Add(new DPoint(curveVertex, newColor, lineWidth));
                        pictureBox1.Invalidate();
                        break;
                    case ImageType.ClosedCurve:
                        pointCollection.Add(newPoint.StartP);
                        System.Drawing.Point[] closedCurveVertex = { newPoint.StartP };
                        tempPoint.Add(new DPoint(closedCurveVertex, newColor, lineWidth));
                        pictureBox1.Invalidate();
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion
        #region Drawing_MouseMove
        /// <summary>
        /// During a left-button drag the end of newPoint follows the mouse, which lets rectangle,
        /// ellipse and line tools stretch from the start point.
        /// </summary>
        void Drawing_MouseMove(object sender, MouseEventArgs e)
        {

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                newPoint.EndX = e.X;
                newPoint.EndY = e.Y;
                switch (newType)
                {
                    case ImageType.Path:
                        // GraphicsPath.AddLine joins each new segment to the end of the previous
                        // one, so the zero-length segments added on each move form a continuous
                        // freehand stroke.
                        mousePath.AddLine(e.X, e.Y, e.X, e.Y);
                        break;
                }
            }
            // The overlay is repainted on every move, even with no button pressed.
            pictureBox1.Invalidate();
        }
        #endregion

        #region Point2Region
        /// <summary>
        /// Builds one square hit region per point, 4 × lineWidth on a side and centred on the
        /// point. The new array replaces tempRegion. For example, with lineWidth 3 the point
        /// (10,10) gives a 12 × 12 square from (4,4), and with lineWidth 2.5 the offset truncates
        /// to 5 and the side to 10.
        /// </summary>
        private void Point2Region(System.Drawing.Point[] points)
        {
            // Point is a struct, so Offset below moves only these copies and leaves the caller's
            // array untouched.
            System.Drawing.Point[] corners = new System.Drawing.Point[points.Length];
            int index = 0;
            foreach (System.Drawing.Point pt in points)
            {
                corners[index++] = pt;
            }
            tempRegion = new System.Drawing.Region[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                corners[i].Offset(-(int)(2 * lineWidth), -(int)(2 * lineWidth));
                System.Drawing.Rectangle square = new System.Drawing.Rectangle(corners[i], new System.Drawing.Size((int)(4 * lineWidth), (int)(4 * lineWidth)));
                this.tempRegion[i] = new System.Drawing.Region(square);
            }
        }
        #endregion
    }
}
