/*
 * A motor control panel whose buttons send run, JOG, stop and fault-reset commands through
 * Cscheduler. Run, stop and reset clicks each check the link with Form_ParaEditor.ComDisconnectMsg
 * and then make the call on a new background thread, so the UI thread does not wait on it. JOG
 * buttons make no calls themselves: their mouse handlers set static press/release flags, and four
 * polling threads started in the constructor pick these up, send the command under one shared lock
 * and clear the flag. The run-button images come from an INI file at construction and are then
 * redrawn whenever Cscheduler raises UpdateRunBtnEvent. Closing the form unsubscribes from that
 * event, clears the JOG flags and aborts the workers.
 */
using Modbus;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using MyNamespace;

namespace WELRONOR
{
    public partial class Form_ControlPanel : Form
    {
        /// <summary>
        /// Static state that other classes can also read; ForwardFlag and ReverseFlag mark a
        /// running direction, block JOG presses and choose the run-button images.
        /// </summary>
        public static bool ForwardFlag = false;
        public static bool ReverseFlag = false;
        /// <summary>
        /// Only read in this class: while either is set, the forward and reverse run buttons do
        /// nothing.
        /// </summary>
        public static bool JOGForwardFlag = false;
        public static bool JOGReverseFlag = false; 
        /// <summary>
        /// Handoff between the UI thread and the workers: mouse handlers set a flag, and the
        /// matching worker clears it only after the command has been sent.
        /// </summary>
        public static bool ForwardJOGPressFlag = false;
        public static bool ForwardJOGReleaseFlag = false;
        public static bool ReverseJOGPressFlag = false;
        public static bool ReverseJOGReleaseFlag = false;
        /// <summary>
        /// Shared by all four workers, so a JOG press and a JOG release never reach Cscheduler at
        /// the same time.
        /// </summary>
        private static object o = new object();
        public Form_ControlPanel()
        {
            InitializeComponent();

            // The four workers start before the form loads and are background threads, so they do
            // not keep the process alive after the main window exits.
            ForwardJOGPressThread = new System.Threading.Thread(ForwardJOGPressFunction);
            ForwardJOGPressThread.IsBackground = true;
            ForwardJOGPressThread.Start();

            ForwardJOGReleaseThread = new System.Threading.Thread(ForwardJOGReleaseFunction);
            ForwardJOGReleaseThread.IsBackground = true;
            ForwardJOGReleaseThread.Start();

            ReverseJOGPressThread = new System.Threading.Thread(ReverseJOGPressFunction);
            ReverseJOGPressThread.IsBackground = true;
            ReverseJOGPressThread.Start();

            ReverseJOGReleaseThread = new System.Threading.Thread(ReverseJOGReleaseFunction);
            ReverseJOGReleaseThread.IsBackground = true;
            ReverseJOGReleaseThread.Start();

            // The event may be raised off the UI thread, which is why UpdateButtonState marshals
            // through Invoke.
            Cscheduler.UpdateRunBtnEvent += new Cscheduler.UpdateRunBtnDelegete(UpdateButtonState);

            //从INI读取按钮背景状态
            LoadForwardButtonState();
            LoadReverseButtonState();
        }
        // 从INI读取正转按钮状态
        private void LoadForwardButtonState()
        {
            string image_forward;
            // With no INI file the plain image is shown and ForwardFlag keeps whatever value it
            // already had.
            if (File.Exists(ButtonStateFilePath))
            {
                // TryParse writes false to ForwardFlag when the key is missing or unreadable; for
                // example "True" gives true, while "" or "yes" gives false.
                bool.TryParse(iniFile.ReadINIValue(ButtonStateFilePath, "ControlPanelState", "ForwardFlag"), out ForwardFlag);
                if (ForwardFlag)
                {
                    image_forward = Application.StartupPath + "/pic/pB_keyboard_forward_hover" + ".png";
                    btnForward.Image = Image.FromFile(image_forward);
                }
                else
                {
                    image_forward = Application.StartupPath + "/pic/pB_keyboard_forward" + ".png";
                    btnForward.Image = Image.FromFile(image_forward);
                }
            }
            else
            {
                string image_For = Application.StartupPath + "/pic/pB_keyboard_forward" + ".png";
                btnForward.Image = Image.FromFile(image_For);
            }
        }
        private void LoadReverseButtonState()
        {
            string image_Reverse;
            if (File.Exists(ButtonStateFilePath))
            {
                // Same rule as the forward flag: a missing or unparsable value leaves ReverseFlag
                // false and selects the plain image.
                bool.TryParse(iniFile.ReadINIValue(ButtonStateFilePath, "ControlPanelState", "ReverseFlag "), out ReverseFlag);
                if (ReverseFlag)
                {
                    image_Reverse = Application.StartupPath + "/pic/pB_keyboard_reverse_hover" + ".png";
                    btnReverse.Image = Image.FromFile(image_Reverse);
                }
                else
                {
                    image_Reverse = Application.StartupPath + "/pic/pB_keyboard_reverse" + ".png";
                    btnReverse.Image = Image.FromFile(image_Reverse);
                }
            }
            else
            {
                string image_Rev = Application.StartupPath + "/pic/pB_keyboard_reverse" + ".png";
                btnReverse.Image = Image.FromFile(image_Rev);
            }
        }

        private void Form_ControlPanel_Load(object sender, EventArgs e)
        {
            // The language is read and applied before the fonts are replaced, and the chosen font
            // then goes to every control.
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);   

            // Only the exact value "ZH" selects the Chinese font; any other language gets Times
            // New Roman, both at size 12.
            if (MultiLanguage.lang == "ZH")
            {
                Font f12 = new Font("微软雅黑", 12);
                ChangeFontOfAllControls(this, f12);
            }
            else
            {
                Font f12 = new Font("Times New Roman", 12);
                ChangeFontOfAllControls(this, f12);
            }

            // 加载图像
            string imagePath1 = Application.StartupPath + "/pic/pB_keyboard_forwardJOG_hover" + ".png";
            // The four JOG images are read once here and cached, so the JOG mouse handlers can
            // swap images without reading files.
            JOGForwardDownImage = Image.FromFile(imagePath1);
            string imagePath2 = Application.StartupPath + "/pic/pB_keyboard_forwardJOG" + ".png";
            JOGForwardUpImage = Image.FromFile(imagePath2);
            string imagePath3 = Application.StartupPath + "/pic/pB_keyboard_reverseJOG_hover" + ".png";
            JOGReverseDownImage = Image.FromFile(imagePath3);
            string imagePath4 = Application.StartupPath + "/pic/pB_keyboard_reverseJOG" + ".png";
            JOGReverseUpImage = Image.FromFile(imagePath4);
        }

        // 线程函数ForwardJOG
        private static void ForwardJOGPressFunction()
        {
            // Polls the flag; once it is set, it sends one press under the lock, clears the flag
            // and pauses 50 ms before polling again.
            while(true)
            {
                if (ForwardJOGPressFlag)
                {
                    Console.WriteLine("ForwardJOGPressFunction :ForwardJOGPressFlag = " + ForwardJOGPressFlag.ToString());
                    lock (o)
                    {
                        // 执行ForwardJOG函数
                        Cscheduler.General_Inveter_ForwardJOG_MouseDown();
                    }
                    // Clearing only after the send is what holds back the forward release worker
                    // until this press has gone out.
                    ForwardJOGPressFlag = false;
                    System.Threading.Thread.Sleep(50);
                }
            }
        }   
        /// <summary>
        /// Both release workers send the same MouseUp command. A release waits until the press
        /// flagged before it has been sent (its worker clears the flag after sending), so a quick
        /// click never sends the release first.
        /// </summary>
        private static void ForwardJOGReleaseFunction()
        {
            while(true)
            {
                // Example: MouseDown sets the press flag and MouseUp comes 20 ms later; this loop
                // sees the press still pending and waits, the press worker sends and clears its
                // flag, and only then is MouseUp sent.
                if (ForwardJOGReleaseFlag && !ForwardJOGPressFlag)
                {
                    Console.WriteLine("ForwardJOGReleaseFunction :ForwardJOGReleaseFlag = " + ForwardJOGReleaseFlag.ToString());
                    lock (o)
                    {
                        // 执行JOG释放函数
                        Cscheduler.General_Inveter_JOG_MouseUp();
                    }
                    // A second MouseUp that arrives during the send only sets an already-true
                    // flag, so both releases collapse into one command.
                    ForwardJOGReleaseFlag = false;
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Mirrors the forward press worker with the reverse command, without console output.
        /// </summary>
        private static void ReverseJOGPressFunction()
        {
            while (true)
            {
                if (ReverseJOGPressFlag)
                {
                    lock (o)
                    {
                        // 执行ReverseJOG函数
                        Cscheduler.General_Inveter_ReverseJOG_MouseDown();
                    }
                    ReverseJOGPressFlag = false;
                    System.Threading.Thread.Sleep(50);
                }
            }
        }
        /// <summary>
        /// Sends the same MouseUp command as the forward release worker, but waits only on the
        /// reverse press flag.
        /// </summary>
        private static void ReverseJOGReleaseFunction()
        {
            while (true)
            {
                if (ReverseJOGReleaseFlag && !ReverseJOGPressFlag)
                {
                    lock (o)
                    {
                        // 执行JOG释放函数
                        Cscheduler.General_Inveter_JOG_MouseUp();
                    }
                    ReverseJOGReleaseFlag = false;
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first and gives every control the same Font instance.
        /// </summary>
        private void UpdateFontOfAllControls(Control.ControlCollection controls, Font newFont)
        {
            foreach (Control control in controls)
            {
                // 更改当前控件的字体
                control.Font = newFont;

                // 如果控件包含子控件，则递归地更改其字体
                if (control.HasChildren)
                {
                    UpdateFontOfAllControls(control.Controls, newFont);
                }
            }
        }
        /// <summary>
        /// Only child controls are changed; the form's own Font property keeps its designer value.
        /// </summary>
        private void ChangeFontOfAllControls(Form form, Font newFont)
        {
            UpdateFontOfAllControls(form.Controls, newFont);
        }

        // 定义一个更新加载按钮状态的委托方法
        public void UpdateButtonState(bool state)
        {
            // Skipped when the form has no window handle yet; Invoke runs the update on the UI
            // thread and blocks the caller until it finishes, and the empty catch discards any
            // error, including a missing image file.
            try
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // When state is true, forward wins if both flags are set, and if neither
                        // is set the images stay as they are; false always shows both plain
                        // images.
                        if (state)
                        {
                            // 根据ForwardFlag更新按钮背景
                            if (ForwardFlag)
                            {
                                // 使用正向按钮的按下背景
                                string image_forwardON = Application.StartupPath + "/pic/pB_keyboard_forward_hover" + ".png";
                                btnForward.Image = Image.FromFile(image_forwardON);
                                string image_reverseOFF = Application.StartupPath + "/pic/pB_keyboard_reverse" + ".png";
                                btnReverse.Image = Image.FromFile(image_reverseOFF);
                            }
                            // 根据的ReverseFlag更新按钮背景
                            else if (ReverseFlag)
                            {
                                string image_reverseON = Application.StartupPath + "/pic/pB_keyboard_reverse_hover" + ".png";
                                btnReverse.Image = Image.FromFile(image_reverseON);
                                string image_forwardOFF = Application.StartupPath + "/pic/pB_keyboard_forward" + ".png";
                                btnForward.Image = Image.FromFile(image_forwardOFF);
                            }
                        }
                        else
                        {
                            string image_forwardOFF = Application.StartupPath + "/pic/pB_keyboard_forward" + ".png";
                            btnForward.Image = Image.FromFile(image_forwardOFF);
                            string image_reverseOFF = Application.StartupPath + "/pic/pB_keyboard_reverse" + ".png";
                            btnReverse.Image = Image.FromFile(image_reverseOFF);
                        }
                    }));
                }
            }
            catch
            {
                
            }

        }

        #region --电机运行相关操作--
        private void btnForward_Click(object sender, EventArgs e)
        {
            // Pumps pending window messages and then blocks the UI thread for 50 ms before any
            // check is made.
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
            // A true result means the link is down, and the click ends without sending anything.
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // A run request during JOG is dropped without any message.
            if (JOGForwardFlag || JOGReverseFlag)
            {
                return;
            }

            // A new thread for each click, so two quick clicks can send two run commands.
            System.Threading.Thread readRegG_thread = new System.Threading.Thread(() =>
            {
                Cscheduler.General_Inveter_Forward();
            });
            readRegG_thread.IsBackground = true;
            readRegG_thread.Start();

        }
        private void btnReverse_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            if (JOGForwardFlag || JOGReverseFlag)
            {
                return;
            }
            // Same pattern as the forward run: a new background thread for each accepted click.
            System.Threading.Thread readRegG_thread = new System.Threading.Thread(() =>
            {
                Cscheduler.General_Inveter_Reverse();
            });
            readRegG_thread.IsBackground = true;
            readRegG_thread.Start();        
        }

        private void btnForwardJOG_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed image is shown before the checks; if the link is down the handler
            // returns and the image stays pressed until MouseUp restores it.
            btnForwardJOG.Image = JOGForwardDownImage;
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // The refusal restores the released image; only an accepted press is sent.
            if (ForwardFlag || ReverseFlag)
            {
                MessageBox.Show(MultiLanguage.GetText("INF_StopPrompt", "请先点击停止按钮！"));
                btnForwardJOG.Image = JOGForwardUpImage;
                return;
            }
            // Only raises the flag; ForwardJOGPressFunction sends the command on its own thread.
            ForwardJOGPressFlag = true;
        }
        private void btnForwardJOG_MouseUp(object sender, MouseEventArgs e)
        {
            // Set unconditionally, so a JOG release is sent even when the press was refused or the
            // link was down.
            ForwardJOGReleaseFlag = true;
            btnForwardJOG.Image = JOGForwardUpImage;
        }

        private void btnReverseJOG_MouseDown(object sender, MouseEventArgs e)
        {
            // Mirrors the forward JOG press: the image changes first, and an accepted press only
            // sets the flag.
            btnReverseJOG.Image = JOGReverseDownImage;
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            if (ForwardFlag || ReverseFlag)
            {
                MessageBox.Show(MultiLanguage.GetText("INF_StopPrompt", "请先点击停止按钮！"));
                btnReverseJOG.Image = JOGReverseUpImage;
                return;
            }
            // Handed to ReverseJOGPressFunction, which sends it under the shared lock.
            ReverseJOGPressFlag = true;
        }
        private void btnReverseJOG_MouseUp(object sender, MouseEventArgs e)
        {
            // Like the forward release, this fires even after a refused press, so the release
            // worker still sends MouseUp.
            ReverseJOGReleaseFlag = true;
            btnReverseJOG.Image = JOGReverseUpImage;
        }
        #endregion

        #region --电机停止相关操作--
        private void btnSlowStop_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed image is read from disk on every press; with no MouseUp handler it stays
            // until the pointer leaves the button.
            string image_path = Application.StartupPath + "/pic/pB_keyboard_slowstop_hover" + ".png";
            btnSlowStop.Image = Image.FromFile(image_path);          
        }
        private void btnSlowStop_MouseLeave(object sender, EventArgs e)
        {
            string image_path = Application.StartupPath + "/pic/pB_keyboard_slowstop" + ".png";
            btnSlowStop.Image = Image.FromFile(image_path);
        }
        private void btnSlowStop_Click(object sender, EventArgs e)
        {
            // Stop commands are blocked only by a lost link, not by the run or JOG flags, and they
            // do not take the JOG lock.
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            System.Threading.Thread readRegG_thread = new System.Threading.Thread(() =>
            {
                Cscheduler.General_Inveter_SlowStop();
            });
            readRegG_thread.IsBackground = true;
            readRegG_thread.Start();
        }
               
        private void btnFastStop_MouseDown(object sender, MouseEventArgs e)
        {
            string image_path = Application.StartupPath + "/pic/pB_keyboard_faststop_hover" + ".png";
            btnFastStop.Image = Image.FromFile(image_path);
        }
        private void btnFastStop_MouseLeave(object sender, EventArgs e)
        {
            string image_path = Application.StartupPath + "/pic/pB_keyboard_faststop" + ".png";
            btnFastStop.Image = Image.FromFile(image_path);
        }
        private void btnFastStop_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // Fast stop follows the same pattern: one background thread for each click.
            System.Threading.Thread readRegG_thread = new System.Threading.Thread(() =>
            {
                Cscheduler.General_Inveter_FastStop();
            });
            readRegG_thread.IsBackground = true;
            readRegG_thread.Start();
        }

        private void btnFreeStop_MouseDown(object sender, MouseEventArgs e)
        {
            string image_path = Application.StartupPath + "/pic/pB_keyboard_freestop_hover" + ".png";
            btnFreeStop.Image = Image.FromFile(image_path);
        }
        private void btnFreeStop_MouseLeave(object sender, EventArgs e)
        {
            string image_path = Application.StartupPath + "/pic/pB_keyboard_freestop" + ".png";
            btnFreeStop.Image = Image.FromFile(image_path);
        }
        private void btnFreeStop_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }

            // Free stop follows the same pattern: one background thread for each click.
            System.Threading.Thread readRegG_thread = new System.Threading.Thread(() =>
            {
                Cscheduler.General_Inveter_FreeStop();
            });
            readRegG_thread.IsBackground = true;
            readRegG_thread.Start();
        }

        private void btnFaultReset_MouseDown(object sender, MouseEventArgs e)
        {
            string image_path = Application.StartupPath + "/pic/pB_keyboard_faultreset_hover" + ".png";
            btnFaultReset.Image = Image.FromFile(image_path);
        }
        private void btnFaultReset_MouseLeave(object sender, EventArgs e)
        {
            string image_path = Application.StartupPath + "/pic/pB_keyboard_faultreset" + ".png";
            btnFaultReset.Image = Image.FromFile(image_path);
        }
        private void btnFaultReset_Click(object sender, EventArgs e)
        {
            if (Form_ParaEditor.ComDisconnectMsg())
            {
                return;
            }
            // Fault reset runs on its own thread like the stop commands, with no other
            // precondition.
            System.Threading.Thread readRegG_thread = new System.Threading.Thread(() =>
            {
                Cscheduler.General_Inveter_FaultReset();
            });
            readRegG_thread.IsBackground = true;
            readRegG_thread.Start();
        }
        #endregion
        private void Form_ControlPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribing first means Cscheduler stops invoking into this form; the static JOG
            // flags are then cleared so a pending command is not sent, and so a later instance
            // starts from a clean state.
            Cscheduler.UpdateRunBtnEvent -= UpdateButtonState;
            ForwardJOGPressFlag = false;
            ForwardJOGReleaseFlag = false;
            ReverseJOGPressFlag = false;
            ReverseJOGReleaseFlag = false;
            if (ForwardJOGPressThread != null && ForwardJOGPressThread.IsAlive)
            {
                ForwardJOGPressThread.Abort();
            }
            if (ForwardJOGReleaseThread != null && ForwardJOGReleaseThread.IsAlive)
            {
                ForwardJOGReleaseThread.Abort();
            }
            if (ReverseJOGPressThread != null && ReverseJOGPressThread.IsAlive)
            {
                ReverseJOGPressThread.Abort();
            }
            if (ReverseJOGReleaseThread != null && ReverseJOGReleaseThread.IsAlive)
            {
                ReverseJOGReleaseThread.Abort();
            }
        }
        // 定义成员
        private Image JOGForwardDownImage;
        /// <summary>
        /// Set in Form_ControlPanel_Load and reused by the JOG mouse handlers.
        /// </summary>
        private Image JOGForwardUpImage;
        private Image JOGReverseDownImage;
        private Image JOGReverseUpImage;

        /// <summary>
        /// Kept so FormClosing can check each worker and abort it.
        /// </summary>
        private System.Threading.Thread ForwardJOGPressThread;
        private System.Threading.Thread ForwardJOGReleaseThread;
        private System.Threading.Thread ReverseJOGPressThread;
        private System.Threading.Thread ReverseJOGReleaseThread;

    }
}
