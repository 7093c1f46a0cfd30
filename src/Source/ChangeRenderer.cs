/*
 * Switches the audio renderer that MediaPortal uses by cycling through a list of renderers read
 * from AudioChanger.xml, both in MediaPortal.xml and in a DirectShow graph that is currently
 * playing. initialize must run first: it loads the renderer list and options into static fields,
 * maps each player section's current renderer in MediaPortal.xml to a list index, and may rewrite
 * that file so grouped sections agree. ChangeRoutine then advances the per-category indexes,
 * writes them back through ChangeMPConfig and swaps the renderer filter in the running graph. When
 * the new renderer has a registry file, ChangeRoutine also imports it and replaces and reconnects
 * the audio codec in the graph. All state is static and shared by these calls.
 */
#region Using

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using MediaPortal.Configuration;
using MediaPortal.Profile;
using MediaPortal.GUI.Library;
using MediaPortal.Player;
using Logs;
using DirectShowLib;
using DShowNET.Helper;

#endregion

namespace AudioRendererChanger
{
	class ChangeRenderer
	{
        #region Variables

        /// <summary>
        /// Parallel lists filled by initialize: entry i holds the filter name, registry file path
        /// and preferAC3 flag of section "Renderer i+1" in AudioChanger.xml, so every index used
        /// with them must be below NumberOfRenderers.
        /// </summary>
        private static List<string> renderers = new List<string>();
        private static List<string> regkey = new List<string>();
        private static List<bool> setac3 = new List<bool>();

        /// <summary>
        /// Current renderer index per playback category. initialize first sets each to 255, then to
        /// the matching list index, or to -1 (TV), -2 (Video), -3 (DVD) or -4 (Bluray) when no
        /// entry matches; SetNewInizes wraps any negative or too-large value to 0.
        /// </summary>
        private static int ActiveDVD;
        private static int ActiveTV;
        private static int ActiveVideo;
        private static int ActiveBluray;

        /// <summary>
        /// Index each category had when initialize matched it or when ChangeRoutine last finished.
        /// </summary>
        private static int LastTV;
        private static int LastDVD;
        private static int LastVideo;
        private static int LastBluray;

        /// <summary>
        /// Index each category held before the last SetNewInizes call; ChangeRendererInGraph uses
        /// it to find the old renderer filter in the graph by name.
        /// </summary>
        private static int PrevDVD;
        private static int PrevTV;
        private static int PrevVideo;
        private static int PrevBluray;

        /// <summary>
        /// Previous and new index of the last enabled category handled in SetNewInizes (order DVD,
        /// TV, Video, Bluray); ChangeRoutine uses them to choose the registry file and the returned
        /// renderer name.
        /// </summary>
        private static int PrevIndex;
        private static int ActiveIndex;

        private static int NumberOfRenderers;
        private static string hotkey;
        private static bool modshift;
        private static bool modctrl;

        /// <summary>
        /// Loaded by initialize, with ShowOSD defaulting to true and ShowOSDTimeout to 3000 when
        /// the keys are missing.
        /// </summary>
        public static bool ShowOSD;
        public static int ShowOSDTimeout;

        /// <summary>
        /// Which categories the hotkey cycles, read from the RendererChange section with a default
        /// of true.
        /// </summary>
        private static bool setindvd;
        private static bool setintv;
        private static bool setinvideo;
        private static bool setinbluray;

        /// <summary>
        /// Which MediaPortal.xml player sections ChangeMPConfig writes, read from the StoreConfig
        /// section with a default of true.
        /// </summary>
        private static bool configdvd;
        private static bool configtv;
        private static bool configvideo;
        private static bool configbluray;

       public static bool changeKey;

       private static MediaPortal.GUI.Library.Action.ActionType action;

       private static Logger Log;

        /// <summary>
        /// Read-only views of the hotkey and action settings loaded by initialize.
        /// </summary>
        public static string Hotkey { get { return hotkey; } }
        public static bool ModShift { get { return modshift; } }
        public static bool ModCtrl { get { return modctrl; } }
        public static MediaPortal.GUI.Library.Action.ActionType Action { get { return action; } }

        #endregion



        #region Initialization of values

		/// <summary>
		/// Must run before ChangeRoutine. Returns -1 if AudioChanger.xml is missing or reading it
		/// throws; otherwise it returns 0 after matching the current MediaPortal.xml renderers and
		/// possibly rewriting them.
		/// </summary>
		public static int initialize()
		{
            // The logger is set up before the existence check so that a missing AudioChanger.xml
            // is still recorded in AudioRendererChanger.log.
            Log = Logger.GetInstance();
            Logger.LogFile = Config.GetFile(Config.Dir.Log, "AudioRendererChanger.log");

			if(!System.IO.File.Exists(Config.GetFile(Config.Dir.Config, "AudioChanger.xml")))
			{
				Log.WriteLog("No AudioChanger.xml found!", LogLevel.Error);
				return -1;
			}

			using (Settings xmlreader = new Settings(Config.GetFile(Config.Dir.Config, "AudioChanger.xml")))
			{
				#region Configuration of AudioChanger

				// Any exception while reading ends initialization with -1 and skips the
				// MediaPortal.xml matching below.
				try
				{
						hotkey		= xmlreader.GetValueAsString("General", "Code", "k");
						NumberOfRenderers = xmlreader.GetValueAsInt("General", "Count", 0);

						modshift	= xmlreader.GetValueAsBool("General", "Shift", false);
						modctrl		= xmlreader.GetValueAsBool("General", "Ctrl", false);

						ShowOSD			= xmlreader.GetValueAsBool("General", "ShowOSD", true);
						ShowOSDTimeout	= xmlreader.GetValueAsInt("General", "OSDTimeout", 3000);

					// Renderer sections are numbered from 1, so with Count = 2 the loop reads
					// "Renderer 1" into index 0 and "Renderer 2" into index 1; missing keys give
					// empty strings and false.
					for(int i = 0; (i < NumberOfRenderers); i++)
					{
                        string si = (i + 1).ToString();
                        setac3.Add(xmlreader.GetValueAsBool("Renderer " + si, "preferAC3", false));
						renderers.Add(xmlreader.GetValueAsString("Renderer " + si, "Renderer", ""));
                        regkey.Add(xmlreader.GetValueAsString("Renderer " + si, "Regkey", ""));
					}

					setindvd	= xmlreader.GetValueAsBool("RendererChange", "DVD", true);
                    setinbluray = xmlreader.GetValueAsBool("RendererChange", "Bluray", true);
					setintv		= xmlreader.GetValueAsBool("RendererChange", "TV", true);
					setinvideo	= xmlreader.GetValueAsBool("RendererChange", "Videos", true);

                    configdvd = xmlreader.GetValueAsBool("StoreConfig", "DVD", true);
                    configbluray = xmlreader.GetValueAsBool("StoreConfig", "Bluray", true);
                    configtv = xmlreader.GetValueAsBool("StoreConfig", "TV", true);
                    configvideo = xmlreader.GetValueAsBool("StoreConfig", "Videos", true);

                    changeKey = xmlreader.GetValueAsBool("General", "ChangeDSKey", true);

                    // The action is stored as an int and cast back to the enum;
                    // ACTION_TOGGLE_SOURCE_DEST is used when the key is absent.
                    action = (MediaPortal.GUI.Library.Action.ActionType)xmlreader.GetValueAsInt("Gereral", "Action", (int)MediaPortal.GUI.Library.Action.ActionType.ACTION_TOGGLE_SOURCE_DEST);

                    ErrorOutput.ExzessiveLogging(xmlreader.GetValueAsBool("General", "ExcessiveLogging", false));
            }
				catch
				{
					return -1;
				}

				#endregion
			}



			#region Read actual configuration in MP

			// Maps each player section's stored renderer name to an index in renderers. The value
			// 255 survives only when the list is empty, because every loop pass that fails to
			// match overwrites it with that category's negative marker.
			using (Settings XmlReader = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
			{
                ActiveTV = 255;
                ActiveDVD = 255;
                ActiveVideo = 255;
                ActiveBluray = 255;

                #region Get ActiveTV

				// A renderer entry matches when its text contains the stored name, and the first
				// match wins. For example, with renderers ["A", "B"] and a stored "B", pass 0 sets
				// ActiveTV to -1, then pass 1 matches and sets ActiveTV and LastTV to 1.
				string name = XmlReader.GetValueAsString("mytv", "audiorenderer", "Not Setted!");
				for(byte i = 0; i < NumberOfRenderers; i++)
				{
					if(renderers[i].Contains(name))
					{
						ActiveTV = i;
						LastTV = i;
						break;
					}
					ActiveTV = -1;
				}

				#endregion

				#region Get ActiveVideo

				// Same matching as for TV; -2 remains when no renderer contains the stored name.
				name = XmlReader.GetValueAsString("movieplayer", "audiorenderer", "Not Setted!");
				for(byte i = 0; i < NumberOfRenderers; i++)
				{
					if(renderers[i].Contains(name))
					{
						ActiveVideo = i;
						LastVideo = i;
						break;
					}
					ActiveVideo = -2;
				}

				#endregion

				#region Get ActiveDVD

				// Same matching; -3 remains for DVD when nothing matches.
				name = XmlReader.GetValueAsString("dvdplayer", "audiorenderer", "Not Setted!");
				for(byte i = 0; i < NumberOfRenderers; i++)
				{
					if(renderers[i].Contains(name))
					{
						ActiveDVD = i;
						LastDVD = i;
						break;
					}
					ActiveDVD = -3;
				}

                #endregion

                #region Get ActiveBluray

                // Same matching; -4 remains for Bluray when nothing matches.
                name = XmlReader.GetValueAsString("bdplayer", "audiorenderer", "Not Setted!");
                for (byte i = 0; i < NumberOfRenderers; i++)
                {
                    if (renderers[i].Contains(name))
                    {
                        ActiveBluray = i;
                        LastBluray = i;
                        break;
                    }
                    ActiveBluray = -4;
                }

                #endregion

			}
            #endregion

            #region Test output

            // The branches below are tried in order, and the first whose condition holds returns
            // 0. When a group of categories has equal StoreConfig flags (both on or both off) and
            // their indexes differ, all of them are set to renderer 0 and MediaPortal.xml is
            // rewritten. E.g. DVD, TV and Bluray are stored and Video is not, with ActiveDVD 1,
            // ActiveTV 1 and ActiveBluray 0: the indexes differ, so all three become 0.
            if (configdvd == configtv && configtv == configbluray && !configvideo)
            {
                if (ActiveDVD != ActiveTV || ActiveBluray != ActiveTV || ActiveDVD != ActiveBluray)
                {
                    ActiveDVD = ActiveBluray = ActiveTV = 0;
                    ChangeMPConfig();
                }

                return 0;
            }
            if (configdvd == configtv && configtv == configvideo && !configbluray)
            {
                if (ActiveDVD != ActiveTV || ActiveDVD != ActiveVideo || ActiveTV != ActiveVideo)
                {
                    ActiveDVD = ActiveVideo = ActiveTV = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            // Here only the DVD and TV indexes are compared and aligned, and only when the Bluray
            // and Video flags differ.
            if (configdvd == configtv && configbluray != configvideo)
            {
                if (ActiveDVD != ActiveTV)
                {
                    ActiveDVD = ActiveTV = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            if (configdvd == configvideo && configvideo == configbluray && !configtv)
            {
                if (ActiveDVD != ActiveVideo || ActiveVideo != ActiveBluray || ActiveBluray != ActiveDVD)
                {
                    ActiveDVD = ActiveVideo = ActiveBluray = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            if (configdvd == configvideo && configvideo == configtv && !configbluray)
            {
                if (ActiveDVD != ActiveVideo || ActiveDVD != ActiveTV || ActiveVideo != ActiveTV)
                {
                    ActiveDVD = ActiveVideo = ActiveTV = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            if (configdvd == configvideo && configbluray != configtv)
            {
                if (ActiveDVD != ActiveVideo)
                {
                    ActiveDVD = ActiveVideo = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            if (configvideo == configtv && configtv == configbluray && !configdvd)
            {
                if (ActiveTV != ActiveBluray || ActiveTV != ActiveVideo || ActiveBluray != ActiveVideo)
                {
                    ActiveBluray = ActiveVideo = ActiveTV = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            if (configvideo == configtv && configtv == configdvd && !configbluray)
            {
                if (ActiveDVD != ActiveTV || ActiveDVD !=  ActiveVideo || ActiveTV != ActiveVideo)
                {
                    ActiveDVD = ActiveVideo = ActiveTV = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            if (configvideo == configtv && configbluray != configdvd)
            {
                if (ActiveTV != ActiveVideo)
                {
                    ActiveTV = ActiveVideo = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            // Reached when all four flags are equal: every pair of the four indexes is compared,
            // and any difference resets all four to 0.
            if (configdvd == configtv && configtv == configvideo && configvideo == configbluray)
            {
                if (ActiveDVD != ActiveTV || ActiveTV != ActiveVideo || ActiveDVD != ActiveVideo ||
                    ActiveDVD != ActiveBluray || ActiveTV != ActiveBluray || ActiveBluray != ActiveVideo)
                {
                    ActiveDVD = ActiveTV = ActiveVideo = ActiveBluray = 0;
                    ChangeMPConfig();
                }
                return 0;
            }
            // Fallbacks for a stored category whose renderer matched no list entry: only the first
            // such category found is set to 0 before the config is written and 0 is returned.
            if (configtv && ActiveTV == -1)
            {
                ActiveTV = 0;
                ChangeMPConfig();
                return 0;
            }
            if (configvideo && ActiveVideo == -2)
            {
                ActiveVideo = 0;
                ChangeMPConfig();
                return 0;
            }
            if (configdvd && ActiveDVD == -3)
            {
                ActiveDVD = 0;
                ChangeMPConfig();
                return 0;
            }
            if (configbluray && ActiveBluray == -4)
            {
                ActiveBluray = 0;
                ChangeMPConfig();
                return 0;
            }
            #endregion

            return 0;
		}

        #endregion



		#region Change the renderer

		/// <summary>
		/// Returns the renderer name now active for the last enabled category, or an empty string
		/// when no renderers are configured. The steps run in a fixed order: advance the indexes,
		/// write MediaPortal.xml, swap the renderer in the playing graph, then optionally import
		/// the registry file and rebuild the audio codec.
		/// </summary>
		public static string ChangeRoutine()
		{
            if (NumberOfRenderers == 0)
                return "";

            Log.WriteLog("-------------------------------------", LogLevel.Info);
            Log.WriteLog("-       Start Changing Routine      -", LogLevel.Info);
            Log.WriteLog("-------------------------------------", LogLevel.Info);

           SetNewInizes();

           Log.WriteLog("New Index: DVD = " + ActiveDVD + "TV = " + ActiveTV + " Video = " + ActiveVideo , LogLevel.Info);
           ChangeMPConfig();
           Log.WriteLog("MP Config Changed", LogLevel.Info);

           bool changekey = false;
           // An import is needed only when the new renderer has a registry file that differs from
           // the previous renderer's. A negative PrevIndex is checked first so that regkey is
           // never indexed with it. E.g. if renderers 0 and 1 share one file, switching from 0 to
           // 1 skips the import.
           if (regkey[ActiveIndex] != "" && (PrevIndex < 0 || regkey[ActiveIndex] != regkey[PrevIndex]))
           {
               changekey = true;
               Log.WriteLog("Regkey will be loaded", LogLevel.Info);
           }
           else
               Log.WriteLog("No need to load Regkey", LogLevel.Info);

			int SourceIndex;

            // When a registry import follows, the graph is not run here; UpdateAudioCodec runs it
            // after replacing the codec. SourceIndex is -1 when no known stream type is playing.
            SourceIndex = ChangeRendererInGraph(!changekey);

           if (changekey)
               ChangeRegkey();

           // The codec is rebuilt only after the import and only when a playing stream was found,
           // because the rebuild needs that stream's renderer index.
           if (SourceIndex >= 0 && changekey)
           {
               Log.WriteLog("Updating Audio Codec", LogLevel.Info);
               UpdateAudioCodec(SourceIndex);
               Log.WriteLog("Audio Codec updated", LogLevel.Info);
           }

            LastDVD = ActiveDVD;
            LastTV = ActiveTV;
            LastVideo = ActiveVideo;
            LastBluray = ActiveBluray;

           Log.WriteLog("-------------------------------------", LogLevel.Info);
           Log.WriteLog("-      End of Changing Routine      -", LogLevel.Info);
           Log.WriteLog("-------------------------------------", LogLevel.Info);

            return renderers[ActiveIndex];
		}

        /// <summary>
        /// Advances each enabled category to the next renderer, wrapping to 0 after the last entry
        /// and also when the index is negative or out of range. With 3 renderers, 0 becomes 1, 2
        /// becomes 0, and -1 or 255 become 0. The old value is kept in the matching Prev field, and
        /// each enabled category overwrites PrevIndex and ActiveIndex in turn, so the last enabled
        /// one decides them.
        /// </summary>
        public static void SetNewInizes()
        {
            if (setindvd)
            {
                PrevDVD = ActiveDVD;
                if (ActiveDVD >= NumberOfRenderers - 1 || ActiveDVD < 0)
                {
                    ActiveDVD = 0;
                }
                else
                {
                    ActiveDVD++;
                }

                PrevIndex = PrevDVD;
                ActiveIndex = ActiveDVD;
            }

            if (setintv)
            {
                PrevTV = ActiveTV;
                if (ActiveTV >= NumberOfRenderers-1 || ActiveTV < 0)
                {
                    ActiveTV = 0;
                }
                else
                {
                    ActiveTV++;
                }

                PrevIndex = PrevTV;
                ActiveIndex = ActiveTV;
            }

            if (setinvideo)
            {
                PrevVideo = ActiveVideo;
                if (ActiveVideo >= NumberOfRenderers-1 || ActiveVideo < 0)
                {
                    ActiveVideo = 0;
                }
                else
                {
                    ActiveVideo++;
                }

                PrevIndex = PrevVideo;
                ActiveIndex = ActiveVideo;
            }

            if (setinbluray)
            {
                PrevBluray = ActiveBluray;
                if (ActiveBluray >= NumberOfRenderers - 1 || ActiveBluray < 0)
                {
                    ActiveBluray = 0;
                }
                else
                {
                    ActiveBluray++;
                }

                PrevIndex = PrevBluray;
                ActiveIndex = ActiveBluray;
            }
        }
		#endregion



		#region Store the new renderer to MP-Config

        /// <summary>
        /// Writes the active renderer of each stored category to its MediaPortal.xml section, plus
        /// the TV renderer's preferAC3 flag to tvservice. Each write returns 0 or -1, so the sum is
        /// 0 on success or minus the number of failed writes; two failures log "Error occured #-2"
        /// and return -2.
        /// </summary>
        public static int ChangeMPConfig()
        {
            int Fehler = 0;

            if(configdvd)
            {
                Fehler += ChangeInMP("dvdplayer", "audiorenderer", renderers[ActiveDVD]);
            }
            if (configtv)
            {
                Fehler += ChangeInMP("tvservice", "preferac3", setac3[ActiveTV]);
                Fehler += ChangeInMP("mytv", "audiorenderer", renderers[ActiveTV]);
            }
            if (configvideo)
            {
                Fehler += ChangeInMP("movieplayer", "audiorenderer", renderers[ActiveVideo]);
            }
            if (configbluray)
            {
                Fehler += ChangeInMP("bdplayer", "audiorenderer", renderers[ActiveBluray]);
            }

            if (Fehler == 0)
            {
                Log.WriteLog("MP-Config Changed successful", LogLevel.Info);
            }
            else
            {
                Log.WriteLog("Error occured #" + Fehler.ToString(), LogLevel.Error);
            }

            return Fehler;
        }

		/// <summary>
		/// Opens MediaPortal.xml through MediaPortal's Settings, sets one string value and flushes
		/// the settings cache; any exception gives -1, success gives 0.
		/// </summary>
		private static int ChangeInMP(string Section, string Entry, string Item)
		{
			try
			{
                using (Settings XmlReader = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
                {
                    XmlReader.SetValue(Section, Entry, Item);
                    Settings.SaveCache();
                }
			}
			catch
			{
				return -1;
			}

			return 0;
		}

        /// <summary>
        /// Boolean variant, used for preferac3; any exception gives -1.
        /// </summary>
        private static int ChangeInMP(string Section, string Entry, bool Item)
        {
            try
            {
                using (Settings XmlReader = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
                {
                    XmlReader.SetValueAsBool(Section, Entry, Item);
                }
            }
            catch
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns "Default DirectSound Device" when the entry is missing and "Error!" when reading
        /// throws.
        /// </summary>
        private static string GetFromMP(string Section, string Entry)
        {
            try
            {
                using (Settings XmlReader = new Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
                {
                    return XmlReader.GetValueAsString(Section, Entry, "Default DirectSound Device");
                }
            }
            catch
            {
                return "Error!";
            }
        }

		#endregion



        #region Change renderer in graph

        /// <summary>
        /// Swaps the renderer in the running graph for whichever stream type is playing and returns
        /// that category's new index, or -1 when nothing is playing or no check matches. Each check
        /// sits in its own try so that one failing query does not stop the others; if several
        /// checks match, the last one sets SourceIndex.
        /// </summary>
        public static int ChangeRendererInGraph(Boolean RestartGraph)
		{
            int SourceIndex = -1;

			if(g_Player.Playing)
            {
                try
                {
                    if (g_Player.IsDVD || g_Player.IsDVDMenu)
                    {
                        // Within the DVD branch, a player whose runtime type name contains
                        // "BDPlayer" selects the Bluray indexes instead of the DVD ones.
                        if (g_Player.Player.GetType().ToString().Contains("BDPlayer"))
                        {
                            Log.WriteLog("Bluray is playing", LogLevel.Info);
                            RendererGraph(renderers[PrevBluray], renderers[ActiveBluray]);
                            SourceIndex = ActiveBluray;
                        }
                        else
                        {
                            Log.WriteLog("DVD is playing", LogLevel.Info);
                            RendererGraph(renderers[PrevDVD], renderers[ActiveDVD]);
                            SourceIndex = ActiveDVD;
                        }
                    }
                }
                catch
                {

                }
				try
				{
					if (g_Player.IsTV || g_Player.IsTimeShifting)
					{
                        Log.WriteLog("TV is playing", LogLevel.Info);
						RendererGraph(renderers[PrevTV], renderers[ActiveTV]);
                        SourceIndex = ActiveTV;
					}
				}
				catch
				{
                }
				try
				{
					if (g_Player.IsVideo)
					{
                        Log.WriteLog("Video is playing", LogLevel.Info);
						RendererGraph(renderers[PrevVideo], renderers[ActiveVideo] );
                        SourceIndex = ActiveVideo;
					}
                }
                catch
                {

                }
			}

            // Runs the graph again after RendererGraph stopped it, then releases the graph
            // reference obtained from ConnectToRemoteGraph.
            if (RestartGraph)
            {
                try
                {
                    IGraphBuilder tmpGraph;

                    tmpGraph = (IGraphBuilder)DSGraphGrabber.ConnectToRemoteGraph();
                    if (tmpGraph != null)
                    {
                        IMediaControl ic = tmpGraph as IMediaControl;

                        Log.WriteLog("Restarting Graph...", LogLevel.Info);
                        ic.Run();
                        Marshal.ReleaseComObject(tmpGraph);
                    }
                }
                catch
                {

                }
            }

            return SourceIndex;
		}

		/// <summary>
		/// Replaces the filter named ActualRenderer with a new NewRenderer filter in the remote
		/// graph and connects the upstream pin to it. Returns 0 on success and -1 at the first
		/// failed step, logging which one. The graph is stopped before any change and left stopped,
		/// so the caller must run it again. Every COM reference taken here is released in finally,
		/// whichever path returns.
		/// </summary>
		private static int RendererGraph(string ActualRenderer, string NewRenderer)
		{
			int Fehler = 0;
			IBaseFilter DelBaseFilter = null;
			IBaseFilter NewBaseFilter = null;
			IPin DelOutPin = null;
			IPin NewInPin = null;
			IPin ConnectedPin = null;

            IGraphBuilder tmpGraph = (IGraphBuilder)DSGraphGrabber.ConnectToRemoteGraph();
			if(tmpGraph == null)
			{
				Log.WriteLog("No graph found!", LogLevel.Error);
				return -1;
			}

            try
            {
				if(ActualRenderer == null || ActualRenderer == "")
				{
					Log.WriteLog("The actual renderer is not setted!", LogLevel.Error);
					return -1;
				}
				if(NewRenderer == null || NewRenderer == "")
				{
					Log.WriteLog("The new renderer is not setted", LogLevel.Error);
					return -1;
				}

				// FindFilterByName returns an HRESULT, so any nonzero value counts as failure
				// here, not only negative ones.
				Fehler = tmpGraph.FindFilterByName(ActualRenderer, out DelBaseFilter);
				if(Fehler != 0 || DelBaseFilter == null)
				{
					Log.WriteLog("Actual renderer not found in graph!", LogLevel.Error);
					return -1;
				}

                //Graph stoppen
                IMediaControl ic = tmpGraph as IMediaControl;
                try
                {
                    Log.WriteLog("Stopping graph for manipulation", LogLevel.Info);
                    ic.Stop();
                }
                catch
                {
					return -1;
                }

				// The new renderer is added before the old one is removed, so a failure here
				// leaves the old renderer connected in the stopped graph.
				NewBaseFilter = DirectShowUtil.AddAudioRendererToGraph(tmpGraph, NewRenderer, true);
				if(NewBaseFilter == null)
				{
					Log.WriteLog("New audio renderer couldn't be added to graph!", LogLevel.Error);
					return -1;
				}
            
                //Gebe den Pin des Renderers im Graph zurück
                Fehler = DelBaseFilter.FindPin("Audio Input pin (rendered)", out DelOutPin);
                // The old renderer's input pin is looked up by the exact pin name "Audio Input pin
                // (rendered)"; a renderer without a pin of that name fails here, and the same
                // applies to the new renderer below.
                if (Fehler != 0 || DelOutPin == null)
                {
                    Log.WriteLog("Input-pin of old renderer not found!", LogLevel.Error);
                    return -1;
                }

				Fehler = NewBaseFilter.FindPin("Audio Input pin (rendered)", out NewInPin);
				if(Fehler != 0 || NewInPin == null)
				{
					Log.WriteLog("Input-pin of new renderer not found!", LogLevel.Error);
					return -1;
				}

                //Trenne die Verbindung zwischen Decoder und Renderer
                Fehler = DelOutPin.ConnectedTo(out ConnectedPin);
                // The upstream pin must be read before RemoveFilter, because removing a filter
                // disconnects its pins and the decoder's output pin could no longer be reached
                // through it.
                if(Fehler != 0 || ConnectedPin == null)
                {
                    Log.WriteLog("Connection to audio codec of old renderer not found!", LogLevel.Error);
                    return -1;
                }

                Fehler = tmpGraph.RemoveFilter(DelBaseFilter);
                if(Fehler != 0)
                {
                    Log.WriteLog("Old renderer could not be removed!", LogLevel.Error);
                    return -1;
                }

                // IGraphBuilder.Connect may insert intermediate filters when the two pins cannot
                // connect directly.
                Fehler = tmpGraph.Connect(ConnectedPin, NewInPin);
                if(Fehler != 0)
                {
                    Log.WriteLog("Connection of new renderer to audio codec failed!", LogLevel.Error);
                    return -1;
                }

                return 0;
            }
            finally
            {
                // Pins and filters are released before the graph; tmpGraph is non-null here
                // because the null case returned before the try.
                if (ConnectedPin != null) Marshal.ReleaseComObject(ConnectedPin);
                if (NewInPin != null) Marshal.ReleaseComObject(NewInPin);
                if (DelOutPin != null) Marshal.ReleaseComObject(DelOutPin);
                if (NewBaseFilter != null) Marshal.ReleaseComObject(NewBaseFilter);
                if (DelBaseFilter != null) Marshal.ReleaseComObject(DelBaseFilter);
                Marshal.ReleaseComObject(tmpGraph);
            }
        }

        /// <summary>
        /// Imports the active renderer's registry file silently with regedit /s, blocks until
        /// regedit exits, then waits one more second. Each failed check only logs and returns
        /// without importing.
        /// </summary>
        public static void ChangeRegkey()
        {
            if (regkey != null)
            {
                if (regkey.Count > ActiveIndex)
                {
                    if (regkey[ActiveIndex] != "")
                    {
                        if (System.IO.File.Exists(regkey[ActiveIndex]))
                        {
                            string filename = regkey[ActiveIndex];
                            // Doubled backslashes from the config are collapsed to single ones
                            // before the call; the existence check above uses the unmodified path.
                            // The quotes keep a path with spaces as one argument.
                            filename = filename.Replace(@"\\", @"\");

                            Process regeditprocess = new Process();
                            regeditprocess.StartInfo.FileName = "regedit";
                            regeditprocess.StartInfo.Arguments = "/s " + '"' + filename + '"';

                            Log.WriteLog("Starting regedit " + regeditprocess.StartInfo.Arguments, LogLevel.Info);
                            regeditprocess.Start();
                            regeditprocess.WaitForExit();
                            regeditprocess.Dispose();
                            System.Threading.Thread.Sleep(1000);

                            Log.WriteLog("regkey imported", LogLevel.Info);
                        }
                        else
                            Log.WriteLog("Regfile " + regkey[ActiveIndex] + " does not exist!", LogLevel.Error);
                    }
                    else
                        Log.WriteLog("No regkey for this renderer specified", LogLevel.Error);
                }
                else
                    Log.WriteLog("More regkeys than renderers specified!", LogLevel.Error);
            }
            else
            {
                Log.WriteLog("No regkey list found!", LogLevel.Error);
            }
        }
        #endregion

        #region Update audio codec
        /// <summary>
        /// This function update the settings of the DirectShow filter to the ones given on AudioRendererChanger configuration.
        /// This is needed, because MediaPortal send a PSEVENT_PIN_CONNECTED event to the filter, after it is initialized.
        /// With some filters, all configuration, that is not saved inside this filter and reloaded on calling the 
        /// function is resetted to the default one. AudioDecoder.ax is such a filter, so most of your configuration
        /// will be resetted after re-initialization. This filter NEVER changes configuration because of the PSEVENT_PIN_CONNECTED
        /// event! 
        /// </summary>
        public static void UpdateAudioCodec(int ActiveIndex)
        {
            // Reads the codec names that MediaPortal.xml sets for several player sections; null
            // marks an absent entry, which is skipped below, and list position gives the 1-based
            // number in the log.
            ArrayList updatecodec = new ArrayList();

            using (MediaPortal.Profile.Settings Reader = new MediaPortal.Profile.Settings(Config.GetFile(Config.Dir.Config, "MediaPortal.xml")))
            {
                updatecodec.Add(Reader.GetValueAsString("movieplayer", "mpeg2audiocodec", null));
                updatecodec.Add(Reader.GetValueAsString("movieplayer", "aacaudiocodec", null));
                updatecodec.Add(Reader.GetValueAsString("mytv", "audiocodec", null));
                updatecodec.Add(Reader.GetValueAsString("mytv", "aacaudiocodec", null));
                updatecodec.Add(Reader.GetValueAsString("mytv", "ddplusaudiocodec", null));
                updatecodec.Add(Reader.GetValueAsString("dvdplayer", "audiocodec", null));
                updatecodec.Add(Reader.GetValueAsString("bdplayer", "mpeg2audiocodec", null));
            }

            for (int i = 0; i < updatecodec.Count; i++)
            {
                if (updatecodec[i] == null)
                    continue;
                else
                    Log.WriteLog((i + 1) + ". " + updatecodec[i], LogLevel.Info);
            }

            IGraphBuilder tmpGraph;

            tmpGraph = (IGraphBuilder)DSGraphGrabber.ConnectToRemoteGraph();
            if (tmpGraph != null)
            {
                IMediaControl ic = tmpGraph as IMediaControl;
                string codecname = "";
                IBaseFilter codecfilter = null;
                IBaseFilter foundfilter = null;
                IBaseFilter rendererfilter = null;

                // Finds which configured codec is in the graph. If several are, the last one in
                // list order wins and the reference to the earlier match is released; with mytv
                // audiocodec (3rd) and dvdplayer audiocodec (6th) both present, the 6th is used.
                // If none is found, codecname stays empty and codecfilter null.
                for (int i = 0; i < updatecodec.Count; i++)
                {
                    if (updatecodec[i] == null)
                        continue;
                    if (tmpGraph.FindFilterByName(updatecodec[i].ToString(), out foundfilter) == 0)
                    {
                        codecname = updatecodec[i].ToString();
                        if (codecfilter != null) Marshal.ReleaseComObject(codecfilter);
                        codecfilter = foundfilter;
                    }
                }

                Log.WriteLog("Found " + codecname + " as audio codec", LogLevel.Info);

                int hr = 0;

                // Holds one reference to every filter in the graph, each released after the graph
                // is run again.
                List<IBaseFilter> GraphFilters = new List<IBaseFilter>();

                IEnumFilters enumFilters;
                hr = tmpGraph.EnumFilters(out enumFilters);
                if (hr != 0)
                {
                    Log.WriteLog("Could not find any filter in graph!", LogLevel.Error);
                }


                int f = 0;
                try
                {
                    // Next fetches one filter per call into the single-slot array and returns 0
                    // while one was fetched, so the loop ends once the enumerator is exhausted.
                    IBaseFilter[] filters = { null };
                    // get next filter in graph
                    while (enumFilters.Next(filters.Length, filters, out f) == 0)
                    {
                        // add to collection
                        GraphFilters.Add(filters[0]);
                    }
                }
                finally
                {
                    Marshal.ReleaseComObject(enumFilters);
                }

                IPin DelTmpOutPin = null;
                IPin DelInPin = null;
                IPin DelOutPin = null;
                IPin DelOutDecoderPin = null;
                IPin DelInRendererPin = null;

                // The codec's first input pin and the upstream output pin connected to it are
                // captured before the codec is removed, since removal breaks that connection.
                DelOutPin = DsFindPin.ByDirection(codecfilter, PinDirection.Input, 0);
                if (DelOutPin == null)
                    Log.WriteLog("Could not find Input pin of audio codec", LogLevel.Error);
                DelTmpOutPin = null;
                hr = DelOutPin == null ? -1 : DelOutPin.ConnectedTo(out DelTmpOutPin);
                if (hr != 0)
                {
                    Log.WriteLog("Output pin of Source not found!", LogLevel.Error);
                }

                Log.WriteLog("Removing audio codec from graph", LogLevel.Info);
                // Removal and re-adding are both by filter name; the fresh instance has no
                // connections, so it is found again by the same name and wired up below.
                DirectShowUtil.RemoveFilters(tmpGraph, codecname);
                Log.WriteLog("Adding new audio codec to graph", LogLevel.Info);
                DirectShowUtil.AddFilterToGraph(tmpGraph, codecname);

                if (codecfilter != null) Marshal.ReleaseComObject(codecfilter);
                hr = tmpGraph.FindFilterByName(codecname, out codecfilter);
                if (hr != 0)
                {
                    Log.WriteLog("Audio codec not found!", LogLevel.Error);
                }
                // ActiveIndex here is the parameter, which hides the static field, so the renderer
                // is looked up with the caller's SourceIndex, e.g. ActiveTV after a TV switch.
                hr = tmpGraph.FindFilterByName(renderers[ActiveIndex], out rendererfilter);
                if (hr != 0)
                {
                    Log.WriteLog("Renderer not found!", LogLevel.Error);
                }

                DelOutDecoderPin = DsFindPin.ByDirection(codecfilter, PinDirection.Output, 0);
                if (DelOutDecoderPin == null)
                    Log.WriteLog("Could not find output pin of audio codec", LogLevel.Error);
                DelInPin = DsFindPin.ByDirection(codecfilter, PinDirection.Input, 0);
                if (DelInPin == null)
                    Log.WriteLog("Could not find input pin of audio codec", LogLevel.Error);
                DelInRendererPin = DsFindPin.ByDirection(rendererfilter, PinDirection.Input, 0);
                if (DelInRendererPin == null)
                    Log.WriteLog("Could not find input pin of audio renderer", LogLevel.Error);

                // Connects source to the new codec, then codec to renderer; failures are only
                // logged, and the method still goes on to run the graph.
                hr = tmpGraph.Connect(DelTmpOutPin, DelInPin);
                if (hr != 0)
                {
                    Log.WriteLog("Could not connect source filter to audio codec!", LogLevel.Error);
                }
                hr = tmpGraph.Connect(DelOutDecoderPin, DelInRendererPin);
                if (hr != 0)
                {
                    Log.WriteLog("Could not connect audio codec to renderer!", LogLevel.Error);
                }

                try
                {
                    Log.WriteLog("Restarting graph...", LogLevel.Info);
                    ic.Run();
                }
                catch
                {
                    Log.WriteLog("Could not restarting the graph!", LogLevel.Error);
                }

                // All gathered COM references, including the graph, are released after Run; null
                // ones are skipped.
                foreach (IBaseFilter filter in GraphFilters)
                    Marshal.ReleaseComObject(filter);
                foreach (object comObject in new object[] { DelTmpOutPin, DelInPin, DelOutPin, DelOutDecoderPin, DelInRendererPin, rendererfilter, codecfilter, tmpGraph })
                    if (comObject != null)
                        Marshal.ReleaseComObject(comObject);
            }
            else
            {
                Log.WriteLog("Could not find graph to update audio codec!", LogLevel.Error);
            }
        }

        #endregion
	}
}
