using WeifenLuo.WinFormsUI.Docking;

namespace WELRONOR
{
    /// <summary>示波器 of a servo: the raw-byte capture protocol.</summary>
    public class Form_Oscilloscope : DockContent
    {
        public static Form_Oscilloscope form_Oscilloscope;
        /// <summary>0 conditional trigger, else forced.</summary>
        public static int trigMethodOpt;
        /// <summary>Milliseconds per sample.</summary>
        public static double m_minResolution = 0.125;
        public static uint TrigThrestholdValue;

        public Form_Oscilloscope()
        {
            form_Oscilloscope = this;
            Text = MultiLanguage.GetText("INF_Oscilloscope", "示波器");
        }

        /// <summary>Called on the scheduler thread once a capture's bytes are kept.</summary>
        public void sampleDataOK()
        {
        }
    }
}
