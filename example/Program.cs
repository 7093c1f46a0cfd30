// The example host: does MediaPortal's part for the plugin, and no more.
//   Example <folder>         starts the plugin and hands it one input a line of standard input:
//                            "key <c>", "action <n>", "play tv|video|dvd|bluray|music", "stop",
//                            "wait <ms>" (time passes, as MediaPortal runs on between inputs)
//   Example <folder> setup   opens the plugin's setup dialog, as MediaPortal's configuration does
// <folder> holds MediaPortal.xml and AudioChanger.xml, and gets AudioRendererChanger.log.
using System;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.Player;
using Action = MediaPortal.GUI.Library.Action;

namespace Example
{
    /// <summary>
    /// Stands in for MediaPortal around the plugin: it fills the player state and the active window
    /// that the plugin reads, and turns each line of standard input into a key, an action or a
    /// player change.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Exits with 2 when no folder is given, and with 0 after the setup dialog or at the end of
        /// standard input.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example <folder> [setup]");
                return 2;
            }
            // Set before the plugin is made, so every path that Config.GetFile builds lands in
            // this folder.
            Config.Folder = args[0];
            var plugin = new AudioRendererChanger.AudioRendererChanger();
            if (args.Length > 1 && args[1] == "setup")
            {
                ((ISetupForm)plugin).ShowPlugin();
                return 0;
            }

            // The active window with id 1 holds the one label whose id is OSD_LABEL (6996), so the
            // plugin has a control on the active window to write its OSD text into.
            var window = new GUIWindow { GetID = 1 };
            window.Children.Add(new GUILabelControl { GetID = (int)AudioRendererChanger.REPLACEMENT_CONTROLS.OSD_LABEL });
            GUIWindowManager.Add(window);
            GUIWindowManager.ActiveWindow = window.GetID;

            ((IPlugin)plugin).Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splits at the first space only, so "play bluray" gives "play" and "bluray", and
                // a bare "stop" gives an empty value.
                string[] input = line.Trim().Split(new[] { ' ' }, 2);
                string value = input.Length > 1 ? input[1] : "";
                switch (input[0])
                {
                    case "key":
                        // Only the first character of the value is sent, so "key kx" presses k.
                        GUIWindowManager.OnAction(new Action(Action.ActionType.ACTION_KEY_PRESSED, new Key(value[0], 0)));
                        break;
                    case "action":
                        // The number is cast straight to the enum, so "action 141" sends whichever
                        // ActionType has the value 141.
                        GUIWindowManager.OnAction(new Action((Action.ActionType)int.Parse(value), null));
                        break;
                    case "play":
                        Play(value);
                        break;
                    case "stop":
                        Stop();
                        break;
                    case "wait":
                        System.Threading.Thread.Sleep(int.Parse(value));
                        break;
                    // A blank or all-space line trims to "" and is skipped without an error
                    // message.
                    case "":
                        break;
                    default:
                        Console.Error.WriteLine("unknown input: " + line);
                        break;
                }
            }
            ((IPlugin)plugin).Stop();
            return 0;
        }

        /// <summary>
        /// Stop runs first, so the state of the previous input never leaks into the next. For
        /// music, BASS starts its stream before g_Player.Player points at it, and every IsX flag
        /// stays false. Otherwise "bluray" gets a BDPlayer and any other name a VideoPlayer. "tv"
        /// sets IsTV, "video" sets IsVideo, and "dvd" and "bluray" set IsDVD. An unknown name such
        /// as "play x" plays with all three flags false.
        /// </summary>
        static void Play(string media)
        {
            Stop();
            if (media == "music")
            {
                BassMusicPlayer.Player.Play();
                g_Player.Player = BassMusicPlayer.Player;
                return;
            }
            g_Player.Player = media == "bluray" ? new BDPlayer { Playing = true } : new VideoPlayer { Playing = true };
            g_Player.IsTV = media == "tv";
            g_Player.IsVideo = media == "video";
            g_Player.IsDVD = media == "dvd" || media == "bluray";
        }

        /// <summary>
        /// Frees the BASS stream only when one is open, then clears the player, so g_Player.Playing
        /// reads false.
        /// </summary>
        static void Stop()
        {
            if (BassMusicPlayer.Player.Playing)
            {
                BassMusicPlayer.Player.Stop();
            }
            g_Player.Player = null;
            g_Player.IsTV = g_Player.IsVideo = g_Player.IsDVD = false;
        }
    }
}
