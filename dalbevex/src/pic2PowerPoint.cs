/*
 * Builds a slide show from a list of pictures. It opens an existing presentation in PowerPoint,
 * inserts one picture slide per entry ahead of its slides, and appends a closing slide. It then
 * gives the picture slides timed transitions, runs the show and blocks until it ends, and finally
 * saves and quits. Entries are file name strings, or picInfo objects when the type passed to the
 * constructor is "image"; add fills the list before ShowPresentation reads it.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using System.Threading;

namespace dalbevex
{
	using PowerPoint = Microsoft.Office.Interop.PowerPoint;
	using Office = Microsoft.Office.Core;

	//picture to powerpoint
	class pic2PowerPoint
	{
		ArrayList pictures;
		/// <summary>
		/// Count of entries that ShowPresentation loops over; both add overloads keep it in step
		/// with pictures.
		/// </summary>
		int picCount;
		string picType;

		internal pic2PowerPoint(string pictype) {
			this.picType=pictype;
			pictures=new ArrayList();
		}

		internal void add(string picName) {
			pictures.Add(picName);
			picCount++;
		}

		internal void add(ArrayList list) {
            // Replaces, rather than appends to, any entries added before. The clone keeps later
            // changes to the caller's list out of this one.
            pictures = (ArrayList)list.Clone();
            picCount = pictures.Count;
		}

		internal void ShowPresentation(string pptFile)
		{
            string fn;
            bool assistantOn;

            PowerPoint.Application app = new PowerPoint.ApplicationClass();
            app.Visible = Office.MsoTriState.msoTrue;

            PowerPoint.Presentations presSet = app.Presentations;
            PowerPoint._Presentation pres = presSet.Open(pptFile,
                Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue,
                Office.MsoTriState.msoTrue);

            PowerPoint.Slides slides = pres.Slides;
            PowerPoint._Slide slide;
            PowerPoint.Shapes shapes;
            PowerPoint.SlideShowWindows win;
            PowerPoint.SlideShowTransition transition;
            PowerPoint.SlideShowSettings ssdSet;
            PowerPoint.SlideRange picSlideRange;
            int shape_width = 750;
            int shape_height = 550;

            for (int i = 1; i < picCount + 1; i++) {
                if (picType == "image") {
                    picInfo p = (picInfo)pictures[i - 1];
                    fn = p.fn;
                    // Each axis is capped independently at 750 by 550, so a 1000 by 400 image is
                    // placed at 750 by 400 and its proportions change.
                    if (p.Width < 750) {
                        shape_width = p.Width;
                    }
                    else {
                        shape_width = 750;
                    }

                    if (p.Height < 550) {
                        shape_height = p.Height;
                    }
                    else {
                        shape_height = 550;
                    }
                    slide = slides.Add(i, PowerPoint.PpSlideLayout.ppLayoutTitleOnly);
                    // The picture is centred on the slide: a 600 by 400 image gets left 75 and top
                    // 75.
                    slide.Shapes.AddPicture(fn, Office.MsoTriState.msoFalse,
                            Office.MsoTriState.msoTrue, (750 - shape_width) / 2, (550 - shape_height) / 2, shape_width, shape_height);
                }
                else {
                    fn = (string)pictures[i - 1];
                    slide = slides.Add(i, PowerPoint.PpSlideLayout.ppLayoutTitleOnly);
                    // Plain file names leave the size variables at their 750 by 550 defaults, so
                    // these pictures fill the whole area from 0, 0.
                    slide.Shapes.AddPicture(fn, Office.MsoTriState.msoFalse,
                            Office.MsoTriState.msoTrue, (750 - shape_width) / 2, (550 - shape_height) / 2, shape_width, shape_height);
                }
            }

            slide = slides.Add(picCount + 1, PowerPoint.PpSlideLayout.ppLayoutBlank);

            // 如果不设置FollowMasterBackground的话，添加艺术字
            // 时会出错


            slide.FollowMasterBackground = Office.MsoTriState.msoFalse;

            shapes = slide.Shapes;
            shapes.AddTextEffect( Office.MsoPresetTextEffect.msoTextEffect27,"The   End","Impact" ,96,
                Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse, 230, 200);

            int[] picSlides = new int[picCount];
            for (int j = 0; j < picCount; j++) {
                picSlides[j] = j + 1;
            }

            // Only slides 1 through picCount get the transition; the end slide keeps its own.
            picSlideRange = slides.Range(picSlides);

            transition = picSlideRange.SlideShowTransition;

            transition.AdvanceOnTime = Office.MsoTriState.msoTrue;
            transition.AdvanceTime = 3;//每页多少秒
            transition.EntryEffect = PowerPoint.PpEntryEffect.ppEffectBoxOut;

            // the PowerPoint Assistant
            assistantOn = app.Assistant.On;
            app.Assistant.On = false;//暂时关闭之

            // start slide show
            ssdSet = pres.SlideShowSettings;
            ssdSet.StartingSlide = 1;
            ssdSet.EndingSlide = 1;
            ssdSet.Run();

            win = app.SlideShowWindows;
            // Polls every 100 ms and blocks the calling thread until every slide show window has
            // closed.
            while (win.Count >= 1) {
                Thread.Sleep(100);
            }

            if (assistantOn) {
                app.Assistant.On = true;
                app.Assistant.Visible = false;
            }
            // Saves back to the opened file's path, now including the inserted slides.
            pres.SaveAs(pptFile,PowerPoint.PpSaveAsFileType.ppSaveAsDefault,Office.MsoTriState.msoFalse);
            pres.Close();
            app.Quit();

        }
    }
}
