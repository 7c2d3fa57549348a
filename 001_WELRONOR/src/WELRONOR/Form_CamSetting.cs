/*
 * A dockable window with no controls of its own; a close request is cancelled and the form is only
 * hidden, so the same instance can be shown again.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace WELRONOR
{
    public class Form_CamSetting : DockContent
    {
        public Form_CamSetting()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CamSetting));
            SuspendLayout();
            // 
            // Form_CamSetting
            // 
            ClientSize = new System.Drawing.Size(284, 261);
            Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Form_CamSetting";
            Text = "电子凸轮设定";
            FormClosing += Form_CamSetting_FormClosing;
            ResumeLayout(false);
        }

        private void Form_CamSetting_FormClosing(object sender, FormClosingEventArgs e)
        {    // 隐藏而不是关闭窗口
            this.Visible = false;
            e.Cancel = true;
        }
    }
}
