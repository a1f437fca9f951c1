// Stand-in for DevExpress (not available here): the lookup editor that grid columns show their values through.
using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Controls;

    public class RepositoryItem
    {
        public object Tag { get; set; }

        internal virtual string GetDisplayText(object value) => Convert.ToString(value);
    }

    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        public object DataSource { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }

        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>The item of DataSource (a DataRowView for a DataTable) whose ValueMember equals the key, or null.</summary>
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            IList list = DataSource is IListSource source ? source.GetList() : DataSource as IList;
            if (list == null)
                return null;

            foreach (object item in list)
                if (Convert.ToString(GetMember(item, ValueMember)) == Convert.ToString(keyValue))
                    return item;

            return null;
        }

        internal override string GetDisplayText(object value)
        {
            object row = GetDataSourceRowByKeyValue(value);
            var e = new CustomDisplayTextEventArgs(value, Convert.ToString(row == null || string.IsNullOrEmpty(DisplayMember) ? value : GetMember(row, DisplayMember)));
            CustomDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        private static object GetMember(object item, string name) => TypeDescriptor.GetProperties(item)[name]?.GetValue(item);
    }
}
