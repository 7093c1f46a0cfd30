/*
 * Cycles the audio output device of MediaPortal's BASS music player through a list of renderers
 * configured in AudioChanger.xml. initialize loads the hotkey settings, action and, for each
 * renderer, a name, a registry-file path and an upmix flag into static fields. It then matches the
 * sound device saved in MediaPortal.xml to find the starting index. Each ChangeRoutine call
 * advances the index and writes the new device and upmix flags into MediaPortal.xml. When the .reg
 * path changes it imports that file through regedit, and while music plays it moves the live BASS
 * channel to the matching device. All state is static, so initialize must run before ChangeRoutine
 * or any index-based lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

using DirectShowLib;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;
using MediaPortal.Player;

namespace AudioRendererChanger
{
  class ChangeBassRenderer
  {
    //Active Renderer
    private static int ActiveBass;
    /// <summary>
    /// Index that was active before the latest switch. ChangeRoutine compares its regkey with the
    /// new one so that the same .reg file is not imported twice in a row.
    /// </summary>
    private static int LastBass;
    //Total number of renderers
    private static int NumberOfRenderers;
    //Hotkey-Strings
    private static String hotkey;
    private static Boolean modshift;
    private static Boolean modctrl;
    /// <summary>
    /// When true, every switch is written into MediaPortal.xml, and initialize may overwrite an
    /// unmatched saved device.
    /// </summary>
    private static Boolean configbass;
    private static int buffering;
    //Renderer-Strings
    private static List<String> renderers = new List<String>();
    //corresponding Regkey
    private static List<String> regkey = new List<String>();
    //corresponding Upmix
    private static List<Boolean> upmix = new List<Boolean>();
    //Toggle-Key?
    public static Boolean ChangeBassKey;
    //Change-Action
    private static MediaPortal.GUI.Library.Action.ActionType action;

    //Public methods for properties of the private fields
    public static string Hotkey
    {
      get { return hotkey; }
    }

    public static bool ModShift
    {
      get { return modshift; }
    }

    public static bool ModCtrl
    {
      get { return modctrl; }
    }

    public static MediaPortal.GUI.Library.Action.ActionType Action
    {
      get { return action; }
    }

    /// <summary>
    /// initialize-Routine called at startup
    /// reads all necessary settings from config-files
    /// </summary>
    /// <returns>Standard return value: 0 if no error occured, -1 if an error has occured</returns>
    public static int initialize()
    {
      //Declare new config-file-object
      Settings Conf = new Settings(MediaPortal.Configuration.Config.GetFile(Config.Dir.Config, "AudioChanger.xml"));

      // Any exception while reading returns -1, and finally still disposes the settings object.
      try
      {
        hotkey = Conf.GetValueAsString("General", "BassCode", "k");
        NumberOfRenderers = Conf.GetValueAsInt("General", "BassCount", 0);
        modshift = Conf.GetValueAsBool("General", "BassShift", false);
        modctrl = Conf.GetValueAsBool("General", "BassCtrl", false);
        // Reads sections "BassRenderer 1" to "BassRenderer N". For example, BassCount 2 reads two
        // sections. Each index i refers to the same renderer in all three lists.
        for (int i = 0; i < NumberOfRenderers; i++)
        {
          String si = (i + 1).ToString();
          renderers.Add(Conf.GetValueAsString("BassRenderer " + si, "BassRenderer", ""));
          regkey.Add(Conf.GetValueAsString("BassRenderer " + si, "BassRegkey", ""));
          upmix.Add(Conf.GetValueAsBool("BassRenderer " + si, "BassUpmix", false));
        }
        configbass = Conf.GetValueAsBool("StoreConfig", "Bass", true);
        ChangeBassKey = Conf.GetValueAsBool("General", "ChangeBassKey",true);
        // With no stored value, the action falls back to ACTION_TOGGLE_SOURCE_DEST.
        action = (MediaPortal.GUI.Library.Action.ActionType)Conf.GetValueAsInt("Gereral", "BassAction", (int)MediaPortal.GUI.Library.Action.ActionType.ACTION_TOGGLE_SOURCE_DEST);
      }
      catch (Exception)
      {
        return -1;
      }
      finally
      {
        Conf.Dispose();
      }

      //Set the active Renderer as the saved
      //declare new config-file-object
      Conf = new Settings(MediaPortal.Configuration.Config.GetFile(Config.Dir.Config, "MediaPortal.xml"));
      
      // There is no catch here, so an exception reaches the caller after Conf is disposed.
      try
      {
        // 255 stays when the player id is not 0, or when the renderer count is 0 and the loop
        // never runs.
        ActiveBass = 255;
        int playerId = Conf.GetValueAsInt("audioplayer", "playerId", -1);
        if (playerId == 0)
        {
          buffering = Conf.GetValueAsInt("audioplayer", "buffering", 5000);
          String audiorenderer = Conf.GetValueAsString("audioplayer", "sounddevice", "Not Setted!");
          for (int i = 0; i < NumberOfRenderers; i++)
          {
            // A match only needs the configured name to contain the saved device string, and the
            // first hit wins. For example, saved "Speakers" matches "Speakers (USB)". Each failed
            // pass sets -4, which a later match overwrites.
            if (renderers[i].Contains(audiorenderer) == true)
            {
              ActiveBass = i;
              LastBass = i;
              break;
            }
            else
            {
              ActiveBass = -4;
            }
          }
          // If no renderer matched, the first one is forced and written back so that the config
          // and the index agree. LastBass keeps its prior value here.
          if (configbass == true && ActiveBass == -4)
          {
            ActiveBass = 0;
            ChangeMPConfig();
          }
        }
      }
      finally
      {
        Conf.Dispose();
      }
      return 0;
    }

    /// <summary>
    /// called when action is called
    /// routine that does all the work
    /// </summary>
    /// <returns>audiorenderer</returns>
    public static String ChangeRoutine()
    {
      Logs.ErrorOutput.Error(100);
      Settings Conf = new Settings(MediaPortal.Configuration.Config.GetFile(Config.Dir.Config, "MediaPortal.xml"));
      try
      {
        // Switching goes on only when the player id is 0. Otherwise "" is returned, the same as
        // with zero renderers.
        int playerId = Conf.GetValueAsInt("audioplayer", "playerId", -1);
        if (playerId != 0)
        {
          Logs.ErrorOutput.Error(101, playerId);
          return "";
        }
      }
      finally
      {
        Conf.Dispose();
      }
      // Guards the list indexing below, which would throw with no renderers.
      if (NumberOfRenderers == 0)
      {
        return "";
      }
      SetNewIndex();
      ChangeMPConfig();
      // A negative last index forces the import. Two renderers sharing one .reg path skip it. For
      // example, switching from 0 to 1 with equal paths does not run regedit.
      Boolean ChangeRegkeyBoolean = LastBass < 0 || regkey[ActiveBass] != regkey[LastBass];
      //Change Regkey if necessary
      if (regkey[ActiveBass] != "" && ChangeRegkeyBoolean == true)
      {
        ChangeRegkey();
      }
      //Change in renderer-graph
      if (BassMusicPlayer.Player.Playing) { ChangePureAudioRendererInGraph(BassMusicPlayer.Player); }
      LastBass = ActiveBass;
      // The caller gets the configured name of the renderer now active.
      return renderers[ActiveBass];
    }

    /// <summary>
    /// Setting next renderer into ActiveBass
    /// </summary>
    public static void SetNewIndex()
    {
      LastBass = ActiveBass;
      // Wraps around after the last renderer and restarts from any negative index. With 3
      // renderers the sequence is 0→1→2→0, and -4 becomes 0.
      if (ActiveBass >= NumberOfRenderers - 1 || ActiveBass < 0)
      {
        ActiveBass = 0;
      }
      else
      {
        ActiveBass += 1;
      }
      Logs.ErrorOutput.Error(102, LastBass.ToString(), ActiveBass.ToString());
    }

    /// <summary>
    /// Changing config files of mediaportal
    /// </summary>
    /// <returns>Standard-Return-Value: 0 if no error occurd,
    /// negative number if error occured</returns>
    public static int ChangeMPConfig()
    {
      int error = 0;
      Logs.ErrorOutput.Error(26);
      // With store-config off nothing is written and 0 is returned.
      if (configbass == true)
      {
        // Each write returns 0 or -1, so the sum counts the failures. For example, two failed
        // writes give -2. The same upmix flag goes to all four channel layouts.
        error += ChangeInMP("audioplayer", "sounddevice", renderers[ActiveBass]);
        error += ChangeInMP("audioplayer", "upMixMono", upmix[ActiveBass]);
        error += ChangeInMP("audioplayer", "upMixStereo", upmix[ActiveBass]);
        error += ChangeInMP("audioplayer", "upMixQuadro", upmix[ActiveBass]);
        error += ChangeInMP("audioplayer", "upMixFiveDotOne", upmix[ActiveBass]);
      }
      Logs.ErrorOutput.Error(31, error.ToString());
      return error;
    }

    /// <summary>
    /// Changes the values of the PureAudio-config file
    /// </summary>
    /// <param name="Section">Section</param>
    /// <param name="Entry">Entry</param>
    /// <param name="Item">Item</param>
    /// <returns>Standard-Return-Value: 0 if no error occurd,
    /// negative number if error occured</returns>
    private static int ChangeInPureAudio(String Section, String Entry, String Item)
    {
      try
      {
        // Opens PureAudio.xml anew for every single entry. Any exception while writing becomes -1.
        using (Settings xmlwriter = new Settings(MediaPortal.Configuration.Config.GetFile(Config.Dir.Config, "PureAudio.xml")))
        {
          xmlwriter.SetValue(Section, Entry, Item);
          // SaveCache follows each write, so the values are saved one entry at a time.
          Settings.SaveCache();
        }
      }
      catch (Exception)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Changes values of the MediaPortal-config file
    /// </summary>
    /// <param name="Section">Section</param>
    /// <param name="Entry">Entry</param>
    /// <param name="Item">Item of type string</param>
    /// <returns></returns>
    private static int ChangeInMP(String Section, String Entry, String Item)
    {
      try
      {
        // Same as the PureAudio variant, but against MediaPortal.xml with a string value.
        using (Settings xmlwriter = new Settings(MediaPortal.Configuration.Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
        {
          xmlwriter.SetValue(Section, Entry, Item);
          Settings.SaveCache();
        }
      }
      catch (Exception)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Changes values of the MediaPortal-config file
    /// </summary>
    /// <param name="Section">Section</param>
    /// <param name="Entry">Entry</param>
    /// <param name="Item">Item of type boolean</param>
    /// <returns></returns>
    private static int ChangeInMP(String Section, String Entry, Boolean Item)
    {
      try
      {
        using (Settings xmlwriter = new Settings(MediaPortal.Configuration.Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
        {
          // The boolean overload stores through SetValueAsBool, so ChangeMPConfig can pass the
          // upmix flags directly.
          xmlwriter.SetValueAsBool(Section, Entry, Item);
          Settings.SaveCache();
        }
      }
      catch (Exception)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Changes Renderer in running BASS-Stop-File-Stream
    /// </summary>
    /// <returns>Standard-Return-Value: 0 if no error occurd,
    /// negative number if error occured</returns>
    public static int ChangeBASSRendererInGraph()
    {
      int success = -1;
      int current_stream = BassMusicPlayer.Player.CurrentAudioStream;
      int index = GetSoundDevice();
      // The SetDevice result is overwritten, so only the ChannelSetDevice outcome, or its retry,
      // decides success.
      Boolean ApiSuccess = Un4seen.Bass.Bass.BASS_SetDevice(index);
      ApiSuccess = Un4seen.Bass.Bass.BASS_ChannelSetDevice(current_stream, index);
      // BASS_ERROR_INIT means the target device is not initialised yet. It gets initialised at
      // 44100 Hz with the latency flag, and both calls are repeated.
      if (Un4seen.Bass.Bass.BASS_ErrorGetCode() == Un4seen.Bass.BASSError.BASS_ERROR_INIT)
      {
        Un4seen.Bass.Bass.BASS_Init(index, 44100, Un4seen.Bass.BASSInit.BASS_DEVICE_LATENCY, IntPtr.Zero);
        ApiSuccess = Un4seen.Bass.Bass.BASS_SetDevice(index);
        ApiSuccess = Un4seen.Bass.Bass.BASS_ChannelSetDevice(current_stream, index);
      }
      if (ApiSuccess) { success = 0; }
      return success;
    }

    /// <summary>
    /// Changes Renderer in running PureAudio-File-Stream
    /// </summary>
    /// <returns>Standard-Return-Value: 0 if no error occurd,
    /// negative number if error occured</returns>
    public static int ChangePureAudioRendererInGraph(IPlayer Player)
    {
      int success = -1;
      int current_stream = Player.CurrentAudioStream;
      // -1 selects the BASS default device, either for "Default Sound Device" or for a name that
      // was not found.
      int index = GetSoundDevice();
      Boolean ApiSuccess = Un4seen.Bass.Bass.BASS_SetDevice(index);
      ApiSuccess = Un4seen.Bass.Bass.BASS_ChannelSetDevice(current_stream, index);
      if (Un4seen.Bass.Bass.BASS_ErrorGetCode() == Un4seen.Bass.BASSError.BASS_ERROR_INIT)
      {
        // Unlike the BASS variant, the device is initialised at the playing channel's own sample
        // rate instead of a fixed 44100 Hz.
        Un4seen.Bass.BASS_CHANNELINFO info = Un4seen.Bass.Bass.BASS_ChannelGetInfo(current_stream);
        Un4seen.Bass.Bass.BASS_Init(index, info.freq, Un4seen.Bass.BASSInit.BASS_DEVICE_LATENCY, IntPtr.Zero);
        ApiSuccess = Un4seen.Bass.Bass.BASS_SetDevice(index);
        ApiSuccess = Un4seen.Bass.Bass.BASS_ChannelSetDevice(current_stream, index);
      }
      if (ApiSuccess) { success = 0; }
      return success;
    }
    
    /// <summary>
    /// returns position of currently active audio renderer
    /// </summary>
    /// <returns></returns>
    private static int GetSoundDevice()
    {
      int posofdevice = -1;
      // Only this exact name maps to -1, the BASS default device.
      if (renderers[ActiveBass] == "Default Sound Device")
      {
        posofdevice = -1;
      }
      else
      {
        Un4seen.Bass.BASS_DEVICEINFO[] mydevices = Un4seen.Bass.Bass.BASS_GetDeviceInfos();
        Boolean breakout = false;
        // The position in the BASS device list is used as the device number. The name must match
        // exactly, unlike the substring test in initialize.
        for (int i = 0; i < mydevices.Length; i++)
        {
          if (mydevices[i].name == renderers[ActiveBass])
          {
            breakout = true;
            posofdevice = i;
            break;
          }
        }
        // An unmatched name also ends as -1, so playback falls back to the default device.
        if (breakout == false) { posofdevice = -1; }
      }
      return posofdevice;
    }

    /// <summary>
    /// Updates the Regkey
    /// </summary>
    public static void ChangeRegkey()
    {
      // Each check must pass in turn: list present, index in range, path non-empty, file exists.
      // Otherwise the method silently does nothing.
      if (regkey != null)
      {
        if (regkey.Count > ActiveBass)
        {
          if (regkey[ActiveBass] != "")
          {
            if (File.Exists(regkey[ActiveBass]))
            {
              String alterpfad = regkey[ActiveBass];
              // Collapses doubled backslashes from the config. For example, C:\\regs\\a.reg
              // becomes C:\regs\a.reg.
              alterpfad = alterpfad.Replace(@"\\", @"\");
              Process p = new Process();
              p.StartInfo.FileName = "regedit";
              // /s imports silently. The quotes keep paths that contain spaces as one argument.
              p.StartInfo.Arguments = "/s " + @"""" + alterpfad + @"""";
              p.Start();
              // Waits for regedit to finish and then pauses one more second before ChangeRoutine
              // moves on to the playing channel.
              p.WaitForExit();
              p.Dispose();
              Thread.Sleep(1000);
            }
          }
        }
      }
    }
  }
}
