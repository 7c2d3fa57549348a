/*
 * Walks the setup guide to its last page and clicks Finish, then checks the shared static state
 * the program leaves behind. That state includes the comm flag, the device version, the parameter
 * map, the port name and the saved project file. Ui.GuideAtPage4 resets the comm flag, the
 * full-read flag and the recorded messages, and closes any open line before each walk. A
 * StandInDrive answers on the virtual link while it lives. Disposing it kills its process and
 * deletes the link file. Tests without one check what happens when nothing answers.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELRONOR.Tests
{
    /// <summary>
    /// The guide's Finish over the virtual serial line, as a user walks through it (servo EA180). Each runs
    /// in a process of its own (test.sh): the main windows it opens keep polling the line.
    /// </summary>
    public class StartupTests
    {
        [Fact, Trait("Run", "Alone")]
        public void FinishWithADriveAnsweringLoadsItsVersionAndValues()
        {
            using (var drive = new StandInDrive("servo"))
            {
                var guide = Ui.GuideAtPage4();
                // page 4 names its step, and its labels have room for their line (Mono draws no other)
                Assert.Contains(Ui.All(guide).OfType<Label>(), l => l.Text.StartsWith("步骤 4 / 4") && l.Text.EndsWith("通讯设置"));
                Label baud = Ui.Find<Label>(guide, "label2");
                // The baud label must be at least its preferred size, so its text is not clipped.
                Assert.True(baud.Height >= baud.PreferredHeight && baud.Width >= baud.PreferredWidth);
                Ui.Finish(guide);

                Assert.True(CGlobal.getCommFlag());
                Assert.Equal(1, CGlobal.guideIsFinshFlag);
                Assert.False(guide.Visible);
                Assert.Equal(105, DeviceItem.m_version.appVer);
                Assert.True(Ui.MainWindowShown());
                // Pumps messages for up to 20 seconds until the main window's first full parameter
                // read is done.
                Assert.True(Ui.WaitFor(() => Form_Main.FullReadParaFinishFlag, 20000));
                // After the full read, the map's entry 0x0701 must hold the drive's value 5.
                Assert.Equal(5, GroupInfo.groupParametersMap[0x0701].Value.u16_value[0]);
                Assert.Equal(StandInDrive.Link, CommunicationTest.E_portName);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void FinishWithAnInverterAnsweringConnectsAtItsBaudRate()
        {
            using (var drive = new StandInDrive("inverter"))
            {
                var guide = Ui.GuideAtPage4("通用变频器");
                Ui.Finish(guide);

                // The inverter is expected on a 9600 line, and its version 730 matches the V730
                // workbook.
                Assert.Equal(9600, Form_GuidePage4.comm.BaudRate);
                Assert.True(CGlobal.getCommFlag());
                Assert.Equal(730, DeviceItem.m_version.appVer);
                // The inverter's full read is given up to 30 seconds.
                Assert.True(Ui.WaitFor(() => Form_Main.FullReadParaFinishFlag, 30000));
                Assert.Equal(1, GroupInfo.groupParametersMap[0x0A01].Value.u16_value[0]);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void FinishWithNoDriveLoadsTheDefaultsAndStillOpensTheMainWindow()
        {
            var guide = Ui.GuideAtPage4();
            Ui.Finish(guide);

            Assert.False(CGlobal.getCommFlag());
            // Ui records at least one message box raised by the failed connection.
            Assert.NotEmpty(Ui.Messages);
            // The parameter map still holds 0x0701 from the defaults even without a drive.
            Assert.True(GroupInfo.groupParametersMap.ContainsKey(0x0701));
            Assert.True(Ui.MainWindowShown());
        }

        [Fact, Trait("Run", "Alone")]
        public void ADriveAtAnotherBaudRateIsFoundAndSetToTheChosenOne()
        {
            using (var drive = new StandInDrive("servo", 9600))
            {
                var guide = Ui.GuideAtPage4();
                Ui.Finish(guide);

                Assert.True(CGlobal.getCommFlag());
                Assert.Equal("5", drive.Get(0x0701));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void SaveProjectWritesTheLinkIntoTheProjectFolder()
        {
            var guide = Ui.GuideAtPage4();
            Ui.Finish(guide);
            // Finish hides main windows left open, so the last one opened is the one this walk
            // created.
            var main = Application.OpenForms.OfType<Form_Main>().Last();

            // Saving is started through the same caption the menu uses.
            main.ShowSpringframe("保存工程");

            string folder = Path.Combine(Form_GuidePage3.projectsPath, Form_GuidePage3.projectsName);
            Assert.True(File.Exists(Path.Combine(folder, "Proj.WELRONOR_Project")));
            Assert.True(Directory.Exists(Path.Combine(folder, "SQLiteDB")));
            // The project file holds a CommunicationConfig written with BinaryFormatter, so it is
            // read back the same way.
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = File.OpenRead(Path.Combine(folder, "Proj.WELRONOR_Project")))
            {
                var config = (CommunicationConfig)formatter.Deserialize(stream);
                Assert.Equal("EA180", config.DeviceModel);
                Assert.Equal(StandInDrive.Link, config.PortName);
                // The saved BaudRate is the same 5 that the drive holds at 0x0701.
                Assert.Equal(5, config.BaudRate);
            }
        }
    }
}
