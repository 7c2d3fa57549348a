/*
 * Builds Modbus RTU request frames with a CRC-16 appended low byte first, checks response frames,
 * and holds process-wide state shared by the forms: connection flags, servo-on state, the active
 * protocol, an observer subject and many UI flags. The three frame builders lay out the bytes in
 * order. When GetSavedParam returns true, they set the top bit of the address high byte before
 * computing the CRC, so the CRC always covers the altered address. crcCheck is the receive side:
 * it validates the CRC and, for a 5-byte exception reply, maps its code byte to the Exception
 * enum. All members are static except the constructor and getProtocal_comm.
 */
using Modbus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using static WELRONOR.Cobserver;

namespace WELRONOR
{
    class CGlobal
    {
        /*******************************************************/
        /***          保存着一个数据帧的循环冗余校验码       ***/
        /***                进行一个数据帧大小的校验         ***/
        /***                并返回CRC的校验结果              ***/
        /***                返回值从0x00~0x08，如下:         ***/
        /***                ERR_NONE           无错误        ***/
        /***                ERR_AVLIDCMD       非法命令      ***/
        /***                ERR_ADDR           地址错误      ***/
        /***                ERR_SEND_CRC       发送CRC      ***/
        /***                ERR_RANGE          数据过限      ***/
        /***                ERR_PERMISSION     禁止写        ***/
        /***                ERR_RECIVE_CRC     接受CRC       ***/
        /***                ERR_NOTEXPECTED    未完成一个程序***/
        /***                ERR_UNKNOW         未知错误       ***/
        /*******************************************************/
        // 根据功能码、地址形成消息帧PDU


        //发送数据
        private static PROTOCOL protocal_comm;

        #region MODEL对应modbus地址

        public const ushort ADDR_MODBUS_RELATIVE = 0x0710;
        #endregion

        #region modbus协议PDU组帧
        /// <summary>
        /// Builds an 8-byte frame: station, function, address high and low, data high and low, then
        /// CRC low and high. Example: (1, 0x06, 0x07, 0x01, 0x00, 0x05) gives 01 06 07 01 00 05
        /// followed by the CRC of those six bytes. Each char is cast to byte, so only its low 8
        /// bits are sent.
        /// </summary>
        public static byte[] GetFramePDU(char busId, char funcode, char addrH, char addrL, char dataH, char dataL)
        {
            List<byte> lstBytePdu = new List<byte>();
            // Only the write functions 0x06 and 0x10 get the high-bit marker; a read such as 0x03
            // keeps its address unchanged.
            if (funcode == 0x10 || funcode == 0x06)
            {
                if (GetSavedParam())
                {
                    // With the flag set, address 0x0701 goes out as 0x8701.
                    addrH |= (char)0x80;
                }
            }


            lstBytePdu.Add((byte)busId);    //站地址
            lstBytePdu.Add((byte)funcode);  //功能码
            lstBytePdu.Add((byte)addrH);    //寄存器地址高字节
            lstBytePdu.Add((byte)addrL);    //寄存器地址低字节
            lstBytePdu.Add((byte)dataH);    //数据高字节
            lstBytePdu.Add((byte)dataL);    //数据低字节
            //获取CRC码，并放入消息帧中
            UInt16 crc = Convert.ToUInt16(CRC.ToModbusCRC16(lstBytePdu.ToArray()));
            lstBytePdu.Add((byte)(crc & 0xff)); //CRC低字节
            lstBytePdu.Add((byte)(crc >> 8));   //CRC高字节
            return lstBytePdu.ToArray();
        }
        #endregion
        /// <summary>Modbus function 0x08 (diagnostics): the drive echoes the frame, the link handshake.</summary>
        public const byte SERVO_DEBUG_FUNC_CODE_0x08 = 0x08;
        public static int ReceBufferNumber = 0;
        public static int servoReceBufferNumber = 0;

        #region modbus协议PDU发送16寄存器组帧
        /// <summary>
        /// Builds a 13-byte write-multiple frame that carries exactly two registers: seven header
        /// bytes, four data bytes and the CRC. Unlike GetFramePDU, it sets the address high bit
        /// whenever the saved flag is on, whatever funcode is passed. For a well-formed frame the
        /// caller passes a register count of 2 in regsH:regsL and a byte count of 4 in regs, since
        /// the data part is fixed at four bytes.
        /// </summary>
        public static byte[] GetFramePDU_writeRegs(char busId, char funcode, char addrH, char addrL, char regsH, char regsL, char regs, char data1H, char data1L, char data2H, char data2L)
        {
            List<byte> lstBytePdu = new List<byte>();

                if (GetSavedParam())
                {
                    addrH |= (char)0x80;
                }


            lstBytePdu.Add((byte)busId);    //站地址
            lstBytePdu.Add((byte)funcode);  //功能码
            lstBytePdu.Add((byte)addrH);    //寄存器地址高字节
            lstBytePdu.Add((byte)addrL);    //寄存器地址低字节
            lstBytePdu.Add((byte)regsH);    //寄存器个数高字节
            lstBytePdu.Add((byte)regsL);    //寄存器个数低字节
            lstBytePdu.Add((byte)regs);     //寄存器个数

            lstBytePdu.Add((byte)data1H);    //寄存器1数据高字节
            lstBytePdu.Add((byte)data1L);   //寄存器1数据低字节
            lstBytePdu.Add((byte)data2H);   //寄存器2数据高字节
            lstBytePdu.Add((byte)data2L);   //寄存器2数据低字节

            //获取CRC码，并放入消息帧中
            UInt16 crc = Convert.ToUInt16(CRC.ToModbusCRC16(lstBytePdu.ToArray()));
            lstBytePdu.Add((byte)(crc & 0xff));
            lstBytePdu.Add((byte)(crc >> 8));
            return lstBytePdu.ToArray();
        }
        #endregion

        #region modbus协议PDU发送单次寄存器组帧
        /// <summary>
        /// Same layout with a single data register, giving an 11-byte frame; the matching counts
        /// are 1 register and 2 data bytes.
        /// </summary>
        public static byte[] GetFramePDU_writeReg(char busId, char funcode, char addrH, char addrL, char regsH, char regsL, char regs, char dataH, char dataL)
        {
            List<byte> lstBytePdu = new List<byte>();
            if (GetSavedParam())
            {
                addrH |= (char)0x80;
            }
            lstBytePdu.Add((byte)busId);    //站地址
            lstBytePdu.Add((byte)funcode);  //功能码
            lstBytePdu.Add((byte)addrH);    //寄存器地址高字节
            lstBytePdu.Add((byte)addrL);    //寄存器地址低字节
            lstBytePdu.Add((byte)regsH);    //寄存器个数高字节
            lstBytePdu.Add((byte)regsL);    //寄存器个数低字节
            lstBytePdu.Add((byte)regs);     //寄存器个数



            lstBytePdu.Add((byte)dataH);   //寄存器1数据高字节
            lstBytePdu.Add((byte)dataL);   //寄存器1数据低字节

            //获取CRC码，并放入消息帧中
            UInt16 crc = Convert.ToUInt16(CRC.ToModbusCRC16(lstBytePdu.ToArray()));
            lstBytePdu.Add((byte)(crc & 0xff));
            lstBytePdu.Add((byte)(crc >> 8));
            return lstBytePdu.ToArray();
        }
        #endregion

        #region modbus协议PDU发送16寄存器恢复出厂组帧
        public static class ByteHelper
        {
            /// <summary>
            /// Splits a 16-bit value for frame building: 0x0701 gives high 0x07 and low 0x01.
            /// </summary>
            public static byte GetHighByte(UInt16 number)
            {
                return (byte)((number >> 8) & 0xFF);
            }

            public static byte GetLowByte(UInt16 number)
            {
                return (byte)(number & 0xFF);
            }
        }
        #endregion


        /*******************************************************/
        /***          获取当前是否进行保存到EEPROM的标志        ***/
        /***                无输入                            ***/
        /***                                                  ***/
        /*******************************************************/
        private static bool m_savedParam = false;
        /// <summary>
        /// Read by the frame builders: while it returns true, write frames from GetFramePDU and
        /// every frame from the two register builders carry the 0x80 marker in their address high
        /// byte.
        /// </summary>
        public static bool GetSavedParam()
        {
            return m_savedParam;
        }

        public CGlobal()
        {
        }


        public static PROTOCOL GetProtocalComm()
        {
            return protocal_comm;
        }


        public enum PROTOCOL
        {
            MODBUS = 0,
            OSC = 1,
            FFT = 2,
            ECAM = 3
        };



        /// <summary>
        /// Inside CGlobal this enum's name hides System.Exception, so an unqualified Exception here
        /// means these result codes; NULL is an alias of ERR_NONE, and no member has the value
        /// 0x04.
        /// </summary>
        public enum Exception
        {
            ERR_NONE = 0x00,
            NULL = ERR_NONE,
            ERR_AVLIDCMD = 0x01,
            ERR_ADDR = 0x02,
            ERR_SEND_CRC = 0x03,
            ERR_RANGE = 0x05,
            ERR_PERMISSION = 0x06,
            ERR_RECIVE_CRC = 0x07,
            ERR_NOTEXPECTED = 0x08,
            ERR_UNKNOW = 0x09,
        };




        //响应报文
        /// <summary>
        /// 返回值从0x00~0x08，发送数据从上位机发送。
        /// </summary>
        /// <param name="frame">仪器返回数据</param>
        /// <param name="sendframe">上位机发送数据</param>
        /// <returns></returns>
        public static Exception crcCheck(byte[] frame,byte[] sendframe)
        {
            // Null input and anything under 5 bytes, the length of the shortest exception reply,
            // are reported as a receive CRC error.
            if (frame == null)
            {
                return Exception.ERR_RECIVE_CRC;
            }
            if (frame.Count() < 5)
            {
                return Exception.ERR_RECIVE_CRC;
            }

            // The last two bytes hold the received CRC with the high byte last, matching the
            // low-first order used when sending.
            byte Hbyte = frame.ToList()[frame.Length - 1];              //获取接收数据中的CRC的高字节
            byte Lbyte = frame.ToList()[frame.Length - 2];              //获取接收数据中的CRC的低字节

            // The CRC is recomputed over everything except those two bytes and then compared byte
            // by byte.
            UInt16 crcCode = Convert.ToUInt16(CRC.ToModbusCRC16(frame.Skip(0).Take(frame.Length - 2).ToArray()));//计算接收数据中CRC校验码

            if (Convert.ToInt16(Lbyte) == (crcCode & 0xFF) && Convert.ToInt16(Hbyte) == ((crcCode >> 8) & 0xFF))
            {
                // A valid 5-byte frame is a Modbus exception reply whose third byte is the
                // exception code; any longer valid frame counts as success.
                if (frame.Count() == 5)
                {
                    // Codes other than 1, 2, 3, 5 and 6, such as 4, leave the switch and reach the
                    // final return as ERR_RECIVE_CRC.
                    switch ((Char)frame[2])
                    {
                        case (Char)0x01:
                            return Exception.ERR_AVLIDCMD;
                        case (Char)0x02:
                            return Exception.ERR_ADDR;
                        case (Char)0x03:
                            return Exception.ERR_SEND_CRC;
                        case (Char)0x05:
                            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
                            {
                                // For inverters, the register address taken from the sent frame
                                // must be a key of groupParametersMap, since the Dictionary
                                // indexer throws otherwise; that item's name is then searched for
                                // in each value of mainFunctionCodeItem.
                                var value = GroupInfo.groupParametersMap[Cscheduler.GetAddress(sendframe)].ItemName;
                                foreach (var item in Cparameter.mainFunctionCodeItem.Where(pair => pair.Value.Contains(value)).Select(pair => pair.Key))
                                {
                                    // One modal box is shown for each related function code key,
                                    // and each blocks the calling thread until it is closed,
                                    // before ERR_RANGE is returned.
                                    MessageBox.Show(value + MultiLanguage.GetText("INF_ThePresetValueInputIsOutOfRange", "预设值输入超出范围") + Environment.NewLine + MultiLanguage.GetText("INF_RelatedFunctionCodePrompt", "相关联功能码为") + item, MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            return Exception.ERR_RANGE;
                        case (Char)0x06:
                            return Exception.ERR_PERMISSION;
                    }
                }
                else
                {
                    return Exception.ERR_NONE;
                }
            }
            return Exception.ERR_RECIVE_CRC;
        }

        /*******************************************************/
        /***        设置电机使能状态                  ***/
        /***                ***/
        /*******************************************************/
        private static bool m_servoSon = false;
        public static bool m_commFlag = false;
        public static bool m_lastCommFlag = false;
        public static int commCounter = 0;
        /// <summary>
        /// A single shared subject instance; getCom_subject returns this same object, so callers
        /// using the field or the getter reach the same subject.
        /// </summary>
        public static Cobserver.CSubject com_subject = new Cobserver.CSubject();
        public static void setServoSon(bool servoSon)
        {
            m_servoSon = servoSon;
        }

        /*******************************************************/
        /***        读取电机使能状态                 ***/
        /***                ***/
        /*******************************************************/
        public static bool getServoSon()
        {
            return m_servoSon;
        }

        /*******************************************************/
        /***        读取通信连接状态                 ***/
        /***                ***/
        /*******************************************************/
        public static bool getCommFlag()
        {
            return m_commFlag;
        }
        /*******************************************************/
        /***        设置通信连接状态                 ***/
        /***                ***/
        /*******************************************************/
        public static void setCommFlag(bool commFlag)
        {
            if (commFlag != m_commFlag)
            {
                m_commFlag = commFlag;
            }
        }

        /*******************************************************/
        /***        读取上次通信连接状态                 ***/
        /***                ***/
        /*******************************************************/
        public static bool getLastCommFlag()
        {
            return m_lastCommFlag;
        }
        /*******************************************************/
        /***        设置上次通信连接状态                 ***/
        /***                ***/
        /*******************************************************/
        public static void setLastCommFlag(bool commFlag)
        {
            if (commFlag != m_lastCommFlag)
            {
                m_lastCommFlag = commFlag;
            }
        }

        public static Cobserver.CSubject getCom_subject()
        {
            return com_subject;
        }


        public static Int16 byteArrayToShort(byte[] ba)
        {
            // Big-endian: ba[0] is the high byte, so {0x12, 0x34} gives 0x1234 and {0xFF, 0xFE}
            // gives -2. Needs at least two bytes.
            return (Int16)(((ba[0] << 8) & 0x0000FF00) | (ba[1] & 0x000000FF));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ba">b3 b2 b1 b0  b3为高位 b0为低位</param>
        /// <returns></returns>
        public static Int32 byteArrayToInt(byte[] ba)
        {
            // Reads two 16-bit words, low word first, each word high byte first: {0x12, 0x34,
            // 0x56, 0x78} gives 0x56781234. Needs at least four bytes; a top byte of 0x80 or more
            // gives a negative result after the cast.
            return (Int32)(((ba[0] << 8) & 0x0000FF00) | (ba[1] & 0x000000FF) | ((ba[2] << 24) & 0xFF000000) | ((ba[3] << 16) & 0x00FF0000));
        }


        /// <summary>
        /// Instance counterpart of GetProtocalComm; both read the same static field.
        /// </summary>
        public PROTOCOL getProtocal_comm()
        {
            return protocal_comm;
        }

        /// <summary>
        /// The field changes, and the console line is written, only when the new protocol differs
        /// from the current one.
        /// </summary>
        public static void setProtocal_comm(PROTOCOL comm)
        {
            if (protocal_comm != comm)
            {
                protocal_comm = comm;
                Console.WriteLine("protocal_comm IS " + protocal_comm.ToString());
            }
        }

        /*******************************************************/
        /***        在指定目录下创建文件夹                 ***/
        /***                ***/
        /*******************************************************/
        public static void CreateFolder(string dirPath, string name)
        {
            // The existence test does not use entry, so it gives the same answer on each pass and
            // is skipped entirely when dirPath has no entries; File.Exists is true only for a file
            // of that name, not for a folder. Directory.GetFileSystemEntries throws if dirPath
            // does not exist.
            foreach (string entry in Directory.GetFileSystemEntries(dirPath))
            {
                if (File.Exists(dirPath + "\\" + name))
                {
                    Console.WriteLine("创建文件夹 " + name + " 失败,文件夹已经存在");
                    return;
                }
            }
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            dirInfo.CreateSubdirectory(name);
        }



        /// <summary>
        /// Public mutable flags shared across forms; every boolean flag from here to the end of the
        /// class starts false except ShowCommunicationDisconnectedDialogFlag, which starts true.
        /// </summary>
        public static bool ShowMotorParameterPasswordDialogFlag = false;

        public static bool ShowFactoryParameterPasswordDialogFlag = false;

        public static bool ShowF9ParameterPasswordDialogFlag = false;

        public static bool ShowCommunicationDisconnectedDialogFlag = true;

        public static bool DriverparameterresetFlag = false;

        public static bool isMessageBoxNeedShown = false;  //伺服故障消息通知MessageBox是否显示

        //进度条加载完成
        public static bool ProgressBarCompleted = false;

        //进度条默认值(读取值上一次数值)
        public static int regsNum = 0;

        public static int regs20GroupNum = 0;

        public static bool clickOperationStatusMonitoring = false;

        //启动oscosc开关
        public static bool oscEnableFlag = false;

        //oscosc进度条是否完成
        public static bool oscProgressBarCompleted = false;

        //servoosc进度条是否完成
        public static bool servoOscProgressBarCompleted = false;
        public static String addressCode = "1";
        #region DIT 函数调用时，是否有需要关闭menu

        public static int faultCode = 0;

        /*******************************************************/
        /***        兼容M807产品系列变频器M100随意无需重启的后缀     ***/
        /***                ***/
        /*******************************************************/
        public static bool restartFlag = false;

        /*******************************************************/
        /***        首次连接设备，向导页判断是否完成向导     ***/
        /***                ***/
        /*******************************************************/
        public static int guideIsFinshFlag = 0;

        /*******************************************************/
        /***        控制器面板使用标志         ***/
        /***                ***/
        /*******************************************************/
        public static bool ControlPanelClickFlag = false;

        public static bool Write_Application_Macro_Flag = false;

        #endregion
        public static bool ShowMotorParameterFlag = false;
        public static bool ShowFactoryParameterFlag = false;
        public static bool ShowF9ParameterFlag = false;
    }
}
