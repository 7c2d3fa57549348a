/*
 * Tests the language switch at the text lookup and on live windows. MultiLanguage.lang is
 * process-wide static state, so each test restores it in finally. The first test resets the raw
 * field; the others call ChangeLanguage("ZH") so that open windows are retexted as well. The
 * window tests prime the same guide and device statics as the form tests. The last test drives the
 * guide wizard in English through to the main window and its parameter editor.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELRONOR.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void TextsComeInTheChosenLanguage()
        {
            // lang is shared by every test; saving it lets the finally block restore the language
            // that was active before.
            string before = MultiLanguage.lang;
            try
            {
                MultiLanguage.lang = "EN";
                Assert.Equal("Parameter editor", MultiLanguage.GetText("INF_ParaEditor", "参数编辑器"));
                Assert.Equal("None/Odd/Even", MultiLanguage.GetComboBoxItems("comboBoxParityBit"));
                MultiLanguage.lang = "RU";
                Assert.Equal("Редактор параметров", MultiLanguage.GetText("INF_ParaEditor", "参数编辑器"));
                MultiLanguage.lang = "ZH";
                // Under ZH the assertion expects exactly the second argument of GetText back.
                Assert.Equal("参数编辑器", MultiLanguage.GetText("INF_ParaEditor", "参数编辑器"));
                Assert.Equal("无/奇校验/偶校验", MultiLanguage.GetComboBoxItems("comboBoxParityBit"));
            }
            finally
            {
                MultiLanguage.lang = before;
            }
        }

        /// <summary>
        /// Looks up a main-window menu item by its control Name, which stays fixed while its Text
        /// changes with the language.
        /// </summary>
        private static ToolStripItem MenuItem(Form_Main main, string name)
        {
            return Ui.MenuItem(main, i => i.Name == name);
        }

        [Fact, Trait("Run", "Alone")]
        public void TheMainWindowIsRetextedAndBackToChinese()
        {
            Ui.AnswerMessageBoxes();
            Form_GuidePage2.devceName = "伺服系统";
            Form_GuidePage2.devceModel = "EA180";
            DeviceItem.initMap();
            Form_Main.loadParameter(new DeviceItem().getDevicePath("伺服系统", 0));
            var main = new Form_Main();
            main.Show();
            try
            {
                MultiLanguage.ChangeLanguage("EN");
                Assert.Equal("Parameter editor", MenuItem(main, "tsmiParaEditor").Text);
                // Single() requires exactly one tree in the main window. Its root node keeps the
                // device model EA180 in English, while the named node is retexted.
                TreeView tree = Ui.All(main).OfType<TreeView>().Single();
                Assert.Equal("Parameter editor", tree.Nodes.Find("TreeParaEditor", true).Single().Text);
                Assert.Equal("EA180", tree.Nodes[0].Text);
                MultiLanguage.ChangeLanguage("RU");
                Assert.Equal("Редактор параметров", MenuItem(main, "tsmiParaEditor").Text);
                MultiLanguage.ChangeLanguage("ZH");
                Assert.Equal("参数编辑器", MenuItem(main, "tsmiParaEditor").Text);
            }
            finally
            {
                MultiLanguage.ChangeLanguage("ZH");
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void InEnglishTheMenuStillOpensTheParameterEditor()
        {
            try
            {
                Ui.AnswerMessageBoxes();
                // page and form_list are static on Form_GuideMain; resetting them starts the
                // wizard at page 1 even after another test has run it.
                Form_GuideMain.page = 1;
                Form_GuideMain.form_list.Clear();
                var guide = new Form_GuideMain();
                guide.Show();
                Ui.Find<RadioButton>(guide, "radioButtonEN").Checked = true;
                Ui.Find<Button>(guide, "buttonNext").PerformClick();
                // The Next button's English text shows the guide retexted itself after the
                // language choice.
                Assert.Equal("Next", Ui.Find<Button>(guide, "buttonNext").Text);
                Ui.Find<ComboBox>(guide, "comboBoxDevice").SelectedItem = "Servo system";
                Ui.Find<Button>(guide, "buttonNext").PerformClick();
                Ui.Find<Button>(guide, "buttonNext").PerformClick();
                Ui.Finish(guide);

                // Takes the last visible Form_Main, because earlier tests in the same process can
                // leave other main windows in OpenForms.
                Form_Main main = Application.OpenForms.OfType<Form_Main>().Last(f => f.Visible);
                // devceName now holds the English combo text rather than the Chinese name the
                // other tests set, and the editor must still open from the menu.
                Assert.Equal("Servo system", Form_GuidePage2.devceName);
                ToolStripItem item = MenuItem(main, "tsmiParaEditor");
                Assert.Equal("Parameter editor", item.Text);
                item.PerformClick();
                // The editor is found among the main window's own controls through Ui.All, and
                // exactly one must exist after the single click.
                Form_ParaEditor editor = Ui.All(main).OfType<Form_ParaEditor>().Single();
                Assert.Equal("Parameter editor", editor.Text);
                Assert.Equal("Read all parameters", Ui.Find<Button>(editor, "buttonReadAll").Text);
            }
            finally
            {
                MultiLanguage.ChangeLanguage("ZH");
            }
        }
    }
}
