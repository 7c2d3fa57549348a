/*
 * Checks that each listed form can be built and shown once the shared static state it reads is
 * primed. Message boxes are answered automatically, the guide's device name and model are set, the
 * device map is built, and the parameter file is loaded with result 0.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace WELRONOR.Tests
{
    public class FormTests
    {
        /// <summary>Every form of the first commit builds its window (resources, data files) and shows it.</summary>
        [Fact, Trait("Run", "Alone")]
        public void EveryExistingFormConstructsAndShows()
        {
            Ui.AnswerMessageBoxes();
            Form_GuidePage2.devceName = "伺服系统";
            Form_GuidePage2.devceModel = "EA180";
            DeviceItem.initMap();
            Assert.Equal(0, Form_Main.loadParameter(new DeviceItem().getDevicePath("伺服系统", 0)));
            Func<Form>[] makers =
            {
                () => new Form_About(), () => new Form_CamSetting(), () => new Form_AlarmRecord(), () => new Form_ControlPanel(),
                () => new commonTable(), () => new Form_GuidePage4(), () => new Form_IOSetting(), () => new Form_Main(),
            };
            foreach (var make in makers)
            {
                Form form = make();
                form.Show();
                Application.DoEvents();
                // Show plus DoEvents lets the load handlers run; the form's type name labels any
                // form that did not become Visible.
                Assert.True(form.Visible, form.GetType().Name);
                form.Close();
            }
        }
    }
}
