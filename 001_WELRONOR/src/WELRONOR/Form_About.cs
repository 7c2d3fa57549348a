/*
 * Builds an 800×450 about window titled 关于 with an icon from its resources, then gives every
 * control in it a 12-point font picked by language: 微软雅黑 when MultiLanguage.lang is "ZH", Times
 * New Roman otherwise.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELRONOR
{
    public class Form_About : Form
    {
        private IContainer components = null;

        public Form_About()
        {
            InitializeComponent();
            // 动态设定控件Font
            if (MultiLanguage.lang == "ZH")
            {
                Font font = new Font("微软雅黑", 12);
                ChangeFontOfAllControls(this, font);
            }
            else
            {
                Font font = new Font("Times New Roman", 12);
                ChangeFontOfAllControls(this, font);
            }
        }
        /// <summary>
        /// Walks the control tree depth first, setting each control's font before descending into
        /// its children, so nested containers and their contents all share the one Font object.
        /// </summary>
        private void UpdateFontOfAllControls(Control.ControlCollection controls, Font newFont)
        {
            foreach (Control control in controls)
            {
                control.Font = newFont;
                if (control.HasChildren)
                {
                    UpdateFontOfAllControls(control.Controls, newFont);
                }
            }
        }

        private void ChangeFontOfAllControls(Form form, Font newFont)
        {
            UpdateFontOfAllControls(form.Controls, newFont);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_About));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "Form_About";
            this.Text = "关于";
            this.ResumeLayout(false);
        }
    }
}
