using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace dalbevex
{
    /// <summary>
    /// 每画一页前通知：i 供调用者的页号，EndPoint 该页起点
    /// </summary>
    public delegate void AddArray(int i, int EndPoint);

    /// <summary>
    /// rtf、txt文件逐页转成图片
    /// </summary>
    public class rtfToPicClass
    {
        /// <summary>
        /// 每画一页前触发。下一页时i为0（第一页，调用者从头记录）或页号（从1计）；
        /// 上一页时i为该页序号（从0计），调用者随后加一。
        /// </summary>
        public event AddArray addArray;
        PrintableRtf prtf = new PrintableRtf();
        /// <summary>
        /// i counts the pages rendered in the current pass, EndPoint is where the next page starts,
        /// starts holds where each page of the pass starts, loads counts the loaded files.
        /// </summary>
        int i, EndPoint, loads;
        ArrayList starts = new ArrayList();
        string FN = "", appPath, last = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="appPath">程序目录，图片存到其下的temp</param>
        public rtfToPicClass(string appPath)
        {
            this.appPath = appPath;
        }

        /// <summary>
        /// 装载rtf或txt文件
        /// </summary>
        /// <returns>装载是否成功</returns>
        internal bool loadFile(string fn)
        {
            clear();
            FN = Path.GetFileNameWithoutExtension(fn);
            try
            {
                if (Path.GetExtension(fn).ToLower() == ".txt")
                {
                    prtf.Font = new Font("宋体", 12f);
                    prtf.Text = File.ReadAllText(fn, Encoding.Default).Replace("\r\n", "\n");
                    return true;
                }
                string s = File.ReadAllText(fn, Encoding.GetEncoding(28591));
                if (!s.StartsWith(@"{\rtf"))
                {
                    return false;
                }
                // Mono's RTF reader drops \'xx bytes of a double-byte code page; give them as \u
                // (bytes right after a \u are its stand-in and stay).
                Match m = Regex.Match(s, @"\\ansicpg(\d+)");
                if (m.Success && m.Groups[1].Value != "1252")
                {
                    Encoding enc = Encoding.GetEncoding(int.Parse(m.Groups[1].Value));
                    s = Regex.Replace(s, @"(?<!\\u-?\d+ ?|\\'[0-9a-fA-F]{2})(\\'[0-9a-fA-F]{2})+", delegate(Match x)
                    {
                        byte[] b = new byte[x.Length / 4];
                        for (int k = 0; k < b.Length; k++) b[k] = Convert.ToByte(x.Value.Substring(k * 4 + 2, 2), 16);
                        StringBuilder sb = new StringBuilder();
                        foreach (char c in enc.GetString(b)) sb.Append(@"\u" + (short)c + "?");
                        return sb.ToString();
                    });
                }
                // Mono's RTF reader also loses the formatting before a left indent, which pages
                // do not draw anyway.
                prtf.Rtf = Regex.Replace(s, @"\\li-?\d+ ?", "");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 清除内容，从头开始
        /// </summary>
        internal void clear()
        {
            loads++;
            prtf.Clear();
            starts.Clear();
            i = 0;
            EndPoint = 0;
        }

        /// <summary>
        /// 画出下一页；最后一页之后又从第一页开始，文件名相同
        /// </summary>
        /// <param name="rect">图片大小</param>
        /// <param name="logined">false时加上试用水印</param>
        /// <returns>图片文件地址</returns>
        internal string getNextPic(Rectangle rect, bool logined)
        {
            if (EndPoint >= prtf.TextLength)
            {
                EndPoint = 0;
                i = 0;
            }
            return getPic(rect, logined, i == 0 ? 0 : i + 1);
        }

        /// <summary>
        /// 画出从字符start开始的那一页
        /// </summary>
        /// <returns>图片文件地址</returns>
        internal string getPrevPic(Rectangle rect, int start, bool logined)
        {
            i = 0;
            while (i < starts.Count && (int)starts[i] < start)
            {
                i++;
            }
            EndPoint = start;
            return getPic(rect, logined, i);
        }

        string getPic(Rectangle rect, bool logined, int index)
        {
            starts.RemoveRange(i, starts.Count - i);
            starts.Add(EndPoint);
            int loadsBefore = loads;
            if (addArray != null)
            {
                addArray(index, EndPoint);
            }
            // The handler may have opened another file and shown its first page already.
            if (loadsBefore != loads)
            {
                return last;
            }
            i++;
            last = appPath + "\\temp\\" + FN + i.ToString() + ".Jpeg";
            using (Bitmap bitmap = new Bitmap(rect.Width, rect.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // Layout in hundredths of an inch, 0.1 inch inside the page.
                EndPoint = prtf.Print(EndPoint, prtf.TextLength, new RectangleF(10, 10, rect.Width * 100f / g.DpiX - 20, rect.Height * 100f / g.DpiY - 20), rect, g);
                if (!logined)
                {
                    g.ResetClip();
                    Font font = new Font("宋体", 12f, FontStyle.Regular | FontStyle.Underline);
                    SizeF ef = g.MeasureString("新锐幻灯片 www.vendor.example", font);
                    g.DrawString("新锐幻灯片 www.vendor.example", font, new SolidBrush(Color.Red), new RectangleF((rect.Width - ef.Width - 5f) / 2f, (rect.Height - ef.Height - 10f) / 2f, ef.Width, 100f));
                    g.DrawRectangle(new Pen(Color.BurlyWood), (rect.Width - ef.Width - 6f) / 2f, (rect.Height - ef.Height - 14f) / 2f, ef.Width, ef.Height);
                }
                bitmap.Save(last, ImageFormat.Jpeg);
            }
            return last;
        }
    }
}
