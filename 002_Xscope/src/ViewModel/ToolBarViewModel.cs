/*
 * Backs the toolbar bindings. The three run-state booleans read from and write to a ToolBarModel,
 * the display flags pass straight through to ScopeModel, and each command is created on first
 * read, cached, and delegates to ToolBarModel. Group is built from the numeric value of a weak
 * GCHandle to the instance, which gives each live instance its own string; the finalizer frees
 * that handle.
 */
using System;
using Xscope.Com;
using Xscope.Model;

namespace Xscope.ViewModel
{
    public class ToolBarViewModel : NotifyObject
    {
        /// <summary>
        /// Only used as a number for Group and to free the handle in the finalizer.
        /// </summary>
        private IntPtr objPtr;
        public string Group { get; set; } = "模块唯一识别码";
        private ScopeModel Scp;
        private ToolBarModel tbModel;
        /// <summary>
        /// Leaves Scp and tbModel null, so the run-state and display properties and the commands
        /// that reach them need the ScopeModel constructor.
        /// </summary>
        public ToolBarViewModel(string str)
        {
            System.Runtime.InteropServices.GCHandle gchandleTmp = System.Runtime.InteropServices.GCHandle.Alloc(this,
            System.Runtime.InteropServices.GCHandleType.WeakTrackResurrection);
            objPtr = System.Runtime.InteropServices.GCHandle.ToIntPtr(gchandleTmp);
            // Prefixes the handle value; handles are distinct while allocated, so two live
            // instances get different Group strings.
            this.Group = str + objPtr.ToString();
        }
        public ToolBarViewModel(ScopeModel scp)
        {
            System.Runtime.InteropServices.GCHandle gchandleTmp = System.Runtime.InteropServices.GCHandle.Alloc(this,
            System.Runtime.InteropServices.GCHandleType.WeakTrackResurrection);
            objPtr = System.Runtime.InteropServices.GCHandle.ToIntPtr(gchandleTmp);
            this.Group = objPtr.ToString();
            this.Scp = scp;
            tbModel = new ToolBarModel(Scp);
        }
        ~ToolBarViewModel()
        {
            // the weak handle behind Group is freed with the instance
            if (objPtr != IntPtr.Zero) System.Runtime.InteropServices.GCHandle.FromIntPtr(objPtr).Free();
        }
        public bool Suspend
        {
            get { return tbModel.IsSuspend(); }
            set
            {
                // Setting false leaves the model untouched but still raises the change, so a
                // binding re-reads the actual state from the getter. The run states exclude each
                // other, so the other two are raised as well.
                if (value) tbModel.SetScopeRunState(run_state.Suspend);
                RaisPropertyChanged("Suspend");
                RaisPropertyChanged("Stop");
                RaisPropertyChanged("Run");
            }
        }
        public bool Stop
        {
            get { return tbModel.IsStop(); }
            set
            {
                if (value) tbModel.SetScopeRunState(run_state.Stop);
                RaisPropertyChanged("Suspend");
                RaisPropertyChanged("Stop");
                RaisPropertyChanged("Run");
            }
        }
        public bool Run
        {
            get { return tbModel.IsRun(); }
            set
            {
                if (value) tbModel.SetScopeRunState(run_state.Run);
                RaisPropertyChanged("Suspend");
                RaisPropertyChanged("Stop");
                RaisPropertyChanged("Run");
            }
        }

        /// <summary>
        /// Writes through to the model and raises the change on every set, even when the value is
        /// unchanged. ShowCursor and AutoScaleY behave the same way.
        /// </summary>
        public bool ShowEnd
        {
            get { return Scp.ShowEnd; }
            set
            {
                Scp.ShowEnd = value;
                RaisPropertyChanged("ShowEnd");
            }
        }
        public bool ShowCursor
        {
            get { return Scp.ShowCursor; }
            set
            {
                Scp.ShowCursor = value;
                RaisPropertyChanged("ShowCursor");
            }
        }
        public bool AutoScaleY
        {
            get { return Scp.AutoScaleY; }
            set
            {
                Scp.AutoScaleY = value;
                RaisPropertyChanged("AutoScaleY");
            }
        }
        private XCmd _OpenData;
        /// <summary>
        /// Built on first read and cached, so every later read returns the same command instance.
        /// The other commands follow the same pattern.
        /// </summary>
        public XCmd OpenData
        {
            get
            {
                if (_OpenData == null)
                {
                    _OpenData = new XCmd(o => { tbModel.OpenScopeData(); });
                }
                return _OpenData;
            }
        }
        private XCmd _SaveData;
        public XCmd SaveData
        {
            get
            {
                if (_SaveData == null)
                {
                    _SaveData = new XCmd(o => { tbModel.SaveScopeData(); });
                }
                return _SaveData;
            }
        }
        private XCmd _CmdAutoShow;
        public XCmd CmdAutoShow
        {
            get
            {
                if (_CmdAutoShow == null)
                {
                    _CmdAutoShow = new XCmd(o => { tbModel.AutoShow(); });
                }
                return _CmdAutoShow;
            }
        }
        private XCmd _CmdAutoScalcX;
        public XCmd CmdAutoScalcX
        {
            get
            {
                if (_CmdAutoScalcX == null)
                {
                    _CmdAutoScalcX = new XCmd(o => { tbModel.AutoScaleX_RealTime(); });
                }
                return _CmdAutoScalcX;
            }
        }

        private XCmd _CmdAutoScalcY;
        public XCmd CmdAutoScalcY
        {
            get
            {
                bool ttt = AutoScaleY;
                if (_CmdAutoScalcY == null)
                {
                    _CmdAutoScalcY = new XCmd(o => { tbModel.AutoScaleY_RealTime(); });
                }
                return _CmdAutoScalcY;
            }
        }

        private XCmd _paramCommand;
        public XCmd ParamCommand
        {
            get
            {
                if (_paramCommand == null)
                {
                    // Can run only with a non-null argument whose text is not empty; running it
                    // shows that text in a message box.
                    _paramCommand = new XCmd(o => { System.Windows.MessageBox.Show(o.ToString()); }, o => { return o != null && !string.IsNullOrEmpty(o.ToString()); });
                }
                return _paramCommand;
            }
        }
        private XCmd _CmdRun;
        public XCmd CmdRun
        {
            get
            {
                if (_CmdRun == null)
                {
                    // The lambda reads the field when it runs, by which time the field holds this
                    // command, so the model receives the command itself.
                    _CmdRun = new XCmd(o => { tbModel.CmdRunStar(_CmdRun); });
                }
                return _CmdRun;
            }
        }
    }
}
