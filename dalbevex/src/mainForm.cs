/*
 * Declares the GDI functions for creating a device context, copying pixels between contexts and
 * deleting a context, and holds the state of a Windows Forms form. That state covers picture
 * lists, drawing paths and regions, audio and recording objects, window size and position, and INI
 * settings. Dispose releases the designer's component container and then the base form, catching
 * and discarding any exception from either step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Web.Security;
using System.Management;
using PicShowX3XControl1;
using WMPLib;
using AxWMPLib;
using WMEncoderLib;
using Microsoft.Office.Core;
using Microsoft.Win32;

namespace dalbevex
{
    internal partial class mainForm : System.Windows.Forms.Form
    {
        #region WINDOWS
        /// <summary>
        /// Copies a rectangle of pixels from the source device context to the destination one. The
        /// raster operation code decides how source and destination pixels combine. A false result
        /// means the copy did not happen, so the destination keeps its earlier content.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(
        IntPtr hdcDest,  // handle to destination DC
        int nXDest,      // x-coord of destination upper-left corner
        int nYDest,      // y-coord of destination upper-left corner
        int nWidth,      // width of destination rectangle
        int nHeight,     // height of destination rectangle
        IntPtr hdcSrc,   // handle to source DC
        int nXSrc,       // x-coordinate of source upper-left corner
        int nYSrc,       // y-coordinate of source upper-left corner
        int dwRop        // raster operation code
        );

        /// <summary>
        /// Opens a device context for the named driver and device and returns its handle, or
        /// IntPtr.Zero if the context could not be created. In GDI, a context made by CreateDC must
        /// be released with DeleteDC, not ReleaseDC, or the handle stays allocated.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDC(
            string lpszDriver, // 驱动名称
            string lpszDevice, // 设备名称
            string lpszOutput, // 无用，可以设定位NULL
            IntPtr lpInitData  // 任意的打印机数据
        );

        /// <summary>
        /// Frees a handle obtained from CreateDC; the handle must not be used after this call,
        /// including as a BitBlt source or destination.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteDC(IntPtr hdc);
        #endregion

        #region MEMBERS
        private picInfo PicInfo;
        private Control播放器 背景音乐play;
        private my录制class recorder;

        /// <summary>
        /// Designer-owned container; Dispose releases every component registered in it, and it
        /// stays null when none was registered.
        /// </summary>
        private IContainer components;
        private OpenFileDialog openFileDialog1;
        private Timer timer1;
        private ImageType newType;
        private MousePoint newPoint;
        private bool pictureBox1IsTop;

        /// <summary>
        /// A GraphicsPath accumulates lines and figures as they are added, so it keeps growing
        /// until it is reset or replaced.
        /// </summary>
        private GraphicsPath mousePath;
        private Point[] tempPointArray;

        /// <summary>
        /// Region and GraphicsPath both hold unmanaged GDI+ handles and must be disposed when
        /// replaced, or those handles stay allocated until finalization.
        /// </summary>
        private Region[] tempRegion;
        private GraphicsPath regionPath;

        private int diameter;
        private int radius;
        private SplitContainer splitContainer1;
        private AxPicShowX3XControl1.AxPicShowX3 axPicShowX1;
        private CusTextBox cusTextBox1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel StyleStatusLabel;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripStatusLabel PicNameStatusLabel2;
        private TabPage tabPage3;
        private Button button2;
        private Button button1;
        private Splitter splitter2;
        private Button button3;
        private ImageList imageList1;
        private ComboBox StylecomboBox;
        private Label Stylelabel;
        private Label label1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private CheckBox PlacecheckBox3;
        private CheckBox PlacecheckBox2;
        private CheckBox PlacecheckBox1;
        private GroupBox groupBox3;
        private ComboBox BGStylecomboBox;
        private Label label3;
        private Button button4;
        private RadioButton StyleradioButton3;
        private RadioButton StyleradioButton2;
        private RadioButton StyleradioButton1;
        private ColorDialog colorDialog1;
        private GroupBox groupBox5;
        private Label timelabel;
        private TrackBar trackBar1;
        private RadioButton manualTimeRadioButton2;
        private RadioButton autoTimeRadioButton1;
        private ToolStripMenuItem selImageMenuItem1;
        private ToolStripMenuItem selWordMenuItem2;
        private Button button7;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton Fristbutton;
        private ToolStripButton Prevbutton;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripButton Nextbutton;
        private ToolStripButton Lastbutton;
        private GroupBox groupBox4;
        private Button button5;
        private NumericUpDown numericUpDown1;
        private Label label4;
        private ToolStripMenuItem 上一页ToolStripMenuItem;
        private ToolStripMenuItem 第一页ToolStripMenuItem;
        private ToolStripMenuItem 最后一页ToolStripMenuItem;        
        private ContextMenuStrip contextMenuStrip1;
        
        private ToolStripMenuItem 第一页ToolStripMenuItem1;
        private ToolStripMenuItem 前一页ToolStripMenuItem;        
        private ToolStripMenuItem 后一页ToolStripMenuItem;
        private ToolStripMenuItem 最后一页ToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 全屏ToolStripMenuItem;        
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem 选择图片ToolStripMenuItem;
        private ToolStripMenuItem 选择文档ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem 注册ToolStripMenuItem;
        private ToolStripMenuItem 帮助ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem 关闭ToolStripMenuItem;
        private PictureBox pictureBox1;
        private GroupBox 画笔;
        private CheckBox 激活画笔checkBox1;
        private GroupBox grpTool;
        private Button AddPath;    
        private Button AddFillCircle;
        internal Button AddHollowRectangle;
        internal Button AddFilledRectangle;
        private Button AddLine;
        internal Button AddHollowEllipse;
        internal Button AddFilledEllipse;
        private Button AddCircle;
        private GroupBox ColorBox;
        private Button blue;
        private Button Red;
        private Button btnColor;
        private Button Magenta;
        private Button White;
        private Button Black;
        private Button Yellow;
        private Button LawnGreen;
        private Button Cyan;
        private Button MoreColor;
        private Button RedoButton;
        private Button UndoButton;
        private Label label2;
        private NumericUpDown lineWidthUpDown;
        private ToolStripMenuItem 激活画笔ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem 手动ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem 关于ToolStripMenuItem;
        private Panel panel1;
        private ToolStripStatusLabel playFileNameLabel1;
        private ToolStripProgressBar toolStripProgressBar1;
        private Timer timer2;
        private GroupBox groupBox6;
        private Panel panel2;
        private ListView listView1;
        private ColumnHeader columnHeader2;
        private ToolStripMenuItem 录制ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem 转换成PowerPoint文件ToolStripMenuItem;
        private Button 添加图片button;
        private ToolStripMenuItem 保存ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem 打开ToolStripMenuItem;
        private ToolStripMenuItem 最近的文档ToolStripMenuItem;
        private ToolStripMenuItem WD1ToolStripMenuItem;
        private ToolStripMenuItem WD2toolStripMenuItem;
        private ToolStripMenuItem WD3toolStripMenuItem;
        private ToolStripMenuItem WD4ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 剔除ToolStripMenuItem;
        private ToolStripMenuItem 显示该图片ToolStripMenuItem;
        private ToolStripMenuItem 清空ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem 另存为PowerPoint文件ToolStripMenuItem;
        private ToolStripMenuItem 另存为jpg文件ToolStripMenuItem;
        private Button 背景音乐;
        private ToolStripMenuItem 标注toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator1;
        private ToolTip toolTip1;
        private ToolStripMenuItem 当前另存为jpg文件ToolStripMenuItem;        
        private ToolStripSplitButton CapturetoolStripSplitButton1;
        private Timer Capturetimer3;
        private string ShownImage;
        private string LoadedImage;
        /// <summary>
        /// ArrayList stores elements as object, so every read needs a cast to the stored type, and
        /// a wrong cast fails only at run time.
        /// </summary>
        private ArrayList Pictures;
        private ArrayList PictureFiles;
        /// <summary>
        /// Kept as a plain int, so any code that indexes the lists with it has to check it against
        /// their Count itself.
        /// </summary>
        private int CurPicture;

        private rtfToPicClass prtf;
        private bool appExit;
        private bool logined;

        /// <summary>
        /// Size and Point are structs, so assigning the form's Size or Location here stores a copy
        /// that does not follow later moves or resizes.
        /// </summary>
        Size winSize;
        Point winLocate; 
        #region ini

        /// <summary>
        /// Holds the path of the settings file, which is kept apart from the Ini instance in the
        /// next field.
        /// </summary>
        private string INIPath;
        private Ini ini1;

        #endregion
        #endregion
        #region DISPOSE
        /// <summary>
        /// Follows the standard Form disposal pattern: disposing is true for an explicit Dispose
        /// call and false on the finalizer path, where managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This outer try catches any exception from components.Dispose, so a failing component
            // never escapes Dispose.
            try
            {
                // Both conditions are needed: on the finalizer path other managed objects may
                // already be finalized, and components is null when the designer registered
                // nothing.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                try
                {
                    // Base disposal must still run after the components are released, so the Form
                    // frees its window handle and child controls; its own try makes an exception
                    // here get dropped as well.
                    base.Dispose(disposing);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
