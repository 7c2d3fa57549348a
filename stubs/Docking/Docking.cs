// Stand-in for the docking library (WeifenLuo.WinFormsUI.Docking). The only served version, 3.1.1,
// cannot show a document without a theme package that is not served, and the designer code sets Skin,
// which only 2.x allows. This small replacement offers just the members the program calls: documents
// are shown as tabs of one TabControl that fills the panel; a document's caption is its Text, and the
// button at the right end of the tab strip closes the active document, as the library's does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public enum DockState { Unknown, Float, DockTopAutoHide, DockLeftAutoHide, DockBottomAutoHide, DockRightAutoHide, Document, DockTop, DockLeft, DockBottom, DockRight, Hidden }

    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }

    public class DockContentHandler
    {
        private readonly DockContent content;

        internal DockContentHandler(DockContent content) { this.content = content; }

        public DockPanel DockPanel { get; internal set; }

        public DockState DockState { get; set; }

        /// <summary>Closes the document: its tab goes and the form is closed.</summary>
        public void Close()
        {
            content.Close();
        }
    }

    public class DockContent : Form, IDockContent
    {
        private readonly DockContentHandler handler;

        public DockContent()
        {
            handler = new DockContentHandler(this);
        }

        public DockContentHandler DockHandler { get { return handler; } }

        public DockPanel DockPanel { get { return handler.DockPanel; } }

        public DockState DockState { get { return handler.DockState; } set { handler.DockState = value; } }

        public string TabText { get { return Text; } set { Text = value; } }

        /// <summary>Docks the form into the panel as a tab, or brings its tab forward when it is there.</summary>
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            handler.DockState = dockState;
            dockPanel.AddContent(this);
        }
    }

    public class DockPane
    {
        private readonly DockPanel panel;

        internal DockPane(DockPanel panel) { this.panel = panel; }

        public IDockContent ActiveContent { get { return panel.ActiveDocument; } }

        public string CaptionText
        {
            get { DockContent c = panel.ActiveDocument as DockContent; return c == null ? null : c.Text; }
        }

        public DockState DockState
        {
            get { DockContent c = panel.ActiveDocument as DockContent; return c == null ? DockState.Unknown : c.DockState; }
            set { DockContent c = panel.ActiveDocument as DockContent; if (c != null) c.DockState = value; }
        }
    }

    public class DockPanel : Panel
    {
        private readonly TabControl tabs = new TabControl();
        private readonly List<IDockContent> contents = new List<IDockContent>();
        private readonly DockPane documentPane;
        private readonly Button closeButton = new Button { Text = "×", Size = new Size(22, 20), Visible = false, TabStop = false };

        public DockPanel()
        {
            documentPane = new DockPane(this);
            tabs.Dock = DockStyle.Fill;
            tabs.Visible = false;
            Controls.Add(tabs);
            closeButton.Click += (s, e) => { IDockContent active = ActiveDocument; if (active != null) active.DockHandler.Close(); };
            Controls.Add(closeButton);
            closeButton.BringToFront();
            Skin = new DockPanelSkin();
        }

        public IList<IDockContent> Contents { get { return contents; } }

        public IDockContent ActiveDocument
        {
            get
            {
                // Mono's TabControl keeps a selected index past its last page while one is removed.
                int index = tabs.SelectedIndex;
                return index < 0 || index >= tabs.TabPages.Count ? null : tabs.TabPages[index].Tag as IDockContent;
            }
        }

        /// <summary>The pane of the selected document; null while no document is open.</summary>
        public DockPane ActiveDocumentPane { get { return ActiveDocument == null ? null : documentPane; } }

        public IDockContent ActiveAutoHideContent { get; set; }

        public Color DockBackColor { get { return BackColor; } set { BackColor = value; } }

        public DockPanelSkin Skin { get; set; }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            closeButton.Location = new Point(ClientSize.Width - closeButton.Width - 2, 1);
        }

        internal void AddContent(DockContent content)
        {
            foreach (TabPage existing in tabs.TabPages)
            {
                if (existing.Tag == content)
                {
                    tabs.SelectedTab = existing;
                    content.Show();
                    return;
                }
            }
            TabPage page = new TabPage(content.Text) { Tag = content };
            content.TopLevel = false;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            content.TextChanged += (s, e) => page.Text = content.Text;
            content.FormClosed += (s, e) => RemoveContent(content, page);
            contents.Add(content);
            content.DockHandler.DockPanel = this;
            tabs.TabPages.Add(page);
            tabs.Visible = closeButton.Visible = true;
            tabs.SelectedTab = page;
            content.Show();
        }

        private void RemoveContent(DockContent content, TabPage page)
        {
            contents.Remove(content);
            content.DockHandler.DockPanel = null;
            if (!IsDisposed && tabs.TabPages.Contains(page))
            {
                // the selection leaves the page first: Mono's TabControl reads its selected tab while removing it
                int index = tabs.TabPages.IndexOf(page);
                if (tabs.SelectedIndex == index) tabs.SelectedIndex = tabs.TabPages.Count == 1 ? -1 : index == 0 ? 1 : index - 1;
                tabs.TabPages.Remove(page);
                tabs.Visible = closeButton.Visible = tabs.TabPages.Count > 0;
            }
        }
    }

    public class DockPanelSkin
    {
        public AutoHideStripSkin AutoHideStripSkin { get; set; }
        public DockPaneStripSkin DockPaneStripSkin { get; set; }
    }

    public class AutoHideStripSkin
    {
        public DockPanelGradient DockStripGradient { get; set; }
        public TabGradient TabGradient { get; set; }
    }

    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; }
        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; }
    }

    public class DockPanelGradient
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public LinearGradientMode LinearGradientMode { get; set; }
    }

    public class TabGradient : DockPanelGradient
    {
        public Color TextColor { get; set; }
    }

    public class DockPaneStripGradient
    {
        public TabGradient ActiveTabGradient { get; set; }
        public TabGradient InactiveTabGradient { get; set; }
        public DockPanelGradient DockStripGradient { get; set; }
    }

    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public TabGradient ActiveCaptionGradient { get; set; }
        public TabGradient InactiveCaptionGradient { get; set; }
    }
}
