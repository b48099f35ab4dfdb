// Stands in for DevExpress.XtraBars, which no package registry here serves: a small working
// replacement on WinForms strips for the members that 3dInv uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    // The values match System.Windows.Forms.DockStyle, so a bar docks in the dock control of the
    // same side.
    public enum BarDockStyle { None, Top, Bottom }

    public enum BarCanDockStyle { Bottom }

    public enum BarItemVisibility { Always, Never }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }

        public BarItem Item { get; private set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }

        public BarItem Item { get; private set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool RotateWhenVertical { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string Text { get; set; }
    }

    /// <summary>
    /// Each link of an item is a strip item that shows its Caption, Enabled and Visibility. A
    /// change made on another thread is passed to the strip's thread.
    /// </summary>
    public class BarItem : Component
    {
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private readonly List<ToolStripItem> links = new List<ToolStripItem>();
        private ToolStrip strip;

        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }
        public string Name { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; ShowState(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; ShowState(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; ShowState(); }
        }

        internal virtual ToolStripItem CreateLink(ToolStrip owner)
        {
            ToolStripMenuItem link = new ToolStripMenuItem();
            link.Click += delegate { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); };
            return AddLink(link, owner);
        }

        protected ToolStripItem AddLink(ToolStripItem link, ToolStrip owner)
        {
            links.Add(link);
            strip = owner;
            ShowState();
            return link;
        }

        protected void ShowState()
        {
            if (strip == null)
                return;
            if (strip.InvokeRequired)
            {
                strip.BeginInvoke((MethodInvoker)ShowState);
                return;
            }
            foreach (ToolStripItem link in links)
            {
                link.Text = caption;
                link.Enabled = enabled;
                link.Visible = visibility != BarItemVisibility.Never;
            }
        }

        protected void RefreshStrip()
        {
            if (strip != null && !strip.InvokeRequired)
                strip.Refresh();
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>
    /// With links it drops them down; without links it is a clickable item itself.
    /// </summary>
    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        internal override ToolStripItem CreateLink(ToolStrip owner)
        {
            ToolStripMenuItem link = (ToolStripMenuItem)base.CreateLink(owner);
            link.DropDown.Font = owner.Font;
            foreach (LinkPersistInfo info in LinksPersistInfo)
                link.DropDownItems.Add(info.Item.CreateLink(owner));
            return link;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem CreateLink(ToolStrip owner)
        {
            ToolStripStatusLabel link = new ToolStripStatusLabel();
            link.Spring = true;
            link.TextAlign = TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
                : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            return AddLink(link, owner);
        }

        /// <summary>
        /// Repaints the strip at once, so that a new caption shows before a long task.
        /// </summary>
        public void Refresh()
        {
            ShowState();
            RefreshStrip();
        }
    }

    public class BarDockControl : Panel
    {
    }

    /// <summary>
    /// On EndInit it builds a strip for each bar, the status bar as a status strip and the others
    /// as menu strips, and docks it inside the dock control on the bar's side.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<DevExpress.XtraEditors.Repository.RepositoryItem> RepositoryItems { get; } = new List<DevExpress.XtraEditors.Repository.RepositoryItem>();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                ToolStrip strip = bar == StatusBar ? new StatusStrip() : (ToolStrip)new MenuStrip();
                strip.Dock = DockStyle.Fill;
                if (bar.Appearance.Options.UseFont)
                    strip.Font = bar.Appearance.Font;
                foreach (LinkPersistInfo info in bar.LinksPersistInfo)
                    strip.Items.Add(info.Item.CreateLink(strip));
                foreach (BarDockControl dock in DockControls)
                {
                    if (dock.Dock == (DockStyle)bar.DockStyle)
                        dock.Controls.Add(strip);
                }
            }
        }
    }
}
