/*
 * Shows the parameter catalog's groups next to an embedded commonTable and drives reading,
 * writing, comparing, exporting, importing and finding parameters. Most commands leave the table
 * alone: they raise this class's static events, which the table side handles, or they start
 * Cscheduler work on background threads that wait on Form_Main's finish flags. listIndex maps list
 * positions to catalog group positions, with -1 for the difference list. FillGroups rebuilds it
 * whenever a read or an accepted password may have changed which groups are visible. Handlers
 * attached in OnLoad are detached in OnFormClosed; the static progress display and range check
 * need no instance, and ComDisconnectMsg also guards both oscilloscope windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Modbus;
using WeifenLuo.WinFormsUI.Docking;

namespace WELRONOR
{
    /// <summary>
    /// 参数编辑器: the groups of the loaded catalog on the left, the parameter table (commonTable) on the
    /// right, and the commands that read, write, compare, export, import and find parameters.
    /// </summary>
    public class Form_ParaEditor : DockContent
    {
        /// <summary>
        /// FindParameter stores here the catalog position of the found parameter's group.
        /// </summary>
        public static int k;
        public static int P0Index, PFIndex, PDIndex, F98Index, AFIndex;

        public delegate void VoidDelegete();
        public delegate void IntDelegete(int index);
        public delegate void StringDelegete(string name);
        public delegate void BoolDelegete(bool flag);
        public static event VoidDelegete ImportExcelEvent;
        public static event VoidDelegete CompareEvent;
        public static event VoidDelegete ClearLineEvent;
        public static event VoidDelegete ClearAllEvent;
        /// <summary>
        /// Carries the catalog position of the selected group, or -1 for the difference list.
        /// </summary>
        public static event IntDelegete SendTabPageIndexToChildFormsEvent;
        public static event StringDelegete SendFindTabPageIndexToChildFormsEvent;
        /// <summary>
        /// Raised with true only when a full read finished before ReadAll's timeout.
        /// </summary>
        public static event BoolDelegete SendReadAllParametersFinishEvent;
        public static event BoolDelegete SendReloadCommonTableEvent;

        /// <summary>The editor on screen, which the progress bar and the group label follow.</summary>
        private static Form_ParaEditor current;

        private ListBox listBoxGroups;
        private Label labelGroup;
        private TextBox textBoxDescription;
        private TextBox textBoxFind;
        private ProgressBar progressBar;
        private Button buttonCompare;
        private commonTable table;
        /// <summary>Table index of each entry of the group list; -1 is the difference list.</summary>
        private readonly List<int> listIndex = new List<int>();
        /// <summary>The group an accepted password jumps to, until it is in the list; -1 when none.</summary>
        private int jump = -1;

        /// <summary>Builds no table: GroupInfo builds a hidden instance while the catalog loads.</summary>
        public Form_ParaEditor()
        {
            Text = MultiLanguage.GetText("INF_ParaEditor", "参数编辑器");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ClientSize = new Size(1000, 640);
            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40, WrapContents = false, AutoScroll = true };
            tools.Controls.Add(CommandButton("buttonReadAll", "读取全部参数", (s, a) => ReadAll()));
            tools.Controls.Add(CommandButton("buttonWriteAll", "写入所有设定值", (s, a) => WriteAll()));
            tools.Controls.Add(CommandButton("buttonClearLine", "删除当前设定值", (s, a) => Raise(ClearLineEvent)));
            tools.Controls.Add(CommandButton("buttonClearAll", "删除所有设定值", (s, a) => Raise(ClearAllEvent)));
            buttonCompare = CommandButton("buttonCompare", "比较", (s, a) => Raise(CompareEvent));
            tools.Controls.Add(buttonCompare);
            tools.Controls.Add(CommandButton("buttonExport", "导出", (s, a) => commonTable.ExportExcelClick()));
            // The import flag is set before the event is raised, so it is already true when the
            // handlers run.
            tools.Controls.Add(CommandButton("buttonImport", "导入", (s, a) => { commonTable.ImportExcelFlag = true; Raise(ImportExcelEvent); }));
            tools.Controls.Add(CommandButton("buttonReload", "重新加载", (s, a) => { if (SendReloadCommonTableEvent != null) SendReloadCommonTableEvent(true); }));
            textBoxFind = new TextBox { Name = "textBoxFind", Width = 120 };
            textBoxFind.KeyDown += (s, a) => { if (a.KeyCode == Keys.Enter) FindParameter(textBoxFind.Text); };
            tools.Controls.Add(textBoxFind);
            tools.Controls.Add(CommandButton("buttonFind", "查找", (s, a) => FindParameter(textBoxFind.Text)));
            progressBar = new ProgressBar { Name = "progressBar", Width = 160, Visible = false };
            tools.Controls.Add(progressBar);

            listBoxGroups = new ListBox { Name = "listBoxGroups", Dock = DockStyle.Left, Width = 180, IntegralHeight = false };
            listBoxGroups.SelectedIndexChanged += (s, a) => ShowGroup();
            labelGroup = new Label { Name = "labelGroup", Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleLeft };
            textBoxDescription = new TextBox { Name = "textBoxDescription", Dock = DockStyle.Bottom, Height = 60, Multiline = true, ReadOnly = true };
            // TopLevel must be false before a Form can be added to Controls; WinForms refuses a
            // top-level control as a child.
            table = new commonTable { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
            // Later-added controls dock first: the toolbar spans the full width, the group list
            // takes the left side below it, and the description, label and table share the
            // remaining area on the right.
            Controls.Add(table);
            Controls.Add(labelGroup);
            Controls.Add(textBoxDescription);
            Controls.Add(listBoxGroups);
            Controls.Add(tools);
            // When the default group is listed, selecting it here already raises
            // SendTabPageIndexToChildFormsEvent, before the table has loaded.
            FillGroups();
            // once the table has loaded: the tables of the catalog, and the first group shown
            table.Load += (s, a) => { GroupInfo.builtParameterItemMap(); ShowGroup(); };
            // Show raises Load the first time, so the Load handler has to be attached before this
            // call.
            table.Show();

            current = this;
            Form_Main.ShowPrameterGroupLabelEvent += ShowGroupLabel;
            commonTable.ShowPrameterGroupLabelEvent += ShowGroupLabel;
            commonTable.ShowPrameterDescriptionAreaEvent += ShowDescription;
            Form_Main.ToUpdateBtnCompareText += UpdateCompareText;
            commonTable.ToUpdateBtnCompareText += UpdateCompareText;
            Form_Main.SendReadAllParametersFinishEvent += CatalogChanged;
            Form_FactoryParameterSetting.SendTabPageIndexEvent += Jump;
            Form_MotorParameterSelflearning.SendTabPageIndexEvent += Jump;
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Form_Main.ShowPrameterGroupLabelEvent -= ShowGroupLabel;
            commonTable.ShowPrameterGroupLabelEvent -= ShowGroupLabel;
            commonTable.ShowPrameterDescriptionAreaEvent -= ShowDescription;
            Form_Main.ToUpdateBtnCompareText -= UpdateCompareText;
            commonTable.ToUpdateBtnCompareText -= UpdateCompareText;
            Form_Main.SendReadAllParametersFinishEvent -= CatalogChanged;
            Form_FactoryParameterSetting.SendTabPageIndexEvent -= Jump;
            Form_MotorParameterSelflearning.SendTabPageIndexEvent -= Jump;
            // Only the editor still marked current clears the mark, so closing an older editor
            // leaves a newer one's progress bar in use.
            if (current == this)
            {
                current = null;
            }
            base.OnFormClosed(e);
        }

        private static Button CommandButton(string name, string text, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The event is passed as its current delegate value, so an event without subscribers
        /// arrives as null and is simply skipped.
        /// </summary>
        private static void Raise(VoidDelegete handler)
        {
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>The indices of the named groups in the catalog now loaded (-1 when absent).</summary>
        public static void ComputeGroupIndices()
        {
            // Positions follow the order in which getGroupsList enumerates its keys, the same
            // order FillGroups counts in.
            List<ushort> keys = Cparameter.getGroupsList().Keys.ToList();
            // P0Index becomes 0 rather than -1 when its key is absent, so it is always a usable
            // default position for FillGroups.
            P0Index = Math.Max(0, keys.IndexOf(0x0000));
            PDIndex = keys.IndexOf(0x0D00);
            PFIndex = keys.IndexOf(0x0F00);
            AFIndex = keys.IndexOf(0x3F00);
            F98Index = keys.IndexOf(0x6200);
        }

        /// <summary>Lists the visible groups of the catalog and the difference list.</summary>
        private void FillGroups()
        {
            ComputeGroupIndices();
            // The current group's catalog position is kept across the rebuild; with nothing
            // selected yet, P0Index is the default.
            int selected = listBoxGroups.SelectedIndex >= 0 ? listIndex[listBoxGroups.SelectedIndex] : P0Index;
            listIndex.Clear();
            listBoxGroups.Items.Clear();
            int i = 0;
            // i counts every group, listed or not, so listIndex holds catalog positions: groups A
            // visible, B hidden, C visible give [0, 2, -1].
            foreach (GroupInfo group in Cparameter.getGroupsList().Values.ToList())
            {
                if (group.bVisable && group.rows > 1)
                {
                    listIndex.Add(i);
                    listBoxGroups.Items.Add(group.tableName ?? group.groupName);
                }
                i++;
            }
            listIndex.Add(-1);
            listBoxGroups.Items.Add(MultiLanguage.GetText("INF_DifferenceList", "差异列表"));
            // an unlocked group is selected once its read has made it visible
            int position = jump >= 0 ? listIndex.IndexOf(jump) : -1;
            // A pending jump is kept until its group appears in the list; otherwise the previous
            // group is selected again, and if that group is gone, nothing is selected.
            if (position >= 0) jump = -1; else position = listIndex.IndexOf(selected);
            if (position >= 0)
            {
                // After Items.Clear the selection is -1, so this assignment always raises
                // SelectedIndexChanged and therefore ShowGroup.
                listBoxGroups.SelectedIndex = position;
            }
        }

        private void ShowGroup()
        {
            if (listBoxGroups.SelectedIndex < 0)
            {
                return;
            }
            int index = listIndex[listBoxGroups.SelectedIndex];
            labelGroup.Text = listBoxGroups.SelectedItem.ToString();
            if (SendTabPageIndexToChildFormsEvent != null)
            {
                SendTabPageIndexToChildFormsEvent(index);
            }
        }

        private void OnUi(Action action)
        {
            // Calls made before the handle exists or after disposal are dropped, not queued.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                // BeginInvoke queues the action on the UI thread without waiting, so a scheduler
                // thread is never held up by the UI.
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>The label of the group whose table index is <paramref name="index"/> − 1.</summary>
        private void ShowGroupLabel(int index)
        {
            OnUi(() =>
            {
                // The event's index is one past the catalog position: index 3 looks up catalog
                // position 2.
                int position = listIndex.IndexOf(index - 1);
                if (position >= 0)
                {
                    labelGroup.Text = listBoxGroups.Items[position].ToString();
                    // Changing the selection raises ShowGroup and
                    // SendTabPageIndexToChildFormsEvent again, so the change is skipped when the
                    // group is already selected.
                    if (listBoxGroups.SelectedIndex != position)
                    {
                        listBoxGroups.SelectedIndex = position;
                    }
                }
            });
        }

        private void ShowDescription(string text)
        {
            OnUi(() => textBoxDescription.Text = text);
        }

        private void UpdateCompareText()
        {
            OnUi(() => buttonCompare.Text = MultiLanguage.GetText("INF_Compare", "比较"));
        }

        /// <summary>An accepted password: the editor goes to the unlocked group, as choosing it in the list does.</summary>
        private void Jump(int index)
        {
            // If the unlocked group is still hidden, jump stays set, and a later FillGroups, such
            // as after Form_Main reports a read, selects it.
            OnUi(() => { jump = index; FillGroups(); });
        }

        /// <summary>A read of all or of one group ended: groups may have become visible.</summary>
        private void CatalogChanged(bool finished)
        {
            OnUi(FillGroups);
        }

        /// <summary>Reads every visible group from the drive; the table reloads with its values.</summary>
        private void ReadAll()
        {
            if (ComDisconnectMsg())
            {
                return;
            }
            // Cleared before the read starts, so the wait below sees only this read's completion.
            Form_Main.FullReadParaFinishFlag = false;
            Cursor = Cursors.WaitCursor;
            var thread = new Thread(() =>
            {
                Cscheduler.ReadAllParameters(Constants.MAIN_READ_ALLPARAMS);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!Form_Main.FullReadParaFinishFlag && watch.ElapsedMilliseconds < 60000)
                {
                    Thread.Sleep(50);
                }
                // The cursor is restored in every case; the finish event is raised only when the
                // flag was set, so a timeout ends without it.
                OnUi(() =>
                {
                    Cursor = Cursors.Default;
                    if (Form_Main.FullReadParaFinishFlag && SendReadAllParametersFinishEvent != null)
                    {
                        SendReadAllParametersFinishEvent(true);
                    }
                });
            }) { IsBackground = true };
            thread.Start();
        }

        /// <summary>Writes every preset, as the table's own menu does, with the progress bar.</summary>
        private void WriteAll()
        {
            if (ComDisconnectMsg())
            {
                return;
            }
            // Cleared before either thread starts, so progressBarShow does not stop at the
            // previous write's true flag.
            Form_Main.WriteParaFinishFlag = false;
            // The write and its progress display run on separate background threads.
            new Thread(() => Cscheduler.onWriteAllItems()) { IsBackground = true }.Start();
            new Thread(() => progressBarShow()) { IsBackground = true }.Start();
        }

        /// <summary>Shows the group that holds the parameter and selects its row.</summary>
        private void FindParameter(string name)
        {
            name = name.Trim();
            ushort addr = Cparameter.GetAddress(name);
            Cparameter.ParameterItem item;
            // Rejects an empty name, an address missing from the map, and an address whose item
            // has a different name, so only an exact item name is found.
            if (name.Length == 0 || !GroupInfo.groupParametersMap.TryGetValue(addr, out item) || item.ItemName != name)
            {
                MessageBox.Show(MultiLanguage.GetText("INF_ParameterNotFound", "未找到参数：") + name, MultiLanguage.GetText("INF_Information", "提示"));
                return;
            }
            // The group key is the address with its low byte cleared: address 0x0D05 belongs to
            // key 0x0D00.
            k = Cparameter.getGroupsList().Keys.ToList().IndexOf((ushort)(addr & 0xFF00));
            // A hidden group has no list position; the selection then stays as it is, and only the
            // find event is raised.
            int position = listIndex.IndexOf(k);
            if (position >= 0)
            {
                listBoxGroups.SelectedIndex = position;
            }
            if (SendFindTabPageIndexToChildFormsEvent != null)
            {
                SendFindTabPageIndexToChildFormsEvent(name);
            }
        }

        /// <summary>When the link is down, says so and returns true.</summary>
        public static bool ComDisconnectMsg()
        {
            if (!CGlobal.getCommFlag())
            {
                MessageBox.Show(MultiLanguage.GetText("INF_CommunicationDisconnected", "通讯断开，请检查通讯连接！"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows a write of all presets: the frames left against the most seen, until the write
        /// reports its end (or a minute passes). Runs on its own thread.
        /// </summary>
        public static void progressBarShow()
        {
            // Read once, so the bar stays with the editor that was current when the write began;
            // with no editor, nothing is shown.
            Form_ParaEditor editor = current;
            if (editor == null)
            {
                return;
            }
            editor.OnUi(() => { editor.progressBar.Value = 0; editor.progressBar.Visible = true; });
            // Starts at 1 so the percentage never divides by zero.
            int most = 1;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!Form_Main.WriteParaFinishFlag && watch.ElapsedMilliseconds < 60000)
            {
                int left = CGlobal.regs20GroupNum;
                most = Math.Max(most, left);
                // Example: with most at 40 and 10 left, 100 × 30 / 40 = 75 %.
                int percent = 100 * (most - left) / most;
                // percent is declared inside the loop, so each queued update keeps its own value;
                // the clamp holds it within 0 to 100.
                editor.OnUi(() => editor.progressBar.Value = Math.Max(0, Math.Min(100, percent)));
                Thread.Sleep(50);
            }
            // Runs after a timeout too, leaving the bar full and hidden.
            editor.OnUi(() => { editor.progressBar.Value = 100; editor.progressBar.Visible = false; });
        }

        /// <summary>
        /// Turns the typed preset into the value the write sends: parsed by the item's display
        /// (decimals scale by 10^dots, hex, binary, integer), checked against Min and Max, and
        /// stored in item.Preset. Says why and returns less than 0 when the text is refused.
        /// </summary>
        internal static int checkInputParamsRange(object value, Cparameter.ParameterItem item)
        {
            string text = value == null ? "" : value.ToString().Trim();
            Cparameter.Attribution attr = item.Attribution.s_attr;
            bool signed = attr.sign == 1;
            // The symbol alone decides whether the 32-bit bounds and preset fields are used; every
            // other item uses the 16-bit ones.
            bool wide = item.Symbol == "U32" || item.Symbol == "I32";
            int dots = (int)attr.dots;
            long raw;
            try
            {
                if (dots == 6)
                {
                    // Hex with an optional 0x prefix: "0x1A" and "1A" both give 26.
                    raw = Convert.ToInt64(text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? text.Substring(2) : text, 16);
                }
                else if (dots == 7)
                {
                    raw = Convert.ToInt64(text, 2);
                }
                else if (dots >= 1 && dots <= 4)
                {
                    // Invariant culture accepts only a sign and a dot, with no group separators:
                    // with dots 2, "12.34" gives 1234.
                    decimal scaled = decimal.Parse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture) * (decimal)Math.Pow(10, dots);
                    // A fraction left after scaling is refused: with dots 2, "12.345" becomes
                    // 1234.5.
                    if (scaled != decimal.Truncate(scaled))
                    {
                        throw new FormatException();
                    }
                    raw = (long)scaled;
                }
                else
                {
                    // Other dots values accept only a signed whole number, so "1.5" is refused.
                    raw = long.Parse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
                // Any parse failure, including an overflow of the long cast, ends here with -1;
                // out-of-range values return -2 below.
                MessageBox.Show(MultiLanguage.GetText("INF_StringContainsNonNumericCharacters", "输入的预设值不是有效的数值") + ": " + text, MultiLanguage.GetText("INF_Information", "提示"));
                return -1;
            }
            long min, max;
            if (wide)
            {
                min = signed ? item.Min.i32_min : (long)item.Min.u32_min;
                max = signed ? item.Max.i32_max : (long)item.Max.u32_max;
            }
            else
            {
                // 16-bit items use element 0 of the bound arrays.
                min = signed ? item.Min.i16_min[0] : (long)item.Min.u16_min[0];
                max = signed ? item.Max.i16_max[0] : (long)item.Max.u16_max[0];
            }
            if (raw < min || raw > max)
            {
                // The message shows display units: dots 2 with raw bounds 0 and 1000 shows [0,
                // 10]; hex and binary bounds show unscaled.
                double scale = dots >= 1 && dots <= 4 ? Math.Pow(10, dots) : 1;
                MessageBox.Show(item.ItemName + MultiLanguage.GetText("INF_ThePresetValueInputIsOutOfRange", "预设值输入超出范围")
                    + " [" + (min / scale) + ", " + (max / scale) + "]", MultiLanguage.GetText("INF_Information", "提示"));
                return -2;
            }
            // Both 16-bit arrays exist even for a 32-bit item, which fills only the 32-bit fields.
            var preset = new Cparameter.U_PRESET { u16_preset = new ushort[2], i16_preset = new short[2] };
            if (wide)
            {
                preset.u32_preset = (uint)raw;
                preset.i32_preset = (int)raw;
            }
            else
            {
                preset.u16_preset[0] = (ushort)raw;
                preset.i16_preset[0] = (short)raw;
            }
            // ParameterItem is a reference type, so the caller's item now holds the preset.
            item.Preset = preset;
            return 0;
        }
    }
}
