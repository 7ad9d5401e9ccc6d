/*
 * Holds string settings in one flat dictionary keyed by "section.key", so a section and key that
 * join to the same text share one entry. Reset installs the default server address, OverWritedBy
 * lays another instance on top, and ToString joins the entries as key=value pairs.
 */
using System.Collections.Generic;
using System.Linq;

namespace ReportingExecutorLib.Configuration
{
    // Settings by section and key.
    public class Config
    {
        readonly Dictionary<string, string> settings = new Dictionary<string, string>();

        public string this[string section, string key]
        {
            get
            {
                string value;
                // A null section joins as an empty string, so a key read before any section is set
                // is stored and found under ".KEY"; a missing entry reads as null instead of
                // throwing.
                return settings.TryGetValue(section + "." + key, out value) ? value : null;
            }
            set { settings[section + "." + key] = value; }
        }

        // Clears the settings and sets the built-in defaults.
        public Config Reset()
        {
            settings.Clear();
            this["CONFIG", "ADDRESS"] = "127.0.0.1:7100";
            return this;
        }

        // Each setting that other holds replaces this one's.
        public void OverWritedBy(Config other)
        {
            foreach (KeyValuePair<string, string> setting in other.settings)
            {
                settings[setting.Key] = setting.Value;
            }
        }

        public override string ToString()
        {
            return string.Join(", ", settings.Select(s => s.Key + "=" + s.Value));
        }
    }
}
