namespace WELRONOR
{
    partial class Form_GuidePage4
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                Form_GuidePage2.DeviceNameEvent -= DeviceNameUpdata;
                Form_GuideMain.GuidePage4HideEvent -= Form_GuidePage4Hide;
                Form_GuideMain.ComboBoxUpdataEvent -= ComboBoxUpdataItems;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_GuidePage4));
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonSerial = new System.Windows.Forms.RadioButton();
            this.radioButtonTcp = new System.Windows.Forms.RadioButton();
            this.panelSerial = new System.Windows.Forms.Panel();
            this.stationNumber = new System.Windows.Forms.Label();
            this.stationNumberText = new System.Windows.Forms.TextBox();
            this.comboBoxStopBit = new System.Windows.Forms.ComboBox();
            this.panelNoticeCom = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBoxNoticeCom = new System.Windows.Forms.PictureBox();
            this.comboBoxParityBit = new System.Windows.Forms.ComboBox();
            this.comboBoxDataBit = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxBuad = new System.Windows.Forms.ComboBox();
            this.comboBoxCom = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelTcp = new System.Windows.Forms.Panel();
            this.panelNoticeTcp = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.textBoxIp = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBoxComQuest = new System.Windows.Forms.PictureBox();
            this.pictureBoxTcpQuest = new System.Windows.Forms.PictureBox();
            this.panelSerial.SuspendLayout();
            this.panelNoticeCom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNoticeCom)).BeginInit();
            this.panelTcp.SuspendLayout();
            this.panelNoticeTcp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxComQuest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTcpQuest)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "COM口 :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonSerial
            // 
            this.radioButtonSerial.AutoSize = true;
            this.radioButtonSerial.Checked = true;
            this.radioButtonSerial.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSerial.Location = new System.Drawing.Point(76, 29);
            this.radioButtonSerial.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonSerial.Name = "radioButtonSerial";
            this.radioButtonSerial.Size = new System.Drawing.Size(62, 23);
            this.radioButtonSerial.TabIndex = 1;
            this.radioButtonSerial.TabStop = true;
            this.radioButtonSerial.Text = "串口:";
            this.radioButtonSerial.UseVisualStyleBackColor = true;
            this.radioButtonSerial.CheckedChanged += new System.EventHandler(this.radioButtonSerial_CheckedChanged);
            // 
            // radioButtonTcp
            // 
            this.radioButtonTcp.AutoSize = true;
            this.radioButtonTcp.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTcp.Location = new System.Drawing.Point(457, 29);
            this.radioButtonTcp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonTcp.Name = "radioButtonTcp";
            this.radioButtonTcp.Size = new System.Drawing.Size(59, 23);
            this.radioButtonTcp.TabIndex = 2;
            this.radioButtonTcp.Text = "TCP:";
            this.radioButtonTcp.UseVisualStyleBackColor = true;
            // 
            // panelSerial
            // 
            this.panelSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSerial.Controls.Add(this.stationNumber);
            this.panelSerial.Controls.Add(this.stationNumberText);
            this.panelSerial.Controls.Add(this.comboBoxStopBit);
            this.panelSerial.Controls.Add(this.panelNoticeCom);
            this.panelSerial.Controls.Add(this.comboBoxParityBit);
            this.panelSerial.Controls.Add(this.comboBoxDataBit);
            this.panelSerial.Controls.Add(this.label5);
            this.panelSerial.Controls.Add(this.label4);
            this.panelSerial.Controls.Add(this.label3);
            this.panelSerial.Controls.Add(this.comboBoxBuad);
            this.panelSerial.Controls.Add(this.comboBoxCom);
            this.panelSerial.Controls.Add(this.label2);
            this.panelSerial.Controls.Add(this.label1);
            this.panelSerial.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelSerial.Location = new System.Drawing.Point(76, 61);
            this.panelSerial.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSerial.Name = "panelSerial";
            this.panelSerial.Size = new System.Drawing.Size(295, 251);
            this.panelSerial.TabIndex = 3;
            // 
            // stationNumber
            // 
            this.stationNumber.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stationNumber.Location = new System.Drawing.Point(15, 206);
            this.stationNumber.Name = "stationNumber";
            this.stationNumber.Size = new System.Drawing.Size(101, 20);
            this.stationNumber.TabIndex = 12;
            this.stationNumber.Text = "站号:";
            this.stationNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stationNumberText
            // 
            this.stationNumberText.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stationNumberText.Location = new System.Drawing.Point(124, 206);
            this.stationNumberText.Name = "stationNumberText";
            this.stationNumberText.Size = new System.Drawing.Size(140, 26);
            this.stationNumberText.TabIndex = 13;
            this.stationNumberText.Text = "1";
            // 
            // comboBoxStopBit
            // 
            this.comboBoxStopBit.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxStopBit.FormattingEnabled = true;
            this.comboBoxStopBit.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.comboBoxStopBit.Location = new System.Drawing.Point(124, 169);
            this.comboBoxStopBit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxStopBit.Name = "comboBoxStopBit";
            this.comboBoxStopBit.Size = new System.Drawing.Size(140, 27);
            this.comboBoxStopBit.TabIndex = 9;
            this.comboBoxStopBit.SelectedValueChanged += new System.EventHandler(this.comboBoxStopBit_SelectedValueChanged);
            // 
            // panelNoticeCom
            // 
            this.panelNoticeCom.Controls.Add(this.label8);
            this.panelNoticeCom.Controls.Add(this.pictureBoxNoticeCom);
            this.panelNoticeCom.Location = new System.Drawing.Point(3, 7);
            this.panelNoticeCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelNoticeCom.Name = "panelNoticeCom";
            this.panelNoticeCom.Size = new System.Drawing.Size(294, 154);
            this.panelNoticeCom.TabIndex = 5;
            this.panelNoticeCom.Visible = false;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(30, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(169, 19);
            this.label8.TabIndex = 1;
            this.label8.Text = "所选设备不支持串口！";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxNoticeCom
            // 
            this.pictureBoxNoticeCom.Image = global::WELRONOR.Properties.Resources.notice;
            this.pictureBoxNoticeCom.Location = new System.Drawing.Point(17, 0);
            this.pictureBoxNoticeCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBoxNoticeCom.Name = "pictureBoxNoticeCom";
            this.pictureBoxNoticeCom.Size = new System.Drawing.Size(257, 144);
            this.pictureBoxNoticeCom.TabIndex = 0;
            this.pictureBoxNoticeCom.TabStop = false;
            // 
            // comboBoxParityBit
            // 
            this.comboBoxParityBit.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxParityBit.FormattingEnabled = true;
            this.comboBoxParityBit.Items.AddRange(new object[] {
            "无",
            "奇校验",
            "偶校验"});
            this.comboBoxParityBit.Location = new System.Drawing.Point(124, 131);
            this.comboBoxParityBit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxParityBit.Name = "comboBoxParityBit";
            this.comboBoxParityBit.Size = new System.Drawing.Size(140, 27);
            this.comboBoxParityBit.TabIndex = 8;
            this.comboBoxParityBit.SelectedValueChanged += new System.EventHandler(this.comboBoxParityBit_SelectedValueChanged);
            // 
            // comboBoxDataBit
            // 
            this.comboBoxDataBit.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDataBit.FormattingEnabled = true;
            this.comboBoxDataBit.Items.AddRange(new object[] {
            "6",
            "7",
            "8"});
            this.comboBoxDataBit.Location = new System.Drawing.Point(124, 94);
            this.comboBoxDataBit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxDataBit.Name = "comboBoxDataBit";
            this.comboBoxDataBit.Size = new System.Drawing.Size(140, 27);
            this.comboBoxDataBit.TabIndex = 7;
            this.comboBoxDataBit.SelectedValueChanged += new System.EventHandler(this.comboBoxDataBit_SelectedValueChanged);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(15, 172);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 20);
            this.label5.TabIndex = 6;
            this.label5.Text = "停止位:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(15, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 20);
            this.label4.TabIndex = 5;
            this.label4.Text = "校验位:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(15, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "数据位:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxBuad
            // 
            this.comboBoxBuad.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxBuad.FormattingEnabled = true;
            this.comboBoxBuad.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBoxBuad.Location = new System.Drawing.Point(124, 56);
            this.comboBoxBuad.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxBuad.Name = "comboBoxBuad";
            this.comboBoxBuad.Size = new System.Drawing.Size(140, 27);
            this.comboBoxBuad.TabIndex = 3;
            this.comboBoxBuad.SelectedValueChanged += new System.EventHandler(this.comboBoxBuad_SelectedValueChanged);
            // 
            // comboBoxCom
            // 
            this.comboBoxCom.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxCom.FormattingEnabled = true;
            this.comboBoxCom.Location = new System.Drawing.Point(124, 19);
            this.comboBoxCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxCom.Name = "comboBoxCom";
            this.comboBoxCom.Size = new System.Drawing.Size(140, 27);
            this.comboBoxCom.TabIndex = 2;
            this.comboBoxCom.SelectedValueChanged += new System.EventHandler(this.comboBoxCom_SelectedValueChanged);
            this.comboBoxCom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxCom_MouseClick);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "波特率:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTcp
            // 
            this.panelTcp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTcp.Controls.Add(this.panelNoticeTcp);
            this.panelTcp.Controls.Add(this.textBoxPort);
            this.panelTcp.Controls.Add(this.textBoxIp);
            this.panelTcp.Controls.Add(this.label7);
            this.panelTcp.Controls.Add(this.label6);
            this.panelTcp.Enabled = false;
            this.panelTcp.Location = new System.Drawing.Point(457, 61);
            this.panelTcp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelTcp.Name = "panelTcp";
            this.panelTcp.Size = new System.Drawing.Size(295, 251);
            this.panelTcp.TabIndex = 4;
            // 
            // panelNoticeTcp
            // 
            this.panelNoticeTcp.Controls.Add(this.label9);
            this.panelNoticeTcp.Controls.Add(this.pictureBox1);
            this.panelNoticeTcp.Location = new System.Drawing.Point(0, 7);
            this.panelNoticeTcp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelNoticeTcp.Name = "panelNoticeTcp";
            this.panelNoticeTcp.Size = new System.Drawing.Size(294, 154);
            this.panelNoticeTcp.TabIndex = 6;
            this.panelNoticeTcp.Visible = false;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(30, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(196, 71);
            this.label9.TabIndex = 2;
            this.label9.Text = "所选设备不支持网口！";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(17, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(257, 144);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // textBoxPort
            // 
            this.textBoxPort.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPort.Location = new System.Drawing.Point(73, 59);
            this.textBoxPort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(70, 26);
            this.textBoxPort.TabIndex = 13;
            this.textBoxPort.TextChanged += new System.EventHandler(this.textBoxPort_TextChanged);
            this.textBoxPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPort_KeyPress);
            // 
            // textBoxIp
            // 
            this.textBoxIp.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxIp.Location = new System.Drawing.Point(73, 19);
            this.textBoxIp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxIp.Name = "textBoxIp";
            this.textBoxIp.Size = new System.Drawing.Size(198, 26);
            this.textBoxIp.TabIndex = 12;
            this.textBoxIp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIp_KeyPress);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(15, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 20);
            this.label7.TabIndex = 10;
            this.label7.Text = "端口:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(15, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 20);
            this.label6.TabIndex = 11;
            this.label6.Text = "IP  :";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxComQuest
            // 
            this.pictureBoxComQuest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxComQuest.Image = global::WELRONOR.Properties.Resources.question;
            this.pictureBoxComQuest.Location = new System.Drawing.Point(66, 26);
            this.pictureBoxComQuest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBoxComQuest.Name = "pictureBoxComQuest";
            this.pictureBoxComQuest.Size = new System.Drawing.Size(233, 30);
            this.pictureBoxComQuest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxComQuest.TabIndex = 10;
            this.pictureBoxComQuest.TabStop = false;
            this.pictureBoxComQuest.Visible = false;
            this.pictureBoxComQuest.MouseEnter += new System.EventHandler(this.pictureBoxComQuest_MouseEnter);
            this.pictureBoxComQuest.MouseLeave += new System.EventHandler(this.pictureBoxComQuest_MouseLeave);
            // 
            // pictureBoxTcpQuest
            // 
            this.pictureBoxTcpQuest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxTcpQuest.Image = global::WELRONOR.Properties.Resources.question;
            this.pictureBoxTcpQuest.Location = new System.Drawing.Point(439, 26);
            this.pictureBoxTcpQuest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBoxTcpQuest.Name = "pictureBoxTcpQuest";
            this.pictureBoxTcpQuest.Size = new System.Drawing.Size(233, 30);
            this.pictureBoxTcpQuest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxTcpQuest.TabIndex = 11;
            this.pictureBoxTcpQuest.TabStop = false;
            this.pictureBoxTcpQuest.Visible = false;
            this.pictureBoxTcpQuest.MouseEnter += new System.EventHandler(this.pictureBoxTcpQuest_MouseEnter);
            this.pictureBoxTcpQuest.MouseLeave += new System.EventHandler(this.pictureBoxTcpQuest_MouseLeave);
            // 
            // Form_GuidePage4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(828, 442);
            this.Controls.Add(this.panelTcp);
            this.Controls.Add(this.radioButtonSerial);
            this.Controls.Add(this.panelSerial);
            this.Controls.Add(this.radioButtonTcp);
            this.Controls.Add(this.pictureBoxComQuest);
            this.Controls.Add(this.pictureBoxTcpQuest);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Form_GuidePage4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_GuidePage4";
            this.Load += new System.EventHandler(this.Form_GuidePage4_Load);
            this.panelSerial.ResumeLayout(false);
            this.panelSerial.PerformLayout();
            this.panelNoticeCom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNoticeCom)).EndInit();
            this.panelTcp.ResumeLayout(false);
            this.panelTcp.PerformLayout();
            this.panelNoticeTcp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxComQuest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTcpQuest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonSerial;
        private System.Windows.Forms.RadioButton radioButtonTcp;
        private System.Windows.Forms.Panel panelSerial;
        private System.Windows.Forms.Panel panelTcp;
        private System.Windows.Forms.ComboBox comboBoxBuad;
        private System.Windows.Forms.ComboBox comboBoxCom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxParityBit;
        private System.Windows.Forms.ComboBox comboBoxDataBit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxStopBit;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.TextBox textBoxIp;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelNoticeCom;
        private System.Windows.Forms.PictureBox pictureBoxNoticeCom;
        private System.Windows.Forms.Panel panelNoticeTcp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBoxComQuest;
        private System.Windows.Forms.PictureBox pictureBoxTcpQuest;
        private System.Windows.Forms.Label stationNumber;
        private System.Windows.Forms.TextBox stationNumberText;
    }
}
