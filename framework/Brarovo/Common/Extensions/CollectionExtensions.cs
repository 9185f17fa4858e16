using System.Collections.Generic;

namespace Brarovo.Common.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds the items one by one; a null list of items adds nothing.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
