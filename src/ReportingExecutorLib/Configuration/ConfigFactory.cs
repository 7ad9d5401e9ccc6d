/*
 * Keeps one process-wide Config that starts with only the defaults and is replaced wholesale by
 * InitInstance. The file's values are laid over a fresh Reset, so settings the file does not name
 * keep their defaults, and GetInstance returns whichever instance was set last.
 */
using System.IO;

namespace ReportingExecutorLib.Configuration
{
    public static class ConfigFactory
    {
        static Config instance = new Config().Reset();

        public static Config GetInstance()
        {
            return instance;
        }

        // Reads an INI file over the defaults: [SECTION] lines, KEY=VALUE lines; blank lines and
        // lines starting with ';' are skipped.
        public static Config InitInstance(string filename)
        {
            Config config = new Config().Reset();
            string section = null;
            foreach (string raw in File.ReadAllLines(filename))
            {
                string line = raw.Trim();
                int equals = line.IndexOf('=');
                if (line == "" || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                }
                else if (equals > 0)
                {
                    // Lines with no '=' or with '=' first are ignored, and the value keeps any
                    // later '=' characters, e.g. "A=b=c" stores "b=c" under key A.
                    config[section, line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            // The shared instance changes only after the whole file is read, so if reading throws
            // the previous instance stays.
            instance = config;
            return config;
        }
    }
}
