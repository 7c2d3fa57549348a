/*
 * Sets up and decodes single captures of a servo's sampled signals from a docking window. The
 * constructor builds a left settings panel beside a ScopeView over the model Scp, restores the
 * panel from the "ServoOscilloscope" section and saves it whenever Form_Main raises
 * ToSavOscConfigEvent. StartSampling copies the choices into static COscDataStructure fields and
 * this class's static fields, names the scope channels and starts Cscheduler's conditional or
 * forced capture task on a background thread. sampleDataOK later reads the kept bytes from
 * Cscheduler.dataStructure, so the period chosen at start also sets the time axis of the decode.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Modbus;
using WeifenLuo.WinFormsUI.Docking;
using Xscope.Chanle;
using Xscope.Model;

namespace WELRONOR
{
    /// <summary>
    /// 示波器 of a servo: the trigger is set in P7-12 / P7-14, the drive is put into scope mode
    /// (P7-16 | 0x8000) and told the period, channels and trigger as raw bytes; the capture comes
    /// as 12 800 bytes: 3200 four-byte big-endian sample slots shared by the channels in turn.
    /// The signals are the monitor group's parameters, by their position in it.
    /// </summary>
    public class Form_Oscilloscope : DockContent
    {
        /// <summary>
        /// Set to each new instance by the constructor, so it refers to the most recently created
        /// window.
        /// </summary>
        public static Form_Oscilloscope form_Oscilloscope;
        /// <summary>0 conditional trigger, else forced.</summary>
        public static int trigMethodOpt;
        /// <summary>Milliseconds per sample.</summary>
        public static double m_minResolution = 0.125;
        /// <summary>
        /// Copied from numericThreshold at each start; the box's 0 to uint.MaxValue range keeps the
        /// cast within uint.
        /// </summary>
        public static uint TrigThrestholdValue;

        /// <summary>
        /// 3200 slots of four bytes make the 12 800-byte capture, split evenly among the channels:
        /// 2 channels get 1600 points each, 4 channels get 800.
        /// </summary>
        public const int SampleSlots = 3200;
        private const string Section = "ServoOscilloscope";
        /// <summary>
        /// Indexed by comboBoxChannels' selection, whose default index 1 gives 2 channels; each
        /// count divides 3200 evenly.
        /// </summary>
        private static readonly int[] ChannelCounts = { 1, 2, 4 };

        private readonly ScopeModel Scp = new ScopeModel(1);
        private readonly ScopeView view;
        private readonly ComboBox comboBoxCycles = new ComboBox { Name = "comboBoxCycles", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxChannels = new ComboBox { Name = "comboBoxChannels", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox[] comboBoxSignals = new ComboBox[4];
        private readonly ComboBox comboBoxTrigMethod = new ComboBox { Name = "comboBoxTrigMethod", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxTrigCondition = new ComboBox { Name = "comboBoxTrigCondition", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxTrigChannel = new ComboBox { Name = "comboBoxTrigChannel", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numericThreshold = new NumericUpDown { Name = "numericThreshold", Minimum = 0, Maximum = uint.MaxValue };
        /// <summary>
        /// The monitor group's items in list order; a signal box's selected index points into this
        /// array, so channel selections are positions rather than addresses.
        /// </summary>
        private Cparameter.ParameterItem[] signals = new Cparameter.ParameterItem[0];

        public Form_Oscilloscope()
        {
            form_Oscilloscope = this;
            Text = MultiLanguage.GetText("INF_Oscilloscope", "示波器");
            ClientSize = new Size(1000, 640);
            var settings = new Panel { Name = "panelSettings", Dock = DockStyle.Left, Width = 300, AutoScroll = true };
            // Period codes 1 to 8 become items 0 to 7, so SelectedIndex + 1 is the code; code 5
            // shows as "5 (2 ms)" because Resolution(5) = 5 − 3.
            for (int c = 1; c <= 8; c++)
            {
                comboBoxCycles.Items.Add(c + " (" + Resolution(c) + " ms)");
            }
            comboBoxCycles.SelectedIndex = 0;
            ScopeView.Setting(settings, "采样周期", comboBoxCycles, 0);
            comboBoxChannels.Items.AddRange(ChannelCounts.Select(n => (object)n.ToString()).ToArray());
            comboBoxChannels.SelectedIndex = 1;
            ScopeView.Setting(settings, "通道数", comboBoxChannels, 1);
            signals = ScopeView.GroupItems(CGLOBAL_Constants.GeneralMonitoringParameterHexFirstAddress);
            ScopeView.SignalBoxes(settings, "comboBoxSignal", signals, comboBoxSignals, 2);
            comboBoxTrigMethod.Items.AddRange(new object[] { "条件触发", "强制触发" });
            comboBoxTrigMethod.SelectedIndex = 1;
            ScopeView.Setting(settings, "触发方式", comboBoxTrigMethod, 6);
            comboBoxTrigCondition.Items.AddRange(new object[] { "上升沿", "下降沿", "高于阈值", "低于阈值" });
            comboBoxTrigCondition.SelectedIndex = 0;
            ScopeView.Setting(settings, "触发条件", comboBoxTrigCondition, 7);
            comboBoxTrigChannel.Items.AddRange(new object[] { "CH1", "CH2", "CH3", "CH4" });
            comboBoxTrigChannel.SelectedIndex = 0;
            ScopeView.Setting(settings, "触发通道", comboBoxTrigChannel, 8);
            ScopeView.Setting(settings, "触发阈值", numericThreshold, 9);
            var start = new Button { Name = "buttonStart", Text = "开始采样", Bounds = new Rectangle(8, 320, 110, 30) };
            start.Click += (s, e) => StartSampling();
            settings.Controls.Add(start);

            // The Fill view is added before the Left panel because WinForms docks the later-added
            // control first, so the panel takes its strip and the view fills the rest.
            view = new ScopeView(Scp) { Dock = DockStyle.Fill };
            Controls.Add(view);
            Controls.Add(settings);
            ScopeView.LoadSettings(Section, SettingControls());
            Form_Main.ToSavOscConfigEvent += SaveSettings;
        }

        /// <summary>Milliseconds per sample of a period code: 1-3 are 0.125, 0.25 and 0.5; from 4 on, code − 3.</summary>
        public static double Resolution(int cycles)
        {
            // Example: code 3 gives 0.125 × (1 << 2) = 0.5 ms, and code 8 gives 5 ms.
            return cycles < 4 ? 0.125 * (1 << (cycles - 1)) : cycles - 3;
        }

        private Control[] SettingControls()
        {
            // Loading and saving use this same list, so the order keeps each stored value with its
            // control.
            return new Control[] { comboBoxCycles, comboBoxChannels, comboBoxTrigMethod, comboBoxTrigCondition, comboBoxTrigChannel, numericThreshold }
                .Concat(comboBoxSignals).ToArray();
        }

        private void SaveSettings()
        {
            ScopeView.SaveSettings(Section, SettingControls());
        }

        /// <summary>Sets the capture up and starts it; the scheduler's feedback runs the rest.</summary>
        public void StartSampling()
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            int channels = ChannelCounts[comboBoxChannels.SelectedIndex];
            COscDataStructure.m_cycles = comboBoxCycles.SelectedIndex + 1;
            COscDataStructure.m_channels = channels;
            for (int i = 0; i < comboBoxSignals.Length; i++)
            {
                // A box with no selection (-1) counts as the first signal.
                COscDataStructure.m_channelSelections[i] = Math.Max(0, comboBoxSignals[i].SelectedIndex);
            }
            COscDataStructure.m_trigCondition = comboBoxTrigCondition.SelectedIndex;
            COscDataStructure.m_trigChannel = comboBoxTrigChannel.SelectedIndex;
            TrigThrestholdValue = (uint)numericThreshold.Value;
            trigMethodOpt = comboBoxTrigMethod.SelectedIndex;
            // sampleDataOK spaces the points by this value, so it must be set before the capture
            // can finish.
            m_minResolution = Resolution(COscDataStructure.m_cycles);

            Scp.InitScopeChanle(channels);
            for (int i = 0; i < channels && signals.Length > 0; i++)
            {
                // The modulo keeps a stale selection inside the current list: index 5 with 4
                // signals picks index 1.
                Cparameter.ParameterItem item = signals[COscDataStructure.m_channelSelections[i] % signals.Length];
                Scp.InitScopeChanleName(i, item.Addr, item.FuncName, item.Units, ScopeView.Accuracy(item));
            }
            Scp.SetSampingStatus(true);
            view.ToolBar.SetScopeRunState(run_state.Run);
            new Thread(() =>
            {
                if (trigMethodOpt == 0)
                {
                    Cscheduler.task_oscSamples_ConditionalTrig();
                }
                else
                {
                    Cscheduler.task_oscSamples_ForceTrig();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Called on the scheduler thread once a capture's bytes are kept: decodes the sample slots
        /// into the channels, redraws, and takes the drive back out of scope mode.
        /// </summary>
        public void sampleDataOK()
        {
            byte[] data = Cscheduler.dataStructure.getOscData().ToArray();
            // At least 1, so the modulo and the division below never divide by zero.
            int channels = Math.Max(1, Scp.ChannelCount);
            DateTime t0 = DateTime.Now;
            Scp.Clear();
            // Stops after 3200 slots or at the last whole four-byte slot of a shorter capture.
            for (int slot = 0; slot < SampleSlots && slot * 4 + 3 < data.Length; slot++)
            {
                // Slots take the channels in turn: with 2 channels, slots 0, 2, 4 go to the first
                // channel and 1, 3, 5 to the second.
                int ch = slot % channels;
                // Big-endian into a signed int: bytes 00 00 01 2C give 300, and a first byte of
                // 0x80 or more gives a negative value.
                int value = data[slot * 4] << 24 | data[slot * 4 + 1] << 16 | data[slot * 4 + 2] << 8 | data[slot * 4 + 3];
                // Integer division gives the sample's index within its channel, so one round of
                // channels shares a time: with 2 channels at 0.25 ms, slot 5 is sample 2 at 0.5
                // ms.
                Scp.Add(ch, new ChanlePoint { DataEn = true, v = value, t = t0.AddMilliseconds(slot / channels * m_minResolution) });
            }
            Scp.X_ShowAll();
            Scp.Y_ShowAll();
            Scp.UpdataScreenData();
            Scp.SetSampingStatus(false);
            // a capture is done: the view stops, as the inverter's single capture does, so zoom and offset hold
            Scp.RunState = run_state.Stop;
            view.RefreshView();
            // Started on its own thread so sampleDataOK returns without waiting for that exchange.
            new Thread(() => Cscheduler.onCheck2ModbusProtocal()) { IsBackground = true }.Start();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unsubscribing stops Form_Main's static event from keeping the closed window alive
            // and saving its controls.
            Form_Main.ToSavOscConfigEvent -= SaveSettings;
            base.OnFormClosed(e);
        }
    }
}
