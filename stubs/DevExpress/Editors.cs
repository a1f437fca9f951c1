// Stand-in for DevExpress (not available here): DevExpress.XtraEditors forms, panels, labels and buttons.
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum FilterEditorViewMode
    {
        Visual,
        Text,
        VisualAndText,
        TextAndVisual
    }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnHandleCreated(EventArgs e)
        {
            if (Appearance.Options.UseBackColor)
            {
                BackColor = Appearance.BackColor;
            }
            base.OnHandleCreated(e);
        }
    }

    public class XtraUserControl : UserControl
    {
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the plain Windows Forms message box, unlike DevExpress, whose XtraMessageBox draws
        /// its own skinned dialog.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SplitterControl : Splitter
    {
    }

    public class SimpleButton : Button
    {
    }

    public class LabelControl : Label
    {
        private static readonly Regex Href = new Regex("<href\\s*=\\s*\"?([^\">]*)\"?\\s*>(.*?)</href>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private string m_rawText = string.Empty;
        private bool m_allowHtmlString;
        private BorderStyles m_borderStyle;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool AllowHtmlString
        {
            get { return m_allowHtmlString; }
            set { m_allowHtmlString = value; Text = m_rawText; }
        }

        public new BorderStyles BorderStyle
        {
            get
            {
                return m_borderStyle;
            }
            set
            {
                m_borderStyle = value;
                base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
            }
        }

        // With AllowHtmlString the label shows the text with its href markup removed.
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                m_rawText = value ?? string.Empty;
                // Only href tags are translated. DevExpress also renders tags such as b, i and
                // color, but here those stay visible as literal text.
                base.Text = m_allowHtmlString ? Href.Replace(m_rawText, "$2") : m_rawText;
            }
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click anywhere on the label reports the first link in the text, whereas DevExpress
            // raises HyperlinkClick only for a click on a link.
            Match link = m_allowHtmlString ? Href.Match(m_rawText) : Match.Empty;
            if (link.Success)
            {
                HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = link.Groups[1].Value });
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            ApplyAppearance();
            base.OnParentChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            ApplyAppearance();
            base.OnHandleCreated(e);
        }

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseFont && Appearance.Font != null)
            {
                Font = Appearance.Font;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple
    }
}
