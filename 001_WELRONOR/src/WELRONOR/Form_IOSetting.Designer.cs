namespace WELRONOR
{
    partial class Form_IOSetting
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer8 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewDI = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label_FilteringTime = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxFilteringTime = new System.Windows.Forms.TextBox();
            this.dataGridViewDO = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxForce = new System.Windows.Forms.GroupBox();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.groupBox_InputSignalForced = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxDI2 = new System.Windows.Forms.CheckBox();
            this.checkBoxDI3 = new System.Windows.Forms.CheckBox();
            this.checkBoxDI4 = new System.Windows.Forms.CheckBox();
            this.checkBoxDI5 = new System.Windows.Forms.CheckBox();
            this.checkBoxDI6 = new System.Windows.Forms.CheckBox();
            this.checkBoxDI7 = new System.Windows.Forms.CheckBox();
            this.checkBoxDI8 = new System.Windows.Forms.CheckBox();
            this.checkBoxDI1 = new System.Windows.Forms.CheckBox();
            this.label_InputSignalName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox_OutputSignalForced = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxDO1 = new System.Windows.Forms.CheckBox();
            this.checkBoxDO2 = new System.Windows.Forms.CheckBox();
            this.checkBoxDO3 = new System.Windows.Forms.CheckBox();
            this.checkBoxDO4 = new System.Windows.Forms.CheckBox();
            this.checkBoxDO5 = new System.Windows.Forms.CheckBox();
            this.label_OutputSignalName = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button_Write = new System.Windows.Forms.Button();
            this.button_Read = new System.Windows.Forms.Button();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelProgressBarPercentage = new System.Windows.Forms.Label();
            this.signalNameDI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnableDI = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FunctionDI = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pinDefinitionDI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalNameDO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.enableDO = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.functionDO = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.effectiveDelayDO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvalidDelayDO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pinDefinitionDO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).BeginInit();
            this.splitContainer8.Panel1.SuspendLayout();
            this.splitContainer8.Panel2.SuspendLayout();
            this.splitContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDI)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxForce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.groupBox_InputSignalForced.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox_OutputSignalForced.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.Panel2.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer1.Size = new System.Drawing.Size(800, 398);
            this.splitContainer1.SplitterDistance = 501;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2.Controls.Add(this.panel3);
            this.splitContainer2.Size = new System.Drawing.Size(501, 398);
            this.splitContainer2.SplitterDistance = 192;
            this.splitContainer2.SplitterWidth = 3;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.splitContainer8);
            this.splitContainer3.Panel2.Controls.Add(this.dataGridViewDO);
            this.splitContainer3.Size = new System.Drawing.Size(501, 192);
            this.splitContainer3.SplitterDistance = 204;
            this.splitContainer3.SplitterWidth = 3;
            this.splitContainer3.TabIndex = 0;
            // 
            // splitContainer8
            // 
            this.splitContainer8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer8.Location = new System.Drawing.Point(0, 0);
            this.splitContainer8.Name = "splitContainer8";
            this.splitContainer8.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer8.Panel1.Controls.Add(this.dataGridViewDI);
            this.splitContainer8.Panel2.Controls.Add(this.tableLayoutPanel3);
            this.splitContainer8.Panel2MinSize = 10;
            this.splitContainer8.Size = new System.Drawing.Size(204, 192);
            this.splitContainer8.SplitterDistance = 156;
            this.splitContainer8.TabIndex = 1;
            // 
            // dataGridViewDI
            // 
            this.dataGridViewDI.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dataGridViewDI.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewDI.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDI.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.signalNameDI,
            this.EnableDI,
            this.FunctionDI,
            this.pinDefinitionDI});
            this.dataGridViewDI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDI.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewDI.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewDI.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewDI.Name = "dataGridViewDI";
            this.dataGridViewDI.RowHeadersVisible = false;
            this.dataGridViewDI.RowTemplate.Height = 23;
            this.dataGridViewDI.Size = new System.Drawing.Size(202, 154);
            this.dataGridViewDI.TabIndex = 0;
            this.dataGridViewDI.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDI_CellContentClick);
            this.dataGridViewDI.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewDI_EditingControlShowing);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.tableLayoutPanel3.Controls.Add(this.label_FilteringTime, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label19, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBoxFilteringTime, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(202, 30);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label_FilteringTime
            // 
            this.label_FilteringTime.AutoEllipsis = true;
            this.label_FilteringTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_FilteringTime.Location = new System.Drawing.Point(4, 4);
            this.label_FilteringTime.Margin = new System.Windows.Forms.Padding(3);
            this.label_FilteringTime.Name = "label_FilteringTime";
            this.label_FilteringTime.Size = new System.Drawing.Size(61, 22);
            this.label_FilteringTime.TabIndex = 0;
            this.label_FilteringTime.Text = "DI滤波时间";
            this.label_FilteringTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.AutoEllipsis = true;
            this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label19.Location = new System.Drawing.Point(168, 4);
            this.label19.Margin = new System.Windows.Forms.Padding(3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(30, 22);
            this.label19.TabIndex = 1;
            this.label19.Text = "ms";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxFilteringTime
            // 
            this.textBoxFilteringTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxFilteringTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFilteringTime.Location = new System.Drawing.Point(72, 4);
            this.textBoxFilteringTime.Name = "textBoxFilteringTime";
            this.textBoxFilteringTime.Size = new System.Drawing.Size(88, 21);
            this.textBoxFilteringTime.TabIndex = 2;
            this.textBoxFilteringTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxFilteringTime.TextChanged += new System.EventHandler(this.FilteringTime_TextChanged);
            // 
            // dataGridViewDO
            // 
            this.dataGridViewDO.AllowUserToAddRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.AliceBlue;
            this.dataGridViewDO.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewDO.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewDO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDO.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.signalNameDO,
            this.enableDO,
            this.functionDO,
            this.effectiveDelayDO,
            this.InvalidDelayDO,
            this.pinDefinitionDO});
            this.dataGridViewDO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDO.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewDO.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewDO.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewDO.Name = "dataGridViewDO";
            this.dataGridViewDO.RowHeadersVisible = false;
            this.dataGridViewDO.RowTemplate.Height = 23;
            this.dataGridViewDO.Size = new System.Drawing.Size(294, 192);
            this.dataGridViewDO.TabIndex = 0;
            this.dataGridViewDO.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDO_CellContentClick);
            this.dataGridViewDO.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridViewDO_CellParsing);
            this.dataGridViewDO.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewDO_EditingControlShowing);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(501, 203);
            this.panel3.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.Panel1.Controls.Add(this.panel1);
            this.splitContainer4.Panel2.Controls.Add(this.panel2);
            this.splitContainer4.Size = new System.Drawing.Size(296, 398);
            this.splitContainer4.SplitterDistance = 192;
            this.splitContainer4.SplitterWidth = 3;
            this.splitContainer4.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBoxForce);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(296, 192);
            this.panel1.TabIndex = 0;
            // 
            // groupBoxForce
            // 
            this.groupBoxForce.Controls.Add(this.splitContainer5);
            this.groupBoxForce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxForce.Location = new System.Drawing.Point(0, 0);
            this.groupBoxForce.Name = "groupBoxForce";
            this.groupBoxForce.Size = new System.Drawing.Size(294, 190);
            this.groupBoxForce.TabIndex = 0;
            this.groupBoxForce.TabStop = false;
            this.groupBoxForce.Text = "强制";
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(3, 17);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer5.Panel1.Controls.Add(this.groupBox_InputSignalForced);
            this.splitContainer5.Panel2.Controls.Add(this.groupBox_OutputSignalForced);
            this.splitContainer5.Size = new System.Drawing.Size(288, 170);
            this.splitContainer5.SplitterDistance = 88;
            this.splitContainer5.TabIndex = 0;
            // 
            // groupBox_InputSignalForced
            // 
            this.groupBox_InputSignalForced.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox_InputSignalForced.Controls.Add(this.tableLayoutPanel2);
            this.groupBox_InputSignalForced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_InputSignalForced.Location = new System.Drawing.Point(0, 0);
            this.groupBox_InputSignalForced.Name = "groupBox_InputSignalForced";
            this.groupBox_InputSignalForced.Size = new System.Drawing.Size(288, 88);
            this.groupBox_InputSignalForced.TabIndex = 0;
            this.groupBox_InputSignalForced.TabStop = false;
            this.groupBox_InputSignalForced.Text = "输入信号强制";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 9;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.44F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.57F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.57F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.57F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.57F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.57F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.57F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.57F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.57F));
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDI2, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDI3, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDI4, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDI5, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDI6, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDI7, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDI8, 8, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDI1, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label_InputSignalName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label4, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label5, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.label6, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.label7, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.label8, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.label9, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(282, 68);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // checkBoxDI2
            // 
            this.checkBoxDI2.AutoSize = true;
            this.checkBoxDI2.Location = new System.Drawing.Point(101, 37);
            this.checkBoxDI2.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDI2.Name = "checkBoxDI2";
            this.checkBoxDI2.Size = new System.Drawing.Size(14, 14);
            this.checkBoxDI2.TabIndex = 1;
            this.checkBoxDI2.UseVisualStyleBackColor = true;
            this.checkBoxDI2.CheckedChanged += new System.EventHandler(this.checkBoxDI2_CheckedChanged);
            // 
            // checkBoxDI3
            // 
            this.checkBoxDI3.AutoSize = true;
            this.checkBoxDI3.Location = new System.Drawing.Point(127, 37);
            this.checkBoxDI3.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDI3.Name = "checkBoxDI3";
            this.checkBoxDI3.Size = new System.Drawing.Size(14, 14);
            this.checkBoxDI3.TabIndex = 2;
            this.checkBoxDI3.UseVisualStyleBackColor = true;
            this.checkBoxDI3.CheckedChanged += new System.EventHandler(this.checkBoxDI3_CheckedChanged);
            // 
            // checkBoxDI4
            // 
            this.checkBoxDI4.AutoSize = true;
            this.checkBoxDI4.Location = new System.Drawing.Point(153, 37);
            this.checkBoxDI4.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDI4.Name = "checkBoxDI4";
            this.checkBoxDI4.Size = new System.Drawing.Size(14, 14);
            this.checkBoxDI4.TabIndex = 3;
            this.checkBoxDI4.UseVisualStyleBackColor = true;
            this.checkBoxDI4.CheckedChanged += new System.EventHandler(this.checkBoxDI4_CheckedChanged);
            // 
            // checkBoxDI5
            // 
            this.checkBoxDI5.AutoSize = true;
            this.checkBoxDI5.Location = new System.Drawing.Point(179, 37);
            this.checkBoxDI5.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDI5.Name = "checkBoxDI5";
            this.checkBoxDI5.Size = new System.Drawing.Size(14, 14);
            this.checkBoxDI5.TabIndex = 4;
            this.checkBoxDI5.UseVisualStyleBackColor = true;
            this.checkBoxDI5.CheckedChanged += new System.EventHandler(this.checkBoxDI5_CheckedChanged);
            // 
            // checkBoxDI6
            // 
            this.checkBoxDI6.AutoSize = true;
            this.checkBoxDI6.Location = new System.Drawing.Point(205, 37);
            this.checkBoxDI6.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDI6.Name = "checkBoxDI6";
            this.checkBoxDI6.Size = new System.Drawing.Size(14, 14);
            this.checkBoxDI6.TabIndex = 5;
            this.checkBoxDI6.UseVisualStyleBackColor = true;
            this.checkBoxDI6.CheckedChanged += new System.EventHandler(this.checkBoxDI6_CheckedChanged);
            // 
            // checkBoxDI7
            // 
            this.checkBoxDI7.AutoSize = true;
            this.checkBoxDI7.Location = new System.Drawing.Point(231, 37);
            this.checkBoxDI7.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDI7.Name = "checkBoxDI7";
            this.checkBoxDI7.Size = new System.Drawing.Size(14, 14);
            this.checkBoxDI7.TabIndex = 6;
            this.checkBoxDI7.UseVisualStyleBackColor = true;
            this.checkBoxDI7.CheckedChanged += new System.EventHandler(this.checkBoxDI7_CheckedChanged);
            // 
            // checkBoxDI8
            // 
            this.checkBoxDI8.AutoSize = true;
            this.checkBoxDI8.Location = new System.Drawing.Point(257, 37);
            this.checkBoxDI8.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDI8.Name = "checkBoxDI8";
            this.checkBoxDI8.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDI8.TabIndex = 7;
            this.checkBoxDI8.UseVisualStyleBackColor = true;
            this.checkBoxDI8.CheckedChanged += new System.EventHandler(this.checkBoxDI8_CheckedChanged);
            // 
            // checkBoxDI1
            // 
            this.checkBoxDI1.AutoSize = true;
            this.checkBoxDI1.Location = new System.Drawing.Point(75, 37);
            this.checkBoxDI1.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDI1.Name = "checkBoxDI1";
            this.checkBoxDI1.Size = new System.Drawing.Size(14, 14);
            this.checkBoxDI1.TabIndex = 0;
            this.checkBoxDI1.UseVisualStyleBackColor = true;
            this.checkBoxDI1.CheckedChanged += new System.EventHandler(this.checkBoxDI1_CheckedChanged);
            // 
            // label_InputSignalName
            // 
            this.label_InputSignalName.AutoSize = true;
            this.label_InputSignalName.Location = new System.Drawing.Point(3, 0);
            this.label_InputSignalName.Name = "label_InputSignalName";
            this.label_InputSignalName.Size = new System.Drawing.Size(53, 12);
            this.label_InputSignalName.TabIndex = 8;
            this.label_InputSignalName.Text = "信号名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(69, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 24);
            this.label2.TabIndex = 9;
            this.label2.Text = "DI1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(95, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 24);
            this.label3.TabIndex = 10;
            this.label3.Text = "DI2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(121, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 24);
            this.label4.TabIndex = 11;
            this.label4.Text = "DI3";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(147, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 24);
            this.label5.TabIndex = 12;
            this.label5.Text = "DI4";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(173, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 24);
            this.label6.TabIndex = 13;
            this.label6.Text = "DI5";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(199, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 24);
            this.label7.TabIndex = 14;
            this.label7.Text = "DI6";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(225, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 24);
            this.label8.TabIndex = 15;
            this.label8.Text = "DI7";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(251, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = "DI8";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 34);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 17;
            this.label10.Text = "ON/OFF";
            // 
            // groupBox_OutputSignalForced
            // 
            this.groupBox_OutputSignalForced.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox_OutputSignalForced.Controls.Add(this.tableLayoutPanel1);
            this.groupBox_OutputSignalForced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_OutputSignalForced.Location = new System.Drawing.Point(0, 0);
            this.groupBox_OutputSignalForced.Name = "groupBox_OutputSignalForced";
            this.groupBox_OutputSignalForced.Size = new System.Drawing.Size(288, 78);
            this.groupBox_OutputSignalForced.TabIndex = 1;
            this.groupBox_OutputSignalForced.TabStop = false;
            this.groupBox_OutputSignalForced.Text = "输出信号强制";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.66412F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.26718F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.26718F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.26718F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.26718F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.26718F));
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDO1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDO2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDO3, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDO4, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDO5, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_OutputSignalName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label13, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label14, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label15, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label16, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label17, 5, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(282, 58);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // checkBoxDO1
            // 
            this.checkBoxDO1.AutoSize = true;
            this.checkBoxDO1.Location = new System.Drawing.Point(75, 32);
            this.checkBoxDO1.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDO1.Name = "checkBoxDO1";
            this.checkBoxDO1.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDO1.TabIndex = 1;
            this.checkBoxDO1.UseVisualStyleBackColor = true;
            this.checkBoxDO1.CheckedChanged += new System.EventHandler(this.checkBoxDO1_CheckedChanged);
            // 
            // checkBoxDO2
            // 
            this.checkBoxDO2.AutoSize = true;
            this.checkBoxDO2.Location = new System.Drawing.Point(118, 32);
            this.checkBoxDO2.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDO2.Name = "checkBoxDO2";
            this.checkBoxDO2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDO2.TabIndex = 2;
            this.checkBoxDO2.UseVisualStyleBackColor = true;
            this.checkBoxDO2.CheckedChanged += new System.EventHandler(this.checkBoxDO2_CheckedChanged);
            // 
            // checkBoxDO3
            // 
            this.checkBoxDO3.AutoSize = true;
            this.checkBoxDO3.Location = new System.Drawing.Point(161, 32);
            this.checkBoxDO3.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDO3.Name = "checkBoxDO3";
            this.checkBoxDO3.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDO3.TabIndex = 3;
            this.checkBoxDO3.UseVisualStyleBackColor = true;
            this.checkBoxDO3.CheckedChanged += new System.EventHandler(this.checkBoxDO3_CheckedChanged);
            // 
            // checkBoxDO4
            // 
            this.checkBoxDO4.AutoSize = true;
            this.checkBoxDO4.Location = new System.Drawing.Point(204, 32);
            this.checkBoxDO4.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDO4.Name = "checkBoxDO4";
            this.checkBoxDO4.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDO4.TabIndex = 4;
            this.checkBoxDO4.UseVisualStyleBackColor = true;
            this.checkBoxDO4.CheckedChanged += new System.EventHandler(this.checkBoxDO4_CheckedChanged);
            // 
            // checkBoxDO5
            // 
            this.checkBoxDO5.AutoSize = true;
            this.checkBoxDO5.Location = new System.Drawing.Point(247, 32);
            this.checkBoxDO5.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxDO5.Name = "checkBoxDO5";
            this.checkBoxDO5.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDO5.TabIndex = 5;
            this.checkBoxDO5.UseVisualStyleBackColor = true;
            this.checkBoxDO5.CheckedChanged += new System.EventHandler(this.checkBoxDO5_CheckedChanged);
            // 
            // label_OutputSignalName
            // 
            this.label_OutputSignalName.AutoSize = true;
            this.label_OutputSignalName.Location = new System.Drawing.Point(3, 0);
            this.label_OutputSignalName.Name = "label_OutputSignalName";
            this.label_OutputSignalName.Size = new System.Drawing.Size(53, 12);
            this.label_OutputSignalName.TabIndex = 6;
            this.label_OutputSignalName.Text = "信号名称";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 18;
            this.label12.Text = "ON/OFF";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(66, 0);
            this.label13.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 12);
            this.label13.TabIndex = 19;
            this.label13.Text = "DO1";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(109, 0);
            this.label14.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(23, 12);
            this.label14.TabIndex = 20;
            this.label14.Text = "DO2";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(152, 0);
            this.label15.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(23, 12);
            this.label15.TabIndex = 21;
            this.label15.Text = "DO3";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(195, 0);
            this.label16.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(23, 12);
            this.label16.TabIndex = 22;
            this.label16.Text = "DO4";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(238, 0);
            this.label17.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(23, 12);
            this.label17.TabIndex = 23;
            this.label17.Text = "DO5";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(296, 203);
            this.panel2.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(800, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // button_Write
            // 
            this.button_Write.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.button_Write.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Write.ForeColor = System.Drawing.Color.White;
            this.button_Write.Location = new System.Drawing.Point(459, 0);
            this.button_Write.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(108, 24);
            this.button_Write.TabIndex = 1;
            this.button_Write.Text = "写入";
            this.button_Write.UseVisualStyleBackColor = false;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // button_Read
            // 
            this.button_Read.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.button_Read.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Read.ForeColor = System.Drawing.Color.White;
            this.button_Read.Location = new System.Drawing.Point(231, 0);
            this.button_Read.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(108, 24);
            this.button_Read.TabIndex = 0;
            this.button_Read.Text = "读取";
            this.button_Read.UseVisualStyleBackColor = false;
            this.button_Read.Click += new System.EventHandler(this.button_Read_Click);
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer6.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainer6.Panel2.Controls.Add(this.splitContainer7);
            this.splitContainer6.Size = new System.Drawing.Size(800, 450);
            this.splitContainer6.SplitterDistance = 398;
            this.splitContainer6.SplitterWidth = 1;
            this.splitContainer6.TabIndex = 1;
            // 
            // splitContainer7
            // 
            this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer7.Location = new System.Drawing.Point(0, 0);
            this.splitContainer7.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer7.Name = "splitContainer7";
            this.splitContainer7.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer7.Panel1.Controls.Add(this.progressBar1);
            this.splitContainer7.Panel1MinSize = 4;
            this.splitContainer7.Panel2.Controls.Add(this.tableLayoutPanel4);
            this.splitContainer7.Panel2MinSize = 4;
            this.splitContainer7.Size = new System.Drawing.Size(800, 51);
            this.splitContainer7.SplitterDistance = 23;
            this.splitContainer7.SplitterWidth = 1;
            this.splitContainer7.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 7;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.Controls.Add(this.button_Write, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_Read, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelProgressBarPercentage, 3, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(800, 27);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // labelProgressBarPercentage
            // 
            this.labelProgressBarPercentage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelProgressBarPercentage.AutoSize = true;
            this.labelProgressBarPercentage.Location = new System.Drawing.Point(399, 7);
            this.labelProgressBarPercentage.Margin = new System.Windows.Forms.Padding(3);
            this.labelProgressBarPercentage.Name = "labelProgressBarPercentage";
            this.labelProgressBarPercentage.Size = new System.Drawing.Size(0, 12);
            this.labelProgressBarPercentage.TabIndex = 2;
            this.labelProgressBarPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // signalNameDI
            // 
            this.signalNameDI.HeaderText = "信号名称";
            this.signalNameDI.MinimumWidth = 70;
            this.signalNameDI.Name = "signalNameDI";
            this.signalNameDI.ReadOnly = true;
            this.signalNameDI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signalNameDI.Width = 70;
            // 
            // EnableDI
            // 
            this.EnableDI.HeaderText = "启用";
            this.EnableDI.MinimumWidth = 70;
            this.EnableDI.Name = "EnableDI";
            this.EnableDI.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EnableDI.Width = 70;
            // 
            // FunctionDI
            // 
            this.FunctionDI.HeaderText = "功能";
            this.FunctionDI.Items.AddRange(new object[] {
            "111",
            "222",
            "333",
            "444",
            "555"});
            this.FunctionDI.MinimumWidth = 200;
            this.FunctionDI.Name = "FunctionDI";
            this.FunctionDI.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FunctionDI.Width = 200;
            // 
            // pinDefinitionDI
            // 
            this.pinDefinitionDI.HeaderText = "引脚定义";
            this.pinDefinitionDI.MinimumWidth = 70;
            this.pinDefinitionDI.Name = "pinDefinitionDI";
            this.pinDefinitionDI.ReadOnly = true;
            this.pinDefinitionDI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pinDefinitionDI.Width = 70;
            // 
            // signalNameDO
            // 
            this.signalNameDO.HeaderText = "信号名称";
            this.signalNameDO.MinimumWidth = 70;
            this.signalNameDO.Name = "signalNameDO";
            this.signalNameDO.ReadOnly = true;
            this.signalNameDO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signalNameDO.Width = 70;
            // 
            // enableDO
            // 
            this.enableDO.HeaderText = "启用";
            this.enableDO.MinimumWidth = 70;
            this.enableDO.Name = "enableDO";
            this.enableDO.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.enableDO.Width = 70;
            // 
            // functionDO
            // 
            this.functionDO.HeaderText = "功能";
            this.functionDO.MinimumWidth = 200;
            this.functionDO.Name = "functionDO";
            this.functionDO.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.functionDO.Width = 200;
            // 
            // effectiveDelayDO
            // 
            this.effectiveDelayDO.HeaderText = "有效延迟";
            this.effectiveDelayDO.MinimumWidth = 70;
            this.effectiveDelayDO.Name = "effectiveDelayDO";
            this.effectiveDelayDO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.effectiveDelayDO.Width = 70;
            // 
            // InvalidDelayDO
            // 
            this.InvalidDelayDO.HeaderText = "无效延迟";
            this.InvalidDelayDO.MinimumWidth = 70;
            this.InvalidDelayDO.Name = "InvalidDelayDO";
            this.InvalidDelayDO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.InvalidDelayDO.Width = 70;
            // 
            // pinDefinitionDO
            // 
            this.pinDefinitionDO.HeaderText = "引脚定义";
            this.pinDefinitionDO.MinimumWidth = 120;
            this.pinDefinitionDO.Name = "pinDefinitionDO";
            this.pinDefinitionDO.ReadOnly = true;
            this.pinDefinitionDO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pinDefinitionDO.Width = 120;
            // 
            // Form_IOSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainer6);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "Form_IOSetting";
            this.Text = "IO 设定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_IOSetting_FormClosing);
            this.Load += new System.EventHandler(this.Form_IOSetting_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer8.Panel1.ResumeLayout(false);
            this.splitContainer8.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).EndInit();
            this.splitContainer8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDI)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDO)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBoxForce.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.groupBox_InputSignalForced.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox_OutputSignalForced.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
            this.splitContainer7.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.DataGridView dataGridViewDO;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView dataGridViewDI;
        private System.Windows.Forms.GroupBox groupBoxForce;
        private System.Windows.Forms.GroupBox groupBox_OutputSignalForced;
        private System.Windows.Forms.GroupBox groupBox_InputSignalForced;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox checkBoxDI1;
        private System.Windows.Forms.CheckBox checkBoxDI2;
        private System.Windows.Forms.CheckBox checkBoxDI3;
        private System.Windows.Forms.CheckBox checkBoxDI4;
        private System.Windows.Forms.CheckBox checkBoxDI5;
        private System.Windows.Forms.CheckBox checkBoxDI6;
        private System.Windows.Forms.CheckBox checkBoxDI7;
        private System.Windows.Forms.CheckBox checkBoxDI8;
        private System.Windows.Forms.CheckBox checkBoxDO1;
        private System.Windows.Forms.CheckBox checkBoxDO2;
        private System.Windows.Forms.CheckBox checkBoxDO3;
        private System.Windows.Forms.CheckBox checkBoxDO4;
        private System.Windows.Forms.CheckBox checkBoxDO5;
        private System.Windows.Forms.Label label_InputSignalName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label_OutputSignalName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button button_Write;
        private System.Windows.Forms.Button button_Read;
        private System.Windows.Forms.SplitContainer splitContainer8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label_FilteringTime;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxFilteringTime;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label labelProgressBarPercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalNameDI;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableDI;
        private System.Windows.Forms.DataGridViewComboBoxColumn FunctionDI;
        private System.Windows.Forms.DataGridViewTextBoxColumn pinDefinitionDI;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalNameDO;
        private System.Windows.Forms.DataGridViewCheckBoxColumn enableDO;
        private System.Windows.Forms.DataGridViewComboBoxColumn functionDO;
        private System.Windows.Forms.DataGridViewTextBoxColumn effectiveDelayDO;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvalidDelayDO;
        private System.Windows.Forms.DataGridViewTextBoxColumn pinDefinitionDO;
    }
}
