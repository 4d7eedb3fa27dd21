// Stand-in for the DevExpress WizardControl (not available here), built on Windows Forms: a header, the selected page and Back/Next/Cancel buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Lays out a header with the selected page's title and description, the page itself, and Back,
    /// Next and Cancel buttons on a Windows Forms control. Adding a page to Pages parents and hides
    /// it, and shows the first page at once unless BeginInit is pending, in which case EndInit
    /// shows it. Back and Next go through Go, which raises SelectedPageChanging (a handler may
    /// cancel or replace the target page), shows the page and then raises SelectedPageChanged. Next
    /// on the last page raises FinishClick and Cancel raises CancelClick, and either closes the
    /// form unless cancelled. Page property setters call UpdateChrome to refresh the header and
    /// buttons.
    /// </summary>
    public enum Direction { Forward, Backward }

    public class BaseWizardPage : Panel
    {
        bool bAllowBack = true, bAllowNext = true;
        internal WizardControl Wizard;
        public bool AllowBack { get { return bAllowBack; } set { bAllowBack = value; Changed(); } }
        public bool AllowNext { get { return bAllowNext; } set { bAllowNext = value; Changed(); } }
        public bool AllowCancel { get; set; } = true;
        protected void Changed() { if (Wizard != null) Wizard.UpdateChrome(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Changed(); }
        internal virtual string Description { get { return ""; } }
    }

    public class WizardPage : BaseWizardPage
    {
        string sDescription;
        public string DescriptionText { get { return sDescription ?? ""; } set { sDescription = value; Changed(); } }
        internal override string Description { get { return DescriptionText; } }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        string sIntro, sProceed;
        public string IntroductionText { get { return sIntro ?? ""; } set { sIntro = value; Changed(); } }
        public string ProceedText { get { return sProceed ?? ""; } set { sProceed = value; Changed(); } }
        internal override string Description { get { return (IntroductionText + Environment.NewLine + ProceedText).Trim(); } }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        string sFinish;
        public string FinishText { get { return sFinish ?? ""; } set { sFinish = value; Changed(); } }
        /// <summary>
        /// ProceedText is stored but never shown in this stub, because Description returns
        /// FinishText only, while the library's completion page also displays its proceed text.
        /// </summary>
        public string ProceedText { get; set; }
        internal override string Description { get { return FinishText; } }
    }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; private set; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardPageChangingEventArgs : WizardPageChangedEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) : base(prevPage, page, direction) { }
        public bool Cancel { get; set; }
    }
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageCollection : IEnumerable<BaseWizardPage>
    {
        readonly WizardControl oWizard;
        internal readonly List<BaseWizardPage> List = new List<BaseWizardPage>();
        internal WizardPageCollection(WizardControl w) { oWizard = w; }
        public int Count { get { return List.Count; } }
        public BaseWizardPage this[int i] { get { return List[i]; } }
        public int IndexOf(BaseWizardPage p) { return List.IndexOf(p); }
        public void Add(BaseWizardPage p) { List.Add(p); oWizard.PageAdded(p); }
        public void AddRange(BaseWizardPage[] a) { foreach (var p in a) Add(p); }
        public IEnumerator<BaseWizardPage> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    /// <summary>Shows one page at a time; Back/Next raise SelectedPageChanging (which may redirect) and SelectedPageChanged.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        readonly Panel oHeader = new Panel { Dock = DockStyle.Top, Height = 58, BackColor = SystemColors.Window };
        readonly Label oTitle = new Label { AutoSize = false, Location = new Point(12, 6), Height = 20, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
        readonly Label oDescription = new Label { AutoSize = false, Location = new Point(24, 28), Height = 28, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
        readonly Panel oFooter = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        readonly Button oBack = new Button { Text = "< Back", Width = 75, Anchor = AnchorStyles.Right | AnchorStyles.Top };
        readonly Button oNext = new Button { Text = "Next >", Width = 75, Anchor = AnchorStyles.Right | AnchorStyles.Top };
        readonly Button oCancel = new Button { Text = "Cancel", Width = 75, Anchor = AnchorStyles.Right | AnchorStyles.Top };
        BaseWizardPage oSelected;
        bool bInit;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            oTitle.Font = new Font(Font, FontStyle.Bold);
            oHeader.Controls.Add(oTitle);
            oHeader.Controls.Add(oDescription);
            oFooter.Controls.Add(oBack);
            oFooter.Controls.Add(oNext);
            oFooter.Controls.Add(oCancel);
            Controls.Add(oHeader);
            Controls.Add(oFooter);
            oBack.Click += (s, e) => Move(-1);
            oNext.Click += (s, e) => { if (oSelected != null && Pages.IndexOf(oSelected) == Pages.Count - 1) Finish(); else Move(1); };
            oCancel.Click += (s, e) =>
            {
                var oArgs = new CancelEventArgs();
                CancelClick?.Invoke(this, oArgs);
                if (!oArgs.Cancel && FindForm() != null) FindForm().Close();
            };
        }

        public WizardPageCollection Pages { get; private set; }
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;

        public BaseWizardPage SelectedPage
        {
            get { return oSelected; }
            set { Go(value, oSelected == null || Pages.IndexOf(value) >= Pages.IndexOf(oSelected) ? Direction.Forward : Direction.Backward); }
        }

        public void BeginInit() { bInit = true; }
        public void EndInit() { bInit = false; if (oSelected == null && Pages.Count > 0) Show(Pages[0]); else Show(oSelected); }

        internal void PageAdded(BaseWizardPage p)
        {
            p.Wizard = this;
            if (p.Parent != this) Controls.Add(p);
            p.Visible = false;
            if (!bInit && oSelected == null) Show(p);
        }

        void Move(int iStep)
        {
            int i = Pages.IndexOf(oSelected) + iStep;
            if (i >= 0 && i < Pages.Count) Go(Pages[i], iStep > 0 ? Direction.Forward : Direction.Backward);
        }

        void Go(BaseWizardPage oPage, Direction eDir)
        {
            if (oPage == null || oPage == oSelected) return;
            var oOld = oSelected;
            var oArgs = new WizardPageChangingEventArgs(oOld, oPage, eDir);
            if (oOld != null) SelectedPageChanging?.Invoke(this, oArgs);
            if (oArgs.Cancel || oArgs.Page == null || IsDisposed) return;
            Show(oArgs.Page);
            if (oOld != null) SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(oOld, oArgs.Page, eDir));
        }

        void Finish()
        {
            var oArgs = new CancelEventArgs();
            FinishClick?.Invoke(this, oArgs);
            if (!oArgs.Cancel && FindForm() != null) FindForm().Close();
        }

        void Show(BaseWizardPage p)
        {
            if (p == null) return;
            oSelected = p;
            foreach (var o in Pages) if (o != p) o.Visible = false;
            p.Dock = DockStyle.Fill;
            p.Visible = true;
            p.BringToFront();
            UpdateChrome();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int x = oFooter.ClientSize.Width - 8;
            foreach (var b in new[] { oCancel, oNext, oBack }) { x -= b.Width; b.Location = new Point(x, 8); x -= 6; }
            oTitle.Width = oDescription.Width = Math.Max(10, oHeader.ClientSize.Width - 30);
        }

        internal void UpdateChrome()
        {
            var p = oSelected;
            if (p == null) return;
            int i = Pages.IndexOf(p);
            bool bWelcome = p is WelcomeWizardPage, bLast = i == Pages.Count - 1;
            oTitle.Text = p.Text;
            oDescription.Text = p.Description;
            oBack.Enabled = i > 0 && p.AllowBack && !bWelcome;
            oNext.Enabled = p.AllowNext;
            oNext.Text = bLast || p is CompletionWizardPage ? "Finish" : "Next >";
            oCancel.Enabled = p.AllowCancel;
        }
    }
}
