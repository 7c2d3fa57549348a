/*
 * Named integer codes for the Modbus layer: two priority levels, one packet-size limit and a set
 * of function IDs, all of them distinct from each other. The size limit is the only value that is
 * worked out at run time. It is chosen from the device type picked in the guide page.
 */
namespace Modbus
{
    //define priority level
    public static class Constants
    {
        /// <summary>
        /// Smaller numbers are served first, because TaskManager.SetLPrirotytask keeps its queue
        /// sorted in ascending order, so a HIGH_LEVEL (0) task goes in ahead of a LOW_LEVEL (2)
        /// one.
        /// </summary>
        public const int HIGH_LEVEL = 0;
        public const int LOW_LEVEL = 2;

        //define function ID
        public const int COMMTEST_READ_SYSVERSION = 3;


        public const int MAIN_SERVOSON_STATUS = 49;
        public const int MAIN_CALC_INERTIA = 50;
        public const int MAIN_PARAM_INIT = 51;
        public const int MAIN_CLEAR_ALARM = 52;
        public const int MAIN_READ_ALLPARAMS = 53;
        public const int MAIN_READ_MONITORGROUP = 54;
        public const int Min_SERVO_RESTART = 55;
        public const int MAIN_ENCODER_OPERATION1 = 56;
        /// <summary>
        /// The encoder IDs are not consecutive: 57 is already used by
        /// READ_General_Inveter_runState, so the second encoder operation is 65.
        /// </summary>
        public const int MAIN_ENCODER_OPERATION2 = 65;
        public const int READ_General_Inveter_runState = 57;


        public const int MSIC_READ_VERSION = 160;


        public const int PARAM_WRITE_ALLPARAMSITEM = 17;
        public const int PARAM_WRITE_SINGLEITEM = 22;

        //define expected lenth
        public static readonly int ENCAPSULATION_MAX;
        /// <summary>
        /// Reading ENCAPSULATION_MAX runs this static constructor once, the first time it is read;
        /// the const fields are inlined and do not trigger it. Form_GuidePage2.devceName must
        /// therefore be set before that first read. Any later change of device is not picked up. If
        /// the name matches none of the three texts, the value stays 0.
        /// </summary>
        static Constants()
        {
            // The comparison is against localized text from MultiLanguage.GetText, so devceName
            // and the lookup must come from the same language. For example, a servo device gives
            // 20 and either inverter gives 16.
            if (WELRONOR.Form_GuidePage2.devceName == WELRONOR.MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                ENCAPSULATION_MAX = 20;
            }
            else if (WELRONOR.Form_GuidePage2.devceName == WELRONOR.MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || WELRONOR.Form_GuidePage2.devceName == WELRONOR.MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                ENCAPSULATION_MAX = 16;
            }
        }



        public const int OSC_WRITE_CMDORDER1 = 34;
        public const int OSC_WRITE_CMDORDER2 = 35;

        public const int FACTORY_PARAMETER_SETTING = 36;
        public const int MOTOR_PARAMETER_SETTING = 37;

        public const int OSC_WRITE_CMDORDER_General_Inveter = 38;
        public const int READ_OSC_Group = 39;
        public const int WRITE_OSC_Group = 40;
        public const int WRITE_OSC_RequestData = 41;
        public const int READ_OSC_DataCollectionCompletionFlag = 48;
        public const int WRITE_OSC_Enable = 66;

        //通用变频器参数F9调试
        public const int F9_PARAMETER_SETTING = 67;

        public const int General_Inveter_Forward = 68;
        public const int General_Inveter_Reverse = 69;
        public const int General_Inveter_ForwardJOG_MouseDown = 70;
        public const int General_Inveter_JOG_MouseUp = 71;
        public const int General_Inveter_ReverseJOG_MouseDown = 72;
        public const int General_Inveter_SlowStop = 73;
        public const int General_Inveter_FastStop = 74;
        public const int General_Inveter_FreeStop = 75;
        public const int General_Inveter_FaultReset = 76;

        public const int MAIN_PARAM_INIT2 = 77;

        public const int General_Inveter_CommandSourceSelection = 78;
        public const int READ_General_Inveter_FactoryPassWordState = 79;

        public const int READ_General_Inveter_F98_GROUP = 80;
        public const int READ_General_Inveter_F99_GROUP = 81;

        public const int READ_SERVO_PF_GROUP = 82;
        public const int READ_SERVO_PD_GROUP = 83;
        public const int READ_SERVO_F9_GROUP = 84;

        //2023年11月8日-增加IO端子侦测功能
        public const int IO_READ = 85;
        public const int IO_WRITE = 86;
        //F0-02根据LED状态位控制组的参数状态回读
        public const int ADDR_INOUT_GROUP = 87;
    }
}
