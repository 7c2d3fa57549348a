/*
 * Shows one parameter group, or a computed list of parameters whose current value differs from the
 * default, in a grid. Users type preset values there, clear them, write them to the device on
 * background threads and build an export table. The constructor subscribes to static events on
 * other forms, so group switches, imports, comparisons, clears, searches and reload requests all
 * arrive as calls into this instance. Most state is static and shared. dataSet mirrors
 * GroupInfo.dataSetResult, tb holds the comparison result, and SetPresentAddrStr names the row
 * last touched. currentgroup picks the table to bind, with -1 meaning the comparison table, and
 * every binding repaints differing current values gold.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Linq;
using Modbus;


namespace WELRONOR
{
    public partial class commonTable : Form
    {
        /// <summary>
        /// Set of group tables, indexed by currentgroup; reassigned from GroupInfo.dataSetResult on
        /// Load and on every reload.
        /// </summary>
        public static DataSet dataSet = new DataSet();
        /// <summary>
        /// Comparison result: an empty copy of table 2's columns, filled by CompareClick with the
        /// rows whose value differs from the default, and bound to the grid when currentgroup is
        /// -1.
        /// </summary>
        private static DataTable tb = new DataTable();

        //添加自定义监视变量数据
        public static int addCustomMonitorDataCount = 1;
        /// <summary>
        /// Four-column table (组号, 功能名, 当前值, 单位) whose headers are added once in Load; each use of
        /// the monitor menu item appends one row.
        /// </summary>
        public static DataTable CustomMonitorDataExcel = new DataTable();
        /// <summary>
        /// Set to true by ToClearAll after every preset has been emptied.
        /// </summary>
        public static bool formUpdateFlag = false;
        /// <summary>
        /// Matches ReloadCommonTable so DoWork can post it through BeginInvoke.
        /// </summary>
        public delegate void MyInvoke(bool state);
        /// <summary>
        /// Export table built at the end of CompareClick; ExportExcelClick writes it only while
        /// CompareFinishFlag is set.
        /// </summary>
        private static DataTable dtExportResult;

        //对比比较值与非默认值
        private string DefaultValue;
        /// <summary>
        /// Scratch values that CompareClick fills column by column for each row; they are not reset
        /// between rows, so a table without one of these columns reuses the previous row's value.
        /// </summary>
        private string CurrentValue;
        private string OperateMdoe;

        //当前组？
        public int currentgroup;

        //判断预设值是否合法
        private static bool checkPresetResult = true;
        /// <summary>
        /// Group-number text of the row last right- or left-clicked, parsed or double-clicked;
        /// Cparameter.GetAddress turns it into the ushort key used by GroupInfo.groupParametersMap
        /// and the preset list.
        /// </summary>
        public static string SetPresentAddrStr;
        public ushort currentLineAddr;//保存当前正在设置参数的那一行的地址

        //清除一行的预设值
        public int temprowindex;

        //导入导出excel
        public static bool ImportExcelFlag = false;
        /// <summary>
        /// Full path of the workbook chosen in the last import.
        /// </summary>
        public string importfilename;
        /// <summary>
        /// Set true only as the last step of CompareClick; cleared by ToShowGetMessage and by a
        /// successful export, so each export needs a comparison done since the last group switch.
        /// </summary>
        public static bool CompareFinishFlag = false;

        public static System.Timers.Timer timer1 = new System.Timers.Timer();
        private static object lockObject = new object();

        /// <summary>
        /// Column positions in an imported sheet, starting at 1, so ITEM_NAME is index 1 and
        /// ITEM_ADDR is index 20. ImportExcelClick reads the group number through ITEM_NAME but
        /// takes the preset and current cells at fixed indexes 4 and 3.
        /// </summary>
        private enum ColumnsNameSource
        {
            ITEM_NAME = 1,           //组号
            ITEM_FUNCNAME_ENGLISH,   //功能英文名
            ITEM_FUNCNAME,           //中文功能名
            ITEM_FUNCNAME_RUSSIA,    //俄语功能名
            ITEM_CURVAUE,            //当前值
            ITEM_MIN,                //最小值
            ITEM_MAX,                //最大值
            ITEM_SIGNED,             //符号位
            ITEM_DEFAULT,            //默认值
            ITEM_UNITS,              //单位
            ITEM_USAGEMODE,          //操作方式
            ITEM_OPERATION,          //操作属性
            ITEM_DOTS,               //参数精度
            ITEM_SHOWMODE,           //显示方式
            ITEM_ACCESS,             //开关
            ITEM_ATTR,               //属性
            ITEM_USAGE,              //使用说明
            ITEM_USAGE_RUSSIA,       //俄语使用说明
            ITEM_USAGE_ENGLISH,      //英语使用说明
            ITEM_ADDR,               //地址
        }

        /// <summary>
        /// Set to the most recently constructed instance, giving static code a handle to the form.
        /// </summary>
        public static commonTable commontable;

        /// <summary>
        /// Raised with the text of the row's 参数使用说明 column on a left click in a normal group.
        /// </summary>
        public static event ShowPrameterDescriptionAreaDelegete ShowPrameterDescriptionAreaEvent;
        public delegate void ShowPrameterDescriptionAreaDelegete(string text);

        /// <summary>
        /// Raised with an index plus one from CellClick and with 1 after an import.
        /// </summary>
        public static event ShowPrameterGroupLabelDelegete ShowPrameterGroupLabelEvent;
        public delegate void ShowPrameterGroupLabelDelegete(int text);

        /// <summary>
        /// Raised by ReloadCommonTable just before it rebinds a normal group.
        /// </summary>
        public static event ToUpdateBtnCompareTextDelegete ToUpdateBtnCompareText;
        public delegate void ToUpdateBtnCompareTextDelegete();

        /// <summary>
        /// Latest scroll positions from the Scroll event; ReloadCommonTable restores them after
        /// rebinding so the view stays where the user left it.
        /// </summary>
        private int dataGridView1_VerticalScrollIndex;
        private int dataGridView1_HorizontalOffset;

        /// <summary>
        /// Registers this instance as commontable and wires it to static events of the editor,
        /// main, self-learning and factory-setting forms; several of these sources all reach
        /// ToShowGetMessage and ReloadCommonTable.
        /// </summary>
        public commonTable()
        {
            InitializeComponent();
            commontable = this;
            Form_ParaEditor.ImportExcelEvent += ImportExcelClick;
            Form_ParaEditor.CompareEvent += CompareClick;
            Form_ParaEditor.SendTabPageIndexToChildFormsEvent += ToShowGetMessage;
            Form_Main.SendTabPageIndexToChildFormsEvent += ToShowGetMessage;
            Form_ParaEditor.ClearLineEvent += ToClearLine;
            Form_ParaEditor.ClearAllEvent += ToClearAll;
            Form_ParaEditor.SendFindTabPageIndexToChildFormsEvent += Find;

            Form_Main.ToClearLineEvent += ToClearLine;
            Form_Main.ToClearAllEvent += ToClearAll;

            Form_MotorParameterSelflearning.SendTabPageIndexEvent += ToShowGetMessage;
            Form_FactoryParameterSetting.SendTabPageIndexEvent += ToShowGetMessage;

            Form_ParaEditor.SendReadAllParametersFinishEvent += ReloadCommonTable;
            Form_Main.SendReadAllParametersFinishEvent += ReloadCommonTable;
            Form_ParaEditor.SendReloadCommonTableEvent += ReloadCommonTable;

            // Mono's grid raises no CellParsing; an edit it commits is parsed the same way when validated.
            if (Type.GetType("Mono.Runtime") != null) dataGridView1.CellValidating += (s, e) => { if (dataGridView1.IsCurrentCellInEditMode) dataGridView1_CellParsing(s, new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, e.FormattedValue, typeof(string), dataGridView1.DefaultCellStyle)); };
            // Fill mode spreads the columns over the grid width, so the designer widths act as
            // starting proportions and FuncName keeps its 300-pixel minimum.
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // 设置窗体绘制样式
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Applies the style flags set just above immediately instead of on the next handle
            // recreation.
            this.UpdateStyles();
        }

        /// <summary>
        /// Walks the control tree depth first and gives every control the same font; the form's own
        /// Font property is left unchanged.
        /// </summary>
        private void UpdateFontOfAllControls(Control.ControlCollection controls, Font newFont)
        {
            foreach (Control control in controls)
            {
                control.Font = newFont;
                if (control.HasChildren)
                {
                    UpdateFontOfAllControls(control.Controls, newFont); // 对于包含子控件的控件，递归更新
                }
            }
        }

        private void ChangeFontOfAllControls(Form form, Font newFont)
        {
            UpdateFontOfAllControls(form.Controls, newFont);
        }

        /// <summary>
        /// The header columns are added only while the static counter is 1; raising it to 2 stops a
        /// second instance from adding the same column names again, which DataColumnCollection
        /// rejects with an exception.
        /// </summary>
        private void commonTable_Load(object sender, EventArgs e)
        {
            if (commonTable.addCustomMonitorDataCount == 1)
            {
                //给自定义监视变量的datatable添加表头
                commonTable.CustomMonitorDataExcel.Columns.Add("组号");
                commonTable.CustomMonitorDataExcel.Columns.Add("功能名");
                commonTable.CustomMonitorDataExcel.Columns.Add("当前值");
                commonTable.CustomMonitorDataExcel.Columns.Add("单位");
                commonTable.addCustomMonitorDataCount++;
            }
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;  //表格不添加空白行
            dataGridView1.RowsDefaultCellStyle.BackColor = Color.AliceBlue;   //偶数行的背景色
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.White;   //奇数行的背景色
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//设置选择模式为全行
            // Indexes follow the designer order (0 groupNumber, 1 FuncName, 2 Current, 3 Preset, 4
            // Default, 5 Symbol, 6 Minimum, 7 Maximum, 8 UNIT, 9 Attribute), so only Preset at
            // index 3 stays editable.
            dataGridView1.Columns[0].ReadOnly = true;
            dataGridView1.Columns[1].ReadOnly = true;
            dataGridView1.Columns[2].ReadOnly = true;
            dataGridView1.Columns[4].ReadOnly = true;
            dataGridView1.Columns[5].ReadOnly = true;
            dataGridView1.Columns[6].ReadOnly = true;
            dataGridView1.Columns[7].ReadOnly = true;
            dataGridView1.Columns[8].ReadOnly = true;
            dataGridView1.Columns[9].ReadOnly = true;

            // Only the reference is taken here; the grid is first bound when ToShowGetMessage or
            // ReloadCommonTable runs.
            dataSet = GroupInfo.dataSetResult;

            //更改多语言
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);

            // Language code "ZH" selects a CJK font and any other code selects Times New Roman;
            // either way size 12 replaces the designer's size 9.
            if (MultiLanguage.lang == "ZH")
            {
                Font newFont = new Font("微软雅黑", 12); // 新字体名称和大小
                ChangeFontOfAllControls(this, newFont);
            }
            else
            {
                Font newFont = new Font("Times New Roman", 12); // 新字体名称和大小
                ChangeFontOfAllControls(this, newFont);
            }
        }

        /// <summary>
        /// Keeps the newest NewValue per orientation; ReloadCommonTable later feeds the vertical
        /// one to FirstDisplayedScrollingRowIndex and the horizontal one to
        /// HorizontalScrollingOffset.
        /// </summary>
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                this.dataGridView1_VerticalScrollIndex = e.NewValue;
            }
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                this.dataGridView1_HorizontalOffset = e.NewValue;
            }
        }

        /// <summary>
        /// Posts a reload to the UI thread without waiting, so it can be called from a worker
        /// thread.
        /// </summary>
        public void DoWork()
        {
            MyInvoke myInvoke = ReloadCommonTable;
            this.BeginInvoke(myInvoke, new object[] { true });
        }

        /// <summary>
        /// Does nothing when m is false or the window handle doesn't exist yet. Otherwise it runs
        /// on the UI thread: it rebuilds the parameter map, takes the fresh data set, and rebinds
        /// either the comparison view (recomputed through ToShowGetMessage(-1)) or the current
        /// group.
        /// </summary>
        public void ReloadCommonTable(bool m)
        {
            if ((!m) || !(this.IsHandleCreated)) return;
            this.Invoke(new Action(() =>
            {
                GroupInfo.builtParameterItemMap();
                dataSet = GroupInfo.dataSetResult;
                // Marks every row Unchanged so the rebuilt values are not reported as pending
                // edits.
                GroupInfo.dataSetResult.AcceptChanges();
                if (currentgroup == -1)
                {
                    ToShowGetMessage(-1);
                    dataGridView1.DataSource = tb;
                    dataGridView1.ClearSelection();
                    // Restoring the position can throw when the new table has fewer rows than the
                    // saved index; the exception is only logged and the grid keeps its default
                    // position.
                    try
                    {
                        dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1_VerticalScrollIndex;
                        dataGridView1.HorizontalScrollingOffset = dataGridView1_HorizontalOffset;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                else
                {
                    ToUpdateBtnCompareText();
                    dataGridView1.DataSource = GroupInfo.dataSetResult.Tables[currentgroup];
                    dataGridView1.ClearSelection();
                    try
                    {
                        dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1_VerticalScrollIndex;
                        dataGridView1.HorizontalScrollingOffset = dataGridView1_HorizontalOffset;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                };
            }));
        }

        //备份功能，进行非默认值与备份数值的比较
        public void DisplayNumericalDifferencesInColor(int s)
        {
            // Binds group s and paints each current value gold when its text differs from the
            // default as plain strings, so "5" against "05" is painted. The loop runs from the
            // last row up; a null cell makes ToString throw, which ends the painting for the rows
            // not yet reached and logs a message. A negative s rebuilds and shows the comparison
            // table, as ToShowGetMessage does.
            currentgroup = s;
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                if (s >= 0)
                {
                    // Clearing DataSource first forces a real rebind even when the same table is
                    // assigned again, so DataBindingComplete fires and repaints.
                    dataGridView1.DataSource = null;
                    DataTable dataTable = dataSet.Tables[s];
                    dataGridView1.DataSource = dataTable;
                    dataGridView1.ClearSelection();
                    try
                    {
                        for (int i = dataTable.Rows.Count - 1; i >= 0; i--)
                        {
                            DataGridViewCell cCurrentCell = dataGridView1.Rows[i].Cells["Current"];
                            DataGridViewCell cDefault = dataGridView1.Rows[i].Cells["Default"];
                            if (string.Compare(cCurrentCell.Value.ToString(), cDefault.Value.ToString()) != 0)
                            {
                                cCurrentCell.Style.BackColor = Color.Gold;
                            }
                        }
                    }
                    catch
                    {
                        Console.WriteLine("从dataGridView中获取数据失败");
                    }
                }
                else
                {
                    dataGridView1.DataSource = null;
                    CompareClick();
                    dataGridView1.DataSource = tb;
                    dataGridView1.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Entry point for group switches. It resets CompareFinishFlag and records s as
        /// currentgroup even when the data set is empty, in which case nothing is bound. A value of
        /// s &gt;= 0 shows that group's table, and a negative s recomputes the comparison and shows
        /// tb.
        /// </summary>
        public void ToShowGetMessage(int s)
        {
            CompareFinishFlag = false;
            currentgroup = s;
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                if (s >= 0)
                {
                    dataGridView1.DataSource = null;
                    DataTable dataTable = dataSet.Tables[s];
                    dataGridView1.DataSource = dataTable;
                    dataGridView1.ClearSelection();
                }
                else
                {
                    dataGridView1.DataSource = null;
                    CompareClick();
                    dataGridView1.DataSource = tb;
                    dataGridView1.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Clears the preset of the row named by SetPresentAddrStr. It returns early when no row
        /// was touched or the address has no group info; otherwise it empties the preset text,
        /// removes the address from the preset list and reloads the grid.
        /// </summary>
        public void ToClearLine()
        {
            if (SetPresentAddrStr == null) return;
            currentLineAddr = Cparameter.GetAddress(SetPresentAddrStr);
            if (Cparameter.getGroupInfo(currentLineAddr) == null) return;
            GroupInfo.groupParametersMap[currentLineAddr].PresetStr = "";
            Cparameter.removePresetListItem(currentLineAddr);
            ReloadCommonTable(true);
        }

        /// <summary>
        /// Empties the preset text of every address in the preset list, then clears the list in one
        /// step and reloads; the keys are copied first, so the loop reads a fixed snapshot of the
        /// list.
        /// </summary>
        private void ToClearAll()
        {
            Dictionary<ushort, Cparameter.ParameterItem> preset = Cparameter.getPresetList();
            if (preset == null) return;
            foreach (ushort key in preset.Keys.ToList())
            {
                GroupInfo parameterItem;
                parameterItem = Cparameter.getGroupInfo(key);
                GroupInfo.groupParametersMap[key].PresetStr = "";
            }
            preset.Clear();
            ReloadCommonTable(true);
            formUpdateFlag = true;
        }


        //导出excel时的委托事件
        public static void ExportExcelClick()
        {
            // Exports only after a comparison has completed; the flag is cleared before writing,
            // so a second export needs another comparison. dtExportResult is passed to HandleExcel
            // with the name "diff".
            if (CompareFinishFlag)
            {
                CompareFinishFlag = false;
                HandleExcel.DataTableToExcel(dtExportResult, "diff");
            }
            else
            {
                MessageBox.Show(MultiLanguage.GetText("INF_CompareBeforeExporting", " 请先对比操作，再进行导出操作"));
            }
        }

        //导入excel时的委托事件
        private void ImportExcelClick()
        {
            // Acts only when a caller has set ImportExcelFlag. The flag is cleared when the dialog
            // is cancelled or the import finishes, and stays set when HandleExcel.ImportExcel
            // returns null.
            if (ImportExcelFlag)
            {
                OpenFileDialog dialog = new OpenFileDialog();                        //实例化open。。 类
                // Starts browsing in the current project's folder, built from the project path and
                // name.
                dialog.InitialDirectory = Form_GuidePage3.projectsPath + "\\" +
                                          Form_GuidePage3.projectsName;
                dialog.Title = "选择打开文件";
                dialog.Filter = "工作薄(*.xlsx)|*.xlsx";                           //设置文件类型
                dialog.FilterIndex = 1;                                            //设置默认文件类型显示顺序
                dialog.Multiselect = false;                                        //是否可以多选

                if (dialog.ShowDialog() == DialogResult.OK)                         //判断返回button
                {

                    importfilename = dialog.FileName;                                //dialog类。ＦｉｌｅＮａｍｅｓ
                    DataSet ds = new DataSet();
                    ds = HandleExcel.ImportExcel(importfilename);          //导入表格操作
                    if (ds != null)
                    {
                        //tab-0的表格
                        dataGridView1.DataSource = ds.Tables[0];
                        DataTable dt = new DataTable();
                        dt = ds.Tables[0];
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Column 1 holds the group number text; rows with a blank cell there
                            // are skipped.
                            object value = dt.Rows[i][(int)ColumnsNameSource.ITEM_NAME];//记录平台四位地址
                            if (value == null || value.ToString().Trim() == "") continue;

                            ushort addr = Cparameter.GetAddress(value.ToString());
                            // An unknown group number ends the whole import at this row, so later
                            // rows, the label event, the success message and the flag reset are
                            // all skipped.
                            if (Cparameter.getGroupInfo(addr) == null) return;
                            Cparameter.ParameterItem itemInfo = GroupInfo.groupParametersMap[addr];

                            //按组号进行配对，因为分组的总表和单个组的预设值字符串统一存储在同一个函数中，所以将读取到的预设值写入单个组内的预设值就可以了
                            object value3 = dt.Rows[i][4];//记录预设值
                            // The preset text is stored as it appears in the sheet.
                            itemInfo.PresetStr = value3.ToString();

                            // The sheet's column 3 is converted to the numeric preset according to
                            // the item's type. For U16, dots 6 reads hex ("1A" gives 26) and dots
                            // 7 reads binary ("101" gives 5); other U16 values and the I16, U32
                            // and I32 types are read as decimal. A cell that doesn't parse throws
                            // out of the handler.
                            object value4 = dt.Rows[i][3];//记录当前值
                            Cparameter.U_PRESET tempPreset = new Cparameter.U_PRESET();
                            tempPreset.u16_preset = new ushort[2];
                            tempPreset.i16_preset = new short[2];
                            tempPreset.u32_preset = 0;
                            tempPreset.i32_preset = 0;
                            if (itemInfo.Symbol == "U16") //符号 
                            {
                                if (itemInfo.Attribution.s_attr.dots == 6)
                                {
                                    tempPreset.u16_preset[0] = Convert.ToUInt16(value4.ToString(), 16);
                                }
                                else if (itemInfo.Attribution.s_attr.dots == 7)
                                {
                                    tempPreset.u16_preset[0] = Convert.ToUInt16(value4.ToString(), 2);
                                }
                                else
                                {
                                    tempPreset.u16_preset[0] = Convert.ToUInt16(value4);
                                }

                                // Reinterprets the same 16 bits as signed, so 65535 becomes -1.
                                tempPreset.i16_preset[0] = (short)tempPreset.u16_preset[0];
                            }
                            else if (itemInfo.Symbol == "I16")
                            {
                                tempPreset.i16_preset[0] = Convert.ToInt16(value4);
                            }
                            else if (itemInfo.Symbol == "U32")
                            {
                                tempPreset.u32_preset = Convert.ToUInt32(value4);
                            }
                            else if (itemInfo.Symbol == "I32")
                            {
                                tempPreset.i32_preset = Convert.ToInt32(value4);
                            }

                            // Each row stores its preset, enters the preset list and triggers a
                            // full reload before the next row is read.
                            itemInfo.Preset = tempPreset;
                            Cparameter.addPresetListItem(addr, itemInfo);
                            ReloadCommonTable(true);
                        }

                        ShowPrameterGroupLabelEvent(1);

                        MessageBox.Show(MultiLanguage.GetText("INF_ImportSuccessful", " 导入成功！"));
                        ImportExcelFlag = false;
                    }
                }
                else
                {
                    ImportExcelFlag = false;
                }
            }
        }

        /// <summary>
        /// Returns false for an empty string and true only when every character is 0 or 1; a null
        /// argument reaches Regex.IsMatch, which throws.
        /// </summary>
        public static bool IsBinary(string str)
        {
            if (str == "")
            {
                return false;
            }
            else
            {
                return Regex.IsMatch(str, "^[0-1]+$");
            }
        }

        //excel的比较功能
        private void CompareClick()
        {

            // Builds tb from every table except those named table19 and table20. Within each row,
            // both values are normalised when the 初值 column is reached, so 当前值 must come earlier
            // in column order. "0X" text is read as hex ("0X001A" gives "26") and "0B" text as
            // binary. Any other text with a leading zero, more than one character and no dot is
            // also read as binary ("0010" gives "2"); a digit other than 0 or 1 there makes
            // Convert throw.
            if (dataSet.Tables[2] != null)
            {
                // Each run starts from an empty copy of table 2's columns, so earlier results are
                // dropped.
                tb = dataSet.Tables[2].Clone();
            }
            int tempdata;
            foreach (DataTable t in dataSet.Tables)
            {
                if (t.TableName != "table19" && t.TableName != "table20")
                {
                    foreach (DataRow r in t.Rows)
                    {
                        foreach (DataColumn c in t.Columns)
                        {

                            if (c.ColumnName == "操作模式")
                            {
                                OperateMdoe = r[c].ToString();
                            }

                            if (c.ColumnName == "当前值")
                            {
                                CurrentValue = r[c].ToString();
                            }

                            if (c.ColumnName == "初值")
                            {
                                DefaultValue = r[c].ToString();
                                if (DefaultValue.Contains("0X"))
                                {
                                    DefaultValue = DefaultValue.Replace("0X", "");
                                    tempdata = Convert.ToInt32(DefaultValue, 16);
                                    DefaultValue = tempdata.ToString();
                                }
                                if (CurrentValue.Contains("0X"))
                                {
                                    CurrentValue = CurrentValue.Replace("0X", "");
                                    tempdata = Convert.ToInt32(CurrentValue, 16);
                                    CurrentValue = tempdata.ToString();
                                }
                                if (DefaultValue.Contains("0B"))
                                {
                                    DefaultValue = DefaultValue.Replace("0B", "");
                                    UInt16 tempdata1 = Convert.ToUInt16(DefaultValue, 2);
                                    DefaultValue = tempdata1.ToString();
                                }
                                if (CurrentValue.Contains("0B"))
                                {
                                    CurrentValue = CurrentValue.Replace("0B", "");
                                    UInt16 tempdata1 = Convert.ToUInt16(CurrentValue, 2);
                                    CurrentValue = tempdata1.ToString();
                                }
                                if (DefaultValue.StartsWith("0") && DefaultValue.Length > 1 && !DefaultValue.Contains("."))
                                {
                                    tempdata = Convert.ToInt32(DefaultValue, 2);
                                    DefaultValue = tempdata.ToString();
                                }
                                if (CurrentValue.StartsWith("0") && CurrentValue.Length > 1 && !CurrentValue.Contains("."))
                                {
                                    tempdata = Convert.ToInt32(CurrentValue, 2);
                                    CurrentValue = tempdata.ToString();
                                }

                            }
                        }

                        // A row counts as different when the normalised strings differ and its
                        // 操作模式 is not "2".
                        if (Convert.ToString(DefaultValue) != Convert.ToString(CurrentValue) && OperateMdoe != "2")
                        {
                            tb.ImportRow(r);

                        }
                    }
                }

            }
            string[] arr1 = { "组号", "功能名", "当前值" };
            // 使用选择中的列标题创建一个新的表格，用于导出
            dtExportResult = new DataView(tb).ToTable(false, arr1);
            dtExportResult.Columns.Add(MultiLanguage.GetText("INF_KeyInformation", " 关键信息"));
            // After this move and the Preset move below, the order is key information, 组号, 功能名,
            // Preset, 当前值, so index 3 is the Preset column.
            dtExportResult.Columns[MultiLanguage.GetText("INF_KeyInformation", " 关键信息")].SetOrdinal(0);
            dtExportResult.Columns.Add("Preset");
            dtExportResult.Columns["Preset"].SetOrdinal(3);

            // Group numbers in tb order; FindIndex returns the first match, so rows that share a
            // group number all write into the first of them.
            List<string> itemNameListForCompare = tb.AsEnumerable().Select(x => x[0].ToString()).ToList();
            foreach (var addr in itemNameListForCompare)
            {
                int index = itemNameListForCompare.FindIndex(a => a.Equals(addr));
                ushort tempaddr = Cparameter.GetAddress(addr);
                GroupInfo item;
                item = Cparameter.getGroupInfo(tempaddr);
                Cparameter.ParameterItem parameterItem = GroupInfo.groupParametersMap[tempaddr];
                Cparameter.U_ATTR attri = parameterItem.Attribution;
                Cparameter.U_VALUE value = parameterItem.Value;
                Object curvalue;
                // Formats the live value from the parameter map. Dots 5 yields a 32-bit value,
                // signed or unsigned. Dots 6 gives four hex digits (26 becomes "001A") and dots 7
                // gives binary padded to eight digits (5 becomes "00000101"). Anything else yields
                // a 16-bit value chosen by the sign flag.
                var sign = Convert.ToBoolean(attri.s_attr.sign);
                if (attri.s_attr.dots == 5)
                {
                    if (sign)
                    {
                        curvalue = value.i32_value;
                    }
                    else
                    {
                        curvalue = value.u32_value;
                    }
                }
                else if (attri.s_attr.dots == 6)
                {
                    curvalue = value.u16_value[0].ToString("X4").ToUpper();
                }
                else if (attri.s_attr.dots == 7)
                {
                    curvalue = Convert.ToString(value.u16_value[0], 2).PadLeft(8, '0');
                }
                else
                {
                    if (sign)
                    {
                        curvalue = value.i16_value[0];
                    }
                    else
                    {
                        curvalue = value.u16_value[0];
                    }
                }

                // The formatted live value goes into the Preset column of the matching export row.
                dtExportResult.Rows[index][3] = curvalue;
            }

            //提取产品信息，合成字符串给导出
            DeviceItem deviceItem = new DeviceItem();
            // getVersion can return null, and the rows below handle that case.
            DeviceItem.Version version = deviceItem.getVersion();
            // The header text goes into column 0 of the first eight result rows, beside the first
            // eight differences; with fewer differences, rows are added for it. Rows 3 to 5 stay
            // empty when no version is available.
            while (dtExportResult.Rows.Count < 8) dtExportResult.Rows.Add(dtExportResult.NewRow());
            dtExportResult.Rows[0][0] = MultiLanguage.GetText("INF_CorporateName", " 示例科技公司");
            dtExportResult.Rows[1][0] = MultiLanguage.GetText("INF_ListOfNonDefaultParameters", " 非默认值参数列表");
            dtExportResult.Rows[2][0] = MultiLanguage.GetText("INF_ProductsInformation", " 产品信息:") + DeviceItem.getDeviceTypeStr();
            if (version != null)
            {
                dtExportResult.Rows[3][0] = MultiLanguage.GetText("INF_AppVer", " 应用层版本号: ") + version.appVer.ToString();
                dtExportResult.Rows[4][0] = MultiLanguage.GetText("INF_DriveVer", " 驱动层版本号: ") + version.driveVer.ToString();
                dtExportResult.Rows[5][0] = MultiLanguage.GetText("INF_Nonstandard", " 非标版本号：") + version.nonstandard.ToString();
            }
            // Records how many differing rows the comparison found.
            dtExportResult.Rows[6][0] = MultiLanguage.GetText("INF_NumberOfComparisonItems", "对比项个数：") + tb.Rows.Count.ToString();
            // The export date is written as year.month.day separated by dots.
            dtExportResult.Rows[7][0] = MultiLanguage.GetText("INF_ExportTime", "导出时间：") + DateTime.Now.ToString("yyyy.MM.dd");

            // Set only after the whole table is built, so an exception earlier leaves exporting
            // refused.
            CompareFinishFlag = true;
        }

        //dataGridView区域的右键菜单
        //添加数据监视
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The whole handler sits in a try whose catch is empty. A header click has row -1, so
            // Rows[-1] throws and SetPresentAddrStr keeps its old value. A right click selects the
            // row if needed, makes it current when it is the only selection, and opens the menu at
            // the cursor. A left click in a normal group raises the description event.
            try
            {
                SetPresentAddrStr = (string)dataGridView1.Rows[e.RowIndex].Cells["groupNumber"].Value;

                if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                {
                    if (!dataGridView1.Rows[e.RowIndex].Selected)
                    {
                        dataGridView1.ClearSelection();
                        dataGridView1.Rows[e.RowIndex].Selected = true;
                    }

                    if (dataGridView1.SelectedRows.Count == 1)
                    {
                        dataGridView1.CurrentCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }

                if (e.Button == MouseButtons.Left && (currentgroup != -1))
                {
                    // The description is read from the bound DataTable by the grid's row index.
                    ShowPrameterDescriptionAreaEvent(dataSet.Tables[currentgroup].Rows[e.RowIndex]["参数使用说明"].ToString());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same path as the editor's clear-line event: clears the preset of the row in
        /// SetPresentAddrStr.
        /// </summary>
        private void delCurrentSettingValue_Click(object sender, EventArgs e)
        {
            ToClearLine();
        }

        //单击针对具体的单元格
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Remembers the clicked row in temprowindex. On the servo device, while the group at
            // Form_ParaEditor.AFIndex is shown, rows 10 and 11 raise the group label event with
            // PDIndex + 1 or PFIndex + 1.
            try
            {
                if (e.RowIndex >= 0) //表头为-1;数据区域列号 >=0
                {
                    temprowindex = e.RowIndex;
                    DataGridViewRow r = dataGridView1.Rows[e.RowIndex];
                    if ((Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统")) && currentgroup == Form_ParaEditor.AFIndex)
                    {
                        if (e.RowIndex == 10)
                        {
                            ShowPrameterGroupLabelEvent(Form_ParaEditor.PDIndex + 1);
                        }
                        if (e.RowIndex == 11)
                        {
                            ShowPrameterGroupLabelEvent(Form_ParaEditor.PFIndex + 1);
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show(MultiLanguage.GetText("INF_ClickOnTheCorrectCell", " 请点击正确单元格"));
            }
        }

        /// <summary>
        /// Same path as the editor's clear-all event.
        /// </summary>
        private void delAllSettingsValue_Click(object sender, EventArgs e)
        {
            ToClearAll();
        }

        //单元格解析事件（验证用户输入的数据）
        private void dataGridView1_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Only edits in the Preset column are checked. The row's group number is stored first,
            // so SetGroupParameterItemMap can act on that address, and the outcome is kept for
            // CellEndEdit, which blanks the cell when it is false. ParsingApplied is not set, so
            // the grid still does its own conversion.
            if (((DataGridView)sender).Columns[e.ColumnIndex].Name == "Preset")
            {
                SetPresentAddrStr = (string)dataGridView1.Rows[e.RowIndex].Cells["groupNumber"].Value;
                checkPresetResult = GroupInfo.SetGroupParameterItemMap(e.Value);
            }
        }

        // Tab0_找到指定参数条目并选中
        public void Find(string str)
        {
            // Binds the table at Form_ParaEditor.k and selects the row that FindData reports for
            // the search text.
            string tableName = Cparameter.getGroupInfo(Cparameter.GetAddress(str)).tableName;

            dataGridView1.DataSource = GroupInfo.dataSetResult.Tables[Form_ParaEditor.k];
            dataGridView1.ClearSelection();
            dataGridView1.CurrentCell = null;
            int r = FindData(GroupInfo.dataSetResult.Tables[Form_ParaEditor.k], str.ToString());
            // FindData returns -1 when nothing matches, and this check leaves the selection empty
            // in that case.
            if (r >= 0 && r < dataGridView1.Rows.Count)
            {
                dataGridView1.Rows[r].Selected = true;
            }
        }

        //find功能/定位对应参数
        public int FindData(DataTable dtTable, string strValue)
        {
            // Compares the search string with every cell's trimmed text. rowIndex is overwritten
            // on each match, so the result is the last row containing any equal cell, or -1 when
            // none does; for example, a match in row 2 and another in row 7 gives 7.
            int rowIndex = -1;
            bool flag = true;
            int RowNum = dtTable.Rows.Count;
            for (int i = 0; i < RowNum; i++)
            {
                for (int j = 0; j < dtTable.Columns.Count; j++)
                {
                    var drValue = dtTable.Rows[i][j].ToString().Trim();
                    if (strValue.Equals(drValue))
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                        continue;
                    }
                    if (flag)
                    {
                        rowIndex = i;
                    }
                }
            }
            return rowIndex;
        }

        private void writeCurrentSettingValue_Click(object sender, EventArgs e)
        {
            // ComDisconnectMsg returning true means the write cannot proceed, so the handler
            // stops.
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // A write needs a row to have been touched and a preset for its address in the preset
            // list.
            if (SetPresentAddrStr == null || !Cparameter.getPresetList().ContainsKey(Cparameter.GetAddress(SetPresentAddrStr)))
            {
                MessageBox.Show(MultiLanguage.GetText("INF_ThePresetValueIsEmpty", "预设值为空!"));
                return;
            }

            currentLineAddr = Cparameter.GetAddress(SetPresentAddrStr);
            // The write runs on a background thread so the UI stays responsive, and IsBackground
            // keeps the thread from holding the process open on exit.
            Thread writeSingleItemThread = new Thread(() => Cscheduler.onWriteSingleItem(currentLineAddr));
            writeSingleItemThread.IsBackground = true;
            writeSingleItemThread.Start();
        }

        private void writeAllSettingsValue_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }

            // The writer and the progress-bar threads start together with no ordering between
            // them.
            Thread writeAllItemsThread = new Thread(() => Cscheduler.onWriteAllItems());
            writeAllItemsThread.IsBackground = true;
            writeAllItemsThread.Start();

            Thread progressBarshowThread = new Thread(() => Form_ParaEditor.progressBarShow());
            progressBarshowThread.IsBackground = true;
            progressBarshowThread.Start();
        }

        private void updateComparisonValue_Click(object sender, EventArgs e)
        {
            // Recomputes tb, dtExportResult and CompareFinishFlag; the grid's binding is not
            // changed here.
            CompareClick();
        }

        private void delCustomParameters_Click(object sender, EventArgs e)
        {
            // Copies group number, name, current value and unit (grid cells 0, 1, 2 and 8) of the
            // current row; each click adds a row, so repeats add duplicates. The designer starts
            // this menu item disabled.
            DataGridViewRow gridrs = dataGridView1.CurrentRow;
            DataRow rs = CustomMonitorDataExcel.NewRow();
            rs[0] = gridrs.Cells[0].Value.ToString();
            rs[1] = gridrs.Cells[1].Value.ToString();
            rs[2] = gridrs.Cells[2].Value.ToString();
            rs[3] = gridrs.Cells[8].Value.ToString();
            CustomMonitorDataExcel.Rows.Add(rs);
        }

        private void addScopeItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow r = dataGridView1.CurrentRow;
            // Appends a "1@" plus group-number line to ChanleConfig.txt in the working directory,
            // once per click; the designer starts this menu item disabled.
            var channelStr = "1@" + r.Cells[0].Value.ToString();
            File.AppendAllText("ChanleConfig.txt", channelStr + Environment.NewLine);
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // a double click on a column header has no row
            if (e.RowIndex < 0)
            {
                return;
            }
            // Cell 9 is the Attribute column and decides whether the row may be edited. On the
            // servo device "▲" locks the row; any other mark unlocks it and blanks the Preset
            // cell.
            DataGridView dg = (DataGridView)sender;
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                if ("▲".Equals(dg.Rows[e.RowIndex].Cells[9].Value))
                {
                    dg.Rows[e.RowIndex].ReadOnly = true;
                }
                else
                {
                    dg.Rows[e.RowIndex].ReadOnly = false;
                    dg.Rows[e.RowIndex].Cells[3].Value = "";
                }
            }
            else if ((Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器")) || (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器")))
            {
                // On either inverter type "×" locks the row, and "○" locks it while
                // COscDataStructure.runState is true. Any other case blanks the Preset cell,
                // unlocks the row, and drops the stored preset for that address.
                if ("×".Equals(dg.Rows[e.RowIndex].Cells[9].Value))
                {
                    dg.Rows[e.RowIndex].ReadOnly = true;
                }
                else if ("○".Equals(dg.Rows[e.RowIndex].Cells[9].Value) && COscDataStructure.runState == true)
                {
                    dg.Rows[e.RowIndex].ReadOnly = true;
                }
                else
                {
                    SetPresentAddrStr = (string)dataGridView1.Rows[e.RowIndex].Cells["groupNumber"].Value;

                    currentLineAddr = Cparameter.GetAddress(SetPresentAddrStr);
                    Cparameter.ParameterItem parameterItem = GroupInfo.groupParametersMap[currentLineAddr];

                    dg.Rows[e.RowIndex].Cells[3].Value = "";
                    dg.Rows[e.RowIndex].ReadOnly = false;
                    if (dg.Rows[e.RowIndex].Cells[3].Value == "")
                    {
                        parameterItem.PresetStr = "";
                        Cparameter.removePresetListItem(currentLineAddr);
                    }
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter while editing commits the cell through EndEdit; returning true consumes the
            // key, so the grid doesn't also move to the next row.
            if (keyData == Keys.Return && dataGridView1.IsCurrentCellInEditMode)
            {
                // 如果按下回车键并且当前单元格处于编辑状态，结束编辑
                dataGridView1.EndEdit();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after CellParsing has set checkPresetResult; a rejected preset is blanked here.
            if (!checkPresetResult)
            {
                Console.WriteLine("1111", dataGridView1.Rows[e.RowIndex].Cells["Preset"].Value);
                dataGridView1.Rows[e.RowIndex].Cells["Preset"].Value = "";
            }
        }

        //单个考验属性默认值的功能
        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            //如果当前值≠默认值，那么刷新后，就显示黄色警示用户
            try
            {
                //刷新后第一行默认不被选中
                dataGridView1.Rows[0].Selected = false;
                // Fires after every DataSource change. An empty table makes Rows[0] throw, and the
                // catch only logs. Otherwise each current value whose text differs from its
                // default is painted gold, and rows where either cell is null are skipped.
                for (int i = dataGridView1.Rows.Count - 1; i >= 0; i--)
                {
                    DataGridViewCell cCurrentCell = dataGridView1.Rows[i].Cells["Current"];
                    DataGridViewCell cDefault = dataGridView1.Rows[i].Cells["Default"];
                    if ((cCurrentCell.Value != null) && cDefault.Value != null
                                                     && string.Compare(cCurrentCell.Value.ToString(), cDefault.Value.ToString()) != 0)
                    {
                        dataGridView1.Rows[i].Cells["Current"].Style.BackColor = Color.Gold;
                    }
                }
            }
            catch
            {
                Console.WriteLine("从dataGridView中获取数据失败");
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Cursor is reset on every cell entry and exit.
            dataGridView1.Cursor = Cursors.Default;
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView1.Cursor = Cursors.Default;
        }
    }
}
