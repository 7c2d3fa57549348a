using Modbus;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace WELRONOR
{
    //引导页5份：COM/TCP通讯

    public partial class Form_GuidePage4 : System.Windows.Forms.Form
    {
        public static int comboBoxParityBitSelectIndex;
        private Socket socketClient;
        public static string comPort;
        public static int comboBoxBuadSelectedIndex;
        public static int comboBoxBuadCount;
        private Queue<byte[]> sendDataQueue = new Queue<byte[]>();

        public static string m_portName;
        public static int E_baudRate;

        public static int E_dataBits;
        public static StopBits E_stopBits;
        public static Parity E_parity;
        private static readonly object o = new object();
        public static bool radioButtonSerialCheckedState;
        public static SerialPort comm = new SerialPort();
        Dictionary<string, string> deviceNameForCom = new Dictionary<string, string>();

        public Form_GuidePage4()
        {
            InitializeComponent();
            Text = MultiLanguage.GetText("INF_CommunicationSetting", "通讯设置");
            // Mono draws no line that its label cannot hold whole: the labels take the size of their text.
            if (Type.GetType("Mono.Runtime") != null) foreach (Label label in new[] { label1, label2, label3, label4, label5, stationNumber, label6, label7 }) label.AutoSize = true;
            Form_GuidePage2.DeviceNameEvent += new Form_GuidePage2.DeviceNameDelegete(DeviceNameUpdata);
            Form_GuideMain.GuidePage4HideEvent += new Form_GuideMain.GuidePage4HideDelegete(Form_GuidePage4Hide);
            Form_GuideMain.ComboBoxUpdataEvent += new Form_GuideMain.ComboBoxUpdataDelegete(ComboBoxUpdataItems);
            InitdeviceNameForComTab();

            comboBoxBuadCount = comboBoxBuad.Items.Count;
        }

        private void radioButtonSerial_CheckedChanged(object sender, EventArgs e)
        {
            panelSerial.Enabled = radioButtonSerial.Checked;
            panelTcp.Enabled = !radioButtonSerial.Checked;
            radioButtonSerialCheckedState = radioButtonSerial.Checked;
        }

        private void DeviceNameUpdata(string name)
        {
            CheckCommnicateMode(name);
        }

        private void CheckCommnicateMode(string name)
        {
            if (deviceNameForCom[name] == "COM")
            {
                radioButtonSerial.Checked = true;
                radioButtonSerial.Enabled = true;
                radioButtonTcp.Enabled = false;
                pictureBoxComQuest.Visible = false;
                pictureBoxTcpQuest.Visible = true;
            }
            else if (deviceNameForCom[name] == "TCP")
            {
                radioButtonTcp.Checked = true;
                radioButtonSerial.Enabled = false;
                radioButtonTcp.Enabled = true;
                pictureBoxComQuest.Visible = true;
                pictureBoxTcpQuest.Visible = false;
            }
            else
            {
                radioButtonSerial.Checked = true;
                radioButtonSerial.Enabled = true;
                radioButtonTcp.Enabled = true;
                pictureBoxComQuest.Visible = false;
                pictureBoxTcpQuest.Visible = false;
            }
        }
        //初始化设备名与通讯方式对应字典
        private void InitdeviceNameForComTab()
        {
            deviceNameForCom.Add("SV310-0R3-02", "TCP");
            deviceNameForCom.Add("SV300-011-07", "TCP");
            deviceNameForCom.Add("SV300-015-07", "TCP");
            deviceNameForCom.Add("SV330-10-M-450-F", "COM&TCP");
            deviceNameForCom.Add("SV600-34-X-320-F-1", "COM&TCP");
            deviceNameForCom.Add("SV600-37-X-600-S-1", "COM&TCP");
            deviceNameForCom.Add("EM100", "COM");
            deviceNameForCom.Add("EM303B", "COM");
            deviceNameForCom.Add("EM360", "COM");
            deviceNameForCom.Add("EM600", "COM");
            deviceNameForCom.Add("EM700", "COM");
            deviceNameForCom.Add("A90", "COM");
            deviceNameForCom.Add("BR100", "COM");
            deviceNameForCom.Add("EM610", "COM");
            deviceNameForCom.Add("EM630", "COM");
            deviceNameForCom.Add("EM330D", "COM");
            deviceNameForCom.Add("EA100", "COM");
            deviceNameForCom.Add("EA180", "COM");
            deviceNameForCom.Add("EA180C", "COM");
            deviceNameForCom.Add("EA180E", "COM");
            deviceNameForCom.Add("EA200", "COM");
            deviceNameForCom.Add("EA200A", "COM");
            deviceNameForCom.Add("EA180P", "COM");
            deviceNameForCom.Add("EA350", "COM");
            deviceNameForCom.Add("EA230", "COM");
            deviceNameForCom.Add("EA350C", "COM");
            deviceNameForCom.Add("EA300E", "COM");
            deviceNameForCom.Add("EA190", "COM");
            deviceNameForCom.Add("EA196", "COM");
            deviceNameForCom.Add("EA190E", "COM");
            deviceNameForCom.Add("EA233E", "COM");
            deviceNameForCom.Add("EA320", "COM");
            deviceNameForCom.Add("EA233", "COM");
            deviceNameForCom.Add("EF160E", "COM");
            deviceNameForCom.Add("EM330C1C2", "COM");
            deviceNameForCom.Add("ECM630C1C2C3", "COM");
            deviceNameForCom.Add("EM580", "COM");
            deviceNameForCom.Add("EM318C", "COM");
            deviceNameForCom.Add("EA(LA)90C", "COM");
            deviceNameForCom.Add("SE700", "COM");
            deviceNameForCom.Add("SE300", "COM");
            deviceNameForCom.Add("EM600L", "COM");
            deviceNameForCom.Add("EM730", "COM");
            deviceNameForCom.Add("EM760", "COM");
            deviceNameForCom.Add("TC760", "COM");
        }

        private void pictureBoxComQuest_MouseEnter(object sender, EventArgs e)
        {
            panelNoticeCom.Visible = true;
        }

        private void pictureBoxComQuest_MouseLeave(object sender, EventArgs e)
        {
            panelNoticeCom.Visible = false;
        }

        private void pictureBoxTcpQuest_MouseEnter(object sender, EventArgs e)
        {
            panelNoticeTcp.Visible = true;
        }

        private void pictureBoxTcpQuest_MouseLeave(object sender, EventArgs e)
        {
            panelNoticeTcp.Visible = false;
        }

        private void Form_GuidePage4_Load(object sender, EventArgs e)
        {
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
            if (MultiLanguage.lang == "ZH")
            {
                Font lfont = new Font("微软雅黑", 12);
                ChangeFontOfAllControls(this, lfont);
            }
            else
            {
                Font lfont = new Font("Times New Roman", 12);
                ChangeFontOfAllControls(this, lfont);
            }

            if (Type.GetType("Mono.Runtime") == null) comm.ReceivedBytesThreshold = 1; // 1 is the default; Mono does not implement the setter.//设置串口的 ReceivedBytesThreshold 值为1，表示接收到 1 个字节的数据后就会触发 DataReceived 事件
            comm.NewLine = "\r\n";
            comm.RtsEnable = true;//使用 Request to Send (RTS)

            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                comboBoxBuad.SelectedIndex = 5;
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器")
                || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                comboBoxBuad.SelectedIndex = 1;
            }
            comboBoxDataBit.SelectedIndex = 2;
            comboBoxParityBit.SelectedIndex = 0;
            comboBoxStopBit.SelectedIndex = 0;
            GetSerialPortName();//查询可用计算机串口
            comPort = comboBoxCom.Text;
            radioButtonSerialCheckedState = radioButtonSerial.Checked;
            Form_GuideMain.FinishClickEvent += new Form_GuideMain.FinishClickDelegete(FinishClick);

        }

        private void UpdateFontOfAllControls(Control.ControlCollection controls, Font newFont)
        {
            foreach (Control ctrl in controls)
            {
                ctrl.Font = newFont;
                if (ctrl.HasChildren)
                {
                    UpdateFontOfAllControls(ctrl.Controls, newFont);
                }
            }
        }
        private void ChangeFontOfAllControls(Form form, Font newFont)
        {
            UpdateFontOfAllControls(form.Controls, newFont);
        }

        private void comboBoxCom_MouseClick(object sender, MouseEventArgs e)
        {
            GetSerialPortName();
        }
        /// <summary>
        /// 获取系统已存在的串口
        /// </summary>
        private void GetSerialPortName()
        {
            string[] str = SerialPort.GetPortNames();//声明串口
            if (str == null)//判断串口是否为空
            {
                // 没有可用串口  
            }
            else
            {
                Array.Sort(str); //排序
                this.comboBoxCom.DataSource = str;

                //显示计算机串口第一个序列
                if (this.comboBoxCom.Items.Count > 0)
                {
                    this.comboBoxCom.SelectedIndex = 0;//string[0]
                }
                else
                {
                    this.comboBoxCom.SelectedIndex = -1;
                }
            }
        }

        private void Form_GuidePage4Hide()
        {
            comboBoxParityBitSelectIndex = comboBoxParityBit.SelectedIndex;
        }

        private void ComboBoxUpdataItems()
        {
            comboBoxParityBit.DataSource = MultiLanguage.GetComboBoxItems("comboBoxParityBit").Split('/');
            comboBoxParityBit.SelectedIndex = comboBoxParityBitSelectIndex;

        }

        public static Form Form_PortOccupancytMsg = new Form();
        /// <summary>
        /// 打开串口
        /// </summary>
        public void OpenCom()
        {

            //刷新串口
            if (comPort != "")
            {
                Console.WriteLine("99999999999" + comm.IsOpen);
                if (comm.IsOpen)
                {
                    comm.Close();
                }
                comm.PortName = comPort;
            }

            // the shared box gets its label and button anew, not once more each call
            Form_PortOccupancytMsg.Controls.Clear();
            Form_PortOccupancytMsg.Width = 300;
            Form_PortOccupancytMsg.Height = 200;
            Form_PortOccupancytMsg.Text = MultiLanguage.GetText("INF_Information", "提示");
            Form_PortOccupancytMsg.StartPosition = FormStartPosition.CenterParent;

            Label labelMessage = new Label();
            labelMessage.Text = comPort + " " + MultiLanguage.GetText("INF_PortIsOccupied", "的访问被拒绝，请检查端口是否被占用");
            labelMessage.AutoSize = true; ;
            labelMessage.Location = new Point(5, 30);
            Form_PortOccupancytMsg.Controls.Add(labelMessage);

            Button butConfirm = new Button();
            butConfirm.Text = MultiLanguage.GetText("INF_Confirm", "确认");
            butConfirm.Location = new Point(100, 80);
            butConfirm.Click += new System.EventHandler(ButtonConfirm_Click);
            Form_PortOccupancytMsg.Controls.Add(butConfirm);

            if (MultiLanguage.lang == "ZH")
            {
                labelMessage.Font = new Font("微软雅黑", 9);
                butConfirm.Font = new Font("微软雅黑", 9);
            }
            else
            {
                labelMessage.Font = new Font("Times New Roman", 9);
                butConfirm.Font = new Font("Times New Roman", 9);
            }

            try
            {
                //设置串口属性
                if (comm != null)
                {
                    comm.Close();
                    comm.Dispose();
                    comm.Open();
                }
                else
                {
                    comm.Open();
                }
            }
            catch (Exception)
            {
                if (comPort == "")
                {
                    MessageBox.Show(MultiLanguage.GetText("INF_SerialPortBeEmpty", "串口不能为空，请选择串口"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {

                    Form_PortOccupancytMsg.ShowDialog();
                }

            }
        }


        private static void ButtonConfirm_Click(object sender, EventArgs e)
        {
            Form_PortOccupancytMsg.Close();
        }


        private Parity RtnParity(int ParaIndex)
        {
            switch (ParaIndex)
            {
                case 0:
                    return Parity.None;
                case 1:
                    return Parity.Odd;
                case 2:
                    return Parity.Even;
                default:
                    return Parity.None;
            }
        }

        private StopBits RtnStopBits(int ParaIndex)
        {
            switch (ParaIndex)
            {

                case 0:
                    return StopBits.One;
                case 1:
                    return StopBits.OnePointFive;
                case 2:
                    return StopBits.Two;
                default:
                    return StopBits.One;
            }
        }



        private void OpenClient()
        {
            string patternIp = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";//限制数字静态输入在1-255

            //实例化正则表达式对象

            System.Text.RegularExpressions.Regex rePort = new Regex(patternIp);

            if (textBoxIp.Text == "" || !(rePort.IsMatch(textBoxIp.Text.Trim())))
            {
                MessageBox.Show(MultiLanguage.GetText("INF_PleaseEnterTheCorrectIPAddress", "请输入正确IP地址！"));
                return;
            }

            // a socket of an earlier Finish is closed (its receive thread then ends)
            socketClient?.Close();
            socketClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            try
            {
                IPEndPoint iPEnd = new IPEndPoint(IPAddress.Parse(textBoxIp.Text.Trim()), Convert.ToInt32(textBoxPort.Text.Trim()));
                socketClient.Connect(iPEnd);
                Thread th = new Thread(new ThreadStart(TCPReceiveClient));
                th.IsBackground = true;
                th.Start();
            }
            catch
            {
                socketClient.Close();
                MessageBox.Show(MultiLanguage.GetText("INF_ConfirmRemoteServiceIsTurnedOn", "连接失败，请确认远程服务已开启！"));
            }

        }

        private void TCPReceiveClient()
        {
            while (true)
            {
                try
                {
                    byte[] buf = new byte[1024];
                    int length = socketClient.Receive(buf);
                    // 0: the remote side closed the connection
                    if (length == 0)
                    {
                        break;
                    }

                    this.Invoke(new EventHandler(delegate {

                        System.Console.WriteLine("收到：" + FormatConvert.ByteToHexStr(buf, length));
                    }));

                }
                catch
                {
                    // the connection is gone (reset, or its socket closed): the thread ends
                    break;
                }
                Thread.Sleep(1);
            }
        }
        private void textBoxIp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(e.KeyChar == '.' || e.KeyChar == 8 || Char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void textBoxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            //仅能输入数字
            if (!(e.KeyChar == 8 || Char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void textBoxPort_TextChanged(object sender, EventArgs e)
        {
            //输入验证
            try
            {
                //判断是否已输入文本
                if (textBoxPort.TextLength > 0)
                {
                    //如果输入的端口号大于65535,自动将端口号设置为65535

                    if (int.Parse(textBoxPort.Text) > 65535)
                    {
                        textBoxPort.Text = "65535";
                    }

                }
            }
            catch
            {

            }

        }

        //点击完成按钮，进入Form_Main之前的操作
        private void FinishClick()
        {
            CGlobal.addressCode = stationNumberText.Text;
            if (radioButtonTcp.Checked)//选中TCP
            {
                OpenClient();
            }

            if (CGlobal.getCommFlag() == false)//通讯连接失败
            {
                int ret = initialSerialPort(); //-1 通讯连接失败
                if (ret == -1)
                {
                    DeviceItem device = new DeviceItem();
                    string defaultParameterPath = device.getDevicePath(Form_GuidePage2.devceName, Form_GuidePage2.comboBoxModelSelectIndex);
                    if (defaultParameterPath == null)//路径不存在
                    { return; }
                    ret = Form_Main.loadParameter(defaultParameterPath); //-1 默认参数不存在 -2 参数文件打开失败  0 加载默认参数成功
                    if (ret == -1)//默认参数不存在
                    {
                        CGlobal.setCommFlag(false);
                        MessageBox.Show(MultiLanguage.GetText("INF_DefaultParametersDoNotExist", "通讯连接失败，默认参数不存在！"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (ret == -2)//参数文件打开失败
                    {
                        CGlobal.setCommFlag(false);
                        MessageBox.Show(MultiLanguage.GetText("INF_ParameterFileOpeningFailed", "通讯连接失败，参数文件打开失败！"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else//默认参数获取成功
                    {
                        MessageBox.Show(MultiLanguage.GetText("INF_loadingDefaultParametersSucceeded", "通讯连接失败，加载默认参数成功！"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    Form_Main mainForm = new Form_Main();
                    mainForm.Show();
                    return;
                }

                //成功连接
                Cscheduler.onReadSysVersion();
            }
        }

        /// <summary>
        /// 初始化串口参数
        /// </summary>
        public static int initialSerialPort()
        {
            Console.WriteLine("初始串口参数...");
#if !swanSong
            int rst = comboBoxBuadSelectedIndex;
            int ret = testResult(rst, rst);

            if (ret == 0)
            {
                Console.WriteLine("success");
            }
            else
            {
                int i = 0;
                for (; i < comboBoxBuadCount; )
                {
                    ret = testResult(i++, rst);
                    if (ret == 0)
                    {
                        break;
                    }
                    else if (ret == 1)
                    {
                        ret = testResult(rst, rst);
                        if (ret != 0)
                        {
                            Console.WriteLine("串口通讯失败...");
                            return -1;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                if (ret != 0)
                {
                    Console.WriteLine("串口通讯失败...");
                    return -1;
                }
            }
#endif
            Console.WriteLine("串口通讯成功...");
            return 0;
        }


        /// <summary>
        /// 开启串口设置波特率
        /// </summary>
        /// <param name="index"></param>
        /// <param name="destBaud"></param>
        /// <returns></returns>
        public static int testResult(int index, int destBaud)
        {

            Form_GuidePage4 f = new Form_GuidePage4();
            bool ret = false;
            string str = null;
            f.on_comboBox_2_currentIndexChanged(index); //设置波特率
            // the form only lends its baud list: disposed, it leaves the guide's events
            f.Dispose();
            Application.DoEvents();
            Thread.Sleep(100);
            lock (o)
            {
                str = onSetSerialPort(true, str);
            }
            Application.DoEvents();
            Thread.Sleep(50);
            Cscheduler.onCheck2ModbusProtocal();
            Application.DoEvents();
            Thread.Sleep(20);
            if (str != "success")
            {
                return -2;
            }

            Application.DoEvents();
            Thread.Sleep(2);
            lock (o)
            {
                ret = Form_Main.onSerialLink(ret);//握手
            }

            if (ret == false)
            {
                Console.WriteLine("当前握手失败");
                return -1;
            }
            else
            {
                Console.WriteLine("当前握手成功");
                if (destBaud != index)
                {
                    lock (o)
                    {
                        onSetBaudRate(destBaud, ret);
                    }
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }


        public void on_comboBox_2_currentIndexChanged(int index)
        {
#if !swanSong

            comm.BaudRate = int.Parse(comboBoxBuad.Items[index].ToString());

            Console.WriteLine("currentBaudRate = " + index);

            E_baudRate = comm.BaudRate;
#endif
        }


        private void comboBoxBuad_SelectedValueChanged(object sender, EventArgs e)
        {
            comboBoxBuadSelectedIndex = comboBoxBuad.SelectedIndex;
        }

        private void comboBoxDataBit_SelectedValueChanged(object sender, EventArgs e)
        {
#if !swanSong
            string dataBitStr = comboBoxDataBit.Text.ToString();
            comm.DataBits = Convert.ToInt16(dataBitStr);
            E_dataBits = comm.DataBits;
#endif
        }
        private void comboBoxStopBit_SelectedValueChanged(object sender, EventArgs e)
        {
#if !swanSong
            comm.StopBits = RtnStopBits(comboBoxStopBit.SelectedIndex);
            E_stopBits = comm.StopBits;
#endif
        }

        private void comboBoxParityBit_SelectedValueChanged(object sender, EventArgs e)
        {
#if !swanSong
            comm.Parity = RtnParity(comboBoxParityBit.SelectedIndex);
            E_parity = comm.Parity;
#endif
        }

        public static string onSetSerialPort(bool opened, string str)
        {
            if (opened)
            {
                str = initialPort();//初始化串口
                Console.WriteLine("SerialRalated = " + comm.BaudRate);
            }
            else
            {
                comm.Close();
                comm.Dispose();
            }
            return str;
        }

        //初始化串口参数
        public static string initialPort()
        {

            try
            {
                if (comm.IsOpen)
                {
                    comm.Close();
                    comm.Dispose();
                }
            }
            catch (IOException ex)
            { System.Console.WriteLine("555555" + ex.Message); }

            if (comPort != "") { comm.PortName = comPort; }
            comm.BaudRate = E_baudRate;
            comm.DataBits = E_dataBits;
            comm.StopBits = E_stopBits;
            comm.Parity = E_parity;

            if (!comm.IsOpen)
            {
                try
                {
                    comm.Open();
                }
                catch (Exception ex)
                { System.Console.WriteLine("6666666" + ex.Message); }

            }
            if (comm.IsOpen == true)//comm.IsOpen为串口连接状态为真
            {
                return "success";
            }

            return "fail";
        }

        public static void onSetBaudRate(int index, bool ret)
        {
            byte[] com;
            byte[] send;
            ushort addr = CGLOBAL_Constants.BaudRateAddr; // 波特率地址
            send = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), //站号
                                            (char)0x06,//功能码：用于写入一个保持寄存器。 
                                            (char)CGlobal.ByteHelper.GetHighByte(addr),
                                            (char)CGlobal.ByteHelper.GetLowByte(addr),
                                            (char)CGlobal.ByteHelper.GetHighByte((ushort)index),
                                            (char)CGlobal.ByteHelper.GetLowByte((ushort)index));
            com = send;

            Cscheduler.onSetUserBaudRate(com);

            if (send == com)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
        }

        private void comboBoxCom_SelectedValueChanged(object sender, EventArgs e)
        {
#if !swanSong
            comPort = comboBoxCom.Text;
#endif
        }



    }
}
