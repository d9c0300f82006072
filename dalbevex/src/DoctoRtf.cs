using System;
using System.Threading;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace dalbevex
{
    /// <summary>
    /// rtf文件已写好，target为其地址
    /// </summary>
    public delegate void LoadRTFfile(object target);

    /// <summary>
    /// 在后台用Word把doc文件转成rtf文件
    /// </summary>
    public class DoctoRtf
    {
        /// <summary>
        /// rtf文件写好后在owner的界面线程上触发
        /// </summary>
        public event LoadRTFfile loadRTFfile;
        Control owner;
        object docFile, rtfFile;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="owner">在其线程上触发loadRTFfile</param>
        /// <param name="docFile">doc文件地址</param>
        /// <param name="rtfFile">rtf文件地址</param>
        public DoctoRtf(Control owner, object docFile, object rtfFile)
        {
            this.owner = owner;
            this.docFile = docFile;
            this.rtfFile = rtfFile;
        }

        /// <summary>
        /// 开始转换
        /// </summary>
        public void doConvert()
        {
            Thread thread = new Thread(new ThreadStart(convert));
            // A background thread does not keep the process running at exit, even mid-conversion.
            thread.IsBackground = true;
            thread.Start();
        }

        void convert()
        {
            // Missing.Value leaves each optional COM parameter at Word's default.
            object missing = System.Reflection.Missing.Value;
            object readOnly = true;
            object visible = false;
            object format = Word.WdSaveFormat.wdFormatRTF;
            object saveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
            Word.Application app = null;
            try
            {
                app = new Word.Application();
                Word.Document doc = app.Documents.Open(ref docFile, ref missing, ref readOnly, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref visible, ref missing, ref missing, ref missing, ref missing);
                doc.SaveAs(ref rtfFile, ref format, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                // The RTF copy is already written by SaveAs, so the source is closed unsaved.
                doc.Close(ref saveChanges, ref missing, ref missing);
                if (loadRTFfile != null)
                {
                    // BeginInvoke runs the handlers on the owner's UI thread without waiting for
                    // them; the owner's handle must already exist.
                    owner.BeginInvoke(loadRTFfile, new object[] { rtfFile });
                }
            }
            catch
            {
                // Every failure, including Word failing to start, ends in this one message on the
                // UI thread; the exception details are not shown.
                owner.BeginInvoke(new MethodInvoker(delegate
                {
                    MessageBox.Show("读入文件" + docFile + "失败!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }));
            }
            finally
            {
                if (app != null)
                {
                    // Quit runs after success and failure alike, so the Word instance started here
                    // is closed without saving changes.
                    app.Quit(ref saveChanges, ref missing, ref missing);
                }
            }
        }
    }
}
