/*
 * Queues Modbus request frames for a drive as tasks, sends them one at a time over the serial port
 * in Form_GuidePage4.comm, and turns each reply into parameter values, form flags and events. Most
 * builder methods fill a Task's m_cmdList with frames, register it with tManager, set the run gate
 * and call StartScheldule. Each scheduler pass removes and sends the head command of the first
 * queued task through onStartPost, retries on CRC errors, hands good replies to dataprocessing and
 * arms a 5 ms one-shot timer whose callback starts the next pass, until the task's last command
 * frees it and reports to Form_Main. Queued exchanges and timer passes hold the lock o, and
 * passLock keeps passes from overlapping. The oscilloscope code also writes single raw command
 * bytes with onOscPost and blocks in OscSample or OscSampleGeneralInveter while a sample stream is
 * collected into shared buffers.
 */
using MyNamespace;
using WELRONOR;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace Modbus
{
    /// <summary>
    /// Every member is static, so all forms share one queue, one serial session, one set of reply
    /// buffers and the same flags.
    /// </summary>
    class Cscheduler
    {

        /// <summary>
        /// Handler types for the static events below. dataprocessing raises these events on
        /// whichever thread runs the pass, usually a timer pool thread, so a handler that touches
        /// controls has to marshal to the window thread itself.
        /// </summary>
        public delegate void ParsingDataDelegete();
        public delegate void ShowShortcutMenuItemDelegete(int text);

        public delegate void UpdateRunBtnDelegete(bool state);
        public delegate void UpdateControlPanelDelegete(bool state);

        public delegate void UnlockDelegete(bool state);

        public static event SerialErrorReceivedEventHandler Error;
        /// <summary>
        /// Raised by dataprocessing with 0x3F03 or 0x3F00 after the reply to a write of that
        /// register. It is invoked without a null check, so a subscriber must be attached before
        /// those writes are queued.
        /// </summary>
        public static event ShowShortcutMenuItemDelegete ShowShortcutMenuItemEvent;
        public static event ParsingDataDelegete ParsingDataEvent;

        /// <summary>
        /// Raised with false when a read of 0x7200 reports a stop code or when a stop command is
        /// echoed, and with true when a forward or reverse command is echoed.
        /// </summary>
        public static event UpdateRunBtnDelegete UpdateRunBtnEvent;
        /// <summary>
        /// Raised from the read of register 0x0002 with true when its low byte is 2 and false
        /// otherwise.
        /// </summary>
        public static event UpdateControlPanelDelegete UpdateControlPanelEvent;
        /// <summary>
        /// Raised from the read of 0x7201 and driven by the high byte of the reply.
        /// </summary>
        public static event UnlockDelegete UnlockEvent;

        /// <summary>
        /// Gate checked at the start of each pass.
        /// </summary>
        private static bool m_runEnable = false;
        /// <summary>
        /// Scratch field for frames built by ReadAllParameters, onWriteSingleItem,
        /// task_writeIOGroup and OscSample. Each of these adds the frame to its own list, or writes
        /// it, right after building it.
        /// </summary>
        public static byte[] frame;
        /// <summary>
        /// Holds the queued tasks. Builders get a Task from newTask and register it with
        /// SetLPrirotytask. StartScheldule serves the first entry of GetLPrirotytask and returns
        /// finished tasks through freeTask.
        /// </summary>
        internal static TaskManager tManager = new TaskManager();

        /// <summary>
        /// Written by the function-0x17 branch of dataprocessing. It is set to the map entry of the
        /// reply's address and then receives the decoded value, attribute, maximum, minimum and
        /// default.
        /// </summary>
        public static Cparameter.ParameterItem item = new Cparameter.ParameterItem();
        /// <summary>
        /// Port lock. onStartPost takes it for each send and read, StartScheldule takes it around
        /// each send and the scope read, and executeResidue and the scope builders hold it across a
        /// whole pass. Monitor locks re-enter, so nested takes on one thread do not block.
        /// </summary>
        private static object o = new object();

        /// <summary>
        /// Private and taken only in dataprocessing's register decoding. It keeps two concurrent
        /// decodes from interleaving their writes to one entry. It does not guard the map against
        /// other classes.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// The most recent timer armed by ArmResidue. Each arming replaces the field with a new
        /// instance, and executeResidue disposes the instance that fired.
        /// </summary>
        private static System.Timers.Timer executeResiduetimer = new System.Timers.Timer();

        /// <summary>
        /// Held by the thread whose pass is running, so passes run one at a time. A call from
        /// another thread meanwhile only sets passWanted and returns; the running pass goes on
        /// with the queue when it ends. residueArmed: a residue timer is armed, so no second
        /// chain of passes is started beside it.
        /// </summary>
        private static readonly object passLock = new object();
        private static volatile bool passWanted;
        private static volatile bool residueArmed;

        /// <summary>
        /// Working maps for onWriteAllItems. The preset list is split into entries whose ItemName
        /// appears in Cparameter.mainFunctionCodeItem (Targe) and the rest (Source), then joined
        /// into importFunctionCodeItem with the named entries inserted first.
        /// </summary>
        private static Dictionary<ushort, Cparameter.ParameterItem> importFunctionCodeItemSource = new Dictionary<ushort, Cparameter.ParameterItem>();
        private static Dictionary<ushort, Cparameter.ParameterItem> importFunctionCodeItemTarge = new Dictionary<ushort, Cparameter.ParameterItem>();
        private static Dictionary<ushort, Cparameter.ParameterItem> importFunctionCodeItem = new Dictionary<ushort, Cparameter.ParameterItem>();

        /// <summary>
        /// Staging list for onStartPost. The bytes read are copied in, turned into the returned
        /// array and cleared, so the list is empty between sends.
        /// </summary>
        private static List<byte> GuideBuffer = new List<byte>();
        /// <summary>
        /// Scope sample store. Both capture methods call getOscData before a capture and pass the
        /// collected bytes to setOscData after it.
        /// </summary>
        public static COscDataStructure dataStructure = new COscDataStructure();

        /// <summary>
        /// Last reply produced in a pass. It is null when the port was closed or the exchange
        /// threw, and an empty array when no bytes had arrived by the time of the read.
        /// </summary>
        public static byte[] frame_recevive;
        /// <summary>
        /// Byte accumulator for OscSample. Its capacity matches the 12800-byte target that
        /// OscSample's poll loop waits for, and it is cleared after a capture that received data.
        /// </summary>
        private static List<byte> ReceBuffer = new List<byte>(12800);
        /// <summary>
        /// Byte accumulator for OscSampleGeneralInveter. It is filled until maximumBytes is reached
        /// and cleared at the end of every capture.
        /// </summary>
        private static List<byte> ReceAllBuffer = new List<byte>(400 * 64);
        /// <summary>
        /// Byte target for OscSampleGeneralInveter, set by StartScheldule from the device model
        /// string before each scope read. For a model in neither of the two lists it keeps its
        /// previous value.
        /// </summary>
        public static int maximumBytes = 0;

        /// <summary>
        /// Poll counters of the scope reads. The first counts every poll, the second only polls
        /// that found bytes. OscSampleGeneralInveter gives up after 200 polls, and both captures
        /// reset the two counters to zero when they finish.
        /// </summary>
        public static int totalNumberOfReceivedPackets;
        public static int totalNumberOfReceivedPacketsNotZero;



        /// <summary>
        /// Builds a 15-byte function-0x17 frame: the thirteen arguments as bytes in argument order,
        /// then a 16-bit CRC of those thirteen bytes. addrH and addrL land at indexes 11 and 12,
        /// which is where GetAddress reads the target address of a 0x17 frame. The (byte) casts
        /// keep the low eight bits of each char.
        /// </summary>
        public static byte[] GetFramePDUWrite_17(char busId, char funcode, char a, char b, char c, char d, char e, char f, char g, char h, char i, char addrH, char addrL)
        {
            List<byte> m = new List<byte>
           {
                 (byte)busId,
                 (byte)funcode,
                 (byte)a,
                 (byte)b,
                 (byte)c,
                 (byte)d,
                 (byte)e,
                 (byte)f,
                 (byte)g,
                 (byte)h,
                 (byte)i,
                 (byte)addrH,
                 (byte)addrL,
           };
            // The CRC covers only the thirteen bytes above, and its low byte is appended before
            // its high byte, as Modbus RTU frames carry it.
            UInt16 crc16 = Convert.ToUInt16(CRC.ToModbusCRC16(m.ToArray()));
           m.Add((byte)(crc16 & 0xFF));
           m.Add((byte)(crc16 >> 8));
           return m.ToArray();
        }

        /// <summary>
        /// Queues a HIGH_LEVEL task under the caller's taskId that reads every visible group in
        /// Encapsulation-sized chunks. For the two inverter device names it also adds one
        /// function-0x17 frame per address listed under F16.00 (only while
        /// Write_Application_Macro_Flag is set) and under F99.00. The caller learns of completion
        /// through Form_Main.TaskFeedBackFromSchd with that id, after StartScheldule has sent the
        /// last frame.
        /// </summary>
        public static void ReadAllParameters(int taskId)
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = taskId;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            // Groups are read in the order that getGroupsList().Values yields them. Hidden groups
            // add no frame, and a group larger than ENCAPSULATION_MAX adds several.
            foreach (var item in Cparameter.getGroupsList().Values.ToList())
            {

                if (item.bVisable)
                {
                    int subRegNums = item.groupRegsCount;
                    lCmd.AddRange(Encapsulation(Convert.ToChar(3), item.baseAddr, subRegNums));
                }
            }

            // The device name is compared with the translated texts from MultiLanguage, so the
            // test follows the current UI language.
            if ((Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器")) || (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器")))
            {
                string MacroValue;
                // StartScheldule sets this flag when a write to F16.00 runs out of retries. The
                // next full read then includes the F16.00 macro entries.
                if (CGlobal.Write_Application_Macro_Flag)
                {
                    if (Cparameter.mainFunctionCodeItem.TryGetValue("F16.00", out MacroValue))
                    {
                        // The entry is a comma-separated list of parameter names. Empty pieces,
                        // such as the one after a trailing comma, are skipped, and each remaining
                        // name is turned into a register address by Cparameter.GetAddress.
                        foreach (string addstr in MacroValue.ToString().Split(','))
                        {
                            Console.WriteLine(addstr);
                            if (addstr != "")
                            {
                                UInt16 addr = Cparameter.GetAddress(addstr);
                                // Only the last two bytes change from one address to the next. The
                                // other argument bytes are the same constants used for every 0x17
                                // request built in this class.
                                frame = Cscheduler.GetFramePDUWrite_17((char)Convert.ToInt32(CGlobal.addressCode), (char)23, (char)116, (char)0x01, (char)0, (char)5, (char)116, (char)0, (char)0, (char)1, (char)2, Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)));
                                lCmd.Add(frame);
                            }


                        }
                    }

                }

                // F99.00 entries are added for the inverters regardless of the macro flag.
                if (Cparameter.mainFunctionCodeItem.TryGetValue("F99.00", out MacroValue))
                {
                    foreach (string addstr in MacroValue.ToString().Split(','))
                    {
                        Console.WriteLine(addstr);
                        if (addstr != "")
                        {
                            UInt16 addr = Cparameter.GetAddress(addstr);
                            frame = Cscheduler.GetFramePDUWrite_17((char)Convert.ToInt32(CGlobal.addressCode), (char)23, (char)116, (char)0x01, (char)0, (char)5, (char)116, (char)0, (char)0, (char)1, (char)2, Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)));
                            lCmd.Add(frame);
                        }
                    }

                }

            }

            // The task takes this list itself. m_count and m_progressBarMax are increased by the
            // frame count rather than set, and regsNum records the same count for the forms.
            lTask.m_cmdList = lCmd;

            // expectLenth reaches getExpectLength only for function codes other than 0x03, 0x10,
            // 0x41 and 0x65, which here means the 0x17 frames.
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            CGlobal.regsNum = lTask.m_cmdList.Count();
            tManager.SetLPrirotytask(lTask);
            // The gate has to be on before StartScheldule is called, because a pass does nothing
            // while it is off. The call sends at most this task's first frame and leaves the rest
            // to timer passes.
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Splits a read of regs registers starting at addr into frames of at most
        /// ENCAPSULATION_MAX registers, each built by CGlobal.GetFramePDU with funcCode and the
        /// station from CGlobal.addressCode. The frames cover consecutive addresses. When regs is
        /// zero or less, one frame carrying that count is still built. The control methods below
        /// also use it to carry a command value in the count field.
        /// </summary>
        public static List<byte[]> Encapsulation(char funcCode, UInt16 addr, int regs)
        {
            int readcount = Constants.ENCAPSULATION_MAX;

            List<byte[]> frameList = new List<byte[]>();

            GroupInfo group = Cparameter.getGroupInfo(addr);
            do
            {
                byte[] frame;
                // A split is tested only while more than the limit remains. If the map entry
                // stored at addr + ENCAPSULATION_MAX has its own Addr equal to that key, a full
                // chunk is read; otherwise the chunk is one register shorter. That key must be
                // present, because the indexer is used.
                if (regs > Constants.ENCAPSULATION_MAX)
                {
                    // Example with a limit of 10 and 25 registers at 0x0100: if the entry at
                    // 0x010A has Addr 0x010A, the frames read 10 at 0x0100, 10 at 0x010A and 5 at
                    // 0x0114. If it does not, the first frame reads 9 and the next starts at
                    // 0x0109, where the same test is applied again.
                    UInt16 item_addr = (UInt16)(addr + Constants.ENCAPSULATION_MAX);
                    if (GroupInfo.groupParametersMap[item_addr].Addr == item_addr)
                    {
                        readcount = Constants.ENCAPSULATION_MAX;
                    }
                    else
                    {
                        readcount = Constants.ENCAPSULATION_MAX - 1;
                    }
                }
                else
                {
                    readcount = regs;
                }
                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), funcCode, Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)readcount)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)readcount)));
                frameList.Add(frame);
                // addr is a UInt16, so a run past 0xFFFF wraps to 0x0000.
                addr += (UInt16)readcount;
                regs -= readcount;

            } while (regs > 0);

            return frameList;
        }

        /// <summary>
        /// Sets the gate that StartScheldule checks. Every call in this class passes true.
        /// </summary>
        public static void SetRunEnable(Boolean runEnable)
        {
            m_runEnable = runEnable;
        }

        public static Boolean GetRunEnable()
        {
            return m_runEnable;
        }
        /// <summary>
        /// Runs one pass of the scheduler. It takes the first task from tManager, removes that
        /// task's head command, sends it and retries on CRC errors. A good reply goes to
        /// dataprocessing. If commands remain, it arms a one-shot 5 ms timer that calls back here.
        /// The task is freed and reported to Form_Main only after its last command, and the timer is
        /// armed again while other tasks remain queued. Nothing happens
        /// while the run flag is off or no task is queued. Passes run one at a time: a call made
        /// while another thread's pass runs is served by a pass that follows that one.
        /// </summary>
        public static void StartScheldule()
        {
            // Monitor is re-entrant: a call made on the thread that is already inside a pass, for
            // instance from a handler reached through dataprocessing, enters at once and runs a
            // nested pass. Only calls from other threads fall through to passWanted.
            if (!Monitor.TryEnter(passLock))
            {
                // Left to the running pass, unless it has ended meanwhile.
                passWanted = true;
                // passWanted is set before this second try. Whichever way the race falls, either
                // this call runs the pass itself or the finishing pass sees the flag after
                // releasing the lock and arms a timer.
                if (!Monitor.TryEnter(passLock))
                {
                    return;
                }
            }
            // Tracks whether this call still owns passLock. The last-command branch releases the
            // lock before the feedback call, and the finally block must not release it a second
            // time.
            bool passHeld = true;
            try
            {
                Boolean removeLTaskStatus = false;
                UInt16 lCmdAddr = 0xFFFF;
                byte[] cmd = new byte[0];
                byte[] cmd_temp = new byte[0];
                List<Task> lTask = new List<Task>();
                // Only the first task of this list is served in a pass. Which task comes first is
                // decided by tManager.
                lTask = tManager.GetLPrirotytask();

                // With nothing queued or the gate off, the pass does nothing, but it still
                // releases passLock and checks passWanted below.
                if (lTask.Count > 0&& GetRunEnable())
                {
                    Task t = new Task();
                    t = lTask.First();
                    int taskId = t.m_taskId;
                    {
                        if (t.m_cmdList.Count > 0)
                        {
                            // Records how many commands the task holds before this one is taken.
                            CGlobal.regs20GroupNum = t.m_cmdList.Count;
                            // Each pass counts its own retries.
                            int timeout = 3;
                            // While the protocol is not Modbus, only the frame whose address
                            // equals P7-16's address plus 0x8000, the one task_oscModbusEnable
                            // sends, may go out. Any other head command makes the pass return with
                            // the task and its command still queued and no timer armed. That queue
                            // resumes only when a later call starts a pass.
                            if (CGlobal.GetProtocalComm() != CGlobal.PROTOCOL.MODBUS)
                            {
                                cmd = t.m_cmdList.First();
                                lCmdAddr = GetAddress(cmd);
                                Console.WriteLine(Cparameter.GetAddress("P7-16"));
                                if (lCmdAddr != Cparameter.GetAddress("P7-16") + 0x8000)
                                {
                                    return;
                                }
                            }
                            // The head command is removed before it is sent, so a command that
                            // fails for good is not sent again by the next pass.
                            if (t.m_cmdList.Any())
                            {
                                cmd = t.m_cmdList.First();
                                cmd_temp = cmd;
                                t.m_cmdList.RemoveAt(0);
                                // For servo I/O group tasks, the remaining count drives
                                // Form_IOSetting's progress. It pairs with MaxValue, which
                                // task_writeIOGroup and onReadSingleGroup set.
                                if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统") )
                                {
                                    if(t.m_taskId==(int)Define.WRITEIOGROUP ||
                                       t.m_taskId == (int)Define.READIOGROUP)
                                    {
                                        Form_IOSetting.InitValue = t.m_cmdList.Count;
                                    }
                                
                                }
                            }

                            // Set for exchanges that the retry counter does not judge: the scope
                            // sample read and frames accepted by isModbusRelativeFrame.
                            bool skipTimeoutCheck = false;
                            for (; ; )
                            {

                                // cmd_temp holds the removed head command, and each attempt
                                // resends that same frame.
                                if (cmd !=  cmd_temp)
                                {
                                    cmd = cmd_temp;
                                }

                                // length is passed on to onStartPost, which returns the bytes it
                                // read whatever their count.
                                int   length = getExpectLength(t, cmd);
                                // A function-0x6B frame, which
                                // task_oscRequestDataWriteCmd_General_Inveter builds, sent while
                                // m_sampFlag is 1 is answered by a long sample stream instead of a
                                // single reply. It goes to OscSampleGeneralInveter with no CRC
                                // check, no retry and no dataprocessing.
                                if (COscDataStructure.m_sampFlag == 1 && cmd[1] == 107)
                                {
                                
                                    // For the first two model strings the byte target is channels
                                    // times bytes per sample times samples per channel. For the
                                    // last two it is ByteCount times MAXLENGTH_OCS. Any other
                                    // model keeps the previous target.
                                    if (Form_GuidePage2.devceModel == "EM730" || Form_GuidePage2.devceModel == "EM700")
                                    {
                                        maximumBytes = COscDataStructure.m_channelCounter * CGLOBAL_Constants.ByteCount * Form_Oscilloscope_General_Inveter.SamplesPerChannel;
                                    }
                                    else if (Form_GuidePage2.devceModel == "EM760" || Form_GuidePage2.devceModel == "TC760")
                                    {
                                        maximumBytes = CGLOBAL_Constants.ByteCount * CGLOBAL_Constants.MAXLENGTH_OCS;
                                    }
                                    // The form's completion timer stays off during the blocking
                                    // read, which can poll for about 12 s before giving up.
                                    Form_Oscilloscope_General_Inveter.timerDataCollectionCompletion.Enabled = false;
                                    lock (o)
                                    {
                                        Cscheduler.frame_recevive = OscSampleGeneralInveter(cmd);
                                    }
                                    if (Cscheduler.frame_recevive != null && Cscheduler.frame_recevive.Count() != 0)
                                    {
                                        CGlobal.commCounter++;
                                    }

                                    skipTimeoutCheck = true;
                                    break;
                                }

                                lock (o)
                                {
                                    // onStartPost takes o as well. The outer lock makes the send
                                    // and the store into the shared frame_recevive a single step
                                    // for other holders of o.
                                    frame_recevive = onStartPost(cmd, length);

                                }
                                // crcCheck compares the reply with the request. Only
                                // Exception.NULL leads to dataprocessing.
                                CGlobal.Exception error_code = CGlobal.crcCheck(frame_recevive, cmd);
                                if (frame_recevive != null && frame_recevive.Count() != 0)
                                {
                                    // commCounter counts every non-empty reply, whatever its check
                                    // result.
                                    CGlobal.commCounter++;
                                }
                                if (error_code == CGlobal.Exception.NULL)
                                {
                                    // The reply and the request both go in: dataprocessing takes
                                    // the address from the request and the branch from the reply's
                                    // function byte.
                                    dataprocessing(frame_recevive, cmd_temp);
                                    break;
                                }

                                // Errors other than the two CRC kinds end the attempts at once
                                // without touching timeout. The pass then goes on with the next
                                // command and no disconnect handling runs.
                                if (error_code != CGlobal.Exception.ERR_SEND_CRC && error_code != CGlobal.Exception.ERR_RECIVE_CRC)
                                {
                                    lCmdAddr = GetAddress(cmd_temp);
                                    Cparameter.getGroupInfo(lCmdAddr);
                                    break;
                                }

                                // Frames accepted by isModbusRelativeFrame leave the loop after a
                                // single CRC failure and skip the disconnect check below.
                                if (isModbusRelativeFrame(cmd_temp))
                                {
                                    skipTimeoutCheck = true;
                                    break;
                                }

                                // Post-decrement: the test sees 3, 2, 1 and then 0. A frame with
                                // repeated CRC failures is therefore sent four times, and timeout
                                // ends at -1.
                                if (!Convert.ToBoolean(timeout--))
                                {
                                    break;
                                }

                            }

                            // From here the pass returns whether or not the disconnect handling
                            // runs. The task's remaining commands stay queued and no timer is
                            // armed.
                            if (!skipTimeoutCheck && timeout <= 0)
                            {
                                // The reset bookkeeping and the link-down report below run only
                                // when CommunicationTest.IsShowDisconnect is set.
                                if (CommunicationTest.IsShowDisconnect)
                                {
                                    // This runs on the timer thread, so the form is disabled through
                                    // BeginInvoke when required: the pass may hold o, which the window
                                    // thread may be waiting for, so it does not wait for that thread.
                                    // The delegate is only called for the reset addresses below.
                                    MethodInvoker disableMainForm = delegate
                                    {
                                        if (Form_Main.form_main.InvokeRequired)
                                        {
                                            Form_Main.form_main.BeginInvoke(new MethodInvoker(() =>
                                            {
                                                Form_Main.form_main.Enabled = false;

                                            }));


                                        }
                                        else
                                        {
                                            Form_Main.form_main.Enabled = false;

                                        }
                                    };

                                    // The address of the failed request picks which bookkeeping
                                    // runs before the link is marked down.
                                    lCmdAddr = GetAddress(cmd_temp);
                                    // An address outside the catalog (0x7200, the scope registers) has no item.
                                    Cparameter.ParameterItem item;
                                    GroupInfo.groupParametersMap.TryGetValue(lCmdAddr, out item);
                                    // For these four reset addresses, the pending preset is
                                    // dropped and removed from the preset list, the reset and
                                    // message-box flags are set, and the main form is disabled.
                                    if (lCmdAddr == Cparameter.GetAddress("AF-09") || lCmdAddr == Cparameter.GetAddress("PF-31") ||
                                        lCmdAddr == Cparameter.GetAddress("F99.13") || lCmdAddr == Cparameter.GetAddress("F12.14"))
                                    {
                                        item.PresetStr = "";
                                        Cparameter.removePresetListItem(lCmdAddr);

                                        CGlobal.DriverparameterresetFlag = true;
                                        CGlobal.isMessageBoxNeedShown = true;
                                        disableMainForm();
                                    }
                                    else if (lCmdAddr == Cparameter.GetAddress("P7-01") || (lCmdAddr == Cparameter.GetAddress("F10.01") && cmd_temp[1] == 0x10))
                                    {
                                        item.PresetStr = "";
                                        Cparameter.removePresetListItem(lCmdAddr);
                                        // Posted like disableMainForm: the table's refresh runs on the window thread.
                                        Form_Main.form_main.BeginInvoke(new MethodInvoker(() => commonTable.commontable.ReloadCommonTable(true)));

                                    }
                                    else if (lCmdAddr == Cparameter.GetAddress("F16.00"))
                                    {
                                        item.PresetStr = "";
                                        Cparameter.removePresetListItem(lCmdAddr);
                                        CGlobal.Write_Application_Macro_Flag = true;
                                        CGlobal.DriverparameterresetFlag = true;
                                        CGlobal.isMessageBoxNeedShown = true;
                                        disableMainForm();
                                    }
                                    // The link is marked down and its modal box shown only after the
                                    // reset flags are set: a drive that is back before the box is
                                    // answered is then reloaded by the reconnect.
                                    Form_Main.form_main.communicationFlagChanged(false);
                                    Application.DoEvents();
                                    Thread.Sleep(20);

                                }

                                return;
                            }

                            // Last command sent: the task is freed and taken out of the list
                            // before the feedback runs.
                            if (t.m_cmdList.Count == 0)
                            {

                                tManager.freeTask(t);
                                if (lTask != null)
                                {
                                    removeLTaskStatus = lTask.Remove(t);
                                }
                                // The pass ends before its feedback, which may start passes and
                                // wait for them, or for the window thread: o, when the caller holds
                                // it, is let go meanwhile, as that thread may be waiting for it.
                                Monitor.Exit(passLock);
                                passHeld = false;
                                bool oHeld = Monitor.IsEntered(o);
                                if (oHeld) Monitor.Exit(o);
                                try
                                {
                                    Form_Main.TaskFeedBackFromSchd(taskId);
                                }
                                finally
                                {
                                    // o is taken again before returning. Otherwise the caller's
                                    // lock block would end with a Monitor.Exit on a lock this
                                    // thread no longer holds, which throws
                                    // SynchronizationLockException.
                                    if (oHeld) Monitor.Enter(o);
                                }
                                // Tasks still queued, such as one this task was sent ahead of, get
                                // their next pass.
                                if (lTask.Count > 0) ArmResidue();
                                // A failed removal is only logged, and the method returns either
                                // way.
                                if (removeLTaskStatus == false)
                                {
                                    Console.WriteLine("err:remove task from lTask to freeTasks failed");
                                    return;
                                }

                                return;
                            }



                            // A one-shot timer is armed unless one already is, and AutoReset false
                            // makes it fire once. Its Elapsed handler runs on a thread-pool thread. So
                            // everything reached from dataprocessing, including MessageBox and the
                            // events, runs off the UI thread.
                            ArmResidue();


                        }

                    }
                }
            }
            finally
            {
                // Released here unless the last-command branch already let it go.
                if (passHeld)
                {
                    Monitor.Exit(passLock);
                }
            }
            // A call refused while this pass ran left its task queued: a pass of its own follows.
            if (passWanted)
            {
                passWanted = false;
                ArmResidue();
            }
        }

        /// <summary>
        /// Arms a 5 ms one-shot System.Timers.Timer whose Elapsed handler, executeResidue, runs on
        /// a thread-pool thread. A call made while residueArmed is set returns at once, so chained
        /// passes do not stack timers.
        /// </summary>
        private static void ArmResidue()
        {
            if (residueArmed)
            {
                return;
            }
            residueArmed = true;
            executeResiduetimer = new System.Timers.Timer(5);//设置为5毫秒
            executeResiduetimer.AutoReset = false;
            executeResiduetimer.Elapsed += executeResidue;
            executeResiduetimer.Enabled = true;
        }

        /// <summary>
        /// Timer callback. It takes o so this pass cannot overlap a send that holds the lock; the
        /// pass lets it go for its task's feedback.
        /// </summary>
        public static void executeResidue(object sender, EventArgs e)
        {
            ((System.Timers.Timer)sender).Dispose();
            // Cleared before the pass so that ArmResidue, called inside the pass, can arm the next
            // timer. If it were cleared afterwards, that inner call would return early and the
            // queue would stop advancing.
            residueArmed = false;
            lock (o)
            {
                StartScheldule();
            }
        }


        /// <summary>
        /// Register address of a request frame. Function-0x17 frames keep it at indexes 11 and 12,
        /// as GetFramePDUWrite_17 lays them out; all other frames keep it big-endian at indexes 2
        /// and 3. Example: 01 03 3F 05 00 01 gives 0x3F05. Frames under four bytes give 0xFFFF,
        /// which dataprocessing treats as nothing to show. frame[1] is read first, so at least two
        /// bytes are needed.
        /// </summary>
        public static UInt16 GetAddress(byte[] frame)
        {
            if (frame[1] == 0x17)
            {
                return (UInt16)(0xFFFF & (((frame[11] << 8) & 0xFFFF) | (frame[12] & 0xFF)));
            }
            if (frame.Count() < 0)
            {
                return 0xFFFF;
            }
            if (frame.Count() < 4)
            {
                return 0xFFFF;
            }
            return (UInt16)(0xFFFF & (((frame[2] << 8) & 0xFFFF) | (frame[3] & 0xFF)));
        }

        /// <summary>
        /// Same as GetAddress without the 0x17 case: always indexes 2 and 3, or 0xFFFF for frames
        /// under four bytes. onStartPost uses it to spot requests to 0x3F09.
        /// </summary>
        public static UInt16 getFrameAddress(byte[] frame)
        {


            if (frame.Count() < 0)
            {
                return 0xFFFF;
            }
            if (frame.Count() < 4)
            {
                return 0xFFFF;
            }
            return (UInt16)(0xFFFF & (((frame[2] << 8) & 0xFFFF) | (frame[3] & 0xFF)));
        }
        /// <summary>
        /// Expected reply length for a request. For a 0x03 read it is the low byte of the register
        /// count times two plus five (station, function, byte count and two CRC bytes), so reading
        /// 5 registers gives 15. Codes 0x10, 0x41 and 0x65 give 8, a null frame gives 8, and every
        /// other code takes task.expectLenth. Only the low count byte is used, so counts above 255
        /// are not reflected.
        /// </summary>
        public static int getExpectLength(Task task, byte[] frame)
        {
            if (frame != null)
            {

                if (frame[1] == 0x03)
                {
                    return frame[5] * 2 + 5;
                }
                if (frame[1] == 0x10)
                {
                    return 8;
                }
                if (frame[1] == 0x41)
                {
                    return 8;
                }
                if (frame[1] == 0x65)
                {
                    return 8;
                }
                else
                {
                    return task.expectLenth;
                }
            }
            return 8;
        }
        /// <summary>
        /// Sends one frame and, after a fixed pause, returns the bytes waiting at that moment, all
        /// under o. The reply is taken in one read of BytesToRead instead of waiting for length
        /// bytes, so a slow device yields a short or empty array, which is left to the caller's CRC
        /// check. Returns null when the port is closed or the exchange throws.
        /// </summary>
        public static byte[] onStartPost(byte[] frame,int length)
        {

            lock (o)
            {

                if ( !Form_GuidePage4.comm.IsOpen)
                {
                    frame = null;
                    return frame;
                }
                try
                {
                    int timeOver =50;
                    // Requests to 0x3F09 get a 1000 ms read timeout instead of 50 ms. The timeout
                    // applies only to the single Read below.
                    if (Cscheduler.getFrameAddress(frame) == 0x3F09)
                    {
                        timeOver = 1000;
                    }

                    // No messages are pumped while the reply is awaited: a click handled here
                    // would send on this thread and discard this reply.
                    Form_GuidePage4.comm.DiscardInBuffer();
                    // The input buffer has just been emptied, so stale bytes from an earlier
                    // exchange are not read as part of this reply.
                    Form_GuidePage4.comm.Write(frame, 0, frame.Count());
                    // From here frame holds the reply, and the request is no longer needed.
                    frame = null;

                    // The pause depends on device name and baud rate and is shorter on faster
                    // links: at 9600 baud the servo waits 250 ms and the inverters 150 ms. Any
                    // other baud rate or device name gets no pause, and the read takes only what
                    // has already arrived.
                    if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
                    {



                        if (Form_GuidePage4.comm.BaudRate == 4800)
                        {
                            Thread.Sleep(490);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 9600)
                        {
                            Thread.Sleep(250);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 19200)
                        {
                            Thread.Sleep(130);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 38400)
                        {
                            Thread.Sleep(70);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 57600)
                        {
                            Thread.Sleep(50);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 115200)
                        {
                            Thread.Sleep(30);
                        }


                    }
                    else if(Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器")|| Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                    {
                        if (Form_GuidePage4.comm.BaudRate == 4800)
                        {
                            Thread.Sleep(490);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 9600)
                        {
                            Thread.Sleep(150);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 19200)
                        {
                            Thread.Sleep(130);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 38400)
                        {
                            Thread.Sleep(70);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 57600)
                        {
                            Thread.Sleep(50);
                        }
                        else if (Form_GuidePage4.comm.BaudRate == 115200)
                        {
                            Thread.Sleep(30);
                        }

                    }

                    {
                        // count may be zero, which gives an empty array rather than null.
                        int count = Form_GuidePage4.comm.BytesToRead;
                        {
                            // This local array hides the static ReceBuffer that OscSample uses.
                            byte[] ReceBuffer = new byte[count];
                            Form_GuidePage4.comm.ReadTimeout = timeOver;
                            Form_GuidePage4.comm.Read(ReceBuffer, 0, count);
                            for (int i = 0; i < count; i++)
                            {
                                GuideBuffer.Add(ReceBuffer[i]);
                            }


                            frame = GuideBuffer.ToArray();
                            GuideBuffer.Clear();
                            if (frame.Count() != length)
                            {
                                return frame;
                            }
                        }

                    }

                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    // a failed write leaves the request in frame: no reply was read
                    frame = null;
                }
                return frame;

            }
        }
        /// <summary>
        /// Applies a checked reply to the program's state. The address comes from the request
        /// frame_save, the branch from the reply's function byte. 0x03 replies fill
        /// groupParametersMap and drive the run, lock and scope flags; 0x10 replies of control
        /// registers switch group visibility, servo-on and restart state; 0x06 and 0x41 replies
        /// update the scope enable flag and the run buttons; 0x17 replies fill one item's value,
        /// attribute, limits and default. Other codes change nothing.
        /// </summary>
        public static void dataprocessing(byte[] frame, byte[] frame_save)
        {
            // Persists the control panel's button flags under ControlPanelState in
            // ButtonStateFilePath.
            IniFile myini = new IniFile();
            UInt16 groupBaseAddr = GetAddress(frame_save);//捕获预设地址缩小group

            // A reply whose address has no group registers a new GroupInfo at the address with its
            // low byte cleared; for example, 0x760E gives group 0x7600. Only baseAddr is set on
            // the new group.
            if (Cparameter.getGroupInfo(groupBaseAddr) == null)
            {
                GroupInfo groupInfo = new GroupInfo();
                UInt16 saveAddr = (UInt16)(groupBaseAddr & 0xFF00);
                groupInfo.baseAddr = saveAddr;
                Cparameter.getGroupsList()[saveAddr] = groupInfo;
                var makeSureAfterSet = Cparameter.getGroupsList()[saveAddr];

            }

            char funcode = (char)frame[1];

            switch (funcode)
            {
                case (char)0x03:
                    {
                        if (groupBaseAddr == 0xFFFF) //无需在界面上进行显示
                        {
                            return;
                        }

                        // These special addresses are read one register at a time, so the reply
                        // holds that register at frame[3] (high byte) and frame[4] (low byte).
                        switch (groupBaseAddr)
                        {
                            case 0x760E:
                                // A low byte of 1 sets collectionCompletionFlag, and any other
                                // value clears it.
                                if (frame[4] == 1)
                                {
                                    COscDataStructure.collectionCompletionFlag = true;
                                }
                                else
                                {
                                    COscDataStructure.collectionCompletionFlag = false;
                                }
                                break;

                            // The reads of 0x3F01, 0x3F05 and 0x3F10 come after the writes in
                            // task_clearServoAlarm, task_setIneriaCalc and
                            // tsbtnEncoderOperation1/2, so each box appears after its write was
                            // answered. The modal box holds the pass thread until it is closed.
                            case 0x3F01:
                                {
                                    MessageBox.Show(MultiLanguage.GetText("INF_ClearServoAlarmFinsh", "已清除警报！"));
                                }
                                break;
                            case 0x3F05:
                                {
                                    MessageBox.Show(MultiLanguage.GetText("INF_IneriaCalcFinsh", "已完成惯量辨识！"));
                                }
                                break;

                            case 0x3F10:
                                {
                                    MessageBox.Show(MultiLanguage.GetText("INF_EncoderOperationFinsh", "已完成编码器操作！"));
                                }
                                break;


                            case 0x7200:
                                // A low byte of 0 or 6 takes the stop path: the high byte becomes
                                // faultCode, all four direction flags are cleared, the forward and
                                // reverse flags are saved, and the run button is reset. Any other
                                // low byte marks the drive running and only updates faultCode.
                                if (frame[4] == 0 || frame[4] == 6)
                                {
                                    CGlobal.faultCode = frame[3];
                                    COscDataStructure.runState = false;
                                    Form_ControlPanel.ForwardFlag = false;
                                    Form_ControlPanel.ReverseFlag = false;
                                    Form_ControlPanel.JOGForwardFlag = false;
                                    Form_ControlPanel.JOGReverseFlag = false;
                                    myini.WriteINIValue(Form_ControlPanel.ButtonStateFilePath, "ControlPanelState", "ForwardFlag", Form_ControlPanel.ForwardFlag.ToString());
                                    myini.WriteINIValue(Form_ControlPanel.ButtonStateFilePath, "ControlPanelState", "ReverseFlag", Form_ControlPanel.ReverseFlag.ToString());
                                    if (UpdateRunBtnEvent != null)
                                    {
                                        UpdateRunBtnEvent(false);
                                    }
                                }
                                else
                                {
                                    CGlobal.faultCode = frame[3];
                                    COscDataStructure.runState = true;
                                }
                                break;
                            case 0x7201:
                                {
                                    // The high byte decides: 2 or 3 raises UnlockEvent(true), 0 or
                                    // 1 raises UnlockEvent(false), and any other value raises
                                    // nothing. There is no null check, so a subscriber is needed.
                                    if (frame[3] == 0x02 || frame[3] == 0x03)
                                    {
                                        UnlockEvent(true);
                                    }
                                    else if (frame[3] == 0x00 || frame[3] == 0x01)
                                    {
                                        UnlockEvent(false);
                                    }
                                }
                                break;
                            case 0x0002:
                                {
                                    // Also raised without a null check: a low byte of 2 gives
                                    // true, everything else false.
                                    if (frame[4] == 0x2)
                                    {
                                        UpdateControlPanelEvent(true);
                                    }
                                    else
                                    {
                                        UpdateControlPanelEvent(false);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // frame[2] is the reply's byte count. The data is decoded register by
                        // register upward from groupBaseAddr, whatever special handling ran above.
                        int length = frame[2];
                        byte[] arr = frame.Skip(3).Take(length).ToArray();
                        UInt16 curGroup = groupBaseAddr;

                        while (arr.Count() > 0)
                        {
                            Cparameter.U_VALUE uValue = new Cparameter.U_VALUE();
                            uValue.i32_value = 0;
                            Cparameter.ParameterItem CurItem = new Cparameter.ParameterItem();
                            // An address not yet in the map gets a new item before decoding, so
                            // every address a read covers ends up with an entry.
                            if (!GroupInfo.groupParametersMap.ContainsKey(curGroup))
                            {
                                GroupInfo.groupParametersMap.Add(curGroup, CurItem);
                            }
                            else
                            {
                                CurItem = GroupInfo.groupParametersMap[curGroup];
                            }

                            // Items with Symbol I32 or U32 take four bytes and two addresses; all
                            // others take two bytes and one address. Example: a 3-register reply
                            // at 0x0100 where 0x0100 is U32 stores bytes 0 to 3 at 0x0100 and
                            // bytes 4 and 5 at 0x0102.
                            if (CurItem.Symbol == "I32" || CurItem.Symbol == "U32")
                            {
                                try
                                {
                                    lock(locker)
                                    {

                                    // The register bytes are taken with BitConverter and passed on
                                    // as an array; how they are arranged into a number is decided
                                    // by CGlobal.byteArrayToInt.
                                    uValue.i32_value = CGlobal.byteArrayToInt(BitConverter.GetBytes(BitConverter.ToInt32(arr, 0)));

                                    uValue.u32_value = (UInt32)CGlobal.byteArrayToInt(BitConverter.GetBytes(BitConverter.ToUInt32(arr, 0)));

                                        uValue.i16_value = new short[2];
                                        uValue.i16_value[0] = 0;

                                        uValue.u16_value = new ushort[2];
                                        uValue.u16_value[0] = 0;

                                        CurItem.Value = uValue;

                                        arr = arr.Skip(4).ToArray();
                                    curGroup += 2;
                                    }
                                   
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine(e.Message);
                                    break;
                                }
                               

                            }
                            else
                            {
                                try
                                {
                                    lock (locker)
                                    {
                                    uValue.i16_value = new Int16[2];
                                    uValue.i16_value[0] = CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToInt16(arr, 0)));

                                    uValue.u16_value = new UInt16[2];
                                    // The unsigned value goes through the same byte round trip,
                                    // decoded by byteArrayToShort and cast back to UInt16.
                                    uValue.u16_value[0] = (UInt16)CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToUInt16(arr, 0)));

                                    CurItem.Value = uValue;
                                    arr = arr.Skip(2).ToArray();
                                    curGroup++;
                                    }
                               }
                                catch (Exception e)
                                {
                                    Console.WriteLine(e.Message);
                                    break;
                                }

                            }
                        }
                    }
                    break;

                // For write replies the value is read from the request: frame_save[7] and
                // frame_save[8] line up with the two value arguments that the single-register
                // builders here pass to GetFramePDU_writeReg.
                case (char)0x10:
                    // 0x3F0A is written with 1 by task_MotorParameterSelflearning and with 0 by
                    // its Disable counterpart. A 1 shows group 0x0D00, a 0 hides it, and other
                    // values leave it as it is. The group must exist.
                    if (groupBaseAddr == 0x3F0A)
                    {

                        GroupInfo group = Cparameter.getGroupInfo(0x0D00);
                        if (frame_save[8] == 1)
                        {
                            group.bVisable = true;
                        }
                        else if (frame_save[8] == 0)
                        {
                            group.bVisable = false;
                        }
                    }
                    else if (groupBaseAddr == 0x3F0B)
                    {
                        GroupInfo group = Cparameter.getGroupInfo(0x0F00);
                        if (frame_save[7] == 0x2b && frame_save[8] == 0x67)
                        {
                            group.bVisable = true;
                        }
                    }
                    else if (groupBaseAddr == 0x3F03)
                    {
                        // The servo-on state follows the value that was written, not a read-back.
                        // task_setServoSon reads this state to choose its next value.
                        if (frame_save[8] == 0)
                        {
                            CGlobal.setServoSon(false);
                        }
                        else if (frame_save[8] == 1)
                        {
                            CGlobal.setServoSon(true);
                        }
                        ShowShortcutMenuItemEvent(0x3F03);
                    }
                    else if (groupBaseAddr == 0x3F00)//伺服重启
                    {
                        // A write of 1 to 0x3F00, which task_setServoRestart sends, marks the link
                        // down, raises the shortcut event and resets the password dialog flags.
                        // The motor parameter dialog flag is set for one device type string only.
                        if (frame_save[8] == 1)
                        {
                            //断开
                            Form_Main.form_main.communicationFlagChanged(false);
                            ShowShortcutMenuItemEvent(0x3F00);
                            if (DeviceItem.getDeviceTypeStr() == "EA233")
                            {
                                CGlobal.ShowMotorParameterPasswordDialogFlag = true;
                            }
                            else
                            {
                                CGlobal.ShowMotorParameterPasswordDialogFlag = false;
                            }

                            CGlobal.ShowFactoryParameterPasswordDialogFlag = false;
                            
                            CGlobal.ShowF9ParameterPasswordDialogFlag = false;


                        }
                    }

                    break;

                case (char)6:
                    {
                        // Function-0x06 replies echo the register and value, so frame[5] is the
                        // low byte of the value written. For 0x0A39, a 1 clears oscEnableFlag and
                        // a 0 sets it.
                        if (groupBaseAddr == 0x0A39)
                        {
                            if (frame[5] == 1)
                            {
                                CGlobal.oscEnableFlag = false;
                            }
                            else if (frame[5] == 0)
                            {
                                CGlobal.oscEnableFlag = true;
                            }
                        }
                        break;
                    }

                case (char)0x41:
                    {
                        // frame[5] is compared with the command values that the General_Inveter_*
                        // methods send to 0x7000. 1 and 2 set the forward and reverse flags; 3 and
                        // 4 set the JOG flags; 11 clears the JOG flags; 5, 6 and 7 clear
                        // everything. 8 has no branch. UpdateRunBtnEvent is called here without a
                        // null check.
                        if (groupBaseAddr == 0x7000)
                        {
                            if (frame[5] == 1)
                            {
                                Form_ControlPanel.ForwardFlag = true;
                                UpdateRunBtnEvent(true);
                                myini.WriteINIValue(Form_ControlPanel.ButtonStateFilePath, "ControlPanelState", "ForwardFlag", Form_ControlPanel.ForwardFlag.ToString());
                            }
                            else if (frame[5] == 2)
                            {
                                Form_ControlPanel.ReverseFlag = true;
                                UpdateRunBtnEvent(true);
                                myini.WriteINIValue(Form_ControlPanel.ButtonStateFilePath, "ControlPanelState", "ReverseFlag", Form_ControlPanel.ReverseFlag.ToString());
                            }
                            else if (frame[5] == 3)
                            {
                                Form_ControlPanel.JOGForwardFlag = true;
                            }
                            else if (frame[5] == 4)
                            {
                                Form_ControlPanel.JOGReverseFlag = true;
                            }
                            else if (frame[5] == 11)
                            {
                                Form_ControlPanel.JOGForwardFlag = false;
                                Form_ControlPanel.JOGReverseFlag = false;
                            }
                            else if (frame[5] == 5 || frame[5] == 6 || frame[5] == 7)
                            {
                                UpdateRunBtnEvent(false);
                                Form_ControlPanel.ForwardFlag = false;
                                Form_ControlPanel.ReverseFlag = false;
                                Form_ControlPanel.JOGForwardFlag = false;
                                Form_ControlPanel.JOGReverseFlag = false;
                                myini.WriteINIValue(Form_ControlPanel.ButtonStateFilePath, "ControlPanelState", "ForwardFlag", Form_ControlPanel.ForwardFlag.ToString());
                                myini.WriteINIValue(Form_ControlPanel.ButtonStateFilePath, "ControlPanelState", "ReverseFlag", Form_ControlPanel.ReverseFlag.ToString());
                            }
                        }
                        break;
                    }

                // A function-0x17 reply carries ten data bytes for one item: value, attribute
                // word, maximum, minimum and default, two bytes each, decoded in that order.
                case (char)23:
                    {
                        Cparameter.ParameterItem mapItem = new Cparameter.ParameterItem();
                        // The indexer requires groupBaseAddr to be in the map. As a result, the
                        // else branch below is the one that runs, and the static item becomes that
                        // entry.
                        mapItem = GroupInfo.groupParametersMap[groupBaseAddr];
                        int length = frame[2];
                        byte[] data17 = frame.Skip(3).Take(length).ToArray();


                        Cparameter.U_VALUE Value = new Cparameter.U_VALUE();
                        Cparameter.U_MAX Max = new Cparameter.U_MAX();
                        Cparameter.U_MIN Min = new Cparameter.U_MIN();
                        Cparameter.U_DEFAULT Default = new Cparameter.U_DEFAULT();
                        Cparameter.U_ATTR Attribution = new Cparameter.U_ATTR();
                        if (!GroupInfo.groupParametersMap.ContainsKey(groupBaseAddr))
                        {
                            GroupInfo.groupParametersMap.Add(groupBaseAddr, mapItem);
                        }
                        else
                        {
                            item = GroupInfo.groupParametersMap[groupBaseAddr];
                            // Only sign and decimals come from the reply; the rest of the
                            // attribute (operation, level, width, display) is the catalog's.
                            Attribution = item.Attribution;
                        }
                        try
                        {
                            byte[] currentArr = new byte[1] { 0 };
                            

                            // The value is stored in the 16-bit fields only.
                            currentArr= data17.Take(2).ToArray();
                            Value.i16_value = new Int16[2];
                            Value.i16_value[0] = CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToInt16(currentArr, 0)));

                            Value.u16_value = new UInt16[2];
                            Value.u16_value[0] = (UInt16)CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToUInt16(currentArr, 0)));
                            item.Value = Value;

                            byte[] AttributionTemp = new byte[1] { 0 };

                            AttributionTemp = data17.Skip(2).Take(2).ToArray();

                            // The attribute word becomes a 16-character bit string, most
                            // significant bit first. Example: bytes 20 02 give "2002" and then
                            // "0010000000000010". Character 2 (bit 13) is 1, so sign becomes 1,
                            // and the last two characters "10" give dots 2.
                            string hexString =
                                System.BitConverter.ToString(AttributionTemp).Replace("-", "");
                            Console.WriteLine("hexString========="+ hexString);
                            string binString =  HexString2BinString(hexString);
                           string Attr =  binString.Substring(2,1);
                            uint dots = (uint)Convert.ToInt32(binString.Substring(binString.Length-2, 2),2);

                            // dots is taken from the reply only while the catalog value is below
                            // 5. The write builders treat dots 5 as a two-register value, and that
                            // marking is kept.
                            if (Attribution.s_attr.dots < 5)
                            {
                                Attribution.s_attr.dots = dots;
                            }
                            Attribution.s_attr.sign = Attr == "1" ? 1u : 0u;
                            
                            item.Attribution = Attribution;

                            byte[] curMaxArr = new byte[1] { 0 };
                            curMaxArr = data17.Skip(4).Take(2).ToArray();

                            Max.i16_max = new Int16[2];
                            Max.i16_max[0] = CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToInt16(curMaxArr, 0)));

                            Max.u16_max = new UInt16[2];
                            Max.u16_max[0] = (UInt16)CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToUInt16(curMaxArr, 0)));

                            item.Max = Max;

                            byte[] curMinArr = new byte[1] { 0 };
                            curMinArr = data17.Skip(6).Take(2).ToArray();



                            // Signed minimums are assembled directly as a big-endian 16-bit value;
                            // for example, bytes FF 9C give 0xFF9C, which is -100. Unsigned
                            // minimums go through byteArrayToShort like the other fields.
                            if (Attr == "1")
                            {
                                short i16min = (short)(UInt16)(((curMinArr[0] & 0xff) << 8) | (curMinArr[1] & 0xff));
                                Min.i16_min = new Int16[2];
                                Min.i16_min[0] = i16min;
                                Min.u16_min = new UInt16[2];
                                Min.u16_min[0] = (UInt16)i16min;
                            }
                            else
                            {
                                Min.i16_min = new Int16[2];
                                Min.i16_min[0] = CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToInt16(curMinArr, 0)));

                                Min.u16_min = new UInt16[2];
                                Min.u16_min[0] = (UInt16)CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToUInt16(curMinArr, 0)));

                            }
                            item.Min = Min;

                            byte[] curDefaultArr = new byte[1] { 0 };
                            curDefaultArr = data17.Skip(8).Take(2).ToArray();

                            Default.i16_default = new Int16[2];
                            Default.i16_default[0] = CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToInt16(curDefaultArr, 0)));

                            Default.u16_default = new UInt16[2];
                            Default.u16_default[0] = (UInt16)CGlobal.byteArrayToShort(BitConverter.GetBytes(BitConverter.ToUInt16(curDefaultArr, 0)));
                            // The default value is stored in the item's Factoy field.
                            item.Factoy = Default;

                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                        Console.WriteLine("9999");

                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Expands each hex digit into four binary characters. Convert.ToString(v, 2) drops leading
        /// zeros, and parsing that text as a decimal int and printing it with d4 pads it again: '2'
        /// becomes "10", then 10, then "0010". A character that is not a hex digit makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private static string HexString2BinString(string hexString)
        {
            string bString = string.Empty;

            foreach (var c in hexString)
            {
                int tmp = int.Parse( Convert.ToString( Convert.ToInt32(c.ToString(), 16), 2));
                bString += string.Format("{0:d4}", tmp);
            }
            return bString;
        }

        /// <summary>
        /// Lists the frames that StartScheldule lets through after a CRC failure without retrying
        /// or running the disconnect check: a 0x10 write to 0x8750 whose value low byte is 1 or 2,
        /// any 0x6B frame, and a 0x41 frame at 0x7603. A 0x10 write to AF-00 returns false
        /// explicitly, as every other frame does.
        /// </summary>
        public static bool isModbusRelativeFrame(byte[] frame_save)
        {
            UInt16 addr = GetAddress(frame_save);
            if (addr == 0x8750 && frame_save[1] == 0x10)
            {
                // frame_save[8] is the low byte of the written value. onCheck2ModbusProtocal
                // writes 0 to 0x8750, which is not in this set.
                if (frame_save[8] == 0x2 || frame_save[8] == 0x1)
                {
                    Console.WriteLine("modus protocal is close");
                    return true;

                }
            }
            else if (addr == Cparameter.GetAddress("AF-00") && frame_save[1] == 0x10)
            {
                Console.WriteLine("Min_SERVO_RESTART");
                return false;
            }
            else if (frame_save[1] == 0x6B)
            {
                Console.WriteLine("Oscilloscope_General_Inveter");
                return true;
            }
            else if (frame_save[1] == 0x41)
            {
                if (frame_save[2] == 0x76 && frame_save[3] == 0x03)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Queues task PARAM_WRITE_ALLPARAMSITEM. For every preset in a visible group it writes the
        /// preset and reads the address back, so dataprocessing refreshes its Value. For the
        /// inverters it also adds a 0x17 frame per address named in that item's macro list. Presets
        /// in hidden groups are skipped.
        /// </summary>
        public static void onWriteAllItems()
        {
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器")|| Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
      
                // For the inverters the preset list is rebuilt with the entries whose ItemName has
                // a macro list inserted first and the others after them. The two halves share no
                // key, so ToDictionary cannot meet a duplicate.
                importFunctionCodeItemTarge.Clear();
                importFunctionCodeItemSource = Cparameter.getPresetList();
                foreach (var pair in importFunctionCodeItemSource
                    .Where(pair => Cparameter.mainFunctionCodeItem.ContainsKey(pair.Value.ItemName.ToString())).ToList())
                {
                    importFunctionCodeItemTarge[pair.Key] = pair.Value;
                    importFunctionCodeItemSource.Remove(pair.Key);
                }
                importFunctionCodeItem = importFunctionCodeItemTarge.Concat(importFunctionCodeItemSource).ToDictionary(k => k.Key, v => v.Value);

                foreach (var pair in importFunctionCodeItem)
                {
                    Console.WriteLine($"Target: {pair.Key} - {pair.Value.ItemName.ToString()}");
                }

                // lMap below is read after this assignment.
                Cparameter.m_presetList = importFunctionCodeItem;

            }

            // The PARAM_WRITE_ALLPARAMSITEM task holds the whole list; its progress counts every
            // frame, including read-backs and macro reads.
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.PARAM_WRITE_ALLPARAMSITEM;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();

            Dictionary<ushort, Cparameter.ParameterItem> lMap = Cparameter.getPresetList();

            {
                byte[] frame = new byte[0];
                // The keys are copied to a list first, and the loop then walks that list; the loop
                // itself does not change lMap.
                foreach (UInt16 addr in lMap.Keys.ToList())
                {
                    GroupInfo curGroupitem = Cparameter.getGroupInfo(addr);

                    // getGroupInfo must return a group for every preset address. Presets in hidden
                    // groups are only logged.
                    if (curGroupitem.bVisable == false)
                    {
                        Console.WriteLine(@" add is not visable", addr);
                        continue;
                    }
                    Cparameter.ParameterItem pItem = lMap[addr];

                    Cparameter.U_ATTR CurAttribution = pItem.Attribution;
                    // sign chooses between the signed and unsigned preset fields, and dots equal
                    // to 5 selects a two-register write.
                    bool signFlag = Convert.ToBoolean(CurAttribution.s_attr.sign) ? true : false;
                    bool dotsFlag = CurAttribution.s_attr.dots == 5 ? true : false;
                    Cparameter.U_PRESET CurPreset = pItem.Preset;

                    byte[] seg = new byte[4];
                    if (signFlag)
                    {
                        seg = FormatConvert.Int32ToByte(pItem.Preset.i32_preset);
                    }
                    else
                    {
                        seg = FormatConvert.UInt32ToByte(pItem.Preset.u32_preset);
                    }

                    // Two-register write: quantity 2, byte count 4, and the data bytes taken from
                    // seg in the order 1, 0, 3, 2.
                    if (dotsFlag)
                    {
                        frame = CGlobal.GetFramePDU_writeRegs((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                               Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                                               Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)2, (char)4,
                                               Convert.ToChar(seg[1]),
                                               Convert.ToChar(seg[0]),
                                               Convert.ToChar(seg[3]),
                                               Convert.ToChar(seg[2]));


                    }
                    else
                    {
                        // Single-register write: quantity 1, byte count 2. A signed preset is cast
                        // to ushort, which keeps its bit pattern, so -5 is sent as 0xFFFB.
                        if (signFlag)
                        {

                            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                                Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)1, (char)0x02,
                                Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CurPreset.i16_preset[0])),
                                Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CurPreset.i16_preset[0])));
                        }
                        else
                        {
                            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                                Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)1, (char)0x02,
                                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(CurPreset.u16_preset[0])),
                                Convert.ToChar(CGlobal.ByteHelper.GetLowByte(CurPreset.u16_preset[0])));
                        }
                    }

                    lCmd.Add(frame);


                    // The read-back covers as many registers as the write, so its reply passes
                    // through dataprocessing and refreshes the item's Value.
                    if (dotsFlag)
                    {
                        frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)),
                                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(2)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(2)));
                    }
                    else
                    {
                        frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)),
                                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                    }

                    lCmd.Add(frame);


                    if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器")|| Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                    {

                        // F16.00 adds no macro reads here.
                        if (addr != Cparameter.GetAddress("F16.00"))
                        {
                            // The ItemName stored under addr in m_presetList is the key into
                            // mainFunctionCodeItem, whose value is a comma-separated list of
                            // parameter names. One 0x17 frame per non-empty name is added right
                            // after this address's write and read-back.
                            if (Cparameter.m_presetList.TryGetValue(addr, out Cparameter.ParameterItem item))
                            {
                                // Successfully found the value
                                Console.WriteLine($"The value for '{addr}' is {item.ItemName.ToString()}.");
                                if (Cparameter.mainFunctionCodeItem.ContainsKey(item.ItemName.ToString()))
                                {
                                    // The key is in the dictionary
                                    Console.WriteLine($"The key '{item.ItemName.ToString()}' exists in the dictionary.");
                                    string MacroValue;
                                    if (Cparameter.mainFunctionCodeItem.TryGetValue(item.ItemName.ToString(), out MacroValue))
                                    {
                                        // The key exists in the dictionary
                                        Console.WriteLine($"The value for '{item.ItemName.ToString()}' is {MacroValue.ToString()}.");
                                        foreach (string addstr in MacroValue.ToString().Split(','))
                                        {
                                            Console.WriteLine(addstr);
                                            if (addstr != "")
                                            {
                                                UInt16 add = Cparameter.GetAddress(addstr);
                                                frame = Cscheduler.GetFramePDUWrite_17((char)Convert.ToInt32(CGlobal.addressCode), (char)0x17, (char)0x74, (char)0x01, (char)0, (char)5, (char)0x74, (char)0, (char)0, (char)0x01, (char)2, Convert.ToChar(CGlobal.ByteHelper.GetHighByte(add)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(add)));
                                                lCmd.Add(frame);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }


                }
            }
            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();

            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Builds the same frames as one entry of onWriteAllItems, for a single address, queued as
        /// task PARAM_WRITE_SINGLEITEM. The address must be a key of groupParametersMap.
        /// </summary>
        public static void onWriteSingleItem(UInt16 addr)
        {

            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.PARAM_WRITE_SINGLEITEM;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();

            GroupInfo curGroupitem = Cparameter.getGroupInfo(addr);
            // The indexer requires addr to be a key of the map. Unlike onWriteAllItems, this
            // method does not check whether the group is visible.
            Cparameter.ParameterItem pItem = GroupInfo.groupParametersMap[addr];

            Cparameter.U_ATTR CurAttribution = pItem.Attribution;
            bool signFlag = Convert.ToBoolean(CurAttribution.s_attr.sign) ? true : false;
            bool dotsFlag = CurAttribution.s_attr.dots == 5 ? true : false;
            Cparameter.U_PRESET CurPreset = pItem.Preset;

            byte[] seg = new byte[4];
            if (signFlag)
            {
                seg = FormatConvert.Int32ToByte(pItem.Preset.i32_preset);
            }
            else
            {
                seg = FormatConvert.UInt32ToByte(pItem.Preset.u32_preset);
            }
            if (dotsFlag)
            {
                // The frames are built into the static field frame and added to the list straight
                // away.
                frame = CGlobal.GetFramePDU_writeRegs((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                       Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                                       Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)2, (char)4,
                                       Convert.ToChar(seg[1]),
                                       Convert.ToChar(seg[0]),
                                       Convert.ToChar(seg[3]),
                                       Convert.ToChar(seg[2]));


            }
            else
            {
                if (signFlag)
                {

                    frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                        Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                        Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)1, (char)0x02,
                        Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CurPreset.i16_preset[0])),
                        Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CurPreset.i16_preset[0])));
                }
                else
                {
                    frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                        Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                        Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)1, (char)0x02,
                        Convert.ToChar(CGlobal.ByteHelper.GetHighByte(CurPreset.u16_preset[0])),
                        Convert.ToChar(CGlobal.ByteHelper.GetLowByte(CurPreset.u16_preset[0])));
                }
            }

            lCmd.Add(frame);
            if (dotsFlag)
            {
                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                        Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)),
                        Convert.ToChar(CGlobal.ByteHelper.GetHighByte(2)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(2)));
            }
            else
            {
                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                        Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)),
                        Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            }

            lCmd.Add(frame);

            // As in onWriteAllItems, the inverters add one 0x17 frame per name in the item's macro
            // list, except for F16.00.
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {

                if (addr != Cparameter.GetAddress("F16.00"))
                {
                    if (Cparameter.m_presetList.TryGetValue(addr, out Cparameter.ParameterItem item))
                    {
                        // Successfully found the value
                        Console.WriteLine($"The value for '{addr}' is {item.ItemName.ToString()}.");
                        if (Cparameter.mainFunctionCodeItem.ContainsKey(item.ItemName.ToString()))
                        {
                            // The key is in the dictionary
                            Console.WriteLine($"The key '{item.ItemName.ToString()}' exists in the dictionary.");
                            string MacroValue;
                            if (Cparameter.mainFunctionCodeItem.TryGetValue(item.ItemName.ToString(), out MacroValue))
                            {
                                // The key exists in the dictionary
                                Console.WriteLine($"The value for '{item.ItemName.ToString()}' is {MacroValue.ToString()}.");
                                foreach (string addstr in MacroValue.ToString().Split(','))
                                {
                                    Console.WriteLine(addstr);
                                    if (addstr != "")
                                    {
                                        UInt16 add = Cparameter.GetAddress(addstr);
                                        frame = Cscheduler.GetFramePDUWrite_17((char)Convert.ToInt32(CGlobal.addressCode), (char)0x17, (char)0x74, (char)0x01, (char)0, (char)5, (char)0x74, (char)0, (char)0, (char)0x01, (char)2, Convert.ToChar(CGlobal.ByteHelper.GetHighByte(add)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(add)));
                                        lCmd.Add(frame);
                                    }
                                }
                            }
                        }
                    }
                }

            }

            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();

            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Queues task WRITEIOGROUP with a write and a read-back for each entry of map. The frames
        /// are built as in onWriteAllItems but without macro reads or a visibility check. A null
        /// map queues nothing.
        /// </summary>
        public static void task_writeIOGroup(Dictionary<ushort, Cparameter.ParameterItem> map)
        {
            if (map == null)
            {
                return;
            }

            List<byte[]> lCmd = new List<byte[]>();

            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.WRITEIOGROUP;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            // Entries are taken from map itself, so each Attribution and Preset must already hold
            // the value to send.
            foreach (var addr in map.Keys.ToList())
            {
                Cparameter.ParameterItem pItem = map[addr];

                Cparameter.U_ATTR CurAttribution = pItem.Attribution;
                bool signFlag = Convert.ToBoolean(CurAttribution.s_attr.sign) ? true : false;
                bool dotsFlag = CurAttribution.s_attr.dots == 5 ? true : false;
                Cparameter.U_PRESET CurPreset = pItem.Preset;

                byte[] seg = new byte[4];
                if (signFlag)
                {
                    seg = FormatConvert.Int32ToByte(pItem.Preset.i32_preset);
                }
                else
                {
                    seg = FormatConvert.UInt32ToByte(pItem.Preset.u32_preset);
                }

                if (dotsFlag)
                {
                    frame = CGlobal.GetFramePDU_writeRegs((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                           Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                                           Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)2, (char)4,
                                           Convert.ToChar(seg[1]),
                                           Convert.ToChar(seg[0]),
                                           Convert.ToChar(seg[3]),
                                           Convert.ToChar(seg[2]));


                }
                else
                {
                    if (signFlag)
                    {

                        frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                            Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)1, (char)0x02,
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CurPreset.i16_preset[0])),
                            Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CurPreset.i16_preset[0])));
                    }
                    else
                    {
                        frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)),
                            Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)), (char)0, (char)1, (char)0x02,
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(CurPreset.u16_preset[0])),
                            Convert.ToChar(CGlobal.ByteHelper.GetLowByte(CurPreset.u16_preset[0])));
                    }
                }

                lCmd.Add(frame);

                if (dotsFlag)
                {
                    frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)),
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(2)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(2)));
                }
                else
                {
                    frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(addr)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(addr)),
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                }

                lCmd.Add(frame);
            }

            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();

            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            // MaxValue pairs with InitValue, which StartScheldule sets from the remaining command
            // count while servo I/O tasks run.
            Form_IOSetting.MaxValue = lTask.m_progressBarMax;

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Queues a five-register read at ADDR_APP_VERSION under COMMTEST_READ_SYSVERSION.
        /// </summary>
        public static void onReadSysVersion()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.COMMTEST_READ_SYSVERSION;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), (ushort)CGLOBAL_Constants.ADDR_APP_VERSION, 5));
            lTask.m_cmdList = lCmd;

            // 15 equals what getExpectLength computes for a five-register 0x03 read (5 * 2 + 5),
            // which takes precedence for that code.
            lTask.expectLenth = 15;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        

        /// <summary>
        /// Toggles servo-on at 0x3F03: it writes 1 when CGlobal.getServoSon() is false and 0
        /// otherwise, then reads the register back. The flag changes only when dataprocessing
        /// handles the write reply, so a second call made before that sends the same value again.
        /// </summary>
        public static void task_setServoSon()
        {
            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.SET_SERVOON;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            if (CGlobal.getServoSon()==false)
            {    
                frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                                  Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F03)),
                                                  Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F03)),
                                                  (char)0, (char)1, (char)0x02,
                                                  Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)),
                                                  Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                lCmd.Add(frame);
                Thread.Sleep(50);
                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F03)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F03)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                lCmd.Add(frame);
            }
            else
            {
                frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                                  Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F03)),
                                                  Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F03)),
                                                  (char)0, (char)1, (char)0x02,
                                                  Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0)),
                                                  Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0)));
                lCmd.Add(frame);
                Thread.Sleep(50);
                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F03)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F03)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                lCmd.Add(frame);
            }

            lTask.m_cmdList = lCmd;


            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Writes 1 to 0x3F00 with no read-back. The write reply makes dataprocessing mark the link
        /// down and reset the password dialog flags.
        /// </summary>
        public static void task_setServoRestart()
        {
            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.Min_SERVO_RESTART;
            lTask.setPriroty(Constants.HIGH_LEVEL);
            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F00)),
                                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F00)),
                                              (char)0, (char)1, (char)0x02,
                                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)),
                                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            lCmd.Add(frame);
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }


        /// <summary>
        /// Writes 1 to 0x3F05 and then reads it. The read reply makes dataprocessing show the
        /// inertia message.
        /// </summary>
        public static void task_setIneriaCalc()
        {
            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.SET_INERIACALC;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F05)),
                    Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F05)),
                    (char)0, (char)1, (char)0x02,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)),
                    Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            lCmd.Add(frame);
            frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F05)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F05)),
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            lCmd.Add(frame);
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Writes 1 to 0x3F01 and then reads it. The read reply shows the alarm-cleared message.
        /// </summary>
        public static void task_clearServoAlarm()
        {
            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.CLEAR_SERVOALARM;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F01)),
                                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F01)),
                                              (char)0, (char)1, (char)0x02,
                                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)),
                                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            lCmd.Add(frame);
            frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F01)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F01)),
                                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            lCmd.Add(frame);
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Writes RestoreFactorySettingsHexValue to RestoreFactorySettingsHexAddress at the
        /// configured station, with no read-back.
        /// </summary>
        public static void task_setServoParInit()
        {
            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.SET_SERVO_PARINIT;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CGLOBAL_Constants.RestoreFactorySettingsHexAddress)),
                                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CGLOBAL_Constants.RestoreFactorySettingsHexAddress)),
                                              (char)0, (char)1, (char)0x02,
                                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(CGLOBAL_Constants.RestoreFactorySettingsHexValue)),
                                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(CGLOBAL_Constants.RestoreFactorySettingsHexValue)));

           lCmd.Add(frame);
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Same register as task_setServoParInit, written with RestoreFactorySettingsHexValue2. The
        /// frame always goes to station 1, whatever CGlobal.addressCode holds.
        /// </summary>
        public static void task_setServoParInit2()
        {
            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.SET_SERVO_PARINIT2;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            frame = CGlobal.GetFramePDU_writeReg((char)1, (char)0x10,
                                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CGLOBAL_Constants.RestoreFactorySettingsHexAddress)),
                                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CGLOBAL_Constants.RestoreFactorySettingsHexAddress)),
                                              (char)0, (char)1, (char)0x02,
                                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(CGLOBAL_Constants.RestoreFactorySettingsHexValue2)),
                                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(CGLOBAL_Constants.RestoreFactorySettingsHexValue2)));

            lCmd.Add(frame);
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Writes 1 to 0x3F10 and reads it back. The read reply shows the encoder message in
        /// dataprocessing.
        /// </summary>
        public static void tsbtnEncoderOperation1()
        {
            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.MAIN_ENCODER_OPERATION1;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F10)),

                    Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F10)),
                    (char)0, (char)1, (char)0x02,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)),
                    Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            lCmd.Add(frame);

            frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03, 
                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F10)),
                 Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F10)), 
                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            lCmd.Add(frame);

            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Same as tsbtnEncoderOperation1 but writes 2 to 0x3F10.
        /// </summary>
        public static void tsbtnEncoderOperation2()
        {
            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.MAIN_ENCODER_OPERATION2;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F10)),

                    Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F10)),
                    (char)0, (char)1, (char)0x02,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(2)),
                    Convert.ToChar(CGlobal.ByteHelper.GetLowByte(2)));
            lCmd.Add(frame);

            frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03, 
                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F10)),
                 Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F10)), 
                Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
            lCmd.Add(frame);

            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Status poll as task MAIN_READ_MONITORGROUP at LOW_LEVEL, reading the general monitoring
        /// group, the fault query group and 0x7200. Only one such task is queued at a time.
        /// </summary>
        public static void task_mainWindowReadStatusGroup()
        {
            if (tManager.isTaskExisted(Constants.MAIN_READ_MONITORGROUP))
            {
                Console.WriteLine("MAIN_READ_MONITORGROUP is already existed");
                return;
            }
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.MAIN_READ_MONITORGROUP;
            lTask.setPriroty(Constants.LOW_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            // Each group is read whole through Encapsulation, so its register count decides how
            // many frames the poll holds. Both group lookups must return a group.
            GroupInfo subGroup = Cparameter.getGroupInfo(Cparameter.GetAddress(CGLOBAL_Constants.GeneralMonitoringParameterGroupNumber));
            int subRegNums = subGroup.groupRegsCount;
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), subGroup.baseAddr, subRegNums));


             subGroup = Cparameter.getGroupInfo(Cparameter.GetAddress(CGLOBAL_Constants.FaultQueryParameterGroupNumber));
            subRegNums = subGroup.groupRegsCount;
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), subGroup.baseAddr, subRegNums));
            // The last frame reads 0x7200, whose reply updates faultCode and the run flags in
            // dataprocessing.
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7200, 1));
            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Queues an OSC task that rewrites the low byte of P7-12 from its last read value and
        /// writes the 32-bit trigger level, each followed by a read-back. P7-12 and
        /// ADDR_Trigger_Level must already be in groupParametersMap.
        /// </summary>
        public static void task_oscSamples_ConditionalTrig()
        {
            COscDataStructure lCOscDataStructure = new COscDataStructure();
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.OSC;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            UInt16 AdddressValue = Cparameter.GetAddress("P7-12");
            Cparameter.getGroupInfo(AdddressValue);
            UInt16 presetValue = GroupInfo.groupParametersMap[AdddressValue].Value.u16_value[0];
            UInt16 Cycles = (UInt16)COscDataStructure.m_cycles;

            UInt16 currentDecoderMethod = (UInt16)COscDataStructure.m_trigCondition;
            UInt16 currentTrigChannel = (UInt16)COscDataStructure.m_trigChannel;
            Cparameter.ParameterItem item = GroupInfo.groupParametersMap[CGLOBAL_Constants.ADDR_Trigger_Level];
            byte[] currentTrigThreshold = new byte[4];
            currentTrigThreshold = FormatConvert.UInt32ToByte(
              Form_Oscilloscope.TrigThrestholdValue);

            // Bits 0 to 7 are cleared and refilled: cycles from bit 4, trigger condition from bit
            // 2, channel from bit 0. Example: 0x1234 with cycles 2, condition 1 and channel 3
            // gives 0x1200 | 0x20 | 0x04 | 0x03 = 0x1227. A value wider than its slot spills into
            // the field above it.
            UInt16 mark = 0x00ff;
            presetValue &= (UInt16)(~mark);

            presetValue = (UInt16)((Cycles << 4) | presetValue);
            presetValue = (UInt16)((currentDecoderMethod << 2) | presetValue);
            presetValue = (UInt16)(currentTrigChannel | presetValue);

            Console.WriteLine("value is " + presetValue.ToString());
            Console.WriteLine("cycle is " + Cycles.ToString());

            byte[] frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(AdddressValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(AdddressValue)),
                              (char)0, (char)1, (char)0x02,
                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(presetValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(presetValue)));
            lCmd.Add(frame);

            frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(AdddressValue)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(AdddressValue)),
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));

            lCmd.Add(frame);


            { //设置trig和阈值

                // Two-register write of the threshold, using the bytes from FormatConvert in the
                // order 1, 0, 3, 2, followed by a two-register read-back.
                frame = CGlobal.GetFramePDU_writeRegs((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                       Convert.ToChar(CGlobal.ByteHelper.GetHighByte(CGLOBAL_Constants.ADDR_Trigger_Level)),
                       Convert.ToChar(CGlobal.ByteHelper.GetLowByte(CGLOBAL_Constants.ADDR_Trigger_Level)),
                       (char)0, (char)2, (char)4,
                       Convert.ToChar(currentTrigThreshold[1]),
                       Convert.ToChar(currentTrigThreshold[0]),
                       Convert.ToChar(currentTrigThreshold[3]),
                       Convert.ToChar(currentTrigThreshold[2])
                       );
                lCmd.Add(frame);


                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(CGLOBAL_Constants.ADDR_Trigger_Level)),
     Convert.ToChar(CGlobal.ByteHelper.GetLowByte(CGLOBAL_Constants.ADDR_Trigger_Level)),
    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(2)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(2)));
                lCmd.Add(frame);

            }
            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 7;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            // The pass runs under o, as a timer pass does, so it waits for any exchange that holds
            // the port lock.
            lock (o)
            {
                StartScheldule();
            }

        }

        /// <summary>
        /// Like task_oscSamples_ConditionalTrig, but it rewrites only bits 4 to 9 of P7-12 with the
        /// cycle count and sends no trigger level. Example: 0x0FFF with cycles 3 gives 0x0FFF &amp;
        /// ~0x03F0 = 0x0C0F, then 0x0C3F after | 0x30.
        /// </summary>
        public static void task_oscSamples_ForceTrig()
        {
            COscDataStructure lCOscDataStructure = new COscDataStructure();
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.OSC;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            UInt16 AdddressValue = Cparameter.GetAddress("P7-12");
            Cparameter.getGroupInfo(AdddressValue);
            UInt16 presetValue = GroupInfo.groupParametersMap[AdddressValue].Value.u16_value[0];
            UInt16 Cycles = (UInt16)COscDataStructure.m_cycles;

            UInt16 mark = 0x03F0;
            presetValue &= (UInt16)(~mark);

            presetValue = (UInt16)((Cycles << 4) | presetValue);

            Console.WriteLine("value is ", presetValue);
            Console.WriteLine("cycle is ", Cycles);

            byte[] frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(AdddressValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(AdddressValue)),
                              (char)0, (char)1, (char)0x02,
                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(presetValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(presetValue)));
            lCmd.Add(frame);

            frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(AdddressValue)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(AdddressValue)),
                    Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));

            lCmd.Add(frame);
            
            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 7;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            lock (o)
            {
                StartScheldule();
            }
        }

        /// <summary>
        /// Switches the scope link. Enabling queues a write of 1 to P7-16's address plus 0x8000,
        /// the one frame StartScheldule lets out while the protocol is not Modbus. Disabling writes
        /// nothing to the register: it sends the raw byte 0xF4 through onCloseModbus and then
        /// resumes normal polling.
        /// </summary>
        public static void task_oscModbusEnable(bool enable)
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.OSCMODBUSENABLE;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            UInt16 AdddressValue = Cparameter.GetAddress("P7-16");
            AdddressValue += 0x8000;
            byte[] frame;

            UInt16 presetValue = enable ? (UInt16)(0x0001) : (UInt16)(0x0000);

            if (presetValue == 0)//关闭
            {
                // onCloseModbus runs under o, so the byte cannot go out in the middle of a queued
                // exchange.
                lock (o)
                {

                    onCloseModbus();
                }
                Application.DoEvents();
                Thread.Sleep(30);

                // With no status poll queued, a new one is built, which starts its own pass;
                // otherwise a pass is started for the queue as it stands.
                if (!tManager.isTaskExisted(Constants.MAIN_READ_MONITORGROUP))
                {
                    task_mainWindowReadStatusGroup();
                }
                else//运行中
                {
                    StartScheldule();
                }
                return;
            }

            frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(AdddressValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(AdddressValue)),
                              (char)0, (char)1, (char)0x02,
                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(presetValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(presetValue)));

            lCmd.Add(frame);
            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 7;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Queues one-register reads of 0x7600 to 0x760A and of 0x760D, twelve frames in all, under
        /// the caller's taskId.
        /// </summary>
        public static void onReadOscGroup(UInt16 addr, int taskId)
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = taskId;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
         
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7600, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7601, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7602, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7603, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7604, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7605, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7606, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7607, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7608, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7609, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x760A, 1));
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x760D, 1));
            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Writes F10.57 with function 0x06: 0 when enable is true and 1 when it is false.
        /// </summary>
        public static void task_oscEnableCmd_General_Inveter(bool enable)
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.OSC_ENABLECMD_GENERAL_INVETER;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            UInt16 AdddressValue = Cparameter.GetAddress("F10.57");

          
            byte[] frame;

            UInt16 presetValue = enable ? (UInt16)(0x0000) : (UInt16)(0x0001);

            frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(AdddressValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(AdddressValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetHighByte(presetValue)),
                              Convert.ToChar(CGlobal.ByteHelper.GetLowByte(presetValue)));
            lCmd.Add(frame);

            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// When enable is true, queues the scope setup: 0x41 writes of mode, rate, channel count
        /// and depth to 0x7600 to 0x7603, 0x06 writes of six channel selections to 0x7604 to
        /// 0x7609, then frames that depend on the mode. When enable is false the task holds no
        /// frames. m_channelSelect needs at least six entries.
        /// </summary>
        public static void task_oscCHWriteCmd_General_Inveter(bool enable)
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.OSC_CHWRITECMD_GENERAL_INVETER;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;
            if (enable)
            {

                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x41,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7600)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7600)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)COscDataStructure.m_sampMode)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)COscDataStructure.m_sampMode)));
                lCmd.Add(frame);

                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x41,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7601)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7601)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)COscDataStructure.m_samplingRate)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)COscDataStructure.m_samplingRate)));
                lCmd.Add(frame);

                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x41,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7602)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7602)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)COscDataStructure.m_channelCounter)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)COscDataStructure.m_channelCounter)));
                lCmd.Add(frame);


                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x41,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7603)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7603)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)COscDataStructure.m_channelDepth)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)COscDataStructure.m_channelDepth)));
                lCmd.Add(frame);


                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7604)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7604)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(COscDataStructure.m_channelSelect[0])),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(COscDataStructure.m_channelSelect[0])));
                lCmd.Add(frame);


                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7605)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7605)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(COscDataStructure.m_channelSelect[1])),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(COscDataStructure.m_channelSelect[1])));
                lCmd.Add(frame);


                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7606)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7606)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(COscDataStructure.m_channelSelect[2])),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(COscDataStructure.m_channelSelect[2])));
                lCmd.Add(frame);


                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7607)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7607)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(COscDataStructure.m_channelSelect[3])),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(COscDataStructure.m_channelSelect[3])));
                lCmd.Add(frame);


                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7608)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7608)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(COscDataStructure.m_channelSelect[4])),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(COscDataStructure.m_channelSelect[4])));
                lCmd.Add(frame);

                frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x7609)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x7609)),
                                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(COscDataStructure.m_channelSelect[5])),
                                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(COscDataStructure.m_channelSelect[5])));
                lCmd.Add(frame);


                // COscDataStructure.m_sampMode == single 和 Auto
                if (COscDataStructure.m_sampMode == 2 || COscDataStructure.m_sampMode == 3)
                {
                    // Modes 2 and 3 also write the trigger source and level to 0x760A and 0x760B,
                    // each followed by a one-register read.
                    frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                           Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x760A)),
                           Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x760A)),
                           Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)COscDataStructure.m_trigSource)),
                           Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)COscDataStructure.m_trigSource)));
                    lCmd.Add(frame);

                    frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x760A)),
                             Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x760A)),
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                    lCmd.Add(frame);

                    frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                           Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x760B)),
                           Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x760B)),
                           Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)COscDataStructure.m_trigLevel)),
                           Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)COscDataStructure.m_trigLevel)));
                    lCmd.Add(frame);

                    frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x03,
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x760B)),
                             Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x760B)),
                            Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)), Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                    lCmd.Add(frame);

                }



                // Mode 1 writes 1 to 0x760C with function 0x41, and mode 4 writes the event
                // trigger to 0x760D.
                if (COscDataStructure.m_sampMode == 1)
                {
                    frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x41,
                                          Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x760C)),
                                          Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x760C)),
                                          Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)),
                                          Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                    lCmd.Add(frame);

                }

                if (COscDataStructure.m_sampMode == 4)
                {
                    frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x06,
                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x760D)),
                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x760D)),
                      Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)COscDataStructure.m_eventTrig)),
                      Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)COscDataStructure.m_eventTrig)));
                    lCmd.Add(frame);
                }
            }

            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Queues one 0x6B frame (address 0, value 0xAA55) and logs its time and bytes to
        /// OscLog.txt. While m_sampFlag is 1, StartScheldule passes this frame to
        /// OscSampleGeneralInveter instead of onStartPost.
        /// </summary>
        public static void task_oscRequestDataWriteCmd_General_Inveter()
        {
            DateTime nowtime = DateTime.Now;
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.OSC_REQUESTDATAWRITECMD_GENERAL_INVETER;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            byte[] frame;

            frame = CGlobal.GetFramePDU((char)Convert.ToInt32(CGlobal.addressCode), (char)0x6B,
                                  Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x0000)),
                                  Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x0000)),
                                  Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0xAA55)),
                                  Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0xAA55)));
            PrintData(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss \n"));
            PrintData(string.Join(" ",
                                  frame.Select(b => b.ToString("X2"))
                                  ) + "\n");


            lCmd.Add(frame);


            lTask.m_cmdList = lCmd;

            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Sends the request and collects the sample stream. Every 60 ms it appends whatever has
        /// arrived to ReceAllBuffer, until maximumBytes bytes are in or 200 polls have passed, so a
        /// silent device ends the capture after about 12 s. The bytes go to
        /// dataStructure.setOscData and the form's sampleDataOK, then the counters and the buffer
        /// are reset and the bytes are returned. A closed port returns null without touching the
        /// form.
        /// </summary>
        public static byte[] OscSampleGeneralInveter(byte[] frame)
        {
            if (!Form_GuidePage4.comm.IsOpen)
            {
                frame = null;
                return frame;
            }


            dataStructure.getOscData();

            // Stale bytes are discarded before the request goes out, so the buffer holds only this
            // stream.
            Form_GuidePage4.comm.DiscardInBuffer();
            Form_GuidePage4.comm.Write(frame, 0, frame.Count());

            try
            {
                // A maximumBytes of zero skips the loop, and an empty array is published and
                // returned.
                while (ReceAllBuffer.Count < maximumBytes)
                {
                    totalNumberOfReceivedPackets++;
                    Console.WriteLine("totalNumberOfReceivedPackets = " + totalNumberOfReceivedPackets.ToString());
                    CGlobal.commCounter++;
                    Thread.Sleep(60);


                    int count = Form_GuidePage4.comm.BytesToRead;


                    if (count > 0)
                    {
                        totalNumberOfReceivedPacketsNotZero++;
                        Console.WriteLine("totalNumberOfReceivedPacketsNotZero = " + totalNumberOfReceivedPacketsNotZero.ToString());
                        byte[] ReceBuffer = new byte[count];
                        Form_GuidePage4.comm.ReadTimeout = 4000;
                        Form_GuidePage4.comm.Read(ReceBuffer, 0, count);
                        string hexString1 = string.Join(" ",
                              ReceBuffer.Select(b => b.ToString("X2"))
                              );
                        PrintData(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff \n"));
                        PrintData(hexString1 + "\n");
                        foreach (byte item in ReceBuffer)
                        {
                            ReceAllBuffer.Add(item);

                            CGlobal.ReceBufferNumber = ReceAllBuffer.Count();
                        }
                    }
                    // The counter is incremented before this test, so the 201st poll is the last
                    // one.
                    if (totalNumberOfReceivedPackets > 200)
                    {
                        Console.WriteLine("Maximum retries reached. Giving up.");
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }


            dataStructure.setOscData(ReceAllBuffer);
            Console.WriteLine("readall");
            int size = ReceAllBuffer.Count;
            frame = ReceAllBuffer.ToArray();
            // sampleDataOK is called on this thread, which is the pass thread when StartScheldule
            // calls this method.
            Form_Oscilloscope_General_Inveter.form_Oscilloscope_General.sampleDataOK();
            totalNumberOfReceivedPacketsNotZero = 0;
            totalNumberOfReceivedPackets = 0;
            ReceAllBuffer.Clear();
            CGlobal.ReceBufferNumber = 0;



            return frame;


        }
        /// <summary>
        /// Completion poll as task READ_OSC_DataCollectionCompletionFlag at LOW_LEVEL; the reply
        /// sets collectionCompletionFlag from the low byte of 0x760E.
        /// </summary>
        public static void task_READ_OSC_DataCollectionCompletionFlag()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.READ_OSC_DataCollectionCompletionFlag;
            lTask.setPriroty(Constants.LOW_LEVEL);
            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x760E, 1));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Run-state poll of 0x7200 as task READ_General_Inveter_runState at LOW_LEVEL;
        /// dataprocessing updates the run flags from it.
        /// </summary>
        public static void task_READ_General_Inveter_runState()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.READ_General_Inveter_runState;
            lTask.setPriroty(Constants.LOW_LEVEL);
            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7200, 1));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Configures the other scope with single raw bytes through onOscPost, pausing 30 ms after
        /// each: a cycle code (0xFD, 0xFE or 0xFF for cycles 1 to 3; nothing for other values), one
        /// byte per channel, a channel-count code, and finally the trigger through trigSampls.
        /// Nothing here goes through the task queue.
        /// </summary>
        public static void task_oscWriteCmd()
        {
            byte[] cmd = new byte[1];

            if (COscDataStructure.m_cycles == 1)
            {
                cmd[0] = 0xFD;
                onOscPost(cmd);
            }
            else if (COscDataStructure.m_cycles == 2)
            {
                cmd[0] = 0xFE;
                onOscPost(cmd);
            }
            else if (COscDataStructure.m_cycles == 3)
            {
                cmd[0] = 0xFF;
                onOscPost(cmd);
            }
            Application.DoEvents();
            Thread.Sleep(30);

            int channels = COscDataStructure.m_channels;
            int i = 0;
            for (int ch = 0; ch < channels; ch++)
            {
                // Each channel byte is its selection plus 60 times its position; for example,
                // selections 5 and 7 on two channels give 5 and 67. The byte cast keeps the low
                // eight bits.
                int tmp = COscDataStructure.m_channelSelections[ch] + (i * 60);
                i++;
                cmd[0] = (byte)tmp;
                onOscPost(cmd);
                Application.DoEvents();
                Thread.Sleep(30);
            }


            // Codes exist for 1, 2 and 4 channels.
            if (channels == 1)
            {
                cmd[0] = 0xF0;
            }
            else if (channels == 2)
            {
                cmd[0] = 0xF1;
            }
            else if (channels == 4)
            {
                cmd[0] = 0xF2;
            }

            onOscPost(cmd);
            Application.DoEvents();
            Thread.Sleep(30);

            trigSampls();
        }

        /// <summary>
        /// Sends 0xFA when trigMethodOpt is 0 and 0xFC otherwise. onOscPost answers both codes by
        /// calling OscSample, so this call blocks until the capture ends.
        /// </summary>
        public static void trigSampls()
        {
            byte[] cmd = new byte[1];

            if (Form_Oscilloscope.trigMethodOpt == 0)
            {
                cmd[0] = 0xFA;
            }
            else
            {
                cmd[0] = 0xFC;
            }
            onOscPost(cmd);

        }
        /// <summary>
        /// Waits an estimated capture time, then polls every 120 ms and appends what has arrived to
        /// ReceBuffer, until 12800 bytes are in or 100 polls have run. When data arrives it goes to
        /// dataStructure.setOscData and the form's sampleDataOK, and ReceBuffer is cleared. A
        /// closed port returns at once.
        /// </summary>
        public static void OscSample()
        {

            if (!Form_GuidePage4.comm.IsOpen)
            {
                return;
            }

            int minSleepTimeMilliS;



            dataStructure.getOscData();

            int reSampleTimes = 3;
            int reSleepMilliS = 100;
            while (true)
            {
                // With cycles below 4 the wait is slots per channel times m_minResolution;
                // otherwise it is slots per channel times (cycles - 3). Example: 1000 slots, 4
                // channels and cycles 5 give 250 * 2 = 500 ms. m_channels must not be zero.
                if (COscDataStructure.m_cycles < 4)
                {
                    minSleepTimeMilliS = (int)(Form_Oscilloscope.SampleSlots / (COscDataStructure.m_channels) * Form_Oscilloscope.m_minResolution);
                }
                else
                {
                    minSleepTimeMilliS = (Form_Oscilloscope.SampleSlots / (COscDataStructure.m_channels)) * (COscDataStructure.m_cycles - 3);
                }

                Application.DoEvents();
                Thread.Sleep(minSleepTimeMilliS);


                // reSleepMilliS counts polls, not milliseconds, and is set only once per call, so
                // polls spent in one round are not available to a later round.
                while (ReceBuffer.Count < 12800 && reSleepMilliS != 0)
                {
                    reSleepMilliS--;

                    Console.WriteLine("777777777777777777===" + reSleepMilliS.ToString());
                    CGlobal.commCounter++;
                    Thread.Sleep(120);


                    int count = Form_GuidePage4.comm.BytesToRead;


                    if (count > 0)
                    {
                        byte[] readBuffer = new byte[count];
                        Form_GuidePage4.comm.ReadTimeout = 10000;
                        Form_GuidePage4.comm.Read(readBuffer, 0, count);
                        string hexString1 = string.Join(" ",
                              readBuffer.Select(b => b.ToString("X2"))
                              );
                        PrintData(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff \n"));
                        PrintData(hexString1 + "\n");
                        foreach (byte item in readBuffer)
                        {
                            ReceBuffer.Add(item);

                            CGlobal.servoReceBufferNumber = ReceBuffer.Count();
                        }
                    }
                }




                if (ReceBuffer.Count() == 0)
                {
                    // With reSampleTimes starting at 3, the first empty round takes this branch:
                    // the empty buffer is published, the form is notified and the method returns.
                    if (--reSampleTimes > 0)
                    {
                        dataStructure.setOscData(ReceBuffer);
                        Form_Oscilloscope.form_Oscilloscope.sampleDataOK();
                        return;
                    }

                    onCloseModbus();
                    Application.DoEvents();
                    Thread.Sleep(50);

                    frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                                 Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x8750)),
                                                 Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x8750)),
                                                 (char)0, (char)1, (char)0x02,
                                                 Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)),
                                                 Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                    Form_GuidePage4.comm.Write(frame, 0, frame.Count());
                    Application.DoEvents();
                    Thread.Sleep(20);
                    frame = null;
                    frame[0] = 0xFA;
                    Form_GuidePage4.comm.Write(frame, 0, frame.Count());
                }
                else
                {
                    break;
                }
            }

            // Only a capture that received data gets here. The shared packet counters are reset,
            // as OscSampleGeneralInveter also does.
            totalNumberOfReceivedPacketsNotZero = 0;
            totalNumberOfReceivedPackets = 0;

            dataStructure.setOscData(ReceBuffer);
            Console.WriteLine("readall");
            int size = ReceBuffer.Count;
            frame = ReceBuffer.ToArray();
            Form_Oscilloscope.form_Oscilloscope.sampleDataOK();
            ReceBuffer.Clear();
            CGlobal.servoReceBufferNumber = 0;

        }

        /// <summary>
        /// Writes raw command bytes straight to the port, outside the task queue and without taking
        /// o, then pumps messages, waits 20 ms and logs the first byte. For 0xFA and 0xFC it then
        /// runs OscSample on the same thread. A closed port sends nothing.
        /// </summary>
        public static void onOscPost(byte[] cmd)
        {

            if (!Form_GuidePage4.comm.IsOpen)
            {
                return;
            }
            Form_GuidePage4.comm.Write(cmd, 0, cmd.Count());
            Application.DoEvents();
            Thread.Sleep(20);
            PrintData(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss \n"));
            PrintData( "Sends instructions = " + cmd[0].ToString("X2").ToUpper());
            if (cmd[0] == 0xFA)
            {
                OscSample();
            }
            else if (cmd[0] == 0xFB)
            {

            }
            else if (cmd[0] == 0xFC)
            {
                OscSample();
            }
        }

        /// <summary>
        /// Appends one line to fileName, creating the file if needed. Any failure is printed and
        /// not thrown, so a logging failure does not stop a capture.
        /// </summary>
        private static void WriteText(string fileName, String text)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName, true))
                {
                    writer.WriteLine(text);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
        /// <summary>
        /// Logs to the console and to OscLog.txt in the project folder chosen in Form_GuidePage3.
        /// </summary>
        private static void PrintData(string str)
        {
            Console.WriteLine(str);
            WriteText(Form_GuidePage3.projectsPath + "\\" + Form_GuidePage3.projectsName +"\\OscLog.txt", str );
        }

        /// <summary>
        /// Writes the single raw byte 0xF4 when the port is open. It does not change the protocol
        /// setting in CGlobal.
        /// </summary>
        public static void onCloseModbus()
        {
            if (!Form_GuidePage4.comm.IsOpen)
            {
                return;
            }

            byte[] cmd = new byte[1];
            cmd[0] = 0xF4;
            Form_GuidePage4.comm.Write(cmd, 0, cmd.Count());
  
        }

        /// <summary>
        /// Starts another capture with the current trigger method; it blocks as trigSampls does.
        /// </summary>
        public static void task_oscLoopTrig()
        {
            trigSampls();
        }

        /// <summary>
        /// Queues one write of FactoryPasswordHexValue to FactoryPasswordHexAddress as task
        /// FACTORY_PASSWORD, with no read-back.
        /// </summary>
        public static void task_FactoryParameterSetting()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.FACTORY_PASSWORD;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            UInt16 AdddressValue = Cparameter.GetAddress(CGLOBAL_Constants.FactoryPasswordGroupNumber);
            {
                byte[] frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CGLOBAL_Constants.FactoryPasswordHexAddress)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CGLOBAL_Constants.FactoryPasswordHexAddress)),
                                   (char)0, (char)1, (char)0x02,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CGLOBAL_Constants.FactoryPasswordHexValue)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CGLOBAL_Constants.FactoryPasswordHexValue)));
                lCmd.Add(frame);
            }
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 7;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Same register as task_FactoryParameterSetting, written with F9PasswordHexValue under
        /// task F9_PASSWORD.
        /// </summary>
        public static void task_F9ParameterSetting()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.F9_PASSWORD;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            UInt16 AdddressValue = Cparameter.GetAddress(CGLOBAL_Constants.FactoryPasswordGroupNumber);
            {
                byte[] frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CGLOBAL_Constants.FactoryPasswordHexAddress)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CGLOBAL_Constants.FactoryPasswordHexAddress)),
                                   (char)0, (char)1, (char)0x02,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte((ushort)CGLOBAL_Constants.F9PasswordHexValue)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte((ushort)CGLOBAL_Constants.F9PasswordHexValue)));
                lCmd.Add(frame);
            }
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 7;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Writes 1 to 0x3F0A. The write reply makes dataprocessing show group 0x0D00.
        /// </summary>
        public static void task_MotorParameterSelflearning()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.MOTOR_SELFLEARNING_ENABLE;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            UInt16 AdddressValue = Cparameter.GetAddress("AF-10");
            {
                byte[] frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F0A)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F0A)),
                                   (char)0, (char)1, (char)0x02,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte(1)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte(1)));
                lCmd.Add(frame);
            }
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 7;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Writes 0 to 0x3F0A under the same task id as the enabling call. The write reply hides
        /// group 0x0D00.
        /// </summary>
        public static void task_MotorParameterSelflearningDisable()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = (int)Define.MOTOR_SELFLEARNING_ENABLE;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            UInt16 AdddressValue = Cparameter.GetAddress("AF-10");
            {
                byte[] frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x3F0A)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x3F0A)),
                                   (char)0, (char)1, (char)0x02,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0)));
                lCmd.Add(frame);
                lTask.m_cmdList = lCmd;
            }
            lTask.expectLenth = 7;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }

        /// <summary>
        /// Reads groupRegsCount registers of the group found for addr, starting at addr itself,
        /// under the caller's taskId, and sets Form_IOSetting.MaxValue to the frame count.
        /// </summary>
        public static void onReadSingleGroup(UInt16 addr, int taskId)
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = taskId;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            int subRegNums = Cparameter.getGroupInfo(addr).groupRegsCount;
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), addr, subRegNums));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            Form_IOSetting.MaxValue = lTask.m_progressBarMax;
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// For the servo, writes 0 to 0x8750 directly on the port when it is open, outside the
        /// queue and without taking o, then pumps messages and waits one second. In every case the
        /// protocol is then set to Modbus, which lifts StartScheldule's frame gate.
        /// </summary>
        public static void onCheck2ModbusProtocal()
        {
            
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                byte[] frame = CGlobal.GetFramePDU_writeReg((char)Convert.ToInt32(CGlobal.addressCode), (char)0x10,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0x8750)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0x8750)),
                                   (char)0, (char)1, (char)0x02,
                                   Convert.ToChar(CGlobal.ByteHelper.GetHighByte(0)),
                                   Convert.ToChar(CGlobal.ByteHelper.GetLowByte(0)));
                if (Form_GuidePage4.comm.IsOpen)
                {
                    Form_GuidePage4.comm.Write(frame, 0, frame.Length);

                }
                Application.DoEvents();
                Thread.Sleep(1000);
            }
            CGlobal.setProtocal_comm(CGlobal.PROTOCOL.MODBUS);
        }

        /// <summary>
        /// Sends the frame at once through onStartPost with 8 as the expected length and discards
        /// the reply. The queue is bypassed, but o is taken.
        /// </summary>
        public static void onSetUserBaudRate(byte[] frame)
        {
            onStartPost(frame, 8);
        }

        /// <summary>
        /// Queues one function-0x41 frame to 0x7000 whose count field carries command value 1.
        /// Reverse, the JOG, stop and reset methods below send 2, 3, 11, 4, 5, 6, 7 and 8 the same
        /// way. A value above ENCAPSULATION_MAX would be split by Encapsulation into several
        /// frames.
        /// </summary>
        public static void General_Inveter_Forward()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_Forward;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 1));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Command value 2; its echo sets ReverseFlag and saves it.
        /// </summary>
        public static void General_Inveter_Reverse()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_Reverse;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 2));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        //JOG状态
        public static void General_Inveter_ForwardJOG_MouseDown()
        {

            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_ForwardJOG_MouseDown;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 3));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        public static void General_Inveter_JOG_MouseUp()
        {

            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_JOG_MouseUp;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 11));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Command value 4 for reverse JOG; its echo sets JOGReverseFlag.
        /// </summary>
        public static void General_Inveter_ReverseJOG_MouseDown()
        {
            //数据写入
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_ReverseJOG_MouseDown;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 4));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();

        }
        /// <summary>
        /// Command value 5. Echoes of 5, 6 and 7 clear all four direction flags and reset the run
        /// button.
        /// </summary>
        public static void General_Inveter_SlowStop()
        {
            //数据写入
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_SlowStop;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 5));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();

        }
        /// <summary>
        /// Command value 6, handled on its echo the same way as 5.
        /// </summary>
        public static void General_Inveter_FastStop()
        {
            //数据写入
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_FastStop;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 6));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();

        }
        /// <summary>
        /// Command value 7, handled on its echo the same way as 5.
        /// </summary>
        public static void General_Inveter_FreeStop()
        {
            //数据写入
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_FreeStop;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 7));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();

        }
        /// <summary>
        /// Command value 8. dataprocessing has no branch for its echo, so the only report is the
        /// task feedback.
        /// </summary>
        public static void General_Inveter_FaultReset()
        {
            //数据写入
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_FaultReset;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(0x41), 0x7000, 8));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();

        }
        /// <summary>
        /// Reads register 0x0002; the low byte of the reply drives UpdateControlPanelEvent.
        /// </summary>
        public static void onReadCommandSourceSelection()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.General_Inveter_CommandSourceSelection;
            lTask.setPriroty(Constants.HIGH_LEVEL);

            List<byte[]> lCmd = new List<byte[]>();

            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x0002, 1));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 15;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();

            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
        /// <summary>
        /// Reads 0x7201; the high byte of the reply drives UnlockEvent.
        /// </summary>
        public static void task_READ_General_Inveter_FactoryPassWordState()
        {
            Task lTask = tManager.newTask();
            lTask.m_taskId = Constants.READ_General_Inveter_FactoryPassWordState;
            lTask.setPriroty(Constants.HIGH_LEVEL);
            List<byte[]> lCmd = new List<byte[]>();
            lCmd.AddRange(Encapsulation(Convert.ToChar(3), 0x7201, 1));
            lTask.m_cmdList = lCmd;
            lTask.expectLenth = 0;
            lTask.m_count += lCmd.Count();
            lTask.m_progressBarMin = 0;
            lTask.m_progressBarMax += lCmd.Count();
            tManager.SetLPrirotytask(lTask);
            SetRunEnable(true);
            StartScheldule();
        }
    }
}
