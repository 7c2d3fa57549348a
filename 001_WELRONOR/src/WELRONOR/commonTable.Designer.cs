namespace WELRONOR
{
    partial class commonTable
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(commonTable));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delCustomParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.writeCurrentSettingValue = new System.Windows.Forms.ToolStripMenuItem();
            this.writeAllSettingsValue = new System.Windows.Forms.ToolStripMenuItem();
            this.updateComparisonValue = new System.Windows.Forms.ToolStripMenuItem();
            this.delCurrentSettingValue = new System.Windows.Forms.ToolStripMenuItem();
            this.delAllSettingsValue = new System.Windows.Forms.ToolStripMenuItem();
            this.addScopeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FuncName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Current = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Preset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Default = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Minimum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Maximum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UNIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Attribute = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.groupNumber,
            this.FuncName,
            this.Current,
            this.Preset,
            this.Default,
            this.Symbol,
            this.Minimum,
            this.Maximum,
            this.UNIT,
            this.Attribute});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(933, 562);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.TabStop = false;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridView1_CellParsing);
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView1_Scroll);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delCustomParameters,
            this.writeCurrentSettingValue,
            this.writeAllSettingsValue,
            this.updateComparisonValue,
            this.delCurrentSettingValue,
            this.delAllSettingsValue,
            this.addScopeItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 158);
            // 
            // delCustomParameters
            // 
            this.delCustomParameters.Enabled = false;
            this.delCustomParameters.Name = "delCustomParameters";
            this.delCustomParameters.Size = new System.Drawing.Size(160, 22);
            this.delCustomParameters.Text = "添加至监视组";
            this.delCustomParameters.Click += new System.EventHandler(this.delCustomParameters_Click);
            // 
            // writeCurrentSettingValue
            // 
            this.writeCurrentSettingValue.Name = "writeCurrentSettingValue";
            this.writeCurrentSettingValue.Size = new System.Drawing.Size(160, 22);
            this.writeCurrentSettingValue.Text = "写入当前设定值";
            this.writeCurrentSettingValue.Click += new System.EventHandler(this.writeCurrentSettingValue_Click);
            // 
            // writeAllSettingsValue
            // 
            this.writeAllSettingsValue.Name = "writeAllSettingsValue";
            this.writeAllSettingsValue.Size = new System.Drawing.Size(160, 22);
            this.writeAllSettingsValue.Text = "写入所有设定值";
            this.writeAllSettingsValue.Click += new System.EventHandler(this.writeAllSettingsValue_Click);
            // 
            // updateComparisonValue
            // 
            this.updateComparisonValue.Name = "updateComparisonValue";
            this.updateComparisonValue.Size = new System.Drawing.Size(160, 22);
            this.updateComparisonValue.Text = "更新比较值";
            this.updateComparisonValue.Click += new System.EventHandler(this.updateComparisonValue_Click);
            // 
            // delCurrentSettingValue
            // 
            this.delCurrentSettingValue.Name = "delCurrentSettingValue";
            this.delCurrentSettingValue.Size = new System.Drawing.Size(160, 22);
            this.delCurrentSettingValue.Text = "删除当前设定值";
            this.delCurrentSettingValue.Click += new System.EventHandler(this.delCurrentSettingValue_Click);
            // 
            // delAllSettingsValue
            // 
            this.delAllSettingsValue.Name = "delAllSettingsValue";
            this.delAllSettingsValue.Size = new System.Drawing.Size(160, 22);
            this.delAllSettingsValue.Text = "删除所有设定值";
            this.delAllSettingsValue.Click += new System.EventHandler(this.delAllSettingsValue_Click);
            // 
            // addScopeItem
            // 
            this.addScopeItem.Enabled = false;
            this.addScopeItem.Name = "addScopeItem";
            this.addScopeItem.Size = new System.Drawing.Size(160, 22);
            this.addScopeItem.Text = "添加至示波项目";
            this.addScopeItem.Click += new System.EventHandler(this.addScopeItem_Click);
            // 
            // groupNumber
            // 
            this.groupNumber.DataPropertyName = "组号";
            this.groupNumber.HeaderText = "组号";
            this.groupNumber.Name = "groupNumber";
            this.groupNumber.Width = 80;
            // 
            // FuncName
            // 
            this.FuncName.DataPropertyName = "功能名";
            this.FuncName.HeaderText = "功能名称";
            this.FuncName.MinimumWidth = 300;
            this.FuncName.Name = "FuncName";
            this.FuncName.Width = 300;
            // 
            // Current
            // 
            this.Current.DataPropertyName = "当前值";
            this.Current.HeaderText = "当前值";
            this.Current.Name = "Current";
            this.Current.Width = 80;
            // 
            // Preset
            // 
            this.Preset.DataPropertyName = "预设值";
            this.Preset.HeaderText = "预设值";
            this.Preset.Name = "Preset";
            this.Preset.Width = 80;
            // 
            // Default
            // 
            this.Default.DataPropertyName = "初值";
            this.Default.HeaderText = "默认值";
            this.Default.Name = "Default";
            this.Default.Width = 79;
            // 
            // Symbol
            // 
            this.Symbol.DataPropertyName = "数据类型";
            this.Symbol.HeaderText = "符号";
            this.Symbol.Name = "Symbol";
            this.Symbol.Width = 80;
            // 
            // Minimum
            // 
            this.Minimum.DataPropertyName = "最小值";
            this.Minimum.HeaderText = "最小值";
            this.Minimum.Name = "Minimum";
            this.Minimum.Width = 80;
            // 
            // Maximum
            // 
            this.Maximum.DataPropertyName = "最大值";
            this.Maximum.HeaderText = "最大值";
            this.Maximum.Name = "Maximum";
            this.Maximum.Width = 80;
            // 
            // UNIT
            // 
            this.UNIT.DataPropertyName = "单位";
            this.UNIT.HeaderText = "单位";
            this.UNIT.Name = "UNIT";
            this.UNIT.Width = 79;
            // 
            // Attribute
            // 
            this.Attribute.DataPropertyName = "属性";
            this.Attribute.HeaderText = "操作属性";
            this.Attribute.Name = "Attribute";
            this.Attribute.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Attribute.Width = 80;
            // 
            // commonTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 562);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.ControlBox = false;
            this.Controls.Add(this.dataGridView1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "commonTable";
            this.Tag = "ExcelTest.commonTable";
            this.Text = "commonTable";
            this.Load += new System.EventHandler(this.commonTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem delCustomParameters;
        private System.Windows.Forms.ToolStripMenuItem writeCurrentSettingValue;
        private System.Windows.Forms.ToolStripMenuItem writeAllSettingsValue;
        private System.Windows.Forms.ToolStripMenuItem updateComparisonValue;
        private System.Windows.Forms.ToolStripMenuItem delCurrentSettingValue;
        private System.Windows.Forms.ToolStripMenuItem delAllSettingsValue;
        private System.Windows.Forms.ToolStripMenuItem addScopeItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn groupNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn FuncName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Current;
        private System.Windows.Forms.DataGridViewTextBoxColumn Preset;
        private System.Windows.Forms.DataGridViewTextBoxColumn Default;
        private System.Windows.Forms.DataGridViewTextBoxColumn Symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn Minimum;
        private System.Windows.Forms.DataGridViewTextBoxColumn Maximum;
        private System.Windows.Forms.DataGridViewTextBoxColumn UNIT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Attribute;
    }
}
