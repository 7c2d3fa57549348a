/*
 * Runs oscilloscope captures from a connected main window against a StandInDrive that is preset to
 * constant values. It then checks every captured sample and the view's toolbar actions. For the
 * inverter it also saves a waveform and reopens it. The servo test reaches its channels through
 * the ScopeView's Scp, while the inverter test uses the form's static Scp; both poll with
 * Ui.WaitFor until the capture ends.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELRONOR.Tests
{
    /// <summary>Captures from the stand-in drive through the oscilloscope windows, opened from the menu.</summary>
    public class ScopeFormTests
    {
        [Fact, Trait("Run", "Alone")]
        public void AServoCaptureOfFourSignalsFillsTheChannelsAndStops()
        {
            using (var drive = new StandInDrive("servo"))
            {
                // 1500 at 0x2000 makes channel 0 a flat line, so every sample can be checked
                // against one value.
                drive.Set(0x2000, 1500);
                Form_Oscilloscope scope = Ui.Document<Form_Oscilloscope>(Ui.Connected("伺服系统"), "示波器");
                // Index 2 gives four channels, which the wait below checks together with 800
                // samples on channel 1.
                Ui.Find<ComboBox>(scope, "comboBoxChannels").SelectedIndex = 2;
                Ui.Find<ComboBox>(scope, "comboBoxSignal1").SelectedIndex = 3;
                Ui.Find<Button>(scope, "buttonStart").PerformClick();

                var view = Ui.All(scope).OfType<ScopeView>().Single();
                Assert.True(Ui.WaitFor(() => view.Scp.ChannelCount == 4 && view.Scp.GetChanleDataLenght(1) == 800, 20000));
                Assert.All(view.Scp.ChanleList[0].Chanles.mData, p => Assert.Equal(1500, p.v));
                Assert.All(view.Scp.ChanleList[1].Chanles.mData, p => Assert.Equal(3100, p.v));
                Assert.Equal("母线电压", view.Scp.ChanleList[1].Name);
                // the capture leaves the view stopped: 上移 moves the trace up and a redraw keeps it there
                var trace = view.Scp.ChanleList[view.Scp.GetSlectedChanleIndex()];
                Ui.WaitFor(() => false, 600);
                double y = trace.ScreenData[0].y;
                Ui.All(view).OfType<ToolStrip>().Single().Items["tsbUp"].PerformClick();
                Ui.WaitFor(() => false, 600);
                Assert.True(trace.ScreenData[0].y < y);
                // every channel's readout shows
                var readout = Ui.Find<Label>(view, "labelReadout");
                Assert.True(TextRenderer.MeasureText(readout.Text, readout.Font).Height <= readout.Height);
                // After the capture, the protocol must return to MODBUS.
                Assert.True(Ui.WaitFor(() => CGlobal.GetProtocalComm() == CGlobal.PROTOCOL.MODBUS, 5000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void AnInverterCaptureOfTwoSignalsFillsTheChannelsAndSavesAsAWaveform()
        {
            using (var drive = new StandInDrive("inverter"))
            {
                // 2500 at 0x1200 fills channel 0. 1000 samples per channel, with m_sampFlag back
                // at 0, mark the capture done.
                drive.Set(0x1200, 2500);
                var scope = Ui.Document<Form_Oscilloscope_General_Inveter>(Ui.Connected("通用变频器"), "示波器");
                Ui.Find<ComboBox>(scope, "comboBoxSource1").SelectedIndex = 4;
                Ui.Find<Button>(scope, "buttonStart").PerformClick();

                var scp = Form_Oscilloscope_General_Inveter.Scp;
                Assert.True(Ui.WaitFor(() => Form_Oscilloscope_General_Inveter.drawisOkFlag && COscDataStructure.m_sampFlag == 0, 30000));
                Assert.Equal(1000, scp.GetChanleDataLenght(0));
                Assert.All(scp.ChanleList[0].Chanles.mData, p => Assert.Equal(2500, p.v));
                Assert.All(scp.ChanleList[1].Chanles.mData, p => Assert.Equal(5400, p.v));
                Assert.True(Ui.WaitFor(() => drive.Get(0x0A39) == "1", 10000));

                var view = Ui.All(scope).OfType<ScopeView>().Single();
                ToolStrip tools = Ui.All(view).OfType<ToolStrip>().Single();
                // the cursor's max and min carry the channel's decimals and unit
                tools.Items["tsbCursor"].PerformClick();
                var channel = scp.ChanleList[0];
                // With Accuracy above 1 the expected cursor text differs from the raw 2500, so the
                // check proves that the scaling and the unit are applied.
                Assert.True(channel.Chanles.Accuracy > 1);
                Assert.True(Ui.WaitFor(() => channel.CursorMaxStr == (2500 / channel.Chanles.Accuracy) + channel.Chanles.Unit, 5000));
                // 上移 moves the selected trace up the screen
                double y = scp.ChanleList[scp.GetSlectedChanleIndex()].ScreenData[0].y;
                tools.Items["tsbUp"].PerformClick();
                Assert.True(Ui.WaitFor(() => scp.ChanleList[scp.GetSlectedChanleIndex()].ScreenData[0].y < y, 5000));
                // Ui.DialogFile supplies a fresh temp path to the save and open dialogs that
                // follow.
                Ui.DialogFile = Path.Combine(Path.GetTempPath(), "wave_" + Path.GetRandomFileName() + ".xscp");
                Ui.All(view).OfType<ToolStrip>().Single().Items["tsbSave"].PerformClick();
                // Clearing before opening means the 1000 samples and the last value 5400 can only
                // come from the saved file.
                scp.Clear();
                Ui.All(view).OfType<ToolStrip>().Single().Items["tsbOpen"].PerformClick();
                Assert.Equal(1000, scp.GetChanleDataLenght(1));
                Assert.Equal(5400, scp.ChanleList[1].Chanles.mData[999].v);
            }
        }
    }
}
