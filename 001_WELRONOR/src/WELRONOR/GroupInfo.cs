/*
 * Turns the drive parameter table into a form that can be displayed and exported. A GroupInfo
 * instance describes one parameter group (index, base address, register count, row count,
 * visibility), while the static groupParametersMap holds every ParameterItem keyed by register
 * address and is shared by all instances and by other classes. builtParameterItemMap walks each
 * group in m_groupsList from its key address, formats the visible items into one DataTable per
 * group and collects those tables in dataSetResult. SetGroupParameterItemMap checks a new preset
 * against the item's range before storing it and adding it to the preset list. builtVisableMap
 * numbers the visible addresses for an instance.
 */
using ScottPlot.Plottables;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static WELRONOR.Cparameter;

namespace WELRONOR
{
    class GroupInfo
    {
        //组号
        public int groupIndex;
        /// <summary>
        /// Maps a display position (0, 1, 2 and so on) to a register address; filled by
        /// builtVisableMap.
        /// </summary>
        public Dictionary<int, ushort> leveVisableMap = new Dictionary<int, ushort>();
        //组中参数个数
        public int groupRegsCount;
        // 组中参数行数
        public int rows;

        public UInt16 baseAddr;

        public bool bVisable;
        public string groupName;
        public string tableName;

        public bool encryptedDisplayDisable;

        /// <summary>
        /// Static, so one map serves every group; keys are register addresses, and the walk in
        /// builtParameterItemMap skips the second register of a 32-bit item rather than reading it
        /// as a key.
        /// </summary>
        public static Dictionary<UInt16, ParameterItem> groupParametersMap = new Dictionary<UInt16, ParameterItem>();

        private List<ParameterItem> reverseList;

        /// <summary>
        /// Reassigned for every group during builtParameterItemMap, so afterwards it refers only to
        /// the last group's table.
        /// </summary>
        public static DataTable dataExcelResult;
        public static DataSet dataSetResult = new DataSet();

        public static GroupInfo m_info = new GroupInfo();
        /// <summary>
        /// Static initializers run when GroupInfo is first used, so that first use also constructs
        /// a Form_ParaEditor and a spare GroupInfo.
        /// </summary>
        public static Form_ParaEditor m_parent = new Form_ParaEditor();
        /// <summary>
        /// Numbers the items of the whole shared map, not just this group, in the map's enumeration
        /// order, skipping those whose op attribute is 3. Example: keys 0x0100 (op 1), 0x0101 (op
        /// 3) and 0x0102 (op 0) give {0: 0x0100, 1: 0x0102}. The map is not cleared first, so
        /// positions above the new count that an earlier call wrote are kept.
        /// </summary>
        public void builtVisableMap()
        {
            int pos = 0;
            // The keys are copied to a list so the loop can index them by position.
            List<UInt16> tempKeys = groupParametersMap.Keys.ToList();
            for (int i = 0, n = tempKeys.Count; i < n; i++)
            {
                if (groupParametersMap[tempKeys[i]].Attribution.s_attr.op != 0x03)
                {
                    // pos advances only for visible items, so positions stay consecutive with no
                    // gaps where items were skipped.
                    leveVisableMap[pos++] = tempKeys[i];
                }
            }
        }

        /// <summary>
        /// Rebuilds dataSetResult from scratch: old tables are dropped first, then one table per
        /// group is added in the order of m_groupsList's keys.
        /// </summary>
        public static void builtParameterItemMap()
        {
            dataSetResult.Tables.Clear();
            List<UInt16> tempKeys = m_groupsList.Keys.ToList();
            int len = tempKeys.Count();
            for (int i = 0; i < len; i++)
            {
                GroupInfo info = m_groupsList[tempKeys[i]];
                dataExcelResult = new DataTable();
                // The twelve columns are added without a type, so they hold strings, and numeric
                // values assigned below are converted to text when stored.
                dataExcelResult.Columns.Add("组号");
                dataExcelResult.Columns.Add("功能名");
                dataExcelResult.Columns.Add("当前值");
                dataExcelResult.Columns.Add("预设值");
                dataExcelResult.Columns.Add("初值");
                dataExcelResult.Columns.Add("数据类型");
                dataExcelResult.Columns.Add("最小值");
                dataExcelResult.Columns.Add("最大值");
                dataExcelResult.Columns.Add("单位");
                dataExcelResult.Columns.Add("属性");
                dataExcelResult.Columns.Add("参数使用说明");
                dataExcelResult.Columns.Add("操作模式");

                // The group key is the address of the group's first item, and the walk advances
                // from there.
                int addr = tempKeys[i];
                // rows - 1 items are read, so a group with rows 4 yields at most three table rows,
                // and a group with rows 1 or less yields none.
                for (int j = 0; j < info.rows - 1; j++)
                {
                    // The name is "table" plus the group's position in the key list, for example
                    // "table0" for the first group; it is set only inside this loop.
                    dataExcelResult.TableName = "table" + i.ToString();
                    string itemName = groupParametersMap[(ushort)addr].ItemName.ToString();
                    // Symbol I32 or U32 marks an item that fills two registers, so the next item
                    // starts two addresses on. Example from 0x0C00: a U16 at 0x0C00, an I32 at
                    // 0x0C01, and the next item at 0x0C03.
                    if (groupParametersMap[(ushort)addr].Symbol == "I32" || groupParametersMap[(ushort)addr].Symbol == "U32")
                    {
                        addr += 2;
                    }
                    else
                    {

                        addr++;
                    }

                    // The row is built from the item whose name was read before the address
                    // advanced, fetched again by that name through Cparameter.GetAddress; the name
                    // must resolve to a key of the map, or the indexer throws.
                    UInt16 itemAddr = Cparameter.GetAddress(itemName);
                    ParameterItem item = groupParametersMap[itemAddr];
                    DataRow dr = dataExcelResult.NewRow();

                    U_ATTR attr = item.Attribution;
                    U_VALUE value_ = item.Value;
                    U_DEFAULT default_group = item.Factoy;
                    U_MAX max_group = item.Max;
                    U_MIN min_group = item.Min;
                    // The dots attribute selects the format: 0 to 4 means decimal places on a
                    // 16-bit value, 5 a 32-bit integer, 6 hexadecimal and 7 binary; any other
                    // value leaves the formatted cells empty.
                    bool signFlag = Convert.ToBoolean(attr.s_attr.sign);
                    bool flag = attr.s_attr.dots == 5;
                    bool hexFlag = attr.s_attr.dots == 6;
                    bool binFlag = attr.s_attr.dots == 7;
                    bool decimalFlag = attr.s_attr.dots <= 5;
                    // Items with op 3 get no row, the same rule builtVisableMap uses, but they
                    // have already moved the address on.
                    if (item.Attribution.s_attr.op != 0x03)
                    {

                        dr[0] = item.ItemName;
                        dr[1] = item.FuncName;
                        // decimalFlag also covers dots 5, so 32-bit items take this branch and
                        // print as plain integers.
                        if (decimalFlag)
                        {
                            if (attr.s_attr.dots == 0 || attr.s_attr.dots == 5)
                            {
                                if (flag)
                                {
                                    if (signFlag)
                                    {
                                        // Signed items read the signed view of the value union and
                                        // unsigned items the unsigned view; the same four-way
                                        // choice repeats for the default, minimum and maximum
                                        // columns.
                                        dr[2] = value_.i32_value;
                                    }
                                    else
                                    {
                                        dr[2] = value_.u32_value;
                                    }
                                }
                                else
                                {
                                    if (signFlag)
                                    {
                                        dr[2] = value_.i16_value[0];
                                    }
                                    else
                                    {
                                        dr[2] = value_.u16_value[0];

                                    }
                                }
                            }
                            else if (attr.s_attr.dots != 0)
                            {
                                // Scaling divides by 10 to the power dots and prints that many
                                // decimals: a u16 value of 1234 with dots 2 gives "12.34", and an
                                // i16 value of -50 with dots 1 gives "-5.0".
                                double b = Math.Pow(10, attr.s_attr.dots);
                                if (flag)
                                {
                                    if (signFlag)
                                    {
                                        dr[2] = (value_.i32_value / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                    else
                                    {
                                        dr[2] = (value_.u32_value / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                }
                                else
                                {
                                    if (signFlag)
                                    {
                                        dr[2] = (value_.i16_value[0] / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                    else
                                    {
                                        dr[2] = (value_.u16_value[0] / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                }
                            }
                        }
                        else if (hexFlag)
                        {
                            // Hex and binary always read the first 16-bit element, even for 32-bit
                            // symbols; 255 becomes "0X00FF".
                            dr[2] = "0X" + value_.u16_value[0].ToString("X4").ToUpper();
                        }
                        else if (binFlag)
                        {
                            // PadLeft only pads up to eight digits, so 5 gives "0B00000101", while
                            // values above 255 print all their bits, up to sixteen.
                            dr[2] = "0B" + Convert.ToString(value_.u16_value[0], 2).PadLeft(8, '0');
                        }
                        //********************预设值********************
                        dr[3] = item.PresetStr;
                        //********************初值********************
                        if (decimalFlag)
                        {
                            if (attr.s_attr.dots == 0 || attr.s_attr.dots == 5)
                            {
                                if (flag)
                                {
                                    if (signFlag)
                                    {
                                        dr[4] = default_group.i32_default.ToString();
                                    }
                                    else
                                    {
                                        dr[4] = default_group.u32_default.ToString();
                                    }
                                }
                                else
                                {
                                    if (signFlag)
                                    {
                                        dr[4] = default_group.i16_default[0].ToString();

                                    }
                                    else
                                    {
                                        dr[4] = default_group.u16_default[0].ToString();

                                    }
                                }
                            }
                            else if (attr.s_attr.dots != 0)
                            {
                                double b = Math.Pow(10, attr.s_attr.dots);
                                if (flag)
                                {
                                    if (signFlag)
                                    {
                                        dr[4] = (default_group.i32_default / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                    else
                                    {
                                        dr[4] = (default_group.u32_default / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                }
                                else
                                {
                                    if (signFlag)
                                    {
                                        dr[4] = (default_group.i16_default[0] / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                    else
                                    {
                                        dr[4] = (default_group.u16_default[0] / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                }
                            }
                        }
                        else if (hexFlag)
                        {
                            dr[4] = "0X" + default_group.u16_default[0].ToString("X4").ToUpper();
                        }
                        else if (binFlag)
                        {
                            dr[4] = "0B" + Convert.ToString(default_group.u16_default[0], 2).PadLeft(8, '0');
                        }
                        // Column 5 shows the type symbol as stored, such as I32 or U32.
                        dr[5] = item.Symbol;
                        if (decimalFlag)
                        {
                            if (attr.s_attr.dots == 0 || attr.s_attr.dots == 5)
                            {
                                if (flag)
                                {
                                    if (signFlag)
                                    {
                                        dr[6] = min_group.i32_min.ToString();
                                    }
                                    else
                                    {
                                        dr[6] = min_group.u32_min.ToString();
                                    }
                                }
                                else
                                {
                                    if (signFlag)
                                    {
                                        dr[6] = min_group.i16_min[0].ToString();
                                    }
                                    else
                                    {
                                        dr[6] = min_group.u16_min[0].ToString();
                                    }
                                }
                            }
                            else if (attr.s_attr.dots != 0)
                            {
                                double b = Math.Pow(10, attr.s_attr.dots);
                                if (flag)
                                {
                                    if (signFlag)
                                    {
                                        dr[6] = (min_group.i32_min / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                    else
                                    {
                                        dr[6] = (min_group.u32_min / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                }
                                else
                                {
                                    if (signFlag)
                                    {
                                        dr[6] = (min_group.i16_min[0] / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                    else
                                    {
                                        dr[6] = (min_group.u16_min[0] / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                }
                            }
                        }
                        else if (hexFlag)
                        {
                            dr[6] = "0X" + min_group.u16_min[0].ToString("X4").ToUpper();
                        }
                        else if (binFlag)
                        {
                            dr[6] = "0B" + Convert.ToString(min_group.u16_min[0], 2).PadLeft(8, '0');
                        }
                        if (decimalFlag)
                        {
                            if (attr.s_attr.dots == 0 || attr.s_attr.dots == 5)
                            {
                                if (flag)
                                {
                                    if (signFlag)
                                    {
                                        dr[7] = max_group.i32_max;
                                    }
                                    else
                                    {
                                        dr[7] = max_group.u32_max;
                                    }
                                }
                                else
                                {
                                    if (signFlag)
                                    {
                                        dr[7] = max_group.i16_max[0];
                                    }
                                    else
                                    {
                                        dr[7] = max_group.u16_max[0];
                                    }
                                }
                            }
                            else if (attr.s_attr.dots != 0)
                            {
                                double b = Math.Pow(10, attr.s_attr.dots);
                                if (flag)
                                {
                                    if (signFlag)
                                    {
                                        dr[7] = (max_group.i32_max / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                    else
                                    {
                                        dr[7] = (max_group.u32_max / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                }
                                else
                                {
                                    if (signFlag)
                                    {
                                        dr[7] = (max_group.i16_max[0] / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                    else
                                    {
                                        dr[7] = (max_group.u16_max[0] / b).ToString("F" + attr.s_attr.dots.ToString());
                                    }
                                }
                            }
                        }
                        else if (hexFlag)
                        {
                            dr[7] = "0X" + max_group.u16_max[0].ToString("X4").ToUpper();
                        }
                        else if (binFlag)
                        {
                            dr[7] = "0B" + Convert.ToString(max_group.u16_max[0], 2).PadLeft(8, '0');
                        }
                        dr[8] = item.Units;

                        // Column 9 gets the operation-mode text from the servo or inverter table,
                        // indexed by Op; for any other device name it stays empty.
                        if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                        {
                            dr[9] = opMode[(int)item.Op];
                        }
                        else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                        {
                            dr[9] = opMode_General_Inveter[(int)item.Op];
                        }
                        dr[10] = item.Usage;
                        // Column 11 holds the raw Op value.
                        dr[11] = item.Op;
                        dataExcelResult.Rows.Add(dr);
                    }
                }
                // Each group's table is added even when it received no rows.
                dataSetResult.Tables.Add(dataExcelResult);
            }
        }

        /// <summary>
        /// Stores a new preset for the parameter whose address text is in
        /// commonTable.SetPresentAddrStr. Returns false and changes nothing when
        /// checkInputParamsRange reports a negative result. Otherwise it records value as text,
        /// writes the item back under the same key, passes it to addPresetListItem and returns
        /// true.
        /// </summary>
        public static bool SetGroupParameterItemMap(object value)
        {

            // The address comes from shared text set elsewhere, not from an argument, so that text
            // must name a key of groupParametersMap when this is called.
            UInt16 addr = Cparameter.GetAddress(commonTable.SetPresentAddrStr);
            ParameterItem item = groupParametersMap[addr];

            if (Form_ParaEditor.checkInputParamsRange(value, item) < 0)
            {
                return false;
            }
            item.PresetStr = value.ToString();
            groupParametersMap[addr] = item;
            addPresetListItem(addr, item);
            return true;
        }

    }
}
