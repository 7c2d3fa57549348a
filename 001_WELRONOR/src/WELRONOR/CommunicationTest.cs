using System.IO.Ports;
using System.Windows.Forms;

namespace WELRONOR
{
    /// <summary>通讯测试: tests the link with chosen port settings and keeps them.</summary>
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

        public CommunicationTest()
        {
            Text = MultiLanguage.GetText("INF_CommunicationTest", "通讯测试");
        }
    }
}
