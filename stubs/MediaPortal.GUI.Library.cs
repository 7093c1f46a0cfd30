// Stand-in for MediaPortal 1's GUI library (MediaPortal.GUI.Library), the host program that loads
// the plugin. Only what the plugin calls, and what a host needs to play MediaPortal's part: windows
// with controls, a label that writes its text to standard output, and the action event.
using System;
using System.Collections.Generic;

namespace MediaPortal.GUI.Library
{
    public interface IPlugin
    {
        void Start();
        void Stop();
    }

    public interface ISetupForm
    {
        string PluginName();
        string Description();
        string Author();
        void ShowPlugin();
        bool CanEnable();
        bool DefaultEnabled();
        int GetWindowId();
        bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage);
        bool HasSetup();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginIconsAttribute : Attribute
    {
        public PluginIconsAttribute(string icon)
        {
        }
    }

    public class Key
    {
        public int KeyChar;
        public int KeyCode;

        public Key(int keyChar, int keyCode)
        {
            KeyChar = keyChar;
            KeyCode = keyCode;
        }
    }

    public class Action
    {
        public enum ActionType
        {
            ACTION_TOGGLE_SOURCE_DEST = 32,
            ACTION_KEY_PRESSED = 93,
            ACTION_PREV_BOOKMARK = 140,
            ACTION_NEXT_BOOKMARK = 141,
        }

        public ActionType wID;
        public Key m_key;

        public Action(ActionType actionType, Key key)
        {
            wID = actionType;
            m_key = key;
        }
    }

    public delegate void OnActionHandler(Action action);

    public class GUIMessage
    {
        public enum MessageType
        {
            GUI_MSG_LABEL_SET,
        }

        /// <summary>
        /// This stub keeps only the message type and the target control and drops the window,
        /// sender, both params and the object, whereas MediaPortal's GUIMessage stores them all.
        /// </summary>
        public GUIMessage(MessageType message, int targetWindowId, int senderControlId, int targetControlId, int param1, int param2, object obj)
        {
            Message = message;
            TargetControlId = targetControlId;
        }

        public MessageType Message { get; private set; }
        public int TargetControlId { get; private set; }
        public string Label { get; set; }
    }

    public class GUIControl
    {
        public int GetID { get; set; }
        public bool Visible { get; set; }

        public virtual bool OnMessage(GUIMessage message)
        {
            return false;
        }
    }

    /// <summary>
    /// A label: keeps the text of GUI_MSG_LABEL_SET and shows it on standard output.
    /// </summary>
    public class GUILabelControl : GUIControl
    {
        public string Label { get; private set; }

        public override bool OnMessage(GUIMessage message)
        {
            if (message.Message != GUIMessage.MessageType.GUI_MSG_LABEL_SET || message.TargetControlId != GetID)
            {
                return false;
            }
            Label = message.Label;
            Console.WriteLine("[label " + GetID + "] " + Label);
            return true;
        }
    }

    public class GUIWindow
    {
        public readonly List<GUIControl> Children = new List<GUIControl>();

        public int GetID { get; set; }

        public GUIControl GetControl(int controlId)
        {
            return Children.Find(control => control.GetID == controlId);
        }

        public virtual void Process()
        {
        }
    }

    public static class GUIWindowManager
    {
        private static readonly Dictionary<int, GUIWindow> windows = new Dictionary<int, GUIWindow>();

        public static event OnActionHandler OnNewAction;

        public static int ActiveWindow { get; set; }

        public static void Add(GUIWindow window)
        {
            windows[window.GetID] = window;
        }

        public static GUIWindow GetWindow(int windowId)
        {
            GUIWindow window;
            windows.TryGetValue(windowId, out window);
            return window;
        }

        /// <summary>
        /// Hands an input to every plugin that listens, as MediaPortal does with each key and remote button.
        /// </summary>
        public static void OnAction(Action action)
        {
            if (OnNewAction != null)
            {
                OnNewAction(action);
            }
        }
    }
}
