using System;

// for alias
using cadWrapper = Autodesk.AutoCAD.DatabaseServices.DBObject;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Wrapper class. Representation of object used by acad.
    /// </summary>
    public class ArxDBObject : ArxRXObject, IDBObject
    { 
        #region constructor
        /// <summary>
        /// Leaves nothing wrapped; members that read WrappedDBObject without a null check will
        /// throw until a wrapped object is set.
        /// </summary>
        protected ArxDBObject()
        {
        }

        public ArxDBObject(cadWrapper acadDBObject)
        {
            WrappedDBObject = acadDBObject;
        }
        #endregion //constructor

        #region convert
        /// <summary>
        /// Convert to appropriate wrapper class according to the subclass of the given DBObject
        /// </summary>
        /// <returns>
        ///  if it wraps Entity, returns the appropriate wrapper
        /// <para>
        ///  if it wraps SymbolTableRecord or SymbolTable, returns the appropriate wrapper
        /// </para>
        ///  if it wraps DBDictionary, returns the ArxDBDictionary class
        /// <para>
        ///  if it wraps Xrecord, returns the ArxXRecord class
        /// </para>
        ///  otherwise it returns null.
        /// </returns>
        public static ArxDBObject ConvertFrom(cadWrapper wrappee)
        {
            // Each known subtype goes to its own converter, so the result is the most specific
            // wrapper. A null wrappee matches no branch.
            if (wrappee is Autodesk.AutoCAD.DatabaseServices.Entity)
            {
                return (ArxEntity.ConvertFrom(wrappee as Autodesk.AutoCAD.DatabaseServices.Entity));
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord)
            {
                return (ArxSymbolTableRecord.ConvertFrom(wrappee as Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord));
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.SymbolTable)
            {
                return (ArxSymbolTable.ConvertFrom(wrappee as Autodesk.AutoCAD.DatabaseServices.SymbolTable));
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.DBDictionary)
            {
                return new ArxDBDictionary(wrappee as Autodesk.AutoCAD.DatabaseServices.DBDictionary);
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.Xrecord)
            {
                Autodesk.AutoCAD.DatabaseServices.Xrecord xRec = wrappee as Autodesk.AutoCAD.DatabaseServices.Xrecord;
                if (xRec != null)
                {
                    return new ArxXRecord(xRec);
                }
            }
            // Reached for null input and for any DBObject subtype not listed above, so callers
            // must handle null.
            return null;
        }

        /// <summary>
        /// Goes through ConvertFrom, so the result may be a subclass wrapper or null.
        /// </summary>
        public static implicit operator ArxDBObject(cadWrapper operand)
        {
            return ArxDBObject.ConvertFrom(operand);
        }

        /// <summary>
        /// The operand must not be null; reading WrappedDBObject from a null reference throws.
        /// </summary>
        public static implicit operator cadWrapper(ArxDBObject operand)
        {
            return operand.WrappedDBObject;
        }
        #endregion //convert

        #region IDisposableWrapper 
        /// <summary>
        /// Disposes the wrapped object and clears the reference, so a second call does nothing. The
        /// value is read through WrappedDBObject, so a wrapped RXObject that is not a DBObject is
        /// skipped here.
        /// </summary>
        public override void Dispose()
        {
            if (WrappedDBObject != null)
            {
                WrappedDBObject.Dispose();
                WrappedDBObject = null;
            }
        }
        #endregion //IDisposableWrapper 

        #region close
        /// <summary>
        /// Same steps as Dispose; Delete uses it after erasing a database-resident object so the
        /// wrapper lets go of it.
        /// </summary>
        void Close()
        {
            if (WrappedDBObject != null)
            {
                WrappedDBObject.Dispose();
                WrappedDBObject = null;
            }
        }
        #endregion //close

        #region ICloneable   
        /// <summary>
        /// Always returns a plain ArxDBObject, even when called on a subclass wrapper. Returns null
        /// if the clone is not a DBObject.
        /// </summary>
        public override object Clone()
        {
            cadWrapper acadClone = CloneAcadObject();
            if (acadClone != null)
            {                
                return (new ArxDBObject(acadClone));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Throws when nothing is wrapped, because WrappedDBObject is dereferenced without a check.
        /// </summary>
        protected cadWrapper CloneAcadObject()
        {
            return (WrappedDBObject.Clone() as cadWrapper);
        }
        #endregion //ICloneable 

        #region IDBObject

        public ArxObjectId Id
        {
            get
            {
                return (ArxObjectId)WrappedDBObject.Id;
            }
        }

        IObjectId IDBObject.Id
        {
            get { return this.Id; }
        }

        /// <summary>
        /// Get a value that indicates whether this object is a new.
        /// </summary>
        /// <returns>
        /// true if this object is created but is not connected to any database. don't have ID.
        /// </returns>
        public bool IsNewObject
        {
            get
            {
                return WrappedDBObject.IsNewObject;
            }
        }

        /// <summary>
        /// Get a value that indicates whether this object is resident in a database.
        /// </summary>
        /// <returns>
        /// true if this object is connected to any database. have ID.
        /// </returns>
        public bool IsDatabaseResident
        {
            get
            {
                // Derived as the negation of IsNewObject rather than queried separately, so the
                // two can never disagree.
                return !WrappedDBObject.IsNewObject;
            }
        }

        /// <summary>
        /// Get a value that indicates whether this object had started some transaction.
        /// </summary>
        public bool IsTransactionResident
        {
            get
            {
                return WrappedDBObject.IsTransactionResident;
            }
        }

        /// <summary>
        /// Get a value which indicates whether write access starts or not
        /// </summary>
        public bool IsWriteEnabled
        {
            get
            { 
                // Returns false after disposal instead of throwing, unlike most other members.
                if (WrappedDBObject == null)
                {
                    return false;
                }
                return this.WrappedDBObject.IsWriteEnabled;
            }
        }
       
        /// <summary>
        /// Get a value which indicates whether this object start reading.
        /// </summary>
        public bool IsReadEnabled
        {
            get
            {
                if (WrappedDBObject == null)
                {
                    return false;
                }
                return this.WrappedDBObject.IsReadEnabled;
            }
        }

        /// <summary>
        /// Get or set a value that indicates whether this object is removed from the database.
        /// </summary>
        public bool IsErased
        {
            get
            {
                return this.WrappedDBObject.IsErased;
            }
            set
            {
                try
                {
                    // Erase is called only when the state actually changes.
                    if (IsErased == value) return;

                    this.WrappedDBObject.Erase(value);

                }
                catch (Exception ex)
                {
                    // Failures are reported to ErrorManager and not rethrown, so the caller cannot
                    // tell the erase failed.
                    ErrorManager.Error(ex);
                }
            }
        }

        /// <summary>
        /// Removes this object from the database.
        /// </summary>
        public void Delete()
        {
            // A resident object is marked erased and the wrapper then drops its reference. A new
            // object has no database, so it is disposed outright. Either way the wrapper holds
            // null afterwards.
            if (IsDatabaseResident)
            {
                IsErased = true;
                Close();
            }
            else
            {
                Dispose();
            }
        }

        /// <summary>
        /// Get or set a xdata of this object.
        /// </summary>
        public IDBObjectExtendedData ExtendedData
        {
            get
            {
                // Null when the object carries no xdata.
                Autodesk.AutoCAD.DatabaseServices.ResultBuffer acadBuffer = this.WrappedDBObject.XData;
                if (acadBuffer != null)
                {
                    return new ArxDBObjectXData(acadBuffer);
                }
                return null;
            }
            set
            {
                // Value must be an ArxDBObjectXData; null or any other type throws
                // NullReferenceException.
                this.WrappedDBObject.XData = (value as ArxDBObjectXData).AcadWrappee;
            }
        }

        /// <summary>
        /// Get a xdata of this object, which is set by application of appName.
        /// </summary>
        /// <param name="appName">
        /// name of application which set xdata.
        /// </param>
        public IDBObjectExtendedData GetXDataForApplication(string appName)
        {
            // Null when the object has no xdata registered under appName.
            Autodesk.AutoCAD.DatabaseServices.ResultBuffer acadBuffer = this.WrappedDBObject.GetXDataForApplication(appName);
            if (acadBuffer != null)
            {
                return new ArxDBObjectXData(acadBuffer);
            }
            return null;
        }
        #endregion //IDBObject 
    
        #region getter/setter
        /// <summary>
        /// Storage lives in ArxRXObject. The getter yields null if the wrapped object is not a
        /// DBObject, while the setter accepts any DBObject.
        /// </summary>
        protected internal cadWrapper WrappedDBObject
        {
            get
            {
                return WrappedRXObject as cadWrapper;
            }
            set
            {
                WrappedRXObject = value;
            }
        }
        #endregion //getter/setter
    }
}
