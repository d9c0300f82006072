using System;
using System.IO;
using PowerPoint;
using Office=Microsoft.Office.Core;
 

namespace dalbevex
{
    delegate void AddPPT(string appPath);
    class ppt2jpg
    {
        private string FN;
        private string appPath;
        public event AddPPT addPPT;
        public ppt2jpg(string appPath)
        {
            // Exports go under <appPath>\temp, which is created here if it is absent.
            this.appPath = appPath + "\\temp";
            if (!Directory.Exists(this.appPath))
            {
                Directory.CreateDirectory(this.appPath);
            }
        }
        internal bool loadFile(string fn)
        {
            bool l;
            l = false;
             this.FN = Path.GetFileName(fn);
            // A local, so a second call on this instance exports beside the first.
            string appPath = this.appPath + "\\" + FN;
           
            // Any COM failure while starting PowerPoint or exporting makes loadFile return false.
            PowerPoint.ApplicationClass powerpoint = null;
            try
            {
                powerpoint = new PowerPoint.ApplicationClass();
                PowerPoint.Presentation pptSlide;

                // 调用powerpoint
                switch (Path.GetExtension(fn).ToLower())
                {

                    // .ppt and .pot export GIF images. Any other extension exports nothing but
                    // still returns true.
                    case ".ppt":
                        lock (this)
                        {
                            // Arguments after the file name: read-only, untitled, no window.
                            pptSlide = powerpoint.Presentations.Open(fn, Office.MsoTriState.msoCTrue, Office.MsoTriState.msoCTrue, Office.MsoTriState.msoFalse);
                            pptSlide.SaveAs(appPath, PpSaveAsFileType.ppSaveAsGIF, Office.MsoTriState.msoCTrue);
                            pptSlide.Close();
                        }

                        // Drops the last four characters, e.g. "...\temp\deck.ppt" becomes
                        // "...\temp\deck". This only strips the extension when it is three letters
                        // plus the dot.
                        if (addPPT != null) { addPPT(appPath.Substring(0, appPath.Length - 4)); }

                        break;
                    case ".pot":
                        lock (this)
                        {
                            pptSlide = powerpoint.Presentations.Open(fn, Office.MsoTriState.msoCTrue, Office.MsoTriState.msoCTrue, Office.MsoTriState.msoFalse);
                            pptSlide.SaveAs(appPath, PpSaveAsFileType.ppSaveAsGIF, Office.MsoTriState.msoCTrue);
                            pptSlide.Close();
                        }
                        if (addPPT != null) { addPPT(appPath.Substring(0, appPath.Length - 4)); }
                        break;

                }
                l = true;
            }
            catch
            {
                l = false;
            }
            finally
            {
                // Quitting also closes a presentation that a failure left open.
                if (powerpoint != null) powerpoint.Quit();
            }
            return l;
        }


    }
}
