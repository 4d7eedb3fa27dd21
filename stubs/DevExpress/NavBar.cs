// Stand-in for the DevExpress NavBarControl (not available here), built on Windows Forms: group headers and LinkLabels on a scrolling panel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator { }
    public class XPExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator { }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsList, LargeIconsList, SmallIconsText, LargeIconsText, ControlContainer }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavElement : Component
    {
        string sCaption;
        bool bVisible = true;
        internal NavBarControl NavBar;
        public string Name { get; set; }
        public string Hint { get; set; }
        public object Tag { get; set; }
        public string Caption { get { return sCaption ?? ""; } set { sCaption = value; Changed(); } }
        public bool Visible { get { return bVisible; } set { bVisible = value; Changed(); } }
        public Bitmap SmallImage { get; set; }
        public Bitmap LargeImage { get; set; }
        internal void Changed() { if (NavBar != null) NavBar.Relayout(); }
        public override string ToString() { return Caption; }
    }

    public class NavBarItem : NavElement
    {
        bool bEnabled = true;
        public bool CanDrag { get; set; }
        public bool Enabled { get { return bEnabled; } set { bEnabled = value; Changed(); } }
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseClicked(NavBarItemLink l) { LinkClicked?.Invoke(this, new NavBarLinkEventArgs(l)); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; private set; }
        public NavBarGroup Group { get; internal set; }
        public string Caption { get { return Item.Caption; } }
        internal LinkLabel Label;
    }

    public class NavBarItemLinkCollection : IEnumerable<NavBarItemLink>
    {
        readonly NavBarGroup oGroup;
        internal readonly List<NavBarItemLink> List = new List<NavBarItemLink>();
        internal NavBarItemLinkCollection(NavBarGroup g) { oGroup = g; }
        public int Count { get { return List.Count; } }
        public NavBarItemLink this[int i] { get { return List[i]; } }
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item); AddRange(new[] { l }); return l; }
        public void AddRange(NavBarItemLink[] a) { foreach (var l in a) { l.Group = oGroup; List.Add(l); } oGroup.Changed(); }
        public IEnumerator<NavBarItemLink> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    public class NavBarGroup : NavElement
    {
        bool bExpanded;
        public NavBarGroup() { ItemLinks = new NavBarItemLinkCollection(this); }
        public NavBarItemLinkCollection ItemLinks { get; private set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public int GroupClientHeight { get; set; } = 100;
        public bool Expanded { get { return bExpanded; } set { bExpanded = value; Changed(); } }
        internal Button Header;
    }

    public class NavBarGroupControlContainer : Panel { }

    public class NavBarGroupCollection : IEnumerable<NavBarGroup>
    {
        readonly NavBarControl oBar;
        internal readonly List<NavBarGroup> List = new List<NavBarGroup>();
        internal NavBarGroupCollection(NavBarControl bar) { oBar = bar; }
        public int Count { get { return List.Count; } }
        public NavBarGroup this[int i] { get { return List[i]; } }
        public void Add(NavBarGroup g) { g.NavBar = oBar; List.Add(g); oBar.Relayout(); }
        public void AddRange(NavBarGroup[] a) { foreach (var g in a) Add(g); }
        public IEnumerator<NavBarGroup> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    public class NavBarItemCollection : IEnumerable<NavBarItem>
    {
        readonly NavBarControl oBar;
        readonly List<NavBarItem> oList = new List<NavBarItem>();
        internal NavBarItemCollection(NavBarControl bar) { oBar = bar; }
        public int Count { get { return oList.Count; } }
        public NavBarItem this[int i] { get { return oList[i]; } }
        public void Add(NavBarItem i) { i.NavBar = oBar; oList.Add(i); }
        public void AddRange(NavBarItem[] a) { foreach (var i in a) Add(i); }
        public IEnumerator<NavBarItem> GetEnumerator() { return oList.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class OptionsNavPaneStandIn
    {
        /// <summary>
        /// ExpandedWidth is stored but never read by this layout, whereas DevExpress uses it as the
        /// pane's width when the navigation pane is expanded.
        /// </summary>
        public int ExpandedWidth { get; set; }
    }

    /// <summary>Each group is a header button followed, when expanded, by its links or its control container.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        bool bInit, bPending;
        readonly OptionsNavPaneStandIn oNavPane = new OptionsNavPaneStandIn();

        public NavBarControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
            Groups = new NavBarGroupCollection(this);
            Items = new NavBarItemCollection(this);
        }

        public NavBarGroupCollection Groups { get; private set; }
        public NavBarItemCollection Items { get; private set; }
        /// <summary>
        /// ActiveGroup is only stored in this stub and changes nothing on screen, whereas in
        /// DevExpress it picks the group shown in views that display one group at a time.
        /// </summary>
        public NavBarGroup ActiveGroup { get; set; }
        public object ContentButtonHint { get; set; }
        public OptionsNavPaneStandIn OptionsNavPane { get { return oNavPane; } }
        /// <summary>
        /// View is only stored here and the layout below is the same for any value, whereas
        /// DevExpress repaints the control in the style of the chosen view.
        /// </summary>
        public DevExpress.XtraNavBar.ViewInfo.BaseViewInfoRegistrator View { get; set; }
        public event NavBarLinkEventHandler LinkClicked;

        public void BeginInit() { bInit = true; }
        public void EndInit() { bInit = false; Relayout(); }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); DoLayoutNow(); }

        internal void Relayout()
        {
            if (bInit || bPending || !IsHandleCreated) return;
            bPending = true;
            BeginInvoke((Action)(() => { bPending = false; if (!IsDisposed) DoLayoutNow(); }));
        }

        void DoLayoutNow()
        {
            SuspendLayout();
            try
            {
                int y = AutoScrollPosition.Y, w = Math.Max(40, ClientSize.Width - (VerticalScroll.Visible ? 0 : 0));
                foreach (NavBarGroup g in Groups)
                {
                    if (g.Header == null)
                    {
                        var oGroup = g;
                        g.Header = new Button { FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold), BackColor = SystemColors.ControlLight, TabStop = false };
                        g.Header.Click += (s, e) => oGroup.Expanded = !oGroup.Expanded;
                        Controls.Add(g.Header);
                    }
                    g.Header.Visible = g.Visible;
                    foreach (var l in g.ItemLinks) if (l.Label != null) l.Label.Visible = false;
                    if (g.ControlContainer != null) g.ControlContainer.Visible = false;
                    if (!g.Visible) continue;
                    g.Header.Text = (g.Expanded ? "- " : "+ ") + g.Caption;
                    g.Header.SetBounds(0, y, w, 24);
                    y += 25;
                    if (!g.Expanded) continue;
                    // Every group style other than ControlContainer is laid out here as the same
                    // list of text links, while DevExpress shows small or large icons for the icon
                    // styles.
                    if (g.GroupStyle == NavBarGroupStyle.ControlContainer && g.ControlContainer != null)
                    {
                        if (g.ControlContainer.Parent != this) Controls.Add(g.ControlContainer);
                        g.ControlContainer.SetBounds(0, y, w, g.GroupClientHeight);
                        g.ControlContainer.Visible = true;
                        y += g.GroupClientHeight + 2;
                        continue;
                    }
                    foreach (var l in g.ItemLinks)
                    {
                        if (!l.Item.Visible) continue;
                        if (l.Label == null)
                        {
                            var oLink = l;
                            l.Label = new LinkLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft };
                            l.Label.LinkClicked += (s, e) => Click(oLink);
                            Controls.Add(l.Label);
                        }
                        // Mono draws a link's text from the label's left edge over its image and padding,
                        // so the link is indented by its bounds and shows no icon.
                        l.Label.Text = l.Item.Caption;
                        l.Label.Enabled = l.Item.Enabled;
                        l.Label.SetBounds(12, y, w - 12, 20);
                        l.Label.Visible = true;
                        y += 21;
                    }
                    y += 4;
                }
            }
            finally { ResumeLayout(); }
        }

        void Click(NavBarItemLink l)
        {
            if (!l.Item.Enabled || !l.Item.Visible) return;
            l.Item.RaiseClicked(l);
            LinkClicked?.Invoke(this, new NavBarLinkEventArgs(l));
        }
    }
}
