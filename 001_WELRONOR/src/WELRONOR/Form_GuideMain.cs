/*
 * Runs the start-up guide as one window that hosts four page forms in a panel and shows one page
 * at a time. ShowPage is the only place the page changes. Leaving page 1 applies the chosen
 * language, and leaving page 4 raises its hide event. The buttons are enabled from the page number
 * and from page 2's model. Finish raises the finish event for the pages, copies page 4's link
 * settings into the communication test, sets the global finished flag and hides the window.
 * Closing without that flag ends the application.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WELRONOR
{
    /// <summary>
    /// The start-up guide: language, device, project and communication pages, with Back, Next and
    /// Finish. It is the form Application.Run holds, so after Finish it hides instead of closing.
    /// </summary>
    public class Form_GuideMain : Form
    {
        /// <summary>The current page, 1-based.</summary>
        public static int page = 1;
        /// <summary>The pages, all created up front: page 4 listens to page 2 from its constructor.</summary>
        public static List<Form> form_list = new List<Form>();

        public delegate void GuidePage4HideDelegete();
        public static event GuidePage4HideDelegete GuidePage4HideEvent;
        public delegate void ComboBoxUpdataDelegete();
        public static event ComboBoxUpdataDelegete ComboBoxUpdataEvent;
        public delegate void FinishClickDelegete();
        public static event FinishClickDelegete FinishClickEvent;

        private readonly Panel panelPage = new Panel();
        private readonly Label labelStep = new Label();
        private readonly Button buttonBack = new Button();
        private readonly Button buttonNext = new Button();
        private readonly Button buttonFinish = new Button();
        private readonly Button buttonCancel = new Button();

        public Form_GuideMain()
        {
            // Pages of an earlier guide must not answer this guide's Finish.
            FinishClickEvent = null;
            Text = MultiLanguage.GetText("INF_Guide", "向导");
            ClientSize = new Size(720, 520);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            labelStep.SetBounds(12, 8, 690, 28);
            panelPage.SetBounds(12, 40, 696, 420);
            buttonBack.SetBounds(300, 474, 96, 32);
            buttonNext.SetBounds(402, 474, 96, 32);
            buttonFinish.SetBounds(504, 474, 96, 32);
            buttonCancel.SetBounds(606, 474, 96, 32);
            buttonBack.Name = "buttonBack";
            buttonNext.Name = "buttonNext";
            buttonFinish.Name = "buttonFinish";
            buttonCancel.Name = "buttonCancel";
            // On page 1, Back asks for page 0, and on the last page Next asks for page 5; the
            // range check in ShowPage ignores both.
            buttonBack.Click += (s, e) => ShowPage(page - 1);
            buttonNext.Click += (s, e) => ShowPage(page + 1);
            buttonFinish.Click += (s, e) => Finish();
            buttonCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { labelStep, panelPage, buttonBack, buttonNext, buttonFinish, buttonCancel });
            // The pages are made once per process. A later guide reuses the same instances, and
            // adding them to its panel moves them out of the old one.
            if (form_list.Count == 0)
            {
                form_list.Add(new Form_GuidePage1());
                form_list.Add(new Form_GuidePage2());
                form_list.Add(new Form_GuidePage3());
                form_list.Add(new Form_GuidePage4());
            }
            foreach (Form f in form_list)
            {
                // A Form has to stop being top-level before it can be added to another control's
                // Controls.
                f.TopLevel = false;
                f.FormBorderStyle = FormBorderStyle.None;
                f.Dock = DockStyle.Fill;
                panelPage.Controls.Add(f);
            }
            // page is static and is not reset, so a later guide opens on the page the last one was
            // on. Called with the same number, ShowPage only sets visibility, texts and buttons.
            ShowPage(page);
        }

        private void ShowPage(int newPage)
        {
            if (newPage < 1 || newPage > form_list.Count)
            {
                return;
            }
            // Only a move away from page 1 applies the language, so Back and Next among pages 2 to
            // 4 leave it unchanged. The event lets listeners refill their lists in the new
            // language.
            if (page == 1 && newPage != 1)
            {
                // Leaving the language page: the choice becomes the program's language.
                MultiLanguage.ChangeLanguage(Form_GuidePage1.language);
                if (ComboBoxUpdataEvent != null)
                {
                    ComboBoxUpdataEvent();
                }
            }
            // This is raised before page changes, so handlers still see 4 as the current page.
            if (page == 4 && newPage != 4 && GuidePage4HideEvent != null)
            {
                GuidePage4HideEvent();
            }
            page = newPage;
            for (int i = 0; i < form_list.Count; i++)
            {
                form_list[i].Visible = i == page - 1;
            }
            // With the Chinese texts this reads, for example, "步骤 2 / 4  选择设备".
            labelStep.Text = MultiLanguage.GetText("INF_Step", "步骤") + " " + page + " / " + form_list.Count + "  " + form_list[page - 1].Text;
            buttonBack.Text = MultiLanguage.GetText("INF_Back", "上一步");
            buttonNext.Text = MultiLanguage.GetText("INF_Next", "下一步");
            buttonFinish.Text = MultiLanguage.GetText("INF_Finish", "完成");
            buttonCancel.Text = MultiLanguage.GetText("INF_Cancel", "取消");
            buttonBack.Enabled = page > 1;
            // Next stays disabled on page 2 until a model is chosen, and on the last page.
            // Example: on page 2 with devceModel null, Back is on, Next is off and Finish is off.
            buttonNext.Enabled = page < form_list.Count && (page != 2 || Form_GuidePage2.devceModel != null);
            buttonFinish.Enabled = page == form_list.Count;
        }

        /// <summary>Lets page 2 enable Next once a model is chosen.</summary>
        internal void RefreshButtons()
        {
            ShowPage(page);
        }

        private void Finish()
        {
            // The button is disabled first, so a second click cannot start Finish again while the
            // handlers run; they run on this thread under the wait cursor.
            buttonFinish.Enabled = false;
            Cursor = Cursors.WaitCursor;
            if (FinishClickEvent != null)
            {
                FinishClickEvent();
            }
            Cursor = Cursors.Default;
            // Save Project keeps the communication test's settings: they start as the guide's link.
            CommunicationTest.E_portName = Form_GuidePage4.comPort;
            CommunicationTest.comboBoxBuadSelectedIndex = Form_GuidePage4.comboBoxBuadSelectedIndex;
            CommunicationTest.E_dataBits = Form_GuidePage4.E_dataBits;
            CommunicationTest.E_parity = Form_GuidePage4.E_parity;
            CommunicationTest.E_stopBits = Form_GuidePage4.E_stopBits;
            // The flag is set before Hide, so a later close of this form does not end the
            // application.
            CGlobal.guideIsFinshFlag = 1;
            Hide();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MultiLanguage.lang = MultiLanguage.ReadDefaultLanguage();
            MultiLanguage.ChangeLanguage(MultiLanguage.lang);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Shown modally (New Project), Mono disables every other form, the embedded pages too.
            foreach (Form f in form_list)
            {
                f.Enabled = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The flag is 0 only until a guide finishes, and nothing here clears it. So Cancel on
            // the first guide exits the program, while closing a guide opened after a finished one
            // does not.
            if (CGlobal.guideIsFinshFlag == 0)
            {
                Application.Exit();
            }
        }
    }
}
