using System.Windows.Forms;

namespace WELRONOR
{
    // Declared as fields of Form_Main, or behind menu items the designer disables; nothing of them is used.
    public class Form_ParaInitGuide : Form { }
    public class Form_MotionSetting : Form { }
    public class Form_MechanicalAnalysis : Form { }
    public class Form_GainAdjustment : Form { }
    public class Form_OpenPrj : Form { }
    public class Form_SavePrj : Form { }
    public class Form_FirmwareUpdate : Form { }
    public class Form_RemoteSupportApplication : Form { }
}
