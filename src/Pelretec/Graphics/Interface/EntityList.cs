/*
 * Groups graphic entities into one composite that can stand wherever a single entity is expected.
 * Add and Items fill a list of direct children, and most operations walk those children in
 * insertion order and forward the call to each one. These include adding to a block or to model
 * space, drawing, transforming, deleting and setting traits. Trait getters answer from the first
 * child alone, ids are built by joining the children's ids, and extents are the union of every
 * child's extents. Nested lists stay single children until UnderlingEntities flattens them, and
 * Clone builds a new list from cloned children.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.Interface
{
    /// <summary>
    /// Composite entity: most operations fan out to each item in insertion order.
    /// </summary>
    public class EntityList : IEntitySet
    {
        /// <summary>
        /// Holds direct children only, so a nested list counts as one item here. Add filters out
        /// null, but Items hands out this same list, so callers that add through it can store null.
        /// </summary>
        private IList<IGrEntity> m_Items = new List<IGrEntity>();

        #region IEntitySet Members

        /// <summary>
        /// Flattens nested sets recursively so only leaf entities are returned.
        /// </summary>
        public System.Collections.Generic.IList<IGrEntity> UnderlingEntities
        {
            // Walks children depth first, so items [A, set{B, set{C}}, D] come back as A, B, C, D
            // in that order. Each call builds a new list, and changing that list leaves Items
            // untouched.
            get
            {
                System.Collections.Generic.List<IGrEntity> list = new System.Collections.Generic.List<IGrEntity>();
                foreach (IGrEntity entity in Items)
                {
                    IEntitySet set = entity as IEntitySet;
                    if (set == null)
                        list.Add(entity);
                    else
                        list.AddRange(set.UnderlingEntities);
                }
                return list;                
            }
        }

        /// <summary>
        /// Null entities are silently ignored.
        /// </summary>
        public virtual void Add(IGrEntity entity)
        {
            // There is no duplicate check: adding the same entity twice keeps both entries, and
            // every forwarded call then reaches that entity twice.
            if (entity != null)
            {
                m_Items.Add(entity);
            }
        }

        public virtual System.Collections.Generic.IList<IGrEntity> Items
        {
            get { return m_Items; }
        }

        /// <summary>
        /// Deep copy: every item is cloned, so the new list shares no items with this one.
        /// </summary>
        public virtual object Clone()
        {
            // The copy is always a plain EntityList, even when this object is a derived type.
            IEntitySet es = new EntityList();
            foreach (IGrEntity entity in Items)
            {
                // Goes through Items.Add rather than Add, so a clone that is not an IGrEntity
                // becomes a null entry instead of being dropped.
                es.Items.Add(entity.Clone() as IGrEntity);
            }
            return es;
        }

        #endregion

        #region IEntity Members

        /// <summary>
        /// Adds each item to the block; a composite has no single id, so it always returns null.
        /// </summary>
        public virtual IObjectId AddToBlock(IObjectId blk)
        {
            // Each child's returned id is discarded. A nested EntityList adds its own children the
            // same way and also returns null.
            if (Items != null)
            {
                foreach (IGrEntity ge in Items)
                    if (ge != null) ge.AddToBlock(blk);
            }
            return null;
        }

        /// <summary>
        /// Follows the same pattern as AddToBlock: each non-null child is added to model space on
        /// its own, and null is returned for the group.
        /// </summary>
        public virtual IObjectId AddToModelSpace()
        {
            if (Items != null)
            {
                foreach (IGrEntity ge in Items)
                    if (ge != null) ge.AddToModelSpace();
            }
            return null;
        }

        /// <summary>
        /// Each child deletes itself, but the children stay in Items afterwards, so the list does
        /// not shrink.
        /// </summary>
        public virtual void Delete()
        {
            if (Items != null)
            {
                // Unlike the add methods, this loop does not skip null items.
                foreach (IGrEntity ge in Items)
                    ge.Delete();
            }
        }

        /// <summary>
        /// Disposes each child but leaves it in the list, so Items still holds the disposed
        /// children afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            if (Items != null)
            {
                foreach (IGrEntity ge in Items)
                    ge.Dispose();
            }
        }

        /// <summary>
        /// Each child applies the transform itself. The list keeps no position or matrix of its
        /// own, which is why Ecs can stay fixed.
        /// </summary>
        public virtual void Transform(GeTransformation3d trsf)
        {
            if (Items != null)
            {
                foreach (IGrEntity ge in Items)
                    ge.Transform(trsf);
            }
        }

        #endregion

        #region IDrawableTraits Members

        public virtual bool Visible
        {
            get
            {
                // Reads the first item only and returns false when the list is empty.
                return Items != null && Items.Count > 0 ? Items[0].Visible : false;
            }
            set
            {
                // Reads look only at the first child, so children set one by one can differ from
                // what the getter reports. This setter writes the same value to all of them.
                if (Items != null)
                {
                    foreach (IGrEntity ge in Items)
                        ge.Visible = value;
                }
            }
        }

        public virtual bool IsErased
        {
            get
            {
                // Like Visible, this answers from the first child only and gives false on an empty
                // list.
                return Items != null && Items.Count > 0 ? Items[0].IsErased : false;
            }
            set
            {
                if (Items != null)
                {
                    foreach (IGrEntity ge in Items)
                        ge.IsErased = value;
                }
            }
        }

        public virtual Color Color
        {
            // There is no single colour for a group, so reading it throws; setting it applies to
            // every item.
            get { throw new Exception("The method or operation is not implemented."); }
            set
            {
                if (Items != null)
                {
                    foreach (IGrEntity ge in Items)
                        ge.Color = value;
                }
            }
        }

        public virtual double Transparency
        {
            get
            {
                // Reads the first item only and returns 0 when the list is empty.
                return Items != null && Items.Count > 0 ? Items[0].Transparency : 0;
            }
            set
            {
                if (Items != null)
                {
                    foreach (IGrEntity ge in Items)
                        ge.Transparency = value;
                }
            }
        }

        /// <summary>
        /// The union of all item extents; an empty list gives Empty.
        /// </summary>
        public virtual GeExtents3d GeomExtents
        {
            get
            {
                GeExtents3d gex = GeExtents3d.Empty;
                // Each child's extents are merged into the running box, so two children at
                // opposite corners give one box spanning both.
                System.Collections.Generic.IEnumerator<IGrEntity> it = Items.GetEnumerator();
                while (it.MoveNext())
                    gex.Add(it.Current.GeomExtents);
                return gex;
            }
        }

        public virtual GeGeneralCoordinateSystem3d Ecs
        {
            // Always the world system, whatever coordinate systems the children use.
            get { return GeGeneralCoordinateSystem3d.WCS; }
        }

        /// <summary>
        /// Draws children in insertion order, so later items are drawn after earlier ones on the
        /// same drawer.
        /// </summary>
        public virtual void Draw(IGeometry drawer)
        {
            if (Items != null)
            {
                foreach (IGrEntity ge in Items)
                    ge.Draw(drawer);
            }
        }
        /// <summary>
        /// This overload forwards to each child's own parameterless Draw, in the same order.
        /// </summary>
        public virtual void Draw()
        {
            if (Items != null)
            {
                foreach (IGrEntity ge in Items)
                    ge.Draw();
            }
        }

        #endregion

        #region IGrEntity Members

        public virtual IDesignComponentData DesignData
        {
            get
            {
                // Returns the first item's design data, or null when the list is empty.
                if(Items.Count > 0 )
                    return Items[0].DesignData;
                else
                    return null;
            }
            // The same design data value is assigned to every non-null child. The getter returns
            // the first child's value, so it matches this one after the set whenever the first
            // child is non-null.
            set
            {
                foreach (IGrEntity ge in Items)
                { if (ge != null) ge.DesignData = value; }
            }
        }

        public virtual void GetBoundClipPlanes(GeVector3d normal, out GePlane front, out GePlane back)
        {
            // Hands the whole list to the shared helper as one entity instead of computing planes
            // child by child.
            GrEntityUtility.GetBoundClipPlanes(this, normal, out front, out back);
        }

        public virtual bool CheckInterference(IGrEntity otherSolid)
        {
            if (Items != null)
            {
                // Stops at the first child that reports interference. An empty list, or one whose
                // children all report none, gives false.
                foreach (IGrEntity ge in Items)
                { if (ge != null) if (ge.CheckInterference(otherSolid)) return true; }
            }
            return false;
        }

        /// <summary>
        /// The id is the items' ids joined in order, so the same items in another order give a
        /// different id.
        /// </summary>
        public virtual string GetId()
        {
            // Starts empty, so a list with no items has the empty id. Children with ids "ab" and
            // "c" give "abc", and so do children with ids "a" and "bc".
            string id = "";
            if (Items != null)
            {
                foreach (IGrEntity ge in Items)
                { id += ge.GetId(); }
            }
            return id;
        }

        /// <summary>
        /// Two sets are equal when their joined item ids match.
        /// </summary>
        public virtual bool IsEqual(IGrEntity otherEnt)
        {
            // otherEnt need not be a list: a list holding one entity compares equal to that
            // entity, because both give the same id.
            return GetId() == otherEnt.GetId();
        }

        public virtual void UpdateRepresentationOnDataChanged()
        {
            if (Items != null)
            {
                // Asks each child to refresh itself; nothing stored in the list itself depends on
                // the design data.
                foreach (IGrEntity ge in Items)
                    ge.UpdateRepresentationOnDataChanged();
            }
        }

        #endregion

        #region IEntity 成员 5

        public IObjectId BlockId
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        #region IDrawableTraits 成员 6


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

        #endregion

        #region IEntity 成员 7

        public GeTransformation3d CompoundObjectTransform
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion



        #region IEntity 成员 1

        public bool IsPlanar
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public GePlane Plane
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion





        #region IEntity 成员 11

        /// <summary>
        /// Writes go to every item, but there is no aggregate value to read.
        /// </summary>
        IDBObjectExtendedData Pelretec.Graphics.Interface.DatabaseServices.IDBObject.ExtendedData
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            // Assigns the same value to every child through the child's own ExtendedData property.
            set
            {
                if (Items != null)
                {
                    foreach (IGrEntity ge in Items)
                        ge.ExtendedData = value;
                }
            }
        }

        IDBObjectExtendedData Pelretec.Graphics.Interface.DatabaseServices.IDBObject.GetXDataForApplication(string applicationName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region ICopyable 成员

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
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion

        #region IDBObject 成员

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

        #endregion

        public IObjectId LayerId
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

        public IObjectId LineTypeId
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

        public double LineTypeScale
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

        public LineWeight LineWeight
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

        public string Layer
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

        public string Linetype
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
    }
}
