using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace WELRONOR.Tests
{
    /// <summary>Runs the program's windows in the test: pumps messages and answers message boxes.</summary>
    internal static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        /// <summary>The file the next open or save dialog answers with.</summary>
        public static string DialogFile;
        /// <summary>While this holds, message boxes wait unanswered, as for a user who is away.</summary>
        public static Func<bool> HoldBoxes = () => false;
        private static System.Windows.Forms.Timer boxCloser;

        /// <summary>From now on every message box is answered with OK (or closed) and its text kept.</summary>
        public static void AnswerMessageBoxes()
        {
            if (boxCloser != null) return;
            boxCloser = new System.Windows.Forms.Timer { Interval = 100 };
            boxCloser.Tick += (s, e) =>
            {
                if (HoldBoxes()) return;
                var forms = Application.OpenForms.Cast<Form>().ToList();
                // a message box first: a file dialog waits under the box it shows
                bool boxShown = forms.Any(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                foreach (Form f in forms)
                {
                    if (f.GetType().Name == "DialogForm" && f.Visible && DialogFile != null && !boxShown)
                    {
                        // Mono's file dialog: the file name box, then Open or Save (posted, so that a
                        // box the dialog shows in turn is answered by a later tick)
                        All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = DialogFile;
                        Button open = All(f).OfType<Button>().First(b => new[] { "Open", "Save" }.Contains(b.Text.Replace("&", "")));
                        f.BeginInvoke(new Action(open.PerformClick));
                        continue;
                    }
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                    Messages.Add(f.Text);
                    // answered on the box's own thread, after this tick
                    Action answer = () =>
                    {
                        Button ok = All(f).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK || b.DialogResult == DialogResult.Yes
                            || new[] { "OK", "Yes" }.Contains(b.Text.Replace("&", "")));
                        if (ok != null) ok.PerformClick(); else f.Close();
                    };
                    f.BeginInvoke(answer);
                }
            };
            boxCloser.Start();
        }

        /// <summary>A null family keeps the guide's first device (servo).</summary>
        public static Form_GuideMain GuideAtPage4(string family = "伺服系统", string language = "ZH")
        {
            AnswerMessageBoxes();
            Messages.Clear();
            CGlobal.setCommFlag(false);
            Form_Main.FullReadParaFinishFlag = false;
            // the last test's drive is gone: its line is closed, as unplugging it would
            if (Form_GuidePage4.comm.IsOpen) Form_GuidePage4.comm.Close();
            Form_GuideMain.page = 1;
            Form_GuideMain.form_list.Clear();
            var guide = new Form_GuideMain();
            guide.Show();
            Find<RadioButton>(guide, "radioButton" + language).Checked = true;
            Find<Button>(guide, "buttonNext").PerformClick();
            if (family != null) Find<ComboBox>(guide, "comboBoxDevice").SelectedItem = family;
            Find<Button>(guide, "buttonNext").PerformClick();
            Find<Button>(guide, "buttonNext").PerformClick();
            Application.DoEvents();
            Form_GuidePage4.comPort = StandInDrive.Link;
            return guide;
        }

        /// <summary>Walks the guide to Finish with the drive answering; the main window, its first full read done.</summary>
        public static Form_Main Connected(string family = "伺服系统", string language = "ZH")
        {
            Finish(GuideAtPage4(family, language));
            Xunit.Assert.True(WaitFor(() => Form_Main.FullReadParaFinishFlag, 20000));
            return Application.OpenForms.OfType<Form_Main>().Last(f => f.Visible);
        }

        /// <summary>Opens a document as the menu and the tree do, and finds it in the main window.</summary>
        public static T Document<T>(Form_Main main, string caption) where T : Form
        {
            main.ShowContent(caption);
            Application.DoEvents();
            return All(main).OfType<T>().Single();
        }

        public static bool MainWindowShown()
        {
            return Application.OpenForms.OfType<Form_Main>().Any(f => f.Visible);
        }

        public static void Finish(Form_GuideMain guide)
        {
            foreach (var f in Application.OpenForms.OfType<Form_Main>().ToList()) f.Hide();
            Find<Button>(guide, "buttonFinish").PerformClick();
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>A menu item, however deep, of the window's menu bar.</summary>
        public static ToolStripMenuItem MenuItem(Control root, Func<ToolStripMenuItem, bool> match)
        {
            return All(root).OfType<MenuStrip>().SelectMany(m => m.Items.OfType<ToolStripMenuItem>()).SelectMany(Items).First(match);
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripMenuItem item)
        {
            yield return item;
            foreach (var child in item.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(Items))
            {
                yield return child;
            }
        }

        /// <summary>A left click in the middle of the bounds, as the mouse gives it to the control.</summary>
        public static void Click(Control control, System.Drawing.Rectangle bounds)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { e });
            }
            Application.DoEvents();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return All(root).OfType<T>().First(c => c.Name == name);
        }

        /// <summary>Pumps messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }

    /// <summary>The stand-in drive of stubs/drive on a virtual serial line, for one test.</summary>
    internal sealed class StandInDrive : IDisposable
    {
        public const string Link = "/dev/ttyUSB9";
        private readonly Process process;

        public StandInDrive(string family, int baud = 0)
        {
            string book = family == "servo" ? "servo/EA180/EA180_V105.xlsx" : "general_Inveter/EM730/EM730_V730.xlsx";
            process = Process.Start(new ProcessStartInfo("python3",
                "drive.py " + family + " projects/Configration/chinese/" + book + " --link " + Link + (baud > 0 ? " --baud " + baud : ""))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            });
            string first = process.StandardOutput.ReadLine();
            if (first == null || !first.StartsWith("drive:")) throw new InvalidOperationException("stand-in drive did not start: " + first);
        }

        public string Get(int address)
        {
            process.StandardInput.WriteLine("get 0x" + address.ToString("X"));
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && line.StartsWith("drive:")) { }
            return line;
        }

        public void Set(int address, int value)
        {
            Panel("set 0x" + address.ToString("X") + " " + value);
        }

        /// <summary>A line typed on the drive's panel.</summary>
        public void Panel(string command)
        {
            process.StandardInput.WriteLine(command);
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && line.StartsWith("drive:")) { }
        }

        public void Dispose()
        {
            try { process.Kill(); process.WaitForExit(2000); } catch (InvalidOperationException) { }
            if (File.Exists(Link)) File.Delete(Link);
        }
    }
}
