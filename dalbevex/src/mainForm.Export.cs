/*
 * These are the main form's handlers for several jobs. They export the current slides to a
 * PowerPoint file or an image folder, save and reload picture lists as XML, keep a four-slot
 * recent-documents menu, edit the picture list from a context menu, follow the screen recorder's
 * state, and add and store text annotations. Pictures, PictureFiles and listView1 are filled and
 * trimmed together. sourceType ("image" or "file") chooses how export and save read the content.
 * Long jobs stop timer1, show the progress bar with timer2 running, and call DoEvents so the UI
 * repaints. Afterwards they restore timer1 and the cursor.
 */
namespace dalbevex
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using AxPicShowX3XControl1;
    using PicShowX3XControl1;
    using System.IO;
    using System.Management;
    using System.Web;

    internal partial class mainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Maps the recorder's state code to UI changes. States 0, 1 and 2 only change the menu and
        /// button text and whether the form stays on top. State 3 restores timer1 and TopMost from
        /// settings and disposes the recorder. Any value outside 0–3 skips every case and runs the
        /// same restore-and-dispose code after the switch.
        /// </summary>
        private void recorder_CaptureTimeEnable(int state)
        {
            // Both the split button and Capturetimer3 stay active for every state except 3,
            // including values outside 0–3.
            this.CapturetoolStripSplitButton1.Visible = state != 3;
            this.Capturetimer3.Enabled = state != 3;
            switch (state)
            {
                case 0:
                    this.录制ToolStripMenuItem.Text = "暂停录制";
                    this.CapturetoolStripSplitButton1.Text = "正在录制";
                    // Of the three active states, only state 0 keeps the form above other windows.
                    this.TopMost = true;
                    return;

                case 1:
                    this.录制ToolStripMenuItem.Text = "暂停录制";
                    this.CapturetoolStripSplitButton1.Text = "暂停录制";
                    this.TopMost = false;
                    return;

                case 2:
                    this.录制ToolStripMenuItem.Text = "暂停录制";
                    this.CapturetoolStripSplitButton1.Text = "停止录制";
                    this.TopMost = false;
                    return;

                case 3:
                    try
                    {
                        this.录制ToolStripMenuItem.Text = "录制";
                        // timer1 and TopMost go back to the values saved in settings. Conversion
                        // errors are swallowed so that recorder is still disposed.
                        this.timer1.Enabled = System.Convert.ToBoolean(this.LoadSetting("timer1.Enabled"));
                        this.TopMost = System.Convert.ToBoolean(this.LoadSetting("TopMost"));
                    }
                    catch
                    {
                    }
                    // This is a separate try, so the recorder is disposed even when reading the
                    // settings throws.
                    try
                    {
                        this.recorder.Dispose();
                    }
                    catch
                    {
                    }
                    return;
            }
            try
            {
                this.录制ToolStripMenuItem.Text = "录制";
                this.timer1.Enabled = System.Convert.ToBoolean(this.LoadSetting("timer1.Enabled"));
                this.TopMost = System.Convert.ToBoolean(this.LoadSetting("TopMost"));
            }
            catch
            {
            }
            try
            {
                this.recorder.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Turns timer1 on or off for the recorder. Enabling also shows the form and puts it on
        /// top. Disabling leaves visibility and TopMost as they were.
        /// </summary>
        private void recorder_eventEnableTime1(bool enabled)
        {
            this.timer1.Enabled = enabled;
            if (enabled)
            {
                this.Show();
                this.TopMost = true;
            }
        }

        /// <summary>
        /// Exports to a .ppt path the user picks. After the empty target file is made, a
        /// pic2PowerPoint is built under lock. For sourceType "image" it gets the whole Pictures
        /// list. For "file" it gets each rendered document page, copied into a pptTemp folder. Any
        /// other sourceType converts nothing, but the status text still reports completion.
        /// </summary>
        private void 转换成PowerPoint文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The timer state is kept before stopping so that both the OK and cancel paths can
            // restore it; the Deactivate handler that the dialog raises writes its own setting.
            bool timerEnabled = this.timer1.Enabled;
            this.timer1.Stop();
            // CheckFileExists is turned off so a new file name can be typed. Both the OK and
            // cancel paths set it back to true.
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Multiselect = false;
            this.openFileDialog1.Title = "转换成PowerPoint文件：";
            this.openFileDialog1.Filter = "文件(*.ppt)|*.ppt";
            this.openFileDialog1.CheckFileExists = false;
            this.timer1.Stop();
            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.openFileDialog1.CheckFileExists = true;
                if (!File.Exists(openFileDialog1.FileName))
                {
                    File.Delete(openFileDialog1.FileName);
                }
                // File.Create makes or truncates the target to zero length, and Close releases the
                // stream it returns.
                File.Create(openFileDialog1.FileName).Close();
                // The progress bar starts at 10 and timer2 runs for the whole job. Both are
                // stopped in the shared cleanup after the try.
                this.toolStripProgressBar1.Value = 10;
                this.toolStripProgressBar1.Visible = true;
                this.timer2.Start();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.PicNameStatusLabel2.Text = "转换...";
                // DoEvents and the short sleep let the wait cursor and status text paint before
                // the blocking work begins.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
                try
                {
                    lock (this)
                    {
                        this.timer1.Stop();
                        // sourceType goes to the converter's constructor and also picks the branch
                        // below.
                        pic2PowerPoint ppt = new pic2PowerPoint(sourceType);
                        switch (sourceType)
                        {
                            case "image":
                                ppt.add(this.Pictures);
                                ppt.ShowPresentation(openFileDialog1.FileName);
                                break;
                            case "file":
                                {
                                    #region
                                    // Pictures is reset to the single entry 0 and CurPicture to 0.
                                    // The CurPicture == 0 test below therefore always holds, so
                                    // the first page is always rendered from index 0.
                                    this.CurPicture = 0;
                                    this.Pictures.Clear();
                                    this.Pictures.Add(0);
                                    int pageNumber = 1;
                                    // The temp folder is removed and recreated so numbered bitmaps
                                    // from an earlier run cannot be added. Deletion errors are
                                    // ignored, and CreateDirectory does not fail on a folder that
                                    // still exists.
                                    if (Directory.Exists(Application.StartupPath + "\\pptTemp"))
                                    {
                                        try
                                        {
                                            Directory.Delete(Application.StartupPath + "\\pptTemp", true);
                                        }
                                        catch { }
                                    }
                                    Directory.CreateDirectory(Application.StartupPath + "\\pptTemp");
                                    if (CurPicture == 0)
                                    {
                                        // Render area: width = Panel2.Width − 6 − 2 ×
                                        // numericUpDown1.Value, height = Panel2.Height − 2 ×
                                        // numericUpDown1.Value. Example: an 806×600 panel with
                                        // margin 10 gives 780×580. The (int) casts apply to the
                                        // decimal results.
                                        LoadedImage = prtf.getPrevPic(new System.Drawing.Rectangle(0, 0, (int)(splitContainer1.Panel2.Width - 6 - numericUpDown1.Value * 2), (int)(splitContainer1.Panel2.Height - numericUpDown1.Value * 2)), 0, this.logined);
                                    }
                                    if (File.Exists(LoadedImage))
                                    {
                                        // Pages are copied to pptTemp\1.bmp, 2.bmp and so on,
                                        // overwriting any existing file. pageNumber advances only
                                        // when the rendered file exists, so three existing pages
                                        // always become 1.bmp, 2.bmp and 3.bmp with no gaps.
                                        File.Copy(LoadedImage, Application.StartupPath + "\\pptTemp\\" + pageNumber.ToString() + ".bmp",true);
                                        ppt.add(Application.StartupPath + "\\pptTemp\\" + pageNumber.ToString() + ".bmp");
                                        pageNumber++;
                                    }
                                    // firstPage keeps the first page's path. The loop below ends only
                                    // when getNextPic returns that same path again.
                                    string firstPage = LoadedImage;
                                    while (true)
                                    {
                                        // When not logged in, readme.rtf or help.rtf whose byte
                                        // length matches the Globals value passes true as
                                        // getNextPic's flag. Every other case passes the current
                                        // logined value.
                                        if (!this.logined)
                                        {
                                            // FileInfo.Length throws if RtfFileName does not
                                            // exist. The outer catch reports that error and the
                                            // shared cleanup still runs.
                                            FileInfo fs = new FileInfo(this.RtfFileName);
                                            if ((this.RtfFileName == Application.StartupPath + "\\readme.rtf" && fs.Length.ToString() == Globals.readme) ||
                                                (this.RtfFileName == Application.StartupPath + "\\help.rtf" && fs.Length.ToString() == Globals.help)
                                               )
                                            {
                                                LoadedImage = prtf.getNextPic(new System.Drawing.Rectangle(0, 0, (int)(splitContainer1.Panel2.Width - 6 - numericUpDown1.Value * 2), (int)(splitContainer1.Panel2.Height - numericUpDown1.Value * 2)), true);
                                            }
                                            else
                                            {
                                                LoadedImage = prtf.getNextPic(new System.Drawing.Rectangle(0, 0, (int)(splitContainer1.Panel2.Width - 6 - numericUpDown1.Value * 2), (int)(splitContainer1.Panel2.Height - numericUpDown1.Value * 2)), this.logined);
                                            }
                                        }
                                        else
                                        {
                                            LoadedImage = prtf.getNextPic(new System.Drawing.Rectangle(0, 0, (int)(splitContainer1.Panel2.Width - 6 - numericUpDown1.Value * 2), (int)(splitContainer1.Panel2.Height - numericUpDown1.Value * 2)), this.logined);
                                        }
                                        // DoEvents in each pass keeps the window responsive while
                                        // pages render.
                                        System.Windows.Forms.Application.DoEvents();
                                        Thread.Sleep(10);
                                        if (firstPage == LoadedImage)
                                        {
                                            break;
                                        }
                                        if (File.Exists(LoadedImage))
                                        {
                                            File.Copy(LoadedImage, Application.StartupPath + "\\pptTemp\\" + pageNumber.ToString() + ".bmp", true);
                                            ppt.add(Application.StartupPath +"\\pptTemp\\" + pageNumber.ToString() + ".bmp");
                                            pageNumber++;
                                        }
                                    }
                                    #endregion

                                    this.PicNameStatusLabel2.Text = "转换完毕";
                                    System.Windows.Forms.Application.DoEvents();
                                    // pptTemp is removed only after ShowPresentation returns, and
                                    // errors during that removal are ignored.
                                    ppt.ShowPresentation(openFileDialog1.FileName);
                                    #region
                                    if (Directory.Exists(Application.StartupPath + "\\pptTemp"))
                                    {
                                        try
                                        {
                                            Directory.Delete(Application.StartupPath + "\\pptTemp", true);
                                        }
                                        catch { }
                                    }
                                    #endregion
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                    // Set after every sourceType branch, including the default one that converts
                    // nothing.
                    this.PicNameStatusLabel2.Text = "转换完毕，返回到新锐幻灯片";
                }
                catch (System.Exception error)
                {
                    // Any failure in the conversion shows only the exception message. The cleanup
                    // that follows runs on both paths.
                    System.Windows.Forms.MessageBox.Show(error.Message);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
                this.Activate();
                System.Windows.Forms.Application.DoEvents();
                this.toolStripProgressBar1.Visible = false;
                Thread.Sleep(10);
                this.timer2.Stop();
                System.Windows.Forms.Application.DoEvents();
                // Restores timer1 to the state saved on entry instead of always starting it.
                this.timer1.Enabled = timerEnabled;
            }
            else
            {
                this.openFileDialog1.CheckFileExists = true;
                this.timer1.Enabled = timerEnabled;
                return;
            }
        }
        /// <summary>
        /// Stores the chosen effect style as 1, 2 or 3, or 0 when none is checked. Later tests
        /// override earlier ones, so the highest-numbered checked button wins. The handler writes
        /// the value to the ini file each time a button's checked state changes.
        /// </summary>
        private void StyleradioButton3_CheckedChanged(object sender, System.EventArgs e)
        {
            int effectOption = 0;
            if (this.StyleradioButton1.Checked)
            {
                effectOption = 1;
            }
            if (this.StyleradioButton2.Checked)
            {
                effectOption = 2;
            }
            if (this.StyleradioButton3.Checked)
            {
                effectOption = 3;
            }
            this.ini1.IniWriteValue("效果", "特效选项", effectOption.ToString());
        }
        /// <summary>
        /// Saves the picture list as XML, but only when sourceType is "image". For "file" and other
        /// values nothing is written, yet the status still reports success and the path still
        /// enters the recent list. Unlike the export handlers, this one always starts timer1 at the
        /// end, whatever its earlier state.
        /// </summary>
        private void 保存ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Multiselect = false;
            this.openFileDialog1.Title = "保存为：";
            this.openFileDialog1.Filter = "文件(*.xml)|*.xml";
            this.openFileDialog1.CheckFileExists = false;
            this.timer1.Stop();
            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.openFileDialog1.CheckFileExists = true;
                if (!File.Exists(this.openFileDialog1.FileName))
                {
                    File.Delete(this.openFileDialog1.FileName);
                }
                this.toolStripProgressBar1.Value = 10;
                this.toolStripProgressBar1.Visible = true;
                this.timer2.Start();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.PicNameStatusLabel2.Text = "保存...";
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
                try
                {
                    lock (this)
                    {
                        this.timer1.Stop();
                        switch (sourceType)
                        {
                            case "image":
                                // picInfoIO receives Pictures and PictureFiles together, so what
                                // it writes depends on the two lists being aligned.
                                picInfoIO picInfoWrite = new picInfoIO(this.openFileDialog1.FileName);
                                picInfoWrite.write(this.Pictures, this.PictureFiles);
                                break;
                            case "file":
                                break;
                            default:
                                break;
                        }
                    }
                    this.PicNameStatusLabel2.Text = "保存完毕";
                    System.Windows.Forms.Application.DoEvents();
                    // 最近文档 reads openFileDialog1.FileName, so it must run before the dialog is
                    // reused.
                    最近文档();
                    this.PicNameStatusLabel2.Text = "返回到新锐幻灯片";
                }
                catch (System.Exception error)
                {
                    System.Windows.Forms.MessageBox.Show(error.Message);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
                this.Activate();
                // Calls the tick handler directly with null arguments to redraw at once, without
                // waiting for the timer.
                this.timer1_Tick(null, null);
                System.Windows.Forms.Application.DoEvents();
                this.toolStripProgressBar1.Visible = false;
                Thread.Sleep(10);
                this.timer2.Stop();
                System.Windows.Forms.Application.DoEvents();
                this.timer1.Start();
            }
            else
            {
                this.openFileDialog1.CheckFileExists = true;
                this.timer1.Start();
                return;
            }
        }
        /// <summary>
        /// Loads a picture list from an XML file. Timing with trackBar1 at 3: the interval is 15000
        /// ms before the dialog, 150000 ms during the load after the ×10, then 3000 ms once
        /// restored. The cancel path also restores it to 3000 ms.
        /// </summary>
        private void 打开ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.timer1.Interval = trackBar1.Value * 5 * 1000;
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Title = "打开：";
            this.openFileDialog1.Filter = "文件(*.xml)|*.xml";
            this.openFileDialog1.Multiselect = false;

            if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Clears annotation state for the new list. Every slot of 标注管理arrary becomes -1,
                // which has标注Block treats as no stored block. The packed list is emptied, and a
                // fresh 14-slot header replaces the old one.
                for (int i = 0; i < 标注管理arrary.Length; i++)
                {
                    标注管理arrary[i] = -1;
                }
                this.标注arraryList.Clear();
                this.标注arrary = new int[14];

                clearAllShap();

                this.toolStripProgressBar1.Value = 10;
                this.toolStripProgressBar1.Visible = true;
                this.timer2.Start();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.PicNameStatusLabel2.Text = "开始读入...";
                // logined can only be turned off here. A true value stays true only when hasID
                // returns 0, and a false value is never raised.
                if (this.logined == true)
                {
                    this.logined = this.hasID() == 0;
                }
                this.Refresh();
                System.Windows.Forms.Application.DoEvents();
                // The longer interval is applied and the timer is then stopped, so no tick fires
                // while the list is rebuilt.
                this.timer1.Interval *= 10;
                this.timer1.Stop();
                this.CurPicture = 0;
                // Pictures, PictureFiles and listView1 are cleared together and are later indexed in
                // parallel, so they must stay the same length and order.
                this.Pictures.Clear();
                this.PictureFiles.Clear();
                this.listView1.Items.Clear();
                try
                {
                    picInfoIO picInfoRead = new picInfoIO(this.openFileDialog1.FileName);
                    // For each entry, the status text, list item and PictureFiles entry come
                    // first, and then picReSize runs under the form lock.
                    foreach (picInfo myPicInfo in picInfoRead.readAllpicInfo())
                    {
                        string fn = myPicInfo.fn;
                        // A failing entry is skipped without stopping the load. Its list item and
                        // PictureFiles entry are added before picReSize runs.
                        try
                        {
                            lock (this)
                            {
                                this.PicNameStatusLabel2.Text = "正在读入..." + Path.GetFileName(fn);
                                ListViewItem newItem = new ListViewItem(Path.GetFileName(fn));
                                this.listView1.Items.Add(newItem);
                                this.PictureFiles.Add(fn);
                                picReSize(fn);
                            }
                        }
                        catch { }
                        System.Windows.Forms.Application.DoEvents();
                        this.Refresh();
                    }
                    // An XML list replaces any open document, so the document renderer is cleared
                    // and sourceType becomes "image".
                    if (this.prtf != null)
                    {
                        this.prtf.clear();
                    }
                    this.PicNameStatusLabel2.Text = "读入结束。";
                    sourceType = "image";
                    // Calling the tick handler directly shows the first loaded picture at once.
                    this.timer1_Tick(null, null);
                    this.Refresh();
                    this.timer1.Interval = trackBar1.Value * 1000; //恢复
                    最近文档();
                }
                catch (System.Exception error)
                {
                    // The message names the file and includes the exception text. timer1 is
                    // started below even after this error.
                    System.Windows.Forms.MessageBox.Show("打开文件：" + this.openFileDialog1.FileName + "时出错!" + "\n\n" + error.Message, "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                this.timer1.Start();
            }
            else
            {
                this.timer1.Interval = trackBar1.Value * 1000; //恢复
                return;
            }
            this.timer1.Interval = trackBar1.Value * 1000; //恢复
            // The navigation, add-picture and last-page controls are enabled only when at least
            // one picture was loaded, and disabled otherwise.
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
            this.Cursor = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.DoEvents();
            this.toolStripProgressBar1.Visible = false;
            this.timer2.Stop();
        }

        /// <summary>
        /// Keeps a four-slot recent-documents menu that is mirrored in the ini file. An empty name,
        /// or one already in any slot, leaves the list as it is; an existing entry is not moved to
        /// the top. Otherwise enabled slots shift down one place and the new path goes into slot 1.
        /// Example: slots A, B, C with slot 4 disabled, opening X gives X, A, B, C. When all four
        /// are full, the old fourth entry is dropped.
        /// </summary>
        private void 最近文档()
        {
            if (this.openFileDialog1.FileName == "") return;
            if (this.openFileDialog1.FileName == this.WD1ToolStripMenuItem.Text
                || this.openFileDialog1.FileName == this.WD2toolStripMenuItem.Text
                || this.openFileDialog1.FileName == this.WD3toolStripMenuItem.Text
                || this.openFileDialog1.FileName == this.WD4ToolStripMenuItem.Text) return;
            // Shifting from slot 3 downward copies each slot before it is overwritten. Working
            // from slot 1 first would copy the same text into every slot.
            if (this.WD3toolStripMenuItem.Enabled)
            {
                this.WD4ToolStripMenuItem.Text = this.WD3toolStripMenuItem.Text;
                this.WD4ToolStripMenuItem.Enabled = true;
                this.ini1.IniWriteValue("最近文档", "文档4", this.WD3toolStripMenuItem.Text);
            }
            if (this.WD2toolStripMenuItem.Enabled)
            {
                this.WD3toolStripMenuItem.Text = this.WD2toolStripMenuItem.Text;
                this.WD3toolStripMenuItem.Enabled = true;
                this.ini1.IniWriteValue("最近文档", "文档3", this.WD2toolStripMenuItem.Text);
            }
            if (this.WD1ToolStripMenuItem.Enabled)
            {
                this.WD2toolStripMenuItem.Text = this.WD1ToolStripMenuItem.Text;
                this.WD2toolStripMenuItem.Enabled = true;
                this.ini1.IniWriteValue("最近文档", "文档2", this.WD1ToolStripMenuItem.Text);
            }
            this.ini1.IniWriteValue("最近文档", "文档1", this.openFileDialog1.FileName);

            this.WD1ToolStripMenuItem.Enabled = true;
            this.WD1ToolStripMenuItem.Text = this.openFileDialog1.FileName;
        }

        /// <summary>
        /// Opens the path shown as the clicked menu item's text, for the recent-document items. A
        /// ".xml" path loads a picture list the same way the open handler does. Any other extension
        /// sets sourceType to "file" and hands the path to startOpen. Unlike the open handler, this
        /// one does not update the recent list, and its error message leaves out the exception
        /// text.
        /// </summary>
        private void 文档1ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.timer1.Interval = trackBar1.Value * 5 * 1000;
            string fileName = "";
            // The cast throws unless sender is a ToolStripMenuItem, and its Text must hold a full
            // path.
            fileName = ((System.Windows.Forms.ToolStripMenuItem)sender).Text;
            this.toolStripProgressBar1.Value = 10;
            this.toolStripProgressBar1.Visible = true;
            this.timer2.Start();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.PicNameStatusLabel2.Text = "开始读入...";
            if (this.logined == true)
            {
                this.logined = this.hasID() == 0;
            }
            this.Refresh();

            for (int i = 0; i < 标注管理arrary.Length; i++)
            {
                标注管理arrary[i] = -1;
            }
            this.标注arraryList.Clear();
            this.标注arrary = new int[14];

            clearAllShap();

            System.Windows.Forms.Application.DoEvents();
            this.timer1.Interval *= 10;
            this.timer1.Stop();
            this.CurPicture = 0;
            this.Pictures.Clear();
            this.PictureFiles.Clear();
            this.listView1.Items.Clear();

            try
            {
                // The extension test ignores case, so ".XML" also counts as a picture list. A name
                // with no extension goes to the document branch.
                if (Path.GetExtension(fileName).ToLower() == ".xml")
                {
                    picInfoIO picInfoRead = new picInfoIO(fileName);
                    foreach (picInfo myPicInfo in picInfoRead.readAllpicInfo())
                    {
                        string fn = myPicInfo.fn;
                        try
                        {
                            lock (this)
                            {
                                this.PicNameStatusLabel2.Text = "正在读入..." + Path.GetFileName(fn);
                                ListViewItem newItem = new ListViewItem(Path.GetFileName(fn));
                                this.listView1.Items.Add(newItem);
                                this.PictureFiles.Add(fn);
                                picReSize(fn);
                            }
                        }
                        catch { }
                        System.Windows.Forms.Application.DoEvents();
                        this.Refresh();
                    }
                    // sourceType is set only after every entry has been read, and then the
                    // document renderer is cleared.
                    sourceType = "image";
                    if (this.prtf != null)
                    {
                        this.prtf.clear();
                    }
                }
                else
                {
                    // sourceType is set before startOpen so it is already "file" while the
                    // document opens.
                    sourceType = "file";
                    startOpen(fileName);
                }
                this.PicNameStatusLabel2.Text = "读入结束。";
                this.timer1_Tick(null, null);
                this.Refresh();

                this.timer1.Interval = trackBar1.Value * 1000; //恢复
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("打开文件：" + fileName + "时出错!" + "\n\n", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            // Unlike the open handler, this restarts timer1 on both the success and error paths,
            // and the interval is restored after the start.
            this.timer1.Start();
            this.timer1.Interval = trackBar1.Value * 1000;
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
            this.Cursor = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Application.DoEvents();
            this.toolStripProgressBar1.Visible = false;
            this.timer2.Stop();
        }

        /// <summary>
        /// Attaches the context menu only when the press lands on an item and the list has a
        /// focused item, and stops the slideshow timer in that case. Pressing empty space removes
        /// the menu, so no context menu appears there. contextMenuStrip2_MouseUp starts the timer
        /// again.
        /// </summary>
        private void listView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listView1.GetItemAt(e.X, e.Y) != null)
            {
                if (this.listView1.FocusedItem != null)
                {
                    this.listView1.ContextMenuStrip = this.contextMenuStrip2;
                    this.timer1.Stop();
                }
            }
            else
            {
                this.listView1.ContextMenuStrip = null;
            }
        }
        /// <summary>
        /// Keeps the slideshow stopped while the pointer is over the menu.
        /// </summary>
        private void contextMenuStrip2_MouseEnter(object sender, System.EventArgs e)
        {
            this.timer1.Stop();
        }
        /// <summary>
        /// Removes the focused picture from the list view and both picture lists at the same index.
        /// </summary>
        private void 剔除ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.listView1.FocusedItem != null)
            {
                int FocusedIndex = 0;
                // The same index is removed from listView1, Pictures and PictureFiles, which only
                // works while the three stay aligned.
                FocusedIndex = this.listView1.FocusedItem.Index;
                this.listView1.Items[FocusedIndex].Remove();
                this.Pictures.RemoveAt(FocusedIndex);
                this.PictureFiles.RemoveAt(FocusedIndex);
                if (this.Pictures.Count == 0)
                {
                    this.PicNameStatusLabel2.Text = "没有任何图片！";
                    // When the last picture is removed, galdebex6.jpg is shown unstretched and
                    // centred.
                    this.axPicShowX1.LoadPictureFile(Application.StartupPath + "\\galdebex6.jpg");
                    this.axPicShowX1.Stretch = false;
                    this.axPicShowX1.Center = true;
                    this.axPicShowX1.Execute();
                }
                // Marks the list as changed by enabling Save, and redraws through the tick
                // handler.
                this.保存ToolStripMenuItem.Enabled = true;
                this.timer1_Tick(null, null);
            }
        }
        /// <summary>
        /// Restarts the slideshow and records the release point, taken relative to the menu strip.
        /// 标注toolStripMenuItem10_Click later uses newPoint to place a new text box.
        /// </summary>
        private void contextMenuStrip2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.timer1.Start();
            this.newPoint = new MousePoint(e.X, e.Y);
        }
        /// <summary>
        /// Clears the whole picture list, but only when the list view has a focused item. Once the
        /// three collections are cleared the count test below always holds, so the placeholder
        /// image is always shown.
        /// </summary>
        private void 清空ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.timer1.Stop();
            if (this.listView1.FocusedItem != null)
            {
                this.保存ToolStripMenuItem.Enabled = true;
                this.listView1.Items.Clear();
                this.Pictures.Clear();
                this.PictureFiles.Clear();
                if (this.Pictures.Count == 0)
                {
                    this.PicNameStatusLabel2.Text = "没有任何图片！";
                    this.axPicShowX1.LoadPictureFile(Application.StartupPath + "\\galdebex6.jpg");
                    this.axPicShowX1.Stretch = false;
                    this.axPicShowX1.Center = true;
                    this.axPicShowX1.Execute();
                }
                this.timer1_Tick(null, null);
            }
        }
        /// <summary>
        /// A click on the picture control moves keyboard focus to button3.
        /// </summary>
        private void axPicShowX1_OnClick(object sender, System.EventArgs e)
        {
            this.button3.Focus();
        }
        /// <summary>
        /// Exports the slides as images. The folder is the picked name without its extension, in
        /// the picked directory: picking C:\out\show.x gives C:\out\show, and any existing folder
        /// of that name is deleted and recreated. The loop loads pages one by one. For "image" it
        /// reloads CurPicture and ends once CurPicture reaches Pictures.Count. For other sources it
        /// loads CurPicture + 1 and ends once CurPicture is 0 or less.
        /// </summary>
        private void 转换成jpg文件ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Kept here, apart from the setting that the Deactivate handler writes during the dialog.
            bool timerEnabled = this.timer1.Enabled;
            this.timer1.Stop();
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Multiselect = false;
            this.openFileDialog1.Title = "转换成jpg文件：";
            // The dialog is used to pick a name. The folder of that name, made in the chosen
            // folder, receives the exported images.
            this.openFileDialog1.Filter = "目录(*.)|*.";
            this.openFileDialog1.CheckFileExists = false;
            // The name need not exist, but its directory must.
            this.openFileDialog1.CheckPathExists = true;
            if (this.openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                this.openFileDialog1.CheckFileExists = true;
                this.timer1.Enabled = timerEnabled;
                return;
            }
            {
                string folder = Path.GetDirectoryName(this.openFileDialog1.FileName) + @"\" + Path.GetFileNameWithoutExtension(this.openFileDialog1.FileName);
                if (Directory.Exists(folder))
                {
                    try
                    {
                        Directory.Delete(folder, true);
                    }
                    catch { }
                }
                Directory.CreateDirectory(folder);
                this.toolStripProgressBar1.Value = 10;
                this.toolStripProgressBar1.Visible = true;
                this.timer2.Start();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // The status turns red while converting and goes back to black only when the loop
                // finishes without an exception.
                this.PicNameStatusLabel2.ForeColor = Color.Red;
                this.PicNameStatusLabel2.Text = "转换开始...";
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
                try
                {
                    lock (this)
                    {
                        this.timer1.Stop();
                        this.CurPicture = 0;
                        while (true)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            // Each pass sleeps 200 ms after pumping messages, so every page takes
                            // at least that long.
                            Thread.Sleep(200);
                            switch (sourceType)
                            {
                                case "image":
                                    LoadNextImage(this.CurPicture, true);
                                    break;
                                default:
                                    LoadNextImage(this.CurPicture + 1, true);
                                    break;
                            }
                            this.timer1.Stop();
                            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            if (sourceType == "image")
                            {
                                if (this.CurPicture >= this.Pictures.Count)
                                {
                                    break;
                                }
                            }
                            if (this.CurPicture <= 0 && sourceType != "image")
                            {
                                break;
                            }
                        }
                        this.PicNameStatusLabel2.Text = "转换完毕";
                        System.Windows.Forms.Application.DoEvents();
                    }
                    this.PicNameStatusLabel2.Text = "转换完毕，返回到新锐幻灯片。";
                    this.PicNameStatusLabel2.ForeColor = Color.Black;
                }
                catch (System.Exception error)
                {
                    System.Windows.Forms.MessageBox.Show(error.Message);
                }
                // CurPicture is reset to 0 after both success and failure.
                CurPicture = 0;
                this.Cursor = System.Windows.Forms.Cursors.Default;
                this.Activate();
                System.Windows.Forms.Application.DoEvents();
                this.toolStripProgressBar1.Visible = false;
                Thread.Sleep(10);
                this.timer2.Stop();
                System.Windows.Forms.Application.DoEvents();
                this.timer1.Enabled = timerEnabled;
            }
        }

        /// <summary>
        /// Adds an editable text box over the current picture. It returns at once while the picture
        /// control is busy. The text colour inverts each background channel (255 − value), so
        /// background (200,100,0) gives text (55,155,255). The box goes at newPoint, or at (Width/2
        /// − 50, Height/2 − 20) when there is none or its X is below 2; an 800×600 form gives
        /// (350,280). Every exception is swallowed.
        /// </summary>
        private void 标注toolStripMenuItem10_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (axPicShowX1.Busy) { return; }

                cusTextBox1 = new CusTextBox();
                this.cusTextBox1.BackColor = btnColor.BackColor;
                this.cusTextBox1.ForeColor = Color.FromArgb(255 - cusTextBox1.BackColor.R, 255 - cusTextBox1.BackColor.G, 255 - cusTextBox1.BackColor.B);

                try
                {
                    if (this.newPoint == null || this.newPoint.StartP.X < 2)
                    {
                        this.cusTextBox1.Location = new Point(this.Width / 2 - 50, this.Height / 2 - 20);
                    }
                    else
                    {
                        this.cusTextBox1.Location = newPoint.StartP;
                    }
                }
                catch { }
                // Docking is cleared first so the later Size and Location changes take effect
                // before it is docked to fill again.
                pictureBox1.Dock = DockStyle.None;
                if (!pictureBox1IsTop)
                {
                    try
                    {
                        if (pictureBox1 != null)
                        {
                            pictureBox1.Size = new Size(0, 0);
                            // If pictureBox1 has no image, Dispose throws and the inner catch
                            // skips the remaining reset lines, but the rest of the handler still
                            // runs.
                            pictureBox1.Image.Dispose();
                            pictureBox1.Image = null;
                            this.Refresh();
                        }
                    }
                    catch { }
                }
                // Records a Text entry in drawImageType, which Save标注 counts and stores.
                drawImageType.Add(ImageType.Text);
                // When the pen menu item is disabled, the new drawing type becomes Text and the
                // drawing tool group is disabled.
                if (!激活画笔ToolStripMenuItem.Enabled)
                {
                    this.newType = ImageType.Text;
                    this.grpTool.Enabled = false;
                }
                else
                {
                    this.grpTool.Enabled = true;
                }
                this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
                this.pictureBox1.Location = axPicShowX1.Location;
                this.pictureBox1.Size = axPicShowX1.Size;
                this.pictureBox1.Dock = DockStyle.Fill;
                this.pictureBox1.Controls.Add(this.cusTextBox1);
                cusTextBox1.Focus();
                this.cusTextArray.Add(this.cusTextBox1);
                // Only the first call, while the overlay is not yet on top, captures the screen.
                // screenCopy writes Myplay.bmp, which becomes the overlay's background.
                if (!pictureBox1IsTop)
                {
                    pictureBox1.SendToBack();
                    pictureBox1.Image = null;
                    Application.DoEvents();
                    Thread.Sleep(5);
                    this.Refresh();
                    screenCopy();
                    // Image.FromFile keeps Myplay.bmp locked until the image is disposed. The
                    // Dispose earlier in this handler releases it before the next capture.
                    pictureBox1.Image = Image.FromFile(Application.StartupPath + "\\Myplay.bmp");
                }
                pictureBox1.BringToFront();
                this.pictureBox1IsTop = true;

            }
            catch { }
        }
        /// <summary>
        /// A non-negative slot means a stored annotation block starts at that index. The -1 written
        /// on load means none.
        /// </summary>
        private static bool has标注Block(int blockStart)
        {
            if (blockStart < 0) { return false; }
            return true;
        }

        /// <summary>
        /// Packs every annotation collection for the current picture into 标注arraryList as one
        /// block: a 14-int header followed by the items. Header: [0] is the block's start index,
        /// [1] is the total item count, and [2]–[13] are the counts of each collection in append
        /// order. 标注管理arrary[CurPicture] keeps the start index. Example: a list holding 5 entries
        /// plus 2 drawImageType items and 1 cusTextArray item gives [0]=5 and [1]=3, with the
        /// header at 5 and the items at 6–8.
        /// </summary>
        private void Save标注()
        {
            int i, j;
            lock (this)
            {
                // With no drawn items nothing is stored.
                if (this.drawImageType.Count == 0) { return; }
                // A CurPicture of 0 or below is written back as 1, so this method never uses slot
                // 0 of 标注管理arrary.
                if (CurPicture <= 0) { CurPicture = 1; }
                // A new array is made for each save because the list keeps a reference to the
                // header. Reusing the old array would change a header that is already stored.
                this.标注arrary = new int[14];
                this.标注管理arrary[CurPicture] = this.标注arraryList.Count;
                this.标注arrary[0] = 标注arraryList.Count;
                this.标注arrary[2] = drawImageType.Count;
                this.标注arrary[3] = this.cusTextArrayUnDo.Count;
                this.标注arrary[4] = this.cusTextArray.Count;
                this.标注arrary[5] = this.drawingListUndo.Count;
                this.标注arrary[6] = this.drawingList.Count;
                this.标注arrary[7] = this.regionCollectionUndo.Count;
                this.标注arrary[8] = this.regionCollection.Count;
                this.标注arrary[9] = this.pointArrayUndo.Count;
                this.标注arrary[10] = this.pointArray.Count;
                this.标注arrary[11] = this.regionArrayCollectionUndo.Count;
                this.标注arrary[12] = this.regionArrayCollection.Count;
                this.标注arrary[13] = this.drawImageTypeUndo.Count;
                this.标注arrary[1] = 0;
                // [1] sums counts [2]–[13]. It excludes [0], which is an index, not a count.
                for (i = 2; i < 14; i++)
                {
                    标注arrary[1] = 标注arrary[1] + 标注arrary[i];
                }
                this.标注arraryList.AddRange(this.drawImageType);
                this.标注arraryList.AddRange(this.cusTextArrayUnDo);
                this.标注arraryList.AddRange(this.cusTextArray);
                // The two drawing lists are copied through Count and getValue one item at a time
                // instead of AddRange.
                for (j = 0; j < this.drawingListUndo.Count; j++)
                {
                    this.标注arraryList.Add(this.drawingListUndo.getValue(j));
                }
                for (j = 0; j < this.drawingList.Count; j++)
                {
                    this.标注arraryList.Add(this.drawingList.getValue(j));
                }
                this.标注arraryList.AddRange(this.regionCollectionUndo);
                this.标注arraryList.AddRange(this.regionCollection);
                this.标注arraryList.AddRange(this.pointArrayUndo);
                this.标注arraryList.AddRange(this.pointArray);
                this.标注arraryList.AddRange(this.regionArrayCollectionUndo);
                this.标注arraryList.AddRange(this.regionArrayCollection);
                this.标注arraryList.AddRange(this.drawImageTypeUndo);
                // The header is inserted at the recorded start index, just before the items
                // appended above it. A reader at that index finds the header first and then
                // exactly [1] items.
                this.标注arraryList.Insert(this.标注管理arrary[CurPicture], this.标注arrary);
            }
        }
    }
}
