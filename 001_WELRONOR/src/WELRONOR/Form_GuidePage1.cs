/*
 * Lets the user pick one of three languages, each with a flag picture and a radio button, and
 * keeps the chosen code in a static that the guide applies when page 1 is left.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WELRONOR
{
    /// <summary>Guide page 1: the language, 中文 / English / Русский.</summary>
    public class Form_GuidePage1 : Form
    {
        /// <summary>The code chosen on this page: "ZH", "EN" or "RU".</summary>
        public static string language;

        public Form_GuidePage1()
        {
            // The stored default starts checked. A default outside the three codes leaves every
            // button unchecked and language as read.
            language = MultiLanguage.ReadDefaultLanguage();
            Text = MultiLanguage.GetText("INF_SelectLanguage", "选择语言");
            string[] codes = { "ZH", "EN", "RU" };
            string[] names = { "中文", "English", "Русский" };
            for (int i = 0; i < codes.Length; i++)
            {
                string code = codes[i];
                var picture = new PictureBox
                {
                    Image = Properties.Resources.ResourceManager.GetObject(code) as Image,
                    SizeMode = PictureBoxSizeMode.Zoom,
                    Bounds = new Rectangle(60 + i * 200, 80, 160, 100),
                };
                var radio = new RadioButton
                {
                    Name = "radioButton" + code,
                    Text = names[i],
                    Checked = code == language,
                    Bounds = new Rectangle(90 + i * 200, 200, 120, 30),
                };
                // code is declared inside the loop body, so each handler keeps its own code and
                // not the last one.
                radio.CheckedChanged += (s, e) => { if (radio.Checked) language = code; };
                // Clicking a flag checks its button, which sets language through the handler
                // above.
                picture.Click += (s, e) => radio.Checked = true;
                Controls.Add(picture);
                Controls.Add(radio);
            }
        }
    }
}
