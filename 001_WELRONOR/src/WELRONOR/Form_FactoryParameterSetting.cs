using System.Windows.Forms;

namespace WELRONOR
{
    /// <summary>厂家参数设定: a password window that unlocks the factory groups.</summary>
    public class Form_FactoryParameterSetting : Form
    {
        public static DialogResult result = DialogResult.Cancel;

        public delegate void SendTabPageIndexDelegete(int index);
        public static event SendTabPageIndexDelegete SendTabPageIndexEvent;

        public Form_FactoryParameterSetting()
        {
            Text = MultiLanguage.GetText("INF_FactoryParameterSetting", "厂家参数设定");
        }
    }
}
