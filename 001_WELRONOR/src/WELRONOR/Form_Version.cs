using System.Windows.Forms;

namespace WELRONOR
{
    /// <summary>版本: the software's and the drive's versions.</summary>
    public class Form_Version : Form
    {
        public Form_Version()
        {
            Text = MultiLanguage.GetText("INF_Version", "版本");
        }
    }
}
