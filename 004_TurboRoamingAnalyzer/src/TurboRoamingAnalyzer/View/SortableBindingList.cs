using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace TurboRoamingAnalyzer.View
{
    /// <summary>
    /// Binding list that a grid can sort by clicking a column header. Building one from another
    /// list copies the items, so clearing the source afterwards leaves this list as it is.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList() : base(new List<T>())
        {
        }

        public SortableBindingList(IEnumerable<T> items) : base(new List<T>(items))
        {
        }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return _isSorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return _sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return _sortDirection; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            ((List<T>)Items).Sort((x, y) =>
            {
                int result = CompareValue(prop.GetValue(x), prop.GetValue(y));
                return direction == ListSortDirection.Ascending ? result : -result;
            });
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }

        /// <summary>
        /// Strings that both start with a number, such as "-65/-95" or "120ms", compare by that
        /// number; other strings compare as text.
        /// </summary>
        private static int CompareValue(object x, object y)
        {
            if (x == null || y == null)
            {
                return (x == null ? 0 : 1) - (y == null ? 0 : 1);
            }
            if (x is string xs && y is string ys)
            {
                Match xm = Regex.Match(xs, @"^-?\d+(\.\d+)?");
                Match ym = Regex.Match(ys, @"^-?\d+(\.\d+)?");
                if (xm.Success && ym.Success)
                {
                    return double.Parse(xm.Value, CultureInfo.InvariantCulture).CompareTo(double.Parse(ym.Value, CultureInfo.InvariantCulture));
                }
                return string.Compare(xs, ys);
            }
            if (x is System.IComparable xc)
            {
                return xc.CompareTo(y);
            }
            return string.Compare(x.ToString(), y.ToString());
        }
    }
}
