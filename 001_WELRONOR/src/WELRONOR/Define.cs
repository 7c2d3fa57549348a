using Modbus;

namespace WELRONOR
{
    /// <summary>
    /// Task ids of the scheduled jobs; Form_Main.TaskFeedBackFromSchd is handed the id when a job's
    /// last frame is done, so each value is the Constants id of the same meaning.
    /// </summary>
    public enum Define
    {
        OSC = Constants.OSC_WRITE_CMDORDER1,
        OSCMODBUSENABLE = Constants.OSC_WRITE_CMDORDER2,
        FACTORY_PASSWORD = Constants.FACTORY_PARAMETER_SETTING,
        MOTOR_SELFLEARNING_ENABLE = Constants.MOTOR_PARAMETER_SETTING,
        OSC_CHWRITECMD_GENERAL_INVETER = Constants.OSC_WRITE_CMDORDER_General_Inveter,
        OSC_REQUESTDATAWRITECMD_GENERAL_INVETER = Constants.WRITE_OSC_RequestData,
        SET_SERVOON = Constants.MAIN_SERVOSON_STATUS,
        SET_INERIACALC = Constants.MAIN_CALC_INERTIA,
        SET_SERVO_PARINIT = Constants.MAIN_PARAM_INIT,
        CLEAR_SERVOALARM = Constants.MAIN_CLEAR_ALARM,
        OSC_ENABLECMD_GENERAL_INVETER = Constants.WRITE_OSC_Enable,
        F9_PASSWORD = Constants.F9_PARAMETER_SETTING,
        SET_SERVO_PARINIT2 = Constants.MAIN_PARAM_INIT2,
        READIOGROUP = Constants.IO_READ,
        WRITEIOGROUP = Constants.IO_WRITE,
    }
}
