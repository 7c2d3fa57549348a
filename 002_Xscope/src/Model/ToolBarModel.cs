/*
 * Runs toolbar actions over a ScopeModel: opening and saving scope files through file dialogs,
 * fitting the axes, and switching the run state. Opening is refused while sampling is flagged.
 * Otherwise the file is read with a binder that limits which types may be deserialised, and the
 * channels are handed to ScopeModel.LoadScopeData; saving goes through ScopeModel.SaveToFile. The
 * last folder used by each dialog is remembered per instance, and switching to Run after a Stop
 * clears the stored samples.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xscope.Chanle;
using Xscope.Com;
using Xscope.ComData;

namespace Xscope.Model
{
    public class ToolBarModel
    {
        /// <summary>
        /// Set by Stop and cleared by Run. Suspend leaves it alone, so the sequence Stop, Suspend,
        /// Run still clears the data on Run.
        /// </summary>
        bool IsStopedBefor { get; set; }

        private string InitialSaveDirectory = null;
        private string InitialOpneDirectory = null; 

        private ScopeModel Scp;
        #region 构造

        public ToolBarModel(ScopeModel scp)
        {
            this.Scp = scp;
            // IsStopedBefor starts false, so this first switch to Run does not clear any data.
            SetScopeRunState(run_state.Run);
        }

        #endregion

        #region 操作

        public void OpenScopeData()
        {              
            //默认打开D盘
            if (Scp.GetSampingStatus())
            {
                // The warning text depends on the language code. Any other code shows no message,
                // but opening is still refused.
                if (Scp.GetMultiLanguage() == "EN")
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Please stop sampling before opening the file！"));
                }
                else if (Scp.GetMultiLanguage() == "ZH")
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("请先停止采样，再打开文件！"));
                }
                else if (Scp.GetMultiLanguage() == "RU")
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Сначала прекратите выборку, а затем откройте файл！"));
                }
                return;
            }
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            // The previously used folder is reused once one has been remembered; otherwise a fixed
            // default folder is used.
            if (InitialOpneDirectory != null)
            {
                openFileDialog1.InitialDirectory = InitialOpneDirectory;
            }
            else
            {
                openFileDialog1.InitialDirectory = "D:\\";
            }

            openFileDialog1.Filter = "波形文图片|*.xscp|所有文件|*.*";
           
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
               
                // The folder is remembered even if reading the file then fails.
                InitialOpneDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
                List<ChanleModel> chanles = null;
                try
                {
                    using (FileStream SR = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        // The binder throws on any type outside its list. That lands in the catch
                        // below, so chanles stays null and nothing is loaded.
                        bf.Binder = new ScopeFileBinder();
                        chanles = (List<ChanleModel>)bf.Deserialize(SR);
                        SR.Close();
                    }
                }
                catch (Exception ex)
                {
                    // a damaged or foreign file is reported and nothing is loaded
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }

                if (chanles != null)
                {
                    this.Scp.LoadScopeData(chanles);
                }
            }
        }

        public void SaveScopeData()
        {

            //默认打开D盘
            System.Windows.Forms.SaveFileDialog openFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            if (InitialSaveDirectory != null)
            {
                openFileDialog1.InitialDirectory = InitialSaveDirectory;
            }
            else
            {
                openFileDialog1.InitialDirectory = "D:\\";
            }
            openFileDialog1.Filter = "波形文图片|*.xscp|所有文件|*.*";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The actual write happens in ScopeModel.SaveToFile, which serialises under the
                // scope lock.
                InitialSaveDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
                Scp.SaveToFile(openFileDialog1.FileName);

            }


        }

        /// <summary>
        /// AutoShow and AutoScaleX_RealTime both fit X to channel 1's sample count through
        /// X_ShowAll.
        /// </summary>
        public void AutoShow()
        {
            this.Scp.X_ShowAll();
        }

        public void AutoScaleX_RealTime()
        {
            this.Scp.X_ShowAll();
        }

        public void AutoScaleY_RealTime()
        {
            this.Scp.Y_ShowAll();
        }
        private sealed class ScopeFileBinder : SerializationBinder
        {
            private static readonly Type[] ScopeFileTypes = { typeof(List<ChanleModel>), typeof(ChanleModel), typeof(ChanleModel[]), typeof(List<ChanlePoint>), typeof(ChanlePoint), typeof(ChanlePoint[]), typeof(DateTime) };

            /// <summary>
            /// Binder for scope files: only the types SaveToFile writes, primitives and string may be
            /// bound; any other type throws SerializationException and aborts Deserialize.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError set to false, an unresolvable name gives null, which also
                // falls through to the exception.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && (Array.IndexOf(ScopeFileTypes, type) >= 0 || type.IsPrimitive || type == typeof(string)))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in scope file: " + typeName);
            }
        }
        #endregion

        #region 2、通信操作

        public void CmdRunStar(XCmd Cmd)
        {

        }

        #endregion

        #region 运行状态操作

        public void SetScopeRunState(run_state state)
        {
            // Run after a Stop clears all stored samples before the state changes. Run after only
            // a Suspend keeps them, and the buffered samples are appended by the next Add.
            if (state == run_state.Run && IsStopedBefor)
            {
                Scp.Clear();
            }
            if (state == run_state.Stop)
            {
                IsStopedBefor = true;
            }
            else if (state == run_state.Run)
            {
                IsStopedBefor = false;
            }
            Scp.RunState = state;
        }
        /// <summary>
        /// These read ScopeModel.RunState, which is static and read under the scope lock.
        /// </summary>
        public bool IsRun()
        {
            return Scp.RunState == run_state.Run;
        }
        public bool IsStop()
        {
            return Scp.RunState == run_state.Stop;
        }
        public bool IsSuspend()
        {
            return Scp.RunState == run_state.Suspend;
        }
        #endregion
    }
}
