/*
 * Abstract base that makes a group of graphics entities act as a single IGrEntity by forwarding
 * each call to the members of Items. Setters and actions are broadcast to every item. Getters
 * either read the first item (Visible, IsErased, Transparency, DesignData) or combine all items:
 * GeomExtents merges extents, GetId concatenates ids, and CheckInterference reports whether any
 * item interferes. Many database and drawable-trait getters throw, so for those properties only
 * the setters can be used. Subclasses supply the Items list and Clone.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Color = Pelretec.Graphics.GeometricModel.Color;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public abstract class GrEntityCollection : IGrEntity
    {
        /// <summary>
        /// Supplied by the subclass; most members here tolerate a null list, but GeomExtents and
        /// DesignData read it without checking.
        /// </summary>
        public abstract IList<IGrEntity> Items  
        { get;}

        #region ICloneable 成员

        public abstract object Clone();

        #endregion

        #region IEntity 成员

        /// <summary>
        /// Each item adds itself and the ids they return are discarded, so the collection itself
        /// always returns null.
        /// </summary>
        public virtual IObjectId AddToBlock(IObjectId blk)
        {
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    if (anItem != null)
                        anItem.AddToBlock(blk);
            return null;
        }

        /// <summary>
        /// Same pattern as AddToBlock: items are added one by one and the result is always null.
        /// </summary>
        public virtual IObjectId AddToModelSpace()
        {
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    if (anItem != null)
                        anItem.AddToModelSpace();
            return null;
        }

        /// <summary>
        /// Unlike AddToBlock, Delete, Dispose and Transform do not skip null items.
        /// </summary>
        public virtual void Delete()
        {
            if (Items != null) 
                foreach (IGrEntity anItem in Items)
                    anItem.Delete();
        }

        public virtual void Dispose()
        {
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    anItem.Dispose();
        }

        public virtual void Transform(GeTransformation3d trsf)
        {
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    anItem.Transform(trsf);
        }

        public virtual bool Visible
        {
            get
            {
                // Only the first item is consulted, so with mixed visibility the result is item
                // 0's value; a null or empty list reads as false.
                return Items != null && Items.Count > 0 && Items[0].Visible;
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.Visible = value;
            }
        }

        public virtual bool IsErased
        {
            get
            {
                // Same first-item rule as Visible; an empty list reads as not erased.
                return Items != null && Items.Count > 0 && Items[0].IsErased;
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.IsErased = value;
            }
        }

        public virtual Color Color 
        {
            // Only the setter works; reading Color throws.
            get { throw new Exception("The method or operation is not implemented."); }
            set 
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.Color = value;
            }
        }

        public virtual double Transparency
        {
            get
            {
                // First item's value, or 0.0 when there are no items.
                if (Items != null && Items.Count > 0)
                    return Items[0].Transparency;
                else
                    return 0.0;
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.Transparency = value;
            }
        }

        public virtual GeExtents3d GeomExtents
        {
            get 
            {
                // Starts from an empty extent and merges every item's extents. An empty list gives
                // the empty extent.
                GeExtents3d acc = GeExtents3d.Empty;
                IEnumerator<IGrEntity> iter = Items.GetEnumerator();
                while (iter.MoveNext())
                    acc.Add(iter.Current.GeomExtents);
                return acc;
            }
        }

        public virtual GeGeneralCoordinateSystem3d Ecs
        {
            // Always world coordinates, regardless of the items' own systems.
            get { return GeGeneralCoordinateSystem3d.WCS; }
        }

        public virtual void Draw(Pelretec.Graphics.Interface.GraphicsInterface.IGeometry drawer)
        {
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    anItem.Draw(drawer);
        }

        public virtual void Draw()
        {
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    anItem.Draw();
        }

        #endregion

        #region IGrEntity 成员

        public virtual IDesignComponentData DesignData
        {
            get
            {
                // First item's data, or null when empty; the setter below writes the same value to
                // every non-null item.
                if (Items.Count > 0)
                    return Items[0].DesignData;
                else
                    return null;
            }
            set
            {
                foreach (IGrEntity anItem in Items)
                    if (anItem != null)
                        anItem.DesignData = value;
            }
        }

        public virtual void GetBoundClipPlanes(
            GeVector3d normal, out GePlane front, out GePlane back)
        {
            // Passes the whole collection to the shared utility rather than computing per item.
            GrEntityUtility.GetBoundClipPlanes(this, normal, out front, out back);
        }

        public virtual bool CheckInterference(IGrEntity otherSolid)
        {
            // Returns true at the first non-null item that interferes; it returns false for a null
            // or empty list.
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    if (anItem != null)
                        if (anItem.CheckInterference(otherSolid))
                            return true;
            return false;
        }

        public virtual string GetId()
        {
            // Ids are joined in list order with no separator; for example, items with ids "A" and
            // "B" give "AB", and an empty list gives "".
            string id = "";
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    id += anItem.GetId();
            return id;
        }

        public virtual bool IsEqual(IGrEntity otherEnt)
        {
            // Against a single GrEntity, the collection counts as equal if any item equals it.
            // Against anything else, the concatenated ids are compared, so item order affects the
            // result.
            if (otherEnt is GrEntity)
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        if (anItem.IsEqual(otherEnt))
                            return true;
            }
            else
                return this.GetId() == otherEnt.GetId();
            return false;
        }

        public virtual void UpdateRepresentationOnDataChanged()
        {
            if (Items != null)
                foreach (IGrEntity anItem in Items)
                    anItem.UpdateRepresentationOnDataChanged();
        }

        #endregion
        #region IDBObject 成员

        /// <summary>
        /// The IDBObject getters below throw, because a group has no single database object to
        /// report.
        /// </summary>
        public IObjectId BlockId
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public int ColorIndex
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public GeTransformation3d CompoundObjectTransform
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsPlanar
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public GePlane Plane
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public IObjectId Id
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsNewObject
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsTransactionResident
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsReadEnabled
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsWriteEnabled
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Explicit interface member: reading throws NotImplementedException, while setting copies
        /// the value to every item.
        /// </summary>
        IDBObjectExtendedData IDBObject.ExtendedData
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.ExtendedData = value;
            }
        }

        IDBObjectExtendedData IDBObject.GetXDataForApplication(string applicationName)
        {
            throw new NotImplementedException();
        }

        #endregion
        #region IRXObject 成员


        public void CopyFrom(object source)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
        #region IComparable 成员

        public int CompareTo(object obj)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
        #region IObjectWrapper 成员

        public object WrappedObject
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion
        #region IDrawableTraits 成员

        /// <summary>
        /// The drawable traits from here down follow one pattern: setters broadcast to every item
        /// and getters throw.
        /// </summary>
        public IObjectId LayerId
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.LayerId = value;
            }
        }

        public IObjectId LineTypeId
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.LineTypeId = value;
            }
        }

        public double LineTypeScale
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.LineTypeScale = value;
            }
        }

        public LineWeight LineWeight
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.LineWeight = value;
            }
        }

        public string Layer
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.Layer = value;
            }
        }

        public string Linetype
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                if (Items != null)
                    foreach (IGrEntity anItem in Items)
                        anItem.Linetype = value;
            }
        }

        #endregion
    }
}
