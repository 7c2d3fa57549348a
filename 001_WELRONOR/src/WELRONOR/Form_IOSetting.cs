/*
 * Shows and edits the digital input and output settings held in GroupInfo.groupParametersMap:
 * eight input rows, five output rows, two rows of force check boxes and an input filter time.
 * Edits are not sent right away. Each handler builds a Cparameter.U_PRESET, attaches it to the
 * group map's ParameterItem for one address and stores that item in the static m_buffMap under the
 * address. The Write button passes the whole map to Cscheduler.task_writeIOGroup on a background
 * thread. Reads go through Cscheduler.onReadSingleGroup. When Form_Main raises
 * ToUpdateIOSettingEvent, readOneGroupComplect rebinds every control from the group map and then
 * empties m_buffMap, so the control events fired during rebinding leave no pending writes.
 */
using Modbus;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace WELRONOR
{
    public partial class Form_IOSetting : DockContent
    {
        /// <summary>
        /// Row count of the input grid and the number of input bits handled. listPinDI must have at
        /// least this many entries.
        /// </summary>
        private const int IN_CHANNELS = 8;
        /// <summary>
        /// Row count of the output grid. listPinDO has exactly this many entries, one per row.
        /// </summary>
        private const int OUT_CHANNELS = 5;

        /// <summary>
        /// Runs in this order: the name lists, then the name maps, then the grid rows, then a first
        /// bind. The function cells bind to itemListDI and itemListDO, so those lists must be
        /// filled before the rows are created.
        /// </summary>
        public Form_IOSetting()
        {
            InitializeComponent();
            // Mono's grid raises no CellParsing; an edit it commits is parsed the same way when validated.
            if (Type.GetType("Mono.Runtime") != null) dataGridViewDO.CellValidating += (s, e) => { if (dataGridViewDO.IsCurrentCellInEditMode) dataGridViewDO_CellParsing(s, new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, e.FormattedValue, typeof(string), dataGridViewDO.DefaultCellStyle)); };

            // Replaces the timer created by the field initializer. Its single Elapsed call runs
            // task_readIOGroup on a thread-pool thread. The values it reads come back to the page
            // only through readOneGroupComplect.
            readIOGrouptimer = new System.Timers.Timer(100);//实例化Timer类，设置间隔时间为100毫秒
            readIOGrouptimer.Elapsed += new System.Timers.ElapsedEventHandler(task_readIOGroup);//到达时间的时候执行事件；
            readIOGrouptimer.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件；
            readIOGrouptimer.AutoReset = false;//设置是执行一次（false）还是一直执行(true)

            //载入列表框内容
            InitDI_ChannelSel();
            InitDO_ChannelSel();
            // Fills m_DINamemap and m_DONamemap. The bind methods called next look up function
            // codes in these maps, so this call must come before the first bind.
            Showm_NamemapValue();//1021添加，需要
            // Adds the fixed rows. Each bind method walks Rows.Count and uses the row index as the
            // channel number.
            InitDataGridView_DI();
            InitDataGridView_DO();

            // A grid with no DataError handler shows its own error dialog. Example: a combo cell
            // whose value is not in its DataSource, which can happen when the language token
            // picked during binding differs from the list entries. These empty handlers suppress
            // that dialog.
            this.dataGridViewDI.DataError += new DataGridViewDataErrorEventHandler((sender, e) => { return; });
            this.dataGridViewDO.DataError += new DataGridViewDataErrorEventHandler((sender, e) => { return; });
            // Runs before the window handle exists, so InvokeRequired is false and the bind runs
            // inline. The Invoke calls inside are guarded by IsHandleCreated, so the filter text
            // box and the force check boxes are not filled on this first pass.
            readOneGroupComplect();
            // Double buffering for the form's own painting. It is applied after the controls are
            // built.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

        }

        /// <summary>
        /// Pin labels for the input rows, indexed by row. Entry i goes into the last column of row
        /// DI-(i+1).
        /// </summary>
        private System.Collections.Generic.List<String> listPinDI = new System.Collections.Generic.List<string>() {
            "Pin_5", "Pin_20",
            "Pin_4", "Pin_19",
            "Pin_3", "Pin_18",
            "Pin_2", "Pin_17" };
        /// <summary>
        /// Pin labels for the output rows, indexed by row. The list has five entries, matching
        /// OUT_CHANNELS.
        /// </summary>
        private System.Collections.Generic.List<String> listPinDO = new System.Collections.Generic.List<string>() {
            "Pin_8 - Pin37",
            "Pin_23 - Pin38",
            "Pin_9 - Pin39",
            "Pin_24 - Pin10",
            "Pin_41(SIZE D)" };
        /// <summary>
        /// Holds the combo editing control that the output grid showed most recently.
        /// ComboBoxDO_SelectedIndexChanged reads SelectedIndex from it.
        /// </summary>
        private ComboBox tempComboBoxNameDO = new ComboBox();
        private ComboBox tempComboBoxNameDI = new ComboBox();
        //1021添加, ------------------------------------DO ComboBox分组字典------------------------
        private static Dictionary<String, String> m_DINamemap = new Dictionary<string, string>();
        /// <summary>
        /// Like m_DINamemap, this map is static and shared by every instance. Each key contains
        /// "DO_ChannelSel" and each value holds two space-separated names.
        /// </summary>
        private static Dictionary<String, String> m_DONamemap = new Dictionary<string, string>();
        /// <summary>
        /// The shared DataSource of every input function cell. It is filled in ITEM0..ITEMn order,
        /// so a position in the list is the function code stored in the parameter.
        /// </summary>
        public static System.Collections.Generic.List<String> itemListDI = new System.Collections.Generic.List<string>();
        public static System.Collections.Generic.List<String> itemListDO = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Static, so every instance shares this one timer. The constructor replaces it with a new
        /// 100 ms timer.
        /// </summary>
        public static System.Timers.Timer readIOGrouptimer = new System.Timers.Timer();//实例化Timer类

        /// <summary>
		/// 参数记录列表
		/// </summary>
		private static Dictionary<ushort, Cparameter.ParameterItem> m_buffMap = new Dictionary<ushort, Cparameter.ParameterItem>();

        /// <summary>
        /// The only place where m_buffMap is emptied apart from a refused filter entry. Rebinding
        /// sets check boxes and the filter text, and their change handlers add items to m_buffMap.
        /// Clearing last makes the page start with no pending changes after each refresh.
        /// </summary>
        private void readOneGroupComplect()
        {
            // The scheduler's feedback thread raises this; the grids belong to the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action(readOneGroupComplect));
                return;
            }
            // The input binds come before the output binds. The force binds run last, and each
            // call reads the current values from GroupInfo.groupParametersMap.
            BindDataDataGridView_DI();
            BindDataDataGridView_DO();
            BindDataDataGridView_DIForce();
            BindDataDataGridView_DOForce();
            m_buffMap.Clear();
        }

        /// <summary>
        /// Builds one row per input channel. The cells are added in column order: name, enable
        /// check box, function combo, pin.
        /// </summary>
        public void InitDataGridView_DI()
        {
            for (int i = 0; i < IN_CHANNELS; i++)
            {
                DataGridViewRow row = new DataGridViewRow();

                DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
                nameCell.Value = "DI-" + (i + 1).ToString();
                row.Cells.Add(nameCell);

                DataGridViewCheckBoxCell enableCell = new DataGridViewCheckBoxCell();
                row.Cells.Add(enableCell);

                DataGridViewComboBoxCell functionCell = new DataGridViewComboBoxCell();
                // Every function cell shares the same list instance. Its items are the localized
                // names built by InitDI_ChannelSel.
                functionCell.DataSource = itemListDI;
                row.Cells.Add(functionCell);

                DataGridViewTextBoxCell pinCell = new DataGridViewTextBoxCell();
                pinCell.Value = listPinDI[i];
                row.Cells.Add(pinCell);

                dataGridViewDI.Rows.Add(row);
            }
        }

        /// <summary>
        /// Builds one row per output channel. Its columns are name, enable, function, on-delay,
        /// off-delay and pin, which matches the column indices 3 and 4 used by the delay handlers.
        /// </summary>
        public void InitDataGridView_DO()
        {
            for (int i = 0; i < OUT_CHANNELS; i++)
            {
                DataGridViewRow row = new DataGridViewRow();

                DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
                nameCell.Value = "DO-" + (i + 1).ToString();
                row.Cells.Add(nameCell);

                DataGridViewCheckBoxCell enableCell = new DataGridViewCheckBoxCell();
                row.Cells.Add(enableCell);

                DataGridViewComboBoxCell functionCell = new DataGridViewComboBoxCell();
                functionCell.DataSource = itemListDO;
                row.Cells.Add(functionCell);

                DataGridViewTextBoxCell validDelayCell = new DataGridViewTextBoxCell();
                // The delay cells start at 0 and are overwritten by BindDataDataGridView_DO.
                validDelayCell.Value = 0;
                row.Cells.Add(validDelayCell);

                DataGridViewTextBoxCell invalidDelayCell = new DataGridViewTextBoxCell();
                invalidDelayCell.Value = 0;
                row.Cells.Add(invalidDelayCell);

                DataGridViewTextBoxCell pinCell = new DataGridViewTextBoxCell();
                pinCell.Value = listPinDO[i];
                row.Cells.Add(pinCell);

                dataGridViewDO.Rows.Add(row);
            }
        }

        /// <summary>
        /// Copies the input parameters into the grid. The bitmask from "P6-01" sets the enable
        /// column, "P6-02" through "P6-09" set the functions, and "P6-00" sets the filter time.
        /// </summary>
        public void BindDataDataGridView_DI()
        {
            ushort addrLogic = Cparameter.GetAddress("P6-01");
            ushort logicLevel = GroupInfo.groupParametersMap[addrLogic].Value.u16_value[0];
            // Mirrors the device mask here, so the next enable click toggles one bit of this value
            // and not an older copy.
            m_DILogicLevel = logicLevel;
            // Bit i of the mask drives row i. Example: a mask of 5 (binary 101) checks rows 0 and
            // 2 and clears the rest.
            for (int i = 0; i < dataGridViewDI.Rows.Count; i++)
            {
                ((DataGridViewCheckBoxCell)dataGridViewDI.Rows[i].Cells[1]).Value = (logicLevel >> i) & 1;

                // Forms the parameter code from the row. Row 0 gives "P6-02" and row 7 gives
                // "P6-09". The string only works for single-digit results.
                ushort addrFunction = Cparameter.GetAddress("P6-0" + (i + 2).ToString());
                int functionIndex = GroupInfo.groupParametersMap[addrFunction].Value.u16_value[0];
                // Map values hold two names separated by spaces. Token 0 is shown for EN and RU
                // (the file has no Russian names) and token 1 for ZH.
                string key = "DI_ChannelSel/ITEM" + functionIndex.ToString();
                // A function code with no entry in the name map leaves the cell unchanged.
                if (m_DINamemap.ContainsKey(key))
                {
                    if (MultiLanguage.lang == "EN" || MultiLanguage.lang == "RU")
                    {
                        ((DataGridViewComboBoxCell)dataGridViewDI.Rows[i].Cells[2]).Value = m_DINamemap[key].Split(' ')[0];
                    }
                    else if (MultiLanguage.lang == "ZH")
                    {
                        ((DataGridViewComboBoxCell)dataGridViewDI.Rows[i].Cells[2]).Value = m_DINamemap[key].Split(' ')[1];
                    }
                    // Ends any edit in progress, so the value just assigned is what the cell
                    // displays.
                    dataGridViewDI.EndEdit();
                }
            }

            ushort addrFilterTime = Cparameter.GetAddress("P6-00");
            int filterTime = GroupInfo.groupParametersMap[addrFilterTime].Value.u16_value[0];
            // Setting the text fires FilteringTime_TextChanged, which buffers the same value.
            // readOneGroupComplect then removes it by clearing m_buffMap.
            if (this.IsHandleCreated)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    textBoxFilteringTime.Text = filterTime.ToString();
                }));
            }
        }

        /// <summary>
        /// Copies the output parameters into the grid. The mask comes from "P6-11", and each row
        /// gets its function and two delays. Rows 0–3 follow a numbering pattern, while row 4 uses
        /// its own codes, "P6-43", "P6-44" and "P6-45".
        /// </summary>
        public void BindDataDataGridView_DO()
        {
            ushort addrLogic = Cparameter.GetAddress("P6-11");
            ushort logicLevel = GroupInfo.groupParametersMap[addrLogic].Value.u16_value[0];
            m_DOLogicLevel = logicLevel;
            for (int i = 0; i < dataGridViewDO.Rows.Count; i++)
            {
                if (i == 3)
                {
                    // The function cell of the fourth output row is read-only. Its combo never
                    // opens, so that row's function is never buffered from the grid.
                    dataGridViewDO.Rows[3].Cells[2].ReadOnly = true;
                }
                ((DataGridViewCheckBoxCell)dataGridViewDO.Rows[i].Cells[1]).Value = (logicLevel >> i) & 1;

                ushort addrFunction = 0;
                if (i < 4)
                {
                    // Row 0 gives "P6-12" and row 3 gives "P6-15".
                    addrFunction = Cparameter.GetAddress("P6-1" + (i + 2).ToString());
                }
                else if (i == 4)
                {
                    addrFunction = Cparameter.GetAddress("P6-43");
                }
                int functionIndex = GroupInfo.groupParametersMap[addrFunction].Value.u16_value[0];
                string key = "DO_ChannelSel/ITEM" + functionIndex.ToString();
                if (m_DONamemap.ContainsKey(key))
                {
                    if (MultiLanguage.lang == "EN" || MultiLanguage.lang == "RU")
                    {
                        ((DataGridViewComboBoxCell)dataGridViewDO.Rows[i].Cells[2]).Value = m_DONamemap[key].Split(' ')[0];
                    }
                    else if (MultiLanguage.lang == "ZH")
                    {
                        ((DataGridViewComboBoxCell)dataGridViewDO.Rows[i].Cells[2]).Value = m_DONamemap[key].Split(' ')[1];
                    }
                    dataGridViewDO.EndEdit();
                }

                ushort addrDelay;
                if (i < 4)
                {
                    // The on-delay code is 2·i+16. Row 0 gives "P6-16" and row 3 gives "P6-22".
                    addrDelay = Cparameter.GetAddress("P6-" + (i * 2 + 16).ToString());
                    int validDelay = GroupInfo.groupParametersMap[addrDelay].Value.u16_value[0];
                    ((DataGridViewTextBoxCell)dataGridViewDO.Rows[i].Cells[3]).Value = validDelay;
                }
                else if (i == 4)
                {
                    addrDelay = Cparameter.GetAddress("P6-44");
                    int validDelay = GroupInfo.groupParametersMap[addrDelay].Value.u16_value[0];
                    ((DataGridViewTextBoxCell)dataGridViewDO.Rows[i].Cells[3]).Value = validDelay;
                }

                if (i < 4)
                {
                    // The off-delay code is one above the on-delay. Row 0 gives "P6-17" and row 3
                    // gives "P6-23".
                    addrDelay = Cparameter.GetAddress("P6-" + (i * 2 + 1 + 16).ToString());
                    int invalidDelay = GroupInfo.groupParametersMap[addrDelay].Value.u16_value[0];
                    ((DataGridViewTextBoxCell)dataGridViewDO.Rows[i].Cells[4]).Value = invalidDelay;
                }
                else if (i == 4)
                {
                    addrDelay = Cparameter.GetAddress("P6-45");
                    int invalidDelay = GroupInfo.groupParametersMap[addrDelay].Value.u16_value[0];
                    ((DataGridViewTextBoxCell)dataGridViewDO.Rows[i].Cells[4]).Value = invalidDelay;
                }
            }
        }

        /// <summary>
        /// Sets the input force check boxes from the "P6-10" mask. The box in column i of the
        /// second layout row reflects bit i−1.
        /// </summary>
        public void BindDataDataGridView_DIForce()
        {
            ushort addrForce = Cparameter.GetAddress("P6-10");
            ushort val = GroupInfo.groupParametersMap[addrForce].Value.u16_value[0];
            // Column 0 holds the "ON/OFF" label, so the loop starts the checks from column 1 and
            // skips cells that hold no check box.
            for (int i = 0; i < tableLayoutPanel2.ColumnCount; i++)
            {
                if (i > 0)
                {
                    CheckBox checkBox = tableLayoutPanel2.GetControlFromPosition(i, 1) as CheckBox;
                    if (checkBox != null && this.IsHandleCreated)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            // Casting 0 or 1 to CheckState gives Unchecked or Checked. A change
                            // raises CheckedChanged, which rebuilds m_DIForce bit by bit and
                            // buffers it.
                            checkBox.CheckState = (CheckState)((val >> (i - 1)) & 1);
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// The output version of the force bind. It reads the "P6-24" mask into the five DO boxes.
        /// </summary>
        public void BindDataDataGridView_DOForce()
        {
            ushort addrForce = Cparameter.GetAddress("P6-24");
            ushort val1 = GroupInfo.groupParametersMap[addrForce].Value.u16_value[0];
            for (int i = 0; i < tableLayoutPanel1.ColumnCount; i++)
            {
                if (i > 0)
                {
                    CheckBox checkBox = tableLayoutPanel1.GetControlFromPosition(i, 1) as CheckBox;
                    if (checkBox != null && this.IsHandleCreated)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            // Bit i−1 goes to column i. Example: a mask of 2 checks only DO2.
                            checkBox.CheckState = (CheckState)((val1 >> (i - 1)) & 1);
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds both static name maps from the configuration loaded with "ZH". Only keys
        /// containing "DI_ChannelSel" or "DO_ChannelSel" are kept, together with their two-name
        /// values.
        /// </summary>
        public static void Showm_NamemapValue()
        {
            m_DINamemap.Clear();
            m_DONamemap.Clear();

            Cconfiguration cconfiguration = new Cconfiguration();
            // Loads the configuration in the same way as the two list builders, so the maps and
            // the lists come from the same source.
            cconfiguration.initSettingMap("ZH");

            Dictionary<string, string> namemap = cconfiguration.getSysMap();

            List<string> list = namemap.Keys.ToList<string>();

            if (namemap == null)
                return;

            // Add throws on a duplicate key. Both maps are cleared at the top, and the source is a
            // dictionary, so each key is seen once.
            for (int i = 0; i < list.Count(); i++)
            {
                if (list[i].Contains("DI_ChannelSel"))
                {
                    m_DINamemap.Add(list[i], namemap[list[i]]);
                }
            }
            for (int i = 0; i < list.Count(); i++)
            {
                if (list[i].Contains("DO_ChannelSel"))
                {
                    m_DONamemap.Add(list[i], namemap[list[i]]);
                }
            }
        }

        /// <summary>
        /// Fills itemListDI from the configuration. The count comes from the "_size" entry, and one
        /// name is taken from each "ITEM" key in index order.
        /// </summary>
        private void InitDI_ChannelSel()
        {
            itemListDI.Clear();

            Cconfiguration cconfiguration = new Cconfiguration();
            cconfiguration.initSettingMap("ZH");

            Dictionary<string, string> namemap = cconfiguration.getSysMap();

            // If the size or any ITEM key is missing, the indexer throws, and the exception
            // escapes from the constructor.
            int size = Convert.ToInt32(namemap["DI_ChannelSel/DI_ChannelSel_size"].ToString());
            for (int i = 0; i < size; i++)
            {
                string key = "DI_ChannelSel/ITEM" + i.ToString();
                string item = namemap[key];
                // EN and RU take the first space-separated token and ZH takes the second. Any
                // other language keeps the whole string.
                if (MultiLanguage.lang == "EN" || MultiLanguage.lang == "RU")
                {
                    item = item.Split(' ')[0];
                }
                else if (MultiLanguage.lang == "ZH")
                {
                    item = item.Split(' ')[1];
                }
                itemListDI.Add(item);
            }
        }

        /// <summary>
        /// Fills itemListDO in the same way as the DI list, from the "DO_ChannelSel" keys of the
        /// configuration.
        /// </summary>
        private void InitDO_ChannelSel()
        {
            itemListDO.Clear();

            Cconfiguration cconfiguration = new Cconfiguration();
            cconfiguration.initSettingMap("ZH");

            Dictionary<string, string> namemap = cconfiguration.getSysMap();

            int size = Convert.ToInt32(namemap["DO_ChannelSel/DO_ChannelSel_size"].ToString());
            for (int i = 0; i < size; i++)
            {
                string key = "DO_ChannelSel/ITEM" + i.ToString();
                string item = namemap[key];
                if (MultiLanguage.lang == "EN" || MultiLanguage.lang == "RU")
                {
                    item = item.Split(' ')[0];
                }
                else if (MultiLanguage.lang == "ZH")
                {
                    item = item.Split(' ')[1];
                }
                itemListDO.Add(item);
            }
        }

        /// <summary>
        /// Handles clicks on the input enable column. It flips the matching bit of m_DILogicLevel
        /// and buffers the whole mask.
        /// </summary>
        private void dataGridViewDI_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                int _row = e.RowIndex;
                // During the click the cell value has not been committed yet. EditedFormattedValue
                // already holds the new state as "True" or "False".
                String _status = this.dataGridViewDI.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                ushort _oldVal = getDILogicLevel();
                if (_status == "True")
                {
                    // Prints the new mask to the console before it is buffered.
                    System.Console.WriteLine(bitSet(_oldVal, _row));
                    setDILogicLevel(bitSet(_oldVal, _row));
                }
                else
                {
                    setDILogicLevel(bitReset(_oldVal, _row));
                }
            }
        }

        /// <summary>
        /// Wraps the mask in a preset for ADDR_INPUT_LOGIC and buffers it. The mirror is updated so
        /// that a second click builds on this value.
        /// </summary>
        private void setDILogicLevel(ushort DILogicLevel)
        {
            Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
            preset.u16_preset = new ushort[2];
            preset.i16_preset = new short[2];
            preset.u32_preset = 0;

            preset.u16_preset[0] = DILogicLevel;
            preset.i16_preset[0] = (short)preset.u16_preset[0];
            // The preset is attached to the item taken from the group map. Later edits to the same
            // address replace the buffered entry.
            Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT_LOGIC];
            item.Preset = preset;
            m_buffMap[CGLOBAL_Constants.ADDR_INPUT_LOGIC] = item;
            m_DILogicLevel = DILogicLevel;
        }

        /// <summary>
        /// Returns val with bit bitIndex set. Example: val 5 (101) with bit 1 gives 7 (111).
        /// </summary>
        ushort bitSet(ushort val, int bitIndex)
        {
            val |= (ushort)(1 << bitIndex);
            return val;
        }

        /// <summary>
        /// Returns val with bit bitIndex cleared. Example: val 7 (111) with bit 0 gives 6 (110).
        /// </summary>
        ushort bitReset(ushort val, int bitIndex)
        {
            val &= (ushort)(~(1 << bitIndex));
            return val;
        }

        /// <summary>
        /// Returns the mirror of the input mask, which is set by the last bind or the last click.
        /// </summary>
        ushort getDILogicLevel()
        {
            return m_DILogicLevel;
        }



        /// <summary>
        /// The grid reuses one combo control for every function cell. The handler is subscribed
        /// here each time that control is shown.
        /// </summary>
        private void dataGridViewDI_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            if (dataGridViewDI.CurrentCell != null)
            {
                if (e.Control is DataGridViewComboBoxEditingControl)
                {
                    tempComboBoxNameDI = e.Control as ComboBox;

                    // Removing before adding keeps exactly one subscription. Without the removal,
                    // each edit would add another handler, and one selection would buffer several
                    // times.
                    tempComboBoxNameDI.SelectedIndexChanged -= new EventHandler(ComboBoxDI_SelectedIndexChanged);
                    tempComboBoxNameDI.SelectedIndexChanged += new EventHandler(ComboBoxDI_SelectedIndexChanged);
                }
            }
        }

        /// <summary>
        /// Buffers the chosen function for the current row. Rows 0–7 map to ADDR_INPUT1_FUNCTION
        /// through ADDR_INPUT8_FUNCTION.
        /// </summary>
        private void ComboBoxDI_SelectedIndexChanged(object sender, EventArgs e)
        {
            int _row = dataGridViewDI.CurrentCell.RowIndex;
            if (dataGridViewDI.CurrentCell.ColumnIndex == 2)
            {
                Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
                preset.u16_preset = new ushort[2];
                preset.i16_preset = new short[2];
                preset.u32_preset = 0;

                // SelectedIndex is the function code because itemListDI is built in ITEM order.
                // With no selection (-1, the shared editor being reset) nothing is buffered.
                if (tempComboBoxNameDI.SelectedIndex < 0)
                {
                    return;
                }
                preset.u16_preset[0] = (ushort)tempComboBoxNameDI.SelectedIndex;
                preset.i16_preset[0] = (short)preset.u16_preset[0];

                // Each branch looks up the row's address in the group map and buffers it under
                // that address. Choosing twice for one row leaves only the last choice.
                if (_row == 0)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT1_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_INPUT1_FUNCTION] = item;
                }
                else if (_row == 1)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT2_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_INPUT2_FUNCTION] = item;
                }
                else if (_row == 2)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT3_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_INPUT3_FUNCTION] = item;
                }
                else if (_row == 3)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT4_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_INPUT4_FUNCTION] = item;
                }
                else if (_row == 4)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT5_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_INPUT5_FUNCTION] = item;
                }
                else if (_row == 5)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT6_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_INPUT6_FUNCTION] = item;
                }
                else if (_row == 6)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT7_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_INPUT7_FUNCTION] = item;
                }
                else if (_row == 7)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT8_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_INPUT8_FUNCTION] = item;
                }
            }

        }

        /// <summary>
        /// Checks the filter time on every change of the text box. A value from 0 to 20 is
        /// buffered, and anything else is refused.
        /// </summary>
        private void FilteringTime_TextChanged(object sender, EventArgs e)
        {
            String filteringTime = textBoxFilteringTime.Text;
            Boolean isNum = true;
            // Empty text is ignored and keeps anything already buffered. This case covers Clear()
            // below, which fires this handler again with "".
            if (textBoxFilteringTime.Text != "")
            {
                uint num32;
                for (int i = 0; i < filteringTime.Length; i++)
                {
                    // Any non-digit character sends the text to the rejection branch. Example:
                    // "1a" is rejected.
                    if (char.IsDigit(filteringTime[i]) == false)
                    {
                        isNum = false;
                        break;
                    }
                }
                if (isNum == true)
                {
                    // Digits-only text can still overflow uint. Example: "99999999999" fails to
                    // parse, becomes uint.MaxValue and is rejected as out of range.
                    if (!uint.TryParse(filteringTime, out num32))
                        num32 = uint.MaxValue;
                    //数值限制在0...~20
                    if (num32 > 20 || num32 < 0)
                    {
                        // A refused entry leaves nothing queued for the write.
                        m_buffMap.Remove(CGLOBAL_Constants.ADDR_INPUT_FILTERTIME);
                        MessageBox.Show(MultiLanguage.GetText("TriggerThresholdInputOutOfRange", "输入超出范围!"));
                        // Clear() fires this handler once more with empty text, and that call does
                        // nothing.
                        textBoxFilteringTime.Clear();
                        textBoxFilteringTime.Focus();
                        return;
                    }
                    // The handler runs on every keystroke. Typing "15" buffers 1, then 15, and the
                    // later value replaces the earlier under the same key. Typing "25" buffers 2,
                    // then rejects 25, clears the box and drops the buffered 2.
                    setFilterTime(ushort.Parse(textBoxFilteringTime.Text.ToString()));
                }
                else
                {
                    m_buffMap.Remove(CGLOBAL_Constants.ADDR_INPUT_FILTERTIME);
                    MessageBox.Show(MultiLanguage.GetText("INF_StringContainsNonNumericCharacters", "字符串包含非数字字符"));

                    textBoxFilteringTime.Clear();
                    textBoxFilteringTime.Focus();
                }
            }
        }
        /// <summary>
        /// Buffers the filter time under ADDR_INPUT_FILTERTIME and keeps a copy in m_filterTime.
        /// </summary>
        void setFilterTime(ushort filterTime)
        {
            Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
            preset.u16_preset = new ushort[2];
            preset.i16_preset = new short[2];
            preset.u32_preset = 0;

            preset.u16_preset[0] = filterTime;
            preset.i16_preset[0] = (short)preset.u16_preset[0];
            Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT_FILTERTIME];
            item.Preset = preset;
            m_buffMap[CGLOBAL_Constants.ADDR_INPUT_FILTERTIME] = item;
            m_filterTime = filterTime;

        }
        /// <summary>
        /// A copy of the last filter time buffered. Nothing in this class reads it.
        /// </summary>
        ushort m_filterTime;
        /// <summary>
        /// The output version of the enable click. Row i toggles bit i of m_DOLogicLevel.
        /// </summary>
        private void dataGridViewDO_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                int _row = e.RowIndex;
                String _status = this.dataGridViewDO.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                ushort _oldVal = getDOLogicLevel();
                if (_status == "True")
                {
                    setDOLogicLevel(bitSet(_oldVal, _row));
                }
                else
                {
                    setDOLogicLevel(bitReset(_oldVal, _row));
                }
            }
        }
        /// <summary>
        /// Buffers the output mask under ADDR_OUT_LOGIC and updates the mirror, so the next click
        /// builds on it.
        /// </summary>
        void setDOLogicLevel(ushort DOLogicLevel)
        {
            Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
            preset.u16_preset = new ushort[2];
            preset.i16_preset = new short[2];
            preset.u32_preset = 0;

            preset.u16_preset[0] = DOLogicLevel;
            preset.i16_preset[0] = (short)preset.u16_preset[0];
            Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT_LOGIC];
            item.Preset = preset;
            m_buffMap[CGLOBAL_Constants.ADDR_OUT_LOGIC] = item;
            m_DOLogicLevel = DOLogicLevel;

        }

        /// <summary>
        /// Returns the mirror of the output mask, which is set by the last bind or the last click.
        /// </summary>
        ushort getDOLogicLevel()
        {
            return m_DOLogicLevel;
        }



        /// <summary>
        /// Subscribes the shared combo control of the output grid, in the same way as the DI
        /// handler.
        /// </summary>
        private void dataGridViewDO_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridViewDO.CurrentCell != null)
            {
                if (e.Control is DataGridViewComboBoxEditingControl)
                {
                    tempComboBoxNameDO = e.Control as ComboBox;

                    // Removing before adding keeps a single subscription, however often the editor
                    // is shown.
                    tempComboBoxNameDO.SelectedIndexChanged -= new EventHandler(ComboBoxDO_SelectedIndexChanged);
                    tempComboBoxNameDO.SelectedIndexChanged += new EventHandler(ComboBoxDO_SelectedIndexChanged);
                }
            }
        }
        /// <summary>
        /// Buffers the chosen output function. Rows 0–4 map to ADDR_OUT1_FUNCTION through
        /// ADDR_OUT5_FUNCTION, and a negative SelectedIndex buffers nothing.
        /// </summary>
        private void ComboBoxDO_SelectedIndexChanged(object sender, EventArgs e)
        {
            int _row = dataGridViewDO.CurrentCell.RowIndex;
            if (dataGridViewDO.CurrentCell.ColumnIndex == 2)
            {
                Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
                preset.u16_preset = new ushort[2];
                preset.i16_preset = new short[2];
                preset.u32_preset = 0;

                if (tempComboBoxNameDO.SelectedIndex < 0)
                {
                    return;
                }
                preset.u16_preset[0] = (ushort)tempComboBoxNameDO.SelectedIndex;
                preset.i16_preset[0] = (short)preset.u16_preset[0];

                // Row 3 is read-only after binding, so its branch is reached only if a user edits
                // that cell before the first bind.
                if (_row == 0)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT1_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT1_FUNCTION] = item;
                }
                else if (_row == 1)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT2_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT2_FUNCTION] = item;
                }
                else if (_row == 2)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT3_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT3_FUNCTION] = item;
                }
                else if (_row == 3)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT4_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT4_FUNCTION] = item;
                }
                else if (_row == 4)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT5_FUNCTION];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT5_FUNCTION] = item;
                }
            }
        }

        /// <summary>
        /// Buffers a typed delay. Column 3 goes to the ADDR_OUTn_VAILDTIME addresses and column 4
        /// to the ADDR_OUTn_INVAILDTIME addresses, with n equal to the row plus 1.
        /// </summary>
        private void dataGridViewDO_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            int _row = dataGridViewDO.CurrentCell.RowIndex;
            // This is the text as typed; text that is not a whole number between 0 and 65535 is
            // refused, as the other entries are.
            string _Val = this.dataGridViewDO.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
            ushort typedDelay;
            if ((dataGridViewDO.CurrentCell.ColumnIndex == 3 || dataGridViewDO.CurrentCell.ColumnIndex == 4) && !ushort.TryParse(_Val, out typedDelay))
            {
                MessageBox.Show(MultiLanguage.GetText("INF_StringContainsNonNumericCharacters", "字符串包含非数字字符"));
                return;
            }

            // This runs only after the text has passed the ushort check, so the Parse below cannot
            // throw for columns 3 and 4.
            if (dataGridViewDO.CurrentCell.ColumnIndex == 3)
            {
                Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
                preset.u16_preset = new ushort[2];
                preset.i16_preset = new short[2];
                preset.u32_preset = 0;

                preset.u16_preset[0] = ushort.Parse(_Val);
                preset.i16_preset[0] = (short)preset.u16_preset[0];

                // Example: typing 50 in row 2 buffers 50 under ADDR_OUT3_VAILDTIME and replaces
                // any earlier entry for that address.
                if (_row == 0)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT1_VAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT1_VAILDTIME] = item;
                }
                else if (_row == 1)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT2_VAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT2_VAILDTIME] = item;
                }
                else if (_row == 2)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT3_VAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT3_VAILDTIME] = item;
                }
                else if (_row == 3)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT4_VAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT4_VAILDTIME] = item;
                }
                else if (_row == 4)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT5_VAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT5_VAILDTIME] = item;
                }
            }
            else if (dataGridViewDO.CurrentCell.ColumnIndex == 4)
            {
                Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
                preset.u16_preset = new ushort[2];
                preset.i16_preset = new short[2];
                preset.u32_preset = 0;

                preset.u16_preset[0] = ushort.Parse(_Val);
                preset.i16_preset[0] = (short)preset.u16_preset[0];

                if (_row == 0)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT1_INVAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT1_INVAILDTIME] = item;
                }
                else if (_row == 1)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT2_INVAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT2_INVAILDTIME] = item;
                }
                else if (_row == 2)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT3_INVAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT3_INVAILDTIME] = item;
                }
                else if (_row == 3)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT4_INVAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT4_INVAILDTIME] = item;
                }
                else if (_row == 4)
                {
                    Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT5_INVAILDTIME];
                    item.Preset = preset;
                    m_buffMap[CGLOBAL_Constants.ADDR_OUT5_INVAILDTIME] = item;
                }
            }
        }
        /// <summary>
        /// Mirrors of the two logic masks. The bind methods fill them, and the click handlers
        /// update them one bit at a time.
        /// </summary>
        ushort m_DILogicLevel;
        ushort m_DOLogicLevel;
        /// <summary>
        /// Force masks kept only through the check box handlers. They start at 0 and change one bit
        /// per CheckedChanged.
        /// </summary>
        ushort m_DIForce;
        ushort m_DOForce;


        /// <summary>
        /// Returns the input force mask built from the check box handlers.
        /// </summary>
        ushort getDIForce()
        {
            return m_DIForce;
        }
        ushort getDOForce()
        {
            return m_DOForce;
        }

        /// <summary>
        /// Each input box passes its zero-based channel. DI1 is channel 0 and DI8 is channel 7.
        /// </summary>
        private void checkBoxDI1_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_IN, 0, checkBoxDI1.Checked);
        }

        private void checkBoxDI2_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_IN, 1, checkBoxDI2.Checked);
        }

        private void checkBoxDI3_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_IN, 2, checkBoxDI3.Checked);
        }

        private void checkBoxDI4_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_IN, 3, checkBoxDI4.Checked);
        }

        private void checkBoxDI5_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_IN, 4, checkBoxDI5.Checked);
        }

        private void checkBoxDI6_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_IN, 5, checkBoxDI6.Checked);
        }

        private void checkBoxDI7_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_IN, 6, checkBoxDI7.Checked);
        }

        private void checkBoxDI8_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_IN, 7, checkBoxDI8.Checked);
        }

        /// <summary>
        /// The output boxes use the same routine with IO_OUT. DO1 is channel 0 and DO5 is channel
        /// 4.
        /// </summary>
        private void checkBoxDO1_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_OUT, 0, checkBoxDO1.Checked);
        }

        private void checkBoxDO2_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_OUT, 1, checkBoxDO2.Checked);
        }

        private void checkBoxDO3_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_OUT, 2, checkBoxDO3.Checked);
        }

        private void checkBoxDO4_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_OUT, 3, checkBoxDO4.Checked);
        }

        private void checkBoxDO5_CheckedChanged(object sender, EventArgs e)
        {
            forceSignal_in(IO_DIR.IO_OUT, 4, checkBoxDO5.Checked);
        }

        /// <summary>
        /// Sets or clears one bit of the chosen force mask and buffers the result. Example: with an
        /// input mask of 0, checking DI3 gives channel 2 and a mask of 4.
        /// </summary>
        private void forceSignal_in(IO_DIR dir, int channel, bool status)
        {
            if (channel >= IN_CHANNELS)
                return;

            // The bit is applied to the current mirror, so the other channels' force states are
            // kept.
            ushort _oldVal = 0;
            if (dir == IO_DIR.IO_IN)
            {
                _oldVal = getDIForce();
                if (status)
                {
                    _oldVal = bitSet(_oldVal, channel);
                }
                else
                {
                    _oldVal = bitReset(_oldVal, channel);
                }
                setDIForce(_oldVal);
            }
            else
            {
                _oldVal = getDOForce();
                if (status)
                {
                    _oldVal = bitSet(_oldVal, channel);
                }
                else
                {
                    _oldVal = bitReset(_oldVal, channel);
                }
                setDOForce(_oldVal);
            }
        }

        /// <summary>
        /// Buffers the input force mask under ADDR_INPUT_FORCE and updates the mirror.
        /// </summary>
        void setDIForce(ushort DIForce)
        {
            Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
            preset.u16_preset = new ushort[2];
            preset.i16_preset = new short[2];
            preset.u32_preset = 0;

            preset.u16_preset[0] = DIForce;
            preset.i16_preset[0] = (short)preset.u16_preset[0];
            Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_INPUT_FORCE];
            item.Preset = preset;
            m_buffMap[CGLOBAL_Constants.ADDR_INPUT_FORCE] = item;
            m_DIForce = DIForce;

        }
        /// <summary>
        /// Buffers the output force mask under ADDR_OUT_FORCE and updates the mirror.
        /// </summary>
        void setDOForce(ushort DOForce)
        {
            Cparameter.U_PRESET preset = new Cparameter.U_PRESET();
            preset.u16_preset = new ushort[2];
            preset.i16_preset = new short[2];
            preset.u32_preset = 0;

            preset.u16_preset[0] = DOForce;
            preset.i16_preset[0] = (short)preset.u16_preset[0];
            Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_OUT_FORCE];
            item.Preset = preset;
            m_buffMap[CGLOBAL_Constants.ADDR_OUT_FORCE] = item;
            m_DOForce = DOForce;

        }


        /// <summary>
        /// Selects which force mask forceSignal_in updates.
        /// </summary>
        public enum IO_DIR
        {
            IO_IN,
            IO_OUT,
        }

        //画面读取数据
        private void button_Read_Click(object sender, EventArgs e)
        {
            // Processes pending UI messages and then pauses the UI thread for 200 ms before the
            // read thread starts.
            Application.DoEvents();
            Thread.Sleep(200);
            // The read runs on a background thread, so it does not keep the process alive. Its
            // result reaches the page through Form_Main's event and readOneGroupComplect.
            Thread thread = new Thread(() =>
                   {
                       global::Modbus.Cscheduler.onReadSingleGroup(CGLOBAL_Constants.ADDR_INOUT_GROUP, Constants.IO_READ);
                   });
            thread.IsBackground = true;  //设置字线程为后台线程
            thread.Start();

            // One progress thread serves every click (it runs until FormClosing stops it), so a
            // new one starts only when none is running.
            progressBarEnable = true;
            if (threadProgressBar == null || !threadProgressBar.IsAlive)
            {
                threadProgressBar = new Thread(SleepT);
                threadProgressBar.Start();
            }
        }

        /// <summary>
        /// The timer's Elapsed handler. It starts the same group read as the Read button, on a
        /// thread-pool thread.
        /// </summary>
        private void task_readIOGroup(object sender, System.EventArgs e)
        {
            global::Modbus.Cscheduler.onReadSingleGroup(CGLOBAL_Constants.ADDR_INOUT_GROUP, Constants.IO_READ);
        }


        //画面写入数据
        private void button_Write_Click(object sender, EventArgs e)
        {

            // If no edit has been buffered since the last refresh, the user gets a message and
            // nothing is sent.
            if (m_buffMap.Count() == 0)
            {
                MessageBox.Show(MultiLanguage.GetText("INF_NoParameterValueChanges", " 没有参数设定值发生变化，请检查"));
                return;
            }
            Application.DoEvents();
            Thread.Sleep(200);
            // The scheduler receives the static map object itself. The map is cleared only when
            // the next refresh reaches readOneGroupComplect.
            Thread thread = new Thread(() =>
            {
                global::Modbus.Cscheduler.task_writeIOGroup(m_buffMap);
            });//创建线程，并将线程和指定运行方法绑定
            thread.IsBackground = true;  //设置字线程为后台线程
            thread.Start();//开启线程执行代码，经测试这句话放这里才有明显的启动效果

            // This unblocks the progress thread and starts one only if none is alive, the same way
            // the Read button does.
            progressBarEnable = true;
            if (threadProgressBar == null || !threadProgressBar.IsAlive)
            {
                threadProgressBar = new Thread(SleepT);
                threadProgressBar.Start();
            }
        }
        /// <summary>
        /// SleepT reads InitValue and MaxValue to compute the bar position.
        /// </summary>
        public static int InitValue = 0;        //当前值
        public static int MaxValue = 0;         //最大值
        /// <summary>
        /// Has the same signature as SetTextMesssage, so that method can be invoked again on the UI
        /// thread.
        /// </summary>
        private delegate void SetPos(int ipos, string vinfo);   //进度条代理
        /// <summary>
        /// Static flag that the progress loop waits on. Both buttons set it, and FormClosing clears
        /// it.
        /// </summary>
        public static bool progressBarEnable = false;
        /// <summary>
        /// The body of the progress thread. It checks MaxValue once at start; if MaxValue is 0 or
        /// less, the thread ends at once, and the next click starts a new one.
        /// </summary>
        private void SleepT()
        {
            int i = 0;
            if (i < MaxValue)
            {
                while (true)
                {
                    // Spins until a button sets progressBarEnable.
                    while (!progressBarEnable)
                    {

                    }
                    Thread.Sleep(10);
                    // Reports progress only while InitValue has not passed MaxValue.
                    if (InitValue <= MaxValue)
                    {
                        // The percentage is 100·(MaxValue−InitValue)/MaxValue in integer
                        // arithmetic. Example: MaxValue 40 and InitValue 10 give 75. InitValue 0
                        // gives 100.
                        SetTextMesssage(100 * (MaxValue - InitValue) / MaxValue, (InitValue).ToString() + "\r\n");
                    }
                }
            }
        }
        /// <summary>
        ///     设置文本消息(代理)
        /// </summary>
        /// <param name="ipos"></param>
        /// <param name="vinfo"></param>
        private void SetTextMesssage(int ipos, string vinfo)
        {
            // Called from the progress thread. It re-enters itself through Invoke so the label and
            // the bar are changed on the UI thread.
            try
            {
                if (this.InvokeRequired)
                {
                    SetPos setpos = new SetPos(SetTextMesssage);
                    this.Invoke(setpos, ipos, vinfo);
                }
                else
                {
                    labelProgressBarPercentage.Text = ipos.ToString() + "%";
                    // Any exception here or from Invoke is absorbed by the empty catch. Examples
                    // are a value outside the bar's range or a form already disposed.
                    progressBar1.Value = Convert.ToInt32(ipos);

                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The single progress thread. The buttons start it, and FormClosing ends it.
        /// </summary>
        Thread threadProgressBar;

        /// <summary>
        /// Stops the progress loop and unsubscribes from Form_Main, so a later refresh no longer
        /// calls into this form.
        /// </summary>
        private void Form_IOSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            progressBarEnable = false;
            // Undoes the subscription made in Form_IOSetting_Load.
            Form_Main.ToUpdateIOSettingEvent -= readOneGroupComplect;
            if (threadProgressBar != null && threadProgressBar.IsAlive)
            {
                // Ends the progress thread if it is still running.
                threadProgressBar.Abort();
            }
        }

        /// <summary>
        /// Reapplies the saved language, sets the row heights, subscribes to Form_Main's refresh
        /// event and clears the initial row selection.
        /// </summary>
        private void Form_IOSetting_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, which has already built the name lists with the
            // MultiLanguage.lang value in effect at that time.
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);

            // Sets every row to 30 pixels, overriding the template height of 23.
            foreach (DataGridViewRow row in dataGridViewDI.Rows)
            {
                row.Height = 30;
            }
            foreach (DataGridViewRow row in dataGridViewDO.Rows)
            {
                row.Height = 30;
            }
            // Form_Main raises this to refresh the page after a group read; FormClosing leaves it.
            Form_Main.ToUpdateIOSettingEvent += new Form_Main.ToUpdateIOSettingDelegete(readOneGroupComplect);
            // The grids select row 0 by default, so the selection is cleared to leave no
            // highlighted row.
            dataGridViewDI.Rows[0].Selected = false;
            dataGridViewDO.Rows[0].Selected = false;
        }

        //----------------------------------------------------------------------------------------------
    }
}
