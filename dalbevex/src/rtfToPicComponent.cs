/*
 * Renders an RTF document into a sequence of JPEG files. loadFile loads the text into a
 * PrintableRtf control and records the base file name. Each getPic call draws text from EndPoint
 * onward into a white bitmap of the requested size, then saves it in D:\temp as the base name plus
 * a running number and returns that path. EndPoint and the counter i persist between calls, and
 * once EndPoint reaches the text length the next call starts again at the beginning with number 1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace dalbevex
{
    /// <summary>
    /// rtf文件解析组件
    /// </summary>
    public class rtfToPicComponent : System.ComponentModel.Component
    {
        private System.ComponentModel.IContainer components;
        PrintableRtf prtf;
        int i, EndPoint;
        string FN;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.prtf = new dalbevex.PrintableRtf();
            this.prtf.Location = new System.Drawing.Point(0, 0);
            this.prtf.Name = "prtf";
            this.prtf.Size = new System.Drawing.Size(100, 96);
            this.prtf.TabIndex = 0;
            this.prtf.Text = "";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public rtfToPicComponent()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public rtfToPicComponent(System.ComponentModel.IContainer container)
        {
            // The container takes ownership and disposes the component along with itself.
            container.Add(this);
            InitializeComponent();
        }
        /// <summary>
        /// 装载文件
        /// </summary>
        /// <param name="fn">文件地址</param>
        /// <returns>装载是否成功</returns>
        internal bool loadFile(string fn)
        {
            bool loaded = false;
            // FN is set before loading, so it changes even when the load fails.
            FN = System.IO.Path.GetFileNameWithoutExtension(fn);
            try
            {
                prtf.LoadFile(fn);
                loaded = true;
            }
            catch
            {
            }
            // A failed load returns false instead of throwing.
            return loaded;
        }

        /// <summary>
        /// 返回rtf转成jpg文件地址
        /// </summary>
        /// <param name="rect">位图矩形</param>
        /// <returns>jpg文件地址</returns>
        internal string getPic(Rectangle rect)
        {
            string jpgFile = "";
            // Example: after the last call used up all the text, both counters reset, so the next
            // file is numbered 1 again and is drawn from the first character.
            if (EndPoint >= prtf.TextLength)
            {
                EndPoint = 0;
                i = 0;
            }
            Bitmap bitmap = new Bitmap(rect.Width, rect.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.FillRectangle(Brushes.White, rect);
            i++;
            jpgFile = "D:\\temp\\" + FN + i.ToString() + ".Jpeg";
            // The layout rectangle is enlarged by 1.05. The returned value is stored as the
            // starting index for the next call.
            EndPoint = prtf.Print(EndPoint, prtf.TextLength, new RectangleF(1, 1, rect.Width * 1.05f, rect.Height * 1.05f), rect, graphics);
            bitmap.Save(jpgFile, System.Drawing.Imaging.ImageFormat.Jpeg);
            graphics.Dispose();
            bitmap.Dispose();
            GC.Collect();
            return jpgFile;
        }
    }
}
