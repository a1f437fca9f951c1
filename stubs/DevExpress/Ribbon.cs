// Stand-in for DevExpress (not available here): DevExpress.XtraBars.Ribbon, shown with ToolStrips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle
    {
        Default,
        Office2007,
        Office2010,
        MacOffice
    }

    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2,
        SmallWithoutText = 4,
        All = 7
    }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPage
    {
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class RibbonPageGroup
    {
        public bool AllowTextClipping { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public bool ShowCaptionButton { get; set; }
        public string Text { get; set; }
    }

    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu(IContainer container)
        {
            container?.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public MenuDrawMode MenuDrawMode { get; set; }
        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly LinkStrip m_strip;

        public RibbonControl()
        {
            m_strip = new LinkStrip(GetImage);
            Controls.Add(m_strip);
            Dock = DockStyle.Top;
        }

        public ApplicationMenu ApplicationButtonDropDownControl { get; set; }
        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public object Images { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        /// <summary>
        /// RibbonStyle and the Show... options are stored but never read here, while DevExpress
        /// changes the ribbon's look and buttons from them.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowFullScreenButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Build();
        }

        internal Image GetImage(int index)
        {
            ImageCollection images = Images as ImageCollection ?? (Images as SharedImageCollection)?.ImageSource;
            return images != null && index >= 0 && index < images.Images.Count ? images.Images[index] : null;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Build();
        }

        /// <summary>
        /// Unlike DevExpress, pages get no tabs. The groups of every visible page follow one
        /// another in one tool strip, each led by a grey caption, and the application menu becomes
        /// a "File" drop-down button.
        /// </summary>
        private void Build()
        {
            if (IsDisposed)
            {
                return;
            }
            m_strip.Clear();
            ApplicationMenu menu = ApplicationButtonDropDownControl;
            if (menu != null && ShowApplicationButton != DefaultBoolean.False)
            {
                var button = new ToolStripDropDownButton("File");
                m_strip.AddLinks(button.DropDownItems, menu.ItemLinks, true);
                m_strip.Items.Add(button);
            }
            foreach (RibbonPage page in Pages)
            {
                if (!page.Visible)
                {
                    continue;
                }
                foreach (RibbonPageGroup group in page.Groups)
                {
                    if (m_strip.Items.Count > 0)
                    {
                        m_strip.Items.Add(new ToolStripSeparator());
                    }
                    m_strip.Items.Add(new ToolStripLabel(group.Text) { ForeColor = SystemColors.GrayText });
                    m_strip.AddLinks(m_strip.Items, group.ItemLinks, false);
                }
            }
            Height = m_strip.PreferredSize.Height;
        }
    }

    public class RibbonStatusBar : Control
    {
        private readonly LinkStrip m_strip;

        public RibbonStatusBar()
        {
            // Images come from the linked ribbon's image list by index. The links are built only
            // when the handle is created, so links added later are not shown, unlike in
            // DevExpress.
            m_strip = new LinkStrip(i => Ribbon?.GetImage(i));
            Controls.Add(m_strip);
            Dock = DockStyle.Bottom;
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            m_strip.Clear();
            m_strip.AddLinks(m_strip.Items, ItemLinks, false);
            Height = m_strip.PreferredSize.Height;
        }
    }

    // Shows bar item links as ToolStrip items that follow the items' changes.
    internal class LinkStrip : ToolStrip
    {
        private readonly Func<int, Image> m_getImage;

        public LinkStrip(Func<int, Image> getImage)
        {
            m_getImage = getImage;
            Dock = DockStyle.Fill;
            GripStyle = ToolStripGripStyle.Hidden;
            ShowItemToolTips = false;
            BarItem.Changed += OnItemChanged;
        }

        public void Clear()
        {
            while (Items.Count > 0)
            {
                Items[0].Dispose();
            }
        }

        public void AddLinks(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool menu)
        {
            foreach (BarItemLink link in links)
            {
                target.Add(Create(link.Item, menu));
            }
        }

        private ToolStripItem Create(BarItem item, bool menu)
        {
            ToolStripItem shown;
            if (item is BarSubItem sub)
            {
                ToolStripDropDownItem dropDown = menu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
                AddLinks(dropDown.DropDownItems, sub.ItemLinks, true);
                dropDown.DropDownOpening += (s, e) =>
                {
                    while (dropDown.DropDownItems.Count > 0)
                    {
                        dropDown.DropDownItems[0].Dispose();
                    }
                    AddLinks(dropDown.DropDownItems, sub.ItemLinks, true);
                };
                shown = dropDown;
            }
            else
            {
                shown = menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
                shown.Click += (s, e) =>
                {
                    if (item is BarCheckItem check)
                    {
                        check.Checked = !check.Checked;
                    }
                    item.PerformClick();
                };
            }
            shown.Tag = item;
            shown.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            Apply(shown);
            return shown;
        }

        private void Apply(ToolStripItem shown)
        {
            var item = (BarItem)shown.Tag;
            shown.Image = m_getImage(item.ImageIndex);
            shown.Text = item.Caption;
            shown.Enabled = item.Enabled;
            bool isChecked = (item as BarCheckItem)?.Checked ?? false;
            if (shown is ToolStripButton button)
            {
                button.Checked = isChecked;
            }
            else if (shown is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = isChecked;
            }
        }

        private void OnItemChanged(object sender, EventArgs e)
        {
            if (!IsDisposed)
            {
                RefreshItems(Items, sender);
                PerformLayout();
            }
        }

        private void RefreshItems(ToolStripItemCollection items, object item)
        {
            foreach (ToolStripItem shown in items)
            {
                if (shown.Tag == item)
                {
                    Apply(shown);
                }
                if (shown is ToolStripDropDownItem dropDown)
                {
                    RefreshItems(dropDown.DropDownItems, item);
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            BarItem.Changed -= OnItemChanged;
            base.Dispose(disposing);
        }
    }
}
