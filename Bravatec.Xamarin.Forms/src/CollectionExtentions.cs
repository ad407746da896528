/*
 * Extension helpers for sequences and collections: reordering items by a key list, bulk-adding
 * into any collection, membership tests and an all-equal check. Each is a stateless static method
 * that builds on LINQ.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravatec.Xamarin.Forms
{
    public static class CollectionExtentions
    {
        /// <summary>
        /// The result follows the order of sortKeys, because the keys are the outer side of the
        /// Join. Items whose key is absent are dropped, and a repeated key yields its items again.
        /// For example, keys [3,1] and items keyed 1 and 3 give the item keyed 3, then the item
        /// keyed 1.
        /// </summary>
        public static IEnumerable<TResult> SortBy<TResult, TKey>(this IEnumerable<TResult> sortItems,
                                                                 IEnumerable<TKey> sortKeys,
                                                                 Func<TResult, TKey> matchFunc)
        {
            return sortKeys.Join(
                sortItems,
                k => k,
                matchFunc,
                (k, i) => i);
        }

        public static void AddRange<T>(this ICollection<T> destination,
                                       IEnumerable<T> source)
        {
            // A List<T> takes the whole source in one AddRange call; any other collection gets one
            // Add per item.
            if (destination is List<T>)
            {
                ((List<T>)destination).AddRange(source);
            }
            else
            {
                foreach (T item in source)
                {
                    destination.Add(item);
                }
            }
        }

        /// <summary>
        /// LINQ extension method '.In' - less verbose version of .Contains
        /// Is an object a value in a given list?
        /// </summary>
        public static bool In<T>(this T obj, params T[] args)
        {
            return args.Contains(obj);
        }

        public static bool AllEqual<T>(params T[] values)
        {
            // A null or empty array counts as all equal.
            if (values == null || values.Length == 0)
            {
                return true;
            }
            var first = values[0];
            // Object.Equals treats two nulls as equal and does not call a method on a null
            // element.
            return values.All(en => Object.Equals(en, first));
        }
    }
}
