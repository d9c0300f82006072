using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace dalbevex
{
    /// <summary>
    /// 可逐页画出内容的RichTextBox
    /// </summary>
    public class PrintableRtf : RichTextBox
    {
        /// <summary>
        /// 从charFrom起把放得下的文本画到g上，layoutArea以百分之一英寸计，只画在bounds内
        /// </summary>
        /// <returns>下一页的起点，全部画完时为charTo</returns>
        public int Print(int charFrom, int charTo, RectangleF layoutArea, Rectangle bounds, Graphics g)
        {
            string text = Text;
            // layoutArea is in hundredths of an inch. At 96 DPI, 100 units become 96 pixels.
            float left = layoutArea.Left * g.DpiX / 100f, right = layoutArea.Right * g.DpiX / 100f;
            float y = layoutArea.Top * g.DpiY / 100f, bottom = layoutArea.Bottom * g.DpiY / 100f;
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // The clip stays set on g after Print returns.
            g.SetClip(bounds);
            int p = charFrom;
            while (p < charTo)
            {
                // One line: runs of equal font and colour, each as much as fits the width left.
                ArrayList line = new ArrayList();
                float x = left, h = 0;
                int q = p;
                // Select moves the control's own selection. After Print it is left on the last
                // character examined.
                Select(p, 1);
                HorizontalAlignment align = SelectionAlignment;
                // A line holding only a newline takes the height of its font, so blank lines keep
                // their height.
                if (text[p] == '\n')
                {
                    h = SelectionFont.GetHeight(g);
                }
                while (q < charTo && text[q] != '\n')
                {
                    Select(q, 1);
                    Font f = SelectionFont;
                    Color c = SelectionColor;
                    int e = q + 1;
                    while (e < charTo && text[e] != '\n' && sameRun(e, f, c))
                    {
                        e++;
                    }
                    int n, lines;
                    // The 1.5-line height limit lets MeasureString fit only one line. n is the
                    // number of characters that fit in the width left.
                    SizeF sz = g.MeasureString(text.Substring(q, e - q), f, new SizeF(right - x, f.GetHeight(g) * 1.5f), sf, out n, out lines);
                    // If nothing fits and the line already has pieces, the line ends here.
                    // Otherwise one character is forced so the loop always moves on.
                    if (n == 0)
                    {
                        if (x > left) break;
                        n = 1;
                        sz = g.MeasureString(text.Substring(q, 1), f, PointF.Empty, sf);
                    }
                    line.Add(new object[] { text.Substring(q, n), f, c, x, sz.Height });
                    x += sz.Width;
                    h = Math.Max(h, sz.Height);
                    q += n;
                    if (q < e)
                    {
                        // Wrapped inside the run: the spaces at the break end this line.
                        while (q < e && text[q] == ' ') q++;
                        break;
                    }
                }
                // A line that does not fit goes to the next page. The first line of a page is
                // always drawn, so each call gets past at least one line.
                if (y + h > bottom && p > charFrom)
                {
                    return p;
                }
                // With right 600 and x 400, centering shifts the pieces by 100 and right alignment
                // by 200.
                float off = align == HorizontalAlignment.Center ? (right - x) / 2 : (align == HorizontalAlignment.Right ? right - x : 0);
                foreach (object[] piece in line)
                {
                    using (SolidBrush brush = new SolidBrush((Color)piece[2]))
                    {
                        // Pieces are aligned on their bottom edges within the line height h.
                        g.DrawString((string)piece[0], (Font)piece[1], brush, (float)piece[3] + off, y + h - (float)piece[4], sf);
                    }
                }
                y += h;
                // The newline that ended the line is skipped.
                p = (q < charTo && text[q] == '\n') ? q + 1 : q;
            }
            return charTo;
        }

        bool sameRun(int pos, Font f, Color c)
        {
            Select(pos, 1);
            return SelectionFont.Equals(f) && SelectionColor == c;
        }
    }
}
