/*
 * Checks the plugin from outside. Each PluginHost writes AudioChanger.xml and MediaPortal.xml into
 * a fresh folder and runs the example host as a process of its own. Afterwards the tests read the
 * audiorenderer entries, the OSD label texts, registry.reg and the log. Since every Run is a new
 * process, a sequence of key presses split across runs starts the plugin again each time.
 * Restart_HandlesAKeyOnceAndNoneAfterStop instead drives the plugin in this process, through
 * GUIWindowManager.
 */
using System.IO;
using MediaPortal.GUI.Library;
using Xunit;
using static AudioRendererChanger.Tests.PluginHost;

namespace AudioRendererChanger.Tests
{
    public class PluginTests
    {
        [Fact]
        public void Start_LinesTheSectionsUpOnTheFirstRendererWhereTheyDisagree()
        {
            // The sections start on R2, R3, R1 and R2. Since they disagree, all four are expected
            // to move to R1, the first listed renderer, and Renderer 1's preferAC3=yes is expected
            // to be written to tvservice/preferac3.
            var host = new PluginHost(Renderers("Renderer 1/preferAC3=yes"),
                "mytv/audiorenderer=R2", "movieplayer/audiorenderer=R3", "dvdplayer/audiorenderer=R1", "bdplayer/audiorenderer=R2");
            host.Run();
            Assert.Equal(new[] { "R1", "R1", "R1", "R1" }, host.AudioRenderers());
            Assert.Equal("yes", host.MediaPortal("tvservice", "preferac3"));

            // When the sections already agree, they are left on the renderer they share, here R2.
            var agreeing = new PluginHost(Renderers(), AllOn("R2"));
            agreeing.Run();
            Assert.Equal(new[] { "R2", "R2", "R2", "R2" }, agreeing.AudioRenderers());

            // With TV, Bluray and Videos not stored, only dvdplayer is looked at. It cannot
            // disagree with itself, so it keeps R2 and the other sections keep R1.
            var dvdOnly = new PluginHost(Renderers("StoreConfig/TV=no", "StoreConfig/Bluray=no", "StoreConfig/Videos=no"), AllOn("R1", "dvdplayer/audiorenderer=R2"));
            dvdOnly.Run();
            Assert.Equal(new[] { "R1", "R1", "R2", "R1" }, dvdOnly.AudioRenderers());

            // The stored sections are movieplayer and dvdplayer, and both are on R2, so nothing
            // moves. The unstored mytv and bdplayer stay on R1.
            var dvdAndVideo = new PluginHost(Renderers("StoreConfig/TV=no", "StoreConfig/Bluray=no"), AllOn("R1", "dvdplayer/audiorenderer=R2", "movieplayer/audiorenderer=R2"));
            dvdAndVideo.Run();
            Assert.Equal(new[] { "R1", "R2", "R2", "R1" }, dvdAndVideo.AudioRenderers());
        }

        [Fact]
        public void Hotkey_MovesEverySectionToTheNextRendererAndWrapsAtTheEnd()
        {
            // Each run starts from what the previous one saved: one press of k per run moves R1 to
            // R2, then R3, then wraps round to R1.
            var host = new PluginHost(Renderers(), AllOn("R1"));
            foreach (string next in new[] { "R2", "R3", "R1" })
            {
                host.Run("key k");
                Assert.Equal(new[] { next, next, next, next }, host.AudioRenderers());
            }

            // x is no hotkey here, so it writes no OSD text and leaves every section on R1.
            Assert.Empty(Osd(host.Run("key x")));
            Assert.Equal(new[] { "R1", "R1", "R1", "R1" }, host.AudioRenderers());
        }

        [Fact]
        public void Hotkey_LeavesTheSectionsThatAreSwitchedOff()
        {
            // mytv and bdplayer step from R1 to R2. movieplayer keeps R3 because Videos is not
            // stored, and dvdplayer keeps R1 because DVD changing is off.
            var host = new PluginHost(Renderers("RendererChange/DVD=no", "StoreConfig/Videos=no"),
                "mytv/audiorenderer=R1", "movieplayer/audiorenderer=R3", "dvdplayer/audiorenderer=R1", "bdplayer/audiorenderer=R1");
            host.Run("key k");
            Assert.Equal(new[] { "R2", "R3", "R1", "R2" }, host.AudioRenderers());
        }

        [Fact]
        public void Hotkey_ChangesNothingWithEmptyLists()
        {
            // With no renderer and no BASS lists, the hotkey leaves mytv on R1 and adds no
            // sounddevice entry, even though playerId 0 is the BASS player in these tests.
            var host = new PluginHost(new string[0], "audioplayer/playerId=0", "mytv/audiorenderer=R1");
            host.Run("key k");
            Assert.Equal("R1", host.MediaPortal("mytv", "audiorenderer"));
            Assert.Null(host.MediaPortal("audioplayer", "sounddevice"));
        }

        [Fact]
        public void Restart_HandlesAKeyOnceAndNoneAfterStop()
        {
            // Start, Stop and Start again must leave exactly one handler for the key. A single k
            // moves R1 to R2; two handlers would give R3. After the final Stop, a k changes
            // nothing.
            var host = new PluginHost(Renderers("General/ShowOSD=no"), AllOn("R1"));
            MediaPortal.Configuration.Config.Folder = host.Folder;
            IPlugin plugin = new AudioRendererChanger();
            plugin.Start();
            plugin.Stop();
            plugin.Start();
            GUIWindowManager.OnAction(new Action(Action.ActionType.ACTION_KEY_PRESSED, new Key('k', 0)));
            Assert.Equal(new[] { "R2", "R2", "R2", "R2" }, host.AudioRenderers());

            plugin.Stop();
            GUIWindowManager.OnAction(new Action(Action.ActionType.ACTION_KEY_PRESSED, new Key('k', 0)));
            Assert.Equal(new[] { "R2", "R2", "R2", "R2" }, host.AudioRenderers());
        }

        [Fact]
        public void Action_ChangesTheRendererInsteadOfTheKey()
        {
            // With ChangeDSKey=no, k is ignored and action 141 does the change. The OSD shows R2
            // and is blanked after the 10 ms timeout, inside the 200 ms wait.
            var host = new PluginHost(Renderers("General/ChangeDSKey=no", "Gereral/Action=141"), AllOn("R1"));
            Assert.Equal(new[] { "R2", "" }, Osd(host.Run("key k", "action 141", "wait 200")));
            Assert.Equal(new[] { "R2", "R2", "R2", "R2" }, host.AudioRenderers());
        }

        [Theory]
        [InlineData("General/ChangeBassKey=yes", "key j")]
        [InlineData("General/ChangeBassKey=no", "action 140")]
        public void Bass_ChangesTheDeviceAndMovesThePlayingStream(string setting, string input)
        {
            // Both inline cases should do the same: by key j when ChangeBassKey=yes, or by action
            // 140 when it is no. The playing BASS stream is expected to move to Headphones. That
            // device becomes sounddevice, its BassUpmix sets all four upMix entries to yes, and
            // its reg file's contents end up in registry.reg, where the REGISTRY variable points.
            var host = new PluginHost(new string[0], "audioplayer/playerId=0", "audioplayer/sounddevice=Default Sound Device");
            host.Write("bass.reg", "HKEY/bass=1");
            host.Write("AudioChanger.xml", Renderers(setting, "Gereral/BassAction=140", "General/BassCount=2",
                "BassRenderer 1/BassRenderer=Default Sound Device", "BassRenderer 2/BassRenderer=Headphones",
                "BassRenderer 2/BassUpmix=yes", "BassRenderer 2/BassRegkey=" + Path.Combine(host.Folder, "bass.reg")));

            string output = host.Run("play music", input, "wait 200");

            Assert.Contains("BASS: stream 1 moved from Speakers to Headphones", output);
            Assert.Equal(new[] { "Headphones", "" }, Osd(output));
            Assert.Equal("Headphones", host.MediaPortal("audioplayer", "sounddevice"));
            foreach (string upmix in new[] { "upMixMono", "upMixStereo", "upMixQuadro", "upMixFiveDotOne" })
            {
                Assert.Equal("yes", host.MediaPortal("audioplayer", upmix));
            }
            Assert.Equal(host.Read("bass.reg"), host.Read("registry.reg"));
        }

        [Fact]
        public void Bass_MovesOnFromAnUnlistedDeviceWhenBassIsNotStored()
        {
            // USB Headset is not in the BASS list, so the first j goes to the first listed device,
            // Headphones, and the second to HDMI Output. With Bass not stored, MediaPortal.xml
            // keeps USB Headset.
            var host = new PluginHost(Renderers("StoreConfig/Bass=no", "General/BassCount=2", "BassRenderer 1/BassRenderer=Headphones",
                "BassRenderer 2/BassRenderer=HDMI Output"), "audioplayer/playerId=0", "audioplayer/sounddevice=USB Headset");
            string output = host.Run("play music", "key j", "key j");
            Assert.Contains("BASS: stream 1 moved from Speakers to Headphones", output);
            Assert.Contains("BASS: stream 1 moved from Headphones to HDMI Output", output);
            Assert.Equal("USB Headset", host.MediaPortal("audioplayer", "sounddevice"));
        }

        [Fact]
        public void Bass_ChangesNothingWhenTheMusicPlayerIsNotBass()
        {
            // playerId=1 marks a music player other than BASS, so j leaves sounddevice on
            // Speakers.
            var host = new PluginHost(Renderers("General/BassCount=2", "BassRenderer 1/BassRenderer=Default Sound Device",
                "BassRenderer 2/BassRenderer=Headphones"), "audioplayer/playerId=1", "audioplayer/sounddevice=Speakers");
            host.Run("key j");
            Assert.Equal("Speakers", host.MediaPortal("audioplayer", "sounddevice"));
        }

        [Fact]
        public void RegFile_IsImportedWhenItDiffersFromTheLastOne()
        {
            // In the first run, two presses pass through R2, whose r2.reg is expected to be
            // imported into registry.reg.
            var host = new PluginHost(new string[0], AllOn("R1"));
            host.Write("r2.reg", "HKEY/r2=1");
            host.Write("AudioChanger.xml", Renderers("Renderer 2/Regkey=" + Path.Combine(host.Folder, "r2.reg")));
            host.Run("key k", "key k");
            Assert.Equal(host.Read("r2.reg"), host.Read("registry.reg"));

            // A Regkey pointing to a file that does not exist leaves registry.reg absent, so Read
            // returns "", and logs that the file does not exist.
            host.Write("AudioChanger.xml", Renderers("Renderer 2/Regkey=" + Path.Combine(host.Folder, "missing.reg")));
            File.Delete(Path.Combine(host.Folder, "registry.reg"));
            host.Run("key k", "key k");
            Assert.Equal("", host.Read("registry.reg"));
            Assert.Contains("missing.reg does not exist!", host.Read("AudioRendererChanger.log"));

            // After the missing file, reaching R2 again is expected to import r2.reg once more,
            // even with TV changing off.
            host.Write("AudioChanger.xml", Renderers("RendererChange/TV=no", "Renderer 2/Regkey=" + Path.Combine(host.Folder, "r2.reg")));
            host.Write("MediaPortal.xml", AllOn("R1"));
            host.Run("key k");
            Assert.Equal(host.Read("r2.reg"), host.Read("registry.reg"));

            // bdplayer's R4 is not stored, so only the sections on R1 count, and r1.reg of
            // Renderer 1 is expected in registry.reg.
            host.Write("r1.reg", "HKEY/r1=1");
            host.Write("AudioChanger.xml", Renderers("StoreConfig/Bluray=no", "Renderer 1/Regkey=" + Path.Combine(host.Folder, "r1.reg")));
            host.Write("MediaPortal.xml", AllOn("R1", "bdplayer/audiorenderer=R4"));
            File.Delete(Path.Combine(host.Folder, "registry.reg"));
            host.Run("key k");
            Assert.Equal(host.Read("r1.reg"), host.Read("registry.reg"));
        }

        [Fact]
        public void Osd_ShowsTheNewRendererUntilTheTimeout()
        {
            // Timeout of 1500 ms: k shows R2, and a second k at 500 ms shows R3. A blank is
            // expected only once, after the second press, so the first press's timeout must not
            // blank R3. Expected texts: R2, R3 and "".
            var host = new PluginHost(Renderers("General/OSDTimeout=1500"), AllOn("R1"));
            Assert.Equal(new[] { "R2", "R3", "" }, Osd(host.Run("key k", "wait 500", "key k", "wait 2500")));

            host.Write("AudioChanger.xml", Renderers("RendererChange/TV=no"));
            host.Write("MediaPortal.xml", AllOn("R1"));
            Assert.Equal(new[] { "R2", "" }, Osd(host.Run("key k", "wait 200")));

            // With ShowOSD=no, the label is never written.
            host.Write("AudioChanger.xml", Renderers("General/ShowOSD=no"));
            Assert.Empty(Osd(host.Run("key k")));
        }

        [Fact]
        public void Log_HasTheDetailsOnlyWithExcessiveLogging()
        {
            // Ordinary logging writes the Info routine line but not the key line.
            // ExcessiveLogging=yes adds the key line, at Error level.
            var host = new PluginHost(Renderers(), AllOn("R1"));
            host.Run("key k");
            Assert.Contains("[Info] -       Start Changing Routine      -", host.Read("AudioRendererChanger.log"));
            Assert.DoesNotContain("Taste: k", host.Read("AudioRendererChanger.log"));

            host.Write("AudioChanger.xml", Renderers("General/ExcessiveLogging=yes"));
            host.Run("key k");
            Assert.Contains("[Error] Taste: k", host.Read("AudioRendererChanger.log"));
        }

        [Fact]
        public void PluginList_ShowsTheNameAuthorAndSetup()
        {
            // The window id the plugin reports equals REPLACEMENT_CONTROLS.OSD_LABEL.
            ISetupForm plugin = new AudioRendererChanger();
            Assert.Equal("Audio Renderer Changer", plugin.PluginName());
            Assert.Equal("Sam Example", plugin.Author());
            Assert.Equal("Changes the audio renderer with remote", plugin.Description());
            Assert.True(plugin.HasSetup() && plugin.CanEnable() && plugin.DefaultEnabled());
            Assert.Equal(6996, plugin.GetWindowId());
        }
    }
}
