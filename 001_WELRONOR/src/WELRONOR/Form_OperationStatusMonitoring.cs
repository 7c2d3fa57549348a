using WeifenLuo.WinFormsUI.Docking;

namespace WELRONOR
{
    /// <summary>运行状态监视: monitor values, DI and DO states, logged and charted.</summary>
    public class Form_OperationStatusMonitoring : DockContent
    {
        public static bool d0DataWorkThreadRunning;
        public static bool inDataWorkThreadRunning;
        public static bool outDataWorkThreadRunning;
        public static int i_D0index = -1;
        public static int i_DIindex = -1;
        public static int i_DOutindex = -1;

        public Form_OperationStatusMonitoring()
        {
            Text = MultiLanguage.GetText("INF_OperationStatusMonitoring", "运行状态监视");
        }
    }
}
