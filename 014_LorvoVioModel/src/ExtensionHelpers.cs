/*
 * Null-tolerant sequence helpers used across the model classes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LorvoVio.Model
{
    public static class ExtensionHelpers
    {
        /// <summary>
        /// True for null or for a sequence with no elements. Any stops at the first element.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> data)
        {
            return data == null || !data.Any();
        }

        /// <summary>
        /// Null becomes a new empty list; otherwise ToList returns a fresh list.
        /// </summary>
        public static List<T> ToListNullSafe<T>(this IEnumerable<T> source)
        {
            return source != null ? source.ToList() : new List<T>();
        }
    }
}
