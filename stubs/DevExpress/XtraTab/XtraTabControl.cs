// Stand-in for the DevExpress WinForms suite: XtraTabControl and XtraTabPage over the WinForms TabControl.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Only a plain WinForms TabPage in this stub; the DevExpress XtraTabPage is its own panel
    /// class, not a TabPage.
    /// </summary>
    public class XtraTabPage : TabPage
    {
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
            : base(prevPage, page)
        {
        }

        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>
    /// A page switch raises SelectedPageChanging (cancelable) and then SelectedPageChanged, both
    /// with the new Page and the PrevPage. Nothing is raised between BeginInit and EndInit.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage currentPage;
        private XtraTabPage pendingPage;
        private int initCount;

        public XtraTabPage SelectedTabPage
        {
            // Gives null here when the selected tab is a plain TabPage added through the TabPages
            // collection, a case the DevExpress control, which holds only XtraTabPage objects,
            // never meets.
            get { return SelectedTab as XtraTabPage; }
            set
            {
                // The designer names the page before it adds the pages.
                if (value != null && !TabPages.Contains(value))
                    pendingPage = value;
                else
                    SelectedTab = value;
            }
        }

        public event TabPageChangingEventHandler SelectedPageChanging;
        public event TabPageChangedEventHandler SelectedPageChanged;

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount > 0)
                return;
            if (pendingPage != null && TabPages.Contains(pendingPage))
                SelectedTab = pendingPage;
            pendingPage = null;
            currentPage = SelectedTabPage;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            var handler = SelectedPageChanging;
            var page = e.TabPage as XtraTabPage;
            if (e.Cancel || initCount > 0 || handler == null || page == currentPage)
                return;
            var args = new TabPageChangingEventArgs(currentPage, page);
            handler(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var prevPage = currentPage;
            currentPage = SelectedTabPage;
            if (initCount == 0 && prevPage != currentPage)
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prevPage, currentPage));
        }
    }
}
