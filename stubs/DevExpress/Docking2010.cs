// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.XtraBars.Docking2010: the document manager and its tabbed view, which shows each
// document (usually a Form) in a tab page of a TabControl filling the rest of the container.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking2010
{
    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);

    public class ButtonEventArgs : EventArgs
    {
        public ButtonEventArgs(IButton button)
        {
            Button = button;
        }

        public IButton Button { get; }
    }

    public class DocumentManager : Component, ISupportInitialize
    {
        private ContainerControl m_containerControl;
        private Form m_mdiParent;
        private BaseView m_view;
        private bool m_initializing;

        public DocumentManager(IContainer container)
        {
            container.Add(this);
        }

        public event DocumentEventHandler DocumentActivate;

        public object MenuManager { get; set; }

        public NotifyingCollection<BaseView> ViewCollection { get; } = new NotifyingCollection<BaseView>();

        /// <summary>The control whose free client area the view fills.</summary>
        public ContainerControl ContainerControl
        {
            get { return m_containerControl; }
            set { m_containerControl = value; AttachView(); }
        }

        /// <summary>Used as the container when ContainerControl is not set.</summary>
        public Form MdiParent
        {
            get { return m_mdiParent; }
            // Here the form only hosts the tab control. DevExpress also picks up each MDI child
            // form opened in this form as a document, which this stub does not do.
            set { m_mdiParent = value; AttachView(); }
        }

        public BaseView View
        {
            get { return m_view; }
            set
            {
                m_view = value;
                if (m_view != null)
                {
                    m_view.Manager = this;
                }
                AttachView();
            }
        }

        public void BeginUpdate()
        {
            m_view?.SuspendViewLayout();
        }

        public void EndUpdate()
        {
            m_view?.ResumeViewLayout();
        }

        public void BeginInit()
        {
            m_initializing = true;
        }

        public void EndInit()
        {
            m_initializing = false;
            AttachView();
        }

        internal void RaiseDocumentActivate(BaseDocument document)
        {
            DocumentActivate?.Invoke(this, new DocumentEventArgs(document));
        }

        private void AttachView()
        {
            Control host = (Control)m_containerControl ?? m_mdiParent;
            if (m_initializing || m_view == null || host == null)
            {
                return;
            }
            m_view.AttachTo(host);
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; }
    }

    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; }
    }

    public class QueryControlEventArgs : EventArgs
    {
        public Control Control { get; set; }
    }

    public interface IBaseViewController
    {
        void CloseAll();

        bool Close(BaseDocument document);
    }

    public class BaseDocument
    {
        private string m_caption;

        internal BaseDocument(Control control)
        {
            Control = control;
            m_caption = control.Text;
        }

        internal event EventHandler CaptionChanged;

        public Control Control { get; }

        /// <summary>The text of the document's tab.</summary>
        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                CaptionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public abstract class BaseView : Component
    {
        /// <summary>Raised by AddDocument(null) to ask for the control to show.</summary>
        public event QueryControlEventHandler QueryControl;

        /// <summary>Raised before a document closes (by the controller or by the user).</summary>
        public event DocumentCancelEventHandler DocumentClosing;

        public NotifyingCollection<BaseDocument> Documents { get; } = new NotifyingCollection<BaseDocument>();

        public IBaseViewController Controller { get; protected set; }

        public abstract BaseDocument ActiveDocument { get; }

        internal DocumentManager Manager { get; set; }

        public abstract BaseDocument AddDocument(Control control);

        public abstract void ActivateDocument(Control control);

        internal abstract void AttachTo(Control host);

        internal abstract void SuspendViewLayout();

        internal abstract void ResumeViewLayout();

        protected Control QueryDocumentControl()
        {
            QueryControlEventArgs e = new QueryControlEventArgs();
            QueryControl?.Invoke(this, e);
            return e.Control;
        }

        protected bool RaiseDocumentClosing(BaseDocument document)
        {
            DocumentCancelEventArgs e = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, e);
            return !e.Cancel;
        }

        protected void RaiseDocumentActivate(BaseDocument document)
        {
            Manager?.RaiseDocumentActivate(document);
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class Document : BaseDocument
    {
        internal Document(Control control)
            : base(control)
        {
        }
    }

    /// <summary>Documents are not split into groups here; the list only exists to be cleared.</summary>
    public class DocumentGroup
    {
    }

    public interface ITabbedViewController : IBaseViewController
    {
        void CreateNewDocumentGroup(Document document, Orientation orientation);
    }

    internal sealed class TabbedViewController : ITabbedViewController
    {
        private readonly TabbedView m_view;

        public TabbedViewController(TabbedView view)
        {
            m_view = view;
        }

        public void CloseAll()
        {
            BaseDocument[] documents = new BaseDocument[m_view.Documents.Count];
            m_view.Documents.CopyTo(documents, 0);
            foreach (BaseDocument document in documents)
            {
                m_view.CloseDocument(document);
            }
        }

        public bool Close(BaseDocument document)
        {
            return m_view.CloseDocument(document);
        }

        /// <summary>
        /// This does nothing in this stub. DevExpress moves the document into a new tab group
        /// placed beside the existing one along the given orientation.
        /// </summary>
        public void CreateNewDocumentGroup(Document document, Orientation orientation)
        {
            // All documents stay in the one tab group.
        }
    }

    /// <summary>
    /// Shows documents as the tabs of a TabControl that fills the container's free client area.
    /// A tab closes from its context menu ("Close") or with a middle click.
    /// </summary>
    public class TabbedView : BaseView, ISupportInitialize
    {
        private readonly TabControl m_tabs;
        private readonly ContextMenuStrip m_tabMenu;
        private TabPage m_menuPage;
        private BaseDocument m_reportedActive;
        private bool m_addingDocument;

        public TabbedView()
        {
            base.Controller = new TabbedViewController(this);
            m_tabs = new TabControl();
            m_tabs.Dock = DockStyle.Fill;
            m_tabs.SelectedIndexChanged += delegate
            {
                if (!m_addingDocument)
                {
                    ReportActiveDocument();
                }
            };
            // Tabs close here only by a middle click or from the tab's context menu. DevExpress
            // document tabs can also show a close button on the tab itself.
            m_tabs.MouseUp += Tabs_MouseUp;
            m_tabMenu = new ContextMenuStrip();
            m_tabMenu.Items.Add("Close", null, delegate
            {
                if (m_menuPage != null)
                {
                    CloseDocument((BaseDocument)m_menuPage.Tag);
                }
            });
        }

        public TabbedView(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public new ITabbedViewController Controller
        {
            get { return (ITabbedViewController)base.Controller; }
        }

        public NotifyingCollection<DocumentGroup> DocumentGroups { get; } = new NotifyingCollection<DocumentGroup>();

        public DefaultBoolean EnableFreeLayoutMode { get; set; }

        public override BaseDocument ActiveDocument
        {
            get
            {
                TabPage page = m_tabs.SelectedTab;
                return page == null ? null : (BaseDocument)page.Tag;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Adds a tab for the control. A Form is shown inside the tab without its border.</summary>
        public override BaseDocument AddDocument(Control control)
        {
            if (control == null)
            {
                control = QueryDocumentControl();
                if (control == null)
                {
                    return null;
                }
            }
            Document document = new Document(control);
            TabPage page = new TabPage(document.Caption ?? "");
            page.Tag = document;
            document.CaptionChanged += delegate { page.Text = document.Caption ?? ""; };

            Form form = control as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            Documents.Add(document);
            // The document is reported active (when its tab is the selected one) after its form
            // has been shown and loaded.
            m_addingDocument = true;
            m_tabs.TabPages.Add(page);
            form?.Show();
            m_addingDocument = false;
            ReportActiveDocument();
            return document;
        }

        public override void ActivateDocument(Control control)
        {
            TabPage page = FindPage(control);
            if (page != null)
            {
                m_tabs.SelectedTab = page;
                ReportActiveDocument();
            }
        }

        internal override void AttachTo(Control host)
        {
            if (m_tabs.Parent != host)
            {
                host.Controls.Add(m_tabs);
            }
            // Docked last (front of the z-order), the tabs fill what the docked bars leave free.
            m_tabs.BringToFront();
        }

        internal bool CloseDocument(BaseDocument document)
        {
            if (document == null || !Documents.Contains(document))
            {
                return false;
            }
            if (!RaiseDocumentClosing(document))
            {
                return false;
            }
            TabPage page = FindPage(document.Control);
            Documents.Remove(document);
            Form form = document.Control as Form;
            form?.Close();
            if (!document.Control.IsDisposed)
            {
                document.Control.Dispose();
            }
            if (page != null)
            {
                m_tabs.TabPages.Remove(page);
                page.Dispose();
            }
            ReportActiveDocument();
            return true;
        }

        internal override void SuspendViewLayout()
        {
            m_tabs.SuspendLayout();
        }

        internal override void ResumeViewLayout()
        {
            m_tabs.ResumeLayout();
        }

        private TabPage FindPage(Control control)
        {
            foreach (TabPage page in m_tabs.TabPages)
            {
                if (((BaseDocument)page.Tag).Control == control)
                {
                    return page;
                }
            }
            return null;
        }

        /// <summary>Raises DocumentActivate when the selected document differs from the last one
        /// reported (null once the last document is closed).</summary>
        private void ReportActiveDocument()
        {
            BaseDocument active = ActiveDocument;
            if (active == m_reportedActive)
            {
                return;
            }
            m_reportedActive = active;
            RaiseDocumentActivate(active);
        }

        private void Tabs_MouseUp(object sender, MouseEventArgs e)
        {
            TabPage page = null;
            for (int i = 0; i < m_tabs.TabCount; i++)
            {
                if (m_tabs.GetTabRect(i).Contains(e.Location))
                {
                    page = m_tabs.TabPages[i];
                }
            }
            if (page == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Middle)
            {
                CloseDocument((BaseDocument)page.Tag);
            }
            else if (e.Button == MouseButtons.Right)
            {
                m_menuPage = page;
                m_tabMenu.Show(m_tabs, e.Location);
            }
        }
    }
}
