// Stand-in for MediaPortal 1's settings files (MediaPortal.Profile.Settings), such as MediaPortal.xml:
// <profile><section name="S"><entry name="E">value</entry></section></profile>.
// Booleans are written as "yes"/"no"; a missing or empty entry reads as the default.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace MediaPortal.Profile
{
    public class Settings : IDisposable
    {
        private static readonly List<Settings> open = new List<Settings>();

        private readonly string fileName;
        private readonly XmlDocument document = new XmlDocument();
        private bool changed;

        public Settings(string fileName)
        {
            this.fileName = fileName;
            if (File.Exists(fileName))
            {
                document.Load(fileName);
            }
            else
            {
                document.AppendChild(document.CreateElement("profile"));
            }
            open.Add(this);
        }

        public string GetValueAsString(string section, string entry, string strDefault)
        {
            XmlElement node = Entry(section, entry, false);
            return node == null || node.InnerText == "" ? strDefault : node.InnerText;
        }

        public int GetValueAsInt(string section, string entry, int iDefault)
        {
            int value;
            return int.TryParse(GetValueAsString(section, entry, null), out value) ? value : iDefault;
        }

        public bool GetValueAsBool(string section, string entry, bool bDefault)
        {
            string value = GetValueAsString(section, entry, null);
            return value == null ? bDefault : value.Equals("yes", StringComparison.OrdinalIgnoreCase);
        }

        public void SetValue(string section, string entry, object objValue)
        {
            XmlElement node = Entry(section, entry, true);
            node.InnerText = objValue.ToString();
            node.IsEmpty = node.InnerText == "";
            changed = true;
        }

        public void SetValueAsBool(string section, string entry, bool bValue)
        {
            SetValue(section, entry, bValue ? "yes" : "no");
        }

        /// <summary>
        /// Writes the changes of every open settings file to disk.
        /// </summary>
        public static void SaveCache()
        {
            open.ForEach(settings => settings.Save());
        }

        public void Dispose()
        {
            Save();
            open.Remove(this);
        }

        private void Save()
        {
            if (changed)
            {
                document.Save(fileName);
                changed = false;
            }
        }

        private XmlElement Entry(string section, string entry, bool create)
        {
            return Child(Child(document.DocumentElement, "section", section, create), "entry", entry, create);
        }

        private XmlElement Child(XmlElement parent, string tag, string name, bool create)
        {
            if (parent == null)
            {
                return null;
            }
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.Name == tag && element.GetAttribute("name") == name)
                {
                    return element;
                }
            }
            if (!create)
            {
                return null;
            }
            XmlElement child = document.CreateElement(tag);
            child.SetAttribute("name", name);
            parent.AppendChild(child);
            return child;
        }
    }
}
