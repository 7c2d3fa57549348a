/*
 * Unlocks motor self-learning with a password and offers a button to switch it off again. Both
 * writes go through the scheduler on background threads, so the dialog does not wait on the link.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Modbus;

namespace WELRONOR
{
    /// <summary>电机参数自学习: with the password, self-learning is switched on (0x3F0A = 1) and the PD group shown.</summary>
    public class Form_MotorParameterSelflearning : PasswordForm
    {
        public static DialogResult MotorParameterDialogresult = DialogResult.Cancel;

        public delegate void SendTabPageIndexDelegete(int index);
        public static event SendTabPageIndexDelegete SendTabPageIndexEvent;

        public Form_MotorParameterSelflearning()
        {
            Text = MultiLanguage.GetText("INF_MotorParameterSelflearning", "电机参数自学习");
            var buttonDisable = new Button { Name = "buttonDisable", Text = "关闭自学习", Bounds = new Rectangle(10, 100, 90, 30) };
            buttonDisable.Click += (s, e) =>
            {
                // The disable write is queued only when ComDisconnectMsg returns false.
                if (!Form_ParaEditor.ComDisconnectMsg())
                {
                    new Thread(() => Cscheduler.task_MotorParameterSelflearningDisable()) { IsBackground = true }.Start();
                }
            };
            Controls.Add(buttonDisable);
        }

        protected override bool Unlock(string password)
        {
            if (password != CGLOBAL_Constants.MOTORPARAMETERPASSWORD)
            {
                // A wrong password starts nothing and returns false to the base form.
                return false;
            }
            new Thread(() => Cscheduler.task_MotorParameterSelflearning()) { IsBackground = true }.Start();
            if (SendTabPageIndexEvent != null)
            {
                SendTabPageIndexEvent(Form_ParaEditor.PDIndex);
            }
            return true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The result is kept in a static, so the opener can still read it after the form is
            // gone.
            MotorParameterDialogresult = DialogResult;
            base.OnFormClosed(e);
        }
    }
}
