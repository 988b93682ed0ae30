// Stand-in for the Infragistics WinForms controls (a commercial UI library that can't be had here):
// UltraTabControl. Each tab shows its page control; the shared controls move onto the page shown.
// The Wizard style shows no tab headers (the program moves between pages itself); the other styles
// show a row of header buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Wizard, VisualStudio2005Toolbox }

    public class UltraTab
    {
        private UltraTabPageControl mTabPage;

        public string Key { get; set; }
        public string Text { get; set; }
        public string ForceApplyResources { get; set; }

        public UltraTabPageControl TabPage
        {
            get { return mTabPage; }
            set { mTabPage = value; if (value != null) value.mTab = this; }
        }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private UltraTabControl mControl;
        private List<UltraTab> mList = new List<UltraTab>();
        internal UltraTabsCollection(UltraTabControl control) { mControl = control; }

        public int Count { get { return mList.Count; } }
        public UltraTab this[int index] { get { return mList[index]; } }

        public void AddRange(UltraTab[] tabs)
        {
            mList.AddRange(tabs);
            mControl.TabsChanged();
        }

        public IEnumerator<UltraTab> GetEnumerator() { return mList.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return mList.GetEnumerator(); }
    }

    public class UltraTabPageControl : Panel
    {
        internal UltraTab mTab;
        public UltraTab Tab { get { return mTab; } }
    }

    public class UltraTabSharedControlsPage : Panel { }

    public class UltraTabControl : Control, ISupportInitialize
    {
        private UltraTabsCollection mTabs;
        private List<Control> mShared = new List<Control>();
        private FlowLayoutPanel mHeaders = new FlowLayoutPanel();
        private UltraTab mSelected;
        private UltraTabControlStyle mStyle;

        public UltraTabControl()
        {
            mTabs = new UltraTabsCollection(this);
            mHeaders.Dock = DockStyle.Top;
            mHeaders.AutoSize = true;
            Controls.Add(mHeaders);
        }

        public UltraTabsCollection Tabs { get { return mTabs; } }
        public List<Control> SharedControls { get { return mShared; } }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public DefaultableBoolean ShowTabListButton { get; set; }

        public UltraTabControlStyle Style
        {
            get { return mStyle; }
            set { mStyle = value; TabsChanged(); }
        }

        /// <summary>The tab shown; selecting one shows its page and moves the shared controls onto it.</summary>
        public UltraTab SelectedTab
        {
            get { return mSelected; }
            set
            {
                if (value == null || value == mSelected)
                {
                    return;
                }
                mSelected = value;
                foreach (UltraTab tab in mTabs)
                {
                    if (tab.TabPage != null && tab != value) tab.TabPage.Visible = false;
                }
                if (value.TabPage != null)
                {
                    foreach (Control shared in mShared)
                    {
                        value.TabPage.Controls.Add(shared);
                        shared.BringToFront();
                    }
                    value.TabPage.Visible = true;
                    value.TabPage.BringToFront();
                }
                if (SharedControlsPage != null) SharedControlsPage.Visible = false;
                foreach (Control header in mHeaders.Controls)
                {
                    ((RadioButton)header).Checked = header.Tag == value;
                }
            }
        }

        internal void TabsChanged()
        {
            while (mHeaders.Controls.Count > 0)
            {
                mHeaders.Controls[0].Dispose();
            }
            if (mStyle != UltraTabControlStyle.Wizard)
            {
                foreach (UltraTab tab in mTabs)
                {
                    RadioButton header = new RadioButton { Appearance = System.Windows.Forms.Appearance.Button, AutoSize = true, Text = tab.Text ?? tab.Key, Tag = tab, Checked = tab == mSelected };
                    header.Click += delegate (object s, EventArgs e) { SelectedTab = (UltraTab)((Control)s).Tag; };
                    mHeaders.Controls.Add(header);
                }
            }
            mHeaders.Visible = mHeaders.Controls.Count > 0;
            PerformLayout();
        }

        /// <summary>Pages fill the area below the headers.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle area = DisplayRectangle;
            if (mHeaders.Visible)
            {
                area = Rectangle.FromLTRB(area.Left, mHeaders.Bottom, area.Right, area.Bottom);
            }
            foreach (Control page in Controls)
            {
                if (page is UltraTabPageControl || page is UltraTabSharedControlsPage)
                {
                    page.Bounds = area;
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (mSelected == null && mTabs.Count > 0)
            {
                SelectedTab = mTabs[0];
            }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            foreach (UltraTab tab in mTabs)
            {
                if (tab.TabPage != null) tab.TabPage.Visible = false;
            }
            if (SharedControlsPage != null) SharedControlsPage.Visible = false;
            if (mTabs.Count > 0)
            {
                mSelected = null;
                SelectedTab = mTabs[0];
            }
            TabsChanged();
        }
    }
}
