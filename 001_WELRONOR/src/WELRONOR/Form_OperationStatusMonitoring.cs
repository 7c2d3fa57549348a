/*
 * Shows the drive's monitor parameters, DI and DO lamps and three trend charts in a docked window.
 * Three background threads, each gated by a static the main window sets, convert the monitor
 * group's current values every 200 ms. They write the values into the grid and lamps through
 * BeginInvoke and put the charted signals into SaveSQLiteDB.elecParams. The logger raises one
 * event per chart on the window's context, and Plot redraws that chart from its last 200 rows.
 * Closing the window stops the threads and the logger.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace WELRONOR
{
    /// <summary>
    /// 运行状态监视: the monitor group's values (read by the main window's status poll), the DI and DO
    /// states, logged every 200 ms by SaveSQLiteDB into the session's database, and three charts of
    /// the signals chosen for them.
    /// </summary>
    public class Form_OperationStatusMonitoring : DockContent
    {
        /// <summary>Set by the main window while this is the active document; they gate the three workers.</summary>
        public static bool d0DataWorkThreadRunning;
        public static bool inDataWorkThreadRunning;
        public static bool outDataWorkThreadRunning;
        /// <summary>The signals charted: a monitor parameter, DI1-DI8, DO1-DO5 (-1 = none).</summary>
        public static int i_D0index = -1;
        public static int i_DIindex = -1;
        public static int i_DOutindex = -1;

        private const int DiCount = 8;
        private const int DoCount = 5;
        private readonly DataGridView gridMonitor = new DataGridView { Name = "gridMonitor", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label[] diLamps = new Label[DiCount];
        private readonly Label[] doLamps = new Label[DoCount];
        private readonly Chart[] charts = new Chart[3];
        private readonly ComboBox comboBoxD0 = new ComboBox { Name = "comboBoxD0", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxDI = new ComboBox { Name = "comboBoxDI", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxDO = new ComboBox { Name = "comboBoxDO", DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// The monitor group's items are fixed at construction; grid row i shows item i, and
        /// i_D0index indexes this array.
        /// </summary>
        private readonly Cparameter.ParameterItem[] monitor;
        private SaveSQLiteDB logger;
        /// <summary>
        /// Volatile because the workers read it while the window thread clears it on close; each
        /// worker loop then ends within about 200 ms.
        /// </summary>
        private volatile bool open = true;

        /// <summary>A line chart of one logged column over time.</summary>
        private class Chart : Panel
        {
            public double[] Values = new double[0];
            public Chart()
            {
                DoubleBuffered = true;
                BackColor = Color.Black;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (Values.Length < 2)
                {
                    return;
                }
                // A flat series has a span of 0, which is taken as 1, so it is drawn along the
                // bottom instead of dividing by zero.
                double min = Values.Min(), max = Values.Max();
                double span = max - min == 0 ? 1 : max - min;
                // The points spread evenly across the width, with a 4-pixel margin above and
                // below. Values 0, 5 and 10 in a 201 by 100 panel give x of 0, 100, 200 and y of
                // 96, 50, 4.
                var points = Values.Select((v, i) => new PointF(i * (Width - 1f) / (Values.Length - 1), (float)(Height - 4 - (v - min) / span * (Height - 8)))).ToArray();
                e.Graphics.DrawLines(Pens.Lime, points);
                e.Graphics.DrawString(Values.Last().ToString(), Font, Brushes.White, 2, 2);
            }
        }

        public Form_OperationStatusMonitoring()
        {
            Text = MultiLanguage.GetText("INF_OperationStatusMonitoring", "运行状态监视");
            ClientSize = new Size(1000, 640);
            monitor = ScopeView.GroupItems(CGLOBAL_Constants.GeneralMonitoringParameterHexFirstAddress);
            gridMonitor.Columns.Add("name", "组号");
            gridMonitor.Columns.Add("function", "功能名");
            gridMonitor.Columns.Add("value", "当前值");
            gridMonitor.Columns.Add("unit", "单位");
            foreach (var item in monitor)
            {
                gridMonitor.Rows.Add(item.ItemName, item.FuncName, "", item.Units);
            }

            var lamps = new FlowLayoutPanel { Name = "panelLamps", Dock = DockStyle.Top, Height = 36 };
            for (int i = 0; i < DiCount; i++)
            {
                lamps.Controls.Add(diLamps[i] = Lamp("DI" + (i + 1)));
            }
            for (int i = 0; i < DoCount; i++)
            {
                lamps.Controls.Add(doLamps[i] = Lamp("DO" + (i + 1)));
            }

            comboBoxD0.Items.Add("-");
            comboBoxD0.Items.AddRange(monitor.Select(p => (object)(p.ItemName + " " + p.FuncName)).ToArray());
            comboBoxDI.Items.Add("-");
            comboBoxDI.Items.AddRange(Enumerable.Range(1, DiCount).Select(i => (object)("DI" + i)).ToArray());
            comboBoxDO.Items.Add("-");
            comboBoxDO.Items.AddRange(Enumerable.Range(1, DoCount).Select(i => (object)("DO" + i)).ToArray());
            // The "-" item at index 0 becomes -1, meaning no signal; item 3 of comboBoxDI gives 2,
            // which is DI3.
            comboBoxD0.SelectedIndexChanged += (s, e) => i_D0index = comboBoxD0.SelectedIndex - 1;
            comboBoxDI.SelectedIndexChanged += (s, e) => i_DIindex = comboBoxDI.SelectedIndex - 1;
            comboBoxDO.SelectedIndexChanged += (s, e) => i_DOutindex = comboBoxDO.SelectedIndex - 1;
            var chartsPanel = new TableLayoutPanel { Name = "panelCharts", Dock = DockStyle.Bottom, Height = 300, ColumnCount = 3, RowCount = 2 };
            ComboBox[] selectors = { comboBoxD0, comboBoxDI, comboBoxDO };
            for (int i = 0; i < 3; i++)
            {
                chartsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
                // Selecting index 0 raises the handler, so each new window resets the shared
                // choices to -1.
                selectors[i].SelectedIndex = 0;
                selectors[i].Dock = DockStyle.Fill;
                charts[i] = new Chart { Name = "chart" + (i + 1), Dock = DockStyle.Fill };
                chartsPanel.Controls.Add(selectors[i], i, 0);
                chartsPanel.Controls.Add(charts[i], i, 1);
            }
            chartsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            chartsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            // Added first, the filled grid is docked last and takes the space left by the lamps at
            // the top and the charts at the bottom.
            Controls.Add(gridMonitor);
            Controls.Add(lamps);
            Controls.Add(chartsPanel);
        }

        private static Label Lamp(string text)
        {
            return new Label { Name = "lamp" + text, Text = text, Width = 48, Height = 28, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Gray, Margin = new Padding(4) };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The context is captured on the window thread, so the logger's chart events arrive on
            // this thread and Plot can touch the charts.
            logger = new SaveSQLiteDB { _syncContext = SynchronizationContext.Current };
            logger.SetChartEvent1 += values => Plot(0, values);
            logger.SetChartEvent2 += values => Plot(1, values);
            logger.SetChartEvent3 += values => Plot(2, values);
            logger.start();
            Worker(() => d0DataWorkThreadRunning, ShowMonitor);
            // firstColumn places the bits: DI starts at column 1 and DO at 1 + 8 = 9, so DO3 is
            // logged into column 11.
            Worker(() => inDataWorkThreadRunning, () => ShowStates(diLamps, "DI", 1));
            Worker(() => outDataWorkThreadRunning, () => ShowStates(doLamps, "DO", 1 + DiCount));
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
        }

        /// <summary>A worker that runs its job every 200 ms while its gate is open and the window is.</summary>
        private void Worker(Func<bool> gate, Action job)
        {
            new Thread(() =>
            {
                while (open)
                {
                    // A closed gate skips the job, but the thread keeps polling until the window
                    // closes.
                    if (gate())
                    {
                        job();
                    }
                    Thread.Sleep(200);
                }
            }) { IsBackground = true }.Start();
        }

        private void OnUi(Action action)
        {
            try
            {
                // Updates are skipped before the handle exists and after close. A handle destroyed
                // between the check and BeginInvoke throws InvalidOperationException, and that
                // update is dropped.
                if (open && IsHandleCreated)
                {
                    BeginInvoke(action);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>The monitor values, and the charted one into the log.</summary>
        private void ShowMonitor()
        {
            // The conversion runs on the worker thread; only the grid update is marshalled.
            double[] values = monitor.Select(Value).ToArray();
            // An index of -1, or one past the end of the group, leaves the logged column
            // unchanged.
            if (i_D0index >= 0 && i_D0index < values.Length)
            {
                SaveSQLiteDB.elecParams[0] = values[i_D0index];
            }
            OnUi(() =>
            {
                for (int i = 0; i < values.Length && i < gridMonitor.Rows.Count; i++)
                {
                    gridMonitor.Rows[i].Cells["value"].Value = values[i];
                }
            });
        }

        /// <summary>The bits of the monitor group's DI (or DO) state word: lamps, and the log's columns.</summary>
        private void ShowStates(Label[] lamps, string kind, int firstColumn)
        {
            // The state word is the first monitor item whose function name starts with "DI" or
            // "DO". With none, bits is 0, every lamp is gray and every logged bit is 0.
            Cparameter.ParameterItem word = monitor.FirstOrDefault(p => p.FuncName != null && p.FuncName.StartsWith(kind));
            int bits = word == null ? 0 : (int)Value(word);
            for (int i = 0; i < lamps.Length; i++)
            {
                // Bit i is signal i + 1: a word of 5 (binary 101) lights DI1 and DI3.
                SaveSQLiteDB.elecParams[firstColumn + i] = (bits >> i) & 1;
            }
            OnUi(() =>
            {
                for (int i = 0; i < lamps.Length; i++)
                {
                    lamps[i].BackColor = ((bits >> i) & 1) == 1 ? Color.LimeGreen : Color.Gray;
                }
            });
        }

        /// <summary>The parameter's value as shown: signed or not, divided by 10^decimals.</summary>
        private static double Value(Cparameter.ParameterItem item)
        {
            if (item.Value.u16_value == null)
            {
                // An item that has not been read yet shows 0.
                return 0;
            }
            // A sign attribute of 1 uses the signed value: with an Accuracy of 10, a signed -10
            // gives -1, and an unsigned 1234 with an Accuracy of 100 gives 12.34.
            double raw = item.Attribution.s_attr.sign == 1 ? item.Value.i16_value[0] : item.Value.u16_value[0];
            return raw / ScopeView.Accuracy(item);
        }

        /// <summary>Draws the last 200 logged values of the chart's column (raised on the UI context).</summary>
        private void Plot(int chart, object values)
        {
            DataTable table = ((DataSet)values).Tables[0];
            // Column 1 of the first table is plotted. With 350 rows the first 150 are skipped;
            // with fewer than 200 rows none are.
            charts[chart].Values = table.Rows.Cast<DataRow>().Skip(Math.Max(0, table.Rows.Count - 200)).Select(r => Convert.ToDouble(r[1])).ToArray();
            charts[chart].Invalidate();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // open is cleared first, so the workers stop and OnUi posts nothing more before the
            // logger is stopped.
            open = false;
            if (logger != null)
            {
                logger.stop();
            }
            base.OnFormClosed(e);
        }
    }
}
