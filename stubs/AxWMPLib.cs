// Stand-in for the Windows Media Player ActiveX control wrapper (AxWMPLib.AxWindowsMediaPlayer).
// It plays nothing aloud: once play() has returned it raises PlayStateChange(wmppsPlaying), and
// wmppsMediaEnded when the media's duration is over, both from a Windows Forms timer.
namespace AxWMPLib
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using WMPLib;

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;
        public _WMPOCXEvents_PlayStateChangeEvent(int newState) { this.newState = newState; }
    }

    public class _WMPOCXEvents_WarningEvent
    {
        public string description;
        public _WMPOCXEvents_WarningEvent(string description) { this.description = description; }
    }

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly List<IWMPMedia> items = new List<IWMPMedia>();
        private readonly WindowsMediaPlayerClass player = new WindowsMediaPlayerClass();
        private readonly Timer timer = new Timer();
        private int current = -1;
        private WMPPlayState state = WMPPlayState.wmppsUndefined;

        public AxWindowsMediaPlayer()
        {
            currentPlaylist = new Playlist(this);
            Ctlcontrols = new PlayerControls(this);
            timer.Tick += Tick;
        }

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        /// <summary>The saved ActiveX state; kept but not needed here.</summary>
        public System.Windows.Forms.AxHost.State OcxState { get; set; }
        public WMPPlayState playState { get { return state; } }
        public IWMPPlaylist currentPlaylist { get; private set; }
        public IWMPControls Ctlcontrols { get; private set; }

        public IWMPMedia newMedia(string bstrURL) { return player.newMedia(bstrURL); }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Stops playback (raising wmppsStopped if something was playing) and empties the playlist.</summary>
        public void close()
        {
            timer.Stop();
            items.Clear();
            current = -1;
            if (state == WMPPlayState.wmppsPlaying)
                SetState(WMPPlayState.wmppsStopped);
        }

        /// <summary>Starts the current item (the first one when there is none) from its beginning; an ended item plays again.</summary>
        private void Play()
        {
            if (timer.Enabled || items.Count == 0)
                return;
            if (current < 0)
                current = 0;
            timer.Interval = 1;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            timer.Stop();
            if (state == WMPPlayState.wmppsPlaying)
            {
                SetState(WMPPlayState.wmppsMediaEnded);
                return;
            }
            timer.Interval = (int)Math.Max(1, Math.Min(int.MaxValue, items[current].duration * 1000));
            timer.Start();
            SetState(WMPPlayState.wmppsPlaying);
        }

        private void SetState(WMPPlayState newState)
        {
            state = newState;
            if (PlayStateChange != null)
                PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)newState));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }

        private class Playlist : IWMPPlaylist
        {
            private readonly AxWindowsMediaPlayer player;
            public Playlist(AxWindowsMediaPlayer player) { this.player = player; }
            public void appendItem(IWMPMedia pIWMPMedia) { player.items.Add(pIWMPMedia); }
            /// <summary>Empties the playlist; the item that played is no longer current.</summary>
            public void clear() { player.items.Clear(); player.current = -1; }
        }

        private class PlayerControls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer player;
            public PlayerControls(AxWindowsMediaPlayer player) { this.player = player; }
            public void play() { player.Play(); }
        }
    }
}
