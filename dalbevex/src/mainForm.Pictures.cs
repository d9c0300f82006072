/*
 * Runs a picture slideshow on the form. timer1 or the navigation code calls showNextPic or
 * showPrevPic, which save and clear the annotation layer, stop any running transition on
 * axPicShowX1, load the next image or document page, update the status labels, start the
 * transition with Execute, and then restore annotations and the drawing tool. Pictures come from
 * two sources. When sourceType is "image", they are files chosen in button1_Click: picReSize
 * records each one in Pictures, its original path in PictureFiles and a row in listView1, all kept
 * at the same index. When sourceType is "file", they are pages rendered by prtf. getIni restores
 * effect, timing, layout, background and recent-document settings from an INI file. When logined
 * is false, image pages get an overlay text stamped onto a temp copy before they are shown.
 */
namespace dalbevex
{
    using Microsoft.Win32;
    using PicShowX3XControl1;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.IO;
    using System.Management;
    using System.Media;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    internal partial class mainForm : Form
    {
        private Color newColor = Color.Red;

        private ArrayList cusTextArray = new ArrayList();

        private ArrayList cusTextArrayUnDo = new ArrayList();

        private ArrayList pointCollection = new ArrayList();

        private DShapeList tempPoint = new DShapeList();
        private float lineWidth = 3f;
        private PointArrayCollection pointArray = new PointArrayCollection();
        private NewRegionArray regionArrayCollection = new NewRegionArray();
        private NewRegionArray regionArrayCollectionUndo = new NewRegionArray();
        private NewRegion regionCollection = new NewRegion();
        private NewRegion regionCollectionUndo = new NewRegion();
        private DShapeList drawingList = new DShapeList();
        private Type drawImageType = new Type();
        private DShapeList drawingListUndo = new DShapeList();
        private Type drawImageTypeUndo = new Type();
        private PointArrayCollection pointArrayUndo = new PointArrayCollection();
        /// <summary>
        /// button1_Click clears this list whenever a new set of pictures is loaded.
        /// </summary>
        private ArrayList 标注arraryList = new ArrayList();
        /// <summary>
        /// button1_Click replaces this with a fresh zero-filled 14-entry array on each new load.
        /// </summary>
        private int[] 标注arrary = new int[14];
        /// <summary>
        /// button1_Click sets all 300 entries to -1 when a new set of pictures is loaded.
        /// </summary>
        private int[] 标注管理arrary = new int[300];
        private int StyleCount = 171;
        /// <summary>
        /// Starts empty. button1_Click sets it to "image", and LoadNextImage treats "file" as the
        /// document mode. With any other value LoadNextImage loads nothing, so LoadedImage keeps
        /// its previous value.
        /// </summary>
        private string sourceType = "";
        /// <summary>
        /// Shown by file name in the page status text. In document mode without a login,
        /// LoadNextImage compares it against readme.rtf and help.rtf under the startup folder, so
        /// those comparisons only match when it holds a full path.
        /// </summary>
        private string RtfFileName = "readme.rtf";

        /// <summary>
        /// logined becomes true only when the argument equals the fixed string it is compared with.
        /// INIPath is fixed to ini.ini in the startup folder, and getIni reads from it.
        /// </summary>
        public mainForm(string logined)
        {
            this.InitializeComponent();
            
            this.logined = logined == "LOGIN_TOKEN_PLACEHOLDER";
            INIPath = Application.StartupPath + @"\ini.ini";
        }

        /// <summary>
        /// Each tick advances one slide. The appExit check comes first so a pending exit happens
        /// even while minimized, and a minimized window skips the slide change entirely. The lock
        /// on this is also taken by button1_Click while it adds files, and button1_Click calls this
        /// handler directly with null arguments to show the first picture at once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            lock (this)
            {
                if (appExit)
                {
                    Application.Exit();
                    return;
                }
                if (base.WindowState == FormWindowState.Minimized)
                {
                    return;
                }
                // -1 means continue from CurPicture rather than jump to a given index;
                // LoadNextImage wraps back to the first picture after the last.
                this.showNextPic(-1);
            }
            // Focus moves to button3 after every tick, including the minimized case, but not on
            // exit.
            button3.Focus();
        }

        /// <summary>
        /// Applies each key only when its value is non-empty, so missing keys leave the designer
        /// defaults in place. int.Parse throws on a non-numeric value and nothing here catches it,
        /// so a malformed entry stops every setting read after it.
        /// </summary>
        private void getIni()
        {
            string iniV;
            int iniVInt = 0;
            ini1 = new Ini(INIPath);
            iniV = ini1.IniReadValue("效果", "特效选项");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                // Values other than 1, 2 or 3 leave all three style radio buttons as they were.
                switch (iniVInt)
                {
                    case 1:
                        StyleradioButton1.Checked = true;
                        break;
                    case 2:
                        StyleradioButton2.Checked = true;
                        break;
                    case 3:
                        StyleradioButton3.Checked = true;
                        break;
                }
            }
            iniV = ini1.IniReadValue("效果", "播放方式");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                switch (iniVInt)
                {
                    case 1:
                        autoTimeRadioButton1.Checked = true;
                        break;
                    case 2:
                        manualTimeRadioButton2.Checked = true;
                        break;
                }
            }
            iniV = ini1.IniReadValue("布局", "控制面板");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                // 0 shows the control panel and 1 collapses it. Case 1 copies PlacecheckBox1 into
                // Center, but the centring key is only read further down, so the value used here
                // is the checkbox state from before this method ran.
                switch (iniVInt)
                {
                    case 0:
                        splitContainer1.Panel1Collapsed = false;
                        button3.ImageIndex = 1;
                        button3.Cursor = Cursors.PanWest;
                        break;
                    case 1:
                        splitContainer1.Panel1Collapsed = true;
                        button3.ImageIndex = 0;
                        button3.Cursor = Cursors.PanEast;
                        axPicShowX1.Center = PlacecheckBox1.Checked;
                        break;
                }
            }
            iniV = ini1.IniReadValue("效果", "时间间隔");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                trackBar1.Value = iniVInt;
                // The INI value is in seconds. For example, 5 gives a 5000 ms interval and the
                // label "[5秒]". Setting trackBar1.Value outside its Minimum..Maximum throws.
                timer1.Interval = trackBar1.Value * 1000;
                timelabel.Text = "[" + trackBar1.Value.ToString() + "秒]";
            }
            iniV = ini1.IniReadValue("效果", "激活画笔");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                if (iniVInt == 1)
                {
                    激活画笔checkBox1.Checked = true;
                }
            }
            iniV = ini1.IniReadValue("效果", "画笔宽度");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                // NumericUpDown.Value throws when the stored number is outside the control's
                // Minimum..Maximum range.
                lineWidthUpDown.Value = iniVInt;
            }
            iniV = ini1.IniReadValue("布局.位置", "窗口中央");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                if (iniVInt == 1)
                {
                    PlacecheckBox1.Checked = true;
                }
                else
                {
                    PlacecheckBox1.Checked = false;
                }
            }
            iniV = ini1.IniReadValue("布局.位置", "拉伸");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                if (iniVInt == 1)
                {
                    PlacecheckBox2.Checked = true;
                }
                else
                {
                    PlacecheckBox2.Checked = false;
                }
            }
            iniV = ini1.IniReadValue("布局.位置", "按比例缩放");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                if (iniVInt == 1)
                {
                    PlacecheckBox3.Checked = true;
                }
                else
                {
                    PlacecheckBox3.Checked = false;
                }
            }
            iniV = ini1.IniReadValue("布局", "背景显示方式");
            if (iniV.Length > 0)
            {
                iniVInt = int.Parse(iniV);
                // The stored number is used directly as an item index, so it must be below the
                // number of combo items. Index 0 turns the background off with OverDraw on; 1 to 3
                // choose tiled, stretched or centred with OverDraw off.
                BGStylecomboBox.SelectedIndex = iniVInt;
                BGStylecomboBox.Text = (string) BGStylecomboBox.Items[iniVInt];
                switch (BGStylecomboBox.SelectedIndex)
                {
                    case 0:
                        axPicShowX1.BgMode = TxBackgroundMode.bmNone;
                        axPicShowX1.OverDraw = true;
                        break;

                    case 1:
                        axPicShowX1.OverDraw = false;
                        axPicShowX1.BgMode = TxBackgroundMode.bmTiled;
                        break;

                    case 2:
                        axPicShowX1.OverDraw = false;
                        axPicShowX1.BgMode = TxBackgroundMode.bmStretched;
                        break;

                    case 3:
                        axPicShowX1.OverDraw = false;
                        axPicShowX1.BgMode = TxBackgroundMode.bmCentered;
                        break;
                }
            }
            iniV = ini1.IniReadValue("布局", "背景图片文件");
            if (iniV.Length > 0)
            {
                try
                {
                    // A missing or unreadable background file is ignored and the control keeps its
                    // current background picture.
                    axPicShowX1.BgPicture = Image.FromFile(iniV);
                }
                catch
                {
                }
            }
            iniV = ini1.IniReadValue("布局", "背景颜色");
            if (iniV.Length > 0)
            {
                // Colours are stored as a packed ARGB integer. For example, -16777216 is
                // 0xFF000000, opaque black.
                axPicShowX1.Color = Color.FromArgb(int.Parse(iniV));
            }
            iniV = ini1.IniReadValue("布局", "边框宽度");
            if (iniV.Length > 0)
            {
                numericUpDown1.Value = int.Parse(iniV);
            }
            iniV = ini1.IniReadValue("布局", "边框颜色");
            if (iniV.Length > 0)
            {
                axPicShowX1.FrameColor = Color.FromArgb(int.Parse(iniV));
            }
            // Only the first recent-document item is also made visible; items 2 to 4 are only
            // enabled and relabelled.
            iniV = ini1.IniReadValue("最近文档", "文档1");
            if (iniV.Length > 0)
            {
                WD1ToolStripMenuItem.Text = iniV;
                WD1ToolStripMenuItem.Visible = true;
                WD1ToolStripMenuItem.Enabled = true;
            }
            iniV = ini1.IniReadValue("最近文档", "文档2");
            if (iniV.Length > 0)
            {
                WD2toolStripMenuItem.Text = iniV;
                WD2toolStripMenuItem.Enabled = true;
            }
            iniV = ini1.IniReadValue("最近文档", "文档3");
            if (iniV.Length > 0)
            {
                WD3toolStripMenuItem.Text = iniV;
                WD3toolStripMenuItem.Enabled = true;
            }
            iniV = ini1.IniReadValue("最近文档", "文档4");
            if (iniV.Length > 0)
            {
                 WD4ToolStripMenuItem.Text = iniV;
                WD4ToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// i below zero continues from CurPicture. Zero or more jumps to that index in image mode,
        /// and in document mode a value of 1 re-renders from the first page. The order matters:
        /// annotations for the outgoing page are saved before the shapes are cleared, and Get标注
        /// runs only after the new page is loaded.
        /// </summary>
        private void showNextPic(int i)
        {
            this.Save标注();
            this.clearAllShap();
            // When the pen is on or shapes are stored, pictureBox1 is undocked, shrunk to zero
            // size, raised and emptied. DoEvents and the 5 ms sleep let that repaint happen before
            // the transition begins.
            if (this.激活画笔checkBox1.Checked || (this.drawImageType.Count > 0))
            {
                this.pictureBox1.Dock = DockStyle.None;
                if (this.pictureBox1 != null)
                {
                    this.pictureBox1.Size = new Size(0, 0);
                }
                this.pictureBox1.BringToFront();
                this.pictureBox1.Image = null;
                Application.DoEvents();
                Thread.Sleep(5);
                
                this.ColorBox.Enabled = true;
                this.pictureBox1IsTop = true;
            }
            else
            {
                this.pictureBox1.SendToBack();
                this.pictureBox1IsTop = false;
            }
            try
            {
                // An empty picture list in image mode returns from the whole method, so Get标注 and
                // the tool setup below are skipped as well.
                if ((this.sourceType == "image") && (this.Pictures.Count == 0))
                {
                    return;
                }
                // A transition still running is stopped before a new picture is loaded into the
                // control.
                if (this.axPicShowX1.Busy)
                {
                    this.axPicShowX1.Stop();
                }
                // GC.Collect runs before each slide change, releasing the bitmaps left over from
                // the previous load.
                GC.Collect();
                this.setPicStyle();
                this.LoadNextImage(i, false);
                // If no file exists at LoadedImage, for example a document page that produced no
                // image, the stop handler is invoked directly, as if a transition had finished.
                if (File.Exists(this.LoadedImage))
                {
                    this.StyleStatusLabel.Text = "效果：" + this.axPicShowX1.StyleName + "(#" + this.axPicShowX1.Style + ")";
                    if (this.sourceType == "image")
                    {
                        // LoadNextImage has already advanced CurPicture past the shown picture, so
                        // it reads as a 1-based page number: showing index 0 prints "第 1 页".
                        this.PicNameStatusLabel2.Text = "第 " + this.CurPicture.ToString() + " 页：" + Path.GetFileName(this.ShownImage);
                    }
                    else
                    {
                        // A document's first page is reported by addArray as page 0.
                        this.PicNameStatusLabel2.Text = Path.GetFileName(this.RtfFileName) + " : 第 " + Math.Max(this.CurPicture, 1).ToString() + " 页";
                    }
                    // Execute starts the transition effect chosen by setPicStyle on the picture
                    // just loaded.
                    this.axPicShowX1.Execute();
                }
                else
                {
                    this.axPicShowX1_OnStop(this, null);
                }
            }
            catch
            {
            }
            this.Get标注();
            if (this.激活画笔checkBox1.Checked)
            {
                // The tool button whose ForeColor is red is the active one, and its Name selects
                // the shape type. A name outside the listed ones leaves newType unchanged, and if
                // several buttons are red the last one in the collection wins.
                foreach (Control control in this.grpTool.Controls)
                {
                    if (control.ForeColor == Color.Red)
                    {
                        string name = control.Name;
                        if (name != null)
                        {
                            if (!(name == "AddFillCircle"))
                            {
                                if (name == "AddFilledEllipse")
                                {
                                    this.newType = ImageType.FillEllipse;
                                }
                                else if (name == "AddFilledRectangle")
                                {
                                    this.newType = ImageType.FillRectangle;
                                }
                                else if (name == "AddHollowEllipse")
                                {
                                    this.newType = ImageType.Ellipse;
                                }
                                else if (name == "AddHollowRectangle")
                                {
                                    this.newType = ImageType.Rectangle;
                                }
                                else if (name == "AddLine")
                                {
                                    this.newType = ImageType.Line;
                                }
                                else if (name == "AddPath")
                                {
                                    this.newType = ImageType.Path;
                                }
                            }
                            else
                            {
                                this.newType = ImageType.FillCircle;
                            }
                        }
                    }
                }
                this.grpTool.Enabled = true;
            }
            else
            {
                // With the pen off, the tool group is disabled and input falls back to text.
                this.grpTool.Enabled = false;
                this.newType = ImageType.Text;
            }
        }

        /// <summary>
        /// Follows the same sequence as showNextPic but loads through LoadPrevImage and adds a full
        /// form Refresh before DoEvents. Its document status text prints CurPicture as it stands,
        /// without the Math.Max used in showNextPic.
        /// </summary>
        private void showPrevPic()
        {
            this.Save标注();
            this.clearAllShap();
            if (this.激活画笔checkBox1.Checked || (this.drawImageType.Count > 0))
            {
                this.pictureBox1.Dock = DockStyle.None;
                if (this.pictureBox1 != null)
                {
                    this.pictureBox1.Size = new Size(0, 0);
                }
                this.pictureBox1.BringToFront();
                this.pictureBox1.Image = null;
                base.Refresh();
                Application.DoEvents();
                Thread.Sleep(5);
                
                this.ColorBox.Enabled = true;
                this.pictureBox1IsTop = true;
            }
            else
            {
                this.pictureBox1.SendToBack();
                this.pictureBox1IsTop = false;
            }
            try
            {
                // An empty picture list in image mode returns here, skipping annotation restore
                // and tool setup.
                if ((this.sourceType == "image") && (this.Pictures.Count == 0))
                {
                    return;
                }
                if (this.axPicShowX1.Busy)
                {
                    this.axPicShowX1.Stop();
                }
                GC.Collect();
                this.setPicStyle();
                this.LoadPrevImage();
                // A missing LoadedImage routes to the stop handler instead of running a
                // transition.
                if (File.Exists(this.LoadedImage))
                {
                    this.StyleStatusLabel.Text = "效果：" + this.axPicShowX1.StyleName + "(#" + this.axPicShowX1.Style + ")";
                    if (this.sourceType == "image")
                    {
                        this.PicNameStatusLabel2.Text = "第 " + this.CurPicture.ToString() + " 页：" + Path.GetFileName(this.ShownImage);
                    }
                    else
                    {
                        this.PicNameStatusLabel2.Text = Path.GetFileName(this.RtfFileName) + " : 第 " + this.CurPicture.ToString() + " 页";
                    }
                    this.axPicShowX1.Execute();
                }
                else
                {
                    this.axPicShowX1_OnStop(this, null);
                }
            }
            catch
            {
            }
            this.Get标注();
            // Maps the red-highlighted tool button to a shape type in the same way showNextPic
            // does; unmatched names keep the current newType.
            if (this.激活画笔checkBox1.Checked)
            {
                foreach (Control control in this.grpTool.Controls)
                {
                    if (control.ForeColor == Color.Red)
                    {
                        string name = control.Name;
                        if (name != null)
                        {
                            if (!(name == "AddFillCircle"))
                            {
                                if (name == "AddFilledEllipse")
                                {
                                    this.newType = ImageType.FillEllipse;
                                }
                                else if (name == "AddFilledRectangle")
                                {
                                    this.newType = ImageType.FillRectangle;
                                }
                                else if (name == "AddHollowEllipse")
                                {
                                    this.newType = ImageType.Ellipse;
                                }
                                else if (name == "AddHollowRectangle")
                                {
                                    this.newType = ImageType.Rectangle;
                                }
                                else if (name == "AddLine")
                                {
                                    this.newType = ImageType.Line;
                                }
                                else if (name == "AddPath")
                                {
                                    this.newType = ImageType.Path;
                                }
                            }
                            else
                            {
                                this.newType = ImageType.FillCircle;
                            }
                        }
                    }
                }
                this.grpTool.Enabled = true;
            }
            else
            {
                this.grpTool.Enabled = false;
                this.newType = ImageType.Text;
            }
        }

        /// <summary>
        /// Opens a multi-select image dialog. While the dialog is up the slideshow interval is five
        /// times the slider value, and on cancel it returns to one times. On OK the annotation
        /// arrays and shapes are reset and each file is added through picReSize. The first picture
        /// is then shown at once through timer1_Tick, and the navigation controls are enabled or
        /// disabled by whether any picture loaded.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // For example, a slider value of 4 gives 20000 ms while the dialog is open, instead of
            // the normal 4000 ms.
            this.timer1.Interval = this.trackBar1.Value * 5000;
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Title = "选择一个或多个图片文件";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Filter = "图片文件|*.jpeg;*.jpg;*.gif;*.bmp;*.tiff;*.tif;*.png;*.emf;*.ico;*.wmf|jpeg文件(*.jpeg;*.jpg)|*.jpeg;*.jpg|bmp文件(*.bmp)|*.bmp|gif文件(*.gif)|*.gif";
            if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                this.timer1.Interval = this.trackBar1.Value * 1000;
                return;
            }
            else
            {
                GC.Collect();
                // Every annotation slot is marked -1 so no page of the new set inherits
                // annotations from the previous one.
                for (int j = 0; j < this.标注管理arrary.Length; j++)
                {
                    this.标注管理arrary[j] = -1;
                }
                this.标注arrary = new int[14];
                this.标注arraryList.Clear();
                this.clearAllShap();
                this.保存ToolStripMenuItem.Enabled = true;
                this.toolStripProgressBar1.Value = 10;
                this.toolStripProgressBar1.Visible = true;
                this.timer2.Start();
                base.Cursor = Cursors.WaitCursor;
                this.PicNameStatusLabel2.Text = "开始读入...";
                // Once logined is true, it stays true only if hasID returns 0; nothing in this
                // method sets it back to true.
                if (this.logined)
                {
                    this.logined = this.hasID() == 0;
                }
                base.Refresh();
                Application.DoEvents();
                // The timer is slowed and then stopped so no tick changes slides while files are
                // still being read.
                this.timer1.Interval *= 10;
                this.timer1.Stop();
                // Coming from a document or from the initial empty state, the lists and CurPicture
                // are reset. When the current source is already images, the new files are appended
                // to the existing set.
                if (this.sourceType != "image")
                {
                    this.CurPicture = 0;
                    this.Pictures.Clear();
                    this.PictureFiles.Clear();
                    this.listView1.Items.Clear();
                }
                foreach (string file in this.openFileDialog1.FileNames)
                {
                    try
                    {
                        lock (this)
                        {
                            this.PicNameStatusLabel2.Text = "正在读入..." + Path.GetFileName(file);
                            ListViewItem item = new ListViewItem(Path.GetFileName(file));
                            this.listView1.Items.Add(item);
                            this.PictureFiles.Add(file);
                            // picReSize adds the Pictures entry. If it fails, it also removes the
                            // PictureFiles and listView1 entries added on the two lines above, so
                            // all three stay index-aligned.
                            this.picReSize(file);
                        }
                    }
                    catch
                    {
                    }
                    Application.DoEvents();
                    base.Refresh();
                }
                // Any previously loaded document is cleared because the source switches to images.
                if (this.prtf != null)
                {
                    this.prtf.clear();
                }
                this.PicNameStatusLabel2.Text = "读入结束。";
                this.sourceType = "image";
                // Calling the tick handler directly shows the first picture now instead of one
                // interval later.
                this.timer1_Tick(null, null);
                base.Refresh();
                this.timer1.Interval = this.trackBar1.Value * 1000;
                this.timer1.Start();
            }
            this.timer1.Interval = this.trackBar1.Value * 1000;
            // The navigation buttons and menu items are available only when at least one picture
            // loaded successfully.
            if (this.Pictures.Count >= 1)
            {
                this.添加图片button.Enabled = true;
                this.groupBox6.Visible = true;
                this.Nextbutton.Enabled = true;
                this.toolStripSplitButton2.Enabled = true;
                this.Fristbutton.Enabled = true;
                this.Lastbutton.Enabled = true;
                this.Prevbutton.Enabled = true;
                this.最后一页ToolStripMenuItem.Enabled = true;
                this.最后一页ToolStripMenuItem1.Enabled = true;
            }
            else
            {
                this.添加图片button.Enabled = false;
                this.groupBox6.Visible = false;
                this.Nextbutton.Enabled = false;
                this.toolStripSplitButton2.Enabled = false;
                this.Fristbutton.Enabled = false;
                this.Lastbutton.Enabled = false;
                this.Prevbutton.Enabled = false;
                this.最后一页ToolStripMenuItem.Enabled = false;
                this.最后一页ToolStripMenuItem1.Enabled = false;
            }
            this.Cursor = Cursors.Default;
            Application.DoEvents();
            this.toolStripProgressBar1.Visible = false;
            this.timer2.Stop();
        }

        /// <summary>
        /// The copy of a picture under temp: its base name and a hash of its path, so pictures
        /// that share a name keep their own copies and a picture keeps one name across visits.
        /// </summary>
        private string tempCopy(string source, string extension)
        {
            // For example, C:\p\a.png with ".jpeg" gives <startup>\temp\a_ followed by eight hex
            // digits and .jpeg. "x8" pads to eight digits, and a negative hash prints as its
            // two's-complement hex.
            return Application.StartupPath + @"\temp\" + Path.GetFileNameWithoutExtension(source) + "_" + source.GetHashCode().ToString("x8") + extension;
        }

        /// <summary>
        /// Opens the file as a Bitmap to check that it decodes and to read its size, then records
        /// it in Pictures under its own path. A picture wider than the screen working area is
        /// redrawn to the working-area size minus twice the frame width, saved as a JPEG temp copy,
        /// and the Pictures entry is repointed to that copy.
        /// </summary>
        private void picReSize(string fn)
        {
            bool added = false;
            Image image = null;
            try
            {
                image = new Bitmap(fn);
                this.Pictures.Add(new picInfo(fn, new Size(image.Width, image.Height)));
                added = true;
                Rectangle workingArea = Screen.GetWorkingArea(this);
                if (image.Width > workingArea.Width)
                {
                    Graphics graphics;
                    // Both dimensions are forced to the working area, so aspect ratio is not kept.
                    // For example, a 1920x1040 working area with a frame width of 3 gives a
                    // 1914x1034 copy.
                    Image image2 = new Bitmap(workingArea.Width - (((int) this.numericUpDown1.Value) * 2), workingArea.Height - (((int) this.numericUpDown1.Value) * 2));
                    graphics = Graphics.FromImage(image2);
                    graphics.DrawImage(image, new Rectangle(0, 0, image2.Width, image2.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                    string filename = this.tempCopy(fn, ".jpeg");
                    // Without a login, the overlay text is drawn in red, 12 pt, underlined,
                    // roughly centred on the scaled copy.
                    if (!this.logined)
                    {
                        FontStyle strikeout = FontStyle.Regular;
                        strikeout |= FontStyle.Underline;
                        graphics.DrawImage(image, new Rectangle(0, 0, image2.Width, image2.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                        SizeF ef;
                        int emSize = 12;
                        ef = graphics.MeasureString("新锐幻灯片 www.vendor.example", new Font("宋体", (float) emSize, strikeout));
                        // The left edge is (width − textWidth − 5)/2 and the top is (height −
                        // textHeight − 10)/2. This centres the text, shifted slightly up and left.
                        graphics.DrawString("新锐幻灯片 www.vendor.example", new Font("宋体", (float) emSize, strikeout), new SolidBrush(Color.Red), new RectangleF(((image2.Width - ef.Width) - 5f) / 2f, ((image2.Height - ef.Height) - 10f) / 2f, ef.Width, 100f));
                    }
                    image2.Save(filename, ImageFormat.Jpeg);
                    // Replaces the entry added above, so Pictures now holds the scaled copy while
                    // PictureFiles still holds the original path.
                    this.Pictures[this.Pictures.Count - 1] = new picInfo(filename, new Size(image2.Width, image2.Height));
                    graphics.Dispose();
                    image2.Dispose();
                }
                image.Dispose();
            }
            catch (Exception exception)
            {
                if (image != null)
                {
                    image.Dispose();
                }
                if (added)
                {
                    this.Pictures.RemoveAt(this.Pictures.Count - 1);
                }
                this.PictureFiles.RemoveAt(this.PictureFiles.Count - 1);
                this.listView1.Items.RemoveAt(this.PictureFiles.Count);
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Loads the picture at CurPicture (image mode) or the next rendered page (document mode)
        /// into axPicShowX1 and sets LoadedImage to the file actually shown. In image mode it
        /// advances CurPicture afterwards. When saveJPg is true it also writes the loaded page to
        /// disk as page i.
        /// </summary>
        private void LoadNextImage(int i, bool saveJPg)
        {
            try
            {
                switch (this.sourceType)
                {
                    case "image":
                        if (this.Pictures.Count == 0)
                        {
                            // With no pictures, a placeholder GIF from the startup folder is shown
                            // and CurPicture is left alone.
                            this.axPicShowX1.LoadPictureFile(Application.StartupPath + @"//galdebex.gif");
                            break;
                        }
                        // With i below zero, CurPicture wraps to 0 after the last picture;
                        // otherwise i is used directly as the index.
                        if (i < 0)
                        {
                            if (this.CurPicture >= this.Pictures.Count)
                            {
                                this.CurPicture = 0;
                            }
                        }
                        else
                        {
                            this.CurPicture = i;
                        }
                        this.listView1.SelectedItems.Clear();
                        this.listView1.Items[this.CurPicture].Selected = true;
                        try
                        {
                            this.listView1.EnsureVisible(this.listView1.SelectedIndices[0]);
                        }
                        catch
                        {
                        }
                        // LoadedImage is the file given to the viewer, which may be a temp copy;
                        // ShownImage is always the original path, used for naming temp copies and
                        // for the status text.
                        this.PicInfo = (picInfo) this.Pictures[this.CurPicture];
                        this.LoadedImage = this.PicInfo.fn;
                        this.ShownImage = (string) this.PictureFiles[this.CurPicture];
                        if (!this.logined)
                        {
                            string directoryName = Path.GetDirectoryName(this.LoadedImage);
                            // The overlay is skipped only when LoadedImage is already a file
                            // directly inside the startup temp folder, which is where tempCopy
                            // writes. Each picture is therefore stamped once and later visits
                            // reuse the stamped copy recorded in Pictures.
                            if ((this.LoadedImage.IndexOf(Application.StartupPath + @"\temp\") == -1) || (directoryName.Substring(directoryName.Length - 5) != @"\temp"))
                            {
                                try
                                {
                                    using (Bitmap bitmap = new Bitmap(this.LoadedImage))
                                    {
                                        int emSize = 12;
                                        FontStyle strikeout = FontStyle.Regular;
                                        strikeout |= FontStyle.Underline;
                                        // A bitmap more than 1.5 times wider than the viewer, or
                                        // any GIF, is redrawn onto a new white canvas. A GIF keeps
                                        // its own size; other formats take the viewer's size. For
                                        // example, 3000 px wide in a 1000 px viewer gives a ratio
                                        // of 3, so it is redrawn to the viewer size. Other images
                                        // are stamped in place.
                                        if (((bitmap.Width / ((float) this.axPicShowX1.Width)) > 1.5) || (Path.GetExtension(this.LoadedImage).ToLower() == ".gif"))
                                        {
                                            Bitmap bitmap2;
                                            if (Path.GetExtension(this.LoadedImage).ToLower() == ".gif")
                                            {
                                                bitmap2 = new Bitmap(bitmap.Width, bitmap.Height);
                                            }
                                            else
                                            {
                                                bitmap2 = new Bitmap(this.axPicShowX1.Width, this.axPicShowX1.Height);
                                            }
                                            Graphics graphics = Graphics.FromImage(bitmap2);
                                            graphics.Clear(Color.White);
                                            graphics.DrawImage(bitmap, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
                                            SizeF ef2 = graphics.MeasureString("新锐幻灯片 www.vendor.example", new Font("宋体", (float) emSize, strikeout));
                                            graphics.DrawString("新锐幻灯片 www.vendor.example", new Font("宋体", (float) emSize, strikeout), new SolidBrush(Color.Red), new RectangleF(((bitmap2.Width - ef2.Width) - 5f) / 2f, ((bitmap2.Height - ef2.Height) - 10f) / 2f, ef2.Width, 100f));
                                            // A frame is drawn around the text, offset from it by
                                            // (width − textWidth − 6)/2 and (height − textHeight −
                                            // 14)/2.
                                            graphics.DrawRectangle(new Pen(Color.BurlyWood), ((bitmap2.Width - ef2.Width) - 6f) / 2f, ((bitmap2.Height - ef2.Height) - 14f) / 2f, ef2.Width, ef2.Height);
                                            this.LoadedImage = this.tempCopy(this.ShownImage, ".jpeg");
                                            bitmap.Dispose();
                                            bitmap2.Save(this.LoadedImage, ImageFormat.Jpeg);
                                            this.Pictures[this.CurPicture] = new picInfo(this.LoadedImage, new Size(bitmap2.Width, bitmap2.Height));
                                            bitmap2.Dispose();
                                        }
                                        else
                                        {
                                            Graphics graphics = Graphics.FromImage(bitmap);
                                            SizeF ef2 = graphics.MeasureString("新锐幻灯片 www.vendor.example", new Font("宋体", (float) emSize, strikeout));
                                            graphics.DrawString("新锐幻灯片 www.vendor.example", new Font("宋体", (float) emSize, strikeout), new SolidBrush(Color.Red), new RectangleF(((bitmap.Width - ef2.Width) - 5f) / 2f, ((bitmap.Height - ef2.Height) - 10f) / 2f, ef2.Width, 100f));
                                            graphics.DrawRectangle(new Pen(Color.BurlyWood), ((bitmap.Width - ef2.Width) - 6f) / 2f, ((bitmap.Height - ef2.Height) - 14f) / 2f, ef2.Width, ef2.Height);
                                            this.LoadedImage = this.tempCopy(this.ShownImage, ".jpeg");
                                            bitmap.Save(this.LoadedImage, ImageFormat.Jpeg);
                                            // Pictures is repointed to the stamped JPEG so the
                                            // check at the top of this branch skips it next time.
                                            this.Pictures[this.CurPicture] = new picInfo(this.LoadedImage, new Size(bitmap.Width, bitmap.Height));
                                            bitmap.Dispose();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Files other than .bmp, .jpg and .jpeg are re-saved as a BMP temp copy,
                        // and Pictures is repointed to it so later visits load the BMP directly. A
                        // decode or save failure leaves LoadedImage on the original file.
                        string extension = Path.GetExtension(this.LoadedImage).ToLower();
                        if ((extension == null) || ((extension != ".bmp") && (extension != ".jpg") && (extension != ".jpeg")))
                        {
                            try
                            {
                                Bitmap picture = new Bitmap(this.LoadedImage);
                                try
                                {
                                    this.LoadedImage = this.tempCopy(this.ShownImage, ".bmp");
                                    picture.Save(this.LoadedImage, ImageFormat.Bmp);
                                    this.Pictures[this.CurPicture] = new picInfo(this.LoadedImage, new Size(picture.Width, picture.Height));
                                }
                                finally
                                {
                                    if (picture != null)
                                    {
                                        picture.Dispose();
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        this.PicInfo = (picInfo) this.Pictures[this.CurPicture];
                        this.axPicShowX1.LoadPictureFile(this.LoadedImage);
                        this.axPicShowX1.Stretch = this.PlacecheckBox2.Checked;
                        this.axPicShowX1.Proportional = this.PlacecheckBox3.Checked;
                        // Sizing applies when neither stretch nor proportional scaling is chosen
                        // and the picture exceeds the viewer in either dimension. Stretch is then
                        // forced, and proportional scaling is added only when the aspect ratios
                        // differ by more than 1.5 times. For example, 3000x1000 in a 1000x750
                        // viewer compares 2,250,000 with 1,500,000, so it becomes proportional.
                        // 1600x1200 in the same viewer compares 1,200,000 with 1,800,000 both
                        // ways, so it is only stretched.
                        if ((!this.PlacecheckBox2.Checked && !this.PlacecheckBox3.Checked) && ((this.PicInfo.Width > this.axPicShowX1.Width) || (this.PicInfo.Height > this.axPicShowX1.Height)))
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
                        // CurPicture now names the next picture, so the following call with i = -1
                        // continues from there.
                        this.CurPicture++;
                        break;

                    // Pages are rendered for a rectangle the size of Panel2, less 6 px of width
                    // and twice the frame width on each axis. For example, an 800x600 panel with a
                    // frame width of 3 gives 788x594. i equal to 1 renders from the first page
                    // with CurPicture set to 1; anything else asks for the following page.
                    case "file":
                        if (!this.logined)
                        {
                            FileInfo info = new FileInfo(this.RtfFileName);
                            // Without a login, the last argument passed to prtf is true instead of
                            // logined only when RtfFileName is readme.rtf or help.rtf in the
                            // startup folder and its byte length, as text, equals Globals.readme
                            // or Globals.help respectively.
                            if (((this.RtfFileName == Application.StartupPath + @"\readme.rtf") && (info.Length.ToString() == Globals.readme)) || ((this.RtfFileName == Application.StartupPath + @"\help.rtf") && (info.Length.ToString() == Globals.help)))
                            {
                                if (i == 1)
                                {
                                    // In document mode Pictures[0] holds an integer rather than a
                                    // picInfo, and it is passed to getPrevPic through the cast.
                                    this.LoadedImage = this.prtf.getPrevPic(new Rectangle(0, 0, (this.splitContainer1.Panel2.Width - 6) - ((int) (this.numericUpDown1.Value * 2M)), this.splitContainer1.Panel2.Height - ((int) (this.numericUpDown1.Value * 2M))), (int) this.Pictures[0], true);
                                    this.CurPicture = 1;
                                }
                                else
                                {
                                    this.LoadedImage = this.prtf.getNextPic(new Rectangle(0, 0, (this.splitContainer1.Panel2.Width - 6) - ((int) (this.numericUpDown1.Value * 2M)), this.splitContainer1.Panel2.Height - ((int) (this.numericUpDown1.Value * 2M))), true);
                                }
                            }
                            else if (i == 1)
                            {
                                this.LoadedImage = this.prtf.getPrevPic(new Rectangle(0, 0, (this.splitContainer1.Panel2.Width - 6) - ((int) (this.numericUpDown1.Value * 2M)), this.splitContainer1.Panel2.Height - ((int) (this.numericUpDown1.Value * 2M))), (int) this.Pictures[0], this.logined);
                                this.CurPicture = 1;
                            }
                            else
                            {
                                this.LoadedImage = this.prtf.getNextPic(new Rectangle(0, 0, (this.splitContainer1.Panel2.Width - 6) - ((int) (this.numericUpDown1.Value * 2M)), this.splitContainer1.Panel2.Height - ((int) (this.numericUpDown1.Value * 2M))), this.logined);
                            }
                        }
                        else if (i == 1)
                        {
                            this.LoadedImage = this.prtf.getPrevPic(new Rectangle(0, 0, (this.splitContainer1.Panel2.Width - 6) - ((int) (this.numericUpDown1.Value * 2M)), this.splitContainer1.Panel2.Height - ((int) (this.numericUpDown1.Value * 2M))), (int) this.Pictures[0], this.logined);
                            this.CurPicture = 1;
                        }
                        else
                        {
                            this.LoadedImage = this.prtf.getNextPic(new Rectangle(0, 0, (this.splitContainer1.Panel2.Width - 6) - ((int) (this.numericUpDown1.Value * 2M)), this.splitContainer1.Panel2.Height - ((int) (this.numericUpDown1.Value * 2M))), this.logined);
                        }
                        // The viewer is updated only when the renderer returned an existing file;
                        // otherwise it keeps the previous page.
                        if (File.Exists(this.LoadedImage))
                        {
                            this.axPicShowX1.LoadPictureFile(this.LoadedImage);
                        }
                        break;
                }
            }
            catch
            {
                // Any failure while loading stops the slideshow timer; the caller then finds
                // LoadedImage unchanged or missing.
                this.timer1.Stop();
            }
            if (saveJPg)
            {
                // When CurPicture is below i, CurPicture is reset to 0 and nothing is saved.
                if (this.CurPicture < i)
                {
                    this.CurPicture = 0;
                }
                else
                {
                    // Otherwise the loaded page is saved as i.jpg in a folder named after the
                    // dialog's file, without extension, next to that file. For example,
                    // D:\docs\a.rtf with i = 3 writes D:\docs\a\3.jpg. That folder must already
                    // exist, and a save failure here is not caught by this method.
                    using (Bitmap picture = new Bitmap(this.LoadedImage))
                    {
                        picture.Save(Path.GetDirectoryName(this.openFileDialog1.FileName) + @"\" + Path.GetFileNameWithoutExtension(this.openFileDialog1.FileName) + @"\" + i.ToString() + ".jpg", ImageFormat.Jpeg);
                        base.Cursor = Cursors.WaitCursor;
                        this.PicNameStatusLabel2.Text = "转换-->" + Path.GetDirectoryName(this.openFileDialog1.FileName) + @"\" + Path.GetFileNameWithoutExtension(this.openFileDialog1.FileName) + @"\" + i.ToString() + ".jpg";
                        Application.DoEvents();
                    }
                }
            }
        }
    }
}
