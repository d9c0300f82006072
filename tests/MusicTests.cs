using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace dalbevex.Tests
{
    public class MusicTests
    {
        static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string[] Files = { Path.Combine(Base, "ini", "playItem.xml"), Path.Combine(Base, "xml", "updateList.xml") };
        const string Key = @"Software\新锐幻灯片";
        static readonly string[] Settings = { "playMode", "playCount" };

        [Fact]
        public void ListSavedInTheDialogPlaysInOrderInTheStatusBar()
        {
            WithMusic(new[] { "a.wav", "b.wav", "c.wav" }, (form, wavs, shown) =>
            {
                Playlist(form, dlg =>
                {
                    foreach (string w in wavs)
                        AddFile(dlg, w);
                    Priv.Get<ListView>(dlg, "lvY").Items[2].Selected = true;
                    Priv.Call(dlg, "btn上移_Click", dlg, EventArgs.Empty);
                    Priv.Get<RadioButton>(dlg, "顺序radioButton").Checked = true;
                    Priv.Call(dlg, "btn保存_Click", dlg, EventArgs.Empty);
                });
                Assert.True(Priv.Pump(() => shown.Count >= 4, 10000), string.Join(",", shown));
                Assert.Equal(new[] { "a.wav", "c.wav", "b.wav", "a.wav" }, shown.Take(4));
                // The player holds the announced entry alone, so that entry is the one it plays.
                var items = Priv.Get<List<WMPLib.IWMPMedia>>(Priv.Get<object>(Priv.Get<object>(form, "背景音乐play"), "axWindowsMediaplayer1"), "items");
                Assert.Equal(shown.Last(), Path.GetFileName(Assert.Single(items).sourceURL));
                // The change log keeps each value in its own column and reads it back from there.
                Assert.Contains("<beizhu>添加:MT0</beizhu>", File.ReadAllText(Files[1]));
                Assert.Equal("添加:MT0", new updateListElementIO().read(0)[0].beiZhu);

                // A list emptied in the dialog is saved empty.
                Playlist(form, dlg =>
                {
                    foreach (ListViewItem item in Priv.Get<ListView>(dlg, "lvY").Items)
                        item.Selected = true;
                    Priv.Call(dlg, "btn剔出_Click", dlg, EventArgs.Empty);
                    if (Priv.Get<Button>(dlg, "btn保存").Enabled)
                        Priv.Call(dlg, "btn保存_Click", dlg, EventArgs.Empty);
                });
                int rows = -1;
                Playlist(form, dlg => rows = Priv.Get<ListView>(dlg, "lvY").Items.Count);
                Assert.Equal(0, rows);
            });
        }

        [Fact]
        public void AListWhoseFilesAreAllMissingStopsOnceEachWasTried()
        {
            WithMusic(new[] { "x.wav", "y.wav" }, (form, wavs, shown) =>
            {
                // Puts a file back after six tries, so a list that kept trying could not hang the test.
                Priv.Get<ToolStripStatusLabel>(form, "playFileNameLabel1").TextChanged += delegate { if (shown.Count == 6) Wav(wavs[0]); };
                Playlist(form, dlg =>
                {
                    foreach (string w in wavs)
                        AddFile(dlg, w);
                    Priv.Get<RadioButton>(dlg, "顺序radioButton").Checked = true;
                    Priv.Call(dlg, "btn保存_Click", dlg, EventArgs.Empty);
                    foreach (string w in wavs)
                        File.Delete(w);
                });
                Assert.Equal(new[] { "x.wav", "y.wav" }, shown);
            });
        }

        [Fact]
        public void AMissingFileIsSkippedAndStopEndsTheMusic()
        {
            WithMusic(new[] { "gone.wav", "b.wav" }, (form, wavs, shown) =>
            {
                // Each entry, also the one after a skipped file, holds one subscription to the
                // player while it plays; a second one would end the next entry at once.
                var subscriptions = new List<int>();
                Priv.Get<ToolStripStatusLabel>(form, "playFileNameLabel1").TextChanged += delegate
                {
                    object player = Priv.Get<object>(Priv.Get<object>(form, "背景音乐play"), "axWindowsMediaplayer1");
                    subscriptions.Add(Priv.Get<Delegate>(player, "PlayStateChange")?.GetInvocationList().Length ?? 0);
                };
                Playlist(form, dlg =>
                {
                    foreach (string w in wavs)
                        AddFile(dlg, w);
                    Priv.Get<RadioButton>(dlg, "顺序radioButton").Checked = true;
                    Priv.Call(dlg, "btn保存_Click", dlg, EventArgs.Empty);
                    File.Delete(wavs[0]);
                });
                Assert.True(Priv.Pump(() => shown.Count >= 3, 10000), string.Join(",", shown));
                Assert.Equal(new[] { "gone.wav", "b.wav", "gone.wav" }, shown.Take(3));
                Assert.Equal(new[] { 1, 1, 1 }, subscriptions.Take(3));
                Playlist(form, dlg => Priv.Get<RadioButton>(dlg, "停止radioButton").Checked = true);
                int n = shown.Count;
                Priv.Pump(() => false, 3000);
                Assert.Equal(n, shown.Count);
                Assert.False(Priv.Get<ToolStripStatusLabel>(form, "playFileNameLabel1").Available);
            });
        }

        /// <summary>
        /// Writes the named WAV files (0.1 s each) to a temp folder and runs body with a main form and
        /// the names its status bar shows; restores the playlist files and play settings afterwards.
        /// </summary>
        static void WithMusic(string[] names, Action<mainForm, string[], List<string>> body)
        {
            string dir = Priv.TempDir("music");
            string[] wavs = names.Select(n => Wav(Path.Combine(dir, n))).ToArray();
            byte[][] files = Files.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();
            object[] settings;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                settings = Settings.Select(s => key.GetValue(s)).ToArray();
            Priv.StopAutoClose();
            var closer = new Timer { Interval = 100 }; // closes any other message box, so a fault cannot hang the test
            closer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.OfType<Form>().ToArray())
                    if (f.Modal && !(f is playlistfrm) && Priv.NameBox(f) == null) f.Close();
            };
            closer.Start();
            try
            {
                using (mainForm form = new mainForm(""))
                {
                    var label = Priv.Get<ToolStripStatusLabel>(form, "playFileNameLabel1");
                    var shown = new List<string>();
                    label.TextChanged += delegate { shown.Add(label.Text); };
                    body(form, wavs, shown);
                }
            }
            finally
            {
                closer.Dispose();
                for (int i = 0; i < Files.Length; i++)
                    if (files[i] == null) File.Delete(Files[i]); else File.WriteAllBytes(Files[i], files[i]);
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                    for (int i = 0; i < Settings.Length; i++)
                        if (settings[i] == null) key.DeleteValue(Settings[i], false); else key.SetValue(Settings[i], settings[i]);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Clicks 背景音乐, does act in the playlist dialog, then clicks 确定.</summary>
        static void Playlist(mainForm form, Action<playlistfrm> act)
        {
            OnDialog<playlistfrm>(dlg =>
            {
                act(dlg);
                Priv.Call(dlg, "btn确定_Click", dlg, EventArgs.Empty);
            });
            Priv.Call(form, "背景音乐_Click", form, EventArgs.Empty);
        }

        /// <summary>Runs act once on the first visible form of type T that which accepts, from now on.</summary>
        static void OnDialog<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            var t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (which == null || which(x)));
                if (f == null) return;
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        /// <summary>
        /// Clicks 添加 and, in the open-file dialog, opens the file's folder (the folder the dialog
        /// starts in may not exist, e.g. Desktop), then the file.
        /// </summary>
        static void AddFile(playlistfrm dlg, string path)
        {
            OnDialog<Form>(f =>
            {
                foreach (string name in new[] { Path.GetDirectoryName(path), path })
                {
                    Priv.NameBox(f).Text = name;
                    ((Button)f.AcceptButton).PerformClick();
                }
            }, f => f.Modal && Priv.NameBox(f) != null);
            Priv.Call(dlg, "btn添加_Click", dlg, EventArgs.Empty);
        }

        static string Wav(string path)
        {
            const int rate = 8000, samples = 800; // 0.1 s of 8-bit mono silence
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate); w.Write((short)1); w.Write((short)8);
                w.Write("data".ToCharArray()); w.Write(samples); w.Write(Enumerable.Repeat((byte)128, samples).ToArray());
            }
            return path;
        }
    }
}
