/*
 * Drives the main window, reached through the guide, against a StandInDrive and checks toolbar
 * commands, the status strip and the dialogs. Each drive test wraps a StandInDrive in using and
 * connects through Connect or Ui.Connected. It acts through named toolbar and menu items, then
 * polls with Ui.WaitFor until the drive's registers or the window's status text agree.
 * Ui.HoldBoxes keeps the link-lost message box open while its predicate is true, which lets the
 * restart tests decide when that box is answered. The timed message box test and the task queue
 * test need no drive.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyNamespace;
using WELRONOR.Syvenia.Basic;
using Xunit;

namespace WELRONOR.Tests
{
    /// <summary>The main window's toolbar, status and dialogs against the stand-in drive.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Runs the guide from page 4 to the end for the given device family. It requires the comm
        /// flag to be set and returns the newest visible main window.
        /// </summary>
        private static Form_Main Connect(string family = "伺服系统")
        {
            Ui.Finish(Ui.GuideAtPage4(family));
            Assert.True(CGlobal.getCommFlag());
            return Application.OpenForms.OfType<Form_Main>().Last(f => f.Visible);
        }

        private static void Click(Form_Main main, string button)
        {
            // Searches the items of every ToolStrip in the window by Name; First throws if no
            // strip has the button, which fails the test.
            Ui.All(main).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == button).PerformClick();
        }

        private static string StatusText(Form_Main main, string label)
        {
            // Returns the Text of a named status-strip item. The callers compare it with the
            // Chinese status strings, so the Chinese language must be active.
            return Ui.All(main).OfType<StatusStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == label).Text;
        }

        [Fact, Trait("Run", "Alone")]
        public void ATimedMessageBoxClosesItself()
        {
            var form = new Form();
            form.Show();
            // The box is asked to close after 500 ms. The 400 to 5000 ms range allows timer slack,
            // but it fails if the box returns at once or stays open.
            var watch = Stopwatch.StartNew();
            MessageBoxTimeOut.Show("加载完成", "提示", 500);
            Assert.InRange(watch.ElapsedMilliseconds, 400, 5000);
        }

        [Fact]
        public void TheStatusPollIsQueuedBesideAnotherJob()
        {
            // A fresh TaskManager, with no window or drive involved.
            var manager = new Modbus.TaskManager();
            Modbus.Task job = manager.newTask();
            job.m_taskId = Modbus.Constants.MAIN_READ_ALLPARAMS;
            // Queues the read-all job on the low-priority list. isTaskExisted then finds that id
            // but not the monitor-group id, so a status poll is still free to be queued beside it.
            manager.SetLPrirotytask(job);
            try
            {
                Assert.True(manager.isTaskExisted(Modbus.Constants.MAIN_READ_ALLPARAMS));
                Assert.False(manager.isTaskExisted(Modbus.Constants.MAIN_READ_MONITORGROUP));
            }
            finally
            {
                // Removes the job in finally so the list is left as it was found.
                manager.GetLPrirotytask().Remove(job);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void ServoEnableFollowsTheDrive()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Connect();
                Click(main, "tsbtnSoffEnable");
                // Each click toggles enable. Both the drive's value at 0x3F03 and the app's own
                // servo flag must follow within 10 s.
                Assert.True(Ui.WaitFor(() => drive.Get(0x3F03) == "1" && CGlobal.getServoSon(), 10000));
                Click(main, "tsbtnSoffEnable");
                Assert.True(Ui.WaitFor(() => drive.Get(0x3F03) == "0" && !CGlobal.getServoSon(), 10000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void AFaultSetOnTheDriveShowsItsTextAndClears()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Connect();
                // Writing 12 at 0x2108 raises the fault that the status label must name; writing 0
                // later must clear it.
                drive.Set(0x2108, 12);
                Assert.True(Ui.WaitFor(() => StatusText(main, "m_errCodeLable") == "编码器故障", 10000));
                // the fault text is black: under Mono a Transparent strip is drawn black
                Assert.NotEqual(Color.Transparent, Ui.All(main).OfType<StatusStrip>().Single().BackColor);
                // the window keeps answering while the fault clears
                var watch = Stopwatch.StartNew();
                long last = 0, longest = 0;
                // pumped records the longest gap between two WaitFor polls and always returns
                // false. It measures how well the window thread keeps answering without ending the
                // wait itself.
                Func<bool> pumped = () => { longest = Math.Max(longest, watch.ElapsedMilliseconds - last); last = watch.ElapsedMilliseconds; return false; };
                drive.Set(0x2108, 0);
                Assert.True(Ui.WaitFor(() => pumped() || string.IsNullOrEmpty(StatusText(main, "m_errCodeLable")), 10000));
                // Keeps measuring for 3 s more after the clear; a gap over 2000 ms means the
                // window thread was blocked.
                Ui.WaitFor(pumped, 3000);
                Assert.InRange(longest, 0, 2000);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void ARestartDropsTheLinkAndReconnects()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Connect();
                // 通讯断开!! is answered only once the drive has been back a while
                bool away = true, lost = false;
                // lost latches once the comm flag drops, because |= keeps it true. The predicate
                // yields lost && away, so the box is held only after the link really went down and
                // until away is cleared.
                Ui.HoldBoxes = () => (lost |= !CGlobal.getCommFlag()) && away;
                Click(main, "tsbtnDriverparameterreset");
                Assert.True(Ui.WaitFor(() => !CGlobal.getCommFlag(), 10000));
                // The reset command leaves 1 at 0x3F00 on the drive.
                Assert.Equal("1", drive.Get(0x3F00));
                Assert.True(Ui.WaitFor(() => CGlobal.getCommFlag(), 20000));
                Ui.WaitFor(() => false, 4000);
                away = false;
                Assert.True(Ui.WaitFor(() => StatusText(main, "communicationState") == "通讯链接正常", 5000));
                // one status read chain goes on, a read each half second or so: each arms the next
                Ui.WaitFor(() => false, 3000);
                var reads = new System.Collections.Generic.HashSet<object>();
                // Each status read leaves a new readMonitorGrouptimer object, so counting distinct
                // instances over 5 s counts reads. At about one read per half second that is near
                // 10; fewer than 2 means the chain stalled, and more than 14 points to a second
                // chain.
                Ui.WaitFor(() => reads.Add(Form_Main.readMonitorGrouptimer) && false, 5000);
                Assert.InRange(reads.Count, 2, 14);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void StoppingTheDriveShowsTheLinkLostAndRestartingItReconnects()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Connect();
                // Panel("off") stops the drive answering. The label must fall to the failed text
                // within 20 s and return to the OK text after Panel("on").
                drive.Panel("off");
                Assert.True(Ui.WaitFor(() => StatusText(main, "communicationState") == "通讯链接失败", 20000));
                drive.Panel("on");
                Assert.True(Ui.WaitFor(() => CGlobal.getCommFlag() && StatusText(main, "communicationState") == "通讯链接正常", 30000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void FactoryRestoreReloadsTheDefaultsWhenTheLinkLostBoxIsAnsweredLate()
        {
            using (var drive = new StandInDrive("servo"))
            {
                // 123 is written before connecting so that the full read caches it; after the
                // factory restore, both the cache and the drive must hold 400.
                drive.Set(0x0005, 123);
                Form_Main main = Connect();
                Assert.True(Ui.WaitFor(() => Form_Main.FullReadParaFinishFlag, 20000));
                Assert.Equal(123, GroupInfo.groupParametersMap[0x0005].Value.u16_value[0]);
                Click(main, "tsbtnFactorySet");
                // the drive reboots; 通讯断开!! is answered only once it has been back a while
                bool away = true;
                // Unlike the restart test, the box is held from the click onward, not only after
                // the link drops.
                Ui.HoldBoxes = () => away;
                Assert.True(Ui.WaitFor(() => !CGlobal.getCommFlag(), 20000));
                Assert.True(Ui.WaitFor(() => CGlobal.getCommFlag(), 30000));
                Ui.WaitFor(() => false, 4000);
                away = false;
                // main.Enabled must also be true, so the reload is checked to have finished with
                // the window usable.
                Assert.True(Ui.WaitFor(() => GroupInfo.groupParametersMap[0x0005].Value.u16_value[0] == 400 && main.Enabled, 45000));
                Assert.Equal("400", drive.Get(0x0005));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void ADocumentClosesFromItsTabAndReopensAndQuitClosesEveryDocument()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Ui.Connected();
                Ui.Document<Form_ParaEditor>(main, "参数编辑器");
                Ui.Document<Form_IOSetting>(main, "IO 设定");
                var panel = Ui.All(main).OfType<WeifenLuo.WinFormsUI.Docking.DockPanel>().Single();
                // The tab strip's single × button closes the IO page opened last, leaving only the
                // parameter editor in the panel.
                Ui.All(panel).OfType<Button>().Single(b => b.Text == "×").PerformClick();
                Assert.IsType<Form_ParaEditor>(panel.Contents.Single());
                // Reopening shows that a closed document can be created again.
                Ui.Document<Form_IOSetting>(main, "IO 设定");

                // Quit must hide the main window and close every document, leaving no active one.
                Ui.MenuItem(main, i => i.Name == "tsmiQuit").PerformClick();
                Assert.False(main.Visible);
                Assert.Null(panel.ActiveDocument);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void TheControlPanelRunsAndStopsTheInverter()
        {
            using (var drive = new StandInDrive("inverter"))
            {
                drive.Set(0x0002, 2);
                Form_Main main = Connect("通用变频器");
                Click(main, "tsbtnControlPanel");
                Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<Form_ControlPanel>().Any(f => f.Visible), 10000));
                Form_ControlPanel panel = Application.OpenForms.OfType<Form_ControlPanel>().First();

                // the status read is running before the command goes out
                Assert.True(Ui.WaitFor(() => Form_Main.readMonitorGrouptimer.Enabled, 10000));
                Ui.Find<Button>(panel, "btnForward").PerformClick();
                // Forward run shows as 1 at 0x7200 on the drive, and slow stop brings it back to
                // 0.
                Assert.True(Ui.WaitFor(() => drive.Get(0x7200) == "1", 10000));
                // and goes on after it, so the drive's run state is taken at once
                Assert.True(Ui.WaitFor(() => COscDataStructure.runState, 2000));
                string ini = Form_ControlPanel.ButtonStateFilePath;
                // The panel saves its button state to the ini file at ButtonStateFilePath.
                // ForwardFlag must read True after forward and False after slow stop.
                Assert.True(Ui.WaitFor(() => new IniFile().ReadINIValue(ini, "ControlPanelState", "ForwardFlag") == "True", 5000));

                Ui.Find<Button>(panel, "btnSlowStop").PerformClick();
                Assert.True(Ui.WaitFor(() => drive.Get(0x7200) == "0", 10000));
                Assert.True(Ui.WaitFor(() => new IniFile().ReadINIValue(ini, "ControlPanelState", "ForwardFlag") == "False", 5000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void TheCommunicationTestFindsTheDriveAndReportsAWrongPort()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Ui.Connected();
                // its handshakes go on while the window thread pumps nothing and the status reads run
                // (a window thread stuck waiting for the port is interrupted after 8 s)
                Assert.True(Ui.WaitFor(() => Form_Main.readMonitorGrouptimer.Enabled, 10000));
                var window = System.Threading.Thread.CurrentThread;
                // The timer fires once, since its period is Infinite. A hang on the port therefore
                // ends in an interrupt rather than a stuck test, while the 3 s loop keeps calling
                // onSerialLink beside the running status reads.
                using (new System.Threading.Timer(_ => window.Interrupt(), null, 8000, System.Threading.Timeout.Infinite))
                {
                    var busy = Stopwatch.StartNew();
                    while (busy.ElapsedMilliseconds < 3000) Assert.True(Form_Main.onSerialLink(false));
                }
                var test = new CommunicationTest();
                test.Show();
                Ui.Find<ComboBox>(test, "comboBoxCom").Text = StandInDrive.Link;
                // RunTest on the drive's port returns true, stores the port in E_portName and
                // shows the OK text.
                Assert.True(test.RunTest());
                Assert.Equal(StandInDrive.Link, CommunicationTest.E_portName);
                Assert.Equal("通讯链接正常", Ui.Find<Label>(test, "labelResult").Text);

                // A port no drive answers on gives false and the failed text, and the main
                // window's status must follow within 5 s.
                Ui.Find<ComboBox>(test, "comboBoxCom").Text = "/dev/ttyUSB8";
                Assert.False(test.RunTest());
                Assert.Equal("通讯链接失败", Ui.Find<Label>(test, "labelResult").Text);
                Assert.True(Ui.WaitFor(() => StatusText(main, "communicationState") == "通讯链接失败", 5000));
            }
        }
    }
}
