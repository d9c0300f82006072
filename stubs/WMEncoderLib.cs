// Stand-in for the Windows Media Encoder type library (WMEncoderLib). It records no video: Stop writes the file
// named by File.LocalFileName as text telling what was recorded (sources, cropping, profile, display info, times).
namespace WMEncoderLib
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public enum WMENC_ENCODER_STATE
    {
        WMENC_ENCODER_STARTING = 1, WMENC_ENCODER_RUNNING = 2, WMENC_ENCODER_PAUSED = 3, WMENC_ENCODER_STOPPING = 4,
        WMENC_ENCODER_STOPPED = 5, WMENC_ENCODER_END_PREPROCESS = 6, WMENC_ENCODER_PAUSING = 7
    }

    public enum WMENC_SOURCE_TYPE { WMENC_AUDIO = 1, WMENC_VIDEO = 2, WMENC_SCRIPT = 4, WMENC_FILETRANSFER = 8 }

    public enum WMENC_MEDIA_FILTER
    {
        WMENC_FILTER_NONE = 0, WMENC_FILTER_A = 0x1, WMENC_FILTER_AV = 0x11, WMENC_FILTER_AS = 0x101, WMENC_FILTER_AVS = 0x111
    }

    public interface IWMEncFile { string LocalFileName { get; set; } }

    public interface IWMEncDisplayInfo
    {
        string Author { get; set; }
        string Copyright { get; set; }
        string Description { get; set; }
        string Rating { get; set; }
        string Title { get; set; }
    }

    public interface IWMEncSource { void SetInput(string bstrInput, string bstrScheme, string bstrInitData); }
    public interface IWMEncAudioSource : IWMEncSource { }

    public interface IWMEncVideoSource2 : IWMEncSource
    {
        int CroppingBottomMargin { get; set; }
        int CroppingTopMargin { get; set; }
        int CroppingLeftMargin { get; set; }
        int CroppingRightMargin { get; set; }
        int Height { get; }
        int Width { get; }
    }

    public interface IWMEncSourceGroup
    {
        IWMEncSource AddSource(WMENC_SOURCE_TYPE enumType);
        IWMEncProfile2 Profile { get; set; }
    }

    public interface IWMEncSourceGroup2 : IWMEncSourceGroup { }
    public interface IWMEncSourceGroupCollection { IWMEncSourceGroup Add(string bstrName); }
    public interface IWMEncSourcePluginInfoManager { void Refresh(); }

    public interface IWMEncProfile
    {
        string Name { get; }
        string Description { get; }
    }

    public interface IWMEncProfileCollection
    {
        int Count { get; }
        IWMEncProfile Item(int lIndex);
    }

    public interface IWMEncAudienceObj
    {
        bool Selected { get; }
        int get_AudioCodec(int lStreamIndex);
        int get_VideoCodec(int lStreamIndex);
        int get_VideoHeight(int lStreamIndex);
        int get_VideoWidth(int lStreamIndex);
    }

    public interface IWMEncProfile2
    {
        string ProfileName { get; }
        int AudienceCount { get; }
        IWMEncAudienceObj get_Audience(int lIndex);
        void EnumAudioCodec(int lIndex, out object pvarName);
        void EnumVideoCodec(int lIndex, out object pvarName);
        void LoadFromIWMProfile(IWMEncProfile pProfile);
        void LoadFromFile(string bstrFileName);
    }

    public class WMEncoder
    {
        private readonly SourceGroups groups = new SourceGroups();
        private readonly List<string> times = new List<string>();
        private bool prepared;

        public WMEncoder()
        {
            ProfileCollection = new Profiles(new List<Profile>(Profile.All));
            SourcePluginInfoManager = new PluginInfoManager();
            File = new EncFile();
            DisplayInfo = new DisplayInfoData();
            RunState = WMENC_ENCODER_STATE.WMENC_ENCODER_STOPPED;
        }

        public IWMEncProfileCollection ProfileCollection { get; private set; }
        public IWMEncSourcePluginInfoManager SourcePluginInfoManager { get; private set; }
        public IWMEncSourceGroupCollection SourceGroupCollection { get { return groups; } }
        public IWMEncFile File { get; private set; }
        public IWMEncDisplayInfo DisplayInfo { get; private set; }
        public WMENC_ENCODER_STATE RunState { get; private set; }

        /// <summary>Checks that there is an output file and a source group with sources and a profile.</summary>
        public void PrepareToEncode(bool bPrepare)
        {
            if (bPrepare && string.IsNullOrEmpty(File.LocalFileName))
                throw new InvalidOperationException("No output file is set.");
            if (bPrepare && !groups.List.Exists(g => g.Profile != null && g.Sources.Count > 0))
                throw new InvalidOperationException("No source group has sources and a profile.");
            prepared = bPrepare;
        }

        /// <summary>Starts a new recording, or resumes a paused one.</summary>
        public void Start()
        {
            // This stub sets RunState to running at once and raises no event, unlike the real
            // encoder, which starts asynchronously, passes through the starting state and raises
            // OnStateChange.
            if (RunState == WMENC_ENCODER_STATE.WMENC_ENCODER_RUNNING)
                return;
            if (!prepared)
                PrepareToEncode(true);
            if (RunState == WMENC_ENCODER_STATE.WMENC_ENCODER_STOPPED)
                times.Clear();
            Note(RunState == WMENC_ENCODER_STATE.WMENC_ENCODER_PAUSED ? "Resumed" : "Started");
            RunState = WMENC_ENCODER_STATE.WMENC_ENCODER_RUNNING;
        }

        public void Pause()
        {
            if (RunState != WMENC_ENCODER_STATE.WMENC_ENCODER_RUNNING)
                return;
            Note("Paused");
            RunState = WMENC_ENCODER_STATE.WMENC_ENCODER_PAUSED;
        }

        /// <summary>Ends the recording and writes the output file.</summary>
        public void Stop()
        {
            // Stopping finishes synchronously here, with RunState set to stopped at once and no
            // stopping state, unlike the real encoder, which stops asynchronously.
            if (RunState == WMENC_ENCODER_STATE.WMENC_ENCODER_STOPPED)
                return;
            Note("Stopped");
            RunState = WMENC_ENCODER_STATE.WMENC_ENCODER_STOPPED;
            prepared = false;
            StringBuilder s = new StringBuilder("Windows Media Encoder stand-in: no video was recorded.\r\n");
            s.Append("Output file: ").Append(File.LocalFileName).Append("\r\n");
            IWMEncDisplayInfo d = DisplayInfo;
            s.AppendFormat("Title: {0}\r\nAuthor: {1}\r\nCopyright: {2}\r\nDescription: {3}\r\nRating: {4}\r\n",
                d.Title, d.Author, d.Copyright, d.Description, d.Rating);
            foreach (SourceGroup g in groups.List)
            {
                s.AppendFormat("Source group {0}, profile: {1}\r\n", g.Name, g.Profile == null ? "" : g.Profile.ProfileName);
                foreach (Source src in g.Sources)
                    s.Append("  ").Append(src).Append("\r\n");
            }
            foreach (string t in times)
                s.Append(t).Append("\r\n");
            System.IO.File.WriteAllText(File.LocalFileName, s.ToString());
        }

        private void Note(string what) { times.Add(what + ": " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")); }

        private class EncFile : IWMEncFile { public string LocalFileName { get; set; } }

        private class DisplayInfoData : IWMEncDisplayInfo
        {
            public string Author { get; set; }
            public string Copyright { get; set; }
            public string Description { get; set; }
            public string Rating { get; set; }
            public string Title { get; set; }
        }

        /// <summary>The source plug-ins (screen capture, audio device, file) are built in; there is nothing to rescan.</summary>
        private class PluginInfoManager : IWMEncSourcePluginInfoManager { public void Refresh() { } }

        private class SourceGroups : IWMEncSourceGroupCollection
        {
            public readonly List<SourceGroup> List = new List<SourceGroup>();
            public IWMEncSourceGroup Add(string bstrName)
            {
                SourceGroup g = new SourceGroup(bstrName);
                List.Add(g);
                return g;
            }
        }

        private class SourceGroup : IWMEncSourceGroup2
        {
            public readonly string Name;
            public readonly List<Source> Sources = new List<Source>();
            public SourceGroup(string name) { Name = name; }
            public IWMEncProfile2 Profile { get; set; }

            public IWMEncSource AddSource(WMENC_SOURCE_TYPE enumType)
            {
                Source s;
                // Only audio and video sources are made here. Script and file-transfer sources
                // throw NotSupportedException, while the real encoder accepts them.
                if (enumType == WMENC_SOURCE_TYPE.WMENC_VIDEO)
                    s = new VideoSource();
                else if (enumType == WMENC_SOURCE_TYPE.WMENC_AUDIO)
                    s = new AudioSource();
                else
                    throw new NotSupportedException(enumType + " sources are not supported.");
                Sources.Add(s);
                return s;
            }
        }

        private class Source : IWMEncSource
        {
            protected string Input, Scheme;
            public void SetInput(string bstrInput, string bstrScheme, string bstrInitData) { Input = bstrInput; Scheme = bstrScheme; }
            public override string ToString() { return Input + " (" + Scheme + ")"; }
        }

        private class AudioSource : Source, IWMEncAudioSource
        {
            public override string ToString() { return "audio: " + base.ToString(); }
        }

        private class VideoSource : Source, IWMEncVideoSource2
        {
            public int CroppingBottomMargin { get; set; }
            public int CroppingTopMargin { get; set; }
            public int CroppingLeftMargin { get; set; }
            public int CroppingRightMargin { get; set; }
            /// <summary>A screen capture is as large as the primary screen; other inputs are not measured.</summary>
            public int Height { get { return IsScreen ? SystemInformation.PrimaryMonitorSize.Height : 0; } }
            public int Width { get { return IsScreen ? SystemInformation.PrimaryMonitorSize.Width : 0; } }
            private bool IsScreen { get { return string.Equals(Scheme, "ScreenCap", StringComparison.OrdinalIgnoreCase); } }

            public override string ToString()
            {
                return string.Format("video: {0} {1}x{2}, cropping left {3}, top {4}, right {5}, bottom {6}", base.ToString(),
                    Width, Height, CroppingLeftMargin, CroppingTopMargin, CroppingRightMargin, CroppingBottomMargin);
            }
        }
    }

    public class WMEncoderClass : WMEncoder { }

    internal class Profile : IWMEncProfile
    {
        /// <summary>The profiles every encoder lists: the built-in ones, then those made with WMEncProfileManager.</summary>
        public static readonly List<Profile> All = new List<Profile>
        {
            new Profile("Video/Audio Low (CBR)", "Video for dial-up modems, 320x240, with voice audio.", new Audience(1, 1, 320, 240)),
            new Profile("Screen Video/Audio Medium (CBR)", "Screen capture for broadband, 800x600, with voice audio.", new Audience(1, 0, 800, 600)),
            new Profile("Screen Video/Audio High (CBR)", "Screen capture for high-speed networks, 1024x768, with music-quality audio.", new Audience(0, 0, 1024, 768))
        };

        public Profile(string name, string description, params Audience[] audiences)
        {
            Name = name;
            Description = description;
            Audiences = audiences;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public Audience[] Audiences { get; private set; }
    }

    internal class Audience : IWMEncAudienceObj
    {
        private readonly int audioCodec, videoCodec, width, height;
        public Audience(int audioCodec, int videoCodec, int width, int height)
        {
            this.audioCodec = audioCodec;
            this.videoCodec = videoCodec;
            this.width = width;
            this.height = height;
        }
        public bool Selected { get { return true; } }
        public int get_AudioCodec(int lStreamIndex) { return Stream(lStreamIndex, audioCodec); }
        public int get_VideoCodec(int lStreamIndex) { return Stream(lStreamIndex, videoCodec); }
        public int get_VideoHeight(int lStreamIndex) { return Stream(lStreamIndex, height); }
        public int get_VideoWidth(int lStreamIndex) { return Stream(lStreamIndex, width); }

        /// <summary>Each audience has one audio and one video stream, index 0.</summary>
        private static int Stream(int index, int value)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException("lStreamIndex");
            return value;
        }
    }

    internal class Profiles : IWMEncProfileCollection
    {
        private readonly List<Profile> list;
        public Profiles(List<Profile> list) { this.list = list; }
        public int Count { get { return list.Count; } }
        public IWMEncProfile Item(int lIndex) { return list[lIndex]; }
    }

    public class WMEncProfile2 : IWMEncProfile2
    {
        /// <summary>
        /// The codec lists are fixed in this stub, while the real profile enumerates the installed
        /// codecs. An index past these two entries throws IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] audioCodecs = { "Windows Media Audio 9.2", "Windows Media Audio 9 Voice" };
        private static readonly string[] videoCodecs = { "Windows Media Video 9 Screen", "Windows Media Video 9" };
        private Profile profile = new Profile("", "");

        public string ProfileName { get { return profile.Name; } }
        public int AudienceCount { get { return profile.Audiences.Length; } }
        public IWMEncAudienceObj get_Audience(int lIndex) { return profile.Audiences[lIndex]; }
        public void EnumAudioCodec(int lIndex, out object pvarName) { pvarName = audioCodecs[lIndex]; }
        public void EnumVideoCodec(int lIndex, out object pvarName) { pvarName = videoCodecs[lIndex]; }
        /// <summary>
        /// A profile object that is not one of this stub's Profile instances fails the cast with
        /// InvalidCastException.
        /// </summary>
        public void LoadFromIWMProfile(IWMEncProfile pProfile) { profile = (Profile)pProfile; }

        /// <summary>Reads the name and description of a .prx profile file (root element profile).</summary>
        public void LoadFromFile(string bstrFileName)
        {
            XmlDocument x = new XmlDocument();
            x.Load(bstrFileName);
            // Only the name and description attributes are read, so the loaded profile has no
            // audiences and AudienceCount is 0. The real LoadFromFile loads the whole profile,
            // audiences and streams included.
            profile = new Profile(x.DocumentElement.GetAttribute("name"), x.DocumentElement.GetAttribute("description"));
        }
    }

    public class WMEncProfile2Class : WMEncProfile2 { }

    public class WMEncProfileManager
    {
        /// <summary>
        /// There is no profile editor here: a profile named after the file, with the first built-in profile's
        /// audiences, is added once to the profiles every encoder lists from then on.
        /// </summary>
        public void WMEncProfileEdit(string bstrFileName, WMENC_MEDIA_FILTER enumFilter, int lFlags)
        {
            string name = Path.GetFileNameWithoutExtension(bstrFileName);
            if (!Profile.All.Exists(p => p.Name == name))
                Profile.All.Add(new Profile(name, "自定义项目", Profile.All[0].Audiences));
        }
    }
}
