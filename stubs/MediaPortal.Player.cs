// Stand-in for MediaPortal 1's players (MediaPortal.Player). The host says what plays: g_Player's
// state is set by it. A Blu-ray is played by a BDPlayer; music by the BASS player, whose stream
// plays on the BASS stand-in (Un4seen.Bass).
using System;
using Un4seen.Bass;

namespace MediaPortal.Player
{
    public interface IPlayer
    {
        bool Playing { get; }
        int CurrentAudioStream { get; }
    }

    public class VideoPlayer : IPlayer
    {
        public bool Playing { get; set; }
        public int CurrentAudioStream { get; }
    }

    public class BDPlayer : VideoPlayer
    {
    }

    public static class g_Player
    {
        public static IPlayer Player { get; set; }
        public static bool Playing { get { return Player != null && Player.Playing; } }
        public static bool IsDVD { get; set; }
        public static bool IsDVDMenu { get; set; }
        public static bool IsTV { get; set; }
        public static bool IsTimeShifting { get; set; }
        public static bool IsVideo { get; set; }
    }

    /// <summary>
    /// The BASS music player: plays one stream on BASS's default device.
    /// </summary>
    public class BassAudioEngine : IPlayer
    {
        public bool Playing { get { return CurrentAudioStream != 0; } }
        public int CurrentAudioStream { get; private set; }

        public void Play()
        {
            Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_LATENCY, IntPtr.Zero);
            Bass.BASS_SetDevice(-1);
            CurrentAudioStream = Bass.BASS_StreamCreate(44100);
        }

        public void Stop()
        {
            Bass.BASS_StreamFree(CurrentAudioStream);
            CurrentAudioStream = 0;
        }
    }

    public static class BassMusicPlayer
    {
        public static readonly BassAudioEngine Player = new BassAudioEngine();
    }
}
