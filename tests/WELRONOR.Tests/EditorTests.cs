using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELRONOR.Tests
{
    /// <summary>The parameter editor against the stand-in servo, opened from the menu as a user does.</summary>
    public class EditorTests
    {
        private static Form_ParaEditor OpenEditor(StandInDrive drive)
        {
            return Ui.Document<Form_ParaEditor>(Ui.Connected(), "参数编辑器");
        }

        private static DataGridView Grid(Form_ParaEditor editor)
        {
            return Ui.Find<DataGridView>(editor, "dataGridView1");
        }

        private static DataGridViewRow Row(Form_ParaEditor editor, string name)
        {
            // First throws when no row has this group number, so a grid that does not show the
            // parameter fails the test here.
            return Grid(editor).Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["groupNumber"].Value == name);
        }

        /// <summary>Types a preset into the row's 预设值 cell and commits it, as the keyboard does.</summary>
        private static void TypePreset(Form_ParaEditor editor, string name, string text)
        {
            DataGridView grid = Grid(editor);
            DataGridViewRow row = Row(editor, name);
            // BeginEdit opens no editor on a read-only cell, so the row is unlocked first.
            row.ReadOnly = false;
            grid.CurrentCell = row.Cells["Preset"];
            // Set to the edited row's name before the edit begins, so it names this row when the
            // edit is committed.
            commonTable.SetPresentAddrStr = name;
            grid.BeginEdit(false);
            grid.EditingControl.Text = text;
            grid.EndEdit();
            // Lets the commit's handlers and any message box run before the asserts read the
            // preset list.
            Application.DoEvents();
        }

        [Fact, Trait("Run", "Alone")]
        public void ReadAllShowsTheDrivesValues()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_ParaEditor editor = OpenEditor(drive);
                drive.Set(0x0005, 123);
                // meanwhile the scheduler is started from another thread, as timers and windows do;
                // the scheduler reports a task it finished twice on its console
                var log = new StringWriter();
                var console = System.Console.Out;
                // Synchronized, because the starter thread and the window thread both write to the
                // console.
                System.Console.SetOut(TextWriter.Synchronized(log));
                bool reading = true;
                // The scheduler is started again every millisecond while the read runs, to check
                // that no task is finished twice.
                var starter = new System.Threading.Thread(() => { while (reading) { Modbus.Cscheduler.StartScheldule(); System.Threading.Thread.Sleep(1); } });
                starter.Start();
                Ui.Find<Button>(editor, "buttonReadAll").PerformClick();
                // The raw 123 is shown as "12.3", because P0-05 is displayed with one decimal
                // place.
                bool shown = Ui.WaitFor(() => (string)Row(editor, "P0-05").Cells["Current"].Value == "12.3", 20000);
                // Pumps for one more second so that a late double finish still reaches the log.
                Ui.WaitFor(() => false, 1000);
                reading = false;
                // Joined before the console is restored, so no scheduler output lands in the
                // restored writer.
                starter.Join();
                System.Console.SetOut(console);
                Assert.True(shown);
                // The cache holds the raw register value 123, not the displayed 12.3.
                Assert.Equal(123, GroupInfo.groupParametersMap[0x0005].Value.u16_value[0]);
                Assert.DoesNotContain("err:remove task", log.ToString());
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void APresetIsCheckedWrittenAndCleared()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_ParaEditor editor = OpenEditor(drive);

                // 2000.1 is rejected with a message and never enters the preset list.
                TypePreset(editor, "P0-05", "2000.1");
                Assert.NotEmpty(Ui.Messages);
                Assert.False(Cparameter.getPresetList().ContainsKey(0x0005));

                TypePreset(editor, "P0-05", "50.5");
                Assert.True(Cparameter.getPresetList().ContainsKey(0x0005));
                Ui.Find<Button>(editor, "buttonWriteAll").PerformClick();
                // 50.5 reaches the drive as 505, scaled by 10 for the one decimal place; a
                // successful write empties the preset list.
                Assert.True(Ui.WaitFor(() => drive.Get(0x0005) == "505" && Cparameter.getPresetList().Count == 0, 20000));
                Assert.True(Ui.WaitFor(() => (string)Row(editor, "P0-05").Cells["Preset"].Value == "", 5000));

                // a new baud rate: its read-back goes unanswered, and the link is reported lost
                // even while the window thread is busy and pumps nothing
                Ui.Find<TextBox>(editor, "textBoxFind").Text = "P7-01";
                Ui.Find<Button>(editor, "buttonFind").PerformClick();
                TypePreset(editor, "P7-01", "1");
                Ui.Find<Button>(editor, "buttonWriteAll").PerformClick();
                var busy = System.Diagnostics.Stopwatch.StartNew();
                while (CGlobal.getCommFlag() && busy.ElapsedMilliseconds < 5000) System.Threading.Thread.Sleep(20);
                Assert.False(CGlobal.getCommFlag());
                // The new baud rate reaches the drive before the link is lost.
                Assert.Equal("1", drive.Get(0x0701));
                Assert.True(Ui.WaitFor(() => (string)Row(editor, "P7-01").Cells["Preset"].Value == "", 5000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void FewDifferencesAreComparedExportedAndImportedBack()
        {
            using (var drive = new StandInDrive("servo"))
            {
                drive.Set(0x0001, 1);
                Form_ParaEditor editor = OpenEditor(drive);

                Ui.Find<Button>(editor, "buttonCompare").PerformClick();
                // The compare has finished by the time the click returns, with no wait.
                Assert.True(commonTable.CompareFinishFlag);
                Ui.DialogFile = Path.Combine(Path.GetTempPath(), "diff_" + Path.GetRandomFileName() + ".xlsx");
                Ui.Find<Button>(editor, "buttonExport").PerformClick();
                DataTable exported = HandleExcel.ImportExcel(Ui.DialogFile).Tables[0];
                // In the exported sheet, column 1 holds the group number and column 3 the drive's
                // value, which was set to 1 above.
                Assert.Contains(exported.Rows.Cast<DataRow>(), r => (string)r[1] == "P0-01" && (string)r[3] == "1");

                // Importing the same file turns each exported difference back into a preset.
                Ui.Find<Button>(editor, "buttonImport").PerformClick();
                Assert.True(Cparameter.getPresetList().ContainsKey(0x0001));
                Assert.Equal(1, GroupInfo.groupParametersMap[0x0001].Preset.u16_preset[0]);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void SearchSelectsTheParameterAndAMissSelectsNothing()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_ParaEditor editor = OpenEditor(drive);
                Ui.Find<TextBox>(editor, "textBoxFind").Text = "P6-12";
                Ui.Find<Button>(editor, "buttonFind").PerformClick();
                DataGridView grid = Grid(editor);
                Assert.Equal("P6-12", grid.SelectedRows.Cast<DataGridViewRow>().Single().Cells["groupNumber"].Value);
                // the hit's group is chosen as in the list: a refill stays on it
                Assert.StartsWith("P6", (string)Ui.Find<ListBox>(editor, "listBoxGroups").SelectedItem);
                Ui.Find<Button>(editor, "buttonReload").PerformClick();
                // Reload refills the grid from the chosen group, so the first row is P6-00 and not
                // the previous hit.
                Assert.Equal("P6-00", grid.Rows[0].Cells["groupNumber"].Value);

                Ui.Messages.Clear();
                Ui.Find<TextBox>(editor, "textBoxFind").Text = "P7-99";
                Ui.Find<Button>(editor, "buttonFind").PerformClick();
                Assert.NotEmpty(Ui.Messages);
                // FindData answers -1 for a miss, and adding 1 turns that into 0.
                Assert.Equal(0, commonTable.commontable.FindData(GroupInfo.dataSetResult.Tables[0], "P7-99") + 1);
            }
        }
    }
}
