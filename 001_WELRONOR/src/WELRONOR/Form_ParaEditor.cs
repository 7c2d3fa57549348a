using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace WELRONOR
{
    /// <summary>参数编辑器: hosts the parameter table (commonTable) and drives its jobs.</summary>
    public class Form_ParaEditor : DockContent
    {
        public static int k;
        public static int P0Index, PFIndex, PDIndex, F98Index, AFIndex;

        public delegate void VoidDelegete();
        public delegate void IntDelegete(int index);
        public delegate void StringDelegete(string name);
        public delegate void BoolDelegete(bool flag);
        public static event VoidDelegete ImportExcelEvent;
        public static event VoidDelegete CompareEvent;
        public static event VoidDelegete ClearLineEvent;
        public static event VoidDelegete ClearAllEvent;
        public static event IntDelegete SendTabPageIndexToChildFormsEvent;
        public static event StringDelegete SendFindTabPageIndexToChildFormsEvent;
        public static event BoolDelegete SendReadAllParametersFinishEvent;
        public static event BoolDelegete SendReloadCommonTableEvent;

        public Form_ParaEditor()
        {
            Text = MultiLanguage.GetText("INF_ParaEditor", "参数编辑器");
        }

        /// <summary>When the link is down, says so and returns true.</summary>
        public static bool ComDisconnectMsg()
        {
            if (!CGlobal.getCommFlag())
            {
                MessageBox.Show(MultiLanguage.GetText("INF_CommunicationDisconnected", "通讯断开，请检查通讯连接！"), MultiLanguage.GetText("INF_Information", "提示"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            return false;
        }

        public static void progressBarShow()
        {
        }

        internal static int checkInputParamsRange(object value, Cparameter.ParameterItem item)
        {
            return -1;
        }
    }
}
