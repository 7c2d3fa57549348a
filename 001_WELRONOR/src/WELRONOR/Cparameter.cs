/*
 * Loads a device's parameter catalog from Excel workbooks into static lookup tables, and models
 * each parameter with fixed-layout value structs. creatCatalogTable is the entry point. It picks a
 * column layout for the current device family and calls InitGroupMsg to read group rows from sheet
 * 0 into m_groupsList. It then turns each later sheet's rows into ParameterItem objects, filling
 * m_name2AddrMap and GroupInfo.groupParametersMap. m_groupsList and groupParametersMap are cleared
 * on each load, while m_name2AddrMap only gains or overwrites entries, so getGroupInfo and
 * GetAddress see whatever the loads have left. DeviceItem separately reads a language-specific
 * root workbook into a map from device sheet name to alternating model names and file names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WELRONOR
{
    class Cparameter
    {
        /// <summary>
        /// With Pack = 1 there is no padding. The layout is the 28-byte Attribution block, then two
        /// UInt16, two Int16, a UInt32 and an Int32, 44 bytes in all, each field after the previous
        /// one rather than overlapping. On a new struct the array fields are null and need
        /// two-element arrays before they can be indexed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct U_ATTR
        {
            public Attribution s_attr;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U2, SizeConst = 2)]
            public UInt16[] u16_attr;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = 2)]
            public Int16[] i16_attr;
            public UInt32 u32_attr;
            public Int32 i32_attr;
        }
        /// <summary>
        /// U_VALUE, U_PRESET, U_MAX, U_MIN and U_DEFAULT share one packed 20-byte shape: two UInt16
        /// slots, two Int16 slots, a UInt32 and an Int32, each stored separately. creatCatalogTable
        /// fills only the slot that matches the parameter's symbol and leaves the others zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct U_VALUE
        {
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U2, SizeConst = 2)]
            public UInt16[] u16_value;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = 2)]
            public Int16[] i16_value;
            public UInt32 u32_value;
            public Int32 i32_value;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct U_PRESET
        {
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U2, SizeConst = 2)]
            public UInt16[] u16_preset;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = 2)]
            public Int16[] i16_preset;
            public UInt32 u32_preset;
            public Int32 i32_preset;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct U_MAX
        {
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U2, SizeConst = 2)]
            public UInt16[] u16_max;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = 2)]
            public Int16[] i16_max;
            public UInt32 u32_max;
            public Int32 i32_max;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct U_MIN
        {
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U2, SizeConst = 2)]
            public UInt16[] u16_min;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = 2)]
            public Int16[] i16_min;
            public UInt32 u32_min;
            public Int32 i32_min;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct U_DEFAULT
        {
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U2, SizeConst = 2)]
            public UInt16[] u16_default;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = 2)]
            public Int16[] i16_default;
            public UInt32 u32_default;
            public Int32 i32_default;
        }

        /// <summary>
        /// Seven UInt32 fields, 28 bytes packed. In this file, sign is 0 for unsigned and 1 for
        /// signed symbols. dots holds 1 to 4 from the dots column, or the codes 5, 6 and 7 set by
        /// setSignedSingleReg and showMode. op holds the per-family operation code, and lvl holds
        /// the access level.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Attribution
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 sign;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dots;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 uints;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 op;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 eep;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 src;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 lvl;

        }

        /// <summary>
        /// Instance-level attribute set with fixed starting values. The ParameterItem objects built
        /// by creatCatalogTable do not take it; they start from a zeroed U_ATTR instead.
        /// </summary>
        private Attribution attribution = new Attribution() { sign = 1, dots = 3, uints = 5, op = 2, eep = 1, src = 2, lvl = 2 };

        /// <summary>
        /// One catalog entry. Its attribute, value, preset, limit and default members are structs,
        /// so each getter hands back a copy. Changing a field of the returned struct does not reach
        /// the item unless the whole struct is assigned back; Op and Level write straight into the
        /// backing field, so their changes stick.
        /// </summary>
        public class ParameterItem
        {
            private UInt16 m_addr;
            private U_MAX m_max;
            private U_MIN m_min;
            private U_ATTR m_attr;
            private U_VALUE m_value;
            private U_DEFAULT m_factoy;
            private String m_itemName;
            private String m_funcName;
            private String m_usageMode;
            private String m_validMode;
            private String m_usage;
            private U_PRESET m_preset;
            private String m_presetStr;
            private string m_symbol;
            private string m_units;
            private bool m_exportEnable;
            /// <summary>
            /// Also reachable through ObjReadOperation, which replaces a null list with an empty
            /// one on read.
            /// </summary>
            public List<object> _objReadOperation = new List<object>();
            private DateTime _recvTime;
            /// <summary>
            /// Raised by the RecvTime setter with the property name RecvTime.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            public U_ATTR Attribution
            {
                get
                {
                    return m_attr;
                }
                set
                {
                    this.m_attr = value;
                }
            }

            public U_VALUE Value
            {
                get
                {
                    return m_value;
                }
                set
                {
                    this.m_value = value;
                }
            }
            /// <summary>
            /// creatCatalogTable sets only u32_preset, so the two preset arrays are still null on a
            /// freshly loaded item.
            /// </summary>
            public U_PRESET Preset
            {
                get
                {
                    return m_preset;
                }
                set
                {
                    this.m_preset = value;
                }
            }

            /// <summary>
            /// Starts as an empty string for every item built by creatCatalogTable.
            /// </summary>
            public String PresetStr
            {
                get
                {
                    return m_presetStr;
                }
                set
                {

                    this.m_presetStr = value;
                }
            }
            public String ItemName
            {
                get
                {
                    return m_itemName;
                }
                set
                {
                    this.m_itemName = value;
                }
            }

            public UInt16 Addr
            {
                get
                {
                    return m_addr;
                }
                set
                {
                    this.m_addr = value;
                }
            }

            public String FuncName
            {
                get
                {
                    return m_funcName;
                }
                set
                {
                    this.m_funcName = value;
                }
            }
            public String Usage
            {
                get
                {
                    return m_usage;
                }
                set
                {
                    this.m_usage = value;
                }
            }
            public string Symbol
            {
                get
                {
                    return m_symbol;
                }
                set
                {
                    this.m_symbol = value;
                }
            }
            public String UsageMode
            {
                get
                {
                    return m_usageMode;
                }
                set
                {
                    this.m_usageMode = value;
                }

            }
            public String ValidMode
            {
                get
                {
                    return m_validMode;
                }
                set
                {
                    this.m_validMode = value;
                }

            }

            /// <summary>
            /// Sets sign from the first character and may force dots to 5 based on the ending. Any
            /// first character other than "U" counts as signed. For example, "U16" gives sign 0
            /// with dots unchanged, "I32" gives sign 1 and dots 5, and "U32" gives sign 0 and dots
            /// 5. An empty string throws, because Substring(0, 1) needs one character.
            /// creatCatalogTable calls this before setDots and showMode, so those can still replace
            /// the 5.
            /// </summary>
            public void setSignedSingleReg(string str)//单寄存器有符号或无符号数
            {
                if (str.Substring(0, 1) == "U")
                {
                    m_attr.s_attr.sign = 0;
                }
                else
                {
                    m_attr.s_attr.sign = 1;
                }
                if(str.Length >= 3 && str.Substring(str.Length - 2, 2) == "16")
                {
                    m_attr.s_attr.dots = m_attr.s_attr.dots;
                }
                else
                {
                    m_attr.s_attr.dots = 5;
                }
            }

            /// <summary>
            /// Stores only values up to 4 other than 0; zero and values above 4 leave dots as it
            /// was. So a 32-bit parameter with 0 in the dots column keeps the 5 from
            /// setSignedSingleReg, while a 2 replaces it.
            /// </summary>
            public void setDots(int dots)
            {
                if (dots <= 4 && dots != 0)
                {
                    m_attr.s_attr.dots = (uint)dots;
                }
            }
            /// <summary>
            /// "H" sets dots to 6 and "B" sets it to 7, overriding any decimal setting; every other
            /// mode leaves dots untouched. Because creatCatalogTable calls this last, a hex or "B"
            /// display code wins over what the symbol and dots columns set.
            /// </summary>
            public void showMode(string mode)
            {
                if (mode == "H")
                {
                    m_attr.s_attr.dots = 6;
                }
                else if(mode == "B")
                {
                    m_attr.s_attr.dots = 7;
                }
                else
                {
                    m_attr.s_attr.dots = m_attr.s_attr.dots;
                }
            }

            public U_MAX Max
            {
                get
                {
                    return m_max;
                }
                set
                {
                    this.m_max = value;
                }
            }
            public U_MIN Min
            {
                get
                {
                    return m_min;
                }
                set
                {
                    this.m_min = value;
                }
            }
            public U_DEFAULT Factoy
            {
                get
                {
                    return m_factoy;
                }
                set
                {
                    this.m_factoy = value;
                }
            }
            public String Units
            {
                get
                {
                    return m_units;
                }
                set
                {
                    this.m_units = value;
                }
            }

            /// <summary>
            /// Reads and writes m_attr.s_attr.op in place. Going through the Attribution property
            /// would change only a copy.
            /// </summary>
            public UInt32 Op
            {
                get
                {
                    return m_attr.s_attr.op;
                }
                set
                {
                    this.m_attr.s_attr.op = value;
                }
            }
            /// <summary>
            /// Reads and writes m_attr.s_attr.lvl in place, for the same reason as Op.
            /// </summary>
            public UInt32 Level
            {
                get
                {
                    return m_attr.s_attr.lvl;
                }
                set
                {
                    this.m_attr.s_attr.lvl = value;
                }
            }

            /// <summary>
            /// Copies the source's members into this item and returns this, so the call can be
            /// chained. The structs are copied by value, but their arrays are references, so clone
            /// and source share the same two-element arrays: writing Value.u16_value[0] on one
            /// shows on the other. PropertyChanged subscribers and the read-operation list are not
            /// copied. Level and Op live inside Attribution, so setting them after Attribution
            /// writes the same values again.
            /// </summary>
            public ParameterItem FcClone(ParameterItem source)
            {
                this.Addr = source.Addr;
                this.Attribution = source.Attribution;
                this.Factoy = source.Factoy;
                this.FuncName = source.FuncName;
                this.ItemName = source.ItemName;
                this.Level = source.Level;
                this.Max = source.Max;
                this.Min = source.Min;
                this.Op = source.Op;
                this.Preset = source.Preset;
                this.PresetStr = source.PresetStr;
                this.Symbol = source.Symbol;
                this.Units = source.Units;
                this.Usage = source.Usage;
                this.UsageMode = source.UsageMode;
                this.ValidMode = source.ValidMode;
                this.Value = source.Value;
                // Assigning RecvTime stamps the current time and raises PropertyChanged on this
                // item, so the clone gets a fresh time rather than the source's time.
                this.RecvTime = source.RecvTime;
                return this;
            }

            /// <summary>
            /// The setter does not use the assigned value: it records DateTime.Now and then
            /// notifies listeners. Any assignment, even default(DateTime), therefore marks the item
            /// as received now.
            /// </summary>
            public DateTime RecvTime
            {
                get
                {                
                    return _recvTime;
                }
                set
                {
                    _recvTime = DateTime.Now;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RecvTime)));
                }
            }
            /// <summary>
            /// Never returns null: the getter replaces a null list with a new empty one. The setter
            /// stores whatever it is given, including null, and the next read turns null into an
            /// empty list.
            /// </summary>
            public List<object> ObjReadOperation
            {
                get
                {
                    if( _objReadOperation == null)
                    {
                        _objReadOperation = new List<object>();
                    }
                    return _objReadOperation;
                }
                set
                {
                    if ( _objReadOperation == null)
                    {
                        _objReadOperation = new List<object>();
                    }        
                    _objReadOperation = value;
                }
            }
        }

        /// <summary>
        /// Maps a column key such as "ITEM_ADDR" to its index in a parameter sheet.
        /// creatCatalogTable rebuilds it for the current device family before reading rows. Looking
        /// up a key that was never added throws KeyNotFoundException.
        /// </summary>
        static Dictionary<string, int> ColumnsName = new Dictionary<string, int>();
        /// <summary>
        /// Column indexes in the group sheet read by InitGroupMsg. GROUP_ID is also used as the
        /// index of that sheet within the workbook.
        /// </summary>
        public const int GROUP_ID = 0;  //组ID
        public const int GROUP_SHEETNAME = 1;  //组名称
        public const int GROUP_ADDR = 2;  //组基地址
        public const int GROUP_VISABLE = 3;  //是否显示组
        public const int GROUP_REGS = 4;  //组总寄存器个数
        public const int GROUP_ROWS = 5;  //组参数项个数
        public const int GROUP_TABNAME = 6;  //组名称
        public const int GROUP_ENCRYPTEDDISPLAYDISABLE = 7;   //加密后该组参数生成兼容界面

        /// <summary>
        /// Reset to a new empty DataSet at the start of every catalog load that gets past the
        /// import.
        /// </summary>
        public static DataSet dataSetResult;
        /// <summary>
        /// functionCodeAssociationTable and mainFunctionCodeItem are filled by
        /// creatFunctionCodeAssociationTable.
        /// </summary>
        public static DataTable functionCodeAssociationTable;
        public static Dictionary<string, string> mainFunctionCodeItem;
        public static DataTable dataExcelResult;

        public static List<string> opMode = new List<string>()
        { "●", "○","▲","☆" };
        public static List<string> opMode_General_Inveter = new List<string>()
        {"●","○","×" };
        /// <summary>
        /// Keyed by group base address. getGroupInfo clears the low byte before looking up, so a
        /// group is found that way only if its base address ends in 00.
        /// </summary>
        public static Dictionary<UInt16, GroupInfo> m_groupsList = new Dictionary<UInt16, GroupInfo>();

        /// <summary>
        /// Holds one item per address; adding the same address again replaces the earlier item.
        /// </summary>
        public static Dictionary<UInt16, ParameterItem> m_presetList = new Dictionary<UInt16, ParameterItem>();

        /// <summary>
        /// Maps a parameter name to its address. It is not cleared between loads, so names from an
        /// earlier catalog remain until a later load overwrites them.
        /// </summary>
        public static Dictionary<string, UInt16> m_name2AddrMap = new Dictionary<string, UInt16>();

        /// <summary>
        /// Holds the most recent result returned by GetAddress.
        /// </summary>
        public static UInt16 addressValue;

        /// <summary>
        /// Adds a column key with its index. A key that is already present keeps its first index,
        /// and only a console message is written.
        /// </summary>
        static void AddNewEnumMember(string name, int value)
        {
            if (!ColumnsName.ContainsKey(name))
            {

                ColumnsName.Add(name, value);
            }
            else
            {
                Console.WriteLine($"Error: '{name}' already exists in the dynamic enum.");
            }
        }

        public static Dictionary<UInt16, GroupInfo> getGroupsList()
        {
            return m_groupsList;
        }

        /// <summary>
        /// Returns the shared dictionary itself, so changes made by callers affect every other
        /// user.
        /// </summary>
        public static Dictionary<UInt16, ParameterItem> getPresetList()//保存部分参数预置值，减轻读取压力，由用户自己确定预置值的参数
        {
            return m_presetList;
        }

        /// <summary>
        /// Indexer assignment, so an existing entry for addr is replaced instead of throwing.
        /// </summary>
        public static void addPresetListItem(UInt16 addr, ParameterItem item)
        {
            m_presetList[addr] = item;
        }

        public static void removePresetListItem(UInt16 key)
        {
            m_presetList.Remove(key);
        }

        /// <summary>
        /// Finds a group by clearing the low byte of the address: 0x0312 looks up 0x0300. Returns
        /// null when no group has that base.
        /// </summary>
        public static GroupInfo getGroupInfo(UInt16 addr)
        {
            UInt16 groupAdr = (UInt16)(addr & 0xff00);
            if( !m_groupsList.Keys.Contains(groupAdr))
            {
                return null;
            }
            return m_groupsList[groupAdr];
        }

        /// <summary>
        /// Returns 0 for an unknown name, which cannot be told apart from a parameter whose address
        /// really is 0.
        /// </summary>
        public static UInt16 GetAddress(string str)
        {   
            if (m_name2AddrMap.ContainsKey(str))
            {
                addressValue = m_name2AddrMap[str];
            }
            else
            {
                addressValue = 0;
            }
            return addressValue;
        }

        /// <summary>
        /// Reads sheet 0 and replaces m_groupsList with one GroupInfo per row. If the workbook
        /// cannot be imported, the previous groups are kept. The id, visibility, register-count and
        /// row-count cells go through int.Parse, so a blank or non-numeric cell throws
        /// FormatException.
        /// </summary>
        public static void InitGroupMsg(string fileName)//根据总Excel表格文件调用
        {
            DataSet dataSet = new DataSet();
            dataSet = HandleExcel.ImportExcel(fileName);
            if (dataSet != null)
            {
                System.Console.WriteLine(dataSet.Tables.Count);
                DataTable GroupTable = dataSet.Tables[GROUP_ID];
                m_groupsList.Clear();
                int listCount = GroupTable.Rows.Count;
                for (int index = 0; index < listCount; index++)
                {
                    GroupInfo troupsItem = new GroupInfo();
                    troupsItem.groupIndex = int.Parse(GroupTable.Rows[index][GROUP_ID].ToString());
                    troupsItem.groupName = GroupTable.Rows[index][GROUP_SHEETNAME].ToString();
                    // The base-address cell is hexadecimal, so "0300" becomes 768.
                    troupsItem.baseAddr = Convert.ToUInt16(GroupTable.Rows[index][GROUP_ADDR].ToString(), 16);
                    // The visibility cell holds an integer, and any nonzero value means visible.
                    troupsItem.bVisable = Convert.ToBoolean(int.Parse(GroupTable.Rows[index][GROUP_VISABLE].ToString()));
                    troupsItem.groupRegsCount = int.Parse(GroupTable.Rows[index][GROUP_REGS].ToString());
                    troupsItem.rows = int.Parse(GroupTable.Rows[index][GROUP_ROWS].ToString());
                    troupsItem.tableName = GroupTable.Rows[index][GROUP_TABNAME].ToString();
                    // The column is detected by name but read by position 7, so when present it
                    // must sit at index 7. A blank cell leaves the GroupInfo default.
                    if (GroupTable.Columns.Contains("EncryptedDisplayDisable"))
                    {
                        if (GroupTable.Rows[index][GROUP_ENCRYPTEDDISPLAYDISABLE].ToString() != "")
                        {
                            troupsItem.encryptedDisplayDisable = Convert.ToBoolean(int.Parse(GroupTable.Rows[index][GROUP_ENCRYPTEDDISPLAYDISABLE].ToString()));
                        }
                    }
                    // A later row with the same base address replaces the earlier group.
                    m_groupsList[troupsItem.baseAddr] = troupsItem;

                }
            }
        }
        /// <summary>
        /// Joins every cell after the first with commas and converts the text to TValue. For a row
        /// "P0-01", "A", "B" the value is "A,B", and a blank cell adds an empty piece such as
        /// "A,,B".
        /// </summary>
        internal static TValue br<TKey, TValue>(DataRow row) where TKey : IComparable
        {
            string strValue = string.Join(",", row.ItemArray.Skip(1).Select(v => Convert.ToString(v)).ToArray());
            return (TValue)Convert.ChangeType(strValue, typeof(TValue));
        }
        /// <summary>
        /// Loads the association sheet, then builds mainFunctionCodeItem keyed by the first column,
        /// with the remaining cells joined as the value. Returns 0 when it completes; failures
        /// surface as exceptions.
        /// </summary>
        public static int creatFunctionCodeAssociationTable(string fileName)
        {
            functionCodeAssociationTable = new DataTable();
            functionCodeAssociationTable = HandleExcel.ExcelToDataTable(fileName);
            mainFunctionCodeItem = DataTableToDictionary<string, string>(functionCodeAssociationTable);
            return 0;
        }

        /// <summary>
        /// Field&lt;TKey&gt;(0) requires column 0 to hold TKey values, here strings. ToDictionary
        /// throws on a null key or a repeated key, so every first-column cell must be filled and
        /// unique.
        /// </summary>
        public static Dictionary<TKey, TValue> DataTableToDictionary<TKey, TValue>(DataTable table) where TKey : IComparable
        {
            return
            table.AsEnumerable().ToDictionary(row => row.Field<TKey>(0),
                                                row => br<TKey, TValue>(row));
        }
        
        //根据文件创建验证目录列表
        public static int creatCatalogTable(string fileName, string language)
        {
            // Returns -1 when the workbook cannot be read or a group has no name, and 0 otherwise.
            // A -1 raised by a group can leave earlier groups' parameters already added to the
            // maps. Malformed numeric cells throw rather than return a code.
            List<UInt16> addrList;
            int groupNum;
            DataSet allData;


            // The column layout follows the selected device family: the inverter layout uses
            // indexes 0 to 19, with a Russian text column at 3. Any other device name leaves
            // ColumnsName as the previous load left it.
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                ColumnsName.Clear();
                AddNewEnumMember("ITEM_NAME", 0);
                AddNewEnumMember("ITEM_FUNCNAME_ENGLISH", 1);
                AddNewEnumMember("ITEM_FUNCNAME", 2);
                AddNewEnumMember("ITEM_FUNCNAME_RUSSIA", 3);
                AddNewEnumMember("ITEM_CURVAUE", 4);
                AddNewEnumMember("ITEM_MIN", 5);
                AddNewEnumMember("ITEM_MAX", 6);
                AddNewEnumMember("ITEM_SIGNED", 7);
                AddNewEnumMember("ITEM_DEFAULT", 8);
                AddNewEnumMember("ITEM_UNITS", 9);
                AddNewEnumMember("ITEM_USAGEMODE", 10);
                AddNewEnumMember("ITEM_OPERATION", 11);
                AddNewEnumMember("ITEM_DOTS", 12);
                AddNewEnumMember("ITEM_SHOWMODE", 13);
                AddNewEnumMember("ITEM_ACCESS", 14);
                AddNewEnumMember("ITEM_ATTR", 15);
                AddNewEnumMember("ITEM_USAGE", 16);
                AddNewEnumMember("ITEM_USAGE_RUSSIA", 17);
                AddNewEnumMember("ITEM_USAGE_ENGLISH", 18);
                AddNewEnumMember("ITEM_ADDR", 19);
                // Logs the resulting key-to-index layout to the console.
                foreach (KeyValuePair<string, int> pair in ColumnsName)
                {
                    Console.WriteLine($"{pair.Key}: {pair.Value}");
                }
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                // This layout has no Russian columns; the Russian lookups read the English ones.
                ColumnsName.Clear();
                AddNewEnumMember("ITEM_NAME", 0);
                AddNewEnumMember("ITEM_FUNCNAME_ENGLISH", 1);
                AddNewEnumMember("ITEM_FUNCNAME", 2);
                AddNewEnumMember("ITEM_CURVAUE", 3);
                AddNewEnumMember("ITEM_MIN", 4);
                AddNewEnumMember("ITEM_MAX", 5);
                AddNewEnumMember("ITEM_SIGNED", 6);
                AddNewEnumMember("ITEM_DEFAULT", 7);
                AddNewEnumMember("ITEM_UNITS", 8);
                AddNewEnumMember("ITEM_USAGEMODE", 9);
                AddNewEnumMember("ITEM_OPERATION", 10);
                AddNewEnumMember("ITEM_DOTS", 11);
                AddNewEnumMember("ITEM_SHOWMODE", 12);
                AddNewEnumMember("ITEM_ACCESS", 13);
                AddNewEnumMember("ITEM_ATTR", 14);
                AddNewEnumMember("ITEM_USAGE", 15);
                AddNewEnumMember("ITEM_USAGE_ENGLISH", 16);
                AddNewEnumMember("ITEM_ADDR", 17);
                // Russian texts fall back to the English columns.
                AddNewEnumMember("ITEM_FUNCNAME_RUSSIA", 1);
                AddNewEnumMember("ITEM_USAGE_RUSSIA", 16);
            }
            // Fills m_groupsList from sheet 0 of the same workbook; the file is then imported
            // again for the parameter sheets.
            InitGroupMsg(fileName);
            // Group i is paired with sheet i+1 only by its position in m_groupsList's key order,
            // so group rows and parameter sheets must appear in the same order.
            addrList = m_groupsList.Keys.ToList();
            groupNum = addrList.Count();
            allData = new DataSet();

            // A second import of the same file supplies the parameter sheets.
            allData = HandleExcel.ImportExcel(fileName);
            if (allData == null)
            {
                // An unreadable workbook is not a loaded catalog.
                return -1;
            }
            if (allData != null)
            {
                System.Console.WriteLine(allData.Tables.Count);
                dataSetResult = new DataSet();
                // Cleared once per load before any group is read; m_name2AddrMap is not cleared.
                GroupInfo.groupParametersMap.Clear();
                for (int i = 0; i < groupNum; i++)  //i从0开始
                {
                    GroupInfo group = m_groupsList[addrList[i]];
                    DataTable temp;
                    temp = new DataTable();
                    temp = allData.Tables[i + 1];//sheet页0是组信息
                    // A nameless group ends the load with -1, after earlier groups' items have
                    // already been added.
                    if (group.groupName == null)
                    {
                        return -1;
                    }
                    // Reads rows 0 through rows-2, one fewer than the group's row count: with rows
                    // = 10, sheet rows 0 to 8 become parameters.
                    for (int j = 0; j < group.rows - 1; j++)//每组循环
                    {
                        // Each item starts from zeroed structs, so sign, dots, op and lvl are 0
                        // until the row sets them. The value, min, max and default structs get
                        // fresh two-element arrays so that index 0 can be written below.
                        ParameterItem item = new ParameterItem();//单个参数信息
                        U_ATTR u_attr;
                        u_attr = new U_ATTR();
                        u_attr.i32_attr = 0;
                        item.Attribution = u_attr;
                        U_VALUE u_value;
                        u_value = new U_VALUE();
                        u_value.u32_value = 0;
                        u_value.i16_value = new Int16[2];
                        u_value.u16_value = new UInt16[2];
                        item.Value = u_value;
                        U_PRESET u_preset;
                        u_preset = new U_PRESET();
                        u_preset.u32_preset = 0;
                        item.Preset = u_preset;
                        item.PresetStr = "";
                        U_MIN u_min;
                        u_min = new U_MIN();
                        u_min.i16_min = new Int16[2];
                        u_min.u16_min = new UInt16[2];
                        u_min.u32_min = 0;
                        U_MAX u_max;
                        u_max = new U_MAX();
                        u_max.i16_max = new Int16[2];
                        u_max.u16_max = new UInt16[2];
                        u_max.u32_max = 0;
                        U_DEFAULT u_default;
                        u_default = new U_DEFAULT();
                        u_default.i16_default = new Int16[2];
                        u_default.u16_default = new UInt16[2];
                        u_default.u32_default = 0;
                        //参数名称
                        string str = temp.Rows[j][ColumnsName["ITEM_NAME"]].ToString();
                        // The name is also the key later written into m_name2AddrMap.
                        item.ItemName = str;
                        //参数地址
                        string addrStr = temp.Rows[j][ColumnsName["ITEM_ADDR"]].ToString();
                        //name与addr的map表
                        item.Addr = Convert.ToUInt16(addrStr, 16);
                        // The address cell is hexadecimal, so "0102" becomes 258. If a name
                        // appears twice, the map points to the last address read.
                        m_name2AddrMap[str] = item.Addr;
                        //功能码名称
                        if (language == "ZH")
                        {
                            // The language code chooses which text columns fill FuncName and
                            // Usage. A code other than ZH, EN or RU leaves both null. A blank cell
                            // reads as an empty string.
                            if (temp.Rows[j][ColumnsName["ITEM_FUNCNAME"]].ToString() != null)
                            {
                                item.FuncName = temp.Rows[j][ColumnsName["ITEM_FUNCNAME"]].ToString();
                            }
                            else
                            {
                                item.FuncName = "";
                            }
                            if (temp.Rows[j][ColumnsName["ITEM_USAGE"]].ToString() != null)
                            {
                                item.Usage = temp.Rows[j][ColumnsName["ITEM_USAGE"]].ToString();
                            }
                            else
                            {
                                item.Usage = "";
                            }
                        }
                        else if (language == "EN")
                        {
                            if (temp.Rows[j][ColumnsName["ITEM_FUNCNAME_ENGLISH"]].ToString() != null)
                            {
                                item.FuncName = temp.Rows[j][ColumnsName["ITEM_FUNCNAME_ENGLISH"]].ToString();
                            }
                            else
                            {
                                item.FuncName = "";
                            }
                            if (temp.Rows[j][ColumnsName["ITEM_USAGE_ENGLISH"]].ToString() != null)
                            {
                                item.Usage = temp.Rows[j][ColumnsName["ITEM_USAGE_ENGLISH"]].ToString();
                            }
                            else
                            {
                                item.Usage = "";
                            }
                        }
                        else if (language == "RU")
                        {
                            if (temp.Rows[j][ColumnsName["ITEM_FUNCNAME_RUSSIA"]].ToString() != null)
                            {
                                item.FuncName = temp.Rows[j][ColumnsName["ITEM_FUNCNAME_RUSSIA"]].ToString();
                            }
                            else
                            {
                                item.FuncName = "";
                            }
                            if (temp.Rows[j][ColumnsName["ITEM_USAGE_RUSSIA"]].ToString() != null)
                            {
                                item.Usage = temp.Rows[j][ColumnsName["ITEM_USAGE_RUSSIA"]].ToString();
                            }
                            else
                            {
                                item.Usage = "";
                            }
                        }
                        //符号属性
                        string symbol = temp.Rows[j][ColumnsName["ITEM_SIGNED"]].ToString();
                        item.Symbol = symbol;
                        // The raw symbol is kept as text and also decoded into sign and dots. It
                        // must be non-empty, or setSignedSingleReg throws.
                        item.setSignedSingleReg(symbol);                 
                        //小数点位数
                        int dots = int.Parse(temp.Rows[j][ColumnsName["ITEM_DOTS"]].ToString());
                        // int.Parse throws on a blank dots cell. setSignedSingleReg, setDots and
                        // showMode must stay in this order, since each can overwrite dots.
                        item.setDots(dots);
                        //字段用法
                        string str1 = temp.Rows[j][ColumnsName["ITEM_USAGEMODE"]].ToString();
                        item.UsageMode = str1;
                        //字段有效性
                        str1 = temp.Rows[j][ColumnsName["ITEM_ATTR"]].ToString();
                        item.ValidMode = str1;
                        //显示模式
                        str1 = temp.Rows[j][ColumnsName["ITEM_SHOWMODE"]].ToString();
                        // str1 still holds the show-mode text after this call and decides below
                        // whether the limits are parsed as hex.
                        item.showMode(str1);
                        //最大值默认值
                        if (symbol == "I32")
                        {
                            // In "H" mode the limits and default are hexadecimal: for I16, "FFFF"
                            // parses as two's complement to -1, and for U16 to 65535. Any other
                            // mode parses decimal. A symbol other than I32, U32, I16 or U16 leaves
                            // the limits and default at 0.
                            if (str1 == "H")
                            {
                                u_max.i32_max = Convert.ToInt32(temp.Rows[j][ColumnsName["ITEM_MAX"]].ToString(), 16);
                                u_min.i32_min = Convert.ToInt32(temp.Rows[j][ColumnsName["ITEM_MIN"]].ToString(), 16);
                                u_default.i32_default = Convert.ToInt32(temp.Rows[j][ColumnsName["ITEM_DEFAULT"]].ToString(), 16);
                            }
                            else
                            {
                                u_max.i32_max = Convert.ToInt32(temp.Rows[j][ColumnsName["ITEM_MAX"]].ToString(), 10);
                                u_min.i32_min = Convert.ToInt32(temp.Rows[j][ColumnsName["ITEM_MIN"]].ToString(), 10);
                                u_default.i32_default = Convert.ToInt32(temp.Rows[j][ColumnsName["ITEM_DEFAULT"]].ToString(), 10);
                            }
                        }
                        else if (symbol == "U32")
                        {
                            if (str1 == "H")
                            {
                                u_max.u32_max = Convert.ToUInt32(temp.Rows[j][ColumnsName["ITEM_MAX"]].ToString(), 16);
                                u_min.u32_min = Convert.ToUInt32(temp.Rows[j][ColumnsName["ITEM_MIN"]].ToString(), 16);
                                u_default.u32_default = Convert.ToUInt32(temp.Rows[j][ColumnsName["ITEM_DEFAULT"]].ToString(), 16);
                            }
                            else
                            {
                                u_max.u32_max = Convert.ToUInt32(temp.Rows[j][ColumnsName["ITEM_MAX"]].ToString(), 10);
                                u_min.u32_min = Convert.ToUInt32(temp.Rows[j][ColumnsName["ITEM_MIN"]].ToString(), 10);
                                u_default.u32_default = Convert.ToUInt32(temp.Rows[j][ColumnsName["ITEM_DEFAULT"]].ToString(), 10);
                            }
                        }
                        else if (symbol == "I16")
                        {
                            if (str1 == "H")
                            {
                                u_max.i16_max[0] = Convert.ToInt16(temp.Rows[j][ColumnsName["ITEM_MAX"]].ToString(), 16);
                                u_min.i16_min[0] = Convert.ToInt16(temp.Rows[j][ColumnsName["ITEM_MIN"]].ToString(), 16);
                                u_default.i16_default[0] = Convert.ToInt16(temp.Rows[j][ColumnsName["ITEM_DEFAULT"]].ToString(), 16);
                            }
                            else
                            {
                                u_max.i16_max[0] = Convert.ToInt16(temp.Rows[j][ColumnsName["ITEM_MAX"]].ToString(), 10);
                                u_min.i16_min[0] = Convert.ToInt16(temp.Rows[j][ColumnsName["ITEM_MIN"]].ToString(), 10);
                                u_default.i16_default[0] = Convert.ToInt16(temp.Rows[j][ColumnsName["ITEM_DEFAULT"]].ToString(), 10);
                            }
                        }
                        else if (symbol == "U16")
                        {
                            if (str1 == "H")
                            {
                                u_max.u16_max[0] = Convert.ToUInt16(temp.Rows[j][ColumnsName["ITEM_MAX"]].ToString(), 16);
                                u_min.u16_min[0] = Convert.ToUInt16(temp.Rows[j][ColumnsName["ITEM_MIN"]].ToString(), 16);
                                u_default.u16_default[0] = Convert.ToUInt16(temp.Rows[j][ColumnsName["ITEM_DEFAULT"]].ToString(), 16);

                            }
                            else
                            {
                                u_max.u16_max[0] = Convert.ToUInt16(temp.Rows[j][ColumnsName["ITEM_MAX"]].ToString(), 10);
                                u_min.u16_min[0] = Convert.ToUInt16(temp.Rows[j][ColumnsName["ITEM_MIN"]].ToString(), 10);
                                u_default.u16_default[0] = Convert.ToUInt16(temp.Rows[j][ColumnsName["ITEM_DEFAULT"]].ToString(), 10);
                            }
                        }
                        // The locals are completed first and then assigned whole, because the
                        // struct properties hand out copies.
                        item.Max = u_max;
                        item.Min = u_min;
                        item.Factoy = u_default;
                        //单位
                        if (temp.Rows[j][ColumnsName["ITEM_UNITS"]].ToString() != null)
                        {
                            // A blank units cell gives an empty string.
                            item.Units = temp.Rows[j][ColumnsName["ITEM_UNITS"]].ToString();
                        }
                        else
                        {
                            item.Units = "";
                        }
                        //更改模式
                        string opname = temp.Rows[j][ColumnsName["ITEM_OPERATION"]].ToString();
                        // The operation codes map to different numbers in each family. Servo uses
                        // HT 3, RO 2, RW 1, PN 0; inverters use RW 0, HT 1, RO 2. An unrecognised
                        // code leaves Op at 0, which matches RW for inverters and PN for servo.
                        if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                        {
                            if (opname == "HT")
                            {
                                item.Op = 3;
                            }
                            else if (opname == "RO")
                            {
                                item.Op = 2;
                            }
                            else if (opname == "RW")
                            {
                                item.Op = 1;
                            }
                            else if (opname == "PN")
                            {
                                item.Op = 0;
                            }
                        }
                        else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                        {
                            if (opname == "RW")
                            {
                                item.Op = 0;
                            }
                            else if (opname == "HT")
                            {
                                item.Op = 1;
                            }
                            else if (opname == "RO")
                            {
                                item.Op = 2;
                            }
                        }


                        //用户级别
                        int lever = Convert.ToInt16(temp.Rows[j][ColumnsName["ITEM_ACCESS"]].ToString(), 10);
                        // The access cell is parsed as a decimal Int16. Level 2 forces Op to 3
                        // whatever the operation column said, so this must come after the
                        // operation mapping.
                        item.Level = Convert.ToUInt32(lever);
                        if (lever == 2)
                        {
                            item.Op = 3;
                        }

                        // Items are keyed by address in the shared group map that
                        // getGroupInfo-based lookups rely on.
                        GroupInfo.groupParametersMap.Add(item.Addr, item);
                    }

                    // Runs after all of this group's items are in groupParametersMap.
                    group.builtVisableMap();
                }

            }
            // Reached only after every group has been read.
            return 0;
        }
    }
    /// <summary>
    /// The static m_map, m_version and m_deviceTypeStr are shared by all instances, so setVersion
    /// on one instance is seen by every other.
    /// </summary>
    internal class DeviceItem
    {
        /// <summary>
        /// Maps a sheet name to a flat list that alternates model name and file name row by row:
        /// [model0, file0, model1, file1, ...]. Type n's model is at 2n and its file at 2n+1.
        /// </summary>
        public static Dictionary<string, List<string>> m_map = new Dictionary<string, List<string>>();
        private Form_Main m_mainWid;
        public class Version
        {
            public UInt16 appVer;//固件版本
            public UInt16 driveVer;//驱动器型号
            public UInt16 nonstandard;//非标准设备标志
            public UInt16 product1;//产品型号1
            public UInt16 product2;//产品型号2
        }
        public static Version m_version;
        /// <summary>
        /// Reassigned for each sheet in initMap; after loading it refers to the last sheet's list,
        /// which is the same object stored in m_map.
        /// </summary>
        public static List<string> typeList;
        /// <summary>
        /// Returns null for a null or unknown serial. Otherwise it returns the system path followed
        /// by the file name at 2*type+1, so type 1 reads index 3. A type beyond the sheet's rows
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public string getDevicePath(string serial, int type)
        {
            Cconfiguration cfg = new Cconfiguration();
            cfg.initSettingMap("ZH");
            if (serial == null || !m_map.ContainsKey(serial))
            {
                return null;
            }
            return cfg.getSysPath() + m_map[serial][2 * type + 1];//0:型号 1：文件路径
        }
        public static string m_deviceTypeStr;
        public static string getDeviceTypeStr()
        {
            return m_deviceTypeStr;
        }
        /// <summary>
        /// Stores and returns the model name at 2*type. It does not check the serial first, so an
        /// unknown serial throws KeyNotFoundException.
        /// </summary>
        public string setDeviceTypeStr(string serial, int type)
        {
            return m_deviceTypeStr = m_map[serial][2 * type];
        }
        public Version getVersion()
        {
            return m_version;
        }
        public void setVersion(Version version)
        {
            m_version = version;
        }

        /// <summary>
        /// Picks the root workbook by default language: EN and ZH have their own files, and any
        /// other value uses the Russian one. Each sheet becomes one m_map entry. If the import
        /// fails, m_map keeps its previous content; the return value is 0 in both cases.
        /// </summary>
        public static int initMap()
        {
            Cconfiguration cfg = new Cconfiguration();
            string ss = cfg.getSysPath();
            string Language = MultiLanguage.ReadDefaultLanguage();
            string DefaultModel;
            if (Language == "EN")
            {
                DefaultModel = Application.StartupPath + @"/projects/Configration/chinese/DeviceRoot_en.xlsx";
            }
            else if (Language == "ZH")
            {
                DefaultModel = Application.StartupPath + @"/projects/Configration/chinese/DeviceRoot.xlsx";
            }
            else
            {
                DefaultModel = Application.StartupPath + @"/projects/Configration/chinese/DeviceRoot_ru.xlsx";
            }
            List<string> devList = new List<string>();
            DataSet dataSet = new DataSet();
            dataSet = HandleExcel.ImportExcel(DefaultModel);//路径改成这样      
            if (dataSet != null)
            {
                Console.WriteLine(dataSet.Tables.Count);
                Console.WriteLine(dataSet.Tables[0].TableName);
                devList.Clear();
                m_map.Clear();
                for (int i = 0; i < dataSet.Tables.Count; i++)
                {
                    // devList grows in step with i, so devList[i] is always this sheet's name.
                    devList.Add(dataSet.Tables[i].TableName);
                    typeList = new List<string>();
                    for (int j = 0; j < dataSet.Tables[i].Rows.Count; j++)
                    {
                        typeList.Add(dataSet.Tables[i].Rows[j][0].ToString());//驱动器型号
                        typeList.Add(dataSet.Tables[i].Rows[j][1].ToString());//文件名
                    }
                    // Keyed by sheet name; the list holds two entries per row of that sheet.
                    m_map.Add(devList[i], typeList);
                }
            }
            return 0;
        }
    }
}
