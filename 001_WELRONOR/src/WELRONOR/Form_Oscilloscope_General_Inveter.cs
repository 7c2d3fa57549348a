using WeifenLuo.WinFormsUI.Docking;
using Xscope.Model;

namespace WELRONOR
{
    /// <summary>示波器 of an inverter: captures over Modbus and the 0x6B stream.</summary>
    public class Form_Oscilloscope_General_Inveter : DockContent
    {
        public static Form_Oscilloscope_General_Inveter form_Oscilloscope_General;
        /// <summary>Polls the drive's capture-complete flag while the oscilloscope is the active document.</summary>
        public static System.Timers.Timer timerDataCollectionCompletion = new System.Timers.Timer(500);
        public static ScopeModel Scp = new ScopeModel(2000);
        public static bool drawisOkFlag;

        public Form_Oscilloscope_General_Inveter()
        {
            form_Oscilloscope_General = this;
            Text = MultiLanguage.GetText("INF_Oscilloscope", "示波器");
        }

        /// <summary>Called on the scheduler thread once a capture's bytes are kept.</summary>
        public void sampleDataOK()
        {
        }
    }
}
