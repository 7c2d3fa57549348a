/*
 * Opens the monitor, alarm record and IO pages from a connected main window. It checks them
 * against StandInDrive values and the SQLite files the pages write. Open connects and opens a
 * document by caption. Query reads a database file into a DataTable through its own connection.
 * Registers are set on the drive before connecting so that the first reads see them. They are then
 * changed mid-test to check that new values are shown, stored and read back.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELRONOR.Tests
{
    /// <summary>运行状态监视, 警报记录 and IO 设定 against the stand-in servo, opened from the menu.</summary>
    public class MonitoringTests
    {
        private static T Open<T>(string caption) where T : Form
        {
            return Ui.Document<T>(Ui.Connected(), caption);
        }

        /// <summary>
        /// Opens and disposes a separate connection on every call, so it can be polled repeatedly
        /// inside WaitFor.
        /// </summary>
        private static DataTable Query(string file, string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + file))
            using (var adapter = new SQLiteDataAdapter(sql, connection))
            {
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void TheMonitorLogsAndChartsTheDrivesDiStates()
        {
            using (var drive = new StandInDrive("servo"))
            {
                // 5 at 0x2005 is binary 101: DI1 and DI3 on and DI2 off. That matches the row 1,
                // 0, 1 and the green DI3 lamp checked below.
                drive.Set(0x2005, 5);
                var monitor = Open<Form_OperationStatusMonitoring>("运行状态监视");
                Ui.Find<ComboBox>(monitor, "comboBoxDI").SelectedIndex = 1;

                Assert.True(Ui.WaitFor(() => Form_OperationStatusMonitoring.inDataWorkThreadRunning, 5000));
                Assert.True(Ui.WaitFor(() => Query(SaveSQLiteDB.SaveEleFilePath, "SELECT DI1, DI2, DI3 FROM 电参数 WHERE DI1 = 1").Rows.Count > 0, 15000));
                DataRow row = Query(SaveSQLiteDB.SaveEleFilePath, "SELECT DI1, DI2, DI3 FROM 电参数 WHERE DI1 = 1").Rows[0];
                Assert.Equal(new long[] { 1, 0, 1 }, row.ItemArray.Select(Convert.ToInt64));
                Assert.Equal("LimeGreen", Ui.Find<Label>(monitor, "lampDI3").BackColor.Name);
                // chart2 is fetched as a Panel and its public Values field read by reflection; a
                // non-empty double[] means the chart received samples.
                Assert.True(Ui.WaitFor(() => Ui.Find<Panel>(monitor, "chart2").GetType().GetField("Values").GetValue(Ui.Find<Panel>(monitor, "chart2")) is double[] v && v.Length > 0, 10000));

                // a database lost while logging is made again, and the logging goes on
                Ui.Find<ComboBox>(monitor, "comboBoxDI").SelectedIndex = 0;
                Ui.WaitFor(() => false, 500);
                System.IO.File.Delete(SaveSQLiteDB.SaveEleFilePath);
                // While the file is being made again, a query can fail on a missing table or a
                // busy file. SQLiteException counts as not yet, and the poll tries again.
                Assert.True(Ui.WaitFor(() => { try { return System.IO.File.Exists(SaveSQLiteDB.SaveEleFilePath) && Query(SaveSQLiteDB.SaveEleFilePath, "SELECT DI1 FROM 电参数 WHERE DI1 = 1").Rows.Count > 0; } catch (SQLiteException) { return false; } }, 10000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void AFaultOnTheDriveIsShownStoredAndFoundInTheHistory()
        {
            using (var drive = new StandInDrive("servo"))
            {
                // 12 at 0x2100 must appear as Er.12, and 0x2104 holds the run time stored with the
                // fault.
                drive.Set(0x2100, 12);
                drive.Set(0x2104, 100);
                // a first run: the servo's database folder is not there yet; and in English
                string folder = System.IO.Path.Combine(Application.StartupPath, "SQLiteDB/SERVO");
                // With the folder removed, the alarm page has to create its database folder
                // itself.
                if (System.IO.Directory.Exists(folder)) System.IO.Directory.Delete(folder, true);
                // Connecting with "EN" makes the caption and fault texts the English ones.
                var record = Ui.Document<Form_AlarmRecord>(Ui.Connected(null, "EN"), "Alarm record");
                var live = Ui.Find<DataGridView>(record, "realTimeDataGridView");
                Assert.True(Ui.WaitFor(() => live.Rows.Count > 0 && Convert.ToString(live.Rows[0].Cells[2].Value) == "Er.12", 10000));
                Assert.Equal("Encoder fault", Convert.ToString(live.Rows[0].Cells[3].Value));

                string db = System.IO.Path.Combine(Application.StartupPath, "SQLiteDB/SERVO/AlarmRecord.db");
                drive.Set(0x2100, 13);
                // a run time the window's opening did not store
                int runTime = new Random().Next(300, 60000);
                drive.Set(0x2104, runTime);
                // runTime is an int, so concatenating it into the SQL yields only digits; the
                // column is compared as text.
                Assert.True(Ui.WaitFor(() => Query(db, "SELECT * FROM AlarmRecordTable WHERE faultCode = 'Er.13' AND runTime = '" + runTime + "'").Rows.Count > 0, 15000));

                // The history search spans one hour either side of now, which contains the row
                // just stored.
                Ui.Find<DateTimePicker>(record, "startDateTimePicker").Value = DateTime.Now.AddHours(-1);
                Ui.Find<DateTimePicker>(record, "endDateTimePicker").Value = DateTime.Now.AddHours(1);
                Ui.Find<Button>(record, "historyFind").PerformClick();
                var history = Ui.Find<DataGridView>(record, "historyDataGridView");
                Assert.Contains(history.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["historyfaultCode"].Value) == "Er.13");
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void TheIoPageReadsTheDrivesSettingsAndWritesAFilterTime()
        {
            using (var drive = new StandInDrive("servo"))
            {
                // 7 preset at 0x0600 must appear in the filter time box once the page's opening
                // read has bound.
                drive.Set(0x0600, 7);
                var io = Open<Form_IOSetting>("IO 设定");
                var filter = Ui.Find<TextBox>(io, "textBoxFilteringTime");
                Assert.True(Ui.WaitFor(() => filter.Text == "7", 10000));

                // Entering 2 and then 25 must raise at least one message. 9 is then written and
                // must reach 0x0600.
                filter.Text = "2";
                filter.Text = "25";
                Assert.NotEmpty(Ui.Messages);
                filter.Text = "9";
                Ui.Find<Button>(io, "button_Write").PerformClick();
                Assert.True(Ui.WaitFor(() => drive.Get(0x0600) == "9", 10000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void AFunctionChosenInTheIoGridIsWrittenAndReadBack()
        {
            using (var drive = new StandInDrive("servo"))
            {
                var io = Open<Form_IOSetting>("IO 设定");
                var di = Ui.Find<DataGridView>(io, "dataGridViewDI");
                // Row 3 is DI-4, whose function column starts as 无功能.
                Assert.True(Ui.WaitFor(() => Convert.ToString(di.Rows[3].Cells[2].Value) == "无功能", 10000));
                // the grid shows the cached group at once; only the opening read's bind fills the filter time
                Assert.True(Ui.WaitFor(() => Ui.Find<TextBox>(io, "textBoxFilteringTime").Text != "", 10000));
                // DI-4's function cell: the first click enters it, the second opens its list
                Ui.Click(di, di.GetCellDisplayRectangle(2, 3, false));
                Ui.Click(di, di.GetCellDisplayRectangle(2, 3, false));
                ((ComboBox)di.EditingControl).SelectedItem = "伺服使能";
                Ui.Find<Button>(io, "button_Write").PerformClick();
                Assert.True(Ui.WaitFor(() => drive.Get(0x0605) == "1", 10000));

                drive.Set(0x0605, 2);
                Ui.Find<Button>(io, "button_Read").PerformClick();
                Assert.True(Ui.WaitFor(() => Convert.ToString(di.Rows[3].Cells[2].Value) == "报警复位", 10000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void InRussianTheIoPageNamesTheDrivesFunctionsInEnglish()
        {
            using (var drive = new StandInDrive("servo"))
            {
                // 2 preset at 0x0602 must show in row 0 as ALM-RST.
                drive.Set(0x0602, 2);
                // The caption is looked up through GetText so it matches the tab text under RU.
                var io = Ui.Document<Form_IOSetting>(Ui.Connected(null, "RU"), MultiLanguage.GetText("INF_IoSetting", "IO 设定"));
                var di = Ui.Find<DataGridView>(io, "dataGridViewDI");
                Assert.True(Ui.WaitFor(() => Convert.ToString(di.Rows[0].Cells[2].Value) == "ALM-RST", 10000));
                // guide page 4's texts for its own label2..label9 stay on that page
                Assert.Equal("DI1", Ui.Find<Label>(io, "label2").Text);
            }
        }
    }
}
