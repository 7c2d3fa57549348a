using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using MyNamespace;
using Xscope.Model;

namespace WELRONOR
{
    /// <summary>
    /// The picture and toolbar both oscilloscopes share: draws a ScopeModel with GDI+ (grid, each
    /// channel, cursors) and drives it through ToolBarModel: run / stop / suspend, auto-scale,
    /// save and open a waveform, end points, cursors A/B, channel selection, offset and scale.
    /// </summary>
    public class ScopeView : UserControl
    {
        public readonly ScopeModel Scp;
        public readonly ToolBarModel ToolBar;
        private readonly Panel canvas = new DoubleBufferedPanel { Name = "canvas", Dock = DockStyle.Fill, BackColor = Color.Black };
        private readonly Label labelReadout = new Label { Name = "labelReadout", Dock = DockStyle.Bottom, Height = 54 };
        private readonly Timer refresh = new Timer { Interval = 200 };
        private bool draggingCursor;

        private class DoubleBufferedPanel : Panel
        {
            public DoubleBufferedPanel()
            {
                DoubleBuffered = true;
            }
        }

        public ScopeView(ScopeModel scope)
        {
            Scp = scope;
            ToolBar = new ToolBarModel(scope);
            Scp.SetMultiLanguage(MultiLanguage.lang);
            var tools = new ToolStrip { Name = "scopeTools", Dock = DockStyle.Top };
            AddTool(tools, "tsbRun", "运行", () => ToolBar.SetScopeRunState(run_state.Run));
            AddTool(tools, "tsbStop", "停止", () => ToolBar.SetScopeRunState(run_state.Stop));
            AddTool(tools, "tsbSuspend", "暂停", () => ToolBar.SetScopeRunState(run_state.Suspend));
            AddTool(tools, "tsbAutoX", "自动X", () => ToolBar.AutoScaleX_RealTime());
            AddTool(tools, "tsbAutoY", "自动Y", () => ToolBar.AutoScaleY_RealTime());
            AddTool(tools, "tsbSave", "保存波形", () => ToolBar.SaveScopeData());
            AddTool(tools, "tsbOpen", "打开波形", () => ToolBar.OpenScopeData());
            AddTool(tools, "tsbEnds", "端点", () => Scp.ShowEnd = !Scp.ShowEnd);
            AddTool(tools, "tsbCursor", "游标", () => Scp.ShowCursor = !Scp.ShowCursor);
            AddTool(tools, "tsbNext", "下一通道", () => Scp.SelctNextChanle());
            AddTool(tools, "tsbUp", "上移", () => Offset(10));
            AddTool(tools, "tsbDown", "下移", () => Offset(-10));
            AddTool(tools, "tsbZoomIn", "放大", () => Scp.SetCurDataScale(0.1));
            AddTool(tools, "tsbZoomOut", "缩小", () => Scp.SetCurDataScale(-0.1));
            Controls.Add(canvas);
            Controls.Add(labelReadout);
            Controls.Add(tools);
            canvas.Paint += (s, e) => Draw(e.Graphics);
            canvas.Resize += (s, e) => { Scp.RenderSize = new System.Windows.Size(Math.Max(1, canvas.Width), Math.Max(1, canvas.Height)); canvas.Invalidate(); };
            canvas.MouseDown += CanvasMouseDown;
            canvas.MouseMove += CanvasMouseMove;
            canvas.MouseUp += (s, e) => { draggingCursor = false; Scp.ReleasedCursorMovObj(); };
            refresh.Tick += (s, e) => { if (Scp.RunState == run_state.Run) canvas.Invalidate(); };
            refresh.Start();
        }

        private void AddTool(ToolStrip tools, string name, string text, Action action)
        {
            var item = new ToolStripButton(text) { Name = name };
            item.Click += (s, e) => { action(); RefreshView(); };
            tools.Items.Add(item);
        }

        private void Offset(double pixels)
        {
            if (Scp.ChannelCount == 0)
            {
                return;
            }
            Scp.SetCurOffsetYBegin();
            Scp.SetCurOffsetY(pixels);
        }

        /// <summary>Redraws, from any thread.</summary>
        public void RefreshView()
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action(RefreshView));
                return;
            }
            canvas.Invalidate();
        }

        private void CanvasMouseDown(object sender, MouseEventArgs e)
        {
            if (Scp.ShowCursor && Scp.GetCursorMovObj(e.X, e.Y))
            {
                draggingCursor = true;
            }
            else
            {
                Scp.SelctChanleMouseClick(new System.Windows.Point(e.X, e.Y));
            }
            canvas.Invalidate();
        }

        private void CanvasMouseMove(object sender, MouseEventArgs e)
        {
            Scp.mousePointCur = new System.Windows.Point(e.X, e.Y);
            if (draggingCursor)
            {
                Scp.SetCursorMovPos(Scp, e.X);
            }
            canvas.Cursor = Scp.ShowCursor && Scp.MouseIsInCursor(e.X, e.Y) ? Cursors.SizeWE : Cursors.Cross;
            canvas.Invalidate();
        }

        private void Draw(Graphics g)
        {
            if (canvas.Width < 2 || canvas.Height < 2)
            {
                return;
            }
            Scp.RenderSize = new System.Windows.Size(canvas.Width, canvas.Height);
            try
            {
                Scp.UpdataScreenData();
                Scp.DrawBgGd(g);
                Scp.DrawChanlesData(g);
                if (Scp.ChannelCount > 0 && Scp.ChanleList[0].ScreenData.Count > 0)
                {
                    Scp.DrawCursor(g);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("scope: " + ex.Message);
            }
            labelReadout.Text = Readout();
            // a line a channel: the readout grows with the channels shown
            labelReadout.Height = Math.Max(54, TextRenderer.MeasureText(labelReadout.Text, labelReadout.Font).Height + 6);
        }

        /// <summary>Each channel's value under the mouse and, with the cursors shown, their span, max and min.</summary>
        public string Readout()
        {
            var text = new StringBuilder();
            foreach (var ch in Scp.ChanleList.ToList())
            {
                text.Append("[CH" + ch.Index + "] " + ch.Name + " = " + ch.MouseValue);
                if (Scp.ShowCursor)
                {
                    text.Append("  " + ch.CursorTimeSpanStr + "  " + ch.CursorMaxStr + "  " + ch.CursorMinStr);
                }
                text.AppendLine();
            }
            return text.ToString();
        }

        /// <summary>The oscilloscope settings of the project (Save Project writes them).</summary>
        public static string ConfigPath
        {
            get { return Path.Combine(Form_GuidePage3.projectsPath ?? "", Form_GuidePage3.projectsName ?? "", "OscConfig.ini"); }
        }

        /// <summary>Keeps the settings controls (combo index or number) in the project's file.</summary>
        public static void SaveSettings(string section, Control[] controls)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            var ini = new IniFile();
            foreach (Control c in controls)
            {
                var box = c as ComboBox;
                ini.WriteINIValue(ConfigPath, section, c.Name, box != null ? box.SelectedIndex.ToString() : ((NumericUpDown)c).Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>Sets the settings controls from the project's file, where it holds them.</summary>
        public static void LoadSettings(string section, Control[] controls)
        {
            var ini = new IniFile();
            foreach (Control c in controls)
            {
                decimal value;
                if (!decimal.TryParse(ini.ReadINIValue(ConfigPath, section, c.Name), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    continue;
                }
                var box = c as ComboBox;
                if (box != null && value >= 0 && value < box.Items.Count)
                {
                    box.SelectedIndex = (int)value;
                }
                var number = c as NumericUpDown;
                if (number != null && value >= number.Minimum && value <= number.Maximum)
                {
                    number.Value = value;
                }
            }
        }

        /// <summary>The parameters of a catalog group (its 256-register block), in address order.</summary>
        internal static Cparameter.ParameterItem[] GroupItems(int baseAddress)
        {
            return GroupInfo.groupParametersMap.Where(p => (p.Key & 0xFF00) == baseAddress && p.Value.ItemName != null)
                .OrderBy(p => p.Key).Select(p => p.Value).ToArray();
        }

        /// <summary>10^decimals of the parameter: the divisor of its labels.</summary>
        internal static short Accuracy(Cparameter.ParameterItem item)
        {
            uint dots = item.Attribution.s_attr.dots;
            return (short)(dots >= 1 && dots <= 4 ? Math.Pow(10, dots) : 1);
        }

        /// <summary>One combo box a channel, listing the signals, from the given row of a settings panel on.</summary>
        internal static void SignalBoxes(Control panel, string name, Cparameter.ParameterItem[] signals, ComboBox[] boxes, int firstRow)
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i] = new ComboBox { Name = name + i, DropDownStyle = ComboBoxStyle.DropDownList };
                boxes[i].Items.AddRange(signals.Select(p => (object)(p.ItemName + " " + p.FuncName)).ToArray());
                boxes[i].SelectedIndex = signals.Length > 0 ? i % signals.Length : -1;
                Setting(panel, MultiLanguage.GetText("INF_Channel", "通道") + (i + 1), boxes[i], firstRow + i);
            }
        }

        /// <summary>A labelled settings control at the given row of a settings panel.</summary>
        public static T Setting<T>(Control panel, string label, T control, int row) where T : Control
        {
            panel.Controls.Add(new Label { Text = label, Bounds = new Rectangle(8, 10 + 30 * row, 130, 24) });
            control.Bounds = new Rectangle(140, 8 + 30 * row, 140, 24);
            panel.Controls.Add(control);
            return control;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                refresh.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
