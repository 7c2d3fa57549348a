namespace WELRONOR
{
    partial class Form_Main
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("参数编辑器", 2, 2);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("参数初始化向导", 3, 3);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("IO 设定", 4, 4);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("电子凸轮设定", 5, 5);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("MOTION 设定", 6, 6);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("编辑工具", 1, 1, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("示波器", 8, 8);
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("机械分析", 9, 9);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("增益调整", 10, 10);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("调试工具", 7, 7, new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8,
            treeNode9});
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("运行状态监视", 12, 12);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("警报记录", 13, 13);
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("在线监视", 11, 11, new System.Windows.Forms.TreeNode[] {
            treeNode11,
            treeNode12});
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("EA180", 0, 0, new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode10,
            treeNode13});
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIoSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCamSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMotionSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDebugTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOscilloscope = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMechanicalAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGainAdjustment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOnlineMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOperationStatusMonitoring = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAlarmRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManufacturerTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMotorParameterSelflearning = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFactoryParameterSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSoftwareManual = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProductManual = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiServo = new System.Windows.Forms.ToolStripMenuItem();
            this.eA180ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eA190EToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eA190ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eA196ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eA300EToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eA350ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eA230ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eA350CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eA180PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eA233EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eF160EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eA320ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eA233ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGeneralnverter = new System.Windows.Forms.ToolStripMenuItem();
            this.eA730ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eA760ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eM700ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tC760ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFirmwareUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoteSupportApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInitGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParaEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.communicationState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ComPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.faultStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_errCodeLable = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.SoftVersionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.SoftVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnComTest = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnDriverparameterreset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSoffEnable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnInertiaIdentify = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnAlarmClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnEncoderOperation1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnEncoderOperation2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnFactorySet = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnFactorySet2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnControlPanel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tsmiPrj = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewPrj = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenPrj = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSavePrj = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditTool = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.treeViewTask = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(180, 22);
            this.tsmiAbout.Text = "关于";
            this.tsmiAbout.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiIoSetting
            // 
            this.tsmiIoSetting.CheckOnClick = true;
            this.tsmiIoSetting.Enabled = false;
            this.tsmiIoSetting.Name = "tsmiIoSetting";
            this.tsmiIoSetting.Size = new System.Drawing.Size(158, 22);
            this.tsmiIoSetting.Text = "IO 设定";
            this.tsmiIoSetting.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiCamSetting
            // 
            this.tsmiCamSetting.CheckOnClick = true;
            this.tsmiCamSetting.Enabled = false;
            this.tsmiCamSetting.Name = "tsmiCamSetting";
            this.tsmiCamSetting.Size = new System.Drawing.Size(158, 22);
            this.tsmiCamSetting.Text = "电子凸轮设定";
            this.tsmiCamSetting.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiMotionSetting
            // 
            this.tsmiMotionSetting.CheckOnClick = true;
            this.tsmiMotionSetting.Enabled = false;
            this.tsmiMotionSetting.Name = "tsmiMotionSetting";
            this.tsmiMotionSetting.Size = new System.Drawing.Size(158, 22);
            this.tsmiMotionSetting.Text = "MOTION 设定";
            this.tsmiMotionSetting.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiDebugTool
            // 
            this.tsmiDebugTool.CheckOnClick = true;
            this.tsmiDebugTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOscilloscope,
            this.tsmiMechanicalAnalysis,
            this.tsmiGainAdjustment});
            this.tsmiDebugTool.Name = "tsmiDebugTool";
            this.tsmiDebugTool.Size = new System.Drawing.Size(67, 20);
            this.tsmiDebugTool.Text = "调试工具";
            // 
            // tsmiOscilloscope
            // 
            this.tsmiOscilloscope.Name = "tsmiOscilloscope";
            this.tsmiOscilloscope.Size = new System.Drawing.Size(122, 22);
            this.tsmiOscilloscope.Text = "示波器";
            this.tsmiOscilloscope.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiMechanicalAnalysis
            // 
            this.tsmiMechanicalAnalysis.Enabled = false;
            this.tsmiMechanicalAnalysis.Name = "tsmiMechanicalAnalysis";
            this.tsmiMechanicalAnalysis.Size = new System.Drawing.Size(122, 22);
            this.tsmiMechanicalAnalysis.Text = "机械分析";
            this.tsmiMechanicalAnalysis.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiGainAdjustment
            // 
            this.tsmiGainAdjustment.Enabled = false;
            this.tsmiGainAdjustment.Name = "tsmiGainAdjustment";
            this.tsmiGainAdjustment.Size = new System.Drawing.Size(122, 22);
            this.tsmiGainAdjustment.Text = "增益调整";
            this.tsmiGainAdjustment.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiOnlineMonitor
            // 
            this.tsmiOnlineMonitor.CheckOnClick = true;
            this.tsmiOnlineMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOperationStatusMonitoring,
            this.tsmiAlarmRecord});
            this.tsmiOnlineMonitor.Name = "tsmiOnlineMonitor";
            this.tsmiOnlineMonitor.Size = new System.Drawing.Size(67, 20);
            this.tsmiOnlineMonitor.Text = "在线监视";
            // 
            // tsmiOperationStatusMonitoring
            // 
            this.tsmiOperationStatusMonitoring.Name = "tsmiOperationStatusMonitoring";
            this.tsmiOperationStatusMonitoring.Size = new System.Drawing.Size(146, 22);
            this.tsmiOperationStatusMonitoring.Text = "运行状态监视";
            this.tsmiOperationStatusMonitoring.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiAlarmRecord
            // 
            this.tsmiAlarmRecord.Name = "tsmiAlarmRecord";
            this.tsmiAlarmRecord.Size = new System.Drawing.Size(146, 22);
            this.tsmiAlarmRecord.Text = "警报记录";
            this.tsmiAlarmRecord.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiManufacturerTools
            // 
            this.tsmiManufacturerTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMotorParameterSelflearning,
            this.tsmiFactoryParameterSetting});
            this.tsmiManufacturerTools.Name = "tsmiManufacturerTools";
            this.tsmiManufacturerTools.Size = new System.Drawing.Size(67, 20);
            this.tsmiManufacturerTools.Text = "厂家工具";
            // 
            // tsmiMotorParameterSelflearning
            // 
            this.tsmiMotorParameterSelflearning.Name = "tsmiMotorParameterSelflearning";
            this.tsmiMotorParameterSelflearning.Size = new System.Drawing.Size(158, 22);
            this.tsmiMotorParameterSelflearning.Text = "电机参数自学习";
            this.tsmiMotorParameterSelflearning.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiFactoryParameterSetting
            // 
            this.tsmiFactoryParameterSetting.Name = "tsmiFactoryParameterSetting";
            this.tsmiFactoryParameterSetting.Size = new System.Drawing.Size(158, 22);
            this.tsmiFactoryParameterSetting.Text = "厂家参数设定";
            this.tsmiFactoryParameterSetting.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSoftwareManual,
            this.tsmiVersion,
            this.tsmiProductManual,
            this.tsmiFirmwareUpdate,
            this.tsmiRemoteSupportApplication,
            this.tsmiAbout});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(43, 20);
            this.tsmiHelp.Text = "帮助";
            this.tsmiHelp.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiSoftwareManual
            // 
            this.tsmiSoftwareManual.Enabled = false;
            this.tsmiSoftwareManual.Name = "tsmiSoftwareManual";
            this.tsmiSoftwareManual.Size = new System.Drawing.Size(180, 22);
            this.tsmiSoftwareManual.Text = "软件手册";
            this.tsmiSoftwareManual.Click += new System.EventHandler(this.tsmiSoftwareManual_Click);
            // 
            // tsmiVersion
            // 
            this.tsmiVersion.Name = "tsmiVersion";
            this.tsmiVersion.Size = new System.Drawing.Size(180, 22);
            this.tsmiVersion.Text = "版本";
            this.tsmiVersion.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiProductManual
            // 
            this.tsmiProductManual.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiServo,
            this.tsmiGeneralnverter});
            this.tsmiProductManual.Name = "tsmiProductManual";
            this.tsmiProductManual.Size = new System.Drawing.Size(180, 22);
            this.tsmiProductManual.Text = "产品手册";
            this.tsmiProductManual.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiServo
            // 
            this.tsmiServo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eA180ToolStripMenuItem1,
            this.eA190EToolStripMenuItem1,
            this.eA190ToolStripMenuItem1,
            this.eA196ToolStripMenuItem1,
            this.eA300EToolStripMenuItem1,
            this.eA350ToolStripMenuItem1,
            this.eA230ToolStripMenuItem,
            this.eA350CToolStripMenuItem,
            this.eA180PToolStripMenuItem,
            this.eA233EToolStripMenuItem,
            this.eF160EToolStripMenuItem,
            this.eA320ToolStripMenuItem,
            this.eA233ToolStripMenuItem});
            this.tsmiServo.Name = "tsmiServo";
            this.tsmiServo.Size = new System.Drawing.Size(180, 22);
            this.tsmiServo.Text = "伺服";
            // 
            // eA180ToolStripMenuItem1
            // 
            this.eA180ToolStripMenuItem1.Name = "eA180ToolStripMenuItem1";
            this.eA180ToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.eA180ToolStripMenuItem1.Text = "EA190";
            this.eA180ToolStripMenuItem1.Click += new System.EventHandler(this.eA190ToolStripMenuItem_Click);
            // 
            // eA190EToolStripMenuItem1
            // 
            this.eA190EToolStripMenuItem1.Name = "eA190EToolStripMenuItem1";
            this.eA190EToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.eA190EToolStripMenuItem1.Text = "EA190E";
            this.eA190EToolStripMenuItem1.Click += new System.EventHandler(this.eA190EToolStripMenuItem_Click);
            // 
            // eA190ToolStripMenuItem1
            // 
            this.eA190ToolStripMenuItem1.Name = "eA190ToolStripMenuItem1";
            this.eA190ToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.eA190ToolStripMenuItem1.Text = "EA300E";
            this.eA190ToolStripMenuItem1.Click += new System.EventHandler(this.eA300EToolStripMenuItem_Click);
            // 
            // eA196ToolStripMenuItem1
            // 
            this.eA196ToolStripMenuItem1.Name = "eA196ToolStripMenuItem1";
            this.eA196ToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.eA196ToolStripMenuItem1.Text = "EA350";
            this.eA196ToolStripMenuItem1.Click += new System.EventHandler(this.eA350ToolStripMenuItem_Click);
            // 
            // eA300EToolStripMenuItem1
            // 
            this.eA300EToolStripMenuItem1.Name = "eA300EToolStripMenuItem1";
            this.eA300EToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.eA300EToolStripMenuItem1.Text = "EA180";
            this.eA300EToolStripMenuItem1.Click += new System.EventHandler(this.eA180ToolStripMenuItem_Click);
            // 
            // eA350ToolStripMenuItem1
            // 
            this.eA350ToolStripMenuItem1.Name = "eA350ToolStripMenuItem1";
            this.eA350ToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.eA350ToolStripMenuItem1.Text = "EA196";
            this.eA350ToolStripMenuItem1.Click += new System.EventHandler(this.eA196ToolStripMenuItem_Click);
            // 
            // eA230ToolStripMenuItem
            // 
            this.eA230ToolStripMenuItem.Name = "eA230ToolStripMenuItem";
            this.eA230ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.eA230ToolStripMenuItem.Text = "EA230";
            this.eA230ToolStripMenuItem.Click += new System.EventHandler(this.eA230ToolStripMenuItem_Click);
            // 
            // eA350CToolStripMenuItem
            // 
            this.eA350CToolStripMenuItem.Name = "eA350CToolStripMenuItem";
            this.eA350CToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.eA350CToolStripMenuItem.Text = "EA350C";
            this.eA350CToolStripMenuItem.Click += new System.EventHandler(this.eA350CToolStripMenuItem_Click);
            // 
            // eA180PToolStripMenuItem
            // 
            this.eA180PToolStripMenuItem.Name = "eA180PToolStripMenuItem";
            this.eA180PToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.eA180PToolStripMenuItem.Text = "EA180P";
            this.eA180PToolStripMenuItem.Click += new System.EventHandler(this.eA180PToolStripMenuItem_Click);
            // 
            // eA233EToolStripMenuItem
            // 
            this.eA233EToolStripMenuItem.Name = "eA233EToolStripMenuItem";
            this.eA233EToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.eA233EToolStripMenuItem.Text = "EA233E";
            this.eA233EToolStripMenuItem.Click += new System.EventHandler(this.eA233EToolStripMenuItem_Click);
            // 
            // eF160EToolStripMenuItem
            // 
            this.eF160EToolStripMenuItem.Name = "eF160EToolStripMenuItem";
            this.eF160EToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.eF160EToolStripMenuItem.Text = "EF160E";
            this.eF160EToolStripMenuItem.Click += new System.EventHandler(this.eF160EToolStripMenuItem_Click);
            // 
            // eA320ToolStripMenuItem
            // 
            this.eA320ToolStripMenuItem.Name = "eA320ToolStripMenuItem";
            this.eA320ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.eA320ToolStripMenuItem.Text = "EA320";
            this.eA320ToolStripMenuItem.Click += new System.EventHandler(this.eA320ToolStripMenuItem_Click);
            // 
            // eA233ToolStripMenuItem
            // 
            this.eA233ToolStripMenuItem.Name = "eA233ToolStripMenuItem";
            this.eA233ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.eA233ToolStripMenuItem.Text = "EA233";
            this.eA233ToolStripMenuItem.Click += new System.EventHandler(this.eA233ToolStripMenuItem_Click);
            // 
            // tsmiGeneralnverter
            // 
            this.tsmiGeneralnverter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eA730ToolStripMenuItem,
            this.eA760ToolStripMenuItem,
            this.eM700ToolStripMenuItem,
            this.tC760ToolStripMenuItem});
            this.tsmiGeneralnverter.Name = "tsmiGeneralnverter";
            this.tsmiGeneralnverter.Size = new System.Drawing.Size(180, 22);
            this.tsmiGeneralnverter.Text = "变频器";
            // 
            // eA730ToolStripMenuItem
            // 
            this.eA730ToolStripMenuItem.Name = "eA730ToolStripMenuItem";
            this.eA730ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.eA730ToolStripMenuItem.Text = "EM730";
            this.eA730ToolStripMenuItem.Click += new System.EventHandler(this.eA730ToolStripMenuItem_Click);
            // 
            // eA760ToolStripMenuItem
            // 
            this.eA760ToolStripMenuItem.Name = "eA760ToolStripMenuItem";
            this.eA760ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.eA760ToolStripMenuItem.Text = "EM760";
            this.eA760ToolStripMenuItem.Click += new System.EventHandler(this.eA760ToolStripMenuItem_Click);
            // 
            // eM700ToolStripMenuItem
            // 
            this.eM700ToolStripMenuItem.Enabled = false;
            this.eM700ToolStripMenuItem.Name = "eM700ToolStripMenuItem";
            this.eM700ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.eM700ToolStripMenuItem.Text = "EM700";
            this.eM700ToolStripMenuItem.Click += new System.EventHandler(this.eM700ToolStripMenuItem_Click);
            // 
            // tC760ToolStripMenuItem
            // 
            this.tC760ToolStripMenuItem.Name = "tC760ToolStripMenuItem";
            this.tC760ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.tC760ToolStripMenuItem.Text = "TC760";
            this.tC760ToolStripMenuItem.Click += new System.EventHandler(this.tC760ToolStripMenuItem_Click);
            // 
            // tsmiFirmwareUpdate
            // 
            this.tsmiFirmwareUpdate.Enabled = false;
            this.tsmiFirmwareUpdate.Name = "tsmiFirmwareUpdate";
            this.tsmiFirmwareUpdate.Size = new System.Drawing.Size(180, 22);
            this.tsmiFirmwareUpdate.Text = "固件更新";
            this.tsmiFirmwareUpdate.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiRemoteSupportApplication
            // 
            this.tsmiRemoteSupportApplication.Enabled = false;
            this.tsmiRemoteSupportApplication.Name = "tsmiRemoteSupportApplication";
            this.tsmiRemoteSupportApplication.Size = new System.Drawing.Size(180, 22);
            this.tsmiRemoteSupportApplication.Text = "远程支援申请";
            this.tsmiRemoteSupportApplication.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiInitGuide
            // 
            this.tsmiInitGuide.CheckOnClick = true;
            this.tsmiInitGuide.Enabled = false;
            this.tsmiInitGuide.Name = "tsmiInitGuide";
            this.tsmiInitGuide.Size = new System.Drawing.Size(158, 22);
            this.tsmiInitGuide.Text = "参数初始化向导";
            this.tsmiInitGuide.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // tsmiParaEditor
            // 
            this.tsmiParaEditor.CheckOnClick = true;
            this.tsmiParaEditor.Name = "tsmiParaEditor";
            this.tsmiParaEditor.Size = new System.Drawing.Size(158, 22);
            this.tsmiParaEditor.Text = "参数编辑器";
            this.tsmiParaEditor.Click += new System.EventHandler(this.ShowMenuDockPanel_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3,
            this.communicationState,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel4,
            this.ComPort,
            this.toolStripStatusLabel2,
            this.faultStatusLabel,
            this.m_errCodeLable,
            this.toolStripStatusLabel1,
            this.SoftVersionLabel,
            this.SoftVersion});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1198, 24);
            this.statusStrip1.TabIndex = 22;
            this.statusStrip1.TabStop = true;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(68, 19);
            this.toolStripStatusLabel3.Text = "通讯状态：";
            // 
            // communicationState
            // 
            this.communicationState.Name = "communicationState";
            this.communicationState.Size = new System.Drawing.Size(68, 19);
            this.communicationState.Text = "通讯未连接";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(250, 19);
            this.toolStripStatusLabel5.Spring = true;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(56, 19);
            this.toolStripStatusLabel4.Text = "端口号：";
            // 
            // ComPort
            // 
            this.ComPort.Name = "ComPort";
            this.ComPort.Size = new System.Drawing.Size(0, 19);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(250, 19);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // faultStatusLabel
            // 
            this.faultStatusLabel.Name = "faultStatusLabel";
            this.faultStatusLabel.Size = new System.Drawing.Size(68, 19);
            this.faultStatusLabel.Text = "故障状态：";
            // 
            // m_errCodeLable
            // 
            this.m_errCodeLable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_errCodeLable.Name = "m_errCodeLable";
            this.m_errCodeLable.Size = new System.Drawing.Size(64, 19);
            this.m_errCodeLable.Text = "ddddddd";
            this.m_errCodeLable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(250, 19);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // SoftVersionLabel
            // 
            this.SoftVersionLabel.Name = "SoftVersionLabel";
            this.SoftVersionLabel.Size = new System.Drawing.Size(68, 19);
            this.SoftVersionLabel.Text = "软件版本：";
            // 
            // SoftVersion
            // 
            this.SoftVersion.Name = "SoftVersion";
            this.SoftVersion.Size = new System.Drawing.Size(40, 19);
            this.SoftVersion.Text = "V1.00";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnComTest,
            this.toolStripSeparator1,
            this.tsbtnDriverparameterreset,
            this.toolStripSeparator2,
            this.tsbtnSoffEnable,
            this.toolStripSeparator3,
            this.tsbtnInertiaIdentify,
            this.toolStripSeparator4,
            this.tsbtnAlarmClear,
            this.toolStripSeparator5,
            this.tsbtnEncoderOperation1,
            this.toolStripSeparator6,
            this.tsbtnEncoderOperation2,
            this.toolStripSeparator8,
            this.tsbtnFactorySet,
            this.toolStripSeparator10,
            this.tsbtnFactorySet2,
            this.toolStripSeparator7,
            this.tsbtnControlPanel,
            this.toolStripSeparator9});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1198, 54);
            this.toolStrip1.TabIndex = 21;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnComTest
            // 
            this.tsbtnComTest.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnComTest.Image")));
            this.tsbtnComTest.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnComTest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnComTest.Name = "tsbtnComTest";
            this.tsbtnComTest.Size = new System.Drawing.Size(59, 51);
            this.tsbtnComTest.Text = "通讯测试";
            this.tsbtnComTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnComTest.Click += new System.EventHandler(this.tsbtnComTest_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnDriverparameterreset
            // 
            this.tsbtnDriverparameterreset.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDriverparameterreset.Image")));
            this.tsbtnDriverparameterreset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnDriverparameterreset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDriverparameterreset.Name = "tsbtnDriverparameterreset";
            this.tsbtnDriverparameterreset.Size = new System.Drawing.Size(95, 51);
            this.tsbtnDriverparameterreset.Text = "驱动器参数复位";
            this.tsbtnDriverparameterreset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnDriverparameterreset.Click += new System.EventHandler(this.tsbtnDriverparameterreset_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnSoffEnable
            // 
            this.tsbtnSoffEnable.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSoffEnable.Image")));
            this.tsbtnSoffEnable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnSoffEnable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSoffEnable.Name = "tsbtnSoffEnable";
            this.tsbtnSoffEnable.Size = new System.Drawing.Size(59, 51);
            this.tsbtnSoffEnable.Text = "伺服使能";
            this.tsbtnSoffEnable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnSoffEnable.Click += new System.EventHandler(this.tsbtnSoffEnable_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnInertiaIdentify
            // 
            this.tsbtnInertiaIdentify.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnInertiaIdentify.Image")));
            this.tsbtnInertiaIdentify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnInertiaIdentify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnInertiaIdentify.Name = "tsbtnInertiaIdentify";
            this.tsbtnInertiaIdentify.Size = new System.Drawing.Size(59, 51);
            this.tsbtnInertiaIdentify.Text = "惯量辨识";
            this.tsbtnInertiaIdentify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnInertiaIdentify.Click += new System.EventHandler(this.tsbtnInertiaIdentify_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnAlarmClear
            // 
            this.tsbtnAlarmClear.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAlarmClear.Image")));
            this.tsbtnAlarmClear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnAlarmClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAlarmClear.Name = "tsbtnAlarmClear";
            this.tsbtnAlarmClear.Size = new System.Drawing.Size(59, 51);
            this.tsbtnAlarmClear.Text = "警报清除";
            this.tsbtnAlarmClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnAlarmClear.Click += new System.EventHandler(this.tsbtnAlarmClear_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnEncoderOperation1
            // 
            this.tsbtnEncoderOperation1.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnEncoderOperation1.Image")));
            this.tsbtnEncoderOperation1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnEncoderOperation1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnEncoderOperation1.Name = "tsbtnEncoderOperation1";
            this.tsbtnEncoderOperation1.Size = new System.Drawing.Size(77, 51);
            this.tsbtnEncoderOperation1.Text = "编码器操作1";
            this.tsbtnEncoderOperation1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnEncoderOperation1.Click += new System.EventHandler(this.tsbtnEncoderOperation1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnEncoderOperation2
            // 
            this.tsbtnEncoderOperation2.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnEncoderOperation2.Image")));
            this.tsbtnEncoderOperation2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnEncoderOperation2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnEncoderOperation2.Name = "tsbtnEncoderOperation2";
            this.tsbtnEncoderOperation2.Size = new System.Drawing.Size(77, 51);
            this.tsbtnEncoderOperation2.Text = "编码器操作2";
            this.tsbtnEncoderOperation2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnEncoderOperation2.Click += new System.EventHandler(this.tsbtnEncoderOperation2_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnFactorySet
            // 
            this.tsbtnFactorySet.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnFactorySet.Image")));
            this.tsbtnFactorySet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnFactorySet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFactorySet.Name = "tsbtnFactorySet";
            this.tsbtnFactorySet.Size = new System.Drawing.Size(83, 51);
            this.tsbtnFactorySet.Text = "恢复出厂设置";
            this.tsbtnFactorySet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnFactorySet.Click += new System.EventHandler(this.tsbtnFactorySet_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnFactorySet2
            // 
            this.tsbtnFactorySet2.Image = global::WELRONOR.Properties.Resources.FactorySet;
            this.tsbtnFactorySet2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnFactorySet2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFactorySet2.Name = "tsbtnFactorySet2";
            this.tsbtnFactorySet2.Size = new System.Drawing.Size(89, 51);
            this.tsbtnFactorySet2.Text = "恢复出厂设置2";
            this.tsbtnFactorySet2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnFactorySet2.ToolTipText = "F12.14=2";
            this.tsbtnFactorySet2.Click += new System.EventHandler(this.tsbtnFactorySet2_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 54);
            // 
            // tsbtnControlPanel
            // 
            this.tsbtnControlPanel.Image = global::WELRONOR.Properties.Resources.ControlPanel;
            this.tsbtnControlPanel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnControlPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnControlPanel.Name = "tsbtnControlPanel";
            this.tsbtnControlPanel.Size = new System.Drawing.Size(59, 51);
            this.tsbtnControlPanel.Text = "控制面板";
            this.tsbtnControlPanel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbtnControlPanel.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 54);
            // 
            // dockPanel1
            // 
            this.dockPanel1.ActiveAutoHideContent = null;
            this.dockPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dockPanel1.Location = new System.Drawing.Point(264, 78);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(934, 617);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel1.Skin = dockPanelSkin1;
            this.dockPanel1.TabIndex = 19;
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPrj,
            this.tsmiEditTool,
            this.tsmiDebugTool,
            this.tsmiOnlineMonitor,
            this.tsmiManufacturerTools,
            this.tsmiHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1198, 24);
            this.menuStrip.TabIndex = 20;
            this.menuStrip.TabStop = true;
            this.menuStrip.Text = "menuStrip1";
            // 
            // tsmiPrj
            // 
            this.tsmiPrj.CheckOnClick = true;
            this.tsmiPrj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewPrj,
            this.tsmiOpenPrj,
            this.tsmiSavePrj,
            this.tsmiQuit});
            this.tsmiPrj.Name = "tsmiPrj";
            this.tsmiPrj.Size = new System.Drawing.Size(43, 20);
            this.tsmiPrj.Text = "工程";
            // 
            // tsmiNewPrj
            // 
            this.tsmiNewPrj.BackColor = System.Drawing.SystemColors.Control;
            this.tsmiNewPrj.CheckOnClick = true;
            this.tsmiNewPrj.Name = "tsmiNewPrj";
            this.tsmiNewPrj.Size = new System.Drawing.Size(122, 22);
            this.tsmiNewPrj.Text = "新建工程";
            this.tsmiNewPrj.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiOpenPrj
            // 
            this.tsmiOpenPrj.Name = "tsmiOpenPrj";
            this.tsmiOpenPrj.Size = new System.Drawing.Size(122, 22);
            this.tsmiOpenPrj.Text = "打开工程";
            this.tsmiOpenPrj.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiSavePrj
            // 
            this.tsmiSavePrj.Name = "tsmiSavePrj";
            this.tsmiSavePrj.Size = new System.Drawing.Size(122, 22);
            this.tsmiSavePrj.Text = "保存工程";
            this.tsmiSavePrj.Click += new System.EventHandler(this.ShowMenuSpringframe_Click);
            // 
            // tsmiQuit
            // 
            this.tsmiQuit.Name = "tsmiQuit";
            this.tsmiQuit.Size = new System.Drawing.Size(122, 22);
            this.tsmiQuit.Text = "退出";
            this.tsmiQuit.Click += new System.EventHandler(this.tsmiQuit_Click);
            // 
            // tsmiEditTool
            // 
            this.tsmiEditTool.CheckOnClick = true;
            this.tsmiEditTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiParaEditor,
            this.tsmiInitGuide,
            this.tsmiIoSetting,
            this.tsmiCamSetting,
            this.tsmiMotionSetting});
            this.tsmiEditTool.Name = "tsmiEditTool";
            this.tsmiEditTool.Size = new System.Drawing.Size(67, 20);
            this.tsmiEditTool.Text = "编辑工具";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 695);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1198, 24);
            this.panel1.TabIndex = 27;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(261, 78);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 617);
            this.splitter1.TabIndex = 31;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.treeViewTask);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 78);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(261, 617);
            this.panel2.TabIndex = 28;
            // 
            // treeViewTask
            // 
            this.treeViewTask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewTask.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewTask.ImageIndex = 0;
            this.treeViewTask.ImageList = this.imageList2;
            this.treeViewTask.Indent = 20;
            this.treeViewTask.ItemHeight = 35;
            this.treeViewTask.Location = new System.Drawing.Point(0, 0);
            this.treeViewTask.Name = "treeViewTask";
            treeNode1.BackColor = System.Drawing.Color.Transparent;
            treeNode1.ImageIndex = 2;
            treeNode1.Name = "TreeParaEditor";
            treeNode1.SelectedImageIndex = 2;
            treeNode1.Text = "参数编辑器";
            treeNode2.BackColor = System.Drawing.Color.Transparent;
            treeNode2.ForeColor = System.Drawing.Color.Gray;
            treeNode2.ImageIndex = 3;
            treeNode2.Name = "TreeInitGuide";
            treeNode2.SelectedImageIndex = 3;
            treeNode2.Text = "参数初始化向导";
            treeNode3.BackColor = System.Drawing.Color.Transparent;
            treeNode3.ImageIndex = 4;
            treeNode3.Name = "TreeIOSetting";
            treeNode3.SelectedImageIndex = 4;
            treeNode3.Text = "IO 设定";
            treeNode4.BackColor = System.Drawing.Color.Transparent;
            treeNode4.ForeColor = System.Drawing.Color.Gray;
            treeNode4.ImageIndex = 5;
            treeNode4.Name = "TreeCamSetting";
            treeNode4.SelectedImageIndex = 5;
            treeNode4.Text = "电子凸轮设定";
            treeNode5.BackColor = System.Drawing.Color.Transparent;
            treeNode5.ForeColor = System.Drawing.Color.Gray;
            treeNode5.ImageIndex = 6;
            treeNode5.Name = "TreeMotionSetting";
            treeNode5.SelectedImageIndex = 6;
            treeNode5.Text = "MOTION 设定";
            treeNode6.BackColor = System.Drawing.Color.Transparent;
            treeNode6.ImageIndex = 1;
            treeNode6.Name = "TreeEditTool";
            treeNode6.SelectedImageIndex = 1;
            treeNode6.Text = "编辑工具";
            treeNode7.BackColor = System.Drawing.Color.Transparent;
            treeNode7.ImageIndex = 8;
            treeNode7.Name = "TreeOscilloscope";
            treeNode7.SelectedImageIndex = 8;
            treeNode7.Text = "示波器";
            treeNode8.BackColor = System.Drawing.Color.Transparent;
            treeNode8.ForeColor = System.Drawing.Color.Gray;
            treeNode8.ImageIndex = 9;
            treeNode8.Name = "TreeMechanicalAnalysis";
            treeNode8.SelectedImageIndex = 9;
            treeNode8.Text = "机械分析";
            treeNode9.BackColor = System.Drawing.Color.Transparent;
            treeNode9.ForeColor = System.Drawing.Color.Gray;
            treeNode9.ImageIndex = 10;
            treeNode9.Name = "TreeGainAdjustment";
            treeNode9.SelectedImageIndex = 10;
            treeNode9.Text = "增益调整";
            treeNode10.BackColor = System.Drawing.Color.Transparent;
            treeNode10.ImageIndex = 7;
            treeNode10.Name = "TreeDebugTool";
            treeNode10.SelectedImageIndex = 7;
            treeNode10.Text = "调试工具";
            treeNode11.BackColor = System.Drawing.Color.Transparent;
            treeNode11.ImageIndex = 12;
            treeNode11.Name = "TreeOperationStatusMonitoring";
            treeNode11.SelectedImageIndex = 12;
            treeNode11.Text = "运行状态监视";
            treeNode12.BackColor = System.Drawing.Color.Transparent;
            treeNode12.ImageIndex = 13;
            treeNode12.Name = "TreeAlarmRecord";
            treeNode12.SelectedImageIndex = 13;
            treeNode12.Text = "警报记录";
            treeNode13.BackColor = System.Drawing.Color.Transparent;
            treeNode13.ImageIndex = 11;
            treeNode13.Name = "TreeOnlineMonitor";
            treeNode13.SelectedImageIndex = 11;
            treeNode13.Text = "在线监视";
            treeNode14.ImageIndex = 0;
            treeNode14.Name = "TreePrj";
            treeNode14.SelectedImageIndex = 0;
            treeNode14.Text = "EA180";
            this.treeViewTask.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode14});
            this.treeViewTask.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.treeViewTask.Scrollable = false;
            this.treeViewTask.SelectedImageIndex = 0;
            this.treeViewTask.Size = new System.Drawing.Size(261, 617);
            this.treeViewTask.TabIndex = 23;
            this.treeViewTask.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewTask_MouseClick);
            // 
            // imageList2
            // 
            this.imageList2.Images.AddStrip((System.Drawing.Image)(resources.GetObject("imageList2.ImageStrip")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "prj.png");
            this.imageList2.Images.SetKeyName(1, "edit1.png");
            this.imageList2.Images.SetKeyName(2, "edit2.png");
            this.imageList2.Images.SetKeyName(3, "initGuide.png");
            this.imageList2.Images.SetKeyName(4, "IO.png");
            this.imageList2.Images.SetKeyName(5, "cam.png");
            this.imageList2.Images.SetKeyName(6, "motion.png");
            this.imageList2.Images.SetKeyName(7, "debug.png");
            this.imageList2.Images.SetKeyName(8, "osc.png");
            this.imageList2.Images.SetKeyName(9, "mechanicalAnalysis.png");
            this.imageList2.Images.SetKeyName(10, "gainAdjust.png");
            this.imageList2.Images.SetKeyName(11, "onlineMonitor.png");
            this.imageList2.Images.SetKeyName(12, "monitor.png");
            this.imageList2.Images.SetKeyName(13, "alarm.png");
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1198, 719);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "Form_Main";
            this.Text = "WELRONOR";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Main_FormClosed);
            this.Load += new System.EventHandler(this.Form_Main_Load);
            this.Resize += new System.EventHandler(this.Form_Main_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmiIoSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiCamSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiMotionSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiDebugTool;
        private System.Windows.Forms.ToolStripMenuItem tsmiOscilloscope;
        private System.Windows.Forms.ToolStripMenuItem tsmiMechanicalAnalysis;
        private System.Windows.Forms.ToolStripMenuItem tsmiGainAdjustment;
        private System.Windows.Forms.ToolStripMenuItem tsmiOnlineMonitor;
        private System.Windows.Forms.ToolStripMenuItem tsmiOperationStatusMonitoring;
        private System.Windows.Forms.ToolStripMenuItem tsmiAlarmRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiManufacturerTools;
        private System.Windows.Forms.ToolStripMenuItem tsmiMotorParameterSelflearning;
        private System.Windows.Forms.ToolStripMenuItem tsmiFactoryParameterSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiProductManual;
        private System.Windows.Forms.ToolStripMenuItem tsmiVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiFirmwareUpdate;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoteSupportApplication;
        private System.Windows.Forms.ToolStripMenuItem tsmiInitGuide;
        private System.Windows.Forms.ToolStripMenuItem tsmiParaEditor;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnComTest;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnDriverparameterreset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbtnInertiaIdentify;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbtnAlarmClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbtnEncoderOperation1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbtnFactorySet;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrj;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewPrj;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenPrj;
        private System.Windows.Forms.ToolStripMenuItem tsmiSavePrj;
        private System.Windows.Forms.ToolStripMenuItem tsmiQuit;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditTool;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton tsbtnSoffEnable;
        private System.Windows.Forms.ToolStripStatusLabel faultStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_errCodeLable;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel communicationState;
        private System.Windows.Forms.ToolStripStatusLabel ComPort;
        private System.Windows.Forms.ToolStripStatusLabel SoftVersion;
        private System.Windows.Forms.ToolStripStatusLabel SoftVersionLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripMenuItem tsmiSoftwareManual;
        private System.Windows.Forms.ToolStripButton tsbtnEncoderOperation2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TreeView treeViewTask;
        private System.Windows.Forms.ToolStripMenuItem tsmiServo;
        private System.Windows.Forms.ToolStripMenuItem eA180ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eA190EToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eA190ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eA196ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eA300EToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eA350ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiGeneralnverter;
        private System.Windows.Forms.ToolStripMenuItem eA730ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eA760ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eA230ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eA350CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eA180PToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eA233EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eF160EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eA320ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eA233ToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbtnControlPanel;
        private System.Windows.Forms.ToolStripButton tsbtnFactorySet2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem eM700ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tC760ToolStripMenuItem;
    }
}
