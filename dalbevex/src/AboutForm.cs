/*
 * Shows a fixed-size, always-on-top About dialog that fades in from fully transparent, closes on
 * its OK button, and opens the vendor link in the browser with three query values. The constructor
 * stores the registration ID, sets Opacity to 0 and starts the timer, and each tick raises the
 * opacity until the timer is disposed. The two static readers use the same registry key and differ
 * only in the value name they return.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Threading;
using System.Runtime.InteropServices;  //用于调用dll程序。
using System.Windows.Forms;
using Microsoft.Win32;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace dalbevex
{
    /// <summary>
    /// AboutForm 的摘要说明。
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        /// <summary>
        /// Registration ID from the constructor; it is read only when the link is clicked, where it
        /// becomes the third query value.
        /// </summary>
        int hasID;
        /// <summary>
        /// Starts at the default 0.0 and steps by 0.1 per tick, so the form is shown at 0, 0.1, 0.2
        /// and so on.
        /// </summary>
        private double fadeOpacity;   //窗体淡入时的不透明度计数器。
        private System.Windows.Forms.Timer timer1;  //定义一个显示控制时间控件。
        private System.ComponentModel.IContainer components;
 
        private ClockLabel label1; //一定要自定义控件初始化。


        /// <summary>
        /// 传递管理员注册的唯一ID.
        /// </summary>
        /// <param name="hasID"></param>
        public AboutForm(int hasID)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            this.hasID=hasID;
            // InitializeComponent sets no Interval on timer1, so the Timer's default interval
            // paces the fade.
            this.Opacity = 0;  //初始化计数器为0.
            this.timer1.Start();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label1 = new dalbevex.ClockLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(26, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "zalreno";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(22, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "【alrovio】V2.0.1";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(22, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(192, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "Email:support@slideshow-vendor.example";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(79, 191);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(8, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(238, 185);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(34, 149);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(168, 23);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.slideshow-vendor.example";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Firebrick;
            this.label1.GradientColorTwo = System.Drawing.Color.Pink;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 56);
            this.label1.TabIndex = 0;
            this.label1.Text = "新锐幻灯片程序";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          
            this.timer1.Tick+=new EventHandler(timer1_Tick);
           
                
            // 
            // AboutForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(255, 219);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
 
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Opacity is assigned before the increment, so the first tick shows the form at 0.
            this.Opacity = fadeOpacity;
            fadeOpacity += 0.1;  //计数器自动增量。
            if (fadeOpacity >= 1)
            {
                // Disposing stops all further ticks and nothing restarts the timer, so the fade
                // runs once per form instance.
                this.timer1.Dispose();
            }
       
        }
        private static string getcpuID()
        {
            HardwareInfo info = new HardwareInfo();
            // Opens HKLM\Software for writing, and CreateSubKey creates the alrovio key when it is
            // absent. GetValue returns an empty string when cpuID is not set.
            RegistryKey rk = Registry.LocalMachine;
            RegistryKey sk1 = rk.OpenSubKey("Software", true);
            RegistryKey bk = sk1.CreateSubKey("alrovio");
            return (string)bk.GetValue("cpuID", "");
        }
        private static string gethdID()
        {
            HardwareInfo info = new HardwareInfo();
            RegistryKey rk = Registry.LocalMachine;
            RegistryKey sk1 = rk.OpenSubKey("Software", true);
            RegistryKey bk = sk1.CreateSubKey("alrovio");
            return (string)bk.GetValue("diskID", "");
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The query is id1=cpuID, id2=diskID and id3=hasID, with a literal suffix appended
            // straight after the ID. For example, hasID 42 gives id3=42TXV2.0.1. Process.Start
            // passes the string to the shell's default handler.
            System.Diagnostics.Process.Start("http://www.slideshow-vendor.example?id1=" + getcpuID() + "&id2=" + gethdID() + "&id3=" + this.hasID.ToString() + "TXV2.0.1");
        }

    }
}
