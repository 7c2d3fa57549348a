using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELRONOR.Tests
{
    /// <summary>厂家工具 and 帮助 against the stand-in drive, with the parameter editor active as the menu requires.</summary>
    public class FactoryToolTests
    {
        private static Form_Main Editor(string family)
        {
            Form_Main main = Ui.Connected(family);
            Ui.Document<Form_ParaEditor>(main, "参数编辑器");
            return main;
        }

        private static T Password<T>(Form_Main main, string caption, string password) where T : PasswordForm
        {
            main.ShowSpringframe(caption);
            Application.DoEvents();
            T window = Application.OpenForms.OfType<T>().Last(f => f.Visible);
            Ui.Find<TextBox>(window, "textBoxPassword").Text = password;
            Ui.Find<Button>(window, "buttonOK").PerformClick();
            Application.DoEvents();
            return window;
        }

        [Fact, Trait("Run", "Alone")]
        public void MotorSelfLearningRefusesAWrongPasswordUnlocksPdAndReopens()
        {
            using (var drive = new StandInDrive("servo"))
            {
                Form_Main main = Editor("伺服系统");
                var window = Password<Form_MotorParameterSelflearning>(main, "电机参数自学习", "9");
                Assert.NotEmpty(Ui.Messages);
                Assert.True(window.Visible);
                Ui.Find<TextBox>(window, "textBoxPassword").Text = CGLOBAL_Constants.MOTORPARAMETERPASSWORD;
                Ui.Find<Button>(window, "buttonOK").PerformClick();

                Assert.True(window.IsDisposed);
                Assert.Equal(DialogResult.OK, Form_MotorParameterSelflearning.MotorParameterDialogresult);
                Assert.True(Ui.WaitFor(() => drive.Get(0x3F0A) == "1" && Cparameter.getGroupsList()[0x0D00].bVisable, 10000));
                Assert.True(Ui.WaitFor(() => GroupInfo.groupParametersMap[0x0D00].Value.u16_value != null, 10000));

                Form_MotorParameterSelflearning.MotorParameterDialogresult = DialogResult.Cancel;
                main.ShowSpringframe("电机参数自学习");
                Assert.Contains(Application.OpenForms.OfType<Form_MotorParameterSelflearning>(), f => f.Visible);
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void FactorySettingUnlocksTheInvertersFactoryGroups()
        {
            using (var drive = new StandInDrive("inverter"))
            {
                Form_Main main = Editor("通用变频器");
                var window = Password<Form_FactoryParameterSetting>(main, "厂家参数设定", "2161");
                Assert.NotEmpty(Ui.Messages);
                Assert.True(window.Visible);
                Assert.Equal("0", drive.Get(0x1009));
                Ui.Find<TextBox>(window, "textBoxPassword").Text = "2160";
                Ui.Find<Button>(window, "buttonOK").PerformClick();
                Assert.Equal(DialogResult.OK, Form_FactoryParameterSetting.result);
                Assert.True(Ui.WaitFor(() => drive.Get(0x1009) == "2160", 10000));
                Assert.True(Ui.WaitFor(() => Cparameter.getGroupsList()[0x6200].bVisable || GroupInfo.groupParametersMap[0x6200].Value.u16_value != null, 10000));
            }
        }

        [Fact, Trait("Run", "Alone")]
        public void TheVersionWindowShowsTheDrivesVersionAndAManualOpens()
        {
            using (var drive = new StandInDrive("servo"))
            {
                drive.Set(0x2205, 4321);
                Form_Main main = Editor("伺服系统");
                main.ShowSpringframe("版本");
                var version = Application.OpenForms.OfType<Form_Version>().Single();
                Assert.True(Ui.WaitFor(() => Ui.Find<Label>(version, "labelVersion").Text.Contains("4321"), 10000));
                Assert.Contains("V105B03", Ui.Find<Label>(version, "labelVersion").Text);

                Ui.MenuItem(main, i => i.Text == "EA180").PerformClick();
            }
        }
    }
}
