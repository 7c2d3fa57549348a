/*
 * Shows the program's version and the drive's version and product numbers in a form that can
 * appear before the drive has answered. The constructor fills the label at once from
 * DeviceItem.m_version and the group parameter map, showing "-" for anything not yet known. OnLoad
 * then starts a background group read when communication is up. When
 * Form_Main.ToUpdateVersionEvent fires, the label is rebuilt on the UI thread. The subscription is
 * made in the constructor and removed when the form closes.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Modbus;

namespace WELRONOR
{
    /// <summary>版本: the software's version and the drive's, read from its version group.</summary>
    public class Form_Version : Form
    {
        private readonly Label labelVersion = new Label { Name = "labelVersion", Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10) };

        public Form_Version()
        {
            Text = MultiLanguage.GetText("INF_Version", "版本");
            ClientSize = new Size(420, 260);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(labelVersion);
            ShowVersions();
            // The event is static, so it keeps this form's handler until OnFormClosed removes it.
            Form_Main.ToUpdateVersionEvent += VersionRead;
        }

        /// <summary>Raised off the UI thread once the version group is read.</summary>
        private void VersionRead()
        {
            // BeginInvoke needs a window handle. An event that arrives before the handle exists,
            // or after disposal, is dropped, and the label keeps its earlier text.
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new Action(ShowVersions));
            }
        }

        private static string Register(string name)
        {
            Cparameter.ParameterItem item;
            // The name is null, the address is not in the map, or the item has no u16 array: each
            // of these cases gives "-". Only the first word of the item is shown.
            if (name != null && GroupInfo.groupParametersMap.TryGetValue(Cparameter.GetAddress(name), out item) && item.Value.u16_value != null)
            {
                return item.Value.u16_value[0].ToString();
            }
            return "-";
        }

        private void ShowVersions()
        {
            // The reference is read once, so all five version lines come from the same object even
            // if m_version is replaced during the build.
            DeviceItem.Version version = DeviceItem.m_version;
            labelVersion.Text =
                MultiLanguage.GetText("INF_SoftwareVersion", "软件版本") + ": " + CGLOBAL_Constants.SOFTWARE + Environment.NewLine +
                MultiLanguage.GetText("INF_AppVer", " 应用层版本号: ").Trim() + " " + (version == null ? "-" : version.appVer.ToString()) + Environment.NewLine +
                MultiLanguage.GetText("INF_DriveVer", " 驱动层版本号: ").Trim() + " " + (version == null ? "-" : version.driveVer.ToString()) + Environment.NewLine +
                MultiLanguage.GetText("INF_Nonstandard", " 非标版本号：").Trim() + " " + (version == null ? "-" : version.nonstandard.ToString()) + Environment.NewLine +
                MultiLanguage.GetText("INF_ProductsInformation", " 产品信息:").Trim() + " " + (version == null ? "-" : version.product1 + " / " + version.product2) + Environment.NewLine +
                "CPU A: " + Register(CGLOBAL_Constants.CPUASoftwareSerialNumber1) + " / " + Register(CGLOBAL_Constants.CPUASoftwareSerialNumber2) + Environment.NewLine +
                "CPU B: " + Register(CGLOBAL_Constants.CPUBSoftwareSerialNumber1) + " / " + Register(CGLOBAL_Constants.CPUBSoftwareSerialNumber2);
        }

        /// <summary>The drive's versions are read once the window has its handle, so the update is shown.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ChangeLanguage re-texts every open form, this one included. The stored choice is
            // read back unchanged, so default.ini is not rewritten.
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
            if (CGlobal.getCommFlag())
            {
                // This is a background thread, so a read still running does not keep the process
                // alive after the windows close.
                new Thread(() => Cscheduler.onReadSingleGroup((ushort)CGLOBAL_Constants.ADDR_VERSION_GROUP, Constants.MSIC_READ_VERSION)) { IsBackground = true }.Start();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // This must run before the form goes away, or later version reads would keep calling
            // into a closed form.
            Form_Main.ToUpdateVersionEvent -= VersionRead;
            base.OnFormClosed(e);
        }
    }
}
