// Stand-in for Office's shared core types (Microsoft.Office.Core, office.dll): the tri-state flag,
// the WordArt presets and the Office Assistant that the PowerPoint code uses.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1 }

    public enum MsoPresetTextEffect { msoTextEffect27 = 26 }

    /// <summary>The Office Assistant; nothing is shown here, it only keeps its switches.</summary>
    public class Assistant
    {
        public bool On { get; set; }
        public bool Visible { get; set; }
    }
}
