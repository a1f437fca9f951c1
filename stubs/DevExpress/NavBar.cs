// Stand-in for DevExpress (not available here): the nav bar, a panel that draws its groups and links.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarDragDrop
    {
        None,
        Default
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        public NavBarItemLink Link { get; }
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
    }

    public class NavBarControl : Control, ISupportInitialize
    {
        private const int LineHeight = 22;

        private readonly ToolTip m_toolTip = new ToolTip();
        private readonly List<KeyValuePair<Rectangle, NavBarItemLink>> m_linkBounds = new List<KeyValuePair<Rectangle, NavBarItemLink>>();
        private NavBarItemLink m_hoveredLink;

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            BackColor = SystemColors.Window;
            DoubleBuffered = true;
        }

        public NavBarGroupCollection Groups { get; }
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public NavBarGroup ActiveGroup { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        public bool ExplorerBarShowGroupButtons { get; set; }
        public bool ExplorerBarStretchLastGroup { get; set; }
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();

        public event NavBarLinkEventHandler LinkClicked;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
            Invalidate();
        }

        /// <summary>
        /// Draws groups as flat caption bands with their links as indented text. DevExpress applies
        /// DragDropFlags, ExplorerBarShowGroupButtons, ExplorerBarStretchLastGroup and
        /// OptionsNavPane, but here they are only stored.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            m_linkBounds.Clear();
            int y = 0;
            using (var bold = new Font(Font, FontStyle.Bold))
                foreach (NavBarGroup group in Groups)
                {
                    var band = new Rectangle(0, y, Width, LineHeight);
                    e.Graphics.FillRectangle(SystemBrushes.Control, band);
                    TextRenderer.DrawText(e.Graphics, group.Caption, bold, band, ForeColor, TextFormatFlags.VerticalCenter);
                    y += LineHeight;
                    if (!group.Expanded)
                        continue;
                    foreach (NavBarItemLink link in group.VisibleItemLinks)
                    {
                        var bounds = new Rectangle(12, y, Width - 12, LineHeight);
                        Color color = link.Item.Appearance.ForeColor.IsEmpty ? ForeColor : link.Item.Appearance.ForeColor;
                        TextRenderer.DrawText(e.Graphics, link.Item.Caption, Font, bounds, color, TextFormatFlags.VerticalCenter);
                        m_linkBounds.Add(new KeyValuePair<Rectangle, NavBarItemLink>(bounds, link));
                        y += LineHeight;
                    }
                }
        }

        /// <summary>
        /// Clicking a group caption does nothing here, whereas DevExpress expands or collapses the
        /// group.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            LinkAt(e.Location)?.PerformClick();
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            NavBarItemLink link = LinkAt(e.Location);
            Cursor = link == null ? Cursors.Default : Cursors.Hand;
            if (link != m_hoveredLink)
                m_toolTip.SetToolTip(this, link?.Item.SuperTip?.Text);
            m_hoveredLink = link;
            base.OnMouseMove(e);
        }

        private NavBarItemLink LinkAt(Point point) => m_linkBounds.FirstOrDefault(b => b.Key.Contains(point)).Value;
    }

    public class NavBarGroupCollection : Collection<NavBarGroup>
    {
        private readonly NavBarControl m_navBar;

        internal NavBarGroupCollection(NavBarControl navBar)
        {
            m_navBar = navBar;
        }

        protected override void InsertItem(int index, NavBarGroup group)
        {
            group.NavBar = m_navBar;
            base.InsertItem(index, group);
            m_navBar.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_navBar.Invalidate();
        }
    }

    public class NavBarGroup
    {
        public NavBarGroup(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }
        public bool Expanded { get; set; }
        public List<NavBarItemLink> VisibleItemLinks { get; } = new List<NavBarItemLink>();

        internal NavBarControl NavBar { get; set; }

        public NavBarItemLink AddItem()
        {
            var link = new NavBarItemLink(new NavBarItem(), this);
            VisibleItemLinks.Add(link);
            NavBar.Items.Add(link.Item);
            NavBar.Invalidate();
            return link;
        }
    }

    public class NavBarItem
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SuperToolTip SuperTip { get; set; }
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item, NavBarGroup group)
        {
            Item = item;
            Group = group;
        }

        public NavBarItem Item { get; }
        public NavBarGroup Group { get; }

        public void PerformClick() => Group.NavBar.RaiseLinkClicked(this);
    }
}
