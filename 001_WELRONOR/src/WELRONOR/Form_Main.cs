/*
 * Runs the main window of a drive setup tool. It opens docked pages from a task tree and menus,
 * saves and reopens project files, and starts drive commands through the scheduler on background
 * threads. Three timers drive the status bar: a 250 ms tick redraws the fault text and icon; a 200
 * ms tick shows the port and link state and, after a reconnect, re-arms the monitor read chain;
 * and a watchdog tick notices a quiet link and reconnects. Scheduler completions come back through
 * TaskFeedBackFromSchd, which reaches the window through the static form_main and passes results
 * to child pages through static events. Nearly all shared state is static, so it is shared by
 * every instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;
using System.Diagnostics;
using System.Linq;
using WELRONOR.Syvenia.Basic;
using Modbus;
using static WELRONOR.OscDataStruct;

namespace WELRONOR
{
    public partial class Form_Main : Form
    {
        /// <summary>
        /// Each page is cached in its own field and rebuilt only when the field is null or the form
        /// is disposed. Reopening a page therefore shows the same instance, with its state, rather
        /// than a second copy.
        /// </summary>
        private Form_ParaEditor f1;
        private Form_ParaInitGuide f2;
        private Form_IOSetting f3;
        private Form_CamSetting f4;
        private Form_MotionSetting f5;
        private Form_Oscilloscope f6;
        private Form_Oscilloscope_General_Inveter f6_1;
        private Form_MechanicalAnalysis f7;
        private Form_GainAdjustment f8;
        private Form_OperationStatusMonitoring f9;
        private Form_AlarmRecord f10;
        private Form_OpenPrj f11;
        private Form_SavePrj f12;
        private Form_MotorParameterSelflearning f14;
        private Form_FactoryParameterSetting f15;
        private Form_Version f17;
        private Form_FirmwareUpdate f18;
        private Form_RemoteSupportApplication f19;
        private CommunicationTest f21;
        /// <summary>
        /// The control panel window: UpdateControlPanelState creates it, brings it forward or
        /// closes it when the command-source read reports back.
        /// </summary>
        private Form_ControlPanel f22;
        /// <summary>
        /// Set by feedback MAIN_READ_ALLPARAMS, and cleared again at once when the read followed a
        /// drive reset.
        /// </summary>
        public static bool FullReadParaFinishFlag = false;
        /// <summary>
        /// Set by feedback PARAM_WRITE_ALLPARAMSITEM.
        /// </summary>
        public static bool WriteParaFinishFlag = false;

        /*Timer:主动获取故障代码*/
        public static System.Timers.Timer timerFaultIcon = new System.Timers.Timer();
        /// <summary>
        /// A new one-shot timer replaces this field each time the monitor chain is armed. After a
        /// one-shot fires, its Enabled turns false. That is why the Enabled checks elsewhere can
        /// treat a fired or stopped timer as nothing armed.
        /// </summary>
        public static System.Timers.Timer readMonitorGrouptimer = new System.Timers.Timer();
        /// <summary>
        /// Link watchdog. Load starts it at 2000 ms. detectCommConnect stops it while reconnecting,
        /// and either that method or the 200 ms tick replaces it afterwards. WRITE_OSC_Enable
        /// pauses it while the oscilloscope samples.
        /// </summary>
        public static System.Timers.Timer detectCommStatusTimer = new System.Timers.Timer();
        /// <summary>
        /// Stopped by New Project and turned on again by WRITE_OSC_Enable. Its ticks do their work
        /// on the window thread through Invoke.
        /// </summary>
        public static System.Timers.Timer UpdateLableCommStatusTimer = new System.Timers.Timer();
        /// <summary>
        /// Static lock taken around the direct exchanges started here: the enable-state read,
        /// status-group reads and the oscilloscope data request. These posts therefore do not
        /// interleave with one another.
        /// </summary>
        private static object o = new object();

        //---------------------------------------------------------------------------------
	    public static bool errorId = false;
        /// <summary>
        /// Latched true on a fault's rising edge and cleared on its falling edge. While it is true,
        /// faultDispose leaves the fault image alone on steady ticks.
        /// </summary>
        public static bool tmp = false;
        /// <summary>
        /// The previous fault level, kept by generalErrEdge so the next call can tell an edge from
        /// a steady level.
        /// </summary>
        public static bool saved = false;
        /// <summary>
        /// Last result of generalErrEdge: 0 no change, 1 rising, 2 falling.
        /// </summary>
        public static int ret = 0;
        /// <summary>
        /// Re-entry counter for communicationFlagChanged. It is above zero while a call is showing
        /// its message box.
        /// </summary>
        public static int count = 0;
        /// <summary>
        /// Fault codes written by showErrorCode. The 250 ms icon tick reads them right after to
        /// choose between the fault and no-fault image.
        /// </summary>
        public static int value;
        public static int value1;
        /// <summary>
        /// Fault codes written by monitorParams after each status read. Either one being non-zero
        /// counts as a fault.
        /// </summary>
        public static int falutValue;
        public static int falutValue1;

        //---------------------------------------------------------------------------------------------------------
        public delegate void SendReadAllParametersFinishDelegete(bool i);
        public static event SendReadAllParametersFinishDelegete SendReadAllParametersFinishEvent;
        public delegate void ToClearLineDelegete();
        public static event ToClearLineDelegete ToClearLineEvent;
        public delegate void ToClearAllDelegete();
        public static event ToClearAllDelegete ToClearAllEvent;
        public delegate bool ToSendSamplingFlagDelegete(bool b);
        public static event ToSendSamplingFlagDelegete ToSendSamplingFlagEvent;
        /// <summary>
        /// Every raise in this class passes a Form_ParaEditor group index plus one.
        /// </summary>
        public delegate void ShowPrameterGroupLabelDelegete(int text);
        public static event ShowPrameterGroupLabelDelegete ShowPrameterGroupLabelEvent;
        public delegate void SendTabPageIndexToChildFormsDelegete(int i);
        public static event SendTabPageIndexToChildFormsDelegete SendTabPageIndexToChildFormsEvent;
        /// <summary>
        /// Raised by Save Project after CommunicationConfig.dat is written, and only when a page
        /// has subscribed.
        /// </summary>
        public delegate void ToSavOscConfigDelegete();
        public static event ToSavOscConfigDelegete ToSavOscConfigEvent;
        public delegate void ToUpdateLableDelegete();
        public static event ToUpdateLableDelegete ToUpdateLableEvent;
        public delegate void ToUpdateIOSettingDelegete();
        public static event ToUpdateIOSettingDelegete ToUpdateIOSettingEvent;
        public delegate void ToUpdateVersionDelegete();
        public static event ToUpdateVersionDelegete ToUpdateVersionEvent;
        /// <summary>
        /// Raised by the 200 ms tick when the link has come back and the parameter editor is the
        /// active pane.
        /// </summary>
        public delegate void ToUpdateBtnCompareTextDelegete();
        public static event ToUpdateBtnCompareTextDelegete ToUpdateBtnCompareText;
        //---------------------------------------------------------------------------------------------------------
        //=========================变量定义
        Cobserver.MainWindow_Observer ob = new Cobserver.MainWindow_Observer(CGlobal.getCom_subject());
        /// <summary>
        /// Scratch list filled from tManager.GetLPrirotytask when the link is lost. It is emptied
        /// as each task is handed back to tManager.
        /// </summary>
        private static List<Modbus.Task> taskList = new List<Modbus.Task>();
        // The scheduler's own pool: tasks dropped on a lost link go back where they came from.
        private static Modbus.TaskManager tManager = Modbus.Cscheduler.tManager;
        /// <summary>
        /// Filled in Load. Index 0 is the no-fault image and index 1 the fault image; the fault
        /// handlers pick between these two.
        /// </summary>
        ImageList imageListFaultCode = new ImageList();
        /// <summary>
        /// Enable-button images: index 0 is shown while the drive reads as disabled, index 1 while
        /// it reads as enabled.
        /// </summary>
        ImageList imageList_tsbtnSoffEnable = new ImageList();
        public static bool SoffEnableflag = false;          // true开启,false关闭
        ImageList imageList1 = new ImageList();
        public static bool alter = false;
        /// <summary>
        /// Every constructor call repoints this field, including the call made by this initializer
        /// itself. It therefore names the most recently built window, and the static handlers act
        /// on that window.
        /// </summary>
        public static Form_Main form_main = new Form_Main();
        /// <summary>
        /// Set by Open Project once a file's settings have been copied into the static fields.
        /// Nothing in this class clears it.
        /// </summary>
        public static bool openProjectFlag = false;

        //=========================================================================

        /*主菜单栏Form_Main构造函数初始化*/
        public Form_Main()
        {
            // Must run first, because the rest of the constructor and Load use the strips, tree
            // and dock panel it creates.
            InitializeComponent();
            // Mono draws a Transparent status strip black, hiding its black texts.
            if (Type.GetType("Mono.Runtime") != null) statusStrip1.BackColor = SystemColors.Control;
            // Raised by the communication test page when the link state changes.
            // UpdateLableCommStatus only queues its update, so the raiser is not held up.
            CommunicationTest.UpdateLableCommStatusEvent += new CommunicationTest.UpdateLableCommStatusDelegete(UpdateLableCommStatus);
            form_main = this;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);//设置控件双缓存样式
            this.UpdateStyles();//保存设置
            // For the two inverter device names, the function-code association workbook under the
            // startup folder is loaded while the window is being built.
            if(Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                Cparameter.creatFunctionCodeAssociationTable(Application.StartupPath + "/projects/Configration/chinese/general_Inveter/FunctionCodeAssociationTable.xlsx");
            }
        }
        /// <summary>
        /// Walks the control tree depth first, setting the font on a control before descending into
        /// its children.
        /// </summary>
        private void UpdateFontOfAllControls(Control.ControlCollection controls,Font newFont)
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

        /*ShowContent*/
        public void ShowContent(string caption)
        {
            // Captions are compared with the current language's texts, so a label opens its page
            // only while the texts match. Only five captions have branches here: parameter editor,
            // IO settings, oscilloscope, status monitoring and alarm record. Any other caption,
            // including group node names, opens nothing.
            if (caption == MultiLanguage.GetText("INF_ParaEditor", "参数编辑器"))
            {
                if (f1 == null || f1.IsDisposed)
                    f1 = new Form_ParaEditor();
                // Shows the page as a document tab in dockPanel1. With a cached instance, the same
                // page is shown again.
                f1.Show(this.dockPanel1, DockState.Document);
            }
            else if (caption == MultiLanguage.GetText("INF_IoSetting", "IO 设定"))
            {
                // The IO page opens only for the servo device name. Other device types get nothing
                // from this caption.
                if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                {
                    if (f3 == null || f3.IsDisposed)
                        f3 = new Form_IOSetting();
                    f3.Show(this.dockPanel1, DockState.Document);
                }    
            }
            else if (caption == MultiLanguage.GetText("INF_Oscilloscope", "示波器"))
            {
                // Servo and inverter types get different oscilloscope forms, each cached in its
                // own field. Any other device name opens neither.
                if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                {
                    if (f6 == null || f6.IsDisposed)
                        f6 = new Form_Oscilloscope();
                    f6.Show(this.dockPanel1, DockState.Document);
                }
                else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                {
                    if (f6_1 == null || f6_1.IsDisposed)
                        f6_1 = new Form_Oscilloscope_General_Inveter();
                    f6_1.Show(this.dockPanel1, DockState.Document);
                }
            }
            else if (caption == MultiLanguage.GetText("INF_OperationStatusMonitoring", "运行状态监视"))
            {
                // Status monitoring and alarm record open for every device type.
                if (f9 == null || f9.IsDisposed)
                    f9 = new Form_OperationStatusMonitoring();
                f9.Show(this.dockPanel1, DockState.Document);
            }
            else if (caption == MultiLanguage.GetText("INF_AlarmRecord", "警报记录"))
            {
                if (f10 == null || f10.IsDisposed)
                    f10 = new Form_AlarmRecord();
                f10.Show(this.dockPanel1, DockState.Document);
            }
        }

        /*Form_Main  Load*/
        private void Form_Main_Load(object sender, EventArgs e)
        {
            // When the guide chose a model, the tree's root node is renamed to it.
            if (Form_GuidePage2.devceModel != null)
            {
                treeViewTask.Nodes[0].Text = Form_GuidePage2.devceModel;
            }
            // err_off
            imageListFaultCode.ImageSize = new Size(32, 32);
            // Images are loaded from the pic folder under the startup path. Image.FromFile throws
            // if a file is missing, which ends Load before the timers below are created.
            string path_err_off = Application.StartupPath + "/pic/err_off" + ".png";
            string path_err_on = Application.StartupPath + "/pic/err_on" + ".png";
            string path_NULL = Application.StartupPath + "/pic/" + "NULL" + ".png";
            imageListFaultCode.Images.Add(Image.FromFile(path_err_off));
            imageListFaultCode.Images.Add(Image.FromFile(path_err_on));
            imageListFaultCode.Images.Add(Image.FromFile(path_NULL));
            // Starts on the no-fault image until the first 250 ms tick sets the real one.
            m_errCodeLable.Image = imageListFaultCode.Images[0];

            // Soff-Enable
            imageList_tsbtnSoffEnable.ImageSize = new Size(32, 32);
            string path_Soff_Enable = Application.StartupPath + "/pic/Soff-Enable" + ".png";
            string path_SON = Application.StartupPath + "/pic/" + "SON" + ".png";
            imageList_tsbtnSoffEnable.Images.Add(Image.FromFile(path_Soff_Enable));
            imageList_tsbtnSoffEnable.Images.Add(Image.FromFile(path_SON));
            // Starts on the disabled image. For servo types, setServoSonStatueFlag below replaces
            // it with the state read from the drive.
            tsbtnSoffEnable.Image = imageList_tsbtnSoffEnable.Images[0];
            // Inverter types lose the self-learning menu and the servo-only buttons. The third
            // node under the edit group (IO settings) is only greyed; ShowContent already opens
            // nothing for it with these types.
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                tsmiManufacturerTools.DropDownItems.Remove(tsmiMotorParameterSelflearning);
                tsbtnDriverparameterreset.Enabled = false;
                tsbtnSoffEnable.Enabled = false;
                tsbtnInertiaIdentify.Enabled = false;
                tsbtnAlarmClear.Enabled = false;
                tsbtnEncoderOperation1.Enabled = false;
                tsbtnEncoderOperation2.Enabled = false;
                tsbtnFactorySet.ToolTipText = "F12.14 = 1";
                treeViewTask.Nodes[0].Nodes[0].Nodes[2].ForeColor = Color.Gray;
                // One model string also disables the second factory reset button.
                if (Form_GuidePage2.devceModel == "TC760")
                {
                    tsbtnFactorySet2.Enabled = false;
                }
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                // Servo types get the IO menu and lose the control panel and the second factory
                // reset.
                tsmiIoSetting.Enabled = true;
                tsbtnControlPanel.Enabled = false;
                tsbtnFactorySet2.Enabled = false;
                // Reads the enable state from the drive synchronously on the window thread, before
                // any timer here is running.
                setServoSonStatueFlag();
            }
            //特殊字符指令
            Cscheduler.ShowShortcutMenuItemEvent += new Cscheduler.ShowShortcutMenuItemDelegete(onSpecialInstructions);
            // The scheduler reports the command-source read through this event; see
            // UpdateControlPanelState.
            Cscheduler.UpdateControlPanelEvent += new Cscheduler.UpdateControlPanelDelegete(UpdateControlPanelState);
            // The saved language is applied before the texts below are set, so the status label
            // and tooltips come out in that language.
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
            // All levels start expanded, so every page node is visible at once.
            treeViewTask.ExpandAll();
            communicationState.Text = MultiLanguage.GetText("INF_CommunicationNotConnected", "通讯未连接");
            /*故障码  TIMER工具*/
            timerFaultIcon = new System.Timers.Timer(250);
            // Elapsed fires on a pool thread, so the handler moves its work to the window thread.
            timerFaultIcon.Elapsed += new System.Timers.ElapsedEventHandler(timerFaultIcon_Tick);  //到达时间的时候执行事件；
            timerFaultIcon.Enabled = true;   //是否执行System.Timers.Timer.Elapsed事件；
            // True is also the System.Timers default, so setting it after Enabled changes nothing.
            timerFaultIcon.AutoReset = true;   //设置是执行一次（false）还是一直执行(true)；
            /*通讯超时断开自动启动检测 counter*/
            // Longer than any one exchange (a 9600-baud frame waits 150 ms), as after a reconnect:
            // a quiet tick means a lost link and drops every queued job.
            detectCommStatusTimer = new System.Timers.Timer(2000);
            // The watchdog ticks from here on, but detectCommConnect returns at once until the
            // guide has finished.
            detectCommStatusTimer.Elapsed += new System.Timers.ElapsedEventHandler(detectCommConnect);  //到达时间的时候执行事件；
            detectCommStatusTimer.Enabled = true;   //是否执行System.Timers.Timer.Elapsed事件；
            detectCommStatusTimer.AutoReset = true;   //设置是执行一次（false）还是一直执行(true)；
            /*更新Lable状态  counter*/
            UpdateLableCommStatusTimer = new System.Timers.Timer(200);
            // Each 200 ms tick shows port and link state, and it rebuilds the watchdog and monitor
            // chain after a reconnect.
            UpdateLableCommStatusTimer.Elapsed += new System.Timers.ElapsedEventHandler(UpdateLableCommStatusTimer_Tick);  //到达时间的时候执行事件；
            UpdateLableCommStatusTimer.Enabled = true;   //是否执行System.Timers.Timer.Elapsed事件；
            UpdateLableCommStatusTimer.AutoReset = true;   //设置是执行一次（false）还是一直执行(true)；
            //---------------------------------------------------最上面工具栏
            toolStrip1.ShowItemToolTips = true;
            // These tooltips are set here rather than in the designer because their text depends
            // on the language chosen above.
            tsbtnEncoderOperation1.ToolTipText = MultiLanguage.GetText("INF_ClearFaultInformation", "清除故障信息"); 
            tsbtnEncoderOperation2.ToolTipText = MultiLanguage.GetText("INF_ClearMultipleLapsAndFaultInformation", "清除多圈和故障信息");

            //----------------------------------------------解决所有窗口中字体显示不全问题
            if (MultiLanguage.lang == "ZH")
            {
                // Chinese gets a Chinese font at 12 points and every other language gets Times New
                // Roman 12. The font is applied to every control after the texts are set.
                Font sourceFont = new Font("微软雅黑", 12);
                ChangeFontOfAllControls(this, sourceFont);
            }
            else
            {
                Font sourceFont = new Font("Times New Roman", 12);
                ChangeFontOfAllControls(this, sourceFont);
            }
            //----------------------------------------------------
        }
        /// <summary>
        /// Fires every 200 ms on a pool thread and does all its work through a blocking Invoke on
        /// the window thread. Any exception, including one from Invoke while the window is closing,
        /// is dropped.
        /// </summary>
        private void UpdateLableCommStatusTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Skips ticks before the window has a handle, since Invoke throws without one.
                if (this.IsHandleCreated)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // Shows the port picked on the communication test page when there is one,
                        // otherwise the port chosen in the guide.
                        if (CommunicationTest.E_portName != null)
                        {
                            ComPort.Text = CommunicationTest.E_portName;
                        }
                        else
                        {
                            ComPort.Text = Form_GuidePage4.comPort;
                        }
                        // Overwrites the version label with this fixed text on every tick,
                        // replacing the designer's text.
                        SoftVersion.Text = "V105B03";
                        /*更新Lable状态*/
                        if (CGlobal.getCommFlag() == false)
                        {
                            communicationState.Text = MultiLanguage.GetText("INF_CommunicationLinkFailure", "通讯链接失败");
                            communicationState.BackColor = Color.Red;
                            // A failed link forces the protocol back to MODBUS. The watchdog acts
                            // only under MODBUS, so this lets it start a reconnect.
                            CGlobal.setProtocal_comm(CGlobal.PROTOCOL.MODBUS);
                        }

                        else
                        {
                            // communicationFlagChanged sets restartFlag. It stays set until the
                            // parameter editor is the active pane, so the refresh below runs once,
                            // at the first tick where the editor is showing.
                            if (CGlobal.restartFlag) //只monitor一次,显示someThing
                            {
                                if (dockPanel1.ActiveDocumentPane != null && dockPanel1.ActiveDocumentPane.CaptionText == MultiLanguage.GetText("INF_ParaEditor", "参数编辑器"))
                                {
                                    CGlobal.restartFlag = false;
                                    /*通讯重置时，“是否与起始值相同”修改*/
                                    ToUpdateBtnCompareText();
                                    // Re-selects the editor's current group (index + 1) and has
                                    // the common table show that group's values again.
                                    ShowPrameterGroupLabelEvent(Form_ParaEditor.P0Index + 1);
                                    commonTable.commontable.ToShowGetMessage(Form_ParaEditor.P0Index);//需要刷新界面
                                    // For one device type string, the motor-parameter password
                                    // form counts as already shown, so that menu goes straight to
                                    // its group. For other types, both password flags are reset
                                    // and the forms appear again.
                                    if(DeviceItem.getDeviceTypeStr()=="EA233")
                                    {
                                        CGlobal.ShowMotorParameterPasswordDialogFlag = true;
                                    }
                                    else{
                                        CGlobal.ShowMotorParameterPasswordDialogFlag = false;//断开通信后，重置此标志，需要再验密码
                                    }
                                    CGlobal.ShowFactoryParameterPasswordDialogFlag = false; //断开通信后，重置此标志，需要再验密码
                                }
                            }
                            communicationState.Text = MultiLanguage.GetText("INF_CommunicationLinkNormal", "通讯链接正常");
                            communicationState.BackColor = Color.SpringGreen;
                            // Outside a sampling pause, the watchdog is stopped by
                            // detectCommConnect when it starts a reconnect. Finding it stopped
                            // while the link is healthy therefore means a reconnect just
                            // succeeded. New timers are made because the stopped ones stay
                            // stopped.
                            if(!detectCommStatusTimer.Enabled)//通过这个标志，限制一次只做一遍
                            {
                                Console.WriteLine("UpdateLableCommStatusTimer is Enter........");
                                // The replacement watchdog ticks every 3000 ms, longer than the
                                // 2000 ms one Load starts.
                                detectCommStatusTimer = new System.Timers.Timer(3000);
                                detectCommStatusTimer.Elapsed += new System.Timers.ElapsedEventHandler(detectCommConnect);  //到达时间的时候执行事件；
                                detectCommStatusTimer.Enabled = true;   //是否执行System.Timers.Timer.Elapsed事件；
                                detectCommStatusTimer.AutoReset = true;   //设置是执行一次（false）还是一直执行(true)；
                                Console.WriteLine("I am will read MonitorGroup");
                                // One-shot 2000 ms start of the monitor read chain.
                                // readMonitorGroup posts the status read, and feedback
                                // MAIN_READ_MONITORGROUP arms the next 400 ms read.
                                readMonitorGrouptimer = new System.Timers.Timer(2000);
                                readMonitorGrouptimer.Elapsed += new System.Timers.ElapsedEventHandler(readMonitorGroup);  //到达时间的时候执行事件；
                                readMonitorGrouptimer.Enabled = true;   //是否执行System.Timers.Timer.Elapsed事件；
                                readMonitorGrouptimer.AutoReset = false;
                            }                
                        }
                    }));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads one register at 16131 with Modbus function 3, then sets SoffEnableflag, CGlobal's
        /// servo state and the button image from the reply. retry1 starts at 3 and is tested after
        /// each pass (3, 2, 1, then 0), so there are up to four attempts. The loop stops at the
        /// first reply whose CRC check returns 0. If every attempt fails, the flag and image keep
        /// their earlier values.
        /// </summary>
        private void setServoSonStatueFlag()
        {
            byte[] byteData;
            int retry1 = 3;
            do
            {
                byteData = CGlobal.GetFramePDU(
                          (char)Convert.ToInt32(CGlobal.addressCode),
                          '\u0003',
                          (char)CGlobal.ByteHelper.GetHighByte(16131),
                          (char)CGlobal.ByteHelper.GetLowByte(16131),
                          (char)CGlobal.ByteHelper.GetHighByte(1),
                          (char)CGlobal.ByteHelper.GetLowByte(1)
                          );
                lock (o)
                {
                    // 7 is the length of a one-register read reply: address, function, byte count,
                    // two data bytes and two CRC bytes. The post runs under lock o so it does not
                    // interleave with status reads.
                    byteData = Cscheduler.onStartPost(byteData, 7);
                }
                if (0 == CGlobal.crcCheck(byteData, byteData))
                {
                    // Byte 4 is the low byte of the register value, and only exactly 1 counts as
                    // enabled. A value of 256 (bytes 01 00) or 2 reads as disabled.
                    int value = (byteData[4] == 1) ? 1 : 0;
                    CGlobal.setServoSon(value != 0);
                    if (value != 0)
                    {
                        tsbtnSoffEnable.Image = imageList_tsbtnSoffEnable.Images[1];
                        SoffEnableflag = true;
                    }
                    else
                    {
                        tsbtnSoffEnable.Image = imageList_tsbtnSoffEnable.Images[0];
                        SoffEnableflag = false;
                    }
                    break;
                }
            }
            while (retry1-- > 0);
        }
        /// <summary>
        /// Sets the same link labels as the 200 ms tick, without the restart handling. It does not
        /// wait for the window thread: a scheduler pass that lost its reply calls it holding the
        /// port's lock, which the window thread may be waiting for.
        /// </summary>
        private void UpdateLableCommStatus()
        {
            try
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        /*更新Lable状态*/
                        if (CGlobal.getCommFlag() == false)
                        {
                            communicationState.Text = MultiLanguage.GetText("INF_CommunicationLinkFailure", "通讯链接失败");
                            communicationState.BackColor = Color.Red;
                            // As in the 200 ms tick, a failed link puts the protocol back to
                            // MODBUS so the watchdog can act.
                            CGlobal.setProtocal_comm(CGlobal.PROTOCOL.MODBUS);
                        }
                        else
                        {
                            communicationState.Text = MultiLanguage.GetText("INF_CommunicationLinkNormal", "通讯链接正常");
                            communicationState.BackColor = Color.SpringGreen;
                        }
                    }));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Both mouse buttons select the node under the pointer, and then the selected node's text
        /// goes to ShowContent. A right click on empty space clears the selection, so nothing
        /// opens. A left click on empty space keeps the old selection, so that page is shown again.
        /// </summary>
        private void treeViewTask_MouseClick(object sender, MouseEventArgs e)
        {
            /*获取鼠标点击节点坐标*/
            Point mousePoint = new Point(e.X, e.Y);
            /*通过GetNodeAt获取在坐标Point下的节点treeNode*/
            TreeNode currentNode = treeViewTask.GetNodeAt(mousePoint);
            if (e.Button == MouseButtons.Right)
            {
                treeViewTask.SelectedNode = currentNode;
                // Drops any context menu, so a right click only selects.
                treeViewTask.ContextMenuStrip = null;
            }
            else if (e.Button == MouseButtons.Left)
            {
                Point ClickPoint = new Point(e.X, e.Y);
                TreeNode CurrentNode = treeViewTask.GetNodeAt(ClickPoint);
                if (CurrentNode != null)
                {
                    treeViewTask.SelectedNode = CurrentNode;
                    // The child count is taken here but not read afterwards.
                    int nodeCounts = CurrentNode.Nodes.Count;
                }
            }
            if (treeViewTask.SelectedNode != null)
            {
                ShowContent(treeViewTask.SelectedNode.Text);
            }
        }

        //
        private void SelectTreeView(TreeView treeView, string selectStr)
        {
            // Searches only third-level nodes (root, group, page) and selects the first one whose
            // text equals selectStr, then expands its root. The selection is always set on
            // treeViewTask, whichever tree is passed. With no match, the selection stays as it
            // was.
            treeView.Focus();
            for (int i = 0; i < treeView.Nodes.Count; i++)
            {
                for (int j = 0; j < treeView.Nodes[i].Nodes.Count; j++)
                {
                    for (int k = 0; k < treeView.Nodes[i].Nodes[j].Nodes.Count; k++)
                    {
                        if (treeView.Nodes[i].Nodes[j].Nodes[k].Text == selectStr)
                        {
                            treeViewTask.SelectedNode = treeView.Nodes[i].Nodes[j].Nodes[k];
                            treeView.Nodes[i].Expand();
                            return;
                        }
                    }
                }
            }
        }
        //
        private void ShowMenuDockPanel_Click(object sender, EventArgs e)
        {
            // ToolStripMenuItem.ToString returns the item's Text. The menu label therefore serves
            // as the caption for both the tree search and ShowContent.
            string s = sender.ToString();
            if (treeViewTask.SelectedNode == null)
            {
                SelectTreeView(treeViewTask, s);
            }
            else
            {
                // The node that was selected gets its selected-image index set to 1 before the
                // selection moves.
                treeViewTask.SelectedNode.SelectedImageIndex = 1;
                SelectTreeView(treeViewTask, s);
            }
            ShowContent(s);
        }
        //
        private void ShowMenuSpringframe_Click(object sender, EventArgs e)
        {
            
            // Self-learning and factory settings require the parameter editor to be the active
            // document, because both end by switching that editor's group.
            if (sender.ToString() == MultiLanguage.GetText("INF_MotorParameterSelflearning", "电机参数自学习") || sender.ToString() == MultiLanguage.GetText("INF_FactoryParameterSetting", "厂家参数设定"))
            {
                if (dockPanel1.ActiveDocumentPane == null)
                {
                    MessageBox.Show(MultiLanguage.GetText("INF_OpenParaEditorTips","请先打开参数编辑器，再进行该操作"));
                    return;
                }
                else if (dockPanel1.ActiveDocumentPane.CaptionText != MultiLanguage.GetText("INF_ParaEditor", "参数编辑器"))
                {
                    MessageBox.Show(MultiLanguage.GetText("INF_OpenParaEditorTips", "请先打开参数编辑器，再进行该操作"));
                    return;
                }
            }
            string s = sender.ToString();
            ShowSpringframe(s);

        }

        //工程文件只允许还原通讯配置及其基本字段类型
        private sealed class ProjectFileBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves each type named in the stream. Only CommunicationConfig, enums, primitives
            /// and string are returned. Any other type, or a name that does not resolve
            /// (Type.GetType returns null when throwOnError is false), throws
            /// SerializationException; Open Project catches and reports it.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && (type == typeof(CommunicationConfig) || type.IsEnum || type.IsPrimitive || type == typeof(string)))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in project file: " + typeName);
            }
        }

        //用于在工程文件下，参数，示波器读取的文件拷贝到新建工程文件下边
        static void CopyDirectory(string sourceDir, string destinationDir)
        {
            // 创建目标目录
            Directory.CreateDirectory(destinationDir);
            // 复制文件
            foreach (string file in Directory.EnumerateFiles(sourceDir))
            {
                // Files overwrite same-named files at the destination. Subfolders are copied by
                // recursion, and each call creates its target folder first.
                string fileName = Path.GetFileName(file);
                string destinationPath = Path.Combine(destinationDir, fileName);
                File.Copy(file, destinationPath, true);
            }
            // 递归复制子目录
            foreach (string subDir in Directory.EnumerateDirectories(sourceDir))
            {
                string subDirName = Path.GetFileName(subDir);
                CopyDirectory(subDir, Path.Combine(destinationDir, subDirName));
            }
        }
        //
        public void ShowSpringframe(string caption)
        {
            // New Project asks for confirmation and stops the fault and label timers. It then
            // clears the guide page state and the link flag, hides this window and runs the guide
            // modally. The watchdog keeps ticking but returns at once while guideIsFinshFlag is 0.
            if (caption == MultiLanguage.GetText("INF_NewPrj", "新建工程"))
            {
                DialogResult result = MessageBox.Show(MultiLanguage.GetText("INF_SureClose", "是否确定关闭当前工程？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                    return;
                timerFaultIcon.Enabled = false;
                UpdateLableCommStatusTimer.Enabled = false;
                CGlobal.guideIsFinshFlag = 0;
                Form_GuideMain.page = 1;
                Form_GuideMain.form_list.Clear();
                this.Hide();
                CGlobal.setCommFlag(false);
                Form_GuideMain f = new Form_GuideMain();
                // ShowDialog blocks here until the guide closes.
                f.ShowDialog(this);
            }
            else if (caption == MultiLanguage.GetText("INF_OpenPrj", "打开工程"))
            {
                // A local dialog is configured and shown here; the designer's openFileDialog1
                // field is not used.
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.InitialDirectory = Application.StartupPath + "\\projects"; // 设置初始文件夹路径
                openFileDialog1.Title = "选择打开文件"; // 设置对话框标题
                openFileDialog1.Filter = "welronor files(*.WELRONOR_Project)|*.WELRONOR_Project|所有文件 (*.*)|*.*";
                openFileDialog1.FilterIndex = 1; // 设置默认过滤器索引
                openFileDialog1.Multiselect = false; // 禁止多选
                // 显示对话框并等待用户选择文件
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    CommunicationConfig ret;
                    try
                    {
                        // A missing file, a stream naming a refused type and a failed cast all
                        // throw inside this try and are reported by the catch below.
                        using (FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Open))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new ProjectFileBinder();
                            // The cast requires the root object to be a CommunicationConfig.
                            // Another type the binder allows, such as a bare string, passes the
                            // binder, then fails the cast and is reported the same way.
                            ret = (CommunicationConfig)formatter.Deserialize(fs);
                            fs.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // a damaged or foreign file is reported, closed, and the project stays as it was
                        MessageBox.Show(ex.Message, MultiLanguage.GetText("INF_Information", "提示"));
                        return;
                    }
                    // The settings go straight into the static fields that the guide and
                    // communication test read. No reconnect is made here.
                    Form_GuidePage2.devceName = ret.DeviceType;
                    Form_GuidePage2.devceModel = ret.DeviceModel;
                    CommunicationTest.E_portName = ret.PortName;
                    CommunicationTest.comboBoxBuadSelectedIndex = ret.BaudRate;
                    CommunicationTest.E_dataBits = ret.DataBits;
                    CommunicationTest.E_parity = ret.Parity;
                    CommunicationTest.E_stopBits = ret.StopBits;
                    CGlobal.addressCode = ret.StationNumber;
                    treeViewTask.Nodes[0].Text = ret.DeviceModel;
                    // Example: for /base/projects/P1/Proj.WELRONOR_Project, the projects path
                    // becomes /base/projects and the name becomes P1. This matches the folder
                    // layout Save Project writes.
                    Form_GuidePage3.projectsPath = Path.GetDirectoryName(Path.GetDirectoryName(openFileDialog1.FileName));
                    Form_GuidePage3.projectsName = Path.GetFileName(Path.GetDirectoryName(openFileDialog1.FileName));
                    openProjectFlag = true;
                }
            }
            else if (caption == MultiLanguage.GetText("INF_SavePrj", "保存工程"))
            {
                DialogResult result = MessageBox.Show(MultiLanguage.GetText("INF_SureSave", "是否确定保存当前工程？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                    return;
                // Save writes into the folder the guide chose (projectsPath plus projectsName).
                // That folder must already exist, because FileMode.Create makes the file but not
                // its folders.
                string projectsPath = Form_GuidePage3.projectsPath;
                CommunicationConfig communicationConfig = new CommunicationConfig
                {
                    Language = MultiLanguage.lang,
                    DeviceType = Form_GuidePage2.devceName,
                    DeviceModel = Form_GuidePage2.devceModel,
                    PortName = CommunicationTest.E_portName,
                    BaudRate = CommunicationTest.comboBoxBuadSelectedIndex,
                    DataBits = CommunicationTest.E_dataBits,
                    Parity = CommunicationTest.E_parity,
                    StopBits = CommunicationTest.E_stopBits,
                    StationNumber = CGlobal.addressCode
                };
                // CommunicationConfig.dat is written first. The oscilloscope save event and the
                // byte copy below both run after it.
                string filePath = projectsPath + "\\" + Form_GuidePage3.projectsName + "\\CommunicationConfig.dat";
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = filePath;
                FileStream fs = new FileStream(filePath, FileMode.Create);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fs, communicationConfig);
                fs.Close();
                if (ToSavOscConfigEvent != null)
                {
                    ToSavOscConfigEvent();
                }
                try
                {
                    // The .WELRONOR_Project file is a byte copy of CommunicationConfig.dat, which
                    // is what Open Project deserializes. A failed copy is only logged, and the
                    // save continues.
                    using (FileStream sourceStream = new FileStream(filePath, FileMode.Open))
                    {
                        using (FileStream destinationStream = new FileStream(projectsPath + "\\" + Form_GuidePage3.projectsName + "\\" + "Proj.WELRONOR_Project", FileMode.Create))
                        {
                            sourceStream.CopyTo(destinationStream);
                        }
                    }
                    System.Console.WriteLine("CommunicationConfig.dat  have been merged into WELRONOR_Project文件中.");
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("An error occurred: " + ex.Message);
                }

                // The parameter database folder matching the device type is copied into the
                // project's SQLiteDB folder. Other device names copy nothing.
                if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                {
                    CopyDirectory(Application.StartupPath.ToString() + "\\SQLiteDB\\SERVO", projectsPath + "\\" + Form_GuidePage3.projectsName + "\\SQLiteDB");
                }
                else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                {
                    CopyDirectory(Application.StartupPath.ToString() + "\\SQLiteDB\\GeneralInveter", projectsPath + "\\" + Form_GuidePage3.projectsName + "\\SQLiteDB");
                }
            }
            else if (caption == MultiLanguage.GetText("INF_MotorParameterSelflearning", "电机参数自学习"))
            {
                // The form is built or reused before the check, so the cached instance survives
                // whichever branch runs.
                if (f14 == null || f14.IsDisposed)
                    f14 = new Form_MotorParameterSelflearning();
                // The password form opens if it has not been shown since the flags were last
                // reset, or if its last result was Cancel. Otherwise the editor jumps straight to
                // the PD group.
                if (!CGlobal.ShowMotorParameterPasswordDialogFlag || Form_MotorParameterSelflearning.MotorParameterDialogresult == DialogResult.Cancel)
                {
                    f14.Show();
                    CGlobal.ShowMotorParameterPasswordDialogFlag = true;  //弹出过一次，用于密码错误，重开页面时，判断
                }
                else
                {
                    ShowPrameterGroupLabelEvent(Form_ParaEditor.PDIndex + 1);
                }
            }
            else if (caption == MultiLanguage.GetText("INF_FactoryParameterSetting", "厂家参数设定"))
            {
                if (f15 == null || f15.IsDisposed)
                    f15 = new Form_FactoryParameterSetting();
                // As above, but when the form is skipped, the editor jumps to the PF group for
                // servo types or the F98 group for inverter types.
                if (!CGlobal.ShowFactoryParameterPasswordDialogFlag || Form_FactoryParameterSetting.result == DialogResult.Cancel)
                {
                    f15.Show();
                    CGlobal.ShowFactoryParameterPasswordDialogFlag = true;//弹出过一次，用于密码错误，重开页面时，判断
                }
                else
                {
                    if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                    {
                        ShowPrameterGroupLabelEvent(Form_ParaEditor.PFIndex + 1);
                    }
                    else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                    {
                        ShowPrameterGroupLabelEvent(Form_ParaEditor.F98Index + 1);
                    }
                }
            }
            else if (caption == MultiLanguage.GetText("INF_Version", "版本"))
            {
                if (f17 == null || f17.IsDisposed)
                    f17 = new Form_Version();
                f17.Show();
            }
            else if (caption == MultiLanguage.GetText("INF_FirmwareUpdate", "固件更新"))
            {
                if (f18 == null || f18.IsDisposed)
                    f18 = new Form_FirmwareUpdate();
                f18.Show();
            }
            else if (caption == MultiLanguage.GetText("INF_RemoteSupportApplication", "远程支援申请"))
            {
                if (f19 == null || f19.IsDisposed)
                    f19 = new Form_RemoteSupportApplication();
                f19.Show();
            }
            else if (caption == MultiLanguage.GetText("INF_About", "关于"))
            {
                // Builds the about text from the current language's company and site texts.
                string s = MultiLanguage.GetText("INF_CorporateName", "示例企业") + Environment.NewLine + MultiLanguage.GetText("INF_Website", "www.vendor.example");
                MessageBox.Show(s, MultiLanguage.GetText("INF_AboutUs", "关于我们"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // -----------------------------------------处理调度器的反馈,对应Schedule的TaskFeedBack
        public static bool flag = false;
        /// <summary>
        /// Dispatches scheduler completions by task id. It may be called off the UI thread, as the
        /// InvokeRequired checks show. ToClearLineEvent, ToClearAllEvent, ToSendSamplingFlagEvent,
        /// SendReadAllParametersFinishEvent and ShowPrameterGroupLabelEvent are raised without a
        /// null check. They throw NullReferenceException if no form has subscribed.
        /// </summary>
        public static void TaskFeedBackFromSchd(int taskId)
        {
            if (taskId == Constants.PARAM_WRITE_SINGLEITEM)
            {
                ToClearLineEvent();
            }
            else if (taskId == Constants.PARAM_WRITE_ALLPARAMSITEM)
            {
                /* 一切都正常后才通知数据链路层准备写下一个地址的码数据 */
                WriteParaFinishFlag = true;
                // Tells the pages to clear their write markers. The form is re-enabled below only
                // for an application-macro write.
                ToClearAllEvent();
                // PARAM_WRITE_ALLPARAMSITEM re-enables the main form only when the write was an
                // application macro; other writes leave Enabled as it was.
                if (CGlobal.Write_Application_Macro_Flag == true)
                {
                    CGlobal.Write_Application_Macro_Flag = false;
                    MessageBoxTimeOut.Show(MultiLanguage.GetText("INF_OperationSuccessful", "操作成功！"), MultiLanguage.GetText("INF_Information", "提示"), 1000);
                    // Enabled belongs to the window thread, so a scheduler thread goes through
                    // Invoke.
                    if (form_main.InvokeRequired)
                    {
                        form_main.Invoke(new MethodInvoker(() =>
                        {
                            form_main.Enabled = true;
                        }));
                    }
                    else
                    {
                        form_main.Enabled = true;
                    }
                }

            }
            else if (taskId == Constants.COMMTEST_READ_SYSVERSION)
            {
                // A new guide page is built only to run loadBaseParameter; it is not shown here.
                Form_GuidePage2 f = new Form_GuidePage2();
                f.loadBaseParameter();
            }
            else if (taskId == Constants.OSC_WRITE_CMDORDER1)       //示波器读取数据响应成功
            {
                CGlobal.setProtocal_comm(CGlobal.PROTOCOL.OSC);//线程切换至示波器通讯协议端
                System.Windows.Forms.Application.DoEvents();
                // OSC_WRITE_CMDORDER1 switches the shared link to the oscilloscope protocol before
                // enabling oscilloscope Modbus, with a 60 ms pause between the two.
                System.Threading.Thread.Sleep(60);
                Cscheduler.task_oscModbusEnable(true);//返回请求示波器数据帧响应成功
            }
            else if (taskId == Constants.OSC_WRITE_CMDORDER2)
            {
                // Same pattern as the first command order: pump pending messages, wait 50 ms, then
                // send the next oscilloscope write.
                Application.DoEvents();
                Thread.Sleep(50);
                Cscheduler.task_oscWriteCmd();
            }
            else if (taskId == Constants.READ_OSC_DataCollectionCompletionFlag)
            {
                /*判断采集数据状态*/
                DateTime now1 = DateTime.Now;
                // Each check is logged through PrintData, to the console and to the text file.
                PrintData(now1.ToString("yyyy-MM-dd HH:mm:ss \n"));
                PrintData("COscDataStructure.m_sampFlag=" + COscDataStructure.m_sampFlag.ToString());
                PrintData("COscDataStructure.collectionCompletionFlag = " + COscDataStructure.collectionCompletionFlag.ToString());
                // Data is requested only when sampling is flagged and the drive has reported
                // collection complete. Otherwise this feedback sends nothing.
                if (COscDataStructure.m_sampFlag == 1 && COscDataStructure.collectionCompletionFlag == true)
                {
                    DateTime now11 = DateTime.Now;
                    PrintData(now11.ToString("yyyy-MM-dd HH:mm:ss \n"));
                    PrintData("COscDataStructure.m_sampFlag11111=" + COscDataStructure.m_sampFlag.ToString());
                    PrintData("COscDataStructure.collectionCompletionFlag11111 = " + COscDataStructure.collectionCompletionFlag.ToString());
                    // Taken under lock o, so the data request does not overlap a status read.
                    lock (o)
                    {
                        PrintData("进入lock(o) ");
                        Cscheduler.task_oscRequestDataWriteCmd_General_Inveter();
                    }
                }
            }
            else if (taskId == Constants.WRITE_OSC_RequestData)
            {
                // The collection-completion timer is turned on again after each data request
                // finishes.
                Form_Oscilloscope_General_Inveter.timerDataCollectionCompletion.Enabled = true;
                // When m_sampFlag and m_sampMode are both 1, sampling ends. The flag is cleared,
                // the pages and the scope are told, and if drawing has finished the scope is
                // stopped and oscilloscope enable is switched off.
                if (COscDataStructure.m_sampFlag == 1 && COscDataStructure.m_sampMode == 1)
                {
                    PrintData(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss \n"));
                    PrintData("Constants.WRITE_OSC_RequestData : COscDataStructure.m_sampFlag=" + COscDataStructure.m_sampFlag.ToString());
                    COscDataStructure.m_sampFlag = 0;
                    CGlobal.oscProgressBarCompleted = false;
                    ToSendSamplingFlagEvent(Convert.ToBoolean(COscDataStructure.m_sampFlag));
                    Form_Oscilloscope_General_Inveter.Scp.SetSampingStatus(Convert.ToBoolean(COscDataStructure.m_sampFlag));
                    if (Form_Oscilloscope_General_Inveter.drawisOkFlag)
                    {
                        /*复位示波器表格视图为0显示状态*/
                        Form_Oscilloscope_General_Inveter.Scp.RunState = Xscope.Model.run_state.Stop;
                        Cscheduler.task_oscEnableCmd_General_Inveter(false);
                    }
                }
            }
            else if (taskId == Constants.FACTORY_PARAMETER_SETTING)
            {
                if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                {
                    // FACTORY_PARAMETER_SETTING reads one parameter group and names the follow-up
                    // id. Inverter types get READ_General_Inveter_F98_GROUP, which reads a second
                    // group reporting READ_General_Inveter_F99_GROUP; servo types get
                    // READ_SERVO_PF_GROUP. The F99, PF, PD and F9 group reads all end in
                    // SendReadAllParametersFinishEvent.
                    // The unlocked F98 group, hidden in the workbook, is shown with its values read.
                    Cparameter.getGroupInfo((ushort)CGLOBAL_Constants.F98HexAddress).bVisable = true;
                    Cscheduler.onReadSingleGroup((ushort)CGLOBAL_Constants.F98HexAddress, Constants.READ_General_Inveter_F98_GROUP);
                }
                else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                {
                    Cscheduler.onReadSingleGroup((ushort)CGLOBAL_Constants.PFHexAddress, Constants.READ_SERVO_PF_GROUP);
                }
            }
            else if (taskId == Constants.MOTOR_PARAMETER_SETTING)
            {
                // The PD group read reports READ_SERVO_PD_GROUP when it is done.
                Cscheduler.onReadSingleGroup((ushort)CGLOBAL_Constants.PDHexAddress, Constants.READ_SERVO_PD_GROUP);
            }
            else if (taskId == Constants.MAIN_READ_ALLPARAMS)
            {
                // Set on every MAIN_READ_ALLPARAMS, but for a read that followed a drive reset it
                // is cleared again right after the finish event.
                FullReadParaFinishFlag = true;
                // Reads that did not follow a drive reset only set the flag above.
                if (CGlobal.DriverparameterresetFlag)
                {
                    CGlobal.DriverparameterresetFlag = false;
                    SendReadAllParametersFinishEvent?.Invoke(true); //判断为（还原出厂设置）发过来的完成信号

                    FullReadParaFinishFlag = false;
                    MessageBoxTimeOut.Show(MultiLanguage.GetText("INF_LoadingCompleted", "加载完成"), MultiLanguage.GetText("INF_Information", "提示"), 1000);
                    if (form_main.InvokeRequired)
                    {
                        form_main.Invoke(new MethodInvoker(() =>
                        {
                            form_main.Enabled = true;
                        }));
                    }
                    else
                    {
                        form_main.Enabled = true;
                    }
                    /*判断是否存在配置参数*/
                    Console.WriteLine("zfxzfxzfxzfz = " + ((Cparameter.getPresetList()).Count()).ToString());
                    // An application-macro write continues here. With at least one preset, all
                    // preset items are written, and that write's PARAM_WRITE_ALLPARAMSITEM
                    // feedback clears the macro flag and re-enables the form.
                    if ((CGlobal.Write_Application_Macro_Flag == true) && (Cparameter.getPresetList().Count() >= 1))
                    {
                        MessageBoxTimeOut.Show(MultiLanguage.GetText("INF_WriteConfigParameters", "正在写入配置参数，请等待至弹出操作成功提示"), MultiLanguage.GetText("INF_Information", "提示"), 2000);
                        Cscheduler.onWriteAllItems();//写入文件中的配置参数
                    }
                    /*处理伺服的二级联动参数*/
                    if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                    {
                        if (ToUpdateIOSettingEvent != null)
                        {
                            ToUpdateIOSettingEvent();
                        }
                    }
                }
            }
            else if(taskId == Constants.MAIN_READ_MONITORGROUP)
            {
                if (CGlobal.getCommFlag())
                {
                    if (CGlobal.GetProtocalComm() == CGlobal.PROTOCOL.MODBUS)
                    {//读取监视分组数据 
                        // MAIN_READ_MONITORGROUP ends a status read. Faults are evaluated, then the
                        // next 400 ms one-shot read is armed, so the chain keeps running only while
                        // the link is up and on MODBUS. A read made while the next one is already
                        // armed (the detect tick's, say) arms nothing, so one chain runs.
                        form_main.monitorParams();
                        if (!readMonitorGrouptimer.Enabled)
                        {
                            readMonitorGrouptimer = new System.Timers.Timer(400);
                            readMonitorGrouptimer.Elapsed += new System.Timers.ElapsedEventHandler(readMonitorGroup);  //到达时间的时候执行事件；
                            readMonitorGrouptimer.Enabled = true;   //是否执行System.Timers.Timer.Elapsed事件；
                            readMonitorGrouptimer.AutoReset = false;
                        }
                    }
                }
            }
            else if (taskId == Constants.WRITE_OSC_Enable)
            {
                //示波器采集时暂停监视读取和通讯检测
                if (COscDataStructure.m_sampFlag == 1)
                {
                    // Sampling pauses status reads and the watchdog but keeps the label tick. When
                    // sampling ends, all three are turned on; re-enabling the fired one-shot
                    // monitor timer gives one more read, whose feedback restarts the chain.
                    readMonitorGrouptimer.Enabled = false;
                    UpdateLableCommStatusTimer.Enabled = true;
                    detectCommStatusTimer.Enabled = false;
                }
                else
                {
                    readMonitorGrouptimer.Enabled = true;
                    UpdateLableCommStatusTimer.Enabled = true;
                    detectCommStatusTimer.Enabled = true;
                }
            }
            else if (taskId == Constants.READ_General_Inveter_F98_GROUP)
            {
                // F98 has been read: pump messages, wait 50 ms, then read the F99 group.
                Application.DoEvents();
                Thread.Sleep(50);
                Cscheduler.onReadSingleGroup((ushort)CGLOBAL_Constants.F99HexAddress, Constants.READ_General_Inveter_F99_GROUP);
            }
            else if (taskId == Constants.READ_General_Inveter_F99_GROUP)
            {
                SendReadAllParametersFinishEvent(true); //判断为（还原出厂设置）发过来的完成信号
            }
            else if (taskId == Constants.READ_SERVO_PF_GROUP)
            {
                SendReadAllParametersFinishEvent(true); //判断为（还原出厂设置）发过来的完成信号
            }
            else if (taskId == Constants.READ_SERVO_PD_GROUP)
            {
                SendReadAllParametersFinishEvent(true); //判断为（还原出厂设置）发过来的完成信号
            }
            else if (taskId == Constants.F9_PARAMETER_SETTING)
            {
                Cscheduler.onReadSingleGroup((ushort)CGLOBAL_Constants.F9HexAddress, Constants.READ_SERVO_F9_GROUP);
            }
            else if(taskId == Constants.READ_SERVO_F9_GROUP)
            {
                SendReadAllParametersFinishEvent(true); //判断为（还原出厂设置）发过来的完成信号
            }
            else if (taskId == Constants.IO_WRITE)
            {
                // the IO page leaves this event when it closes
                ToUpdateIOSettingEvent?.Invoke();
            }
            else if (taskId == Constants.IO_READ)
            {
                // Both IO read and IO write refresh the IO page when it is subscribed.
                ToUpdateIOSettingEvent?.Invoke();
            }
            else if (taskId == Constants.MSIC_READ_VERSION)
            {
                if (ToUpdateVersionEvent != null)
                {
                    ToUpdateVersionEvent();
                }
            }
        }
        // 将文本写入文件
        static void WriteText(string fileName, string text)
        {
            // Opens the file in append mode on each call, so every line is written and closed at
            // once. An IO error is printed and dropped.
            try
            {
                // 使用追加模式打开文件
                using (StreamWriter writer = new StreamWriter(fileName, true))
                {
                    // 写入文本
                    writer.WriteLine(text);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
        static void PrintData(string str)
        {
            // Echoes the text to the console and appends it to the text file at the fixed path.
            Console.WriteLine(str);
            WriteText("D:/test.txt", str);
        }
        /// <summary>
        /// Elapsed handler of the monitor chain. It posts the status-group read under lock o, and
        /// the chain continues only when that read's MAIN_READ_MONITORGROUP feedback arrives.
        /// </summary>
        static void readMonitorGroup(Object sender, EventArgs e)
        {

            lock (o)
            {
                Cscheduler.task_mainWindowReadStatusGroup();
            }

        }
        /// <summary>
        /// The "*.xls*" pattern matches both .xls and .xlsx files in the top folder only. Names are
        /// returned without their folder.
        /// </summary>
        static List<string> GetExcelFileNames(string folderPath)
        {
            List<string> excelFileNames = new List<string>();
            string[] excelFiles = Directory.GetFiles(folderPath, "*.xls*", SearchOption.TopDirectoryOnly);
            foreach (string filePath in excelFiles)
            {
                string fileName = Path.GetFileName(filePath);
                excelFileNames.Add(fileName);
            }
            return excelFileNames;
        }
        private static string maxFilePath;
        /// <summary>
        /// Name of the fallback workbook picked by loadParameter. It keeps its value after the
        /// call.
        /// </summary>
        private static string MaxFileName;
        public static int loadParameter(string path)
        {
            // path and fileName are joined with no separator, so path must end in one. Returns 0
            // once the catalog and group indices are built, -1 when no workbook is found (after a
            // message box), and -2 when the catalog build fails.
            string pa = path + Form_GuidePage2.fileName;
            if (!File.Exists(pa))
            {
                /*指定文件不存在*/
                List<string> fileNames = GetExcelFileNames(path);//获取路径下文件名
                List<string> filter1 = new List<string>();//存放带下划线的数据
                List<string> filter2 = new List<string>();//存放带两个下划线的数据
                foreach (string fileName in fileNames)
                {
                    // The split counts underscores. "Para_102.xlsx" gives 2 parts and goes to
                    // filter1; "Para_102_A.xlsx" gives 3 and goes to filter2.
                    if (fileName.Split('_').Length == 2)
                    {
                        filter1.Add(fileName);
                    }
                    if (fileName.Split('_').Length == 3)
                    {
                        filter2.Add(fileName);
                    }
                }
                // Takes the last one-underscore name in the order Directory.GetFiles returned.
                // With none, the path ends in a bare "/", names a folder, and File.Exists fails.
                MaxFileName = filter1.Count > 0 ? filter1.Last() : "";
                pa = path + "/" + MaxFileName;
                Console.WriteLine("最大文件名称：" + MaxFileName);
                if (!File.Exists(pa))
                {
                    MessageBox.Show(MultiLanguage.GetText("INF_ParameterFileDoesNotExistOrFileIsCorrupt", "错误： 参数文件不存在 或 文件损坏") + pa, MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
            }
            if (Cparameter.creatCatalogTable(pa, MultiLanguage.ReadDefaultLanguage()) == -1)
            {
                return -2;
            }
            // Group indices are recomputed only after a successful catalog build, because they
            // come from it.
            Form_ParaEditor.ComputeGroupIndices();
            return 0;

        }
        /// <summary>
        /// Returns the file name as a number when it parses as one. "12.xlsx" gives 12;
        /// "Para_12.xlsx" gives -1.
        /// </summary>
        static int GetFileNumber(string filePath)
        {
            string fileName = Path.GetFileNameWithoutExtension(filePath);

            int number;
            if (int.TryParse(fileName, out number))
            {
                return number;
            }

            return -1; // Indicates file name does not contain a valid number
        }
        /* 发送回环测试帧，收到与发送相同的数据表示链路正常 */
        public static bool onSerialLink(bool ret)
        {
            byte[] sendBuff;
            byte[] receBuff;
            sendBuff = CGlobal.GetFramePDU(
                          (char)Convert.ToInt32(CGlobal.addressCode),
                          (char)CGlobal.SERVO_DEBUG_FUNC_CODE_0x08,
                          (char)CGlobal.ByteHelper.GetHighByte(0x00),
                          (char)CGlobal.ByteHelper.GetLowByte(0x00),
                          (char)CGlobal.ByteHelper.GetHighByte(0x00),
                          (char)CGlobal.ByteHelper.GetLowByte(0x00)
                          );
            // Modbus function 0x08 with sub-function 0 asks the drive to echo the request. The ret
            // argument is overwritten, and the result is whether the reply equals the sent frame
            // byte for byte.
            receBuff = Cscheduler.onStartPost(sendBuff, 8);

            ret = bytedataEquals(sendBuff, receBuff);
            if (ret == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// False for a null or different-length array. Otherwise the bytes are compared in order,
        /// stopping at the first difference.
        /// </summary>
        private static bool bytedataEquals(byte[] b1, byte[] b2)
        {
            if (b1 == null || b2 == null)
            {
                return false;
            }
            if (b1.Length != b2.Length)
            {
                return false;
            }
            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i])
                {
                    return false;
                }
            }
            return true;

        }

        private void tsbtnSoffEnable_Click(object sender, EventArgs e)
        {
            // A true from ComDisconnectMsg ends the click. The same guard opens each drive command
            // handler below.
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            DialogResult result;
            // SoffEnableflag picks the prompt: false asks whether to enable, true asks whether to
            // disable.
            if(SoffEnableflag == false)
            {
                result = MessageBox.Show(MultiLanguage.GetText("INF_SureEnable", "是否确定使能？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                    return;
                // The flag flips before the command runs, so it holds the requested state. The
                // button image follows CGlobal's servo state through onSpecialInstructions.
                SoffEnableflag = true;
                // Drive commands run on background threads so the window thread does not wait on
                // the serial exchange. Background threads do not keep the process alive on exit.
                Thread thread = new Thread(() =>
                {
                    Cscheduler.task_setServoSon();
                });
                thread.IsBackground = true;
                thread.Start();
                return;
            }
            result = MessageBox.Show(MultiLanguage.GetText("INF_SureRemoveEnable", "是否确定去使能？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK)
                return;
            SoffEnableflag = false;
            Thread thread1 = new Thread(() =>
            {
                Cscheduler.task_setServoSon();
            });
            thread1.IsBackground = true;
            thread1.Start();
        }
        private void tsbtnDriverparameterreset_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            DialogResult result = MessageBox.Show(MultiLanguage.GetText("INF_SureRestart", "是否确定重启？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK)
                return;
            // Restart runs after confirmation. When CGlobal.DriverparameterresetFlag is set,
            // detectCommConnect rereads all parameters after the reconnect.
            Thread thread = new Thread(() =>
            {
                Cscheduler.task_setServoRestart();
            });
            thread.IsBackground = true;
            thread.Start();
        }
        private void tsbtnInertiaIdentify_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // Inertia identification is refused while CGlobal reports the servo enabled.
            if (CGlobal.getServoSon())
            {   //使能状态
                MessageBox.Show(MultiLanguage.GetText("INF_SafetyTips", "伺服处于使能状态，该功能禁止使用！"));
                return;
            }
            DialogResult result = MessageBox.Show(MultiLanguage.GetText("INF_SureIdentification", "是否确定进行惯量辨识？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK)
                return;
            Thread thread = new Thread(() =>
            {
                Cscheduler.task_setIneriaCalc();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void tsbtnAlarmClear_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // Alarm clear runs without confirmation.
            Thread thread = new Thread(() =>
            {
                Cscheduler.task_clearServoAlarm();
            });
            thread.IsBackground = true;
            thread.Start();
        }
        // -------------恢复出厂设置
        private void tsbtnFactorySet_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // Refused while the servo is enabled or COscDataStructure.runState is set. The message
            // depends on the device type, and any other device name gets no message.
            if (CGlobal.getServoSon() || COscDataStructure.runState)
            {   //使能状态
                if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                {
                    MessageBox.Show(MultiLanguage.GetText("INF_SafetyTips", "伺服处于使能状态，该功能禁止使用！"));
                }
                else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                {
                    MessageBox.Show(MultiLanguage.GetText("INF_FrequencyConverterSafetyTips", "变频器处于运行状态，该功能禁止使用！"));
                }
                return;
            }
            DialogResult result = MessageBox.Show(MultiLanguage.GetText("INF_SureRestoreTheFactorySettings", "是否确定进行恢复出厂设置？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK)
                return;
            Thread thread = new Thread(() =>
            {
                Cscheduler.task_setServoParInit();
            });
            thread.IsBackground = true;
            thread.Start();
        }
        private void tsbtnComTest_Click(object sender, EventArgs e)
        {
            // A single cached test window; clicking again shows the same one.
            if (f21 == null || f21.IsDisposed)
                f21 = new CommunicationTest();
            f21.Show();
        }
        /* 测试完成后正式启动之前进行串口设置,出错返回－1, 成功返回0 */
        public static int initialSerialPort()
        {
            Console.WriteLine("初始串口参数...");
            // First retries the baud index chosen in the guide. On failure, the loop walks indices
            // from 0 to comboBoxBuadCount - 1. A result of 0 connects. A result of 1 triggers one
            // more try at the default index and ends the walk whatever that try returns. Any other
            // result moves on. Success sets the link flag and returns 0; failure clears it and
            // returns -1.
            Int32 def_baud = Form_GuidePage4.comboBoxBuadSelectedIndex;
            Int32 ret = Form_GuidePage4.testResult(def_baud, def_baud);

            if (ret == 0)
            {
                Console.WriteLine("success");
            }
            else
            {
                bool connected = false;
                Int32 trycount = 0;
                while (trycount < Form_GuidePage4.comboBoxBuadCount)
                {
                    // Example: default index 3 fails, index 0 returns 2 and index 1 returns 1.
                    // Index 3 is then tried once more, and its result decides.
                    ret = Form_GuidePage4.testResult(trycount++, def_baud);
                    if (ret == 0)
                    {
                        connected = true;
                        break;
                    }
                    else if (ret == 1)
                    {
                        ret = Form_GuidePage4.testResult(def_baud, def_baud);
                        if (ret == 0)
                        {
                            connected = true;
                        }
                        break;
                    }
                }

                if (!connected)
                {
                    CGlobal.setCommFlag(false);
                    Console.WriteLine("11111111111111失败");

                    return -1;
                }
            }
            CGlobal.setCommFlag(true);//串口已经正确设被并完成触电测试++++++++++
            Console.WriteLine("222222222222222成功");
            return 0;
        }
        //特殊字符通知指令
        public void onSpecialInstructions(int  signalId)
        {
            //更新伺服使能
            if (signalId == 16131)
            {
                // 16131 reports a change in enable state, and the image follows CGlobal's servo
                // flag. A failure setting the image is ignored.
                try
                {
                    if (CGlobal.getServoSon())
                    {
                        tsbtnSoffEnable.Image = imageList_tsbtnSoffEnable.Images[1];
                    }
                    else
                    {
                        tsbtnSoffEnable.Image = imageList_tsbtnSoffEnable.Images[0];
                    }
                }
                catch
                {
                }
            }
            //伺服当前报警
            else if (signalId == 16128)
            {
                // faultDispose(false) acts as a low level. A latched fault is cleared through edge
                // 2; otherwise the no-fault image is shown.
                faultDispose(false);
            }
        }
        //
        public void monitorParams()
        {
            Cparameter.ParameterItem monitorItem = new Cparameter.ParameterItem();
            // Servo codes come from the values held at 0x2108 and the fault-query address.
            // Inverter types use CGlobal.faultCode for both. For any other device name, the
            // previous codes stay.
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                Cparameter.ParameterItem falutValueItem = GroupInfo.groupParametersMap[0x2108];//8472
                Cparameter.ParameterItem falutValueItem1 = GroupInfo.groupParametersMap[(ushort)CGLOBAL_Constants.FaultQueryHexFirstAddress];
                falutValue = falutValueItem.Value.u16_value[0];
                falutValue1 = falutValueItem1.Value.u16_value[0];
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                falutValue = CGlobal.faultCode;
                falutValue1 = CGlobal.faultCode;
            }
            // Any non-zero code counts as a fault. The level goes to faultDispose, which turns it
            // into edges.
            if (falutValue != 0 || falutValue1 != 0)
            {
                errorId = true;
            }
            else
            {
                errorId = false;
            }
            faultDispose(errorId);

        }
        //
        public int faultDispose(bool errorId)
        {
            // Edge 0 with no latched fault repaints the no-fault image, and edge 0 with a latched
            // fault does nothing. A rising edge latches tmp and shows the fault text; a falling
            // edge clears tmp, the image and the text. Repaints go through a blocking Invoke, and
            // the result is always 0.
            int flag = generalErrEdge(errorId);
            if ((flag) == 0 && tmp == false)
            {
                //没有电平
                if (this.IsHandleCreated)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            m_errCodeLable.Image = imageListFaultCode.Images[0];
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }));
                }
            }
            else if (flag == 1)
            {
                tmp = true;
                // showErrorCode sets the fault label, which belongs to the UI thread
                if (this.IsHandleCreated)
                {
                    this.Invoke(new MethodInvoker(showErrorCode));
                }


            }
            else if (flag == 2)
            {
                tmp = false;


                //下降沿
                if (this.IsHandleCreated)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            m_errCodeLable.Image = imageListFaultCode.Images[0];
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                        m_errCodeLable.Text = " ";
                    }));
                }
            }
            return 0;

        }
        /// <summary>
        /// Compares the new level with saved: false to true returns 1, true to false returns 2, and
        /// an unchanged level returns 0. The new level is then stored. Example: levels true, true,
        /// false give 1, 0, 2.
        /// </summary>
        public int generalErrEdge(bool edge)
        {
            // 检测边缘
            if (edge && !saved)
            {
                ret = 1;
            }
            else if (!edge && saved)
            {
                ret = 2;
            }
            else
            {
                ret = 0;
            }
            saved = edge;
            return ret;
        }
        public void showErrorCode()
        {
            // A new configuration is built and loaded with "ZH" settings on every call, and the
            // icon tick makes that call every 250 ms.
            Cconfiguration config = new Cconfiguration();

            config.initSettingMap("ZH");
            Dictionary<string, string> sysMap = config.getSysMap();
            Cparameter.ParameterItem valueItem = new Cparameter.ParameterItem();
            Cparameter.ParameterItem valueItem1 = new Cparameter.ParameterItem();
            // Servo codes are read from 0x2108 and 0x2109. Inverter types use CGlobal.faultCode
            // for both. Other device names keep the previous value and value1.
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                Cparameter.ParameterItem alarmValueItem = GroupInfo.groupParametersMap[0x2108];//0x2108故障代码
                valueItem1 = GroupInfo.groupParametersMap[0x2109];//8473
                value = alarmValueItem.Value.u16_value[0];
                value1 = valueItem1.Value.u16_value[0];
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                value = CGlobal.faultCode;
                value1 = CGlobal.faultCode;
            }
            string key;
            string res = null;
            // value takes precedence: value1 is looked up only when value is 0.
            if (value != 0)
            {
                // Example: code 5 looks up "ALARM_LIST/5". The entry holds dash-separated texts,
                // and index 0, 1 or 2 is taken for ZH, EN or RU.
                key = "ALARM_LIST/" + value.ToString();
                /*避免显示报警错误*/
                if (sysMap.ContainsKey(key))
                {
                    string hexcode = sysMap[key];
                    if(MultiLanguage.lang=="ZH")
                    {
                        res = hexcode.Split('-')[0];
                    }
                    else if (MultiLanguage.lang == "EN")
                    {
                        res = hexcode.Split('-')[1];
                    }
                    else if (MultiLanguage.lang == "RU")
                    {
                        res = hexcode.Split('-')[2];
                    }

                }
                
            }
            else if (value1 != 0)
            {
                key = "ALARM_LIST/" + value1.ToString();
                /*避免显示报警错误*/
                if (sysMap.ContainsKey(key))
                {
                    string sysstr = sysMap[key];
                    if (MultiLanguage.lang == "ZH")
                    {
                        res = sysstr.Split('-')[0];
                    }
                    else if (MultiLanguage.lang == "EN")
                    {
                        res = sysstr.Split('-')[1];
                    }
                    else if (MultiLanguage.lang == "RU")
                    {
                        res = sysstr.Split('-')[2];
                    }
                }

            }

            // With no code, no map entry or any other language, res stays null and is assigned as
            // is.
            m_errCodeLable.Text = res;
        }
        // 
        private void timerFaultIcon_Tick(object sender, EventArgs e)
        {
            // Every 250 ms on the window thread, refreshes the fault text, then shows image 0 when
            // both codes are zero and image 1 otherwise. Errors, including those from Invoke while
            // the window closes, are dropped.
            try
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        showErrorCode();
                        try
                        {
                            if (value == 0 && value1 == 0)
                            {
                                m_errCodeLable.Image = imageListFaultCode.Images[0];    //没有故障
                            }
                            else
                            {
                                m_errCodeLable.Image = imageListFaultCode.Images[1];    //故障
                            }
                        }
                        catch
                        {
                        }
                    }));
                }
            }
            catch
            {
            }
        }
        //
        public void communicationFlagChanged(bool flag)
        {
            // Ignored until the guide has finished.
            if (CGlobal.guideIsFinshFlag == 0)
            {
                return;
            }
            // count guards against re-entry. While one call waits on the message box below, later
            // calls see count above 0 and return. count goes back to 0 once the box closes.
            if (count++ > 0)
            {
                return;
            }
            CGlobal.setCommFlag(flag);
            // restartFlag makes the 200 ms tick refresh the parameter editor once the link is
            // back.
            CGlobal.restartFlag = true;
            UpdateLableCommStatus();
            if (CGlobal.ShowCommunicationDisconnectedDialogFlag)
                MessageBox.Show(MultiLanguage.GetText("INF_CommunicationDisconnected", "通讯断开!!"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Question);
            count = 0;
        }
        public static void detectCommConnect(object sender, EventArgs e)
        {
            // Ignored until the guide has finished.
            if(CGlobal.guideIsFinshFlag == 0)
            {
                return;
            }
            // A lost link means no exchange was counted since the last tick, the protocol is
            // MODBUS and the port is open. Every other MODBUS tick resets commCounter to 0
            // (below), so the counter must be raised again before the next tick.
            if (CGlobal.commCounter == 0 && CGlobal.GetProtocalComm() == CGlobal.PROTOCOL.MODBUS && Form_GuidePage4.comm.IsOpen)
            {
                //只执行一次
                detectCommStatusTimer.Stop();
                //清除当前所有任务并释放资源---
                taskList = tManager.GetLPrirotytask();
                // Walks backwards, so removing index i leaves the lower indices in place. Each
                // task is handed back to tManager.
                for (int i = taskList.Count - 1; i >= 0; i--)
                {
                    Task iTask = taskList[i];
                    if (taskList.Contains(iTask))
                    {
                        taskList.Remove(iTask);
                        tManager.freeTask(iTask);
                    }
                    else
                    {
                        System.Console.WriteLine("该任务不存在");
                    }
                }
                //----------------------------
                int timeoutCount = 60;
                // Up to 60 passes, each starting onRestart on a one-shot 1 ms timer and then
                // sleeping 3000 ms, about 180 s in all. The post-decrement leaves timeoutCount at
                // -1 only when all 60 passes ran without the link returning.
                while (!CGlobal.getCommFlag() && Convert.ToBoolean(timeoutCount--))
                    if (Form_GuidePage4.comm.IsOpen)
                    {
                        Console.WriteLine("onRestart is Enter........");
                        System.Timers.Timer dispatchTimer = new System.Timers.Timer();
                        dispatchTimer = new System.Timers.Timer(1);
                        // onRestart runs on a pool thread. Its Interlocked guard skips a pass
                        // while an earlier attempt is still running.
                        dispatchTimer.Elapsed += new System.Timers.ElapsedEventHandler(onRestart);  //到达时间的时候执行事件；
                        dispatchTimer.Enabled = true;   //是否执行System.Timers.Timer.Elapsed事件；
                        dispatchTimer.AutoReset = false;
                        Application.DoEvents(); //让正在处理的事件都处理完 
                        System.Threading.Thread.Sleep(3000);
                    }
                    else
                    {
                        // A closed port ends the retries early.
                        break;
                    }
                if (timeoutCount < 0)
                {
                    // After the timeout message, the method returns before any new watchdog is
                    // made.
                    MessageBox.Show(MultiLanguage.GetText("INF_ReconnectServoFailed", "伺服重连失败!!"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Question);
                    return;
                }
                if (CGlobal.getCommFlag())
                {
                    // After a drive reset, the full parameter set is reread on a worker thread with
                    // feedback MAIN_READ_ALLPARAMS. The MAIN_READ_ALLPARAMS handling raises
                    // SendReadAllParametersFinishEvent and re-enables the form.
                    if (CGlobal.DriverparameterresetFlag)
                    {
                        Thread thread = new Thread(() =>
                        {
                            Cscheduler.ReadAllParameters(Constants.MAIN_READ_ALLPARAMS);
                        });
                        thread.IsBackground = true;
                        thread.Start();
                        if (CGlobal.isMessageBoxNeedShown) //显示1s后自动关闭
                        {
                            MessageBoxTimeOut.Show(MultiLanguage.GetText("INF_LoadingDefaultParameters", "正在加载默认参数，请稍后..."), MultiLanguage.GetText("INF_Information", "提示"), 1000);
                            CGlobal.isMessageBoxNeedShown = false;
                        }
                    }
                    // One status read under lock o restarts the monitor chain through its
                    // feedback.
                    lock (o)
                    {
                        Cscheduler.task_mainWindowReadStatusGroup();
                    }
                    // commCounter is raised so the next tick does not mistake the fresh link for a
                    // quiet one.
                    CGlobal.commCounter++;
                    // The 200 ms tick may already have installed a new watchdog, so one is made
                    // here only if the field's timer is still stopped.
                    if (!detectCommStatusTimer.Enabled)
                    {
                        detectCommStatusTimer = new System.Timers.Timer(2000);
                        detectCommStatusTimer.Elapsed += new System.Timers.ElapsedEventHandler(detectCommConnect);  //到达时间的时候执行事件；
                        detectCommStatusTimer.Enabled = true;   //是否执行System.Timers.Timer.Elapsed事件；
                        detectCommStatusTimer.AutoReset = true;   //设置是执行一次（false）还是一直执行(true)；
                    }
                }
            }
            else if(CGlobal.GetProtocalComm() == CGlobal.PROTOCOL.MODBUS)
            {
                // A tick that counted exchanges is reset for the next interval. Under the
                // oscilloscope protocol, neither branch runs and the counter is left alone.
                CGlobal.commCounter = 0;
                Console.WriteLine("CGlobal::commCounter leave。。。。。。。。。。。。。。。。。。。。。。 " + CGlobal.commCounter.ToString());
            }
        }
        //
        private static int restarting;
        private static void onRestart(Object sender, EventArgs e)
        {
            // One attempt at a time: attempts that overlap switch the port's baud rate under each
            // other, and a late failure clears the link another attempt has just made.
            if (Interlocked.Exchange(ref restarting, 1) == 1)
            {
                return;
            }
            // The finally clears the guard even when initialSerialPort throws, so a later pass can
            // try again.
            try
            {
                initialSerialPort();
            }
            finally
            {
                restarting = 0;
            }
            System.Console.WriteLine(" glb communication: " + CGlobal.getCommFlag().ToString());
        }


        # region  --------------------------以下是关于DockContent对象跳转功能部分
        /*关闭所有Doc*/
        private void tsmiCloseAll_Click(object sender, EventArgs e)
        {
            // Closes from last to first, because closing removes an entry from Contents. The
            // bounds check covers a list that shrank by more than one.
            for (int i = dockPanel1.Contents.Count; i > 0; i--)
            {
                if (i > 0 && i <= dockPanel1.Contents.Count)
                {
                    if (dockPanel1.Contents[i - 1] != null)
                    {
                        dockPanel1.Contents[i - 1].DockHandler.Close();
                    }
                }
                else
                {
                    MessageBox.Show("索引超出数据范围");
                }
            }
        }
        /*switch 中文*/
        private void ZHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MultiLanguage.ChangeLanguage("ZH");
        }
        /*switch 英文*/
        private void ENToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MultiLanguage.ChangeLanguage("EN");
        }
        #endregion
        //
        private void Form_Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes every docked page from last to first and calls Application.Exit, both inside
            // the loop and after it.
            if (dockPanel1.Contents.Count != 0)
            {
                for (int i = dockPanel1.Contents.Count; i > 0; i--)
                {
                    if (i > 0 && i <= dockPanel1.Contents.Count)
                    {
                        try
                        {
                            if (dockPanel1.Contents[i - 1] != null)
                            {
                                dockPanel1.Contents[i - 1].DockHandler.Close();
                            }
                        }
                        catch (IndexOutOfRangeException ex)
                        {
                            Console.WriteLine("发生了数组越界异常：" + ex.Message);
                        }
                        finally
                        {
                            Application.Exit();
                        }
                    }
                    else
                    {
                        MessageBox.Show("索引超出数据范围");
                    }
                }
            }
            Application.Exit();
        }
        //
        /// <summary>
        /// Opens a manual. Mono would start the document itself rather than its viewer, so there it is
        /// handed to the desktop's opener.
        /// </summary>
        private static void OpenManual(string path)
        {
            if (Type.GetType("Mono.Runtime") != null) Process.Start("xdg-open", "\"" + path + "\"");
            else Process.Start(path);
        }

        private void eA180ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Manual paths are built from Environment.CurrentDirectory, not the startup path used
            // for images and databases.
            OpenManual(Environment.CurrentDirectory + "/products/EA180系列模拟量脉冲型伺服驱动器技术手册 V111.pdf");
        }

        private void eA190EToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EA190E伺服驱动器技术手册V100.pdf");
        }

        private void eA190ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EA190系列脉冲型伺服驱动器技术手册 V101.pdf");
        }

        private void eA196ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EA196系列伺服驱动器技术手册 V102.pdf");
        }

        private void eA300EToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EA300E伺服驱动器技术手册100版本.pdf");
        }

        private void eA350ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EA350系列模拟量脉冲型伺服系统技术手册 V101.pdf");
        }
        private void tsmiSoftwareManual_Click(object sender, EventArgs e)
        {
            // EN and RU open the same English manual; any other language opens nothing.
            if (MultiLanguage.lang == "ZH") 
            {
                OpenManual(Environment.CurrentDirectory + "/伺服后台软件简易操作手册.pdf");
            }
            else if (MultiLanguage.lang == "EN")
            {
                OpenManual(Environment.CurrentDirectory + "/Easy to use instructions for debugging tools.pdf");
            }
            else if (MultiLanguage.lang == "RU")
            {
                OpenManual(Environment.CurrentDirectory + "/Easy to use instructions for debugging tools.pdf");
            }
        }

        private void tsmiQuit_Click(object sender, EventArgs e)
        {
            // After confirmation, runs the same close-and-exit sequence as FormClosed.
            DialogResult result = MessageBox.Show(MultiLanguage.GetText("INF_SureExit", "是否确定退出当前工程？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK)
                return;
            if (dockPanel1.Contents.Count != 0)
            {
                for (int i = dockPanel1.Contents.Count; i > 0; i--)
                {
                    if (i > 0 && i <= dockPanel1.Contents.Count)
                    {
                        try
                        {
                            if (dockPanel1.Contents[i - 1] != null)
                            {
                                dockPanel1.Contents[i - 1].DockHandler.Close();
                            }
                        }
                        catch (IndexOutOfRangeException ex)
                        {
                            Console.WriteLine("发生了数组越界异常：" + ex.Message);
                        }
                        finally
                        {
                            Application.Exit();
                        }
                    }
                    else
                    {
                        MessageBox.Show("索引超出数据范围");
                    }
                }
            }
            Application.Exit();
        }

        private void tsbtnEncoderOperation1_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // Encoder operations are refused while the servo is enabled and run without
            // confirmation.
            if (CGlobal.getServoSon())
            {   //使能状态
                MessageBox.Show(MultiLanguage.GetText("INF_SafetyTips", "伺服处于使能状态，该功能禁止使用！"));
                return;
            }

            Thread thread = new Thread(() =>
            {
                Cscheduler.tsbtnEncoderOperation1();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void tsbtnEncoderOperation2_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            if (CGlobal.getServoSon())
            {   //使能状态
                MessageBox.Show(MultiLanguage.GetText("INF_SafetyTips", "伺服处于使能状态，该功能禁止使用！"));
                return;
            }

            Thread thread = new Thread(() =>
            {
                Cscheduler.tsbtnEncoderOperation2();
            });
            thread.IsBackground = true;
            thread.Start();
        }
        #region  --------------------------不闪烁在线监视界面  
        /// <summary>
        /// Runs on every window message, so these flags follow the active document pane almost at
        /// once. The inverter oscilloscope's completion timer runs only while the oscilloscope
        /// caption is active. The monitoring page's three worker flags and CGlobal's click flag are
        /// set only while its caption is active.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            /*debug:切团的时候将示波器读取数据定时器关闭*/
            if (dockPanel1.ActiveDocumentPane != null &&dockPanel1.ActiveDocumentPane.CaptionText == MultiLanguage.GetText("INF_Oscilloscope", "示波器"))
            {
                Form_Oscilloscope_General_Inveter.timerDataCollectionCompletion.Enabled = true;
            }
            else
            {
                Form_Oscilloscope_General_Inveter.timerDataCollectionCompletion.Enabled = false;
            }

            if (dockPanel1.ActiveDocumentPane != null && dockPanel1.ActiveDocumentPane.CaptionText == MultiLanguage.GetText("INF_OperationStatusMonitoring", "运行状态监视"))
            {
                // The monitoring pane is forced back to document state whenever it is the active
                // pane.
                dockPanel1.ActiveDocumentPane.DockState = DockState.Document;
                CGlobal.clickOperationStatusMonitoring = true;
                Form_OperationStatusMonitoring.d0DataWorkThreadRunning = true;
                Form_OperationStatusMonitoring.inDataWorkThreadRunning = true;
                Form_OperationStatusMonitoring.outDataWorkThreadRunning = true;
            }
            else
            {
                CGlobal.clickOperationStatusMonitoring = false;
                Form_OperationStatusMonitoring.d0DataWorkThreadRunning = false;
                Form_OperationStatusMonitoring.inDataWorkThreadRunning = false;
                Form_OperationStatusMonitoring.outDataWorkThreadRunning = false;
            }
            base.WndProc(ref m);
        }
        #endregion
        protected override void OnSizeChanged(EventArgs e)
        {
            // Repaints synchronously before the base class raises SizeChanged.
            this.Refresh();
            base.OnSizeChanged(e);
        }


        private void eA730ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/31010183_EM730-0R4-2B_SC（1.8）.pdf");
        }

        private void eA760ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/31010243-SC EM760高性能变频器用户手册V102.pdf");
        }

        private void eA230ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/31020014_EA230-5R0-3A_SC(1.0).pdf");
        }

        private void eA350CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EA350C CANopen总线型伺服驱动器技术手册V100.pdf");
        }

        private void eA180PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/31020007-SC EA180P伺服驱动器技术手册V100.pdf");
        }

        private void eA233ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EA233系列伺服技术手册-V100.pdf");
        }

        private void eA233EToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EA233E伺服驱动器技术手册100版本.pdf");
        }

        private void eF160EToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void eA320ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The click flag tells UpdateControlPanelState that the user asked. The command-source
            // read reports back through Cscheduler.UpdateControlPanelEvent.
            CGlobal.ControlPanelClickFlag = true;
            Thread thread = new Thread(() =>
            {
                Cscheduler.onReadCommandSourceSelection();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void tsbtnFactorySet2_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            DialogResult result;
            // Refused only while COscDataStructure.runState is set; the servo enable state is not
            // checked here.
            if (COscDataStructure.runState)
            {
                MessageBox.Show(MultiLanguage.GetText("INF_FrequencyConverterSafetyTips", "变频器处于运行状态，该功能禁止使用！"));
                return;
            }
            result = MessageBox.Show(MultiLanguage.GetText("INF_SureRestoreTheFactorySettings", "是否确定进行恢复出厂设置？"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result != DialogResult.OK)
                return;
            Thread thread = new Thread(() =>
            {
                Cscheduler.task_setServoParInit2();
            });
            thread.IsBackground = true;
            thread.Start();
        }
        public void UpdateControlPanelState(bool state)
        {
            // Called from the scheduler's side. The work goes through a blocking Invoke, and
            // exceptions are dropped.
            try
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {

                        // false closes an open panel; if none is open and the user had clicked, it
                        // shows the hint to switch F00.02 instead. true after a click brings the
                        // cached panel forward or creates one. Either path consumes the click
                        // flag, and a true without a click does nothing.
                        if(!state)//断开时关闭
                        {
                            if (f22 != null && !f22.IsDisposed && f22.Visible)
                            {
                                f22.Close();
                            }
                            else if (CGlobal.ControlPanelClickFlag)
                            {
                                CGlobal.ControlPanelClickFlag = false;
                                MessageBox.Show(MultiLanguage.GetText("INF_ControlPanel", "使用控制面板前,务必将 F00.02 改为通讯控制！"));
                            }
                        }
                        else if (CGlobal.ControlPanelClickFlag)
                        {
                            CGlobal.ControlPanelClickFlag = false;
                            if (f22 != null && !f22.IsDisposed)
                            {
                                f22.Activate();
                            }
                            else
                            {
                                f22 = new Form_ControlPanel();
                                f22.Show();
                            }
                        }
                    }));
                }
            }
            catch
            {
            }
        }

        private void Form_Main_Resize(object sender, EventArgs e)
        {
            // Sets double buffering again on each resize.
            this.DoubleBuffered = true;//设置本窗体
        }

        private void tC760ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/31010238 - SC TC760起重专用变频器用户手册V200.pdf");
        }

        private void eM700ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenManual(Environment.CurrentDirectory + "/products/EM700-0R4-2B_SC.pdf");
        }
    }
}
