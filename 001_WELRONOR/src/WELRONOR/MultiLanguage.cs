using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using MyNamespace;

namespace WELRONOR
{
    /// <summary>
    /// The language of the texts: "ZH", "EN" or "RU". The texts of a language are the file
    /// lang/&lt;code&gt;.ini beside the program (sections TEXT, by key; CONTROL, by control name; PHRASE,
    /// by the Chinese text of a control without one; COMBOBOX, "/"-separated item lists by control
    /// name); Chinese is the code's own texts. The chosen language is kept in lang/default.ini.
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
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                Retext(form);
            }
        }

        /// <summary>The Chinese text each control, item, node or column first had, and the text last given it here.</summary>
        private static readonly ConditionalWeakTable<object, string> originals = new ConditionalWeakTable<object, string>();
        private static readonly ConditionalWeakTable<object, string> given = new ConditionalWeakTable<object, string>();
        private static readonly ConditionalWeakTable<ComboBox, object[]> originalItems = new ConditionalWeakTable<ComboBox, object[]>();

        /// <summary>
        /// The text in the current language of a control first showing its Chinese text; a text the
        /// program has set since (a value, a state) stays as it is.
        /// </summary>
        private static string Translate(object owner, string name, string text)
        {
            string original = originals.GetValue(owner, o => text);
            string last;
            if (text != original && !(given.TryGetValue(owner, out last) && last == text))
            {
                return text;
            }
            string translated = original;
            Dictionary<string, string> table = Table(lang);
            // an entry named for its form ("Form_GuidePage4.label2") reaches that form's control only
            Form form = owner is Control ? ((Control)owner).FindForm() : null;
            if (lang != "ZH" && !string.IsNullOrEmpty(original)
                && !(!string.IsNullOrEmpty(name) && (form != null && table.TryGetValue("CONTROL/" + form.GetType().Name + "." + name, out translated) || table.TryGetValue("CONTROL/" + name, out translated)))
                && !table.TryGetValue("PHRASE/" + original.Trim(), out translated))
            {
                translated = original;
            }
            given.Remove(owner);
            given.Add(owner, translated);
            return translated;
        }

        /// <summary>Re-texts a form and everything on it from the table of the current language.</summary>
        private static void Retext(Control control)
        {
            if (control is Form || control is Label || control is ButtonBase || control is GroupBox || control is TabPage)
            {
                control.Text = Translate(control, control is Form ? null : control.Name, control.Text);
            }
            var strip = control as ToolStrip;
            if (strip != null)
            {
                RetextItems(strip.Items);
            }
            if (control.ContextMenuStrip != null)
            {
                RetextItems(control.ContextMenuStrip.Items);
            }
            var grid = control as DataGridView;
            if (grid != null)
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    column.HeaderText = Translate(column, column.Name, column.HeaderText);
                }
            }
            var tree = control as TreeView;
            if (tree != null)
            {
                RetextNodes(tree.Nodes);
            }
            var combo = control as ComboBox;
            if (combo != null && combo.DataSource == null && combo.Items.Count > 0 && combo.Items.Cast<object>().All(i => i is string))
            {
                object[] items = originalItems.GetValue(combo, c => c.Items.Cast<object>().ToArray());
                for (int i = 0; i < items.Length && i < combo.Items.Count; i++)
                {
                    string text = Translate(items[i], null, (string)combo.Items[i]);
                    if (text != (string)combo.Items[i])
                    {
                        combo.Items[i] = text;
                    }
                }
            }
            foreach (Control child in control.Controls)
            {
                Retext(child);
            }
        }

        private static void RetextItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = Translate(item, item.Name, item.Text);
                var menu = item as ToolStripDropDownItem;
                if (menu != null)
                {
                    RetextItems(menu.DropDownItems);
                }
            }
        }

        private static void RetextNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // the root shows the model
                if (node.Name != "TreePrj")
                {
                    node.Text = Translate(node, node.Name, node.Text);
                }
                RetextNodes(node.Nodes);
            }
        }
    }
}
