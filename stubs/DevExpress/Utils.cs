// Stand-in for DevExpress (not available here): DevExpress.Utils images, appearance and hyperlink types.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageItems Images { get; } = new ImageItems();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public sealed class ImageItems
        {
            private readonly List<Image> m_images = new List<Image>();
            private readonly List<string> m_keys = new List<string>();

            public int Count => m_images.Count;
            public Image this[int index] => m_images[index];
            public IReadOnlyList<string> Keys => m_keys;

            public void SetKeyName(int index, string name)
            {
                // The stream brings no images here: a blank placeholder stands for each named index.
                while (m_images.Count <= index)
                {
                    var placeholder = new Bitmap(16, 16);
                    using (var g = Graphics.FromImage(placeholder))
                    {
                        g.Clear(Color.LightGray);
                    }
                    m_images.Add(placeholder);
                }
                while (m_keys.Count < m_images.Count)
                {
                    m_keys.Add(string.Empty);
                }
                m_keys[index] = name;
            }
        }
    }

    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public ImageCollection ImageSource { get; } = new ImageCollection();
        public Control ParentControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>
    /// Unlike DevExpress, setting BackColor or Font here does not turn on the matching Options
    /// flag, so the value takes effect only where that flag is also set.
    /// </summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}
