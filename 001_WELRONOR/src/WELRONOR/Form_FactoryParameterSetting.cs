using System.Threading;
using System.Windows.Forms;
using Modbus;

namespace WELRONOR
{
    /// <summary>
    /// 厂家参数设定: with the model's password the factory groups are unlocked (PF for a servo, F98 / F99
    /// for an inverter) and shown; where the model has an F9 password, that unlocks F9. An inverter's
    /// password state is read first. The scheduler is called from a worker thread: a pass holds its
    /// lock while it waits for the window thread.
    /// </summary>
    public class Form_FactoryParameterSetting : PasswordForm
    {
        public static DialogResult result = DialogResult.Cancel;

        public delegate void SendTabPageIndexDelegete(int index);
        public static event SendTabPageIndexDelegete SendTabPageIndexEvent;

        /// <summary>The drive's factory password state, as last read (inverters).</summary>
        public static bool unlocked;

        private static bool IsInverter
        {
            get { return Form_GuidePage2.devceName != MultiLanguage.GetText("INF_Servo", "伺服系统"); }
        }

        public Form_FactoryParameterSetting()
        {
            Text = MultiLanguage.GetText("INF_FactoryParameterSetting", "厂家参数设定");
            Cscheduler.UnlockEvent -= StateRead;
            Cscheduler.UnlockEvent += StateRead;
            if (IsInverter && CGlobal.getCommFlag())
            {
                new Thread(() => Cscheduler.task_READ_General_Inveter_FactoryPassWordState()) { IsBackground = true }.Start();
            }
        }

        private static void StateRead(bool state)
        {
            unlocked = state;
        }

        protected override bool Unlock(string password)
        {
            if (password == CGLOBAL_Constants.F9PARAMETERPASSWORD)
            {
                new Thread(() => Cscheduler.task_F9ParameterSetting()) { IsBackground = true }.Start();
                return true;
            }
            if (password != CGLOBAL_Constants.FACTORYPARAMETERPASSWORD)
            {
                return false;
            }
            new Thread(() => Cscheduler.task_FactoryParameterSetting()) { IsBackground = true }.Start();
            if (SendTabPageIndexEvent != null)
            {
                SendTabPageIndexEvent(IsInverter ? Form_ParaEditor.F98Index : Form_ParaEditor.PFIndex);
            }
            return true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            result = DialogResult;
            base.OnFormClosed(e);
        }
    }
}
