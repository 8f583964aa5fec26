/*
 * A list of object IDs. It keeps the non-generic IList members and adds typed overloads for
 * IObjectId. The indexer is redeclared with new, so callers holding this interface get IObjectId
 * elements rather than object.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using System.Collections;
    using System.Collections.Generic;
    using Pelretec.Graphics.Interface.Runtime;

    /// <summary>
    /// CADD Object Identifier Collection
    /// </summary>
    [CADWrapper("ObjectIdCollection")]
    public interface IObjectIdCollection : IList, IDisposableWrapper
    {
        void Add(IObjectId value);
        bool Contains(IObjectId value);
        void CopyTo(IObjectId[] array, int index);
        int IndexOf(IObjectId value);
        void Insert(int index, IObjectId value);
        void Remove(IObjectId value);

        new IObjectId this[int index]
        {
            get;
            set;
        }
    }
}
