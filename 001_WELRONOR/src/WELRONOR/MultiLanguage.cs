using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MyNamespace;

namespace WELRONOR
{
    /// <summary>
    /// The language of the texts: "ZH", "EN" or "RU". The texts of a language are the file
    /// lang/&lt;code&gt;.ini beside the program (sections TEXT, by key, and COMBOBOX, "/"-separated item
    /// lists by control name); Chinese falls back to the defaults the code gives. The chosen language
    /// is kept in lang/default.ini.
    /// </summary>
    public static class MultiLanguage
    {
        public static string lang = "ZH";

        private static readonly object sync = new object();
        private static readonly Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();

        private static string LangFolder
        {
            get { return Path.Combine(Application.StartupPath, "lang"); }
        }

        private static Dictionary<string, string> Table(string code)
        {
            lock (sync)
            {
                Dictionary<string, string> table;
                if (!tables.TryGetValue(code ?? "", out table))
                {
                    table = new Dictionary<string, string>();
                    foreach (var section in IniFile.Parse(Path.Combine(LangFolder, code + ".ini")))
                    {
                        foreach (var pair in section.Value)
                        {
                            table[section.Key + "/" + pair.Key] = pair.Value;
                        }
                    }
                    tables[code ?? ""] = table;
                }
                return table;
            }
        }

        /// <summary>The text of the key in the current language, else the Chinese default.</summary>
        public static string GetText(string key, string chineseDefault)
        {
            string text;
            return Table(lang).TryGetValue("TEXT/" + key, out text) ? text : chineseDefault;
        }

        /// <summary>The "/"-separated items of a combo box in the current language.</summary>
        public static string GetComboBoxItems(string controlName)
        {
            string text;
            if (Table(lang).TryGetValue("COMBOBOX/" + controlName, out text) || Table("ZH").TryGetValue("COMBOBOX/" + controlName, out text))
            {
                return text;
            }
            return "";
        }

        /// <summary>The language last chosen, "ZH" when none was.</summary>
        public static string ReadDefaultLanguage()
        {
            string code = new IniFile().ReadINIValue(Path.Combine(LangFolder, "default.ini"), "Language", "Default");
            return string.IsNullOrEmpty(code) ? "ZH" : code;
        }

        /// <summary>Makes the language current and keeps it as the choice.</summary>
        public static void ChangeLanguage(string code)
        {
            lang = code;
            if (ReadDefaultLanguage() != code)
            {
                Directory.CreateDirectory(LangFolder);
                new IniFile().WriteINIValue(Path.Combine(LangFolder, "default.ini"), "Language", "Default", code);
            }
        }
    }
}
