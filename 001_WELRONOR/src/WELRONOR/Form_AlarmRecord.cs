/*
 * Shows a dockable window of device fault records and keeps a SQLite history of them. Each timer
 * tick rebuilds a table from the parameter map in GroupInfo.groupParametersMap, using the
 * ALARM_CONV and ALARM_LIST translation dictionaries that initFont fills, and binds it to the
 * upper grid. The newest row is compared with the latest stored row and, if its run time differs,
 * all grid rows are appended to the database. The device name in Form_GuidePage2.devceName selects
 * the database folder, table schema, DataTable columns and grid bindings, so all of these branches
 * must keep the same column order. The lower grid lists stored rows whose dateTime falls between
 * the two pickers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Data.SQLite;
using System.IO;

namespace WELRONOR
{
    public partial class Form_AlarmRecord : DockContent
    {
        //异常记录表数据
        private static List<UInt16> m_addrList = new List<UInt16>();
        /// <summary>
        /// Maps keys of the form "ALARM_CONV/&lt;value&gt;" to display text; column 2 of the result
        /// table is looked up here. The dictionary is static and filled with Add, so initFont
        /// clears it before each refill.
        /// </summary>
        private static Dictionary<string, string> errorCodeString = new Dictionary<string, string>();//伺服报警值
        /// <summary>
        /// Maps keys of the form "ALARM_LIST/&lt;value&gt;" to one string holding three
        /// translations separated by '-'. They are taken in Chinese, English, Russian order by
        /// index 0, 1 and 2.
        /// </summary>
        private static Dictionary<string, string> alarmListString = new Dictionary<string, string>();//通用变频器 故障名称
        /// <summary>
        /// Static and rebuilt from scratch on every ShowAlarmRecordDataViewValue call. Its column
        /// names are the DataPropertyName values the constructor gives the real-time grid, so the
        /// two must stay identical.
        /// </summary>
        public static DataTable AlarmRecordExcelResult;//警报信息 DataTable
        //数据库
        private string SaveEleFilePath; // 存放电能结果信息的SQLite数据库文件路径
        /// <summary>
        /// Prefix for SQLite connection strings; the database file path is appended to it.
        /// </summary>
        private static String cinnStr = "Data Source="; //连接字符串.
        /// <summary>
        /// Holds the insert command most recently built by AddSQLiteDate; that method adds its
        /// parameters through this field.
        /// </summary>
        public SQLiteCommand odcommad;//声明操作对象

        /// <summary>
        /// Set by historyFind_Click to the start picker time, normalised to "yyyy-MM-dd HH:mm:ss";
        /// endtime below is set the same way from the end picker.
        /// </summary>
        public static string starttime;
        public static string endtime;
        /// <summary>
        /// Static result of the last ReadSQLiteDate call; that method replaces it each time, and
        /// timer1_Tick and historyFind_Click read it right after the call.
        /// </summary>
        public static DataTable myTable;

        /// <summary>
        /// The order matters here: the grid columns are configured, initFont loads the
        /// translations, the first table is built and bound, and one snapshot is written so the
        /// database holds a row the timer can compare against.
        /// </summary>
        public Form_AlarmRecord()
        {
            InitializeComponent();

            //accessories database
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统")/*伺服系统*/)
            {
                // Servo devices and inverter devices keep separate databases, because their
                // AlarmRecordTable schemas differ (eight versus nine columns). For any other
                // device name the path stays null.
                SaveEleFilePath = Application.StartupPath.ToString() + "/SQLiteDB/" + "SERVO" + "/" + "AlarmRecord" + ".db";
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") ||
                     Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                SaveEleFilePath = Application.StartupPath.ToString() + "/SQLiteDB/" + "GeneralInveter" + "/" + "AlarmRecord" + ".db";
            }
            //默认对齐realTimeDataGridView和historyDataGridView 的列
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                //异常记录表数据
                realTimeDataGridView.Columns[0].HeaderText = "当前时间";
                // With AutoGenerateColumns off, a grid column shows data only when its
                // DataPropertyName exactly matches an AlarmRecordExcelResult column name. The
                // Chinese names here must therefore match those in ShowAlarmRecordDataViewValue
                // character for character.
                realTimeDataGridView.Columns[1].HeaderText = "故障名称";
                realTimeDataGridView.Columns[2].HeaderText = "故障代码";
                realTimeDataGridView.Columns[3].HeaderText = "故障说明";
                realTimeDataGridView.Columns[4].HeaderText = "速度值 (rpm)";
                realTimeDataGridView.Columns[5].HeaderText = "母线电压 (V)";
                realTimeDataGridView.Columns[6].HeaderText = "有效电流 (A)";
                realTimeDataGridView.Columns[7].HeaderText = "运行时间 (Min)";

                realTimeDataGridView.Columns[0].DataPropertyName = "当前时间";
                realTimeDataGridView.Columns[1].DataPropertyName = "故障名称";
                realTimeDataGridView.Columns[2].DataPropertyName = "故障代码";
                realTimeDataGridView.Columns[3].DataPropertyName = "故障说明";
                realTimeDataGridView.Columns[4].DataPropertyName = "速度值 (rpm)";
                realTimeDataGridView.Columns[5].DataPropertyName = "母线电压 (V)";
                realTimeDataGridView.Columns[6].DataPropertyName = "有效电流 (A)";
                realTimeDataGridView.Columns[7].DataPropertyName = "运行时间 (Min)";

                // The servo table has only eight columns, so the ninth grid column has nothing to
                // bind and is hidden.
                realTimeDataGridView.Columns[8].Visible = false;


                // These column names are the keys historyFind_Click uses to rebind the history
                // grid to the English database column names.
                historyDataGridView.Columns[0].Name = "historydateTime";
                historyDataGridView.Columns[1].Name = "historyfaultNames";
                historyDataGridView.Columns[2].Name = "historyfaultCode";
                historyDataGridView.Columns[3].Name = "historyfaultDescription";
                historyDataGridView.Columns[4].Name = "historyspeedValue";
                historyDataGridView.Columns[5].Name = "historybusVoltage";
                historyDataGridView.Columns[6].Name = "historyeffectiveCurrent";
                historyDataGridView.Columns[7].Name = "historyrunTime";

                historyDataGridView.Columns[0].HeaderText = "历史查询时间";
                historyDataGridView.Columns[1].HeaderText = "故障名称";
                historyDataGridView.Columns[2].HeaderText = "故障代码";
                historyDataGridView.Columns[3].HeaderText = "故障说明";
                historyDataGridView.Columns[4].HeaderText = "速度值 (rpm)";
                historyDataGridView.Columns[5].HeaderText = "母线电压 (V)";
                historyDataGridView.Columns[6].HeaderText = "有效电流 (A)";
                historyDataGridView.Columns[7].HeaderText = "运行时间 (Min)";

                historyDataGridView.Columns[0].DataPropertyName = "历史查询时间";
                historyDataGridView.Columns[1].DataPropertyName = "故障名称";
                historyDataGridView.Columns[2].DataPropertyName = "故障代码";
                historyDataGridView.Columns[3].DataPropertyName = "故障说明";
                historyDataGridView.Columns[4].DataPropertyName = "速度值 (rpm)";
                historyDataGridView.Columns[5].DataPropertyName = "母线电压 (V)";
                historyDataGridView.Columns[6].DataPropertyName = "有效电流 (A)";
                historyDataGridView.Columns[7].DataPropertyName = "运行时间 (Min)";

                historyDataGridView.Columns[8].Visible = false;

            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") ||
                     Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                // The servo branch keeps the designer's column names; the inverter branch renames
                // them. timer1_Tick looks up "workTime" for inverters, so renaming column 8 here
                // would break that lookup.
                realTimeDataGridView.Columns[0].Name = "dateTime";
                realTimeDataGridView.Columns[1].Name = "faultNames";
                realTimeDataGridView.Columns[2].Name = "faultCode";
                realTimeDataGridView.Columns[3].Name = "faultDescription";
                realTimeDataGridView.Columns[4].Name = "OutputFrequency";
                realTimeDataGridView.Columns[5].Name = "OutputCurrent";
                realTimeDataGridView.Columns[6].Name = "OutputBusVoltage";
                realTimeDataGridView.Columns[7].Name = "OperatingStatus";
                realTimeDataGridView.Columns[8].Name = "workTime";


                realTimeDataGridView.Columns[0].HeaderText = "当前时间";
                realTimeDataGridView.Columns[1].HeaderText = "故障名称";
                realTimeDataGridView.Columns[2].HeaderText = "故障代码";
                realTimeDataGridView.Columns[3].HeaderText = "故障说明";
                realTimeDataGridView.Columns[4].HeaderText = "故障时输出频率 (Hz)";
                realTimeDataGridView.Columns[5].HeaderText = "故障时输出电流 (A)";
                realTimeDataGridView.Columns[6].HeaderText = "故障时母线电压 (V)";
                realTimeDataGridView.Columns[7].HeaderText = "故障时运行状态";
                realTimeDataGridView.Columns[8].HeaderText = "故障时工作时间 (h)";

                realTimeDataGridView.Columns[0].DataPropertyName = "当前时间";
                realTimeDataGridView.Columns[1].DataPropertyName = "故障名称";
                realTimeDataGridView.Columns[2].DataPropertyName = "故障代码";
                realTimeDataGridView.Columns[3].DataPropertyName = "故障说明";
                realTimeDataGridView.Columns[4].DataPropertyName = "故障时输出频率 (Hz)";
                realTimeDataGridView.Columns[5].DataPropertyName = "故障时输出电流 (A)";
                realTimeDataGridView.Columns[6].DataPropertyName = "故障时母线电压 (V)";
                realTimeDataGridView.Columns[7].DataPropertyName = "故障时运行状态";
                realTimeDataGridView.Columns[8].DataPropertyName = "故障时工作时间 (h)";

                // Column 6 is named "historyBusV", and column 8 "historyworkTime";
                // historyFind_Click binds the latter to the database runTime column.
                historyDataGridView.Columns[0].Name = "historydateTime";
                historyDataGridView.Columns[1].Name = "historyfaultNames";
                historyDataGridView.Columns[2].Name = "historyfaultCode";
                historyDataGridView.Columns[3].Name = "historyfaultDescription";
                historyDataGridView.Columns[4].Name = "historyOutputFrequency";
                historyDataGridView.Columns[5].Name = "historyOutputCurrent";
                historyDataGridView.Columns[6].Name = "historyBusV";
                historyDataGridView.Columns[7].Name = "historyOperatingStatus";
                historyDataGridView.Columns[8].Name = "historyworkTime";

                historyDataGridView.Columns[0].HeaderText = "历史查询时间";
                historyDataGridView.Columns[1].HeaderText = "故障名称";
                historyDataGridView.Columns[2].HeaderText = "故障代码";
                historyDataGridView.Columns[3].HeaderText = "故障说明";
                historyDataGridView.Columns[4].HeaderText = "故障时输出频率 (Hz)";
                historyDataGridView.Columns[5].HeaderText = "故障时输出电流 (A)";
                historyDataGridView.Columns[6].HeaderText = "故障时母线电压 (V)";
                historyDataGridView.Columns[7].HeaderText = "故障时运行状态";
                historyDataGridView.Columns[8].HeaderText = "故障时工作时间 (h)";

                historyDataGridView.Columns[0].DataPropertyName = "历史查询时间";
                historyDataGridView.Columns[1].DataPropertyName = "故障名称";
                historyDataGridView.Columns[2].DataPropertyName = "故障代码";
                historyDataGridView.Columns[3].DataPropertyName = "故障说明";
                historyDataGridView.Columns[4].DataPropertyName = "故障时输出频率 (Hz)";
                historyDataGridView.Columns[5].DataPropertyName = "故障时输出电流 (A)";
                historyDataGridView.Columns[6].DataPropertyName = "故障时母线电压 (V)";
                historyDataGridView.Columns[7].DataPropertyName = "故障时运行状态";
                historyDataGridView.Columns[8].DataPropertyName = "故障时工作时间 (h)";
            }

            // Prevents the grid from adding a column for every DataTable field. Only the nine
            // designer columns appear, bound through DataPropertyName.
            realTimeDataGridView.AutoGenerateColumns = false;
            realTimeDataGridView.AllowUserToAddRows = false; //不设置行头蓝色小箭头指向
            realTimeDataGridView.RowsDefaultCellStyle.BackColor = Color.AliceBlue;
            realTimeDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            realTimeDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect; //全行选取
            realTimeDataGridView.ReadOnly = true;                                         //只读

            historyDataGridView.AutoGenerateColumns = false;
            historyDataGridView.AllowUserToAddRows = false; //不设置行头蓝色小箭头指向
            historyDataGridView.RowsDefaultCellStyle.BackColor = Color.AliceBlue;
            historyDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            historyDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect; //全行选取
            historyDataGridView.ReadOnly = true;                                         //只读

            // The history window defaults to the last 24 hours, ending at the moment the form is
            // built.
            DateTime now = DateTime.Now;
            startDateTimePicker.Value = now.AddDays(-1);
            endDateTimePicker.Value = now;

            // Must precede ShowAlarmRecordDataViewValue, which reads the two translation
            // dictionaries; if they are empty, the fault code and description cells stay blank.
            initFont();
            ShowAlarmRecordDataViewValue();
            realTimeDataGridView.DataSource = AlarmRecordExcelResult;

            //如果没有AlarmRecord  也启动保存
            Creat_AlarmRecorddata_Parameter_DB();
            // Writes the first snapshot. timer1_Tick saves only after finding a stored "last
            // fault" row to compare with, and returns when none exists, so without this write
            // nothing would ever be recorded.
            Save_AlarmRecorddata_Parameter();
        }

        /// <summary>
        /// Walks the control tree depth first and sets the same Font on every control. This
        /// includes controls nested inside split-container panels, which the form's own Controls
        /// collection does not list directly.
        /// </summary>
        private void UpdateFontOfAllControls(Control.ControlCollection controls, Font newFont)
        {
            foreach (Control control in controls)
            {
                control.Font = newFont;
                if (control.HasChildren)
                {
                    UpdateFontOfAllControls(control.Controls, newFont);
                }
            }
        }
        /// <summary>
        /// Entry point used by the Load handler; it starts the recursion at the form's top-level
        /// controls.
        /// </summary>
        private void ChangeFontOfAllControls(Form form, Font newFont)
        {
            UpdateFontOfAllControls(form.Controls, newFont);
        }
        /// <summary>
        /// Builds AlarmRecordExcelResult with one row per fault slot (FaultQueryItemNum rows), read
        /// from the current values in GroupInfo.groupParametersMap. Column 0 holds the build time,
        /// column 1 the slot's category label, and columns 2 onward are decoded from the parameter
        /// registers. It is static, so it is called both at construction and on every timer tick.
        /// </summary>
        public static void ShowAlarmRecordDataViewValue()
        {
            // Row labels in slot order; FaultIndex indexes this list directly, so
            // FaultQueryItemNum must not exceed its four entries.
            List<String> faultNames = new List<String>(){
            MultiLanguage.GetText("INF_CategoryOfLastAtFault","最近一次故障类别"),
            MultiLanguage.GetText("INF_CategoryOfPreviousFault","前一次故障类别"),
            MultiLanguage.GetText("INF_CategoryOfTwoPreviousFault","前二次故障类别"),
            MultiLanguage.GetText("INF_CategoryOfThreePreviousFault","前三次故障类别"),
        };
            // The row count of the fault-query parameter group sets how many addresses are taken.
            int end = Int32.Parse(Cparameter.getGroupInfo((ushort)CGLOBAL_Constants.FaultQueryHexFirstAddress).rows.ToString());
            // The position of the first fault-query address within the ordered key list of the
            // parameter map; the address slice starts there.
            int tmp = GroupInfo.groupParametersMap.Keys.ToList().IndexOf((ushort)CGLOBAL_Constants.FaultQueryDecFirstAddress);
            // Takes end - 1 consecutive addresses beginning at that position. Fault slot k owns
            // the block starting at k * SingleFaultQueryIncludesTheNumberOfItems.
            m_addrList = GroupInfo.groupParametersMap.Keys.ToList().GetRange(tmp, end - 1);

            // A fresh table is built each call instead of clearing the old one, so a grid still
            // bound to the previous table keeps it until it is rebound.
            AlarmRecordExcelResult = new DataTable();

            #region 记录表头数据
            // Columns are added without a type, so every cell value is held as text, and the
            // column order must match the grid's column indexes.
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                AlarmRecordExcelResult.Columns.Add("当前时间");
                AlarmRecordExcelResult.Columns.Add("故障名称");
                AlarmRecordExcelResult.Columns.Add("故障代码");
                AlarmRecordExcelResult.Columns.Add("故障说明");
                AlarmRecordExcelResult.Columns.Add("速度值 (rpm)");
                AlarmRecordExcelResult.Columns.Add("母线电压 (V)");
                AlarmRecordExcelResult.Columns.Add("有效电流 (A)");
                AlarmRecordExcelResult.Columns.Add("运行时间 (Min)");
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") ||
                     Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                AlarmRecordExcelResult.Columns.Add("当前时间");
                AlarmRecordExcelResult.Columns.Add("故障名称");
                AlarmRecordExcelResult.Columns.Add("故障代码");
                AlarmRecordExcelResult.Columns.Add("故障说明");
                AlarmRecordExcelResult.Columns.Add("故障时输出频率 (Hz)");
                AlarmRecordExcelResult.Columns.Add("故障时输出电流 (A)");
                AlarmRecordExcelResult.Columns.Add("故障时母线电压 (V)");
                AlarmRecordExcelResult.Columns.Add("故障时运行状态");
                AlarmRecordExcelResult.Columns.Add("故障时工作时间 (h)");
            }
            #endregion

            //General表格刷新推送数据
            for (int FaultIndex = 0; FaultIndex < CGLOBAL_Constants.FaultQueryItemNum; FaultIndex++)
            {
                // The time uses the same fixed-width "yyyy-MM-dd HH:mm:ss" format as the history
                // query. This lets SQLite compare the stored text chronologically with BETWEEN.
                DataRow mRow = AlarmRecordExcelResult.NewRow();
                mRow[0] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                mRow[1] = faultNames[FaultIndex];
                for (int i = 2; i < CGLOBAL_Constants.FaultQueryColumnNum; i++)
                {
                    // The fault code is the first register of the slot's block: for slot 1 the
                    // index is SingleFaultQueryIncludesTheNumberOfItems + 0.
                    if (i == 2)  //Parameter_ERROR_CODE_值翻译成警告名称
                    {
                        // 保存参数原值
                        int itemindex = FaultIndex * CGLOBAL_Constants.SingleFaultQueryIncludesTheNumberOfItems + (i - 2);
                        ushort addr = m_addrList[itemindex];
                        int value = GroupInfo.groupParametersMap[addr].Value.u16_value[0];
                        string key = "ALARM_CONV/" + value.ToString();
                        // An unknown code leaves the cell empty instead of throwing.
                        if (errorCodeString.ContainsKey(key))
                        {
                            mRow[i] = errorCodeString[key];
                        }
                    }
                    else if (i == 3)  //Parameter_ERROR_CODE_值翻译成警告名称
                    {
                        // 保存参数原值
                        int itemindex = FaultIndex * CGLOBAL_Constants.SingleFaultQueryIncludesTheNumberOfItems + (i - 3);
                        ushort addr = m_addrList[itemindex];
                        int value = GroupInfo.groupParametersMap[addr].Value.u16_value[0];
                        String key = "ALARM_LIST/" + value.ToString();
                        if (alarmListString.ContainsKey(key))
                        {
                            // The stored text holds three translations split on '-'. For a current
                            // language other than ZH, EN or RU, the cell stays empty.
                            if (MultiLanguage.lang == "ZH")
                            {
                                mRow[i] = alarmListString[key].Split('-')[0];
                            }
                            else if (MultiLanguage.lang == "EN")
                            {
                                mRow[i] = alarmListString[key].Split('-')[1];
                            }
                            else if (MultiLanguage.lang == "RU")
                            {
                                mRow[i] = alarmListString[key].Split('-')[2];
                            }
                        }
                    }
                    else //存取原值
                    {
                        // 保存参数原值
                        int itemindex = FaultIndex * CGLOBAL_Constants.SingleFaultQueryIncludesTheNumberOfItems + (i - 3);
                        ushort addr = m_addrList[itemindex];
                        Cparameter.ParameterItem parameterCopy = GroupInfo.groupParametersMap[addr];

                        Cparameter.U_ATTR attr = parameterCopy.Attribution;
                        Cparameter.U_VALUE value = parameterCopy.Value;
                        // The dots attribute chooses the format: 0 is a 16-bit integer, 5 a 32-bit
                        // integer, 1 to 4 a scaled decimal, 6 hexadecimal and 7 a bit pattern. Any
                        // larger value leaves the cell empty.
                        bool isSigned = Convert.ToBoolean(attr.s_attr.sign);
                        bool is32Bit = (attr.s_attr.dots == 5);
                        bool isHex = (attr.s_attr.dots == 6);
                        bool isBitset = (attr.s_attr.dots == 7);

                        if (!(attr.s_attr.dots > 5))/*非十六进制、非二进制、非bitset类型*/
                        {
                            // Integers are written unchanged; the sign flag picks the signed or
                            // unsigned view of the same register.
                            if (attr.s_attr.dots == 0 || attr.s_attr.dots == 5)/*小数位数为0、32位整数*/
                            {
                                if (is32Bit)  //-（1-2147483647）---2147483647(4294967295//32位     
                                {
                                    if (isSigned)
                                    {
                                        mRow[i] = parameterCopy.Value.i32_value;
                                    }
                                    else
                                    {
                                        mRow[i] = parameterCopy.Value.u32_value;
                                    }
                                }
                                else  //16位
                                {
                                    if (isSigned)  //-32768---32767
                                    {
                                        mRow[i] = parameterCopy.Value.i16_value[0];
                                    }
                                    else           //0---65535
                                    {
                                        mRow[i] = parameterCopy.Value.u16_value[0];
                                    }
                                }
                            }
                            else /*高精度浮点数、低精度浮点数*/              //////0.000（000）~999 999.999（999）
                            {
                                // The raw integer is divided by 10^dots and printed with exactly
                                // dots decimals. For example, a raw value of 1234 with dots 2
                                // gives 12.34, shown as "12.34".
                                double dots = Math.Pow(10, attr.s_attr.dots);
                                if (is32Bit)  //-（0.0000000-214748367）-2147483647.0000000(2147483.6470000 )
                                {
                                    if (isSigned)
                                    {
                                        mRow[i] = (parameterCopy.Value.i32_value / dots).ToString("F" + attr.s_attr.dots.ToString()).ToString();
                                    }
                                    else
                                    {
                                        mRow[i] = (parameterCopy.Value.u32_value / dots).ToString("F" + attr.s_attr.dots.ToString()).ToString();
                                    }
                                }
                                else
                                {
                                    if (isSigned)    //-（0.000-32768）---32767.999(32767999)
                                    {
                                        mRow[i] = (parameterCopy.Value.i16_value[0] / dots).ToString("F" + attr.s_attr.dots.ToString()).ToString();
                                    }
                                    else
                                    {
                                        mRow[i] = (parameterCopy.Value.u16_value[0] / dots).ToString("F" + attr.s_attr.dots.ToString()).ToString();
                                    }
                                }
                            }
                        }
                        else if (isHex)                  //十六进制类型
                        {
                            if (is32Bit)  //32位---0XFFFFFFFF                          
                            {

                                if (isSigned)
                                {
                                    mRow[i] = ("0x" + parameterCopy.Value.i32_value.ToString("X8").ToUpper()).ToString();
                                }
                                else
                                {
                                    mRow[i] = ("0x" + parameterCopy.Value.u32_value.ToString("X8").ToUpper()).ToString();
                                }
                            }
                            else       //16位---0XFFFF                             
                            {
                                if (isSigned)//-32648---32767
                                {
                                    // The signed value is cast to UInt16 before formatting, so -1
                                    // prints as "0xFFFF" rather than as a sign-extended 32-bit
                                    // pattern; 255 prints as "0x00FF".
                                    mRow[i] = ("0x" + ((UInt16)parameterCopy.Value.i16_value[0]).ToString("X4").ToUpper()).ToString();
                                }
                                else
                                {
                                    mRow[i] = ("0x" + parameterCopy.Value.u16_value[0].ToString("X4").ToUpper()).ToString();
                                }

                            }
                        }
                        else if (isBitset)/*bitset类型*///0B1111111111111111
                        {
                            // Convert.ToString with base 2 prints the 16-bit two's-complement
                            // bits, padded to 16 digits, with "B" appended. For example, 5 becomes
                            // "0000000000000101B".
                            mRow[i] = Convert.ToString(parameterCopy.Value.i16_value[0], 2).PadLeft(16, '0') + "B";
                        }
                    }

                }
                // Cells left unset on any path stay DBNull in the row.
                AlarmRecordExcelResult.Rows.Add(mRow);
            }
        }
        /// <summary>
        /// Runs every 250 ms (the designer enables the timer). It rebuilds the table, rebinds the
        /// grid, then decides whether the new snapshot differs from the latest stored one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            ShowAlarmRecordDataViewValue();

            // Rebinding needs a window handle; before the handle exists, the grid keeps its old
            // data source.
            if (IsHandleCreated)
            {
                Invoke(new MethodInvoker(delegate ()
               {
                   this.realTimeDataGridView.DataSource = AlarmRecordExcelResult;
               }));
            }

            //及时更新 获取最新的时间 (rows carry the fault names of the language they were saved in)
            string sql = "select * from AlarmRecordTable where faultNames=@faultNames order by dateTime desc limit 1";
            // Replaces the static myTable; the checks below read its first row as the newest
            // stored last-fault record.
            ReadSQLiteDate(SaveEleFilePath, sql, new SQLiteParameter("@faultNames", MultiLanguage.GetText("INF_CategoryOfLastAtFault", "最近一次故障类别")));

            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统")/*伺服系统*/)
            {
                if (myTable.Rows.Count != 0)
                {
                    // A change in the run-time cell of grid row 0 (the last-fault row) is taken as
                    // a new fault snapshot. When that happens, every grid row is appended, not
                    // only row 0.
                    if (realTimeDataGridView.Rows[0].Cells["runTime"].Value.ToString() != myTable.Rows[0]["runTime"].ToString())
                    {
                        Save_AlarmRecorddata_Parameter();
                    }

                }
                else
                {
                    return;
                }
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") ||
                     Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                if (myTable.Rows.Count != 0)
                {
                    // For inverters the grid column is named "workTime", while the database column
                    // is still runTime, the ninth column of the inverter schema.
                    if (realTimeDataGridView.Rows[0].Cells["workTime"].Value.ToString() != myTable.Rows[0]["runTime"].ToString())
                    {
                        Save_AlarmRecorddata_Parameter();
                    }
                }
                else
                {
                    return;
                }
            }
        }

        //解析错误代码
        private void initFont()
        {
            // The dictionaries are static and filled with Add, which throws on a duplicate key, so
            // they must be emptied before each new form loads them again.
            errorCodeString.Clear();
            alarmListString.Clear();

            Cconfiguration conf = new Cconfiguration();
            // Always loads the ZH settings map. Language selection for descriptions happens later
            // by splitting the stored text, not by loading another map.
            conf.initSettingMap("ZH");
            Dictionary<string, string> map = conf.getSysMap();
            List<string> keys = map.Keys.ToList();
            if (map == null)
            {
                return;
            }
            // Keys containing ALARM_CONV go to the code dictionary, and, in the next loop, keys
            // containing ALARM_LIST go to the description dictionary.
            for (int i = 0; i < keys.Count(); i++)
            {
                if (keys[i].Contains("ALARM_CONV"))
                {
                    errorCodeString.Add(keys[i], map[keys[i]]);
                }
            }
            for (int i = 0; i < keys.Count(); i++)
            {
                if (keys[i].Contains("ALARM_LIST"))//通用变频器 故障名称
                {
                    alarmListString.Add(keys[i], map[keys[i]]);
                }
            }
        }


        /// <summary>
        /// Manual save: creates the database if needed, then appends every row currently in the
        /// real-time grid.
        /// </summary>
        private void saveAlarmData_Click(object sender, EventArgs e)
        {
            //如果不存在 ----->就创建数据库保存
            Creat_AlarmRecorddata_Parameter_DB();
            //保存数据库
            //DataTable AlarmRecordExcelResult数据----->写入数据库
            Save_AlarmRecorddata_Parameter();

        }

        #region 数据库
        /// <summary>
        /// Acts only when the file is missing. An existing file is assumed to already contain
        /// AlarmRecordTable with the schema for the current device type.
        /// </summary>
        private void Creat_AlarmRecorddata_Parameter_DB()
        {
            //如果不存在 ----->就创建数据库保存
            if (!File.Exists(SaveEleFilePath)) // 存放电能结果信息的SQLite数据库文件路径
            {
                // SQLite creates the file but not its folder, so the SQLiteDB/<device> directory
                // is created first.
                if (!Directory.Exists(Path.GetDirectoryName(SaveEleFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(SaveEleFilePath));
                }
                CreateSQLiteDB(SaveEleFilePath);

                //创建table
                CreateSQLiteTable(SaveEleFilePath, "AlarmRecordTable");
            }

        }
        /// <summary>
        /// Returns true whether it creates the file or finds one already there. A creation failure
        /// is rethrown with a localized message that includes the path.
        /// </summary>
        public static bool CreateSQLiteDB(String filePath)
        {
            if (!File.Exists(filePath))
            {
                try
                {
                    SQLiteConnection.CreateFile(filePath);
                    return true;
                }
                catch (Exception exp)
                {
                    throw new Exception(MultiLanguage.GetText("INF_CreateNewDatabaseFile", "新建数据库文件") + filePath +
                        MultiLanguage.GetText("INF_fail", "失败：") + exp.Message);
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns false only when the file does not exist. The schema depends on the device type,
        /// and every column is Text.
        /// </summary>
        public static bool CreateSQLiteTable(String filePath, String tableName)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            SQLiteConnection cnn = new SQLiteConnection("data source=" + filePath);
            if (cnn.State != ConnectionState.Open)
            {
                cnn.Open();
                SQLiteCommand mycommand = new SQLiteCommand();
                mycommand.Connection = cnn;
                //创建伺服表
                if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                {
                    // This column order is the positional order of the servo INSERT in
                    // AddSQLiteDate, and runTime is the column timer1_Tick compares.
                    mycommand.CommandText = "CREATE TABLE " + tableName + "(" +
                                  "dateTime Text,faultNames Text,faultCode Text,faultDescription Text, speedValue Text, busVoltage Text, effectiveCurrent Text,runTime Text)";
                }
                else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") ||
                         Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                {
                    // Nine columns; runTime is last and receives grid column 8, the inverter
                    // working time.
                    mycommand.CommandText = "CREATE TABLE " + tableName + "(" +
                                  "dateTime Text,faultNames Text,faultCode Text,faultDescription Text, OutputFrequency Text, OutputCurrent Text, BusVoltage Text,OperatingStatus Text,runTime Text)";

                }

                mycommand.ExecuteNonQuery();
            }
            cnn.Close();
            return true;
        }
        /// <summary>
        /// 添加数据到SQLite数据库表中
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool AddSQLiteDate(String filePath, String tableName)
        {
            // The false result here is what Save_AlarmRecorddata_Parameter uses to create the
            // database and retry.
            if (!File.Exists(filePath))
            {
                return false;
            }
            using (SQLiteConnection cnn = new SQLiteConnection(cinnStr + filePath))
            {
                string commandStr = "";
                cnn.Open();

                if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                {
                    // The INSERT names no columns, so the values bind by position to the CREATE
                    // TABLE order and must list all eight (servo) or nine (inverter) fields.
                    commandStr = "insert into " + tableName + " values(@dateTime,@faultNames,@faultCode,@faultDescription,@speedValue,@busVoltage,@effectiveCurrent,@runTime)";

                }
                else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") ||
                         Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                {
                    commandStr = "insert into " + tableName + " values(@dateTime,@faultNames,@faultCode,@faultDescription,@OutputFrequency,@OutputCurrent,@BusVoltage,@OperatingStatus,@runTime)";

                }

                //定义命令行
                using (SQLiteCommand command = odcommad = new SQLiteCommand(commandStr, cnn))
                {
                    // Executes one INSERT per grid row, giving FaultQueryItemNum inserts per save,
                    // all with the build time from column 0.
                    foreach (DataGridViewRow dgr in realTimeDataGridView.Rows)
                    {
                        odcommad.Parameters.AddWithValue("@dateTime", dgr.Cells[0].Value);
                        odcommad.Parameters.AddWithValue("@faultNames", dgr.Cells[1].Value);
                        odcommad.Parameters.AddWithValue("@faultCode", dgr.Cells[2].Value);
                        odcommad.Parameters.AddWithValue("@faultDescription", dgr.Cells[3].Value);

                        if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                        {
                            odcommad.Parameters.AddWithValue("@speedValue", dgr.Cells[4].Value);
                            odcommad.Parameters.AddWithValue("@busVoltage", dgr.Cells[5].Value);
                            odcommad.Parameters.AddWithValue("@effectiveCurrent", dgr.Cells[6].Value);
                            odcommad.Parameters.AddWithValue("@runTime", dgr.Cells[7].Value);
                        }
                        else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") ||
                                 Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                        {
                            odcommad.Parameters.AddWithValue("@OutputFrequency", dgr.Cells[4].Value);
                            odcommad.Parameters.AddWithValue("@OutputCurrent", dgr.Cells[5].Value);
                            odcommad.Parameters.AddWithValue("@BusVoltage", dgr.Cells[6].Value);
                            odcommad.Parameters.AddWithValue("@OperatingStatus", dgr.Cells[7].Value);
                            odcommad.Parameters.AddWithValue("@runTime", dgr.Cells[8].Value);
                        }

                        odcommad.ExecuteNonQuery();

                    }
                }
                cnn.Close();
            }
            return true;
        }

        /// <summary>
        /// A missing file causes one create-and-retry; the retry's result is not checked.
        /// </summary>
        private void Save_AlarmRecorddata_Parameter()
        {
            if (!AddSQLiteDate(SaveEleFilePath, "AlarmRecordTable"))
            {
                Creat_AlarmRecorddata_Parameter_DB();
                AddSQLiteDate(SaveEleFilePath, "AlarmRecordTable");
            }
        }

        /// <summary>
        /// Reads the pickers, rejects a start later than the end, loads the matching stored rows
        /// into myTable and binds them to the lower grid.
        /// </summary>
        private void historyFind_Click(object sender, EventArgs e)
        {
            // The picker text is parsed and re-formatted to the normalised form; for an empty
            // text, StringToDatetime gives 0001-01-01.
            starttime = Convert.ToDateTime(StringToDatetime(startDateTimePicker.Text.ToString())).ToString("yyyy-MM-dd HH:mm:ss").ToString();
            endtime = Convert.ToDateTime(StringToDatetime(endDateTimePicker.Text.ToString())).ToString("yyyy-MM-dd HH:mm:ss").ToString();
            if (Convert.ToDateTime(starttime) > Convert.ToDateTime(endtime))
            {
                MessageBox.Show(MultiLanguage.GetText("INF_TheStartTimeCannotBeGreaterThanTheEndTime", "开始时间不能大于结束时间"));
                return;
            }
            realTimeDataGridView.AutoGenerateColumns = false; //不显示表格列 我们这里只显示对应数据的列

            // BETWEEN includes both ends. It compares text, which follows time order because both
            // the stored times and these bounds use the fixed-width "yyyy-MM-dd HH:mm:ss" format.
            string sql = "select * from AlarmRecordTable where dateTime between '" + startDateTimePicker.Value.ToString("yyyy-MM-dd HH:mm:ss")
                          + "' and '" + endDateTimePicker.Value.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            ReadSQLiteDate(SaveEleFilePath, sql);
            historyDataGridView.DataSource = myTable;


            // The Chinese DataPropertyName values set in the constructor do not exist in the
            // database result, so each column is pointed at the English database column name. A
            // DataColumn's ToString returns its name.
            historyDataGridView.Columns["historydateTime"].DataPropertyName = myTable.Columns["dateTime"].ToString();
            historyDataGridView.Columns["historyfaultNames"].DataPropertyName = myTable.Columns["faultNames"].ToString();
            historyDataGridView.Columns["historyfaultCode"].DataPropertyName = myTable.Columns["faultCode"].ToString();
            historyDataGridView.Columns["historyfaultDescription"].DataPropertyName = myTable.Columns["faultDescription"].ToString();

            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                historyDataGridView.Columns["historyspeedValue"].DataPropertyName = myTable.Columns["speedValue"].ToString();
                historyDataGridView.Columns["historybusVoltage"].DataPropertyName = myTable.Columns["busVoltage"].ToString();
                historyDataGridView.Columns["historyeffectiveCurrent"].DataPropertyName = myTable.Columns["effectiveCurrent"].ToString();
                historyDataGridView.Columns["historyrunTime"].DataPropertyName = myTable.Columns["runTime"].ToString();
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") ||
                     Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                historyDataGridView.Columns["historyOutputFrequency"].DataPropertyName = myTable.Columns["OutputFrequency"].ToString();
                historyDataGridView.Columns["historyOutputCurrent"].DataPropertyName = myTable.Columns["OutputCurrent"].ToString();
                historyDataGridView.Columns["historyBusV"].DataPropertyName = myTable.Columns["BusVoltage"].ToString();
                historyDataGridView.Columns["historyOperatingStatus"].DataPropertyName = myTable.Columns["OperatingStatus"].ToString();
                // The inverter working-time grid column reads the database column runTime.
                historyDataGridView.Columns["historyworkTime"].DataPropertyName = myTable.Columns["runTime"].ToString();
            }
            // Bound again now the columns name their fields (Mono's grid fills cells only when bound).
            historyDataGridView.DataSource = null;
            historyDataGridView.DataSource = myTable;
        }

        //时间转换方法
        public DateTime StringToDatetime(string date)
        {
            // An empty string maps to 0001-01-01; any other text is parsed by Convert.ToDateTime
            // in the current culture.
            if (date != string.Empty)
            {
                return Convert.ToDateTime(date);
            }
            else
            {
                return Convert.ToDateTime("0001/1/1");
            }
        }
        /// <summary>
        /// Opens the file, fills a new DataTable with the query and any named parameters, closes
        /// the connection, and stores the table in myTable as well as returning it.
        /// </summary>
        public static DataTable ReadSQLiteDate(String filePath, String sql, params SQLiteParameter[] parameters)
        {
            SQLiteConnection cnn = new SQLiteConnection(cinnStr + filePath);
            cnn.Open();
            SQLiteDataAdapter myCommand = new SQLiteDataAdapter(sql, cnn);
            myCommand.SelectCommand.Parameters.AddRange(parameters);
            myTable = new DataTable();
            myCommand.Fill(myTable);
            cnn.Close();
            cnn.Dispose();
            return myTable;
        }
        #endregion

        #region 多语言
        // 指定语言加载资源文件
        private void Form_AlarmRecord_Load(object sender, EventArgs e)
        {
            // Reapplies the saved default language when the form loads; the translation lookups in
            // the constructor have already run by then.
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
            // ZH gets a Chinese-capable UI font and every other language gets Times New Roman;
            // both are 12 pt and applied to every nested control.
            if (MultiLanguage.lang == "ZH")
            {
                Font newFont = new Font("微软雅黑", 12); // 选择新的字体和大小
                ChangeFontOfAllControls(this, newFont);
            }
            else
            {
                Font newFont = new Font("Times New Roman", 12); // 选择新的字体和大小
                ChangeFontOfAllControls(this, newFont);
            }
        }
        #endregion

    }
}
