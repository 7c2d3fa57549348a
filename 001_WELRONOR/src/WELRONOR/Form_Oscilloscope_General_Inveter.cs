/*
 * Sets up, starts, stops and decodes inverter captures from a docking window. The constructor
 * builds the settings panel over the shared static model Scp, restores it from the
 * "InverterOscilloscope" section, and subscribes to Form_Main's sampling-flag and save events
 * until the window closes. StartSampling writes the choices into static COscDataStructure fields,
 * names the channels, and has Cscheduler write the channel setup and then enable the capture;
 * StopSampling disables it. A static timer calls the scheduler's completion-flag read, and once
 * the bytes are kept, sampleDataOK fills Scp and sets drawisOkFlag.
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
    /// 示波器 of an inverter: the capture is set up and enabled over Modbus (0x7600-0x760D, F10.57),
    /// the completion flag 0x760E is polled, and the data comes as one stream after 6B 00 00 AA 55:
    /// per channel in turn, 1000 two-byte big-endian samples.
    /// </summary>
    public class Form_Oscilloscope_General_Inveter : DockContent
    {
        public static Form_Oscilloscope_General_Inveter form_Oscilloscope_General;
        /// <summary>Polls the drive's capture-complete flag while the oscilloscope is the active document.</summary>
        public static System.Timers.Timer timerDataCollectionCompletion = new System.Timers.Timer(500);
        /// <summary>
        /// Static, so every window of this type builds its view over the same model, and a reopened
        /// window shows the data already in it.
        /// </summary>
        public static ScopeModel Scp = new ScopeModel(1);
        /// <summary>
        /// False from each start until sampleDataOK has rebuilt the screen data.
        /// </summary>
        public static bool drawisOkFlag;

        /// <summary>
        /// Also the stride of the stream: channel ch's block always starts at byte ch × 2000,
        /// whatever depth was chosen.
        /// </summary>
        public const int SamplesPerChannel = 1000;
        private const string Section = "InverterOscilloscope";

        private readonly ScopeView view;
        private readonly ComboBox comboBoxMode = new ComboBox { Name = "comboBoxMode", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numericRate = new NumericUpDown { Name = "numericRate", Minimum = 1, Maximum = 1000, Value = 1 };
        private readonly NumericUpDown numericChannels = new NumericUpDown { Name = "numericChannels", Minimum = 1, Maximum = 6, Value = 2 };
        private readonly NumericUpDown numericDepth = new NumericUpDown { Name = "numericDepth", Minimum = 1, Maximum = 1000, Value = SamplesPerChannel };
        private readonly ComboBox[] comboBoxSources = new ComboBox[6];
        private readonly ComboBox comboBoxTrigSource = new ComboBox { Name = "comboBoxTrigSource", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numericTrigLevel = new NumericUpDown { Name = "numericTrigLevel", Minimum = 0, Maximum = 65535 };
        private readonly NumericUpDown numericEvent = new NumericUpDown { Name = "numericEvent", Minimum = 0, Maximum = 65535 };
        /// <summary>
        /// Items of the monitor group in list order; unlike the servo window, this window sends the
        /// selected item's address, not its position.
        /// </summary>
        private Cparameter.ParameterItem[] signals = new Cparameter.ParameterItem[0];

        static Form_Oscilloscope_General_Inveter()
        {
            // Hooked once, in the static constructor, so new windows never add a second handler;
            // Elapsed runs on a thread-pool thread.
            timerDataCollectionCompletion.Elapsed += (s, e) => Cscheduler.task_READ_OSC_DataCollectionCompletionFlag();
        }

        public Form_Oscilloscope_General_Inveter()
        {
            form_Oscilloscope_General = this;
            Text = MultiLanguage.GetText("INF_Oscilloscope", "示波器");
            ClientSize = new Size(1000, 640);
            var settings = new Panel { Name = "panelSettings", Dock = DockStyle.Left, Width = 300, AutoScroll = true };
            // Mode index 0 to 3 is sent as m_sampMode 1 to 4.
            comboBoxMode.Items.AddRange(new object[] { "单次", "普通触发", "自动触发", "事件触发" });
            comboBoxMode.SelectedIndex = 0;
            ScopeView.Setting(settings, "模式", comboBoxMode, 0);
            ScopeView.Setting(settings, "采样周期(ms)", numericRate, 1);
            ScopeView.Setting(settings, "通道数", numericChannels, 2);
            ScopeView.Setting(settings, "采样深度", numericDepth, 3);
            signals = ScopeView.GroupItems(CGLOBAL_Constants.GeneralMonitoringParameterHexFirstAddress);
            ScopeView.SignalBoxes(settings, "comboBoxSource", signals, comboBoxSources, 4);
            comboBoxTrigSource.Items.AddRange(Enumerable.Range(1, 6).Select(i => (object)("CH" + i)).ToArray());
            comboBoxTrigSource.SelectedIndex = 0;
            ScopeView.Setting(settings, "触发源", comboBoxTrigSource, 10);
            ScopeView.Setting(settings, "触发电平", numericTrigLevel, 11);
            ScopeView.Setting(settings, "触发事件", numericEvent, 12);
            var start = new Button { Name = "buttonStart", Text = "开始采样", Bounds = new Rectangle(8, 400, 110, 30) };
            var stop = new Button { Name = "buttonStop", Text = "停止采样", Bounds = new Rectangle(124, 400, 110, 30) };
            start.Click += (s, e) => StartSampling();
            stop.Click += (s, e) => StopSampling();
            settings.Controls.Add(start);
            settings.Controls.Add(stop);

            view = new ScopeView(Scp) { Dock = DockStyle.Fill };
            Controls.Add(view);
            Controls.Add(settings);
            ScopeView.LoadSettings(Section, SettingControls());
            Form_Main.ToSendSamplingFlagEvent += SamplingChanged;
            Form_Main.ToSavOscConfigEvent += SaveSettings;
        }

        private Control[] SettingControls()
        {
            return new Control[] { comboBoxMode, numericRate, numericChannels, numericDepth, comboBoxTrigSource, numericTrigLevel, numericEvent }
                .Concat(comboBoxSources).ToArray();
        }

        private void SaveSettings()
        {
            ScopeView.SaveSettings(Section, SettingControls());
        }

        /// <summary>The sampling state as Form_Main reports it (a single shot has ended).</summary>
        private bool SamplingChanged(bool sampling)
        {
            view.RefreshView();
            return sampling;
        }

        /// <summary>Sends the settings and enables the capture.</summary>
        public void StartSampling()
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            int channels = (int)numericChannels.Value;
            COscDataStructure.m_sampMode = comboBoxMode.SelectedIndex + 1;
            COscDataStructure.m_samplingRate = (int)numericRate.Value;
            COscDataStructure.m_channelCounter = channels;
            COscDataStructure.m_channelDepth = (int)numericDepth.Value;
            for (int i = 0; i < comboBoxSources.Length; i++)
            {
                // A box with no selection sends address 0.
                COscDataStructure.m_channelSelect[i] = comboBoxSources[i].SelectedIndex >= 0 ? signals[comboBoxSources[i].SelectedIndex].Addr : (ushort)0;
            }
            COscDataStructure.m_trigSource = comboBoxTrigSource.SelectedIndex;
            COscDataStructure.m_trigLevel = (int)numericTrigLevel.Value;
            COscDataStructure.m_eventTrig = (int)numericEvent.Value;

            Scp.InitScopeChanle(channels);
            for (int i = 0; i < channels; i++)
            {
                // A source with no selection names its channel after the first signal; with an
                // empty group the channel is left unnamed.
                Cparameter.ParameterItem item = signals.Length > 0 ? signals[Math.Max(0, comboBoxSources[i].SelectedIndex)] : null;
                if (item != null)
                {
                    Scp.InitScopeChanleName(i, item.Addr, item.FuncName, item.Units, ScopeView.Accuracy(item));
                }
            }
            // Cleared before the capture starts, so a true value always belongs to the capture
            // started here.
            drawisOkFlag = false;
            Scp.SetSampingStatus(true);
            view.ToolBar.SetScopeRunState(run_state.Run);
            // Marks a capture as running; StopSampling acts only while this is 1.
            COscDataStructure.m_sampFlag = 1;
            new Thread(() =>
            {
                // The channel setup is written before the enable on the same thread, so the drive
                // starts with the new settings.
                Cscheduler.task_oscCHWriteCmd_General_Inveter(true);
                Cscheduler.task_oscEnableCmd_General_Inveter(true);
            }) { IsBackground = true }.Start();
        }

        public void StopSampling()
        {
            // When no capture is running there is nothing to stop, so closing an idle window sends
            // no command.
            if (COscDataStructure.m_sampFlag == 0)
            {
                return;
            }
            COscDataStructure.m_sampFlag = 0;
            Scp.SetSampingStatus(false);
            view.ToolBar.SetScopeRunState(run_state.Stop);
            // Runs off the UI thread so the window does not wait on the Modbus write.
            new Thread(() => Cscheduler.task_oscEnableCmd_General_Inveter(false)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Called on the scheduler thread once a capture's bytes are kept: decodes each channel's
        /// samples into the scope, auto-scales and redraws.
        /// </summary>
        public void sampleDataOK()
        {
            byte[] data = Cscheduler.dataStructure.getOscData().ToArray();
            // Never more channels than were configured or built in Scp, and at least 1 for the
            // division below.
            int channels = Math.Max(1, Math.Min(COscDataStructure.m_channelCounter, Scp.ChannelCount));
            // Samples per channel: 4000 bytes over 2 channels give 1000, 3000 bytes give 750, and
            // the result never exceeds 1000.
            int samples = Math.Min(SamplesPerChannel, data.Length / (2 * channels));
            double period = Math.Max(1, COscDataStructure.m_samplingRate);
            DateTime t0 = DateTime.Now;
            Scp.Clear();
            for (int ch = 0; ch < channels; ch++)
            {
                // The address given to InitScopeChanleName, used here to look the parameter up
                // again.
                ushort address = (ushort)Scp.ChanleList[ch].DeviceAdr;
                Cparameter.ParameterItem item;
                bool signed = GroupInfo.groupParametersMap.TryGetValue(address, out item) && item.Attribution.s_attr.sign == 1;
                for (int i = 0; i < samples; i++)
                {
                    // Channel 1, sample 10 starts at (1000 + 10) × 2 = 2020.
                    int offset = (ch * SamplesPerChannel + i) * 2;
                    // A block that is cut short ends that channel early.
                    if (offset + 1 >= data.Length)
                    {
                        break;
                    }
                    // Big-endian 16-bit: FF 38 is 65336, or −200 once cast to short for a signed
                    // parameter.
                    int raw = data[offset] << 8 | data[offset + 1];
                    Scp.Add(ch, new ChanlePoint { DataEn = true, v = signed ? (short)raw : raw, t = t0.AddMilliseconds(i * period) });
                }
            }
            Scp.X_ShowAll();
            Scp.Y_ShowAll();
            Scp.UpdataScreenData();
            // Set only after the screen data is rebuilt.
            drawisOkFlag = true;
            view.RefreshView();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // A running capture is disabled before the events are dropped.
            StopSampling();
            Form_Main.ToSendSamplingFlagEvent -= SamplingChanged;
            Form_Main.ToSavOscConfigEvent -= SaveSettings;
            base.OnFormClosed(e);
        }
    }
}
