/*
 * Exports PowerPoint files as GIF images through PowerPoint automation into a temp folder under
 * the given application path, then raises addPPT with the export location. The constructor creates
 * that folder when needed. loadFile starts its own PowerPoint instance on each call, opens and
 * saves the presentation, and quits PowerPoint in finally. The bool result reports only whether
 * the automation threw an exception.
 */
using System;
using System.IO;
using PowerPoint;
using Office=Microsoft.Office.Core;
 

namespace dalbevex
{
    /// <summary>
    /// Receives the export path with its last four characters removed.
    /// </summary>
    delegate void AddPPT(string pptPath);
    class ppt2jpg
    {
        private string FN;
        private string appPath;
        public event AddPPT addPPT;
        public ppt2jpg(string appPath)
        {
            // All exports share appPath\temp. The folder is created here once, not on each call.
            this.appPath = appPath + "\\temp";
            if (!Directory.Exists(this.appPath))
            {
                Directory.CreateDirectory(this.appPath);
            }
        }
        internal bool loadFile(string fn)
        {
            bool loaded;
            loaded = false;
             // Only the file name is kept, so same-named files from different folders export to
             // the same path.
             this.FN = Path.GetFileName(fn);
            // A local, so a second call on this instance exports beside the first.
            string exportPath = this.appPath + "\\" + FN;
           
            PowerPoint.ApplicationClass powerpoint = null;
            try
            {
                powerpoint = new PowerPoint.ApplicationClass();
                PowerPoint.Presentation presentation;

                // 调用powerpoint
                switch (Path.GetExtension(fn).ToLower())
                {

                    // .ppt and .pot export GIF images. Any other extension exports nothing but
                    // still returns true.
                    case ".ppt":
                        lock (this)
                        {
                            // The three MsoTriState arguments open the file read-only, as
                            // untitled, and without a window.
                            presentation = powerpoint.Presentations.Open(fn, Office.MsoTriState.msoCTrue, Office.MsoTriState.msoCTrue, Office.MsoTriState.msoFalse);
                            presentation.SaveAs(exportPath, PpSaveAsFileType.ppSaveAsGIF, Office.MsoTriState.msoCTrue);
                            presentation.Close();
                        }

                        // Removing four characters strips a four-character extension:
                        // temp\deck.ppt is passed to the event as temp\deck.
                        if (addPPT != null) { addPPT(exportPath.Substring(0, exportPath.Length - 4)); }

                        break;
                    case ".pot":
                        lock (this)
                        {
                            presentation = powerpoint.Presentations.Open(fn, Office.MsoTriState.msoCTrue, Office.MsoTriState.msoCTrue, Office.MsoTriState.msoFalse);
                            presentation.SaveAs(exportPath, PpSaveAsFileType.ppSaveAsGIF, Office.MsoTriState.msoCTrue);
                            presentation.Close();
                        }
                        if (addPPT != null) { addPPT(exportPath.Substring(0, exportPath.Length - 4)); }
                        break;

                }
                // Reached for any extension, including ones that match no case.
                loaded = true;
            }
            catch
            {
                loaded = false;
            }
            finally
            {
                // Quitting also closes a presentation that a failure left open.
                if (powerpoint != null) powerpoint.Quit();
            }
            return loaded;
        }


    }
}
