/*
 * Holds the Modbus register addresses, parameter group codes, fault-query layout sizes and
 * factory-setting values used to talk to the drive. A few values are compile-time const and are
 * the same for every device. The rest are static readonly and are filled once by the static
 * constructor, which reads the device type and model chosen on Form_GuidePage2 and picks either
 * the servo branch or the inverter branch. Any field that the chosen branch, or the model test
 * inside it, does not assign keeps its default: 0 for numbers and null for strings. So the guide
 * page choice has to be made before any readonly field here is first read.
 */
using System;

namespace WELRONOR
{
    public class CGLOBAL_Constants
    {
        #region 公共常量
        
        /// <summary>
        /// Both addresses are 8704, which is 0x2200, the same register the servo branch uses as
        /// ADDR_VERSION_GROUP; ADDR_DRIVE_VERSION follows at 8705, and the servo ADDR_APP_VERSION
        /// and ADDR_UNNORMAL_VERSION follow at 8706 and 8707.
        /// </summary>
        public const Int32 ADDR_PRODUCT_MSG = 8704;
        public const Int32 ADDR_SERVO_TYPE = 8704;
        public const Int32 ADDR_DRIVE_VERSION = 8705;
        /// <summary>
        /// Readonly rather than const so the static constructor can choose per device: 8706 and
        /// 8707 for the servo, 0xC18 and 0xC19 (offsets 0x18 and 0x19 into the 0xC00 version group)
        /// for the inverters, and 0 when the device name matches neither.
        /// </summary>
        public static readonly Int32 ADDR_APP_VERSION;
        public static readonly Int32 ADDR_UNNORMAL_VERSION;
        public const string SOFTWARE = "V105B03";
        public const string MOTORPARAMETERPASSWORD = "1";
        public const Int32 ADDR_Trigger_Level = 1806;
        public const int MAXLENGTH_OCS = 6000;

        //故障查询参数设置
        public static readonly int FaultQueryItemNum;
        /// <summary>
        /// Fault query layout: the servo branch sets 4 items, 8 columns and 5 entries per query,
        /// and the inverter branch sets 3, 9 and 6.
        /// </summary>
        public static readonly int FaultQueryColumnNum;
        public static readonly int FaultQueryHexFirstAddress;
        /// <summary>
        /// Each Dec field is the decimal form of the Hex field beside it, and both are set
        /// together, for example 0x2100 and 8448 for the servo fault query or 0x1300 and 4864 for
        /// the inverter; a change to one must be mirrored in the other.
        /// </summary>
        public static readonly int FaultQueryDecFirstAddress;
        public static readonly int SingleFaultQueryIncludesTheNumberOfItems;

        //监控参数设置
        public static readonly string GeneralMonitoringParameterGroupNumber;
        public static readonly int GeneralMonitoringParameterHexFirstAddress;
        public static readonly int GeneralMonitoringParameterDecFirstAddress;

        //故障查询组号
        public static readonly string FaultQueryParameterGroupNumber;

        //厂家参数与极限参数
        public static readonly string FactoryPasswordGroupNumber;
        public static readonly int FactoryPasswordHexAddress;
        /// <summary>
        /// In both branches the Hex value and the password string beside it are the same number in
        /// two notations, so they must change together; they are assigned only for the device
        /// models tested in the static constructor and otherwise stay 0 and null.
        /// </summary>
        public static readonly int FactoryPasswordHexValue;
        public static readonly string FACTORYPARAMETERPASSWORD;
        public static readonly int F9PasswordHexValue;
        public static readonly string F9PARAMETERPASSWORD;

        //版本号
        public static readonly int ADDR_VERSION_GROUP;
        /// <summary>
        /// Set only in the inverter branch (0x7600); for the servo it stays 0.
        /// </summary>
        public static readonly int ADDR_OSC_GROUP;

        //数字软件序列号
        public static readonly string CPUASoftwareSerialNumber1;
        public static readonly string CPUASoftwareSerialNumber2;
        public static readonly string CPUBSoftwareSerialNumber1;
        public static readonly string CPUBSoftwareSerialNumber2;

        //恢复出厂厂家参数设置
        public static readonly int RestoreFactorySettingsHexAddress;
        /// <summary>
        /// ByteCount is set only for the inverter models tested below, to 2 or 4, and
        /// RestoreFactorySettingsHexValue2 is set only in the inverter branch.
        /// </summary>
        public static readonly int ByteCount;
        public static readonly ushort BaudRateAddr;
        public static readonly ushort RestoreFactorySettingsHexValue;
        public static readonly ushort RestoreFactorySettingsHexValue2;


        //扩展环境参数恢复出厂
        public static readonly int F98HexAddress;

        //功能选择恢复出厂
        public static readonly int F99HexAddress;

        //参数部分类型地址
        public static readonly int PFHexAddress;
        /// <summary>
        /// PFHexAddress, PDHexAddress and F9HexAddress are assigned only in the servo branch, while
        /// F98HexAddress and F99HexAddress are assigned only in the inverter branch.
        /// </summary>
        public static readonly int PDHexAddress;

        //UL参数部分类型地址为PF,CL参数部分类型地址为F9
        public static readonly int F9HexAddress;

        #region SD1A数字量参数地址
        //开关量输入
        public static readonly ushort ADDR_INOUT_GROUP;
        public static readonly ushort ADDR_INPUT_LOGIC;//极性

        //输出类型地址
        public static readonly ushort ADDR_OUT_LOGIC;//极性

        //输入功能地址
        public static readonly ushort ADDR_INPUT1_FUNCTION;
        public static readonly ushort ADDR_INPUT2_FUNCTION;
        public static readonly ushort ADDR_INPUT3_FUNCTION;
        public static readonly ushort ADDR_INPUT4_FUNCTION;
        public static readonly ushort ADDR_INPUT5_FUNCTION;
        public static readonly ushort ADDR_INPUT6_FUNCTION;
        public static readonly ushort ADDR_INPUT7_FUNCTION;
        public static readonly ushort ADDR_INPUT8_FUNCTION;

        //输出功能地址
        public static readonly ushort ADDR_INPUT_FILTERTIME;
        public static readonly ushort ADDR_OUT1_FUNCTION;
        public static readonly ushort ADDR_OUT2_FUNCTION;
        public static readonly ushort ADDR_OUT3_FUNCTION;
        public static readonly ushort ADDR_OUT4_FUNCTION;
        public static readonly ushort ADDR_OUT5_FUNCTION;

        //输出功能有效无效地址
        public static readonly ushort ADDR_OUT1_VAILDTIME;
        /// <summary>
        /// Valid and invalid time registers alternate per output, so output n uses
        /// ADDR_OUT1_VAILDTIME + 2(n-1) and the register after it, for outputs 1 to 4; output 5
        /// sits elsewhere.
        /// </summary>
        public static readonly ushort ADDR_OUT1_INVAILDTIME;
        public static readonly ushort ADDR_OUT2_VAILDTIME;
        public static readonly ushort ADDR_OUT2_INVAILDTIME;
        public static readonly ushort ADDR_OUT3_VAILDTIME;
        public static readonly ushort ADDR_OUT3_INVAILDTIME;
        public static readonly ushort ADDR_OUT4_VAILDTIME;
        public static readonly ushort ADDR_OUT4_INVAILDTIME;
        public static readonly ushort ADDR_OUT5_VAILDTIME;
        public static readonly ushort ADDR_OUT5_INVAILDTIME;


        public static readonly ushort ADDR_INPUT_FORCE;
        public static readonly ushort ADDR_OUT_FORCE;

        #endregion
        #region 静态构造
        /// <summary>
        /// Runs once, before the first access to any static readonly field here; const fields are
        /// inlined at compile time and do not trigger it, so they can be read before a device is
        /// chosen. Later changes to the guide page selection never reach the readonly fields.
        /// </summary>
        static CGLOBAL_Constants()
        {

            // The device name is compared with the text MultiLanguage returns for the active
            // language, so the branch chosen depends on that text matching what the guide page
            // stored.
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo","伺服系统"))
            {
                ADDR_APP_VERSION = 8706;
                ADDR_UNNORMAL_VERSION = 8707;
                //故障查询参数设置
                FaultQueryItemNum = 4;
                FaultQueryColumnNum = 8;
                SingleFaultQueryIncludesTheNumberOfItems = 5;

                // 故障查询组号
                FaultQueryParameterGroupNumber = "D1-00";

                //故障查询首地址
                FaultQueryHexFirstAddress = 0x2100;
                FaultQueryDecFirstAddress = 8448;

                //监控参数设置
                GeneralMonitoringParameterGroupNumber = "D0-00";
                GeneralMonitoringParameterHexFirstAddress = 0x2000;
                GeneralMonitoringParameterDecFirstAddress = 8192;

                //厂家参数与极限参数
                FactoryPasswordGroupNumber = "AF-11";
                FactoryPasswordHexAddress = 0x3F0B;

                // Only these two servo models get the F9 password pair; any other servo model
                // leaves F9PasswordHexValue 0 and F9PARAMETERPASSWORD null.
                if (Form_GuidePage2.devceModel == "EA233" || Form_GuidePage2.devceModel == "EA230")
                {
                    F9PasswordHexValue = 0xD431;
                    F9PARAMETERPASSWORD = "54321";
                }

                FactoryPasswordHexValue = 0x2B67;
                FACTORYPARAMETERPASSWORD = "11111";

                //版本号
                ADDR_VERSION_GROUP = 0x2200;

                //数字软件序列号
                CPUASoftwareSerialNumber1 = "D2-02";
                CPUASoftwareSerialNumber2 = "D2-03";
                CPUBSoftwareSerialNumber1 = "D2-04";
                CPUBSoftwareSerialNumber2 = "D2-05";

                //恢复出厂厂家参数设置
                RestoreFactorySettingsHexAddress = 0x3F09;
                RestoreFactorySettingsHexValue = 0xFFFF;

                //波特率
                BaudRateAddr = 0x0701;

                //参数部分范围类型首地址
                PFHexAddress = 0x0F00;
                PDHexAddress = 0x0D00;
                F9HexAddress = 0x1900;

                #region SD1A数字量参数地址
                //开关量输入
                ADDR_INOUT_GROUP = 0x600;
                // Worked layout for base 0x600: input filter time shares 0x600 with the base,
                // logic 0x601, input functions 0x602 to 0x609, input force 0x60A, output logic
                // 0x60B, output functions 0x60C to 0x60F, valid and invalid times 0x610 to 0x617,
                // output force 0x618, and output 5 at 0x62B to 0x62D.
                ADDR_INPUT_LOGIC = (ushort)(ADDR_INOUT_GROUP + 1);

                //输出类型地址
                ADDR_OUT_LOGIC = (ushort)(ADDR_INOUT_GROUP + 0xB);

                //输入功能地址
                ADDR_INPUT1_FUNCTION = (ushort)(ADDR_INOUT_GROUP + 2);
                ADDR_INPUT2_FUNCTION = (ushort)(ADDR_INPUT1_FUNCTION + 1);
                ADDR_INPUT3_FUNCTION = (ushort)(ADDR_INPUT1_FUNCTION + 2);
                ADDR_INPUT4_FUNCTION = (ushort)(ADDR_INPUT1_FUNCTION + 3);
                ADDR_INPUT5_FUNCTION = (ushort)(ADDR_INPUT1_FUNCTION + 4);
                ADDR_INPUT6_FUNCTION = (ushort)(ADDR_INPUT1_FUNCTION + 5);
                ADDR_INPUT7_FUNCTION = (ushort)(ADDR_INPUT1_FUNCTION + 6);
                ADDR_INPUT8_FUNCTION = (ushort)(ADDR_INPUT1_FUNCTION + 7);

                //输出功能地址
                ADDR_INPUT_FILTERTIME = ADDR_INOUT_GROUP;
                ADDR_OUT1_FUNCTION = (ushort)(ADDR_INOUT_GROUP + 0xC);
                ADDR_OUT2_FUNCTION = (ushort)(ADDR_OUT1_FUNCTION + 1);
                ADDR_OUT3_FUNCTION = (ushort)(ADDR_OUT1_FUNCTION + 2);
                ADDR_OUT4_FUNCTION = (ushort)(ADDR_OUT1_FUNCTION + 3);
                // Output 5 does not continue the run that starts at 0x60C; it is placed at
                // base+0x2B, and its valid and invalid times use the next two registers.
                ADDR_OUT5_FUNCTION = (ushort)(ADDR_INOUT_GROUP + 0x2B);

                //输出功能有效无效地址
                ADDR_OUT1_VAILDTIME = (ushort)(ADDR_INOUT_GROUP + 0x10);
                ADDR_OUT1_INVAILDTIME = (ushort)(ADDR_OUT1_VAILDTIME + 1);
                ADDR_OUT2_VAILDTIME = (ushort)(ADDR_OUT1_VAILDTIME + 2);
                ADDR_OUT2_INVAILDTIME = (ushort)(ADDR_OUT1_VAILDTIME + 3);
                ADDR_OUT3_VAILDTIME = (ushort)(ADDR_OUT1_VAILDTIME + 4);
                ADDR_OUT3_INVAILDTIME = (ushort)(ADDR_OUT1_VAILDTIME + 5);
                ADDR_OUT4_VAILDTIME = (ushort)(ADDR_OUT1_VAILDTIME + 6);
                ADDR_OUT4_INVAILDTIME = (ushort)(ADDR_OUT1_VAILDTIME + 7);
                ADDR_OUT5_VAILDTIME = (ushort)(ADDR_INOUT_GROUP + 0x2C);
                ADDR_OUT5_INVAILDTIME = (ushort)(ADDR_INOUT_GROUP + 0x2D);



                //XF参数
                ADDR_INPUT_FORCE = (ushort)(ADDR_INOUT_GROUP + 0xA);
                ADDR_OUT_FORCE = (ushort)(ADDR_INOUT_GROUP + 0x18);
                #endregion
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                ADDR_APP_VERSION = 0xC18;
                ADDR_UNNORMAL_VERSION = 0xC19;
                //故障查询参数设置
                FaultQueryItemNum = 3;
                FaultQueryColumnNum = 9;
                SingleFaultQueryIncludesTheNumberOfItems = 6;

                // 故障查询组号
                FaultQueryParameterGroupNumber = "F19.00";

                //故障查询首地址
                FaultQueryHexFirstAddress = 0x1300;
                FaultQueryDecFirstAddress = 4864;

                //监控参数设置
                GeneralMonitoringParameterGroupNumber = "F18.00";
                GeneralMonitoringParameterHexFirstAddress = 0x1200;
                GeneralMonitoringParameterDecFirstAddress = 4608;



                //厂家参数与极限参数
                FactoryPasswordGroupNumber = "F16.09";
                FactoryPasswordHexAddress = 0x1009;


                F98HexAddress = 0x6200;
                F99HexAddress = 0x6300;

                // Models other than these four leave FactoryPasswordHexValue 0,
                // FACTORYPARAMETERPASSWORD null and ByteCount 0.
                if (Form_GuidePage2.devceModel == "EM730" || Form_GuidePage2.devceModel == "EM700")
                {
                    FactoryPasswordHexValue = 0x870;
                    FACTORYPARAMETERPASSWORD = "2160";
                    ByteCount = 2;
                }

                else if (Form_GuidePage2.devceModel == "EM760" || Form_GuidePage2.devceModel == "TC760")
                {
                    FactoryPasswordHexValue = 0x880;
                    FACTORYPARAMETERPASSWORD = "2176";
                    ByteCount = 4;
                }

                //版本号
                ADDR_VERSION_GROUP = 0xC00;
                ADDR_OSC_GROUP = 0x7600;

                //数字软件序列号
                CPUASoftwareSerialNumber1 = "F12.24";
                CPUASoftwareSerialNumber2 = "F12.25";
                CPUBSoftwareSerialNumber1 = "F12.22";
                CPUBSoftwareSerialNumber2 = "F12.23";

                //恢复出厂厂家参数设置
                RestoreFactorySettingsHexAddress = 0xC0E;
                // Inverters use two restore values, 1 and 2, written to 0xC0E, while the servo
                // uses the single value 0xFFFF at 0x3F09.
                RestoreFactorySettingsHexValue = 1;
                RestoreFactorySettingsHexValue2 = 2;

                //波特率
                BaudRateAddr = 0xA01;
            }
        }
        #endregion


        #endregion
    }
}
