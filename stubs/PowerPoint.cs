// Stand-in for Microsoft PowerPoint (Microsoft.Office.Interop.PowerPoint, and the top-level
// PowerPoint namespace ppt2jpg.cs imports). A presentation is kept in a text file of its own
// (slides, embedded pictures with their places, text effects); SaveAs as GIF or JPG draws every
// slide to 幻灯片<n> pictures in a folder named after the file. No slide show is ever shown.
namespace Microsoft.Office.Interop.PowerPoint
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Core;

    public enum PpSaveAsFileType { ppSaveAsDefault = 11, ppSaveAsGIF = 16, ppSaveAsJPG = 17 }
    public enum PpSlideLayout { ppLayoutTitleOnly = 11, ppLayoutBlank = 12 }
    public enum PpEntryEffect { ppEffectBoxOut = 3073 }

    public class Application
    {
        private readonly Presentations presentations = new Presentations();
        private readonly Assistant assistant = new Assistant();
        private readonly SlideShowWindows windows = new SlideShowWindows();
        public MsoTriState Visible { get; set; }
        public Presentations Presentations { get { return presentations; } }
        public Assistant Assistant { get { return assistant; } }
        public SlideShowWindows SlideShowWindows { get { return windows; } }
        public void Quit() { }
    }

    public class ApplicationClass : Application { }

    public class Presentations
    {
        /// <summary>Reads a presentation; an empty file opens as a new one, any other content
        /// not in this format fails as a damaged file.</summary>
        public global::PowerPoint.Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            global::PowerPoint.Presentation pres = new global::PowerPoint.Presentation();
            string[] lines = File.ReadAllLines(_Presentation.Map(FileName));
            if (lines.Length == 0) return pres;
            if (lines[0] != _Presentation.Header) throw new COMException("PowerPoint 无法读取 " + FileName);
            _Slide slide = null;
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split('\t');
                switch (f[0])
                {
                    case "slide":
                        slide = pres.Slides.Add(pres.Slides.Count + 1, PpSlideLayout.ppLayoutBlank);
                        slide.advanceOnTime = (MsoTriState)Enum.Parse(typeof(MsoTriState), f[1]);
                        slide.advanceTime = float.Parse(f[2]);
                        slide.entryEffect = f[3] == "" ? (PpEntryEffect?)null : (PpEntryEffect)Enum.Parse(typeof(PpEntryEffect), f[3]);
                        break;
                    case "picture":
                        slide.Shapes.items.Add(new Shapes.Item { Left = float.Parse(f[1]), Top = float.Parse(f[2]), Width = float.Parse(f[3]), Height = float.Parse(f[4]), Picture = Convert.FromBase64String(f[5]) });
                        break;
                    case "text":
                        slide.Shapes.items.Add(new Shapes.Item { Left = float.Parse(f[1]), Top = float.Parse(f[2]), Size = float.Parse(f[3]), Bold = f[4] == "1", Italic = f[5] == "1", Font = f[6], Text = f[7] });
                        break;
                    default:
                        throw new COMException("PowerPoint 无法读取 " + FileName);
                }
            }
            return pres;
        }
    }

    public class _Presentation
    {
        internal const string Header = "PowerPoint stand-in presentation 1";
        private readonly Slides slides = new Slides();
        private readonly SlideShowSettings settings = new SlideShowSettings();
        public Slides Slides { get { return slides; } }
        public SlideShowSettings SlideShowSettings { get { return settings; } }

        internal static string Map(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        /// <summary>Writes the presentation, or for GIF/JPG draws its slides (720x540) to
        /// &lt;folder&gt;\幻灯片1.gif ... where the folder is FileName without its extension.</summary>
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            FileName = Map(FileName);
            if (FileFormat == PpSaveAsFileType.ppSaveAsDefault)
            {
                using (StreamWriter w = new StreamWriter(FileName))
                {
                    w.WriteLine(Header);
                    foreach (_Slide s in slides.list)
                    {
                        w.WriteLine("slide\t{0}\t{1}\t{2}", s.advanceOnTime, s.advanceTime, s.entryEffect);
                        foreach (Shapes.Item it in s.Shapes.items)
                        {
                            if (it.Picture != null)
                                w.WriteLine("picture\t{0}\t{1}\t{2}\t{3}\t{4}", it.Left, it.Top, it.Width, it.Height, Convert.ToBase64String(it.Picture));
                            else
                                w.WriteLine("text\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", it.Left, it.Top, it.Size, it.Bold ? 1 : 0, it.Italic ? 1 : 0, it.Font, it.Text);
                        }
                    }
                }
                return;
            }
            bool gif = FileFormat == PpSaveAsFileType.ppSaveAsGIF;
            string dir = Path.Combine(Path.GetDirectoryName(FileName), Path.GetFileNameWithoutExtension(FileName));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < slides.list.Count; i++)
            {
                using (Bitmap bmp = new Bitmap(720, 540))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        foreach (Shapes.Item it in slides.list[i].Shapes.items)
                        {
                            if (it.Picture != null)
                            {
                                using (Image img = Image.FromStream(new MemoryStream(it.Picture)))
                                    g.DrawImage(img, it.Left, it.Top, it.Width, it.Height);
                            }
                            else
                            {
                                FontStyle style = (it.Bold ? FontStyle.Bold : 0) | (it.Italic ? FontStyle.Italic : 0);
                                Font font = new Font(it.Font, it.Size, style, GraphicsUnit.Pixel);
                                // A font that is not installed is replaced by the default sans-serif one.
                                if (font.Name != it.Font) { font.Dispose(); font = new Font(FontFamily.GenericSansSerif, it.Size, style, GraphicsUnit.Pixel); }
                                using (font) g.DrawString(it.Text, font, Brushes.Black, it.Left, it.Top);
                            }
                        }
                    }
                    bmp.Save(Path.Combine(dir, "幻灯片" + (i + 1) + (gif ? ".gif" : ".jpg")), gif ? ImageFormat.Gif : ImageFormat.Jpeg);
                }
            }
        }

        public void Close()
        {
            slides.list.Clear();
        }
    }

    public class Slides
    {
        internal readonly List<_Slide> list = new List<_Slide>();
        internal int Count { get { return list.Count; } }

        /// <summary>Inserts a new empty slide so that it becomes number Index (from 1).</summary>
        public _Slide Add(int Index, PpSlideLayout Layout)
        {
            _Slide s = new _Slide();
            list.Insert(Index - 1, s);
            return s;
        }

        public SlideRange Range(int[] Index)
        {
            return new SlideRange { slides = Array.ConvertAll(Index, i => list[i - 1]) };
        }
    }

    public class _Slide
    {
        internal MsoTriState advanceOnTime = MsoTriState.msoFalse;
        internal float advanceTime;
        internal PpEntryEffect? entryEffect;
        private readonly Shapes shapes = new Shapes();
        public Shapes Shapes { get { return shapes; } }
        public MsoTriState FollowMasterBackground { get; set; }
    }

    public class Shapes
    {
        /// <summary>A picture (Picture set) or a text effect (Text, Font, Size).</summary>
        internal class Item
        {
            public float Left, Top, Width, Height, Size;
            public byte[] Picture;
            public string Text, Font;
            public bool Bold, Italic;
        }
        internal readonly List<Item> items = new List<Item>();

        /// <summary>Embeds the picture file's bytes at the given place and size.</summary>
        public void AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            items.Add(new Item { Picture = File.ReadAllBytes(_Presentation.Map(FileName)), Left = Left, Top = Top, Width = Width, Height = Height });
        }

        public void AddTextEffect(MsoPresetTextEffect PresetTextEffect, string Text, string FontName, float FontSize, MsoTriState FontBold, MsoTriState FontItalic, float Left, float Top)
        {
            items.Add(new Item { Text = Text, Font = FontName, Size = FontSize, Bold = FontBold != MsoTriState.msoFalse, Italic = FontItalic != MsoTriState.msoFalse, Left = Left, Top = Top });
        }
    }

    public class SlideRange
    {
        internal _Slide[] slides;
        public SlideShowTransition SlideShowTransition { get { return new SlideShowTransition { slides = slides }; } }
    }

    /// <summary>Sets the transition of every slide of a range.</summary>
    public class SlideShowTransition
    {
        internal _Slide[] slides;
        public MsoTriState AdvanceOnTime { set { foreach (_Slide s in slides) s.advanceOnTime = value; } }
        public float AdvanceTime { set { foreach (_Slide s in slides) s.advanceTime = value; } }
        public PpEntryEffect EntryEffect { set { foreach (_Slide s in slides) s.entryEffect = value; } }
    }

    /// <summary>No show window is opened here, so Run returns at once and none is counted.</summary>
    public class SlideShowSettings
    {
        public int StartingSlide { get; set; }
        public int EndingSlide { get; set; }
        public void Run() { }
    }

    public class SlideShowWindows
    {
        public int Count { get { return 0; } }
    }
}

namespace PowerPoint
{
    using Microsoft.Office.Core;
    using Interop = Microsoft.Office.Interop.PowerPoint;

    public enum PpSaveAsFileType { ppSaveAsGIF = 16, ppSaveAsJPG = 17 }

    public class ApplicationClass : Interop.ApplicationClass { }

    public class Presentation : Interop._Presentation
    {
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            base.SaveAs(FileName, (Interop.PpSaveAsFileType)FileFormat, EmbedTrueTypeFonts);
        }
    }
}
