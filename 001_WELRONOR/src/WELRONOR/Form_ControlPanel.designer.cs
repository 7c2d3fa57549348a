using System;
using System.Windows.Forms;

namespace WELRONOR
{
    partial class Form_ControlPanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ControlPanel));
            btnFaultReset = new System.Windows.Forms.Button();
            btnFreeStop = new System.Windows.Forms.Button();
            btnFastStop = new System.Windows.Forms.Button();
            btnSlowStop = new System.Windows.Forms.Button();
            btnReverseJOG = new System.Windows.Forms.Button();
            btnForwardJOG = new System.Windows.Forms.Button();
            btnReverse = new System.Windows.Forms.Button();
            btnForward = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btnFaultReset
            // 
            btnFaultReset.AutoEllipsis = true;

            btnFaultReset.Image = Properties.Resources.pB_keyboard_faultreset;
            btnFaultReset.Location = new System.Drawing.Point(469, 205);
            btnFaultReset.Name = "btnFaultReset";
            btnFaultReset.Size = new System.Drawing.Size(86, 120);
            btnFaultReset.TabIndex = 7;
            btnFaultReset.TabStop = false;
            btnFaultReset.Text = "故障复位";
            btnFaultReset.TextImageRelation = TextImageRelation.ImageAboveText;
            btnFaultReset.UseVisualStyleBackColor = true;
            btnFaultReset.Click += btnFaultReset_Click;
            btnFaultReset.MouseDown += btnFaultReset_MouseDown;
            btnFaultReset.MouseLeave += btnFaultReset_MouseLeave;
            // 
            // btnFreeStop
            // 
            btnFreeStop.AutoEllipsis = true;

            btnFreeStop.Image = Properties.Resources.pB_keyboard_freestop;
            btnFreeStop.Location = new System.Drawing.Point(336, 205);
            btnFreeStop.Name = "btnFreeStop";
            btnFreeStop.Size = new System.Drawing.Size(86, 120);
            btnFreeStop.TabIndex = 6;
            btnFreeStop.TabStop = false;
            btnFreeStop.Text = "自由停车";
            btnFreeStop.TextImageRelation = TextImageRelation.ImageAboveText;
            btnFreeStop.UseVisualStyleBackColor = true;
            btnFreeStop.Click += btnFreeStop_Click;
            btnFreeStop.MouseDown += btnFreeStop_MouseDown;
            btnFreeStop.MouseLeave += btnFreeStop_MouseLeave;
            // 
            // btnFastStop
            // 
            btnFastStop.AutoEllipsis = true;

            btnFastStop.Image = Properties.Resources.pB_keyboard_faststop;
            btnFastStop.Location = new System.Drawing.Point(197, 205);
            btnFastStop.Name = "btnFastStop";
            btnFastStop.Size = new System.Drawing.Size(86, 120);
            btnFastStop.TabIndex = 5;
            btnFastStop.TabStop = false;
            btnFastStop.Text = "快速停车";
            btnFastStop.TextImageRelation = TextImageRelation.ImageAboveText;
            btnFastStop.UseVisualStyleBackColor = true;
            btnFastStop.Click += btnFastStop_Click;
            btnFastStop.MouseDown += btnFastStop_MouseDown;
            btnFastStop.MouseLeave += btnFastStop_MouseLeave;
            // 
            // btnSlowStop
            // 
            btnSlowStop.AutoEllipsis = true;
            btnSlowStop.Image = Properties.Resources.pB_keyboard_slowstop;
            btnSlowStop.Location = new System.Drawing.Point(51, 205);
            btnSlowStop.Name = "btnSlowStop";
            btnSlowStop.Size = new System.Drawing.Size(86, 120);
            btnSlowStop.TabIndex = 4;
            btnSlowStop.TabStop = false;
            btnSlowStop.Text = "减速停车";
            btnSlowStop.TextImageRelation = TextImageRelation.ImageAboveText;
            btnSlowStop.UseVisualStyleBackColor = true;
            btnSlowStop.Click += btnSlowStop_Click;
            btnSlowStop.MouseDown += btnSlowStop_MouseDown;
            btnSlowStop.MouseLeave += btnSlowStop_MouseLeave;
            // 
            // btnReverseJOG
            // 
            btnReverseJOG.AutoEllipsis = true;

            btnReverseJOG.Image = Properties.Resources.pB_keyboard_reverseJOG;
            btnReverseJOG.Location = new System.Drawing.Point(469, 37);
            btnReverseJOG.Name = "btnReverseJOG";
            btnReverseJOG.Size = new System.Drawing.Size(86, 120);
            btnReverseJOG.TabIndex = 3;
            btnReverseJOG.TabStop = false;
            btnReverseJOG.Text = "JOG 反转";
            btnReverseJOG.TextImageRelation = TextImageRelation.ImageAboveText;
            btnReverseJOG.UseVisualStyleBackColor = true;
            btnReverseJOG.MouseDown += btnReverseJOG_MouseDown;
            btnReverseJOG.MouseUp += btnReverseJOG_MouseUp;
            // 
            // btnForwardJOG
            // 
            btnForwardJOG.AutoEllipsis = true;

            btnForwardJOG.Image = Properties.Resources.pB_keyboard_forwardJOG;
            btnForwardJOG.Location = new System.Drawing.Point(336, 37);
            btnForwardJOG.Name = "btnForwardJOG";
            btnForwardJOG.Size = new System.Drawing.Size(86, 120);
            btnForwardJOG.TabIndex = 2;
            btnForwardJOG.TabStop = false;
            btnForwardJOG.Text = "JOG 正转";
            btnForwardJOG.TextImageRelation = TextImageRelation.ImageAboveText;
            btnForwardJOG.UseVisualStyleBackColor = true;
            btnForwardJOG.MouseDown += btnForwardJOG_MouseDown;
            btnForwardJOG.MouseUp += btnForwardJOG_MouseUp;
            // 
            // btnReverse
            // 
            btnReverse.AutoEllipsis = true;

            btnReverse.Image = Properties.Resources.pB_keyboard_reverse;
            btnReverse.Location = new System.Drawing.Point(197, 37);
            btnReverse.Name = "btnReverse";
            btnReverse.Size = new System.Drawing.Size(86, 120);
            btnReverse.TabIndex = 1;
            btnReverse.TabStop = false;
            btnReverse.Text = "反转运行";
            btnReverse.TextImageRelation = TextImageRelation.ImageAboveText;
            btnReverse.UseVisualStyleBackColor = true;
            btnReverse.Click += btnReverse_Click;
            // 
            // btnForward
            // 
            btnForward.AutoEllipsis = true;

            btnForward.Image = Properties.Resources.pB_keyboard_forward;
            btnForward.Location = new System.Drawing.Point(51, 37);
            btnForward.Name = "btnForward";
            btnForward.Size = new System.Drawing.Size(86, 120);
            btnForward.TabIndex = 0;
            btnForward.TabStop = false;
            btnForward.Text = "正转运行";
            btnForward.TextImageRelation = TextImageRelation.ImageAboveText;
            btnForward.UseVisualStyleBackColor = true;
            btnForward.Click += btnForward_Click;
            // 
            // Form_ControlPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(607, 361);
            Controls.Add(btnFaultReset);
            Controls.Add(btnFreeStop);
            Controls.Add(btnFastStop);
            Controls.Add(btnSlowStop);
            Controls.Add(btnReverseJOG);
            Controls.Add(btnForwardJOG);
            Controls.Add(btnReverse);
            Controls.Add(btnForward);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_ControlPanel";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "控制面板";
            FormClosing += Form_ControlPanel_FormClosing;
            Load += Form_ControlPanel_Load;
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.Button btnReverse;
        private System.Windows.Forms.Button btnForwardJOG;
        private System.Windows.Forms.Button btnReverseJOG;
        private System.Windows.Forms.Button btnSlowStop;
        private System.Windows.Forms.Button btnFastStop;
        private System.Windows.Forms.Button btnFreeStop;
        private System.Windows.Forms.Button btnFaultReset;
        private MyNamespace.IniFile iniFile = new MyNamespace.IniFile();
        public static string ButtonStateFilePath = Environment.CurrentDirectory + "/projects/Configration/chinese//config_general_Inveter.ini";
    }
}
