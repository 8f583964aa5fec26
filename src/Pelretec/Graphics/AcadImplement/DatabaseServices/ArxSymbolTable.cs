using System;
using System.Collections.Generic;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using System.Diagnostics;
using System.Collections;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de símbolos
    /// </summary>
    public abstract class ArxSymbolTable : ArxDBObject, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        protected ArxSymbolTable(AcadDb.SymbolTable wrappee) : base(wrappee) { }

        /// <summary>
        /// Crea el envoltorio adecuado para una tabla de símbolos de AutoCAD
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        /// <returns>La tabla envuelta</returns>
        public static ArxSymbolTable ConvertFrom(AcadDb.SymbolTable wrappee)
        {

            // Each table type maps to exactly one wrapper class. The checks test sealed AutoCAD
            // table types, so their order does not change the result.
            if (wrappee is AcadDb.BlockTable)
                return new ArxBlockTable(wrappee as AcadDb.BlockTable);

            if (wrappee is AcadDb.DimStyleTable)
                return new ArxDimStyleTable(wrappee as AcadDb.DimStyleTable);

            if (wrappee is AcadDb.LayerTable)
                return new ArxLayerTable(wrappee as AcadDb.LayerTable);

            if (wrappee is AcadDb.LinetypeTable)
                return new ArxLinetypeTable(wrappee as AcadDb.LinetypeTable);

            if (wrappee is AcadDb.RegAppTable)
                return new ArxRegAppTable(wrappee as AcadDb.RegAppTable);

            if (wrappee is AcadDb.TextStyleTable)
                return new ArxTextStyleTable(wrappee as AcadDb.TextStyleTable);

            if (wrappee is AcadDb.UcsTable)
                return new ArxUcsTable(wrappee as AcadDb.UcsTable);

            if (wrappee is AcadDb.ViewportTable)
                return new ArxViewportTable(wrappee as AcadDb.ViewportTable);

            if (wrappee is AcadDb.ViewTable)
                return new ArxViewTable(wrappee as AcadDb.ViewTable);

            // Any other SymbolTable subclass throws NotSupportedException, unlike the record
            // factory, which returns null. Callers must be ready for the exception when a new
            // table type appears.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Obtiene el identificador del objeto en base a su clave
        /// </summary>
        public ArxObjectId this[string key] { get { return (ArxObjectId)WrappedSymbolTable[key]; } }

        /// <summary>
        /// Añade un registro a la tabla
        /// </summary>
        /// <param name="value">Registro a añadir</param>
        /// <returns>Identificador del nuevo registro</returns>
        public ArxObjectId Add(ArxSymbolTableRecord value) { return (ArxObjectId)WrappedSymbolTable.Add(value.WrappedSymbolTableRecord); }

        /// <summary>
        /// Obtiene un enumerador sobre los registros de la tabla
        /// </summary>
        /// <returns>El enumerador</returns>
        public Enumerator GetEnumerator() { return new Enumerator(WrappedSymbolTable.GetEnumerator()); }

        /// <summary>
        /// Indica si la tabla contiene un registro en base a su identificador
        /// </summary>
        /// <param name="id">Identificador</param>
        /// <returns>true si el registro está contenido en la tabla</returns>
        public bool Has(ArxObjectId id) { return WrappedSymbolTable.Has(id); }

        /// <summary>
        /// Indica si la tabla contiene un registro en base a su clave
        /// </summary>
        /// <param name="key">Clave</param>
        /// <returns>true si el registro está contenido en la tabla</returns>
        public bool Has(string key) { return WrappedSymbolTable.Has(key); }

        /// <summary>
        /// Acceso al objeto interno
        /// </summary>
        protected AcadDb.SymbolTable WrappedSymbolTable
        {
            // The assert only fires in Debug builds. In Release a missing or non-table wrapped
            // object gives null here, and every member that uses it fails with a
            // NullReferenceException.
            get
            {
                Debug.Assert(WrappedRXObject != null);
                return WrappedRXObject as AcadDb.SymbolTable;
            }
        }

        #region ISymbolTable

        /// <summary>
        /// Explicit implementations delegate to the typed members, so interface callers and direct
        /// callers share one code path.
        /// </summary>
        IObjectId ISymbolTable.this[string key] { get { return this[key]; } }

        /// <summary>
        /// A record that is not an ArxSymbolTableRecord becomes null after the "as" cast. The typed
        /// Add then dereferences it and throws NullReferenceException.
        /// </summary>
        public IObjectId Add(ISymbolTableRecord value) { return Add(value as ArxSymbolTableRecord); }

        /// <summary>
        /// The cast relies on the conversion operators defined by ArxObjectId, so the id must come
        /// from this adapter layer.
        /// </summary>
        public bool Has(IObjectId id) { return Has((ArxObjectId)id); }
        #endregion

        /// <summary>
        /// The interface version hands back the same wrapper as the typed GetEnumerator, so both
        /// yield ArxObjectId values.
        /// </summary>
        System.Collections.IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        /// <summary>
        /// Enumerador sobre los registros de la tabla de símbolos
        /// </summary>
        public class Enumerator : IEnumerator<ArxObjectId>
        {
            private IEnumerator WrappedEnumerator = null;

            internal Enumerator(IEnumerator wrappee) { WrappedEnumerator = wrappee; }

            /// <summary>
            /// The underlying enumerator yields boxed ObjectId values. They are unboxed first, then
            /// converted, so any other element type throws InvalidCastException.
            /// </summary>
            public ArxObjectId Current { get { return (ArxObjectId)(AcadDb.ObjectId)WrappedEnumerator.Current; } }

            object IEnumerator.Current { get { return Current; } }

            public bool MoveNext() { return WrappedEnumerator.MoveNext(); }

            public void Reset() { WrappedEnumerator.Reset(); }

            /// <summary>
            /// Dispose does nothing because no resource is held. The wrapped enumerator is not
            /// disposed here.
            /// </summary>
            public void Dispose() { }
        }
    }
}
