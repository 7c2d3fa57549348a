/*
 * Tests the serial link with the settings picked in five drop-downs and keeps them in statics. The
 * dialog starts from the settings kept by an earlier test, or from the guide's port. RunTest
 * copies the choices into its own statics and into the guide page 4 statics, then calls that
 * page's handshake. While the handshake runs, the scheduler's lost-link report is held off.
 * Afterwards the global link flag, the result label and the status event all follow the one
 * result.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace WELRONOR
{
    /// <summary>
    /// 通讯测试: tests the link with chosen port settings, through the guide's own port and handshake
    /// code, and keeps the settings (Save Project stores them).
    /// </summary>
    public class CommunicationTest : Form
    {
        public static string E_portName;
        public static int comboBoxBuadSelectedIndex;
        public static int E_dataBits;
        public static Parity E_parity;
        public static StopBits E_stopBits;
        /// <summary>While false, the scheduler does not report a lost link.</summary>
        public static bool IsShowDisconnect = true;

        public delegate void UpdateLableCommStatusDelegete();
        public static event UpdateLableCommStatusDelegete UpdateLableCommStatusEvent;

        /// <summary>
        /// The order matches the baud drop-down items, so a kept index of 5 selects 115200 and 1
        /// selects 9600.
        /// </summary>
        private static readonly int[] Bauds = { 4800, 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Same order as the stop-bit items "1", "1.5", "2"; RunTest maps the selected index back
        /// through this array.
        /// </summary>
        private static readonly StopBits[] Stops = { StopBits.One, StopBits.OnePointFive, StopBits.Two };

        private readonly ComboBox comboBoxCom = new ComboBox { Name = "comboBoxCom" };
        private readonly ComboBox comboBoxBuad = new ComboBox { Name = "comboBoxBuad", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxDataBit = new ComboBox { Name = "comboBoxDataBit", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxParityBit = new ComboBox { Name = "comboBoxParityBit", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxStopBit = new ComboBox { Name = "comboBoxStopBit", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Label labelResult = new Label { Name = "labelResult", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter };

        public CommunicationTest()
        {
            Text = MultiLanguage.GetText("INF_CommunicationTest", "通讯测试");
            ClientSize = new Size(360, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            string[] labels = { "端口号", "波特率", "数据位", "校验位", "停止位" };
            ComboBox[] boxes = { comboBoxCom, comboBoxBuad, comboBoxDataBit, comboBoxParityBit, comboBoxStopBit };
            for (int i = 0; i < boxes.Length; i++)
            {
                // "comboBox" is eight characters long, so each label is named after its box:
                // comboBoxCom gives labelCom.
                Controls.Add(new Label { Name = "label" + boxes[i].Name.Substring(8), Text = labels[i], Bounds = new Rectangle(30, 22 + 36 * i, 100, 24) });
                boxes[i].Bounds = new Rectangle(140, 20 + 36 * i, 180, 24);
                Controls.Add(boxes[i]);
            }
            comboBoxCom.Items.AddRange(SerialPort.GetPortNames());
            foreach (int baud in Bauds) comboBoxBuad.Items.Add(baud.ToString());
            comboBoxDataBit.Items.AddRange(new object[] { "6", "7", "8" });
            // RunTest casts the selected index straight to Parity, so this list has to follow the
            // enum's order: None, Odd, Even, Mark, Space.
            comboBoxParityBit.Items.AddRange(MultiLanguage.GetComboBoxItems("comboBoxParityBit").Split('/'));
            comboBoxStopBit.Items.AddRange(new object[] { "1", "1.5", "2" });

            // Before any test has run E_portName is null, so the port the guide chose is shown.
            comboBoxCom.Text = E_portName ?? Form_GuidePage4.comPort;
            // The kept index is clamped into 0..5, so 9 selects 115200 and -1 selects 4800.
            comboBoxBuad.SelectedIndex = Math.Max(0, Math.Min(Bauds.Length - 1, comboBoxBuadSelectedIndex));
            // Data bits 6..8 map to items 0..2; any other value, including the unset 0, selects
            // "8".
            comboBoxDataBit.SelectedIndex = E_dataBits >= 6 && E_dataBits <= 8 ? E_dataBits - 6 : 2;
            comboBoxParityBit.SelectedIndex = Math.Min((int)E_parity, comboBoxParityBit.Items.Count - 1);
            // An unset value (StopBits.None) is not in Stops, so IndexOf gives -1 and the clamp
            // picks "1".
            comboBoxStopBit.SelectedIndex = Math.Max(0, Array.IndexOf(Stops, E_stopBits));

            var buttonTest = new Button { Name = "buttonTest", Text = MultiLanguage.GetText("INF_CommunicationTest", "通讯测试"), Bounds = new Rectangle(130, 205, 100, 30) };
            buttonTest.Click += (s, e) => RunTest();
            labelResult.Bounds = new Rectangle(20, 250, 320, 30);
            Controls.Add(buttonTest);
            Controls.Add(labelResult);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
        }

        /// <summary>Keeps the chosen settings, runs the guide's handshake with them and shows the result.</summary>
        public bool RunTest()
        {
            E_portName = comboBoxCom.Text;
            comboBoxBuadSelectedIndex = comboBoxBuad.SelectedIndex;
            // Data bits are the index plus 6, so item 1 gives 7; parity and stop bits are read
            // back the same way the constructor set them.
            E_dataBits = comboBoxDataBit.SelectedIndex + 6;
            E_parity = (Parity)comboBoxParityBit.SelectedIndex;
            E_stopBits = Stops[comboBoxStopBit.SelectedIndex];

            // initialSerialPort takes no arguments, so the guide's statics are set to the values
            // under test before it is called.
            Form_GuidePage4.comPort = E_portName;
            Form_GuidePage4.comboBoxBuadSelectedIndex = comboBoxBuadSelectedIndex;
            Form_GuidePage4.E_dataBits = E_dataBits;
            Form_GuidePage4.E_parity = E_parity;
            Form_GuidePage4.E_stopBits = E_stopBits;

            Cursor = Cursors.WaitCursor;
            // The finally restores the report flag and the cursor even if the handshake throws. In
            // that case the exception leaves RunTest before any result is shown.
            IsShowDisconnect = false;
            bool ok;
            try
            {
                // A return of 0 counts as a working link; any other value counts as a failure.
                ok = Form_GuidePage4.initialSerialPort() == 0;
            }
            finally
            {
                IsShowDisconnect = true;
                Cursor = Cursors.Default;
            }
            // The global flag follows the test, so a failed test marks the link as down.
            CGlobal.setCommFlag(ok);
            labelResult.Text = ok ? MultiLanguage.GetText("INF_CommunicationLinkNormal", "通讯链接正常") : MultiLanguage.GetText("INF_CommunicationLinkFailure", "通讯链接失败");
            labelResult.ForeColor = ok ? Color.Green : Color.Red;
            // Subscribers are notified only after the flag is set, so they read the new state.
            if (UpdateLableCommStatusEvent != null)
            {
                UpdateLableCommStatusEvent();
            }
            return ok;
        }
    }
}
