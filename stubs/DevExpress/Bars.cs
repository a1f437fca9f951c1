// Stand-in for DevExpress (not available here): DevExpress.XtraBars items and links.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown,
        CheckDropDown
    }

    public enum CheckBoxVisibility
    {
        None,
        BeforeText,
        AfterText
    }

    public enum MenuDrawMode
    {
        Default,
        LargeImagesText,
        SmallImagesText
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        private string m_caption;
        private int m_imageIndex = -1;
        private bool m_enabled = true;

        // Raised with the item as sender when anything shown of it changes.
        internal static event EventHandler Changed;

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; OnChanged(); }
        }

        public int ImageIndex
        {
            get { return m_imageIndex; }
            set { m_imageIndex = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; OnChanged(); }
        }

        public object Tag { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonStyle ButtonStyle { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
    }

    public class BarCheckItem : BarItem
    {
        private bool m_isChecked;

        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        public bool Checked
        {
            get
            {
                return m_isChecked;
            }
            set
            {
                if (m_isChecked == value)
                {
                    return;
                }
                m_isChecked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public event ItemClickEventHandler CheckedChanged;
    }

    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection m_links = new BarItemLinkCollection();

        public Guid CategoryGuid { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        public BarItemLinkCollection ItemLinks
        {
            get
            {
                // ItemLinks is rebuilt from LinksPersistInfo whenever the two item lists differ,
                // so a link added through ItemLinks.Add is dropped on the next read unless
                // LinksPersistInfo holds the same items; in DevExpress, ItemLinks keeps the links
                // added to it.
                if (!m_links.Select(l => l.Item).SequenceEqual(LinksPersistInfo.Select(p => p.Item)))
                {
                    m_links.Clear();
                    foreach (LinkPersistInfo info in LinksPersistInfo)
                    {
                        m_links.AddLink(new BarButtonItemLink(info.Item));
                    }
                }
                return m_links;
            }
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarItem item) : base(item)
        {
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> m_links = new List<BarItemLink>();

        public BarItemLink Add(BarItem item)
        {
            return AddLink(new BarItemLink(item));
        }

        internal BarItemLink AddLink(BarItemLink link)
        {
            m_links.Add(link);
            return link;
        }

        internal void Clear()
        {
            m_links.Clear();
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return m_links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
