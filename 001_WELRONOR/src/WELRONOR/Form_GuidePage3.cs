/*
 * Collects the project folder and name into statics and creates the folder when the page is
 * hidden. The defaults are a projects folder under the program's own folder and a name stamped
 * with the time.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WELRONOR
{
    /// <summary>Guide page 3: the project folder and name. The folder is created, since Save Project writes into it.</summary>
    public class Form_GuidePage3 : Form
    {
        public static string projectsPath;
        public static string projectsName;

        private readonly TextBox textBoxPath = new TextBox { Name = "textBoxPath" };
        private readonly TextBox textBoxName = new TextBox { Name = "textBoxName" };

        public Form_GuidePage3()
        {
            Text = MultiLanguage.GetText("INF_ProjectSetting", "工程设置");
            projectsPath = Path.Combine(Application.StartupPath, "projects");
            // The name carries the local time to the second, so each guide proposes a name of its
            // own.
            projectsName = "Project_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            var labelPath = new Label { Name = "labelProjectPath", Text = "工程路径", Left = 40, Top = 80, Width = 120 };
            var labelName = new Label { Name = "labelProjectName", Text = "工程名称", Left = 40, Top = 140, Width = 120 };
            var buttonBrowse = new Button { Name = "buttonBrowse", Text = "...", Left = 580, Top = 78, Width = 50 };
            textBoxPath.SetBounds(170, 78, 400, 27);
            textBoxName.SetBounds(170, 138, 400, 27);
            textBoxPath.Text = projectsPath;
            textBoxName.Text = projectsName;
            // The statics follow every keystroke, and a folder picked with the browse button
            // reaches projectsPath through this same handler.
            textBoxPath.TextChanged += (s, e) => projectsPath = textBoxPath.Text;
            textBoxName.TextChanged += (s, e) => projectsName = textBoxName.Text;
            buttonBrowse.Click += (s, e) =>
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = projectsPath })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        textBoxPath.Text = dialog.SelectedPath;
                    }
                }
            };
            // This runs on every hide, so going back and changing the name creates the new folder
            // as well. CreateDirectory does nothing when the folder already exists.
            VisibleChanged += (s, e) => { if (!Visible) CreateProjectFolder(); };
            Controls.AddRange(new Control[] { labelPath, labelName, textBoxPath, textBoxName, buttonBrowse });
        }

        /// <summary>Creates the project folder when the page is left.</summary>
        public static void CreateProjectFolder()
        {
            try
            {
                Directory.CreateDirectory(Path.Combine(projectsPath, projectsName));
            }
            catch (Exception ex)
            {
                // An invalid path or name is reported in a message box, and the guide goes on with
                // nothing created.
                MessageBox.Show(ex.Message, MultiLanguage.GetText("INF_Information", "提示"));
            }
        }
    }
}
