/*
 * Reads and edits INI files under one static lock, so concurrent callers do not interleave a read
 * with a rewrite. Parse turns a file into an ordered list of sections, each an ordered list of
 * key/value pairs, and keeps duplicates. GetAllSectionNames stores that list in shared state, and
 * GetSectionValues answers from it. GetSectionValues therefore returns the file most recently read
 * by GetAllSectionNames, from any caller, and returns nothing before the first read. ReadINIValue
 * parses the file on each call. WriteINIValue edits the raw lines, so comments and layout outside
 * the changed line survive.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MyNamespace
{
    /// <summary>
    /// INI files in UTF-8: [SECTION] lines and key=value lines. Key names are trimmed, as the Windows
    /// profile calls do.
    /// </summary>
    public class IniFile
    {
        private static readonly object sync = new object();
        /// <summary>
        /// The list starts empty, so GetSectionValues finds no keys until GetAllSectionNames has
        /// run.
        /// </summary>
        private static List<KeyValuePair<string, List<KeyValuePair<string, string>>>> current =
            new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        internal static List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Parse(string path)
        {
            var sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            if (!File.Exists(path))
            {
                return sections;
            }
            List<KeyValuePair<string, string>> keys = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                // Only whole lines starting with ';' or '#' count as comments. A ';' after a value
                // stays part of the value.
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    keys = new List<KeyValuePair<string, string>>();
                    sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(line.Substring(1, line.Length - 2).Trim(), keys));
                }
                else if (keys != null && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    // The split is at the first '=', so "a=b=c" gives key "a" and value "b=c".
                    // Pairs before any section header are ignored.
                    keys.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
                }
            }
            return sections;
        }

        /// <summary>Reads the file and remembers it for GetSectionValues; an absent file has no sections.</summary>
        public static List<string> GetAllSectionNames(string path)
        {
            lock (sync)
            {
                current = Parse(path);
                var names = new List<string>();
                foreach (var section in current)
                {
                    names.Add(section.Key);
                }
                return names;
            }
        }

        /// <summary>The keys of a section of the file last read by GetAllSectionNames, named "SECTION/KEY".</summary>
        public static Dictionary<string, string> GetSectionValues(string section)
        {
            lock (sync)
            {
                var values = new Dictionary<string, string>();
                foreach (var s in current)
                {
                    if (s.Key == section)
                    {
                        foreach (var pair in s.Value)
                        {
                            // Sections that share a name are merged, and a later duplicate key
                            // overwrites an earlier one.
                            values[section + "/" + pair.Key] = pair.Value;
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>The value of the key, or "" when the file, section or key is missing.</summary>
        public string ReadINIValue(string path, string section, string key)
        {
            lock (sync)
            {
                foreach (var s in Parse(path))
                {
                    // Names are compared case-sensitively. The first matching key of the first
                    // matching section wins.
                    if (s.Key == section.Trim())
                    {
                        foreach (var pair in s.Value)
                        {
                            if (pair.Key == key.Trim())
                            {
                                return pair.Value;
                            }
                        }
                    }
                }
                return "";
            }
        }

        /// <summary>Sets the key, adding the section or key where absent; the rest of the file is kept.</summary>
        public void WriteINIValue(string path, string section, string key, string value)
        {
            lock (sync)
            {
                // A missing file starts as no lines, but its folder must already exist for the
                // write to succeed.
                var lines = new List<string>(File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8) : new string[0]);
                section = section.Trim();
                key = key.Trim();
                int sectionLine = -1;
                int end = lines.Count;
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = lines[i].Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        // The next header ends the chosen section. Only the first section with
                        // this name is edited.
                        if (sectionLine >= 0)
                        {
                            end = i;
                            break;
                        }
                        if (line.Substring(1, line.Length - 2).Trim() == section)
                        {
                            sectionLine = i;
                        }
                    }
                    else if (sectionLine >= 0 && line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim() == key)
                    {
                        // The whole line is rewritten as key=value, so spacing around the '=' is
                        // not kept.
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(path, lines, new UTF8Encoding(false));
                        return;
                    }
                }
                if (sectionLine < 0)
                {
                    lines.Add("[" + section + "]");
                    end = lines.Count;
                }
                // The new key goes before the blank lines that close the section. For example,
                // "[A]", "x=1", "", "[B]" with key y becomes "[A]", "x=1", "y=2", "", "[B]". The
                // bound stops the scan at the section's own header.
                while (end > sectionLine + 1 && lines[end - 1].Trim().Length == 0)
                {
                    end--;
                }
                lines.Insert(end, key + "=" + value);
                // UTF8Encoding(false) writes the file without a byte-order mark.
                File.WriteAllLines(path, lines, new UTF8Encoding(false));
            }
        }
    }
}
