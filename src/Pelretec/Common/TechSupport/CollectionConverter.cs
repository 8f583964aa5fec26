/*
 * Copies the elements of a source sequence into a new list or array typed as the base type
 * TTarget. The TSource : TTarget constraint lets each element convert implicitly, with no casts or
 * checks. Both methods build a fresh collection and only read the source.
 */
using System.Collections.Generic;

namespace Pelretec.Common.TechSupport
{
    /// <summary>
    /// This utility class converts collection of one type to collection of another types
    /// </summary>
    /// <typeparam name="TTarget"></typeparam>
    /// <typeparam name="TSource"></typeparam>
    public static class CollectionConverter<TTarget, TSource>
        where TSource : TTarget
    {
        #region METHODS

        /// <summary>
        /// Enumerates the source once, and an empty source gives an empty list.
        /// </summary>
        public static IList<TTarget> ConvertToList(IEnumerable<TSource> source)
        {
            IList<TTarget> targetCollection = new List<TTarget>();
            foreach (TSource sourceCollectionElem in source)
            {
                targetCollection.Add(sourceCollectionElem);
            }
            return targetCollection;
        }

        public static TTarget[] ConvertToArray(IList<TSource> source)
        {
            TTarget[] targetCollection = new TTarget[source.Count];
            for (int i = 0; i < targetCollection.Length; ++i)
            {
                targetCollection[i] = source[i];
            }
            return targetCollection;
        }

        #endregion METHODS
    }
}
