/*
 * Stores the list of external applications as XML in LinkConfig.xml inside the static ConfigPath
 * directory and reads it back. Both methods catch every exception, show an error box, and then
 * return false or an empty settings object, so callers never receive an exception. A missing file
 * silently yields an empty list with no message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixvivel.Common.FormsEx;

namespace RdpManager.Plugin.ExternalLink
{
    [Serializable]
    public sealed class LinkSettings
    {
        public LinkSettings()
        {
            Apps = new List<App>();
        }

        public List<App> Apps { get; set; }

        public static string ConfigPath { get; set; }

        /// <summary>
        /// Creating the StreamWriter overwrites any existing file; true is returned only after
        /// serialization and Close have both succeeded.
        /// </summary>
        public bool SaveConfig()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof (LinkSettings));

                TextWriter writer = new StreamWriter(ConfigPath + "\\LinkConfig.xml");

                ser.Serialize(writer, this);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                MessageBoxEx.Show("Fehler beim speichern der Konfiguration", "Konfiguration speichern", e.Message,
                    MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return false;
            }
        }

        public static LinkSettings LoadConfig()
        {
            try
            {
                // The file path is built by concatenation with a backslash, so ConfigPath is
                // expected without a trailing separator: "C:\cfg" gives "C:\cfg\LinkConfig.xml".
                if (!File.Exists(ConfigPath + "\\LinkConfig.xml")) return new LinkSettings();
                XmlSerializer ser = new XmlSerializer(typeof (LinkSettings));
                FileStream fs = new FileStream(ConfigPath + "\\LinkConfig.xml", FileMode.Open, FileAccess.Read,
                    FileShare.Read);
                LinkSettings config = (LinkSettings) ser.Deserialize(fs);
                fs.Close();
                return config;
            }
            catch (Exception e)
            {
                MessageBoxEx.Show("Laden der Konfiguration fehlgeschlagen", "Konfiguration laden", e.Message,
                    MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return new LinkSettings();
            }
        }
    }

    public class App
    {
        public App()
        {
            // XmlSerializer runs this constructor and then assigns the stored Id, so Ids survive a
            // save and load while newly created Apps get a fresh one.
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string WorkingDir { get; set; }
        public string Args { get; set; }

        /// <summary>
        /// Used only as a sort key for toolbar order; gaps and repeated values are allowed.
        /// </summary>
        public int Position { get; set; }
    }
}
