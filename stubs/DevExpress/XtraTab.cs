// Stand-in for DevExpress.XtraTab (DevExpress WinForms, not served by any registry): the tab
// control over a Windows Forms TabControl. SelectedPageChanging is raised from Selecting (and can
// cancel it), SelectedPageChanged from SelectedIndexChanged; a page with PageVisible false is
// taken out of the tab control's pages and put back in its place when shown again.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    // Values as TabAlignment's.
    public enum TabHeaderLocation { Top, Bottom }

    public class TabPageChangedEventArgs : EventArgs
    {
        internal TabPageChangedEventArgs(XtraTabPage page) { Page = page; }

        public XtraTabPage Page { get; }
    }

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        internal TabPageChangingEventArgs(XtraTabPage page) : base(page) { }

        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;

        /// <summary>
        /// Hiding a page takes it out of the base TabControl's pages, so it has no parent until it
        /// is shown again. It stays in this control's XtraTabPageCollection meanwhile.
        /// </summary>
        public bool PageVisible
        {
            get => _pageVisible;
            set
            {
                if (_pageVisible == value) return;
                _pageVisible = value;
                Owner?.ShowPages();
            }
        }

        internal XtraTabControl Owner { get; set; }
    }

    /// <summary>
    /// All pages of the tab control, shown or not, in their order.
    /// </summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl _control;
        private readonly List<XtraTabPage> _pages = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl control) { _control = control; }

        public int Count => _pages.Count;

        public XtraTabPage this[int index] => _pages[index];

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (var page in pages)
            {
                _pages.Add(page);
                page.Owner = _control;
            }
            _control.ShowPages();
        }

        public void Clear()
        {
            foreach (var page in _pages) page.Owner = null;
            _pages.Clear();
            _control.ShowPages();
        }

        internal int IndexOf(XtraTabPage page) => _pages.IndexOf(page);

        public IEnumerator<XtraTabPage> GetEnumerator() => _pages.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Derives from the Windows Forms TabControl and hides its TabPages, where DevExpress's
    /// XtraTabControl is a control of its own that paints its headers itself.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _shownPage;
        private bool _showing;

        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }

        public new XtraTabPageCollection TabPages { get; }

        /// <summary>
        /// Only Top and Bottom exist in this stub, and they map straight onto TabAlignment, while
        /// DevExpress also offers Left and Right.
        /// </summary>
        public TabHeaderLocation HeaderLocation
        {
            get => (TabHeaderLocation)Alignment;
            set => Alignment = (TabAlignment)value;
        }

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set { if (value != null && value.PageVisible) SelectedTab = value; }
        }

        /// <summary>
        /// Index among all pages, hidden ones included.
        /// </summary>
        public int SelectedTabPageIndex
        {
            get => SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage);
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        internal void ShowPages()
        {
            _showing = true;
            try
            {
                var shown = TabPages.Where(x => x.PageVisible).ToList();
                foreach (var page in base.TabPages.Cast<TabPage>().Where(x => !shown.Contains(x)).ToList()) base.TabPages.Remove(page);
                for (int i = 0; i < shown.Count; i++)
                {
                    int at = base.TabPages.IndexOf(shown[i]);
                    if (at == i) continue;
                    if (at >= 0) base.TabPages.Remove(shown[i]);
                    base.TabPages.Insert(i, shown[i]);
                }
            }
            finally { _showing = false; }
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (_showing || e.Cancel) return;
            var args = new TabPageChangingEventArgs(e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            if (_showing || page == _shownPage) return;
            _shownPage = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(page));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
