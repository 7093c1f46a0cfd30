/*
 * Wraps a MediaPortal action type so a list of actions can show each one's enum name and numeric
 * ID and be sorted by that name.
 */
using System;
using MediaPortal.GUI.Library;

namespace AudioRendererChanger
{
    class ActionEntry : IComparable<ActionEntry>
    {
        private MediaPortal.GUI.Library.Action.ActionType type;

        public MediaPortal.GUI.Library.Action.ActionType ActionType
        {
            get { return type; }
            private set { type = value; }
        }

        public string ActionName
        {
            get { return ActionType.ToString(); }
        }

        public int ActionID
        {
            get { return (int)ActionType; }
        }

        public ActionEntry(MediaPortal.GUI.Library.Action.ActionType actionType)
        {
            ActionType = actionType;
        }

        /// <summary>
        /// Sorts by the enum's name text, not its numeric value, so sorted lists read
        /// alphabetically; other must not be null.
        /// </summary>
        public int CompareTo(ActionEntry other)
        {
            return ActionName.CompareTo(other.ActionName);
        }
    }
}
