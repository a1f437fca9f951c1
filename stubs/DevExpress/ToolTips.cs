// Stand-in for DevExpress (not available here): tool tips and display formats, on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipController : Component
    {
        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>
        /// Unlike DevExpress, this controller shows no tip window of its own. It only raises
        /// GetActiveObjectInfo and returns the text the handler supplied, or null.
        /// </summary>
        internal string GetActiveText(Control control, Point controlMousePosition)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, controlMousePosition);
            GetActiveObjectInfo?.Invoke(this, e);
            return e.Info?.Text;
        }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
        {
            SelectedControl = selectedControl;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; }
        public string Text { get; }
    }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        /// <summary>
        /// Items become plain text lines, without the per-item formatting DevExpress draws.
        /// </summary>
        internal string Text => string.Join(Environment.NewLine, Items.Select(i => i.Text));
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public class FormatInfo
    {
        private readonly Action m_changed;
        private string m_formatString;

        internal FormatInfo(Action changed)
        {
            m_changed = changed;
        }

        public FormatType FormatType { get; set; }

        public string FormatString
        {
            get { return m_formatString; }
            set { m_formatString = value; m_changed(); }
        }
    }
}
