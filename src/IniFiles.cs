using System;
using System.Collections.Generic;
using System.IO;

namespace Util
{
    /// <summary>
    /// Reads an .ini file of [Section] headers and Ident=Value lines. Section and key names are
    /// matched without regard to case, as the Windows profile functions do.
    /// </summary>
    public class IniFiles
    {
        private Dictionary<string, Dictionary<string, string>> Sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The whole file is read once here; later reads come from memory.
        /// </summary>
        public IniFiles(string FileName)
        {
            Dictionary<string, string> section = null;

            foreach (string rawLine in File.ReadAllLines(FileName))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!Sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        Sections.Add(name, section);
                    }
                }
                else if (section != null)
                {
                    // Lines outside a section and lines without '=' are skipped; the first entry
                    // of a repeated key wins.
                    int pos = line.IndexOf('=');
                    if (pos > 0)
                    {
                        string ident = line.Substring(0, pos).Trim();
                        if (!section.ContainsKey(ident))
                            section.Add(ident, line.Substring(pos + 1).Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value of Ident in Section, or Default when either is absent. A key that is
        /// present with nothing after '=' gives an empty string.
        /// </summary>
        public string ReadString(string Section, string Ident, string Default)
        {
            Dictionary<string, string> section;
            string value;

            if (Sections.TryGetValue(Section, out section) && section.TryGetValue(Ident, out value))
                return value;
            return Default;
        }
    }
}
