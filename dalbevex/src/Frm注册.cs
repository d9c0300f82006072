using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
namespace dalbevex
{
    /// <summary>
    /// 注册窗体：显示机器码，保存输入的注册码(HKLM\Software\alrovio 的 新锐幻灯片ID)。
    /// </summary>
    public class Frm注册 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        public Frm注册()
        {
            InitializeComponent();
            RegistryKey bk = alrovioKey();
            // GetValue gives "" when the value is absent; the cast throws if a stored value is not
            // a string.
            this.textBox1.Text = (string)bk.GetValue("cpuID", "");
            this.textBox2.Text = (string)bk.GetValue("diskID", "");
            this.ActiveControl = this.textBox3;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Size = new System.Drawing.Size(72, 20);
            this.label1.Text = "机器码一：";
            this.textBox1.Location = new System.Drawing.Point(88, 15);
            this.textBox1.Size = new System.Drawing.Size(250, 21);
            this.textBox1.ReadOnly = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Size = new System.Drawing.Size(72, 20);
            this.label2.Text = "机器码二：";
            this.textBox2.Location = new System.Drawing.Point(88, 45);
            this.textBox2.Size = new System.Drawing.Size(250, 21);
            this.textBox2.ReadOnly = true;
            this.label3.Location = new System.Drawing.Point(12, 78);
            this.label3.Size = new System.Drawing.Size(72, 20);
            this.label3.Text = "注册码：";
            this.textBox3.Location = new System.Drawing.Point(88, 75);
            this.textBox3.Size = new System.Drawing.Size(250, 21);
            this.button1.Location = new System.Drawing.Point(172, 110);
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.Text = "注册";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(263, 110);
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.Text = "取消";
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(352, 146);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.textBox1, this.label2, this.textBox2, this.label3, this.textBox3, this.button1, this.button2 });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm注册";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "注册";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static RegistryKey alrovioKey()
        {
            // Opening HKLM\Software for writing needs administrator rights; without them this
            // throws, both here and in the constructor.
            return Registry.LocalMachine.OpenSubKey("Software", true).CreateSubKey("alrovio");
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Surrounding whitespace is trimmed; a blank code keeps the form open with focus back
            // in the box.
            string code = this.textBox3.Text.Trim();
            if (code == "")
            {
                MessageBox.Show("请输入注册码！", " 提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBox3.Focus();
                return;
            }
            // The code is stored as entered, without being checked here.
            alrovioKey().SetValue("新锐幻灯片ID", code);
            MessageBox.Show("注册码已保存，下次启动本软件时生效。", " 提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.Close();
        }
    }
}
