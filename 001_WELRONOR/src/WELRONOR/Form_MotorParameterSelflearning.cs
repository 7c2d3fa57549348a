using System.Windows.Forms;

namespace WELRONOR
{
    /// <summary>电机参数自学习: a password window that unlocks the PD group.</summary>
    public class Form_MotorParameterSelflearning : Form
    {
        public static DialogResult MotorParameterDialogresult = DialogResult.Cancel;

        public delegate void SendTabPageIndexDelegete(int index);
        public static event SendTabPageIndexDelegete SendTabPageIndexEvent;

        public Form_MotorParameterSelflearning()
        {
            Text = MultiLanguage.GetText("INF_MotorParameterSelflearning", "电机参数自学习");
        }
    }
}
