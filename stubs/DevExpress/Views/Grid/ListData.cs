// Stand-in helpers for DevExpress data binding (XtraGrid, XtraTreeList, XtraPivotGrid): the rows and fields of a data source
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    internal static class ListData
    {
        // The list a data source shows: a table's view, a BindingSource, an IListSource's list; other sequences are copied.
        public static IList GetList(object source, string member)
        {
            if (source == null) return null;
            object list = string.IsNullOrEmpty(member) ? ListBindingHelper.GetList(source) : ListBindingHelper.GetList(source, member);
            if (list is IList) return (IList)list;
            if (!(list is IEnumerable)) return null;
            ArrayList copy = new ArrayList();
            foreach (object o in (IEnumerable)list) copy.Add(o);
            return copy;
        }

        public static PropertyDescriptorCollection GetProperties(IList list)
        {
            if (list == null) return PropertyDescriptorCollection.Empty;
            PropertyDescriptorCollection p = null;
            try { p = ListBindingHelper.GetListItemProperties(list); } catch (Exception) { }
            if ((p == null || p.Count == 0) && list.Count > 0 && list[0] != null) p = TypeDescriptor.GetProperties(list[0]);
            return p ?? PropertyDescriptorCollection.Empty;
        }

        public static PropertyDescriptor Find(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            return TypeDescriptor.GetProperties(row).Find(field, true);
        }

        public static object GetValue(object row, string field)
        {
            DataRowView drv = row as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            PropertyDescriptor p = Find(row, field);
            return p == null ? null : p.GetValue(row);
        }

        public static bool SetValue(object row, string field, object value)
        {
            PropertyDescriptor p = Find(row, field);
            if (p == null || p.IsReadOnly) return false;
            p.SetValue(row, ChangeType(value, p.PropertyType));
            return true;
        }

        public static object ChangeType(object value, Type type)
        {
            if (value == null || value is DBNull || type == null) return value;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value) || !(value is IConvertible) || !typeof(IConvertible).IsAssignableFrom(t)) return value;
            try { return Convert.ChangeType(value, t); } catch (Exception) { return value; }
        }

        public static decimal? ToDecimal(object value)
        {
            if (value == null || value is DBNull || value is string || value is DateTime || value is bool) return null;
            try { return Convert.ToDecimal(value); } catch (Exception) { return null; }
        }

        // The name DevExpress-style designers give a field's or column's object: "field" / "col" and the letters and digits of the name.
        public static string NameFrom(string prefix, string text)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(prefix);
            foreach (char c in text ?? "") if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')) sb.Append(c);
            return sb.ToString();
        }
    }
}
