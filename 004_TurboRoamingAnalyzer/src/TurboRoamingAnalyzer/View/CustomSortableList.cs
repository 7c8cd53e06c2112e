using System.Collections.Generic;
using System.ComponentModel;

namespace TurboRoamingAnalyzer.View
{
    /// <summary>
    /// Sortable binding list that code sorts by property name, e.g. the filter panel's series
    /// list by "Enabled" or "ToolTip".
    /// </summary>
    public class CustomSortableList<T> : SortableBindingList<T>
    {
        public CustomSortableList()
        {
        }

        public CustomSortableList(IEnumerable<T> items) : base(items)
        {
        }

        public void Sort(string property, ListSortDirection direction)
        {
            ApplySortCore(TypeDescriptor.GetProperties(typeof(T)).Find(property, false), direction);
        }
    }
}
