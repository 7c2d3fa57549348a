/*
 * Each test connects the program to a drive process on the serial link through the guide, opens
 * the parameter editor, and works the windows of the factory-tool and help menus through
 * ShowSpringframe. The windows are then found in Application.OpenForms, and Ui.Messages records
 * the message boxes they show. The drive's registers are checked with Get and changed with Set,
 * and the editor's list, label and grid are read for the group that an unlock makes visible. Two
 * of the tests run their step while another thread holds the scheduler's private static lock.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WELRONOR.Tests
{
    /// <summary>厂家工具 and 帮助 against the stand-in drive, with the parameter editor active as the menu requires.</summary>
    public class FactoryToolTests
    {
        /// <summary>
        /// Ui.Connected waits for the first full read, and EditorShows depends on this document
        /// being open: its Single throws if there is no Form_ParaEditor, or more than one.
        /// </summary>
        private static Form_Main Editor(string family)
        {
            Form_Main main = Ui.Connected(family);
            Ui.Document<Form_ParaEditor>(main, "参数编辑器");
            return main;
        }

        /// <summary>The editor shows the group: chosen in its list, named in its label, its rows in the grid.</summary>
        private static bool EditorShows(Form_Main main, string group)
        {
            Form_ParaEditor editor = Ui.All(main).OfType<Form_ParaEditor>().Single();
            var list = Ui.Find<ListBox>(editor, "listBoxGroups");
            DataGridView grid = Ui.Find<DataGridView>(editor, "dataGridView1");
            // All four checks must hold at once: the selected list item starts with the group, the
            // label repeats that item exactly, the grid has rows, and the first row's groupNumber
            // cell starts with the group.
            return list.SelectedItem is string item && item.StartsWith(group) && Ui.Find<Label>(editor, "labelGroup").Text == item
                && grid.Rows.Count > 0 && ((string)grid.Rows[0].Cells["groupNumber"].Value).StartsWith(group);
        }

        private static T Password<T>(Form_Main main, string caption, string password) where T : PasswordForm
        {
            main.ShowSpringframe(caption);
            Application.DoEvents();
            // DoEvents lets the window appear first, and the last visible form of type T is taken
            // as the one just opened.
            T window = Application.OpenForms.OfType<T>().Last(f => f.Visible);
            Ui.Find<TextBox>(window, "textBoxPassword").Text = password;
            Ui.Find<Button>(window, "buttonOK").PerformClick();
            Application.DoEvents();
            return window;
        }

        /// <summary>
        /// Runs a step on the window thread while a scheduler pass holds the scheduler's lock, as a
        /// pass does while it waits for the window thread: the step must not wait for that lock.
        /// </summary>
        private static T WhileAPassHoldsTheLock<T>(Func<T> step)
        {
            // The static non-public field "o" is read by reflection and locked from another thread
            // for 3000 ms.
            object o = typeof(Modbus.Cscheduler).GetField("o", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var held = new ManualResetEvent(false);
            var pass = new Thread(() => { lock (o) { held.Set(); Thread.Sleep(3000); } });
            pass.Start();
            // Waiting on held makes sure the lock is already taken before the step runs.
            held.WaitOne();
            var watch = Stopwatch.StartNew();
            T result = step();
            // A step that blocked on the lock would take close to the full 3000 ms, so anything
            // over 2000 ms fails the test.
            Assert.True(watch.ElapsedMilliseconds < 2000, "the window thread waited for the scheduler");
            // Joining releases the lock before the test goes on.
            pass.Join();
            return result;
        }

        [Fact, Trait("Run", "Alone")]
        public void MotorSelfLearningRefusesAWrongPasswordUnlocksPdAndReopens()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Editor("伺服系统");
                // A wrong password must show a message and leave the window open.
                var window = Password<Form_MotorParameterSelflearning>(main, "电机参数自学习", "9");
                Assert.NotEmpty(Ui.Messages);
                Assert.True(window.Visible);
                Ui.Find<TextBox>(window, "textBoxPassword").Text = CGLOBAL_Constants.MOTORPARAMETERPASSWORD;
                Ui.Find<Button>(window, "buttonOK").PerformClick();

                // The right password closes and disposes the window, and a read of register
                // 0x3F0A, a visible group 0x0D00, its read values and the editor showing PD must
                // all follow within 10 s each.
                Assert.True(window.IsDisposed);
                Assert.Equal(DialogResult.OK, Form_MotorParameterSelflearning.MotorParameterDialogresult);
                Assert.True(Ui.WaitFor(() => drive.Get(0x3F0A) == "1" && Cparameter.getGroupsList()[0x0D00].bVisable, 10000));
                Assert.True(Ui.WaitFor(() => GroupInfo.groupParametersMap[0x0D00].Value.u16_value != null, 10000));
                Assert.True(Ui.WaitFor(() => EditorShows(main, "PD"), 10000));

                // Setting the static result back to Cancel must let the same menu open the window
                // again.
                Form_MotorParameterSelflearning.MotorParameterDialogresult = DialogResult.Cancel;
                main.ShowSpringframe("电机参数自学习");
                Assert.Contains(Application.OpenForms.OfType<Form_MotorParameterSelflearning>(), f => f.Visible);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void FactorySettingUnlocksTheInvertersFactoryGroups()
        {
            using (var drive = new StandInDrive("inverter"))
            {
                Form_Main main = Editor("通用变频器");
                // changed after the connect's read: F98 shows what the unlock reads
                drive.Set(0x6200, 77);
                // The first password, 2161, is typed while the lock is held: a message appears,
                // the window stays, and 0x1009 still reads "0".
                var window = WhileAPassHoldsTheLock(() => Password<Form_FactoryParameterSetting>(main, "厂家参数设定", "2161"));
                Assert.NotEmpty(Ui.Messages);
                Assert.True(window.Visible);
                Assert.Equal("0", drive.Get(0x1009));
                // the password is typed again, as a user does, after the window's state read
                Ui.WaitFor(() => false, 2000);
                Ui.Find<TextBox>(window, "textBoxPassword").Text = "2160";
                Ui.Find<Button>(window, "buttonOK").PerformClick();
                Assert.Equal(DialogResult.OK, Form_FactoryParameterSetting.result);
                // With 2160, the drive's 0x1009 must come to read "2160", and the editor must then
                // show F98 with the 77 set after the connect.
                Assert.True(Ui.WaitFor(() => drive.Get(0x1009) == "2160", 10000));
                Assert.True(Ui.WaitFor(() => EditorShows(main, "F98") && GroupInfo.groupParametersMap[0x6200].Value.u16_value[0] == 77, 10000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void TheVersionWindowShowsTheDrivesVersionAndAManualOpens()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Editor("伺服系统");
                // changed after the connect's read: the first opening shows the drive's current value
                drive.Set(0x2205, 4321);
                // The window is opened while the lock is held, and its label must come to show the
                // 4321 written after the connect, beside V105B03.
                WhileAPassHoldsTheLock(() => { main.ShowSpringframe("版本"); return main; });
                var version = Application.OpenForms.OfType<Form_Version>().Single();
                Assert.True(Ui.WaitFor(() => Ui.Find<Label>(version, "labelVersion").Text.Contains("4321"), 10000));
                Assert.Contains("V105B03", Ui.Find<Label>(version, "labelVersion").Text);

                // the manual goes to the desktop's opener: one of the test's own, first on the PATH
                string bin = Path.Combine(Path.GetTempPath(), "opener"), opened = Path.Combine(bin, "opened");
                Directory.CreateDirectory(bin);
                File.Delete(opened);
                // The script writes its first argument into the opened file.
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
                Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
                // Putting bin first on this process's PATH makes processes it starts find this
                // xdg-open before any other.
                Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
                Ui.MenuItem(main, i => i.Text == "EA180").PerformClick();
                Assert.True(Ui.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Trim().EndsWith("/products/EA180系列模拟量脉冲型伺服驱动器技术手册 V111.pdf"), 10000));
            }
        }
    }
}
