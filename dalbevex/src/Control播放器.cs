/*
 * Hosts a Windows Media Player ActiveX control that plays a list of entries loaded at construction
 * and moves on whenever one finishes. playNext picks the next entry according to the registry
 * value playMode, playElementShow sends entries of type MT to play, and play starts the file and
 * subscribes the play-state handler. When playback stops or ends, that handler unsubscribes and
 * calls playNext again, so playback runs as a chain of these calls. The list position, the
 * playItem field and the miss counter are the state shared along that chain. end detaches the
 * handler and disposes the player and this control.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace dalbevex
{
    public class Control播放器 : UserControl
    {
        public delegate void playFile(string s);
        private playFile playFileHandlers;
        /// <summary>
        /// Raised at the start of every play attempt with the file name only, without its
        /// directory, before the file is checked for existence; the add and remove accessors are
        /// synchronized on the instance.
        /// </summary>
        public event playFile playFile1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                playFileHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                playFileHandlers -= value;
            }
        }
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaplayer1;
        string path = Application.StartupPath;
        public string[] StrData;
        XmlDataBase xd = new XmlDataBase();
        /// <summary>
        /// Holds at most 100 playElement entries, filled once by createPlayItemArrary; playNext
        /// casts each item back to playElement.
        /// </summary>
        ArrayList PlayItemArrary;
        /// <summary>
        /// Index of the next entry in sequential mode; it equals Count after the last entry, and
        /// playNext then wraps it to 0.
        /// </summary>
        private int playArraryPos;
        // Entries found missing one after another; playback stops once every entry was missed.
        private int missed;
        /// <summary>
        /// Entry currently being played; play reads its beiZhu field as the file path.
        /// </summary>
        public playElement playItem;
        public Control播放器()
        {
            InitializeComponent();
            createPlayItemArrary();
        }
        public void end()
        {
            // The handler is removed first so that closing the player cannot fire a stop event
            // that would start playNext on a control about to be disposed; every exception in this
            // block is swallowed.
            try
            {
                lock (this)
                {
                    {
                        try
                        {
                            this.axWindowsMediaplayer1.PlayStateChange -= new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer1_PlayStateChange);
                            if (axWindowsMediaplayer1.playState == WMPLib.WMPPlayState.wmppsPlaying)
                            {
                                axWindowsMediaplayer1.close();
                            }
                        }
                        catch { }
                        axWindowsMediaplayer1.Dispose();
                        Dispose(true);
                    }
                }
            }
            catch (Exception)
            {
            }            
        }

        public void set居中(bool 居中)
       {
           
        }
        public int play(int playElementIndex, string Mediafile)
        {
            // Subscribed on every call; each path below that does not reach playback removes it
            // again, and the handler removes it when playback stops, so normally only one
            // subscription is live.
            this.axWindowsMediaplayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer1_PlayStateChange);
            try
            {
                string filePath = playItem.beiZhu;
                if (playFileHandlers != null)
                {
                    playFileHandlers(Path.GetFileName(filePath));
                }
                // Falls back to the mt folder under the startup directory with the same file name,
                // e.g. x\a.mp4 becomes the startup directory plus \mt\a.mp4.
                if (!File.Exists(filePath))
                {
                    filePath = Application.StartupPath + "\\mt\\" + Path.GetFileName(filePath);
                    if (!File.Exists(filePath))
                    {
                        // Lets pending messages run, then blocks the UI thread for two seconds
                        // before skipping to the next entry.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(2000);
                        this.axWindowsMediaplayer1.PlayStateChange -= new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer1_PlayStateChange);
                        // Stops the chain once consecutive misses reach the list size: with 3
                        // entries all missing, misses 1 and 2 call playNext and the third stops; a
                        // missing file is the only case that returns 0.
                        if (++missed < PlayItemArrary.Count)
                        {
                            playNext();
                        }
                        return 0;
                    }
                }
                // The media is built by the embedded control and replaces its current playlist.
                WMPLib.IWMPMedia media = axWindowsMediaplayer1.newMedia(filePath);
                axWindowsMediaplayer1.currentPlaylist.clear();
                axWindowsMediaplayer1.currentPlaylist.appendItem(media);
                axWindowsMediaplayer1.Ctlcontrols.play();
                // A successful start resets the run of misses.
                missed = 0;
            }
            catch (Exception x)
            {
                // On any failure the error is shown, the handler is removed and the next entry is
                // tried; the result is still 1.
                MessageBox.Show(x.Message.ToString());
                this.axWindowsMediaplayer1.PlayStateChange -= new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer1_PlayStateChange);
                playNext();
                return 1;
            }
            return 1;
        }
        private void axWindowsMediaPlayer1_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            // Only the stopped and media-ended states advance the list; other state changes are
            // ignored.
            if (e.newState == (int)WMPLib.WMPPlayState.wmppsStopped || e.newState == (int)WMPLib.WMPPlayState.wmppsMediaEnded)
            {

                try
                {
                    if (e.newState == (int)WMPLib.WMPPlayState.wmppsStopped || e.newState == (int)WMPLib.WMPPlayState.wmppsMediaEnded)
                    {
                        // Removed before playNext because play subscribes again, and a second
                        // subscription would make the next stop call playNext twice.
                        this.axWindowsMediaplayer1.PlayStateChange -= new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer1_PlayStateChange);
                    }                    
                }
                catch (Exception)
                {

                }
                finally
                {
                    try
                    {
                        playNext();
                    }
                    catch { }
                   

                }
            }
        }
        private void cleanUP(object v)
        {
            // The flag is static, so cross-thread call checking is turned off for every control in
            // the process before v is disposed; a v that is not IDisposable throws
            // InvalidCastException.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            ((IDisposable)v).Dispose();
        }
        private void axWindowsMediaPlayer1_Warning(object sender, AxWMPLib._WMPOCXEvents_WarningEvent e)
        {
            MessageBox.Show(e.description);
        }
        
        public void playNext()
        {
            try
            {
                // An empty mode is written as 0 and nothing plays; 0 also stops; 1 picks a random
                // entry; any other value walks the list in order.
                string playMode = LoadSetting("playMode");
                if (playMode.Length < 1)
                {
                    this.SaveSetting("playMode", "0");
                    return;
                }
                if (playMode == "0")
                {
                    return;
                }
                // With 3 entries, after the entry at position 2 is taken the index is 3, so it
                // resets to 0 here.
                if (playArraryPos == PlayItemArrary.Count)
                {
                    playArraryPos = 0;
                }

                if (LoadSetting("playMode") == "1")
                {
                    Random ra = new Random();
                    // Any entry can come up, including the one just played, and the position then
                    // continues from the drawn index.
                    playArraryPos = ra.Next(PlayItemArrary.Count);
                }
                // An empty list throws here; the catch below swallows it, so playback simply
                // stops.
                playItem = (playElement)(PlayItemArrary[playArraryPos]);
                playArraryPos++;
                playElementShow();
            }
            catch
            {
            }
        }
        private void createPlayItemArrary()
        {
            try
            {
                lock (this)
                {
                    PlayItemArrary = new ArrayList();
                    PlayItemArrary.Clear();
                    playElementIO playList = new playElementIO();
                    playElement[] playArray = playList.readAll();
                    int i;
                    // A null result leaves the list empty with no message; only a non-null empty
                    // array shows the no-task message.
                    if (playArray != null)
                    {
                        // Load the array list with first 100 playElements.
                        for (i = 0; i < playArray.Length && i < 100; i++)
                        {
                            PlayItemArrary.Add(playArray[i]);
                        }
                        if (PlayItemArrary.Count == 0)
                        {
                            MessageBox.Show("没有建立播放任务！");
                        }
                    }
                }
            }
            catch
            {
            }
        }
        public void playElementShow()
        {
            try
            {
                GC.Collect();
                // Only MT entries are played; any other type calls nothing, and since no handler
                // is subscribed, the chain ends there.
                switch (playItem.playType)
                {
                    case "MT":
                        try
                        {
                            this.play(playItem.itemIndex, "MT.xml");
                        }
                        catch
                        {
                            playNext();
                        }
                        break;
                }
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Creates the program key beneath HKEY_LOCAL_MACHINE\Software if needed and writes the
        /// value; any failure, such as missing write access, returns false.
        /// </summary>
        private bool SaveSetting(string strSetting, string strValue)
        {
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey software = hklm.OpenSubKey("Software", true);
                RegistryKey programKey = software.CreateSubKey("新锐幻灯片");
                programKey.SetValue(strSetting, strValue);
                programKey.Close();
                software.Close();
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }
        /// <summary>
        /// A missing value or key reads as an empty string. The keys are opened read-only.
        /// </summary>
        private string LoadSetting(string strSetting)
        {
            String strValue = "";
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey software = hklm.OpenSubKey("Software");
                RegistryKey programKey = software.OpenSubKey("新锐幻灯片");
                //读取注册表
                strValue = programKey.GetValue(strSetting, "").ToString();
                programKey.Close();
                software.Close();
            }
            catch (Exception)
            {

            }
            return strValue;
        }


        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Exceptions from disposing the components or the base control are swallowed.
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Control播放器));
            this.axWindowsMediaplayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaplayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // axWindowsMediaplayer1
            // 
            this.axWindowsMediaplayer1.AllowDrop = true;
            this.axWindowsMediaplayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWindowsMediaplayer1.Enabled = true;
            this.axWindowsMediaplayer1.Location = new System.Drawing.Point(0, 0);
            this.axWindowsMediaplayer1.Name = "axWindowsMediaplayer1";
            this.axWindowsMediaplayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaplayer1.OcxState")));
            this.axWindowsMediaplayer1.Size = new System.Drawing.Size(692, 349);
            this.axWindowsMediaplayer1.TabIndex = 7;
            //
            // Control播放器
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axWindowsMediaplayer1);
            this.Name = "Control播放器";
            this.Size = new System.Drawing.Size(692, 349);
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaplayer1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
    /// <summary>
    /// Exception type whose ToString returns the fixed text endMedia instead of the default
    /// exception description.
    /// </summary>
    class endMedia : Exception
    {
        String strmessage;
        public endMedia()
        {
            strmessage = "endMedia";
        }
        public override string ToString()
        {
            return strmessage;
        }
    }


}
