/*
 * Wraps the interface layer's database objects and entities in facade classes. A CfDBObject can
 * hold a live wrapped object, an object Id, or both, and which of these it holds decides
 * IsDatabaseResident, IsNewObject and IsInitialized. Most members that read or change data open
 * the object through a CfDBObjectAccessor inside a using block, in Read or Write mode, so each
 * access is scoped to a single call. The static ConvertFrom overloads choose the most specific
 * facade subclass by testing interfaces in a fixed order; the Id-based overloads read the object
 * in a short transaction and then drop the wrapped reference, keeping only the Id the constructor
 * took. CfEntity adds geometry, display and layer properties, plus helpers that append a newly
 * built entity to a block or to model space.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;

using Pelretec.Graphics.Interface.DatabaseServices;
using grx = Pelretec.Graphics.Interface;
using gmd = Pelretec.Graphics.GeometricModel;
using gme = Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Facade over an IDBObject whose wrapped object lives in the base class's WrappedRXObject
    /// slot; m_id is kept separately, so an instance can outlive the wrapped object it was built
    /// from.
    /// </summary>
    public class CfDBObject : CfRXObject, grx.DatabaseServices.IDBObject
    {
        /// <summary>
        /// Registered application name shared by every instance; XData writes under it and reads
        /// back only data stored under it.
        /// </summary>
        static string m_strApplicationName = "PELRETEC_Object";
        grx.DatabaseServices.IObjectId m_id;  // If not null and not IsNull, the entity is database resident 
                                // otherwise it is either as yet unknown, or it is a new unsaved object.

        /// <summary>
        /// used by ConvertFrom. Wrappee will be set after C'tor call.
        /// </summary>
        protected CfDBObject()
        {
        }

        /// <summary>
        /// The wrappee must not be null, because its IsNewObject is read straight away.
        /// </summary>
        public CfDBObject( grx.DatabaseServices.IDBObject wrappee )
        {
            WrappedDBObject = wrappee;
            if (!WrappedDBObject.IsNewObject) // If 'new' ignore InternalId because this may be a 'write_enabled' clone
            {
                m_id = WrappedDBObject.Id;    // The Wrappee may not yet have an InternalId yet.
            }
        }

        /// <summary>
        /// Builds an Id-only facade with no wrapped object: IsNewObject is false and residency
        /// follows Id.IsValid.
        /// </summary>
        public CfDBObject(grx.DatabaseServices.IObjectId id)
        {
            m_id = id;
        }

        /// <summary>
        /// Returns an interface Id made by the application's DBObjectFactory, not a facade, despite
        /// sharing the ConvertFrom name.
        /// </summary>
        public static grx.DatabaseServices.IObjectId ConvertFrom(long lId)
        {
            return grx.ApplicationServices.Application.Instance.DBObjectFactory.CreateObjectId(lId);
        }

        /// <summary>
        /// Interfaces are tested in order (entity, symbol table record, symbol table, dictionary,
        /// XRecord), and the first match decides the facade type. Any other type, or a null
        /// wrappee, yields null.
        /// </summary>
        public static CfDBObject ConvertFrom(grx.DatabaseServices.IDBObject wrappee)
        {
            var wrappedEnt = wrappee as grx.DatabaseServices.IEntity;
            if (wrappedEnt != null)
            {
                return CfEntity.ConvertFrom(wrappedEnt);
            }
            var wrappedRec = wrappee as grx.DatabaseServices.ISymbolTableRecord;
            if (wrappedRec != null)
            {
                return CfSymbolTableRecord.ConvertFrom(wrappedRec);
            }
            var wrappedTable = wrappee as grx.DatabaseServices.ISymbolTable;
            if (wrappedTable != null)
            {
                return CfSymbolTable.ConvertFrom(wrappedTable);
            }
            var wrappedDbDict = wrappee as grx.DatabaseServices.IDBDictionary;
            if (wrappedDbDict != null)
            {
                return new CfDBDictionary(wrappedDbDict);
            }
            var wrappedRec2 = wrappee as grx.DatabaseServices.IXRecord;
            if (wrappedRec2 != null)
            {
                return new CfXRecord(wrappedRec2);
            }
            return null;
        }

        /// <summary>
        /// Opens a transaction on the Id's own database, so the Id must carry a database; the
        /// transaction is disposed before the result is returned.
        /// </summary>
        public static CfDBObject ConvertFrom(grx.DatabaseServices.IObjectId wrappee)
        {
            using (var tr = wrappee.Database.TransactionManager.StartTransaction())
            {
                // Reads in Read mode and sends the object through the type dispatch above, so the
                // facade subclass matches the stored object.
                CfDBObject result = ConvertFrom(tr.GetObject(wrappee, grx.DatabaseServices.AccessMode.Read));
                if (result != null)
                {
                    // The read object belongs to the transaction that is about to end, so the
                    // reference is cleared without disposing it; the result keeps only the m_id
                    // its constructor stored.
                    result.WrappedDBObject = null;
                }
                return result;
            }
        }

        /// <summary>
        /// Releases the wrapped object and also forgets the Id, so afterwards the instance is
        /// neither resident nor initialized.
        /// </summary>
        public override void Dispose()
        {
            if (WrappedDBObject != null)
            {
                WrappedDBObject.Dispose();
                WrappedDBObject = null;
            }
            m_id = null;
        }

        /// <summary>
        /// The copy goes through the wrappee constructor, so whether it gets an Id depends on the
        /// clone's own IsNewObject; a null clone gives a null result.
        /// </summary>
        public override Object Clone()
        {
            grx.DatabaseServices.IDBObject cloned = CloneWrappedDBObject();
            if (cloned != null)
            {
                return new CfDBObject(cloned);
            }
            return null;
        }


        /// <summary>
        /// Disposes the Wrappee and clears it.
        /// </summary>
        void Close()
        {
            // Unlike Dispose, m_id is kept, so a resident object stays addressable by its Id after
            // closing.
            if (WrappedDBObject != null)
            {
                WrappedDBObject.Dispose();
                WrappedDBObject = null;
            }
        }

        /// <summary>
        /// Reads the object through an accessor and clones the wrapped object it exposes; a clone
        /// that is not an IDBObject comes back as null.
        /// </summary>
        protected grx.DatabaseServices.IDBObject CloneWrappedDBObject()
        {
            using (CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject> accessor =
                new CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject>(
                    this, grx.DatabaseServices.AccessMode.Read, true, true))
            {
                return accessor.WrappedDBObject.Clone() as grx.DatabaseServices.IDBObject;
            }
        }

        /// <summary>
        /// True iff this entity is resident in the database.
        /// </summary>
        public bool IsDatabaseResident
        {
            get { return IsIdValid; }
        }


        bool IsIdValid
        {
            // Needs both a non-null Id and one that reports IsValid; a null or invalid Id counts
            // as not resident.
            get { return (null != m_id && m_id.IsValid); }
        }

        /// <summary>
        /// True if we have a valid Id or currently are wrapping an entity.
        /// </summary>
        protected bool IsInitialized
        {
            // False only when there is neither a valid Id nor a wrapped object, for example after
            // Dispose or Delete.
            get { return IsIdValid || null != WrappedDBObject; }
        }


        /// <summary>
        /// Write-only on purpose: it replaces m_id without touching the wrapped object or its
        /// state.
        /// </summary>
        protected internal grx.DatabaseServices.IObjectId InternalId // Friend of CfDynamicBlockReference
        {
            set { m_id = value; }
        }

        /// <summary>
        /// Stored in the base WrappedRXObject; the getter returns null if that slot holds something
        /// that is not an IDBObject.
        /// </summary>
        protected internal grx.DatabaseServices.IDBObject WrappedDBObject
        {
            get { return WrappedRXObject as grx.DatabaseServices.IDBObject; }
            set { WrappedRXObject = value; }
        }

        #region IDBObject interface

        /// <summary>
        /// Internal database internal Id number associated with this database resident entity.
        /// </summary>
        public grx.DatabaseServices.IObjectId Id { get { return m_id; } }

        /// <summary>
        /// True only while a wrappee is held and no valid Id is. An object built from an Id alone,
        /// or one that has been closed, reports false even when it is not resident.
        /// </summary>
        public bool IsNewObject
        {
            get { return !IsIdValid && null != WrappedDBObject; }
        }

        /// <summary>
        /// Reads the wrapped object directly, so it needs a held wrappee, unlike IsWriteEnabled and
        /// IsReadEnabled, which report false without one.
        /// </summary>
        public bool IsTransactionResident { get { return WrappedDBObject.IsTransactionResident; } }

        public bool IsWriteEnabled
        {
            // Reflects only the currently held wrapper; an Id-only instance reports false even if
            // the database object could be opened for write.
            get { return null != WrappedDBObject && WrappedDBObject.IsWriteEnabled; }
        }

        public bool IsReadEnabled
        {
            get { return null != WrappedDBObject && WrappedDBObject.IsReadEnabled; }
        }


        public bool IsErased
        {
            get
            {
                // Goes through an accessor rather than WrappedDBObject, so it also works on an
                // instance built from an Id alone.
                using (CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject> accessor =
                new CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject>(
                    this, grx.DatabaseServices.AccessMode.Read, true, true))
                {
                    return accessor.WrappedDBObject.IsErased;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject> accessor =
                    new CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject>(
                        this, grx.DatabaseServices.AccessMode.Write, true, true))
                {
                    // Any exception from the wrapped setter is caught and dropped, so callers such
                    // as Delete go on as if the erase succeeded.
                    try
                    {
                        accessor.WrappedDBObject.IsErased = value;
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// The getter reads in Read mode and the setter in Write mode; each call opens its own
        /// accessor.
        /// </summary>
        public grx.DatabaseServices.IDBObjectExtendedData ExtendedData
        {
            get
            {
                using (CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject> accessor =
                    new CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject>(
                        this, grx.DatabaseServices.AccessMode.Read, true, true))
                {
                    return accessor.WrappedDBObject.ExtendedData;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject> accessor =
                    new CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject>(
                        this, grx.DatabaseServices.AccessMode.Write, true, true))
                {
                    accessor.WrappedDBObject.ExtendedData = value;
                }
            }
        }

        /// <summary>
        /// Returns whatever the wrapped object yields for appName; XData below treats a null result
        /// as empty.
        /// </summary>
        public grx.DatabaseServices.IDBObjectExtendedData GetXDataForApplication(string appName)
        {
            using (CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject> accessor =
                new CfDBObjectAccessor<CfDBObject, grx.DatabaseServices.IDBObject>(
                    this, grx.DatabaseServices.AccessMode.Read, true, true))
            {
                return accessor.WrappedDBObject.GetXDataForApplication(appName);
            }
        }

        /// <summary>
        /// This is a Convenience method to get and set a single string in the XData. This was
        /// invented for tagging dims with the 'NumberForward' value. To keep AutoCAD clients
        /// from corrupting the XData value of something like a clone method, these functions
        /// use a special ApplicationName. 
        /// </summary>
        public string XData
        {
            get
            {
                // Example: after XData = "12", the enumerator yields the registered app name, then
                // "12", so "12" is returned. A missing app, a first entry under another name, or
                // no entry after the name gives "".
                grx.DatabaseServices.IDBObjectExtendedData xData = GetXDataForApplication(m_strApplicationName);
                if (xData == null)
                {
                    return "";
                }
                grx.DatabaseServices.IDBObjectExtendedDataEnumerator edEnum = xData.GetEnumerator();
                if (!edEnum.MoveNext())
                {
                    return "";
                }

                // The RegisteredApplication name
                if (edEnum.CurrentRegAppName != m_strApplicationName)
                {
                    return "";
                }

                // The first string
                if (!edEnum.MoveNext())
                {
                    return "";
                }

                // Only the first string after the app name is returned; any later entries are
                // ignored.
                return edEnum.CurrentString;
            }
            set
            {
                // Builds fresh extended data holding just this app name and one string, then
                // assigns it through ExtendedData, which opens the object for write.
                grx.DatabaseServices.IDBObjectExtendedData xData = grx.ApplicationServices.Application.Instance.DBObjectFactory.CreateExtendedData(m_strApplicationName);
                xData.AddString(value);
                ExtendedData = xData;
            }
        }


        /// <summary>
        /// If the Entity is database resident it is erased, otherwise it is Disposed and 
        /// our wrapped AutoCAD entity is dropped.
        /// </summary>
        public void Delete()
        {
            // A resident object is erased and its wrapper closed; a non-resident one is disposed.
            // Either way m_id ends up null, so afterwards IsDatabaseResident, IsNewObject and
            // IsInitialized are all false.
            if (IsDatabaseResident)
            {
                IsErased = true;
                Close();  // Closing releases the object, hopefully before the next transaction.
            }
            else
            {
                // Dispose already nulls m_id; the assignment below is what clears the Id in the
                // resident branch.
                Dispose();
            }
            m_id = null;
        }

        #endregion IDBObject
    }

    /// <summary>
    /// Entity facade that adds geometry, display and layer members to CfDBObject, most of them
    /// passed through an accessor typed to IGrEntity.
    /// </summary>
    public class CfEntity : CfDBObject, grx.DatabaseServices.IEntity, grx.IGrEntity
    {
        #region Constructors

        /// <summary>
        /// used by ConvertFrom. Wrappee will be set after C'tor call.
        /// </summary>
        protected CfEntity()
        {
        }

        /// <summary>
        /// An IGrEntity is accepted as the wrappee and goes to the base IDBObject constructor, so
        /// the same null and Id rules apply.
        /// </summary>
        public CfEntity(grx.IGrEntity acadEntity)
            : base(acadEntity)
        {
        }

        public CfEntity(grx.DatabaseServices.IEntity wrappee)
            : base(wrappee)
        {
        }

        public CfEntity(grx.DatabaseServices.IObjectId id)
            : base(id)
        {
        }

        #endregion Constructors

        #region Statics

        /// <summary>
        /// The first matching interface wins, in this order: solid, curve, dimension, text, point,
        /// face, block reference, MText. Unmatched entities give null, which CfDBObject.ConvertFrom
        /// passes on.
        /// </summary>
        public static CfEntity ConvertFrom(grx.DatabaseServices.IEntity wrappee)
        {
            var wrappedSolid3d = wrappee as grx.DatabaseServices.ISolid3d;
            if (wrappedSolid3d != null)
            {
                return CfSolid3d.ConvertFrom(wrappedSolid3d);
            }
            var wrappedCurve = wrappee as grx.DatabaseServices.IDBCurve;
            if (wrappedCurve != null)
            {
                return CfCurve.ConvertFrom(wrappedCurve);
            }
            var wrappedDim = wrappee as grx.DatabaseServices.IDimension;
            if (wrappedDim != null)
            {
                return CfDimension.ConvertFrom(wrappedDim);
            }
            var wrappedText = wrappee as grx.DatabaseServices.IDBText;
            if (wrappedText != null)
            {
                return CfText.ConvertFrom(wrappedText);
            }
            var wrappedDbPoint = wrappee as grx.DatabaseServices.IDBPoint;
            if (wrappedDbPoint != null)
            {
                return new CfDBPoint(wrappedDbPoint);
            }
            var wrappedFace = wrappee as grx.DatabaseServices.IFace;
            if (wrappedFace != null)
            {
                return new CfFace(wrappedFace);
            }
            var wrappedBr = wrappee as grx.DatabaseServices.IBlockReference;
            if (wrappedBr != null)
            {
                return new CfBlockReference(wrappedBr);
            }
            var wrappedMText = wrappee as grx.DatabaseServices.IMText;
            if (wrappedMText != null)
            {
                return new CfMText(wrappedMText);
            }
            return null;
        }

        /// <summary>
        /// The explicit cast means an Id of a non-entity object throws an invalid-cast exception
        /// instead of returning null.
        /// </summary>
        public static CfEntity ConvertFrom(grx.DatabaseServices.IObjectId wrappee)
        {
            using (var tr = wrappee.Database.TransactionManager.StartTransaction())
            {
                // As in the base overload, the wrapped reference is cleared after conversion so
                // the result keeps only its Id.
                CfEntity result = ConvertFrom((grx.DatabaseServices.IEntity)tr.GetObject(wrappee, grx.DatabaseServices.AccessMode.Read));
                if (result != null)
                {
                    result.WrappedDBObject = null;
                }
                return result;
            }
        }

        #endregion Statics

        /// <summary>
        /// Always builds a plain CfEntity through the IGrEntity constructor, whatever subclass this
        /// instance is.
        /// </summary>
        public override Object Clone()
        {
            return new CfEntity(CloneWrappedDBObject() as grx.IGrEntity);
        }

        /// <summary>
        /// Null for an Id-only instance, because it casts the held wrapper rather than opening the
        /// object.
        /// </summary>
        public grx.IGrEntity WrappedEntity
        {
            get { return WrappedDBObject as grx.IGrEntity; }
        }

        #region IEntity interface

        /// <summary>
        /// Uses the held wrapper directly without an accessor, so an Id-only instance has no design
        /// data to reach.
        /// </summary>
        grx.IDesignComponentData grx.IGrEntity.DesignData
        {
            get { return WrappedEntity.DesignData; }
            set { WrappedEntity.DesignData = value; }
        }

        /// <summary>
        /// Just the Id number as string.
        /// </summary>
        string grx.IGrEntity.GetId()
        {
            // Needs a non-null Id; the string form of the Id is what IsEqual compares.
            return Id.ToString();
        }

        void grx.IGrEntity.GetBoundClipPlanes( gme.GeVector3d normal,
            out gme.GePlane front, out gme.GePlane back)
        {
            // Forwards straight to the held wrapper; the clip planes come back through the out
            // parameters unchanged.
            WrappedEntity.GetBoundClipPlanes(normal, out front, out back);
        }

        /// <summary>
        /// Check whether one entity collides with another.
        /// </summary>
        /// <param name="otherSolid">the second entity to compare this entity against.</param>
        /// <returns>whether entities collide.</returns>
        bool grx.IGrEntity.CheckInterference(grx.IGrEntity otherSolid)
        {
            // Both sides are opened for read through accessors. The other entity must be a
            // CfEntity; any other implementation reaches the second accessor as null.
            using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this, grx.DatabaseServices.AccessMode.Read))
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> other =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(otherSolid as CfEntity, grx.DatabaseServices.AccessMode.Read))
                {
                    return accessor.WrappedDBObject.CheckInterference(other.WrappedDBObject);
                }
            }
        }
        bool grx.IGrEntity.IsEqual(grx.IGrEntity otherEnt)
        {
            // Two facades are equal when their Ids print the same, even if they hold different
            // wrapped objects; this instance needs a non-null Id.
            return (Id.ToString() == otherEnt.GetId());
        }
        #endregion IEntity

        #region properties

        /// <summary>
        /// Internal database internal Id number for the block containing the Id.
        /// </summary>
        public grx.DatabaseServices.IObjectId BlockId
        {
            get
            {
                // The block Id comes from the entity as opened for read, so it also works on an
                // Id-only instance.
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this, grx.DatabaseServices.AccessMode.Read))
                {
                    return accessor.WrappedDBObject.BlockId;
                }
            }
        }

        public int ColorIndex
        {
            get
            {
                // This accessor is built without an explicit mode, while the setter asks for
                // Write.
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.ColorIndex;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.ColorIndex = value;
                }
            }
        }

        /// <summary>
        /// This returns the instance transform of a BlockReference or DynamicBlockReference.
        /// For entities not contained in a BlockReference it just returns the identity transform.
        /// </summary>
        public gme.GeTransformation3d CompoundObjectTransform
        {
            // Identity for entities outside a block reference, per the summary above; the value
            // comes from the opened entity.
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.CompoundObjectTransform;
                }
            }
        }

        public gme.GeGeneralCoordinateSystem3d Ecs
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.Ecs;
                }
            }
        }

        public gme.GeExtents3d GeomExtents
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.GeomExtents;
                }
            }
        }

        public double Transparency
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.Transparency;
                }
            }
            set
            {
                // Each property setter opens its own Write accessor, so setting several properties
                // opens the object once per property.
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.Transparency = value;
                }
            }
        }

        public bool Visible
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.Visible;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                                                new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.Visible = value;
                }
            }
        }

        public bool IsPlanar
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.IsPlanar;
                }
            }
        }

        public gme.GePlane Plane
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.Plane;
                }
            }
        }

        #endregion properties

        public void Transform(gme.GeTransformation3d trsf)
        {
            // Applies the transformation in place on the entity opened for write.
            using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this, grx.DatabaseServices.AccessMode.Write))
            {
                accessor.WrappedDBObject.Transform(trsf);
            }
        }

        /// <summary>
        /// Use this to add a newly created entity that has never been added before to a database block.
        /// May be extended later to also apply Transforms on a newly created object.
        /// </summary>
        /// <param name="blkId"></param>
        public grx.DatabaseServices.IObjectId AddToBlock(grx.DatabaseServices.IObjectId blkId)
        {
            // Only an instance that still holds a wrapped entity is appended, through a
            // CfBlockTableRecord built from blkId; the new Id comes from AddEntity.
            if (null != WrappedEntity)
            {
                CfBlockTableRecord btr = new CfBlockTableRecord(blkId);
                return btr.AddEntity(this);
            }
            // An Id-only instance is taken as already added and returns its current Id, which may
            // be null.
            return Id;
        }

        /// <summary>
        /// Use this to add a newly created entity that has never been added before.
        /// May be extended later to also apply Transforms on a newly created object.
        /// </summary>
        public grx.DatabaseServices.IObjectId AddToModelSpace()
        {
            if (null != WrappedEntity)
            {
                // Same rule as AddToBlock, with the current database's model space as the target.
                return CfDatabase.CurrentDatabase.ModelSpace.AddEntity(this);
            }
            return Id;
        }

        public void Draw(grx.GraphicsInterface.IGeometry drawer)
        {
            // Draws into the caller's geometry sink with the entity opened for read.
            using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                    this, grx.DatabaseServices.AccessMode.Read))
            {
                accessor.WrappedDBObject.Draw(drawer);
            }
        }

        /// <summary>
        /// Deprecated - Use Draw(IGeometry).
        /// </summary>
        public void Draw()
        {
            // Non-resident entities are silently skipped here, unlike Draw(IGeometry).
            if (!IsDatabaseResident)
                return;
            using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                    this, grx.DatabaseServices.AccessMode.Read, true, true))
            {
                accessor.WrappedDBObject.Draw();
            }
        }
        public void UpdateRepresentationOnDataChanged()
        {
            // Opened for write because the representation update may change the entity.
            using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                    this, grx.DatabaseServices.AccessMode.Write))
            {
                accessor.WrappedDBObject.UpdateRepresentationOnDataChanged();
            }
        }

        #region Legacy properties

        public virtual gmd.Color Color
        {
            get
            {
                // Getter and setter use the four-argument accessor form, like the CfDBObject
                // members.
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                        this, grx.DatabaseServices.AccessMode.Read, true, true))
                {
                    return accessor.WrappedDBObject.Color;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                        this, grx.DatabaseServices.AccessMode.Write, true, true))
                {
                    // Exceptions from the wrapped Color setter are swallowed, so a rejected color
                    // leaves the old one without notice.
                    try
                    {
                        accessor.WrappedDBObject.Color = value;
                    }
                    catch
                    {
                    }
                }
            }
        }



        /// <summary>
        /// LayerId and Layer reach the same setting through an Id and through a name; each is
        /// forwarded as is.
        /// </summary>
        public grx.DatabaseServices.IObjectId LayerId
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this, grx.DatabaseServices.AccessMode.Read))
                {
                    return accessor.WrappedDBObject.LayerId;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                        this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.LayerId = value;
                }
            }
        }

        public grx.DatabaseServices.IObjectId LineTypeId
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this, grx.DatabaseServices.AccessMode.Read))
                {
                    return accessor.WrappedDBObject.LineTypeId;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                        this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.LineTypeId = value;
                }
            }
        }

        /// <summary>
        /// The getter uses the accessor's default mode and the setter uses Write, the same pattern
        /// as the other legacy properties.
        /// </summary>
        public double LineTypeScale
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.LineTypeScale;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                        this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.LineTypeScale = value;
                }
            }
        }

        /// <summary>
        /// LineWeight is the interface layer's enum type, forwarded unchanged both ways.
        /// </summary>
        public LineWeight LineWeight
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.LineWeight;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                        this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.LineWeight = value;
                }
            }
        }

        public string Layer
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.Layer;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                        this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.Layer = value;
                }
            }
        }


        /// <summary>
        /// Linetype is the name form paired with LineTypeId, set through a Write accessor like
        /// Layer.
        /// </summary>
        public string Linetype
        {
            get
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(this))
                {
                    return accessor.WrappedDBObject.Linetype;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfEntity, grx.IGrEntity> accessor =
                    new CfDBObjectAccessor<CfEntity, grx.IGrEntity>(
                        this, grx.DatabaseServices.AccessMode.Write))
                {
                    accessor.WrappedDBObject.Linetype = value;
                }
            }
        }
        #endregion Legacy
    }
}
