namespace Galtarix.VRS.UI.Common.DatabaseLookup
{
    using System.Collections.Generic;

    /// <summary>
    /// A list of data source items (data source names, tables) in the order they were read.
    /// </summary>
    public class DataCollection<T> : List<T>
    {
        /// <summary>
        /// The items sorted by their names (their text); of items with one name, the first is kept.
        /// </summary>
        public SortedList<string, T> ToSortedList()
        {
            SortedList<string, T> sortedList = new SortedList<string, T>();
            foreach (T item in this)
            {
                string name = item.ToString();
                if (!sortedList.ContainsKey(name))
                {
                    sortedList.Add(name, item);
                }
            }
            return sortedList;
        }
    }
}
