using System;
using System.Collections.Generic;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using System.Collections;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Bloque
    /// </summary>
    public sealed class ArxBlock : ArxSymbolTableRecord, IBlockTableRecord
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="acadBlk">Objeto AutoCAD</param>
        public ArxBlock(AcadDb.BlockTableRecord acadBlk) : base(acadBlk) { }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public ArxBlock() { WrappedBlockTableRecord = new AcadDb.BlockTableRecord(); }

        /// <summary>
        /// Crea una copia del objeto
        /// </summary>
        /// <returns>La copia</returns>
        public override object Clone() { return new ArxBlock(CloneAcadObject() as AcadDb.BlockTableRecord); }

        /// <summary>
        /// Añade el bloque a la tabla de bloques preservando el espacio donde está
        /// </summary>
        /// <param name="db">La base de datos</param>
        [Obsolete]
        public void AddToBlockTable(ArxDatabase db)
        {
            // The transaction is committed and disposed with no try/finally. If AddBlock or Commit
            // throws, Dispose is skipped.
            ArxTransaction trans = ArxTransaction.StartTransaction(db);
            trans.AddBlock(WrappedBlockTableRecord);
            trans.Commit();
            trans.Dispose();
        }

        /// <summary>
        /// Añade una entidad
        /// </summary>
        /// <param name="ent">Entidad a añadir</param>
        /// <returns>El identificador de la entidad añadida</returns>
        public ArxObjectId AddEntity(ArxEntity ent)
        {
            // A null entity is skipped and yields the null id, so AddEntities tolerates null
            // elements.
            if (ent == null) return ArxObjectId.Null;

            // This path adds the entity through its own AddToBlock using this block's Id, which
            // needs the block to already be in a database. The interface overload appends directly
            // instead.
            return ent.AddToBlock(this.Id);
        }

        /// <summary>
        /// Añade varias entidades
        /// </summary>
        /// <param name="ents">Enumerado de entidades a añadir</param>
        public void AddEntities(IEnumerable<ArxEntity> ents)
        {
            // Returned ids are discarded. A null collection throws NullReferenceException when the
            // loop starts.
            foreach (ArxEntity ent in ents)
                AddEntity(ent);
        }

        /// <summary>
        /// Añade varias entidades
        /// </summary>
        /// <param name="ents">Enumerado de entidades a añadir</param>
        public void AddEntities(params ArxEntity[] ents) { AddEntities(ents as IEnumerable<ArxEntity>); }

        /// <summary>
        /// Punto de referencia del bloque
        /// </summary>
        public GePoint3d Origin
        {
            get { return WrappedBlockTableRecord.Origin.ToPoint3d(); }
            set { WrappedBlockTableRecord.Origin = value.ToPoint3d(); }
        }


        #region IBlockTableRecord

        /// <summary>
        /// The entity is appended straight to the wrapped record. Unlike the typed overload, a null
        /// entity or a non-Arx entity throws NullReferenceException here.
        /// </summary>
        public IObjectId AddEntity(IEntity entity) { return (ArxObjectId)WrappedBlockTableRecord.AppendEntity((entity as ArxEntity).WrappedEntity); }

        public IObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity) { return new ArxObjectIdCollection(WrappedBlockTableRecord.GetBlockReferenceIds(directOnly, forceValidity)); }

        [Obsolete]
        public void AddToBlockTable(IDatabase db) { AddToBlockTable(db as ArxDatabase); }
        #endregion

        /// <summary>
        /// Obtiene un enumerador sobre los objetos del bloque
        /// </summary>
        /// <returns>El enumerador</returns>
        public Enumerator GetEnumerator() { return new Enumerator(WrappedBlockTableRecord.GetEnumerator()); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        private AcadDb.BlockTableRecord WrappedBlockTableRecord
        {
            get { return WrappedDBObject as AcadDb.BlockTableRecord; }

            // The setter replaces the wrapped object. AddToBlockTable keeps it, so the block still
            // wraps its record once it is in the table.
            set { WrappedDBObject = value; }
        }

        #region Tipos anidados

        /// <summary>
        /// Enumerador sobre los objetos de un registro de bloque
        /// </summary>
        public class Enumerator : IEnumerator<ArxObjectId>
        {
            private IEnumerator WrappedEnumerator = null;

            internal Enumerator(IEnumerator theWrappedEnumerator) { WrappedEnumerator = theWrappedEnumerator; }

            /// <summary>
            /// Elements are unboxed as ObjectId before conversion, the same as in the table
            /// enumerator.
            /// </summary>
            public ArxObjectId Current { get { return (ArxObjectId)(AcadDb.ObjectId)WrappedEnumerator.Current; } }

            public void Dispose() { }

            object IEnumerator.Current { get { return Current; } }

            public bool MoveNext() { return WrappedEnumerator.MoveNext(); }

            public void Reset() { WrappedEnumerator.Reset(); }
        }
        #endregion
    }
}
