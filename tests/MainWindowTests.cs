/*
 * Drives the main window through its own controls. Each test shows a form whose INI file points
 * into a temp folder, raises control events or clicks menu items, and checks the layout, title,
 * colour and timer state that result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dalbevex.Tests
{
    public class MainWindowTests
    {
        // Controls raise their own Click/KeyUp (Priv.Call "OnClick"), so handlers run through InitializeComponent's wiring.
        static void Shown(Action<mainForm> test)
        {
            string dir = Priv.TempDir("win");
            Priv.AutoClose(); // the help is not in the test host's folder
            try
            {
                using (mainForm form = new mainForm(""))
                {
                    // Settings go to an INI file in the temp folder, which the finally block
                    // deletes.
                    Priv.Set(form, "INIPath", Path.Combine(dir, "ini.ini"));
                    form.Show();
                    test(form);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PanelButtonMenuKeyFullScreenAndColourButtonWorkFromTheirControls()
        {
            Shown(form =>
            {
                Button button3 = Priv.Get<Button>(form, "button3");
                SplitContainer split = Priv.Get<SplitContainer>(form, "splitContainer1");
                // Raising OnClick runs whatever handler InitializeComponent attached; two clicks
                // collapse and then restore the left panel.
                Priv.Call(button3, "OnClick", EventArgs.Empty);
                Assert.True(split.Panel1Collapsed);
                Priv.Call(button3, "OnClick", EventArgs.Empty);
                Assert.False(split.Panel1Collapsed);

                ContextMenuStrip menu = Priv.Get<ContextMenuStrip>(form, "contextMenuStrip1");
                // Ctrl+Alt+L released on button3 opens contextMenuStrip1, which is closed again
                // before the next step.
                Priv.Call(button3, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.L));
                Assert.True(menu.Visible);
                menu.Close();

                ToolStripMenuItem full = Priv.Get<ToolStripMenuItem>(form, "全屏ToolStripMenuItem");
                StatusStrip status = Priv.Get<StatusStrip>(form, "statusStrip1");
                // Full screen hides the left panel, the status bar, the control box and the title;
                // a second click restores all four and the title text.
                full.PerformClick();
                Assert.True(full.Checked && split.Panel1Collapsed && !status.Visible && !form.ControlBox);
                Assert.Equal("", form.Text);
                full.PerformClick();
                Assert.True(!full.Checked && !split.Panel1Collapsed && status.Visible && form.ControlBox);
                Assert.Equal("新锐幻灯片 V2.0.1", form.Text);

                Button blue = Priv.Get<Button>(form, "blue");
                // A colour button copies its BackColor to both btnColor and newColor.
                Priv.Call(blue, "OnClick", EventArgs.Empty);
                Assert.Equal(blue.BackColor, Priv.Get<Button>(form, "btnColor").BackColor);
                Assert.Equal(blue.BackColor, Priv.Get<Color>(form, "newColor"));
            });
        }

        [Fact]
        public void FirstCloseInAutoModeIsCancelledAndSpeedsTheTimer()
        {
            Shown(form =>
            {
                Timer timer1 = Priv.Get<Timer>(form, "timer1");
                Assert.True(Priv.Get<RadioButton>(form, "autoTimeRadioButton1").Checked);
                // 5000 differs from the 1000 that the close sets, so the check below can see the
                // change.
                timer1.Interval = 5000;
                // The first close in auto mode is cancelled: the form stays open, loses its
                // control box and sets appExit.
                Priv.Get<ToolStripMenuItem>(form, "关闭ToolStripMenuItem").PerformClick();
                Assert.True(form.Visible && !form.IsDisposed);
                Assert.Equal(1000, timer1.Interval);
                Assert.False(form.ControlBox);
                Assert.True(Priv.Get<bool>(form, "appExit"));
                // Manual mode stops the timer, whose next tick would end the application.
                Priv.Get<RadioButton>(form, "manualTimeRadioButton2").Checked = true;
            });
        }
    }
}
