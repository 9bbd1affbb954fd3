/*
 * Makes a BindingList sortable by a property, as a grid requests when a column header is clicked.
 * Sorting reorders the underlying list in place, records the property and direction for the Core
 * properties, and raises a Reset event so bound views redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// BindingList z sortowaniem po właściwości (kliknięcie nagłówka kolumny w siatce).
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IList<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        /// <summary>
        /// Only an underlying List&lt;T&gt; is reordered; any other wrapped list is left as it is.
        /// Values are compared with Comparer&lt;object&gt;.Default, so they must be mutually
        /// comparable. The list is cleared and refilled, so a list passed to the constructor is
        /// itself reordered.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = Items as List<T>;
            if (items == null)
                return;
            Comparison<T> compare = (a, b) => Comparer<object>.Default.Compare(prop.GetValue(a), prop.GetValue(b));
            List<T> sorted = direction == ListSortDirection.Ascending
                ? items.OrderBy(x => x, Comparer<T>.Create(compare)).ToList()
                : items.OrderByDescending(x => x, Comparer<T>.Create(compare)).ToList();
            items.Clear();
            items.AddRange(sorted);
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Clears only the sort state; the items keep their sorted order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
