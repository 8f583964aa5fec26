/*
 * Contract for a block definition record that collects entities through AddEntity, which returns
 * an IObjectId, and joins a database's block table through AddToBlockTable. It enumerates only
 * through non-generic IEnumerable, so foreach yields object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;


namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IBlockTableRecord : ISymbolTableRecord, IDBObject,
        IRXObject, System.ICloneable, ICopyable, IComparable, IDisposableWrapper, IObjectWrapper, IDisposable, IEnumerable
    {
        GePoint3d Origin
        {
            get;
            set;
        }
        // Methods

        IObjectId AddEntity(IEntity entity);
        IObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity);
        void AddToBlockTable(IDatabase db);
    }

}
