/*
 * Identifies a database object and reports its database, its original database, and whether it is
 * erased, null or valid. Being IComparable, IDs can be ordered and sorted.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using System;
    using Pelretec.Graphics.Interface.Runtime;

    /// <summary>
    /// CACD Object Identifier
    /// </summary>
    [CADWrapper("ObjectId")]
    public interface IObjectId : IComparable, IDisposableWrapper
    {
        IDatabase Database { get; }
        bool IsEffectivelyErased { get; }
        bool IsErased { get; }
        bool IsNull { get; }
        bool IsValid { get; }
        bool ObjectLeftOnDisk { get; }
        int OldId { get; }
        IDatabase OriginalDatabase { get; }
    }
}
