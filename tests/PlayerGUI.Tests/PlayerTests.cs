/*
 * Exercises UCPlayer on a real form, playing WAV files that are generated into a per-instance temp
 * folder. The constructor shows the form and pumps messages, and only then subscribes to
 * PositionChanged and StateChanged, so m_Positions and m_States record only what each test
 * triggers; LastState and LastPosition read their tail. Tests drive the player through its public
 * methods and, by reflection, through its private buttons, bars and labels. They use Pump to let
 * the engine's events reach the UI thread before asserting. Modal windows are handled by a
 * WinForms timer that finds the window, reads it and closes it while the click is still blocking.
 * Dispose closes the form and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PlayerGUI;
using Xunit;

namespace PlayerGUI.Tests
{
    /// <summary>
    /// The player pane as the main window hosts it: a UCPlayer on a form, its wrapper on the
    /// audio engine, playing WAV files the tests write.
    /// </summary>
    public class PlayerTests : IDisposable
    {
        /// <summary>
        /// Flags for the private instance fields and protected instance methods reached by
        /// reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Each test instance writes into its own folder, so files with the same name in different
        /// tests never meet.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
        private readonly Form m_Form = new Form();
        private readonly UCPlayer m_Player = new UCPlayer();
        private readonly List<double> m_Positions = new List<double>();
        private readonly List<PlayerFormState> m_States = new List<PlayerFormState>();

        public PlayerTests()
        {
            Directory.CreateDirectory(m_Dir);
            m_Player.OnNewHeight += height => m_Player.Height = height;   // as the main window sizes its player pane
            m_Form.Controls.Add(m_Player);
            m_Form.Show();
            Pump(200);
            // Subscribed after the startup pump, so events raised while the form first shows are
            // not recorded.
            m_Player.PositionChanged += (s, e) => m_Positions.Add(e.Position);
            m_Player.StateChanged += (s, e) => m_States.Add(e.State);
        }

        public void Dispose()
        {
            m_Form.Dispose();
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// Runs the message loop in 10 ms steps until ms milliseconds pass or until returns true;
        /// it never asserts, so callers check the condition again afterwards.
        /// </summary>
        private static void Pump(int ms, Func<bool> until = null)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms && (until == null || !until()))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>A mono 16-bit 8 kHz tone of the given length, with custom chunks if given.</summary>
        private string Wave(string name, int ms, params MWaveFileLib.MWaveChunk[] chunks)
        {
            string path = Path.Combine(m_Dir, name);
            var writer = new MWaveFileLib.MWaveFileWriter(path, 8000, 1);
            // 8 samples per ms at 8 kHz, 2 bytes each: 1200 ms gives 19200 bytes, or 9600 samples.
            var pcm = new byte[8 * ms * 2];
            for (int i = 0; i < pcm.Length / 2; i++)
            {
                // A sine stepping 0.25 rad per sample (a period of about 25 samples, near 320 Hz
                // at 8 kHz) with amplitude 12000.
                short s = (short)(Math.Sin(i / 4.0) * 12000);
                // Little-endian 16-bit PCM: the low byte first, then the high byte.
                pcm[2 * i] = (byte)s;
                pcm[2 * i + 1] = (byte)(s >> 8);
            }
            writer.Write(pcm);
            writer.AddCustomChunks(new List<MWaveFileLib.MWaveChunk>(chunks));
            writer.Close();
            return path;
        }

        private void Play(string wav)
        {
            // A single FileData wraps the path; PlayFile's result is asserted at once, while
            // playback itself is followed through the events.
            var data = new PlayerDataLoader(new[] { new FileData(Guid.NewGuid(), DateTime.Now, wav, "", 0, new List<LabelData>()) });
            Assert.True(m_Player.PlayFile(data, 1, 1, DateTime.Now));
        }

        private PlayerFormState LastState
        {
            // Throws if no state has been recorded yet, so it is read only after a pump.
            get { return m_States[m_States.Count - 1]; }
        }

        private double LastPosition
        {
            get { return m_Positions[m_Positions.Count - 1]; }
        }

        /// <summary>Waits a little for the two level bars under the player to read the levels given.</summary>
        private void AssertLevels(params int[] levels)
        {
            // Reads the Value of the private left and right level bars, which are cast to
            // ProgressBar.
            Func<int[]> read = () => new[] { "ultraProgressBarLeft", "ultraProgressBarRight" }
                .Select(bar => ((ProgressBar)typeof(UCPlayer).GetField(bar, Private).GetValue(m_Player)).Value).ToArray();
            // Waits up to 300 ms for the expected levels, then asserts, so a mismatch reports the
            // last values read.
            Pump(300, () => read().SequenceEqual(levels));
            Assert.Equal(levels, read());
        }

        private void Click(string button)
        {
            Click(m_Player, button);
        }

        /// <summary>Clicks the player's Properties (a modal window) and reads the window before closing it.</summary>
        private static T Properties<T>(Control player, Func<FormPlayerRecordProperties, T> read)
        {
            // The click blocks inside the modal window's own message loop, so a 100 ms timer that
            // ticks inside that loop does the work: it finds the open FormPlayerRecordProperties,
            // stops itself, reads the window and closes it, after which Click returns with the
            // result. If no such window opens, result stays default(T).
            T result = default(T);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var properties = Application.OpenForms.Cast<Form>().OfType<FormPlayerRecordProperties>().FirstOrDefault();
                if (properties == null)
                    return;
                timer.Stop();
                result = read(properties);
                properties.Close();
            };
            timer.Start();
            Click(player, "ultraButtonProperties");
            return result;
        }

        private static void Click(Control owner, string button)
        {
            // Takes the private field named button and calls its public PerformClick by
            // reflection, so any control type that has that method works.
            object control = owner.GetType().GetField(button, Private).GetValue(owner);
            control.GetType().GetMethod("PerformClick").Invoke(control, null);
        }

        [Fact]
        public void PlaysAWavToItsEndAndStops()
        {
            Play(Wave("a.wav", 1200));
            // After 500 ms of a 1200 ms file, the player must be playing at a position between 100
            // and 900 ms.
            Pump(500);
            Assert.Equal(PlayerFormState.FileOpenedPlayed, LastState);
            Assert.InRange(LastPosition, 100, 900);
            // Waits up to 3 s for the stop at the end; a position at or past 1000 ms shows that
            // the file played nearly to the end.
            Pump(3000, () => LastState == PlayerFormState.FileOpenedStopped);
            Assert.Equal(PlayerFormState.FileOpenedStopped, LastState);
            Assert.Contains(m_Positions, p => p >= 1000);
            // the engine is back at 0, and so is the time label
            var label = (Control)typeof(UCPlayer).GetField("ultraLabelPosition", Private).GetValue(m_Player);
            Pump(300, () => label.Text == "00:00:00");
            Assert.Equal("00:00:00", label.Text);
            AssertLevels(0, 0);   // nothing plays, so the level bars are empty

            // played again and stopped by the player's own buttons (enabled once the engine has configured)
            Click("ultraButtonPlay");
            // A replay must show the playing state again within 300 ms.
            Pump(300);
            Assert.Equal(PlayerFormState.FileOpenedPlayed, LastState);
            AssertLevels(36, 36);   // the mono tone's peak, on both bars
            Click("ultraButtonStop");
            Pump(300, () => LastState == PlayerFormState.FileOpenedStopped);
            Assert.Equal(PlayerFormState.FileOpenedStopped, LastState);
            AssertLevels(0, 0);
        }

        [Fact]
        public void ClosingWhilePlayingLeavesTheEngineRunning()
        {
            Play(Wave("a.wav", 5000));
            Pump(300);
            var engine = ((PlayerWrapper)m_Player.PlayerWrapperList[0]).Player;
            // as the main window closes: its handles go first, then its controls before the player are disposed
            var before = new Control();
            m_Form.Controls.Add(before);
            m_Form.Controls.SetChildIndex(before, 0);
            before.Disposed += (s, e) => System.Threading.Thread.Sleep(300);   // the engine reports levels meanwhile
            m_Form.Dispose();
            // The engine's position right after disposal; it must have grown after 300 more ms of
            // pumping.
            int closed = engine.CurrentPos;
            Pump(300);
            // an exception on the engine's thread ends the program (the test host lets the thread die)
            Assert.True(engine.CurrentPos > closed);
        }

        [Fact]
        public void PausesSeeksAndChangesSpeed()
        {
            Play(Wave("a.wav", 5000));
            Pump(300);
            m_Player.OnPlay();   // pause
            Pump(300, () => LastState == PlayerFormState.FileOpenedPaused);
            Assert.Equal(PlayerFormState.FileOpenedPaused, LastState);
            AssertLevels(0, 0);
            // Events already queued are let through first; 400 ms more must then leave the
            // position unchanged.
            Pump(200);   // positions already on their way
            double paused = LastPosition;
            Pump(400);
            Assert.Equal(paused, LastPosition);

            // A seek while paused must report exactly 3000 within 300 ms.
            m_Player.SetPosition(3000);
            Pump(300, () => LastPosition == 3000);
            Assert.Equal(3000, LastPosition);

            // four steps faster is twice the speed
            for (int i = 0; i < 4; i++)
                Click("ultraButtonSpeedUp");
            m_Player.OnPlay();
            // At double speed, about 500 ms of wall time plays about 1000 ms of audio, so from
            // 3000 the paused position is expected near 4000, within 3700 to 4400.
            Pump(500);
            AssertLevels(36, 36);   // playing again shows the level
            m_Player.OnPlay();
            Pump(300, () => LastState == PlayerFormState.FileOpenedPaused);
            Assert.InRange(LastPosition, 3700, 4400);
        }

        [Fact]
        public void CloseWhilePlayingEmptiesThePlayerAndTheNextCallPlays()
        {
            var engine = ((PlayerWrapper)m_Player.PlayerWrapperList[0]).Player;
            var label = (Control)typeof(UCPlayer).GetField("ultraLabelPosition", Private).GetValue(m_Player);
            Play(Wave("a.wav", 5000));
            // Waits until the label reads one second, so the file is playing when Close is
            // pressed.
            Pump(2000, () => label.Text == "00:00:01");
            Assert.Equal(PlayerFormState.FileOpenedPlayed, LastState);
            Click("ultraButtonClose");   // unmended, the window's thread waits here for good
            Pump(300, () => LastState == PlayerFormState.FileNotLoaded && label.Text == "00:00:00");
            Assert.Equal(PlayerFormState.FileNotLoaded, LastState);
            Assert.Equal("00:00:00", label.Text);
            AssertLevels(0, 0);
            // MaxPos 0 shows that the engine no longer holds the file.
            Assert.Equal(0, engine.MaxPos);

            // The next file must load and play in the same player.
            Play(Wave("b.wav", 3000));
            Pump(500);
            Assert.Equal(PlayerFormState.FileOpenedPlayed, LastState);
            AssertLevels(36, 36);
        }

        [Fact]
        public void TimeLabelShowsTheEnginesPositionAfterStopAndAPausedSeek()
        {
            var engine = ((PlayerWrapper)m_Player.PlayerWrapperList[0]).Player;
            var label = (Control)typeof(UCPlayer).GetField("ultraLabelPosition", Private).GetValue(m_Player);
            Play(Wave("a.wav", 3000));
            Pump(2000, () => label.Text == "00:00:01");
            Assert.Equal("00:00:01", label.Text);
            Click("ultraButtonStop");
            Pump(300, () => label.Text == "00:00:00");
            Assert.Equal("00:00:00", label.Text);

            // paused at 1 s, then a click on the waveform four fifths along
            Click("ultraButtonPlay");
            Pump(2000, () => label.Text == "00:00:01");
            Click("ultraButtonPlay");
            Pump(300, () => LastState == PlayerFormState.FileOpenedPaused);
            var waveform = (Control)typeof(UCPlayer).GetField("oscillogramViewer", Private).GetValue(m_Player);
            // Four fifths across a 3 s file is about 2.4 s, so afterwards the engine must be
            // between 2000 and 2999 ms and the label must read 00:00:02.
            var at = new MouseEventArgs(MouseButtons.Left, 1, waveform.Width * 4 / 5, waveform.Height / 2, 0);
            // Calls Control's protected OnMouseDown and OnMouseUp directly with the same point, as
            // a click would, without moving the real mouse.
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, Private).Invoke(waveform, new object[] { at });
            Pump(300, () => label.Text == "00:00:02");
            Assert.InRange(engine.CurrentPos, 2000, 2999);
            Assert.Equal("00:00:02", label.Text);
        }

        [Fact]
        public void LoopsOverTheRingBeforeThePosition()
        {
            Play(Wave("a.wav", 6000));
            Pump(1500);
            Click("ultraButtonRing");   // loops over the ring size (settings, 5 s by default) up to here
            // The position at the click is the loop's end. Over the next 1.5 s, every position
            // must lie between 0 and that end plus 150 ms, and some must be more than 600 ms
            // before it, which shows that playback jumped back.
            int loopEnd = (int)LastPosition;
            m_Positions.Clear();
            Pump(1500);
            Assert.All(m_Positions, p => Assert.InRange(p, 0, loopEnd + 150));
            Assert.Contains(m_Positions, p => p < loopEnd - 600);
        }

        [Fact]
        public void NextAndPreviousGoToTheHost()
        {
            var asked = new List<string>();
            m_Player.OnNextButtonClick += fromButton => asked.Add("next " + fromButton);
            m_Player.OnPrevButtonClick += () => asked.Add("prev");
            Play(Wave("a.wav", 5000));
            Pump(300);
            m_Player.OnPrevious();   // near the start: the previous record
            m_Player.OnNext();
            Pump(100);
            // OnNext passes True as fromButton; both events reach the host in the order they were
            // called.
            Assert.Equal(new[] { "prev", "next True" }, asked);

            // further on, previous goes back to the start of this record
            m_Player.SetPosition(3000);
            Pump(300);
            asked.Clear();
            m_Player.OnPrevious();
            Pump(300);
            // Past the start, OnPrevious raises no event and seeks to within 400 ms of 0.
            Assert.Empty(asked);
            Assert.InRange(LastPosition, 0, 400);
        }

        [Fact]
        public void LabelsComeFromTheRecordingAndItsFiles()
        {
            // speech info (.mks) inside the recording's nzbd chunk: version, rate, then type, start, length in samples
            var mks = new MemoryStream();
            var w = new BinaryWriter(mks);
            // At 8000 Hz the samples convert to seconds: 8000 is 1 s, 4000 is 0.5 s, 16000 is 2 s;
            // type 0 becomes Left and type 1 becomes Right in the asserts below.
            w.Write((short)1); w.Write(8000);
            w.Write((short)0); w.Write(8000); w.Write(4000);     // left speech at 1 s for 0.5 s
            w.Write((short)1); w.Write(16000); w.Write(8000);    // right speech at 2 s for 1 s
            var nzbd = new MemoryStream();
            var n = new BinaryWriter(nzbd);
            // The chunk body is a type tag, the .mks length in bytes, then the .mks bytes
            // themselves.
            n.Write((int)MetaData.ChunkType.SpeachInfo); n.Write((int)mks.Length); n.Write(mks.ToArray());
            string wav = Wave("a.wav", 3000, new MWaveFileLib.MWaveChunk("nzbd", nzbd.ToArray()));
            List<LabelData> labels = PlayerLabelHelper.GetMksLabels(wav);
            Assert.Equal(new[] { 1.0, 2.0 }, labels.ConvertAll(l => l.StartOffest));
            Assert.Equal(new[] { "Left", "Right" }, labels.ConvertAll(l => l.LabelChannel.ToString()));
            // each label shows its speech type's text
            Assert.Equal(new[] { "Speech (left)", "Speech (right)" }, labels.ConvertAll(l => l.PopupText));

            // without the chunk, the .mks file beside the recording
            string plain = Wave("b.wav", 3000);
            File.WriteAllBytes(Path.ChangeExtension(plain, "mks"), mks.ToArray());
            // The same .mks bytes, read from the file beside b.wav: durations of 4000/8000 = 0.5 s
            // and 8000/8000 = 1 s.
            Assert.Equal(new[] { 0.5, 1.0 }, PlayerLabelHelper.GetMksLabels(plain).ConvertAll(l => l.Duration));

            // recognised words of a task (.asr)
            var taskId = Guid.NewGuid();
            // The .asr file is named after the recording plus the task ID; its word from 1500 to
            // 2100 ms becomes a label that starts at 1.5 s and lasts 0.6 s.
            AsrResult.Save(Path.ChangeExtension(plain, taskId + ".asr"), new[] { new AsrResult("hello", 0.9f, 1500, 2100, 1) });
            LabelData word = Assert.Single(PlayerLabelHelper.GetAsrLabels(plain, taskId));
            Assert.Equal("hello", word.PopupText);
            Assert.Equal(1.5, word.StartOffest);
            Assert.Equal(0.6, word.Duration, 3);
        }

        [Fact]
        public void VideoCallPlaysItsAudioAndVideoTogether()
        {
            // the operator's screen recording, 2 s from 1 s into the call, in the play list the main window builds
            var start = new DateTime(2026, 3, 2, 10, 0, 0);
            // The play list spans the call's 3 s, and the single video item sits inside it from 1
            // s to 3 s.
            var playList = new UVStream.SL2PlayList { Time = start, Duration = 3 };
            playList.VideoInsert(UVStream.SL2PlayItem.Create(Path.Combine(m_Dir, "screen.avi"), 0, start.AddSeconds(1), 2));
            var data = new PlayerDataLoader(new[] { new FileData(Guid.NewGuid(), start, Wave("a.wav", 3000), "", 0, new List<LabelData>()) });

            Assert.True(m_Player.PlayAudioVideoFile(data, 1, 1, start, playList));
            // both loaded: the video side starts the audio, and the video window opens past its start
            Pump(3000, () => m_Positions.Any(p => p > 1300));
            Assert.Equal(PlayerFormState.FileOpenedPlayed, LastState);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "UMediaPlayer" && f.Visible);
        }

        [Fact]
        public void PropertiesAndMixerButtonsOpenTheirWindows()
        {
            // the reduced player, where the mixer button shows
            using (var form = new Form())
            {
                var player = new UCPlayer();
                player.SetReducedMode(true);
                form.Controls.Add(player);
                form.Show();
                var data = new PlayerDataLoader(new[] { new FileData(Guid.NewGuid(), DateTime.Now, Wave("a.wav", 2000), "", 0, new List<LabelData>()) });
                Assert.True(player.PlayFile(data, 1, 1, DateTime.Now));
                Pump(500);

                // Reads the window's title and its private format label; 8 kHz, 16 bit, mono
                // matches what Wave writes.
                string format = Properties(player, properties => properties.Text + ": " + ((Control)typeof(FormPlayerRecordProperties).GetField("ultraLabelFormat", Private).GetValue(properties)).Text);
                Assert.Equal("Recording properties: PCM, 8 kHz, 16 bit, mono", format);

                Click(player, "ultraButtonMixer");
                Form mixer = Application.OpenForms.Cast<Form>().Single(f => f is MixerEditForm);
                Assert.True(mixer.Visible);
                // A second click on the mixer button must dispose the same window that the first
                // click showed.
                Click(player, "ultraButtonMixer");
                Assert.True(mixer.IsDisposed);
            }
        }

        [Fact]
        public void PropertiesOfARecordingOnTheFileServerListItsMetadata()
        {
            // a call's recording on the recording file server, with its metadata (the "call" chunk: field, kind 0 (text), length, value)
            var meta = new MemoryStream();
            var writer = new BinaryWriter(meta);
            // One metadata field: a field type byte, kind 0 for text, the length 7 as an int, then
            // the 7 UTF-8 bytes of the number.
            writer.Write((byte)MetaData.FieldType.Phone); writer.Write((byte)0); writer.Write(7); writer.Write(System.Text.Encoding.UTF8.GetBytes("5550100"));
            Guid call = Guid.NewGuid();
            var start = new DateTime(2024, 5, 6, 7, 8, 9);
            // The server's layout: the call ID, then the UTC start as milliseconds from
            // ConvertToMs, holding the file named by GetFileName.
            string folder = Path.Combine(m_Dir, call.ToString(), Genname.FileNameGenerator.ConvertToMs(start.ToUniversalTime()).ToString());
            Directory.CreateDirectory(folder);
            File.Move(Wave("stored.wav", 3000, new MWaveFileLib.MWaveChunk("call", meta.ToArray())), Path.Combine(folder, Genname.FileNameGenerator.GetFileName(start, call) + ".wav"));
            using (var server = new NetworkFileLibWrapper.FileServer(m_Dir))
            {
                // download before play off: the player is handed the server's address of the recording
                string address = Genname.FileNameGenerator.CreateUrlWave("", start, Guid.Empty, call, server.Host, "admin", "admin", "sl2", false);
                Assert.True(m_Player.PlayFile(new PlayerDataLoader(new[] { new FileData(call, start, address, "", 0, new List<LabelData>()) }), 1, 1, DateTime.Now));
                Pump(3000, () => m_States.Contains(PlayerFormState.FileOpenedPlayed));
                Pump(300);   // the controls are enabled after the file opens

                // Each row of the metadata list is read as its name and its second column, here
                // only the phone field.
                var fields = Properties(m_Player, properties => ((ListView)typeof(FormPlayerRecordProperties).GetField("listViewMetadata", Private).GetValue(properties))
                    .Items.Cast<ListViewItem>().Select(item => item.Text + ": " + item.SubItems[1].Text).ToList());
                Assert.Equal(new[] { "Phone: 5550100" }, fields);
            }
        }

        [Fact]
        public void LiveMonitoringShowsTheLevels()
        {
            var wrapper = (PlayerWrapper)m_Player.PlayerWrapperList[0];
            wrapper.OpenMonitoring(5);
            // 800 samples of 16-bit PCM alternating between +16000 and -16000, which is 0.1 s of
            // mono at 8 kHz.
            var pcm = new byte[1600];
            for (int i = 0; i < 800; i++)
            {
                short s = (short)(i % 2 == 0 ? 16000 : -16000);
                pcm[2 * i] = (byte)s;
                pcm[2 * i + 1] = (byte)(s >> 8);
            }
            wrapper.PutMonitoringData(pcm, 1, 8000);
            var left = (ProgressBar)typeof(UCPlayer).GetField("ultraProgressBarLeft", Private).GetValue(m_Player);
            Pump(500, () => left.Value > 0);
            Assert.True(left.Value > 0);

            // After CloseMonitoring the bar is zeroed by hand and fed the same data; it must stay
            // at 0.
            wrapper.CloseMonitoring();
            left.Value = 0;
            wrapper.PutMonitoringData(pcm, 1, 8000);
            Pump(300);
            Assert.Equal(0, left.Value);
        }

        [Fact]
        public void SettingsGridChangesTheRing()
        {
            var engine = ((PlayerWrapper)m_Player.PlayerWrapperList[0]).Player;
            // The settings dialog is modal, so a timer that ticks inside its loop inspects the
            // dialog and presses OK.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var grid = Application.OpenForms.Cast<Form>().OfType<FormPlayerSettingsGrid>().FirstOrDefault();
                if (grid == null)
                    return;
                timer.Stop();
                // the grid shows each setting under its text and category, not its resource name
                var shown = ((PropertyGrid)typeof(FormPlayerSettingsGrid).GetField("propertyGrid1", Private).GetValue(grid)).SelectedObject;
                var ring = TypeDescriptor.GetProperties(shown).Cast<PropertyDescriptor>().Single(x => x.Name == "Ring");
                Assert.Equal("Ring buffer", ring.DisplayName);
                Assert.Equal("Audio", ring.Category);
                // as the property grid sets a value
                TypeDescriptor.GetProperties(grid.SettingsObject)["Ring"].SetValue(grid.SettingsObject, 7);
                Click(grid, "ultraButtonOK");
            };
            timer.Start();
            m_Player.OnSettings();   // the settings dialog, closed by the timer
            Assert.Equal(7000, engine.RingSize);
        }

        [Fact]
        public void DownloadsFromTheFileServerInAnyTimeZone()
        {
            // the server keeps a call's files under <callId>/<its start in UTC, ms>/
            string tz = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Asia/Novosibirsk");
            TimeZoneInfo.ClearCachedData();
            UCPlayer.DownloadFilesBeforePlay = true;
            try
            {
                if (ArGui.ArManager.Instance.User == null)
                    Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
                var file = new FileData(Guid.NewGuid(), new DateTime(2024, 5, 6, 7, 8, 9), "", "", 0, new List<LabelData>());
                // The folder name is computed by hand as the UTC start minus the Unix epoch, in
                // whole milliseconds, to match what the player asks the server for.
                string folder = Path.Combine(m_Dir, file.CallID.ToString(), ((long)(file.StartTime.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString());
                Directory.CreateDirectory(folder);
                File.Move(Wave("stored.wav", 1000), Path.Combine(folder, Genname.FileNameGenerator.GetFileName(file.StartTime, file.CallID) + ".wav"));
                // failed starts as a non-null marker, so the completion event must arrive with
                // null for the assert to pass.
                Exception failed = new Exception("not completed");
                m_Player.DownloadProgressCompleted += ex => failed = ex;
                // The player is pointed at the test folder as its recording host.
                m_Player.RecordingAccessHost = m_Dir;

                Assert.True(m_Player.PlayFile(new PlayerDataLoader(new[] { file }), 1, 1, DateTime.Now));
                Pump(3000, () => m_States.Contains(PlayerFormState.FileOpenedPlayed));
                Assert.Null(failed);
                Assert.Contains(PlayerFormState.FileOpenedPlayed, m_States);
            }
            finally
            {
                UCPlayer.DownloadFilesBeforePlay = false;
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void DownloadsTheRecordingBeforePlaying()
        {
            string stored = Wave("stored.wav", 1000);
            var progress = new List<int>();
            Exception failed = new Exception("not completed");
            m_Player.DownloadProgressChanged += p => progress.Add(p);
            m_Player.DownloadProgressCompleted += ex => failed = ex;
            // The static flag is reset in finally, since it stays set for every later player.
            m_Player.IsFileAccessProtocol = true;
            UCPlayer.DownloadFilesBeforePlay = true;
            try
            {
                var file = new FileData(Guid.NewGuid(), new DateTime(2024, 5, 6, 7, 8, 9), stored, "", 0, new List<LabelData>());
                Assert.True(m_Player.PlayFile(new PlayerDataLoader(new[] { file }), 1, 1, DateTime.Now));
                Pump(3000, () => m_States.Contains(PlayerFormState.FileOpenedPlayed));
                Assert.Null(failed);
                // The last progress report must be 100.
                Assert.Equal(100, progress[progress.Count - 1]);
                // the copy in the download cache is what plays
                Assert.NotEqual(stored, file.FileName);
                Assert.Equal(File.ReadAllBytes(stored), File.ReadAllBytes(file.FileName));
                Assert.Contains(PlayerFormState.FileOpenedPlayed, m_States);
            }
            finally
            {
                UCPlayer.DownloadFilesBeforePlay = false;
            }
        }
    }
}
