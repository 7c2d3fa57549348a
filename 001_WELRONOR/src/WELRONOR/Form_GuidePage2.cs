/*
 * Fills two drop-downs, device family and then model, from DeviceItem's map each time the page
 * becomes visible, and keeps the choice in statics for the other pages. Choosing a model resolves
 * its name through DeviceItem, shows its picture, raises the device-name event and lets the guide
 * re-enable Next. loadBaseParameter is a separate step at the end of a connected start-up. It
 * turns the version registers into a DeviceItem version, loads the model's parameter file and
 * opens the main window once the full parameter read ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modbus;

namespace WELRONOR
{
    /// <summary>
    /// Guide page 2: the device family and model, from the DeviceRoot workbook of the language.
    /// The family is kept as its label in that language, which the code compares with GetText.
    /// </summary>
    public class Form_GuidePage2 : Form
    {
        public static string devceName;
        public static string devceModel;
        public static int comboBoxModelSelectIndex;
        public static string fileName = "";

        public delegate void DeviceNameDelegete(string name);
        public static event DeviceNameDelegete DeviceNameEvent;

        private readonly ComboBox comboBoxDevice = new ComboBox { Name = "comboBoxDevice", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxModel = new ComboBox { Name = "comboBoxModel", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly PictureBox pictureBoxModel = new PictureBox { Name = "pictureBoxModel", SizeMode = PictureBoxSizeMode.Zoom };

        public Form_GuidePage2()
        {
            Text = MultiLanguage.GetText("INF_SelectDevice", "选择设备");
            var labelDevice = new Label { Name = "labelDevice", Text = "设备类型", Left = 40, Top = 60, Width = 120 };
            var labelModel = new Label { Name = "labelModel", Text = "设备型号", Left = 40, Top = 120, Width = 120 };
            comboBoxDevice.SetBounds(170, 58, 220, 27);
            comboBoxModel.SetBounds(170, 118, 220, 27);
            pictureBoxModel.SetBounds(420, 40, 240, 240);
            comboBoxDevice.SelectedIndexChanged += (s, e) => DeviceChanged();
            comboBoxModel.SelectedIndexChanged += (s, e) => ModelChanged();
            // The list is refilled on every showing, since the language may have changed on page 1
            // and the families are labels in that language.
            VisibleChanged += (s, e) => { if (Visible) FillDevices(); };
            Controls.AddRange(new Control[] { labelDevice, labelModel, comboBoxDevice, comboBoxModel, pictureBoxModel });
        }

        /// <summary>The families of the DeviceRoot workbook of the language now chosen.</summary>
        private void FillDevices()
        {
            DeviceItem.initMap();
            string current = devceName;
            comboBoxDevice.Items.Clear();
            comboBoxDevice.Items.AddRange(DeviceItem.m_map.Keys.ToArray());
            int index = current == null ? -1 : comboBoxDevice.Items.IndexOf(current);
            // A family already chosen stays selected if its label is still in the list; otherwise
            // the first family is chosen. The list was just cleared, so setting the index raises
            // DeviceChanged.
            comboBoxDevice.SelectedIndex = index >= 0 ? index : (comboBoxDevice.Items.Count > 0 ? 0 : -1);
        }

        private void DeviceChanged()
        {
            devceName = comboBoxDevice.SelectedItem as string;
            comboBoxModel.Items.Clear();
            List<string> list;
            if (devceName != null && DeviceItem.m_map.TryGetValue(devceName, out list))
            {
                // The model names are the even entries of the family's list. Five entries give the
                // models at 0 and 2, and a trailing odd entry is skipped.
                for (int i = 0; i + 1 < list.Count; i += 2)
                {
                    comboBoxModel.Items.Add(list[i]);
                }
            }
            int index = devceModel == null ? -1 : comboBoxModel.Items.IndexOf(devceModel);
            // A model kept from before stays selected if this family lists it. With no models the
            // index is -1, and ModelChanged returns at once.
            comboBoxModel.SelectedIndex = index >= 0 ? index : (comboBoxModel.Items.Count > 0 ? 0 : -1);
        }

        private void ModelChanged()
        {
            if (comboBoxModel.SelectedIndex < 0)
            {
                return;
            }
            comboBoxModelSelectIndex = comboBoxModel.SelectedIndex;
            // This resolved string, not the combo text, is what the picture lookup, the event and
            // the guide's Next check use.
            devceModel = new DeviceItem().setDeviceTypeStr(devceName, comboBoxModelSelectIndex);
            pictureBoxModel.Image = (Properties.Resources.ResourceManager.GetObject(devceModel) ?? Properties.Resources.ResourceManager.GetObject("nopic")) as Image;
            if (DeviceNameEvent != null)
            {
                DeviceNameEvent(devceModel);
            }
            // Parent is the guide's panel, so FindForm reaches the guide; a page that is not
            // embedded skips the refresh.
            var guide = Parent == null ? null : Parent.FindForm() as Form_GuideMain;
            if (guide != null)
            {
                guide.RefreshButtons();
            }
        }

        /// <summary>
        /// Ends a connected start-up, after the version read: keeps the drive's version, loads the
        /// model's parameters, marks the link up and opens the main window with the drive's values
        /// being read.
        /// </summary>
        public void loadBaseParameter()
        {
            // The five version words are the consecutive registers from ADDR_APP_VERSION; Register
            // gives 0 for any one that is missing or unread.
            var version = new DeviceItem.Version
            {
                appVer = Register(0),
                driveVer = Register(1),
                nonstandard = Register(2),
                product1 = Register(3),
                product2 = Register(4),
            };
            var device = new DeviceItem();
            device.setVersion(version);
            string path = device.getDevicePath(devceName, comboBoxModelSelectIndex);
            Form_Main.loadParameter(path);
            CGlobal.setCommFlag(true);
            Action open = () =>
            {
                // Form_Main loads the inverter's function-code associations that the full read uses.
                // It is shown once the read is done: its link watchdog would drop a read still queued.
                var main = new Form_Main();
                // The flag is cleared before the read starts, so a completion left over from an
                // earlier read cannot end the wait.
                Form_Main.FullReadParaFinishFlag = false;
                Cscheduler.ReadAllParameters(Constants.MAIN_READ_ALLPARAMS);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                // The wait ends when the read finishes, when the link is reported lost, or after
                // 60 s; the window is shown in every case. DoEvents keeps this thread's messages
                // handled in the meantime.
                while (!Form_Main.FullReadParaFinishFlag && CGlobal.getCommFlag() && watch.ElapsedMilliseconds < 60000)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                main.Show();
            };
            // The main window has to be made on the window thread. From another thread the call is
            // marshalled through the first open form; with no open form it runs on the calling
            // thread.
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke(open);
            }
            else
            {
                open();
            }
        }

        private static ushort Register(int offset)
        {
            Cparameter.ParameterItem item;
            if (GroupInfo.groupParametersMap.TryGetValue((ushort)(CGLOBAL_Constants.ADDR_APP_VERSION + offset), out item)
                && item.Value.u16_value != null)
            {
                return item.Value.u16_value[0];
            }
            return 0;
        }
    }
}
