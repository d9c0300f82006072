/*
 * A red, multi-line annotation text box that sizes itself to its text and can be dragged while
 * Ctrl is held. Pressing Ctrl sets isMove, and two members read it: the WM_NCHITTEST override
 * turns client-area hits into caption hits, and OnMouseMove moves the box under the cursor using
 * the offset saved in OnMouseDown. Releasing any key clears isMove. A right click opens a font
 * dialog whose font and colour are applied, and every text or font change measures the text again
 * to set Size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// 无标题区窗口可移动劫持
/// </summary>
namespace dalbevex
{
    /// <summary>
    /// 窗口移动劫持
    /// </summary>
    public class CusTextBox: TextBox
    {
        /// <summary>
        ///如果仅接受标题区的举动。
        /// </summary>
        const int HTCLIENT = 1;
        /// <summary>
        /// 接受标题区和客户端区的移动（视为标题区的动作）
        /// </summary>
        const int HTCAPTION = 2;
        /// <summary>
        /// 具有标题区的窗口的无标题区
        /// </summary>
        const int WM_NCHITTEST = 0x84;

        /// <summary>
        /// 鼠标移动处理
        /// </summary>
        public bool isMove;
        /// <summary>
        /// 鼠标偏移坐标
        /// </summary>
        private Point mouse_offset;

        /// <summary>
        /// 构造
        /// </summary>
        public CusTextBox()
        {
            // Text is assigned before the handlers below are attached, so this first text does not
            // trigger a resize.
            this.Text = "请输入标注文字";
            this.MinimumSize = new Size(50, 23);
            this.MinimumSize = new Size(15, 23);
            this.ForeColor = Color.Red;
            // With word wrap off, lines break only where Enter was pressed, which suits the
            // handler that measures each line at its full width.
            this.WordWrap = false;
            this.AcceptsReturn = true;
            this.Multiline = true;
            // Both events share one handler, so typing and a font change both recompute Size.
            this.TextChanged+=new EventHandler(CusTextBox_FontChanged);
            this.FontChanged+=new EventHandler(CusTextBox_FontChanged);
            this.ImeMode = System.Windows.Forms.ImeMode.On; //允许使用中午输入
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Stores the press point inside the control, negated; OnMouseMove adds it to the
            // cursor's screen position so the grabbed point stays under the cursor.
            this.mouse_offset = new Point(-e.X, -e.Y);
            base.OnMouseDown(e);
            
            // The move cursor is shown for any button press and is reset in OnMouseUp.
            this.Cursor = Cursors.SizeAll;
            if (e.Button == MouseButtons.Right)
            {
                FontDialog dlg = new FontDialog();
                dlg.ShowColor = true;
                dlg.Font = this.Font;
                dlg.Color = this.ForeColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.Font = dlg.Font;
                    this.ForeColor = dlg.Color;
                    // After the new font is applied, the minimum size becomes the measured size of
                    // two 'I' characters in that font.
                    this.MinimumSize = getMinimumSize();
                }
                dlg.Dispose();
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            this.Cursor = Cursors.Default;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Example: the box was pressed at (10,5) and the cursor is now at screen (300,200);
            // the new top-left is screen (290,195), converted to the parent's client coordinates.
            if ((e.Button == MouseButtons.Left) && this.isMove)
            {
                Point screenMousePos = Control.MousePosition;
                screenMousePos.Offset(this.mouse_offset.X, this.mouse_offset.Y);
                this.Location = this.Parent.PointToClient(screenMousePos);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if(e.KeyCode==Keys.ControlKey)
            {
                this.isMove = true;
            }

        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // The flag is cleared by the release of any key, not only Ctrl.
            this.isMove = false;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NCHITTEST:
                    base.WndProc(ref m);

                    // While moving is on and not in the designer, a client hit is reported as a
                    // caption hit, so the system drags the control as it would a title bar; other
                    // hit results pass through unchanged.
                    if (this.isMove)
                    {
                        if (!this.DesignMode)
                        {
                            if (m.Result.ToInt32() == HTCLIENT)
                            {
                                m.Result = new IntPtr(HTCAPTION);
                            }
                        }
                    }
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }

        }

        /// <summary>
        /// 判断当下字体大小几何
        /// </summary>
        /// <returns></returns>
        private Size getMinimumSize()
        {
            SizeF size;
            Graphics g1 = this.CreateGraphics();
            size = g1.MeasureString("II", this.Font);
            g1.Dispose();
            // Fractional widths and heights are truncated toward zero.
            return new Size((int)size.Width, (int)size.Height);

        }

        /// <summary>
        /// 文本框尺寸
        /// </summary>
        /// <returns></returns>
        private Size getTextSize()
        {
            SizeF size;
            Graphics g1 = this.CreateGraphics();
            // One extra 'I' is measured after the text, so the width is one character wider than
            // the text; MeasureString counts every line for the height.
            size = g1.MeasureString(this.Text + "I", this.Font);
            g1.Dispose();
            return new Size((int)size.Width, (int)size.Height);

        }
        /// <summary>
        /// 字体改变事件
        /// </summary>
        private void CusTextBox_FontChanged(object sender, EventArgs e)
        {
            this.Size = getTextSize();
            if (this.Lines.Length > 1)
            {
                // Multiplication happens before the integer division. Example: 3 lines at font
                // height 20 give 6 - 60/10 = 0, so the height stays as measured.
                this.Height = this.Height + 6 - this.Lines.Length * this.Font.Height / 10;
            }
        }
    }
}
