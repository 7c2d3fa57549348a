namespace WELRONOR
{
    partial class Form_AlarmRecord
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        //窗体布局控件
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer3;

        private System.Windows.Forms.Button historyFind;
        private System.Windows.Forms.Label startTime;
        private System.Windows.Forms.DateTimePicker endDateTimePicker;
         private System.Windows.Forms.DateTimePicker startDateTimePicker;
        private System.Windows.Forms.Label endTime;
        //窗体数据控件
        private System.Windows.Forms.DataGridView historyDataGridView;


        private System.Windows.Forms.DataGridView realTimeDataGridView; //实时测试数据结果表
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn faultNames;
        private System.Windows.Forms.DataGridViewTextBoxColumn faultCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn faultDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn speedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn busVoltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn effectiveCurrent;
        private System.Windows.Forms.DataGridViewTextBoxColumn runTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn historydateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn historyfaultNames;
        private System.Windows.Forms.DataGridViewTextBoxColumn historyfaultCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn historyfaultDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn historyspeedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn historybusVoltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn historyeffectiveCurrent;
        private System.Windows.Forms.DataGridViewTextBoxColumn historyrunTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_AlarmRecord));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.realTimeDataGridView = new System.Windows.Forms.DataGridView();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.historyFind = new System.Windows.Forms.Button();
            this.startTime = new System.Windows.Forms.Label();
            this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endTime = new System.Windows.Forms.Label();
            this.historyDataGridView = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.faultNames = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.faultCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.faultDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.speedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.busVoltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.effectiveCurrent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.runTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historydateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historyfaultNames = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historyfaultCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historyfaultDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historyspeedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historybusVoltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historyeffectiveCurrent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historyrunTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.realTimeDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.realTimeDataGridView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(925, 586);
            this.splitContainer1.SplitterDistance = 122;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // realTimeDataGridView
            // 
            this.realTimeDataGridView.AllowUserToAddRows = false;
            this.realTimeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.realTimeDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.realTimeDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.realTimeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.realTimeDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dateTime,
            this.faultNames,
            this.faultCode,
            this.faultDescription,
            this.speedValue,
            this.busVoltage,
            this.effectiveCurrent,
            this.runTime,
            this.Column1});
            this.realTimeDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeDataGridView.Location = new System.Drawing.Point(0, 0);
            this.realTimeDataGridView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.realTimeDataGridView.Name = "realTimeDataGridView";
            this.realTimeDataGridView.RowTemplate.Height = 23;
            this.realTimeDataGridView.Size = new System.Drawing.Size(925, 122);
            this.realTimeDataGridView.TabIndex = 7;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.historyFind);
            this.splitContainer3.Panel1.Controls.Add(this.startTime);
            this.splitContainer3.Panel1.Controls.Add(this.endDateTimePicker);
            this.splitContainer3.Panel1.Controls.Add(this.startDateTimePicker);
            this.splitContainer3.Panel1.Controls.Add(this.endTime);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.historyDataGridView);
            this.splitContainer3.Size = new System.Drawing.Size(925, 459);
            this.splitContainer3.SplitterDistance = 44;
            this.splitContainer3.SplitterWidth = 5;
            this.splitContainer3.TabIndex = 0;
            // 
            // historyFind
            // 
            this.historyFind.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.historyFind.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.historyFind.Image = global::WELRONOR.Properties.Resources.historyFind;
            this.historyFind.Location = new System.Drawing.Point(747, 11);
            this.historyFind.Margin = new System.Windows.Forms.Padding(0);
            this.historyFind.Name = "historyFind";
            this.historyFind.Size = new System.Drawing.Size(115, 22);
            this.historyFind.TabIndex = 16;
            this.historyFind.Text = "历史查询";
            this.historyFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.historyFind.UseVisualStyleBackColor = true;
            this.historyFind.Click += new System.EventHandler(this.historyFind_Click);
            // 
            // startTime
            // 
            this.startTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startTime.AutoSize = true;
            this.startTime.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.startTime.Location = new System.Drawing.Point(56, 15);
            this.startTime.Name = "startTime";
            this.startTime.Size = new System.Drawing.Size(55, 15);
            this.startTime.TabIndex = 13;
            this.startTime.Text = "开始时间";
            // 
            // endDateTimePicker
            // 
            this.endDateTimePicker.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.endDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.endDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.endDateTimePicker.Location = new System.Drawing.Point(511, 12);
            this.endDateTimePicker.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.Size = new System.Drawing.Size(233, 21);
            this.endDateTimePicker.TabIndex = 15;
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startDateTimePicker.Location = new System.Drawing.Point(148, 12);
            this.startDateTimePicker.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.Size = new System.Drawing.Size(233, 21);
            this.startDateTimePicker.TabIndex = 12;
            // 
            // endTime
            // 
            this.endTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.endTime.AutoSize = true;
            this.endTime.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.endTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.endTime.Location = new System.Drawing.Point(416, 15);
            this.endTime.Name = "endTime";
            this.endTime.Size = new System.Drawing.Size(55, 15);
            this.endTime.TabIndex = 14;
            this.endTime.Text = "结束时间";
            // 
            // historyDataGridView
            // 
            this.historyDataGridView.AllowUserToAddRows = false;
            this.historyDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.historyDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.historyDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.historyDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.historyDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.historydateTime,
            this.historyfaultNames,
            this.historyfaultCode,
            this.historyfaultDescription,
            this.historyspeedValue,
            this.historybusVoltage,
            this.historyeffectiveCurrent,
            this.historyrunTime,
            this.dataGridViewTextBoxColumn1});
            this.historyDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyDataGridView.Location = new System.Drawing.Point(0, 0);
            this.historyDataGridView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.historyDataGridView.Name = "historyDataGridView";
            this.historyDataGridView.RowTemplate.Height = 23;
            this.historyDataGridView.Size = new System.Drawing.Size(925, 410);
            this.historyDataGridView.TabIndex = 3;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dateTime
            // 
            this.dateTime.DataPropertyName = "当前时间";
            this.dateTime.HeaderText = "当前时间";
            this.dateTime.MinimumWidth = 98;
            this.dateTime.Name = "dateTime";
            // 
            // faultNames
            // 
            this.faultNames.DataPropertyName = "故障名称";
            this.faultNames.HeaderText = "故障名称";
            this.faultNames.MinimumWidth = 98;
            this.faultNames.Name = "faultNames";
            // 
            // faultCode
            // 
            this.faultCode.DataPropertyName = "故障代码";
            this.faultCode.HeaderText = "故障代码";
            this.faultCode.MinimumWidth = 80;
            this.faultCode.Name = "faultCode";
            // 
            // faultDescription
            // 
            this.faultDescription.DataPropertyName = "故障说明";
            this.faultDescription.HeaderText = "故障说明";
            this.faultDescription.MinimumWidth = 80;
            this.faultDescription.Name = "faultDescription";
            // 
            // speedValue
            // 
            this.speedValue.DataPropertyName = "速度值 (rpm)";
            this.speedValue.HeaderText = "速度值 (rpm)";
            this.speedValue.MinimumWidth = 120;
            this.speedValue.Name = "speedValue";
            // 
            // busVoltage
            // 
            this.busVoltage.DataPropertyName = "母线电压 (V)";
            this.busVoltage.HeaderText = "母线电压 (V)";
            this.busVoltage.MinimumWidth = 98;
            this.busVoltage.Name = "busVoltage";
            // 
            // effectiveCurrent
            // 
            this.effectiveCurrent.DataPropertyName = "有效电流 (A)";
            this.effectiveCurrent.HeaderText = "有效电流 (A)";
            this.effectiveCurrent.MinimumWidth = 98;
            this.effectiveCurrent.Name = "effectiveCurrent";
            // 
            // runTime
            // 
            this.runTime.DataPropertyName = "运行时间 (Min)";
            this.runTime.HeaderText = "运行时间 (Min)";
            this.runTime.MinimumWidth = 98;
            this.runTime.Name = "runTime";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.MinimumWidth = 130;
            this.Column1.Name = "Column1";
            // 
            // historydateTime
            // 
            this.historydateTime.DataPropertyName = "历史查询时间";
            this.historydateTime.HeaderText = "历史查询时间";
            this.historydateTime.MinimumWidth = 98;
            this.historydateTime.Name = "historydateTime";
            // 
            // historyfaultNames
            // 
            this.historyfaultNames.DataPropertyName = "故障名称";
            this.historyfaultNames.HeaderText = "故障名称";
            this.historyfaultNames.MinimumWidth = 98;
            this.historyfaultNames.Name = "historyfaultNames";
            // 
            // historyfaultCode
            // 
            this.historyfaultCode.DataPropertyName = "故障代码";
            this.historyfaultCode.HeaderText = "故障代码";
            this.historyfaultCode.MinimumWidth = 80;
            this.historyfaultCode.Name = "historyfaultCode";
            // 
            // historyfaultDescription
            // 
            this.historyfaultDescription.DataPropertyName = "故障说明";
            this.historyfaultDescription.HeaderText = "故障说明";
            this.historyfaultDescription.MinimumWidth = 80;
            this.historyfaultDescription.Name = "historyfaultDescription";
            // 
            // historyspeedValue
            // 
            this.historyspeedValue.DataPropertyName = "速度值 (rpm)";
            this.historyspeedValue.HeaderText = "速度值 (rpm)";
            this.historyspeedValue.MinimumWidth = 120;
            this.historyspeedValue.Name = "historyspeedValue";
            // 
            // historybusVoltage
            // 
            this.historybusVoltage.DataPropertyName = "母线电压 (V)";
            this.historybusVoltage.HeaderText = "母线电压 (V)";
            this.historybusVoltage.MinimumWidth = 98;
            this.historybusVoltage.Name = "historybusVoltage";
            // 
            // historyeffectiveCurrent
            // 
            this.historyeffectiveCurrent.DataPropertyName = "有效电流 (A)";
            this.historyeffectiveCurrent.HeaderText = "有效电流 (A)";
            this.historyeffectiveCurrent.MinimumWidth = 98;
            this.historyeffectiveCurrent.Name = "historyeffectiveCurrent";
            // 
            // historyrunTime
            // 
            this.historyrunTime.DataPropertyName = "运行时间 (Min)";
            this.historyrunTime.HeaderText = "运行时间 (Min)";
            this.historyrunTime.MinimumWidth = 98;
            this.historyrunTime.Name = "historyrunTime";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 130;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // Form_AlarmRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 586);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Form_AlarmRecord";
            this.Text = "警报记录";
            this.Load += new System.EventHandler(this.Form_AlarmRecord_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.realTimeDataGridView)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.historyDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
