using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AudioRendererChanger.Tests
{
    /// <summary>
    /// A folder with AudioChanger.xml and MediaPortal.xml, and runs of the example host on it.
    /// Each run is a process of its own, as MediaPortal starts the plugin once per process.
    /// </summary>
    class PluginHost
    {
        /// <summary>
        /// A new temporary folder for each host; it is never deleted.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "arc-" + Guid.NewGuid().ToString("N"));

        public PluginHost(string[] audioChanger, params string[] mediaPortal)
        {
            Directory.CreateDirectory(Folder);
            Write("AudioChanger.xml", audioChanger);
            Write("MediaPortal.xml", mediaPortal);
        }

        /// <summary>Three renderers in AudioChanger.xml, an OSD of 10 ms, and the settings given.</summary>
        public static string[] Renderers(params string[] settings)
        {
            // BassCode=j moves the BASS hotkey off "k", ChangeBassRenderer's default, which the
            // tests press to change the DirectShow renderers.
            return new[] { "General/Count=3", "General/OSDTimeout=10", "General/BassCode=j",
                "Renderer 1/Renderer=R1", "Renderer 2/Renderer=R2", "Renderer 3/Renderer=R3" }.Concat(settings).ToArray();
        }

        /// <summary>MediaPortal.xml with every DirectShow section on the renderer given, and the settings given.</summary>
        public static string[] AllOn(string renderer, params string[] settings)
        {
            // The later lines win in Write, so the settings given can override a section, as in
            // AllOn("R1", "dvdplayer/audiorenderer=R2").
            return new[] { "mytv/audiorenderer=", "movieplayer/audiorenderer=", "dvdplayer/audiorenderer=", "bdplayer/audiorenderer=" }
                .Select(entry => entry + renderer).Concat(settings).ToArray();
        }

        /// <summary>Writes section/entry=value lines as a MediaPortal settings file; a later line of an entry wins.</summary>
        public void Write(string file, params string[] settings)
        {
            // Groups by the text before the first '=', so a later line replaces an earlier one;
            // "mytv/audiorenderer=R1" becomes <section name="mytv"><entry
            // name="audiorenderer">R1</entry></section>, and a value may itself hold '='.
            new XElement("profile", settings.GroupBy(s => s.Split('=')[0]).Select(entry => entry.Last()).Select(s => s.Split(new[] { '/' }, 2)).GroupBy(s => s[0]).Select(section =>
                new XElement("section", new XAttribute("name", section.Key), section.Select(s => s[1].Split(new[] { '=' }, 2)).Select(e =>
                    new XElement("entry", new XAttribute("name", e[0]), e[1])))))
                .Save(Path.Combine(Folder, file));
        }

        /// <summary>Starts the example host, hands it the inputs and returns what it printed.</summary>
        public string Run(params string[] inputs)
        {
            // Runs Example.exe under mono from the test assembly's folder; both paths are quoted
            // for spaces.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(new Uri(typeof(PluginHost).Assembly.CodeBase).LocalPath), "Example.exe") + "\" \"" + Folder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // The tests compare this file, registry.reg in the folder, with the .reg file they
            // expect to be imported.
            start.EnvironmentVariables["REGISTRY"] = Path.Combine(Folder, "registry.reg");
            using (Process host = Process.Start(start))
            {
                host.StandardInput.Write(string.Join("\n", inputs) + "\n");
                // Closing input ends the host's read loop, so it stops the plugin and exits.
                host.StandardInput.Close();
                string output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                // A usage error or a crash of the host fails the test here.
                Assert.Equal(0, host.ExitCode);
                return output;
            }
        }

        /// <summary>The texts the OSD label was set to, in order.</summary>
        public static string[] Osd(string output)
        {
            // A line "[label x] R2" gives "R2"; a cleared label gives "".
            return output.Split('\n').Where(line => line.StartsWith("[label ")).Select(line => line.Substring(line.IndexOf("] ") + 2)).ToArray();
        }

        /// <summary>An entry of MediaPortal.xml as it is on disk, or null.</summary>
        public string MediaPortal(string section, string entry)
        {
            // Null when the section or the entry is missing; the first match wins.
            return XDocument.Load(Path.Combine(Folder, "MediaPortal.xml")).Root.Elements("section")
                .Where(s => (string)s.Attribute("name") == section).Elements("entry")
                .Where(e => (string)e.Attribute("name") == entry).Select(e => e.Value).FirstOrDefault();
        }

        public string[] AudioRenderers()
        {
            // This order, mytv, movieplayer, dvdplayer, bdplayer, is the order of every expected
            // array in the tests.
            return new[] { "mytv", "movieplayer", "dvdplayer", "bdplayer" }.Select(section => MediaPortal(section, "audiorenderer")).ToArray();
        }

        public string Read(string file)
        {
            string path = Path.Combine(Folder, file);
            // A missing file reads as "", so a file that was never written compares as empty.
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }
}
