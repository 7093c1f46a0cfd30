/*
 * Watches MediaPortal actions for configured hotkeys and, on a match, switches the main or the
 * bass audio renderer, optionally showing the result in an on-screen label. IPlugin.Start loads
 * the settings through ChangeRenderer and ChangeBassRenderer, copies them into fields, creates the
 * OSD helper and a one-shot timer, then subscribes OnKeyPress to GUIWindowManager.OnNewAction.
 * OnKeyPress matches either an action ID or a key with its Shift/Ctrl state and calls the matching
 * changing routine. Each routine passes the text it gets back to WindowFunctions.ShowOSD and
 * rearms the timer, whose callback calls HideOSD.
 */
using System;
using System.Windows.Forms;
using MediaPortal.GUI.Library;
using Action = MediaPortal.GUI.Library.Action;

namespace AudioRendererChanger
{
    #region OSD Window

    [PluginIcons("Plugins/AudioRendererChanger/AudioRendererChanger.gif")]
    public class WindowFunctions : GUIWindow
    {
        #region Vars

        /// <summary>
        /// Milliseconds value of the clock when ShowOSD last ran; MessageHandler measures the
        /// label's age from it.
        /// </summary>
        long _timestamp = 0;
        /// <summary>
        /// True from ShowOSD until HideOSD, so MessageHandler only checks the elapsed time while a
        /// label is showing.
        /// </summary>
        bool _isVisible = false;
        
        #endregion

        #region Constructor

        public WindowFunctions()
        {

        }

        #endregion Constructor

        #region Properties


        #endregion

        #region Handle Messages

        public void MessageHandler(object Objekt1, GUIMessage msg)
        {
            if (_isVisible) //Nur Löschen wenn was da ist...
            {
                //... und unsichtbar gemacht werden muss (Overlay aktiviert aber keine Nachricht)
                long actTime = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - _timestamp;
                // Example: shown at 10000 ms and a message arriving at 13200 ms gives 3200 >=
                // 3000, so the label is cleared.
                if (actTime >= 3000) //Mehr als x Sekunden ohne neue Nachricht
                {
                    HideOSD();
                }
            }
            // Runs on every message, whether or not the label was hidden.
            Process();
        }

        #endregion Handle Messages

        #region OSD-Window

        public void HideOSD()
        {
            // Works on whichever window is active when called, not necessarily the one ShowOSD
            // wrote to.
            GUIWindow ActWin1 = GUIWindowManager.GetWindow(GUIWindowManager.ActiveWindow);
            GUIMessage newMsg1 = new GUIMessage(GUIMessage.MessageType.GUI_MSG_LABEL_SET, ActWin1.GetID, 0, (int)REPLACEMENT_CONTROLS.OSD_LABEL, 0, 0, null);
            // Empty text clears the label before the control is hidden.
            newMsg1.Label = "";
            GUIControl ctrl1 = ActWin1.GetControl((int)REPLACEMENT_CONTROLS.OSD_LABEL);
            ctrl1.OnMessage(newMsg1);

            ctrl1.Visible = false;
            _isVisible = false;
        }

        /// <summary>
        /// shows the Text on GUI Window
        /// </summary>
        /// <param name="Text"></param>
        public void ShowOSD(string Text)
        {
            GUIWindow ActWin1 = GUIWindowManager.GetWindow(GUIWindowManager.ActiveWindow);
            GUIMessage newMsg1 = new GUIMessage(GUIMessage.MessageType.GUI_MSG_LABEL_SET, ActWin1.GetID, 0, (int)REPLACEMENT_CONTROLS.OSD_LABEL, 0, 0, null);
            // The label is set through a GUI_MSG_LABEL_SET message to the control rather than by a
            // direct property.
            newMsg1.Label = Text;
            GUIControl ctrl1 = ActWin1.GetControl((int)REPLACEMENT_CONTROLS.OSD_LABEL);
            ctrl1.OnMessage(newMsg1);

            ctrl1.Visible = true;
            // Restarts the 3000 ms window that MessageHandler checks.
            _timestamp = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            _isVisible = true;
        }
        #endregion OSD-Window
    }
    #endregion Gif-Window

    /// <summary>  
    /// Überwachen der Tasteneingaben  
    /// </summary>  
    public class AudioRendererChanger : ISetupForm, IPlugin
    {

        string KeyPressed;
        #region Variables

        // Vars for the main renderer change
        string txtHotkey;
        bool ModShift;
        bool ModCtrl;

        // Vars for the bass renderer change
        string txtBassHotkey;
        bool ModBassShift;
        bool ModBassCtrl;

        // Vars for the OSD
        bool ShowOSD;
        /// <summary>
        /// Milliseconds before the timer hides the label, copied from ChangeRenderer in Start.
        /// </summary>
        int ShowOSDTimeout;

        WindowFunctions GUIHandler;
        /// <summary>
        /// Created without a due time, so it fires only after Change is called.
        /// </summary>
        System.Threading.Timer OSDTimer;


        #endregion Variables

        #region Funktions

        public void MainChagingRoutine()
        {
            string TextToShow = ChangeRenderer.ChangeRoutine();

            if (ShowOSD)
            {
                GUIHandler.ShowOSD(TextToShow);
                // A due time with an infinite period fires once; each new change before it fires
                // pushes the hide back, so repeated presses keep the label up.
                OSDTimer.Change(ShowOSDTimeout, System.Threading.Timeout.Infinite);
            }
        }

        public void BassChangingRoutine()
        {
            string TextToShow = ChangeBassRenderer.ChangeRoutine();

            if (ShowOSD)
            {
                GUIHandler.ShowOSD(TextToShow);
                OSDTimer.Change(ShowOSDTimeout, System.Threading.Timeout.Infinite);
            }

        }

        public void OnKeyPress(Action action)
        {
            // Offset, in steps of 32, added to the key character: 1 for Shift, 3 for Ctrl.
            byte ModSum = 0;
            bool ShiftPressed = false;
            bool CtrlPressed = false;
            
            Logs.ErrorOutput.Error("Key pressed - Hotkey: ", action.wID.ToString());

            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                ModSum = 1;
                ShiftPressed = true;
                Logs.ErrorOutput.Error("Shift ist gedrückt");
            }
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                // Overwrites the Shift value, so with both modifiers held the offset is 3.
                ModSum = 3;
                CtrlPressed = true;
                Logs.ErrorOutput.Error("Ctrl ist gedrückt");
            }


            if (action.m_key != null)
            {
                // Example: Shift with KeyChar 65 gives 65+32=97, "a"; Ctrl with KeyChar 1 gives
                // 1+96=97, also "a". The result is lowercased for comparison with the stored
                // hotkey text.
                KeyPressed = Convert.ToChar(action.m_key.KeyChar + ModSum * 32).ToString().ToLower();
                Logs.ErrorOutput.Error("Taste: ", KeyPressed);
            }

            Logs.ErrorOutput.Error("ActionID: ", ChangeRenderer.Action.ToString());
            Logs.ErrorOutput.Error("Bass ActionID: ", ChangeBassRenderer.Action.ToString());
            // Can happen when the user didn't want to capture a new key
            if (!ChangeRenderer.changeKey && action.wID == ChangeRenderer.Action)
            {
                MainChagingRoutine();            
                return;
            }

            // Reached only when the main action ID did not match; the return stops the key-based
            // sections from also firing.
            if (!ChangeBassRenderer.ChangeBassKey && action.wID == ChangeBassRenderer.Action)
            {
                BassChangingRoutine();
                return;
            }

            // The key sections below need a key, and KeyPressed would otherwise hold the previous
            // key.
            if (action.m_key == null)
            {
                return;
            }

            // Main renderer section
            if ((ChangeRenderer.changeKey) && (action.wID == Action.ActionType.ACTION_KEY_PRESSED) && (CtrlPressed == ModCtrl) && (ShiftPressed == ModShift))
            {
                if (txtHotkey == KeyPressed)
                {
                    MainChagingRoutine();
                }
            }
            
            // Bass renderer section
            if ((ChangeBassRenderer.ChangeBassKey) && (action.wID == Action.ActionType.ACTION_KEY_PRESSED) && (CtrlPressed == ModBassCtrl) && (ShiftPressed == ModBassShift))
            {
                if (txtBassHotkey == KeyPressed)
                {
                    BassChangingRoutine();
                }
            }
            
        }

        #endregion
        #region MediaPortal functions

        /// <summary>
        /// initialize must run before the properties are read; values are copied once, so later
        /// setting changes apply only on the next Start.
        /// </summary>
        void IPlugin.Start()
        {
            // Initialize settings
            // For the main renderer change
            ChangeRenderer.initialize();

            // For the bass renderer
            ChangeBassRenderer.initialize();

            txtHotkey = ChangeRenderer.Hotkey;
            ModShift = ChangeRenderer.ModShift;
            ModCtrl = ChangeRenderer.ModCtrl;

            txtBassHotkey = ChangeBassRenderer.Hotkey;
            ModBassShift = ChangeBassRenderer.ModShift;
            ModBassCtrl = ChangeBassRenderer.ModCtrl;
            
            // OSD Settings
            ShowOSD = ChangeRenderer.ShowOSD;
            ShowOSDTimeout = ChangeRenderer.ShowOSDTimeout;

            GUIHandler = new WindowFunctions();
            // The callback runs on a thread-pool thread, not the GUI thread.
            OSDTimer = new System.Threading.Timer(state => GUIHandler.HideOSD());

            // Register to the OnKeyPress function from MediaPortal
            GUIWindowManager.OnNewAction += new OnActionHandler(OnKeyPress);
        }

        void IPlugin.Stop()
        {
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler added in Start.
            GUIWindowManager.OnNewAction -= new OnActionHandler(OnKeyPress);
        }

        public bool CanEnable()
        {
            return true;
        }
        public string Description()
        {
            return "Changes the audio renderer with remote";
        }
        public bool DefaultEnabled()
        {
            return true;
        }
        public int GetWindowId()
        {
            return 6996;
        }
        /// <summary>
        /// Returning false means the plugin adds no button to the home screen.
        /// </summary>
        public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage)
        {
            strButtonText = null;
            strButtonImage = null;
            strButtonImageFocus = null;
            strPictureImage = null;
            return false;
        }


        public string Author()
        {
            return "Sam Example";
        }

        public string PluginName()
        {
            return "Audio Renderer Changer";
        }

        public bool HasSetup()
        {
            return true;
        }
        public void ShowPlugin()
        {
            // Opens the setup form modally and disposes it once it closes.
            Form ARCSetup = new ARCSetupForm();
            ARCSetup.ShowDialog();
            ARCSetup.Dispose();
        }

        #endregion
    }
}
