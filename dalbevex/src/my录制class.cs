/*
 * A Windows Forms dialog that records the whole primary screen or a rectangle of it to a .wmv file
 * through Windows Media Encoder. On load it fills the profile list from the encoder's profile
 * collection and restores options from the registry. Starting a capture builds a fresh encoder
 * with a screen-capture video source and an optional audio source, crops it to the chosen
 * rectangle, works out the output name, starts encoding and writes the options back. Pause,
 * resume, stop and form activation all drive the encoder held in enc. Listeners learn of state
 * changes through eventEnableTime1 and CaptureTimeEnable1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data ;
using System.Drawing.Configuration;
using System.Drawing.Printing ;
using WMPLib;
using WMEncoderLib;
using System.Text;
using System.Runtime.InteropServices;
using System.Web;
using Microsoft.Win32;
namespace dalbevex
{
    public class my录制class : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox textBox1;
        private System.ComponentModel.IContainer components;
        private Button buttonCap;
        private GroupBox groupBox_CapSource;
        private RadioButton rbWindow;
        private RadioButton rbScreen;
        private TextBox textBox2;
        private ComboBox cbbEncProfile;
        private TextBox tbEncProfileDetail;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label6;
        private TextBox tbY;
        private Label label5;
        private TextBox tbX;
        private Label label4;
        private GroupBox groupBox5;
        private Label label7;
        private TextBox tbW;
        private TextBox tbL;
        private Button buttonSelfDefine;
        private Button bnBrowseDest;
        private TextBox tbFileSave;
        private CheckBox ckbAutoId;
        private Button buttonCapPas;
        private Button buttonCapStop;
        private GroupBox groupBox4;
        private CheckBox ckbSound;
        private ComboBox comboBox1;
        private Button buttonPlay;
        private CheckBox ckbMin;
        private CheckBox ckbShowBorder;
        public delegate void eventEnableTime(bool timeEnable);
        public delegate void CaptureTimeEnable(int state);
        /// <summary>
        /// Raised with true when a capture starts or resumes and when the form closes, and with
        /// false when it pauses or when the form is activated.
        /// </summary>
        public event eventEnableTime eventEnableTime1;
        /// <summary>
        /// Raised with 0 on start and resume, 1 on pause, 2 on stop and 3 when the form closes.
        /// </summary>
        public event CaptureTimeEnable CaptureTimeEnable1;
        /// <summary>
        /// Last rectangle drawn by DrawRectOnScreen or set by setWindow, in screen coordinates. It
        /// starts empty, so the first DrawRectOnScreen has no earlier frame to erase. The form's
        /// MouseUp copies it into the coordinate boxes.
        /// </summary>
        Rectangle lastrect =new Rectangle (0,0,0,0);
        // 声明windowsapi函数
        [DllImport("user32", EntryPoint = "SetCapture")]
        private static extern IntPtr SetCapture(IntPtr hwnd);

        [DllImport("user32", EntryPoint = "ReleaseCapture")]
        private static extern IntPtr ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(IntPtr xPoint, IntPtr yPoint);

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowRect(IntPtr hWnd, ref RECT rect);
        
        [DllImport("user32.dll")]
        private static extern IntPtr PostMessage(IntPtr hWnd, IntPtr iMsg, IntPtr wParam, IntPtr lParam);
        
        /// <summary>
        /// Mirrors the Win32 RECT edge layout; C# structs are laid out sequentially by default.
        /// Width and Height subtract edges: left 10 and right 110 give a width of 100.
        /// </summary>
        public struct RECT
        {
            public int left;                          //最左坐标
            public int top;                          //最上坐标
            public int right;                         //最右坐标
            public int bottom;                      //最下坐标
            public int Width()
            {
                return right - left;
            }
            public int Height()
            {
                return bottom - top;
            }
        };
        /// <summary>
        /// Replaced with a new instance by LoadProfilesTocbb and by every capture start, so pause,
        /// stop and Activated act on the encoder from the most recent start.
        /// </summary>
        private WMEncoder enc;
        IWMEncSourcePluginInfoManager wspim;
        /// <summary>
        /// Set when the mouse goes down on rbWindow and cleared by the form's MouseUp, so only a
        /// press that began there copies lastrect into the boxes.
        /// </summary>
        private bool bMouseCaptured;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The pause and stop buttons start disabled, rbWindow starts checked, and
        /// textBox1, textBox2 and comboBox1 are hidden. The form is TopMost and wires Load,
        /// Activated, MouseUp and FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(my录制class));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonCap = new System.Windows.Forms.Button();
            this.groupBox_CapSource = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbW = new System.Windows.Forms.TextBox();
            this.tbL = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbY = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbX = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rbWindow = new System.Windows.Forms.RadioButton();
            this.rbScreen = new System.Windows.Forms.RadioButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cbbEncProfile = new System.Windows.Forms.ComboBox();
            this.tbEncProfileDetail = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSelfDefine = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.ckbAutoId = new System.Windows.Forms.CheckBox();
            this.bnBrowseDest = new System.Windows.Forms.Button();
            this.tbFileSave = new System.Windows.Forms.TextBox();
            this.buttonCapPas = new System.Windows.Forms.Button();
            this.buttonCapStop = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ckbShowBorder = new System.Windows.Forms.CheckBox();
            this.ckbMin = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.ckbSound = new System.Windows.Forms.CheckBox();
            this.groupBox_CapSource.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(221, 466);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(469, 50);
            this.textBox1.TabIndex = 0;
            this.textBox1.Visible = false;
            this.textBox1.WordWrap = false;
            // 
            // buttonCap
            // 
            this.buttonCap.Location = new System.Drawing.Point(327, 354);
            this.buttonCap.Name = "buttonCap";
            this.buttonCap.Size = new System.Drawing.Size(75, 23);
            this.buttonCap.TabIndex = 1;
            this.buttonCap.Text = "开始录制";
            this.buttonCap.UseVisualStyleBackColor = true;
            this.buttonCap.Click += new System.EventHandler(this.buttonCap_Click);
            // 
            // groupBox_CapSource
            // 
            this.groupBox_CapSource.Controls.Add(this.groupBox5);
            this.groupBox_CapSource.Controls.Add(this.rbWindow);
            this.groupBox_CapSource.Controls.Add(this.rbScreen);
            this.groupBox_CapSource.Location = new System.Drawing.Point(12, 12);
            this.groupBox_CapSource.Name = "groupBox_CapSource";
            this.groupBox_CapSource.Size = new System.Drawing.Size(190, 210);
            this.groupBox_CapSource.TabIndex = 2;
            this.groupBox_CapSource.TabStop = false;
            this.groupBox_CapSource.Text = "录制源：";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.tbW);
            this.groupBox5.Controls.Add(this.tbL);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.tbY);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.tbX);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(10, 85);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(160, 110);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "窗口大小";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "宽:";
            // 
            // tbW
            // 
            this.tbW.Location = new System.Drawing.Point(42, 65);
            this.tbW.Name = "tbW";
            this.tbW.ReadOnly = true;
            this.tbW.Size = new System.Drawing.Size(41, 21);
            this.tbW.TabIndex = 6;
            // 
            // tbL
            // 
            this.tbL.Location = new System.Drawing.Point(110, 66);
            this.tbL.Name = "tbL";
            this.tbL.ReadOnly = true;
            this.tbL.Size = new System.Drawing.Size(41, 21);
            this.tbL.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(86, 68);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "高:";
            // 
            // tbY
            // 
            this.tbY.Location = new System.Drawing.Point(110, 34);
            this.tbY.Name = "tbY";
            this.tbY.ReadOnly = true;
            this.tbY.Size = new System.Drawing.Size(41, 21);
            this.tbY.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(89, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "Y:";
            // 
            // tbX
            // 
            this.tbX.Location = new System.Drawing.Point(42, 33);
            this.tbX.Name = "tbX";
            this.tbX.ReadOnly = true;
            this.tbX.Size = new System.Drawing.Size(41, 21);
            this.tbX.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "X:";
            // 
            // rbWindow
            // 
            this.rbWindow.AutoSize = true;
            this.rbWindow.Checked = true;
            this.rbWindow.Location = new System.Drawing.Point(10, 52);
            this.rbWindow.Name = "rbWindow";
            this.rbWindow.Size = new System.Drawing.Size(131, 16);
            this.rbWindow.TabIndex = 1;
            this.rbWindow.TabStop = true;
            this.rbWindow.Text = "录制幻灯片播放窗口";
            this.rbWindow.UseVisualStyleBackColor = true;
            this.rbWindow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbWindow_MouseDown);
            // 
            // rbScreen
            // 
            this.rbScreen.AutoSize = true;
            this.rbScreen.Location = new System.Drawing.Point(10, 21);
            this.rbScreen.Name = "rbScreen";
            this.rbScreen.Size = new System.Drawing.Size(83, 16);
            this.rbScreen.TabIndex = 0;
            this.rbScreen.Text = "全屏幕录制";
            this.rbScreen.UseVisualStyleBackColor = true;
            this.rbScreen.CheckedChanged += new System.EventHandler(this.rbScreen_CheckedChanged);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(696, 478);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox2.Size = new System.Drawing.Size(469, 20);
            this.textBox2.TabIndex = 4;
            this.textBox2.Visible = false;
            this.textBox2.WordWrap = false;
            // 
            // cbbEncProfile
            // 
            this.cbbEncProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbEncProfile.FormattingEnabled = true;
            this.cbbEncProfile.Location = new System.Drawing.Point(12, 23);
            this.cbbEncProfile.Name = "cbbEncProfile";
            this.cbbEncProfile.Size = new System.Drawing.Size(385, 20);
            this.cbbEncProfile.TabIndex = 5;
            this.cbbEncProfile.SelectedIndexChanged += new System.EventHandler(this.cbbEncProfile_SelectedIndexChanged);
            // 
            // tbEncProfileDetail
            // 
            this.tbEncProfileDetail.Location = new System.Drawing.Point(12, 52);
            this.tbEncProfileDetail.Multiline = true;
            this.tbEncProfileDetail.Name = "tbEncProfileDetail";
            this.tbEncProfileDetail.ReadOnly = true;
            this.tbEncProfileDetail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbEncProfileDetail.Size = new System.Drawing.Size(477, 143);
            this.tbEncProfileDetail.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonSelfDefine);
            this.groupBox2.Controls.Add(this.cbbEncProfile);
            this.groupBox2.Controls.Add(this.tbEncProfileDetail);
            this.groupBox2.Location = new System.Drawing.Point(222, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(503, 210);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "压缩选项";
            // 
            // buttonSelfDefine
            // 
            this.buttonSelfDefine.Location = new System.Drawing.Point(414, 20);
            this.buttonSelfDefine.Name = "buttonSelfDefine";
            this.buttonSelfDefine.Size = new System.Drawing.Size(75, 23);
            this.buttonSelfDefine.TabIndex = 7;
            this.buttonSelfDefine.Text = "自定义项目";
            this.buttonSelfDefine.UseVisualStyleBackColor = true;
            this.buttonSelfDefine.Click += new System.EventHandler(this.buttonSelfDefine_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonPlay);
            this.groupBox3.Controls.Add(this.ckbAutoId);
            this.groupBox3.Controls.Add(this.bnBrowseDest);
            this.groupBox3.Controls.Add(this.tbFileSave);
            this.groupBox3.Location = new System.Drawing.Point(222, 228);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(503, 100);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "录制文件保存位置：";
            // 
            // buttonPlay
            // 
            this.buttonPlay.Location = new System.Drawing.Point(14, 61);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(107, 23);
            this.buttonPlay.TabIndex = 3;
            this.buttonPlay.Text = "播播放已录文件";
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // ckbAutoId
            // 
            this.ckbAutoId.AutoSize = true;
            this.ckbAutoId.Checked = true;
            this.ckbAutoId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAutoId.Location = new System.Drawing.Point(417, 33);
            this.ckbAutoId.Name = "ckbAutoId";
            this.ckbAutoId.Size = new System.Drawing.Size(72, 16);
            this.ckbAutoId.TabIndex = 2;
            this.ckbAutoId.Text = "自动编号";
            this.ckbAutoId.UseVisualStyleBackColor = true;
            // 
            // bnBrowseDest
            // 
            this.bnBrowseDest.Location = new System.Drawing.Point(337, 31);
            this.bnBrowseDest.Name = "bnBrowseDest";
            this.bnBrowseDest.Size = new System.Drawing.Size(66, 23);
            this.bnBrowseDest.TabIndex = 1;
            this.bnBrowseDest.Text = "浏览...";
            this.bnBrowseDest.UseVisualStyleBackColor = true;
            this.bnBrowseDest.Click += new System.EventHandler(this.bnBrowseDest_Click);
            // 
            // tbFileSave
            // 
            this.tbFileSave.Location = new System.Drawing.Point(14, 33);
            this.tbFileSave.Name = "tbFileSave";
            this.tbFileSave.Size = new System.Drawing.Size(317, 21);
            this.tbFileSave.TabIndex = 0;
            // 
            // buttonCapPas
            // 
            this.buttonCapPas.Enabled = false;
            this.buttonCapPas.Location = new System.Drawing.Point(439, 354);
            this.buttonCapPas.Name = "buttonCapPas";
            this.buttonCapPas.Size = new System.Drawing.Size(75, 23);
            this.buttonCapPas.TabIndex = 9;
            this.buttonCapPas.Text = "暂停录制";
            this.buttonCapPas.UseVisualStyleBackColor = true;
            this.buttonCapPas.Click += new System.EventHandler(this.buttonCapPas_Click);
            // 
            // buttonCapStop
            // 
            this.buttonCapStop.Enabled = false;
            this.buttonCapStop.Location = new System.Drawing.Point(552, 354);
            this.buttonCapStop.Name = "buttonCapStop";
            this.buttonCapStop.Size = new System.Drawing.Size(75, 23);
            this.buttonCapStop.TabIndex = 10;
            this.buttonCapStop.Text = "停止录制";
            this.buttonCapStop.UseVisualStyleBackColor = true;
            this.buttonCapStop.Click += new System.EventHandler(this.buttonCapStop_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ckbShowBorder);
            this.groupBox4.Controls.Add(this.ckbMin);
            this.groupBox4.Controls.Add(this.comboBox1);
            this.groupBox4.Controls.Add(this.ckbSound);
            this.groupBox4.Location = new System.Drawing.Point(12, 228);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(190, 100);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "录制选项：";
            // 
            // ckbShowBorder
            // 
            this.ckbShowBorder.AutoSize = true;
            this.ckbShowBorder.Checked = true;
            this.ckbShowBorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbShowBorder.Location = new System.Drawing.Point(10, 69);
            this.ckbShowBorder.Name = "ckbShowBorder";
            this.ckbShowBorder.Size = new System.Drawing.Size(120, 16);
            this.ckbShowBorder.TabIndex = 3;
            this.ckbShowBorder.Text = "显示录制区域边框";
            this.ckbShowBorder.UseVisualStyleBackColor = true;
            // 
            // ckbMin
            // 
            this.ckbMin.AutoSize = true;
            this.ckbMin.Checked = true;
            this.ckbMin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbMin.Location = new System.Drawing.Point(10, 46);
            this.ckbMin.Name = "ckbMin";
            this.ckbMin.Size = new System.Drawing.Size(96, 16);
            this.ckbMin.TabIndex = 2;
            this.ckbMin.Text = "录制时最小化";
            this.ckbMin.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(92, 17);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(78, 20);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.Visible = false;
            // 
            // ckbSound
            // 
            this.ckbSound.AutoSize = true;
            this.ckbSound.Checked = true;
            this.ckbSound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbSound.Location = new System.Drawing.Point(10, 20);
            this.ckbSound.Name = "ckbSound";
            this.ckbSound.Size = new System.Drawing.Size(72, 16);
            this.ckbSound.TabIndex = 0;
            this.ckbSound.Text = "录制声音";
            this.ckbSound.UseVisualStyleBackColor = true;
            // 
            // my录制class
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 387);
            this.Controls.Add(this.buttonCapStop);
            this.Controls.Add(this.buttonCapPas);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonCap);
            this.Controls.Add(this.groupBox_CapSource);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "my录制class";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "屏幕录制";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.my录制class_FormClosed);
            this.Activated += new System.EventHandler(this.my录制class_Activated);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.my录制class_MouseUp);
            this.Load += new System.EventHandler(this.my录制class_Load);
            this.groupBox_CapSource.ResumeLayout(false);
            this.groupBox_CapSource.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// If creating the encoder throws, enc is left unassigned, a message asks for the
        /// component, and WMEncoder.exe is launched from the application folder.
        /// </summary>
        public my录制class()
        {
            try
            {
                //
                // Windows 窗体设计器支持所必需的
                //
                InitializeComponent();
                enc = new WMEncoder();
                bMouseCaptured = false;
            }
            catch (Exception excep )
            {
                MessageBox.Show(excep.Message  +"\n\n\n\t请安装WMEcoder组件！", "提示信息");
                System.Diagnostics.Process.Start(Application.StartupPath + @"\WMEncoder.exe");
            }
        }
        /// <summary>
        /// Returns 0 for full-screen mode. In window mode it returns 1 while idle, when the start
        /// button is enabled, and 2 while a capture runs or is paused, because starting disables
        /// every control and only stop re-enables them.
        /// </summary>
        public int isScreen
        {
            get
            {
                if (rbScreen.Checked)
                    return 0;
                if (this.buttonCap.Enabled)
                    return 1;
                else
                    return 2;
            }
        }
        private void my录制class_Load(object sender, System.EventArgs e)
        {
            // Runs before the try block and reads CurProfile itself, so the profile selection is
            // restored even if the option reads below fail.
            LoadProfilesTocbb();
            try
            {
                tbFileSave.Text = LoadSetting("NewFile");
                LoadSetting("rbWindow");
                // Convert.ToBoolean("") throws FormatException, so on a first run with nothing
                // stored the first failing read jumps to the empty catch. Every later option then
                // keeps its designer default. Setting rbScreen to true also fires
                // rbScreen_CheckedChanged, which fills the boxes with the full screen.
                rbWindow.Checked = Convert.ToBoolean (LoadSetting("rbWindow"));
                rbScreen.Checked =Convert.ToBoolean ( LoadSetting("rbScreen"));
                ckbAutoId.Checked = Convert.ToBoolean ( LoadSetting("AutoId"));
                ckbSound.Checked = Convert.ToBoolean ( LoadSetting("ckbSound" ));
                ckbMin.Checked = Convert.ToBoolean ( LoadSetting("ckbMin"));
                ckbShowBorder.Checked = Convert.ToBoolean ( LoadSetting("ckbShowBorder"));
            }
            catch (Exception )
	        {
		
	        }
        }
        /// <summary>
        /// Stores every value as a string. It returns true after the write and false on any
        /// exception.
        /// </summary>
        private bool SaveSetting(string strSetting, string strValue)
        {
            try
            {
                // Settings live under HKLM\Software\alrovio, opened for writing. Without write
                // access the call fails and returns false, which no caller checks.
                RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("Software",true );
                RegistryKey hotCaptureKey = softwareKey.CreateSubKey("alrovio");
                hotCaptureKey.SetValue(strSetting, strValue);
                hotCaptureKey.Close();
                softwareKey.Close();
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }
        /// <summary>
        /// Any exception is swallowed and yields "", so callers cannot tell a failed read from a
        /// value that was never stored.
        /// </summary>
        private string LoadSetting(string strSetting)
        {
            string strValue = "";
            try
            {
                RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("Software", true);
                RegistryKey hotCaptureKey = softwareKey.CreateSubKey("alrovio");
                // A missing value reads as "". CreateSubKey creates the key even when only reading.
                strValue = hotCaptureKey.GetValue(strSetting, "").ToString();
                hotCaptureKey.Close();
                softwareKey.Close();
            }
            catch (Exception )
            {
            }
            return strValue;
        }
        /// <summary>
        /// ControlPaint.DrawReversibleFrame inverts the pixels it covers, so drawing the same
        /// rectangle twice restores the screen. The method redraws lastrect to erase the old frame,
        /// draws the new one, and remembers it. Moving from (10,10,100,100) to (20,20,100,100)
        /// inverts the first frame back, then inverts the second.
        /// </summary>
        private void DrawRectOnScreen(Rectangle rect, float iPixel, Color color)
        {
            IntPtr hDC = GetDC(IntPtr.Zero);

            if (!lastrect.IsEmpty)
            {
                // 先用相同的参数绘制上次的矩形
                ControlPaint.DrawReversibleFrame(lastrect, color, FrameStyle.Thick);
            }

            // 记下当前的矩形
            ControlPaint.DrawReversibleFrame(rect, color, FrameStyle.Thick);
            // Remembered so the next call can erase this frame, and so MouseUp can copy it into
            // the boxes.
            lastrect = rect;
            ReleaseDC(IntPtr.Zero, hDC);
        }
        /// <summary>
        /// Creates a new encoder, refreshes its source plugins and lists profile names in reverse
        /// collection order, so the last profile appears first. Each change of selection fires
        /// cbbEncProfile_SelectedIndexChanged, which fills the detail box.
        /// </summary>
        private void LoadProfilesTocbb()
        {
            enc = new WMEncoder();
            wspim = this.enc.SourcePluginInfoManager;
            wspim.Refresh();
            IWMEncProfileCollection wspc = this.enc.ProfileCollection;
            this.cbbEncProfile.Items.Clear();
            IWMEncProfile wsp;
            for (int i = wspc.Count - 1; i >= 0; i--)
            {
                wsp = wspc.Item(i);// item(i) 方法在 VC++ 和 Visual Basic 中不需要
                cbbEncProfile.Items.Add(wsp.Name);
            }
            string strProfile = LoadSetting("CurProfile");
            // A missing setting reads as "", so the length test sends the first run to index 0.
            if (strProfile.Length > 1)
            {
                cbbEncProfile.SelectedItem = strProfile;
            }
            else
            {
                cbbEncProfile.SelectedIndex = 0;
            }
        }

        private void buttonCap_Click(object sender, System.EventArgs e)
        {
            // A fresh encoder for every capture. The source group, sources and output file set
            // below all belong to this instance.
            this.enc = new WMEncoder();

            try
            {
                IWMEncSourceGroupCollection sourceGroups = this.enc.SourceGroupCollection;
                IWMEncSourceGroup2 SG_1;
                // One source group named "SG_1" carries the screen video source. When ckbSound is
                // checked it also carries the default audio device.
                SG_1 = (IWMEncSourceGroup2)sourceGroups.Add("SG_1");
                IWMEncVideoSource2 wmVideoSource;

                wmVideoSource = (IWMEncVideoSource2)SG_1.AddSource(WMENC_SOURCE_TYPE.WMENC_VIDEO);
                if (this.ckbSound.Checked)
                {
                    IWMEncAudioSource wmAudioSource = (IWMEncAudioSource)SG_1.AddSource(WMENC_SOURCE_TYPE.WMENC_AUDIO);
                    wmAudioSource.SetInput("Default_Audio_Device", "DEVICE", "");
                }
                wmVideoSource.SetInput("ScreenCapture1", "ScreenCap", "");
                // Null when nothing is selected or the selected name is no longer in the
                // collection, and then nothing is started.
                IWMEncProfile2 iEncProfile = this.GetSelectProfile();
                if (iEncProfile == null)
                {
                    MessageBox.Show("错误！请选中 视频压缩模板！");
                    cbbEncProfile.Focus();
                    return;
                }
                //设置截取源
                if (rbWindow.Checked)
                {
                    // In window mode the screen-pixel rectangle is scaled to the video source's
                    // size. If the source reports width 1024 on a 1280-wide monitor, scrW is 0.8
                    // and x = 100 becomes a left margin of 80.
                    Size screenSize= System.Windows.Forms.SystemInformation.PrimaryMonitorSize;
                    float scrH = (float)wmVideoSource.Height / screenSize.Height;
                    float scrW = (float)wmVideoSource.Width / screenSize.Width;
                    // An empty or non-numeric box makes Convert.ToInt32 throw FormatException,
                    // which the catch below shows in a message box.
                    int x = Convert.ToInt32(tbX.Text);
                    int y = Convert.ToInt32(tbY.Text );
                    int h = Convert.ToInt32(tbL.Text);
                    int w = Convert.ToInt32(tbW.Text);
                    wmVideoSource.CroppingLeftMargin =(int)(x*scrW );
                    wmVideoSource.CroppingTopMargin =(int)(y*scrH );
                    // The scaled left and top margins are compared against the unscaled screen
                    // size.
                    if (wmVideoSource.CroppingLeftMargin > screenSize.Width)
                    {
                        MessageBox.Show("屏幕区域外！");
                        return ;
                    }
                    if (wmVideoSource.CroppingTopMargin > screenSize.Height)
                    {
                        MessageBox.Show("屏幕区域外！");
                        return;
                    }

                    // Computed in screen pixels before scaling. A 768-high screen with y = 100 and
                    // h = 600 leaves 68; a negative value means the rectangle runs past the screen
                    // edge.
                    int bottomMargin=screenSize.Height -h - y;
                    if (bottomMargin < 0)
                    {
                        MessageBox.Show("屏幕区域外！");
                        return;
                    }
                    int rightMargin = screenSize.Width - w - x;
                    if (rightMargin < 0)
                    {
                        MessageBox.Show("屏幕区域外！");
                        return;
                    }
                    wmVideoSource.CroppingRightMargin = (int)(rightMargin*scrW);
                    wmVideoSource.CroppingBottomMargin =(int)(bottomMargin* scrH);
                }
                SG_1.Profile = iEncProfile;

                if (tbFileSave.Text.Length < 1)
                {
                    MessageBox.Show("请指定保存路径！");
                    tbFileSave.Focus();
                    return;
                }
                string strfileWMV = tbFileSave.Text;
                // A dot at the start of the file name or none in it means no extension, so .wmv is
                // added before the name is split.
                if (strfileWMV.LastIndexOf(".") <= strfileWMV.LastIndexOfAny(new char[] { '\\', '/' }) + 1)
                {
                    strfileWMV += ".wmv";
                }
                // Whatever extension was typed, the output always ends in .wmv, so "a.avi" becomes
                // "a.wmv".
                string strExtension = strfileWMV.Substring(strfileWMV.LastIndexOf("."));
                strExtension = ".wmv";
                // Both separator kinds split the path, and the folder is rebuilt with backslashes.
                // For "D:/rec/clip.wmv" the folder is "D:\rec\" and the name "clip"; the name is
                // cut at its last dot.
                string[] strPathParts = strfileWMV.Split('\\', '/');
                StringBuilder strPath = new StringBuilder();
                int j = 0;
                for (j = 0; j < strPathParts.Length - 1; j++)
                {
                    strPath.Append(strPathParts[j]);
                    strPath.Append(@"\");
                }
                string strFolder = strPath.ToString();
                strfileWMV = strPathParts[strPathParts.Length - 1];
                strfileWMV = strfileWMV.Substring(0, strfileWMV.LastIndexOf('.'));
                // strPath is reused here as a scratch buffer. The loop gathers at most five
                // trailing digits of the name.
                if (ckbAutoId.Checked)
                {
                    char[] nameChars = strfileWMV.ToCharArray();
                    strPath.Remove(0, strPath.Length); ;
                    for (j = nameChars.Length - 1; j >= 0 && j >= nameChars.Length - 5; j--)
                    {
                        if (nameChars[j] < '0' || nameChars[j] > '9')
                            break;
                        strPath.Insert(0, nameChars[j]);
                    }
                    int digitCount = strPath.Length;
                    // Only a full five-digit suffix is incremented and zero-padded back to five:
                    // "clip00041" becomes "clip00042", and "clip99999" becomes "clip00000" because
                    // 100000 is cut to its last five digits. A shorter suffix gets "00000"
                    // appended, so "clip12" becomes "clip1200000".
                    if (digitCount >= 5)
                    {
                        string strNum = Convert.ToString(Convert.ToInt32(strPath.ToString()) + 1);
                        strNum = "0000000" + strNum;
                        strNum = strNum.Substring(strNum.Length - 5);
                        strfileWMV = strfileWMV.Replace(strPath.ToString(), strNum);
                    }
                    else
                        strfileWMV += "00000";
                }
                // The final name is written back to the box. The encoder reads it from there, it
                // is saved as NewFile, the play button opens it, and the next start numbers from
                // it.
                tbFileSave.Text = strFolder + strfileWMV + strExtension;
                // 设置输出文件
                enc.File.LocalFileName = tbFileSave.Text;

                // The form minimizes before the encoder starts.
                if (ckbMin.Checked)
                    this.WindowState = FormWindowState.Minimized;
                // 设置DisplayInfo对象的属性
                enc.DisplayInfo.Author = "alrovio";
                enc.DisplayInfo.Copyright = "新锐幻灯片V2.0.1";
                enc.DisplayInfo.Description = "alrovio";
                enc.DisplayInfo.Rating = "R";
                enc.DisplayInfo.Title = "alrovio";
                // 启动编码器
                this.enc.Start();
                buttonCap.Enabled = false;
                buttonCapPas.Enabled = true;
                buttonCapStop.Enabled = true;
                buttonPlay.Enabled = false;
                SaveSetting("CurProfile", iEncProfile.ProfileName);
                SaveSetting("NewFile", this.tbFileSave.Text);
                SaveSetting("rbScreen", Convert.ToString(this.rbScreen.Checked));
                SaveSetting("rbWindow", Convert.ToString(this.rbWindow.Checked));
                SaveSetting("tbX", tbX.Text);
                SaveSetting("tbY", tbY.Text);
                SaveSetting("tbL", tbL.Text);
                SaveSetting("tbW", tbW.Text);
                SaveSetting("AutoId", Convert.ToString(this.ckbAutoId.Checked));
                SaveSetting("ckbSound", Convert.ToString(this.ckbSound .Checked));
                SaveSetting("ckbMin", Convert.ToString(this.ckbMin .Checked));
                SaveSetting("ckbShowBorder", Convert.ToString(this.ckbShowBorder .Checked));
                // Disabling each top-level control also disables the controls inside its group
                // box. Pause and stop are then re-enabled as the only usable controls while
                // recording.
                TopMost = false;
                foreach (Control child in Controls)
                    child.Enabled = false;
                buttonCapPas.Enabled = true;
                buttonCapStop.Enabled = true;
                if (CaptureTimeEnable1 != null)
                    CaptureTimeEnable1(0);
            }
            catch (Exception ex)
            {
                // The exception type is shown next to the message. Returning here skips
                // eventEnableTime1, and the buttons stay in whatever state they had reached.
                MessageBox.Show(ex.Message  + "\n\n" + ex.GetType().ToString());
                return;
            }
            // Validation failures above return early and skip this call, and so does a thrown
            // exception.
            if (eventEnableTime1 != null)
                eventEnableTime1(true);
        }

        private void 打开主窗口ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the form, brings it to the front and restores it from minimized.
            this.Show();
            Activate();
            this.WindowState = FormWindowState.Normal;
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing only on Yes, which raises FormClosed and its notifications.
            if (MessageBox.Show("真的退出吗？", "HotCapture", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Close();
            }
        }
        /// <summary>
        /// Matches the combo box text against the current encoder's profile names and loads the
        /// first match into a new WMEncProfile2. It returns null when nothing is selected or no
        /// name matches.
        /// </summary>
        private IWMEncProfile2 GetSelectProfile()
        {
            IWMEncProfileCollection wspc = this.enc.ProfileCollection;
            IWMEncProfile2 sp = new WMEncProfile2();
            IWMEncProfile wsp;
            if (cbbEncProfile.SelectedIndex == -1)
            {
                return null;
            }
            for (int i = 0; i < wspc.Count; i++)
            {
                wsp = wspc.Item(i);
                if (cbbEncProfile.SelectedItem.ToString() == wsp.Name)
                {
                    sp.LoadFromIWMProfile(wsp);
                    return sp;
                }
            }
            return null;
        }
        /// <summary>
        /// Finds the selected profile by name and shows its description. For each selected audience
        /// it adds the friendly names of audio and video codec 0, and the video size when a video
        /// codec name was found. A codec lookup that throws leaves its name null, so that line is
        /// left out.
        /// </summary>
        private void cbbEncProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            IWMEncProfileCollection wspc = this.enc.ProfileCollection;
            IWMEncProfile wsp;
            IWMEncProfile2 sp = new WMEncProfile2();
            for (int i = 0; i < wspc.Count; i++)
            {
                wsp = wspc.Item(i);
                if (cbbEncProfile.SelectedItem.ToString() == wsp.Name)
                {
                    sp.LoadFromIWMProfile(wsp);
                    this.tbEncProfileDetail.Text = wsp.Description ;
                    this.tbEncProfileDetail.Text += "\r\n\r\n";
                    for (int j = 0; j < sp.AudienceCount; j++)
                    {
                        IWMEncAudienceObj wea = sp.get_Audience(j);
                        if (wea.Selected)
                        {
                            object objAuFriendlyName = null;
                            object objVdFriendlyName = null;
                            try
                            {
                                int iAu = wea.get_AudioCodec(0);
                                sp.EnumAudioCodec(iAu, out objAuFriendlyName);
                            }
                            catch (Exception excep )
                            {
                                
                            }
                            try
                            {
                                int iVd = wea.get_VideoCodec(0);
                                sp.EnumVideoCodec(iVd, out objVdFriendlyName);
                            }
                            catch (Exception excep )
                            {
                                
                            }
                            if (objAuFriendlyName != null)
                            {
                                this.tbEncProfileDetail.Text += "音频编码：" + objAuFriendlyName.ToString() + "\r\n";
                            }
                            if (objVdFriendlyName != null)
                            {
                                this.tbEncProfileDetail.Text += "视频编码：" + objVdFriendlyName.ToString() + "\r\n";
                                // Height and width are read from index 0 of the audience, matching
                                // the codec index used above.
                                this.tbEncProfileDetail.Text += "视频高度：" + Convert.ToString(wea.get_VideoHeight(0)) + "\t视频宽度：" + Convert.ToString(wea.get_VideoWidth(0)) + "\r\n";
                            }
                            this.tbEncProfileDetail.Text += "\r\n+++++++++++++++++++++++++\r\n";
                        }
                    }
                }
            }
        }

        private void buttonSelfDefine_Click(object sender, EventArgs e)
        {
            // Passes a fixed profile name to WMEncProfileEdit, then rebuilds the list so a saved
            // profile appears. The rebuild replaces enc and reselects CurProfile.
            WMEncProfileManager wspm = new WMEncProfileManager();
            wspm.WMEncProfileEdit("自定义项目_hot", WMENC_MEDIA_FILTER.WMENC_FILTER_NONE, 0);
            LoadProfilesTocbb();
        }

        private void bnBrowseDest_Click(object sender, EventArgs e)
        {
            // Offers only .wmv files. Cancelling leaves the path box unchanged.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "WMV文件(*.wmv)|*.wmv";
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                tbFileSave.Text = sfd.FileName;
            }
        }

        /// <summary>
        /// Stops the current encoder and re-enables every control, then returns pause, stop and
        /// play to their idle states. The pause caption is reset because buttonCapPas_Click reads
        /// its state from that text.
        /// </summary>
        private void buttonCapStop_Click(object sender, EventArgs e)
        {
            enc.Stop();
            foreach (Control child in Controls)
                child.Enabled = true;
            buttonCapPas.Enabled = false;
            buttonCapPas.Text = "暂停录制";
            buttonCapStop.Enabled = false;
            buttonPlay.Enabled = true;
            if (CaptureTimeEnable1 != null)
                CaptureTimeEnable1(2);

        }
        private void buttonCapPas_Click(object sender, EventArgs e)
        {
            // The caption is the pause state: "暂停录制" means running. Both branches and the reset in
            // buttonCapStop_Click must use exactly the same string. Activated also relies on this
            // branch to pause.
            if (buttonCapPas.Text == "暂停录制")
            {
                enc.Pause();
                buttonCapPas.Text = "取消暂停";
                if (eventEnableTime1 != null)
                    eventEnableTime1(false );
                if (CaptureTimeEnable1 != null)
                    CaptureTimeEnable1(1);
            }
            else
            {
                // Resuming minimizes the form before restarting the encoder, as the first start
                // does when ckbMin is checked.
                WindowState = FormWindowState.Minimized;
                enc.Start();
                buttonCapPas.Text = "暂停录制";
                if (eventEnableTime1 != null)
                    eventEnableTime1(true );
                if (CaptureTimeEnable1 != null)
                    CaptureTimeEnable1(0);
            }
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized ;
            try
            {
                // Opens the path through the shell's file association; a missing or unreadable
                // file is reported in a message box.
                System.Diagnostics.Process.Start(this.tbFileSave.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Fills the boxes with the whole primary monitor. On 1920x1080, tbX and tbY are 0, tbL,
        /// the height box, is 1080 and tbW is 1920.
        /// </summary>
        private void rbScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (rbScreen.Checked)
            {
                tbX.Text = Convert.ToString(0);
                tbY.Text = Convert.ToString(0);
                tbL.Text = Convert.ToString(System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height);
                tbW.Text = Convert.ToString(System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width);
            }
        }

        /// <summary>
        /// SetCapture routes mouse input to the form, so the release arrives here wherever the
        /// pointer is. The cursor is restored, the mode is set to window, and lastrect fills the
        /// boxes.
        /// </summary>
        private void my录制class_MouseUp(object sender, MouseEventArgs e)
        {
            if (bMouseCaptured)
            {
                this.Cursor = Cursors.Default ;
                bMouseCaptured = false;
                this.rbWindow.Checked = true;
                tbX.Text = Convert.ToString(lastrect.X);
                tbY.Text = Convert.ToString(lastrect.Y);
                tbL.Text = Convert.ToString(lastrect.Height );
                tbW.Text = Convert.ToString(lastrect.Width );
            }

        }

        /// <summary>
        /// Capturing on the form's handle keeps mouse messages coming to the form until the button
        /// is released, and the cross cursor shows that selection is active.
        /// </summary>
        private void rbWindow_MouseDown(object sender, MouseEventArgs e)
        {
            bMouseCaptured = true;  // 标记已经进入鼠标捕获状态
            SetCapture(this.Handle);
            this.Cursor = Cursors.Cross ;
        }
        private void rbBlock_MouseDown(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// A negative value leaves its box unchanged, but lastrect takes all four raw values.
        /// setWindow(-1, 50, 800, 600) keeps the old X box while lastrect.X becomes -1. The height
        /// goes to tbL and the width to tbW.
        /// </summary>
        public void setWindow(int x,int y,int w,int h)
        {
            if (x >= 0)
                tbX.Text = Convert.ToString(x);
            if (y >= 0)
                tbY.Text = Convert.ToString(y);
            if (w >= 0)
                tbW.Text = Convert.ToString(w);
            if (h >= 0)
                tbL.Text = Convert.ToString(h);
            lastrect = new Rectangle(x, y, w, h);
            Refresh();
        }

        private void my录制class_Activated(object sender, EventArgs e)
        {
            // Focusing the form during a running capture pauses it through the pause handler,
            // which flips the caption and sends the paused notifications.
            if(enc.RunState  == WMENC_ENCODER_STATE.WMENC_ENCODER_RUNNING)
            {
                buttonCapPas_Click(sender,e);
            }
            // Restores TopMost, which the capture start turns off.
            this.TopMost = true;
            if (eventEnableTime1 != null)
                eventEnableTime1(false );
        }

        private void my录制class_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing reports the timer as enabled and sends state 3.
            if (eventEnableTime1 != null)
                eventEnableTime1(true);
            if (CaptureTimeEnable1 != null)
                CaptureTimeEnable1(3);
        }
    }
}
