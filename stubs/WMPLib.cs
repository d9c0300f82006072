// Stand-in for Windows Media Player's type library (WMPLib): play states, media items, playlists and controls.
// Nothing is decoded: a media item knows its file and how long it lasts.
namespace WMPLib
{
    using System.IO;
    using System.Text;

    public enum WMPPlayState
    {
        wmppsUndefined, wmppsStopped, wmppsPaused, wmppsPlaying, wmppsScanForward, wmppsScanReverse, wmppsBuffering,
        wmppsWaiting, wmppsMediaEnded, wmppsTransitioning, wmppsReady, wmppsReconnecting, wmppsLast
    }

    public interface IWMPMedia
    {
        string sourceURL { get; }
        /// <summary>Length in seconds.</summary>
        double duration { get; }
    }

    public interface IWMPPlaylist
    {
        void appendItem(IWMPMedia pIWMPMedia);
        void clear();
    }

    public interface IWMPControls
    {
        void play();
    }

    public class WindowsMediaPlayerClass
    {
        public IWMPMedia newMedia(string bstrURL) { return new Media(bstrURL); }

        private class Media : IWMPMedia
        {
            public Media(string url) { sourceURL = url; duration = Length(url); }
            public string sourceURL { get; private set; }
            public double duration { get; private set; }

            /// <summary>A WAV file tells its length (data size / byte rate); anything else counts as 5 seconds.</summary>
            private static double Length(string path)
            {
                try
                {
                    using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
                    {
                        if (Tag(r) != "RIFF") return 5;
                        r.ReadUInt32();
                        if (Tag(r) != "WAVE") return 5;
                        uint byteRate = 0;
                        while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                        {
                            string id = Tag(r);
                            uint size = r.ReadUInt32();
                            long next = r.BaseStream.Position + size + (size & 1);
                            if (id == "fmt ") { r.ReadBytes(8); byteRate = r.ReadUInt32(); }
                            else if (id == "data" && byteRate > 0) return (double)size / byteRate;
                            r.BaseStream.Position = next;
                        }
                    }
                }
                catch (IOException) { }
                return 5;
            }

            private static string Tag(BinaryReader r) { return Encoding.ASCII.GetString(r.ReadBytes(4)); }
        }
    }
}
