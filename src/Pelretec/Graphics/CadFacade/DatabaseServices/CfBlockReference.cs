using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfBlockReference: CfEntity, IBlockReference
    {
        /// <summary>
        /// Initializing Constructor
        /// </summary>
        /// <param name="theWrappedBlockReference"></param>
        /// 
        public CfBlockReference(IBlockReference theWrappedBlockReference): base(theWrappedBlockReference)
        { 
        }

        /// <summary>
        /// Initializing Constructor
        /// </summary>
        /// <param name="theWrappedBlockReferenceId"></param>
        /// 

        public CfBlockReference(IObjectId theWrappedBlockReferenceId): base(theWrappedBlockReferenceId)
        {
        }

        /// <summary>
        /// Contructor for the wrapper adding an IBlockReference object to the specified
        /// block table record and open as specified.
        /// </summary>
        /// <param name="theLocation">
        /// The location of the insert point of the block.
        /// </param>
        /// <param name="theReferencedBlockTableRecord">  
        /// The blockTableRecord this CfBlockReference references
        /// </param>
        /// 

        public CfBlockReference(GePoint3d theLocation, CfBlockTableRecord theReferencedBlockTableRecord): this(theLocation, theReferencedBlockTableRecord.Id)
        {
        }

        /// <summary>
        /// Contructor for the wrapper adding an IBlockReference object to the specified
        /// block table record and open as specified.
        /// </summary>
        /// <param name="theLocation">
        /// The location of the insert point of the block.
        /// </param>
        /// <param name="theReferencedBlockTableRecordId">  
        /// The Id of the blockTableRecord this CfBlockReference references
        /// </param>
        /// 
        public CfBlockReference(GePoint3d theLocation, IObjectId theReferencedBlockTableRecordId): this(Application.Instance.DBObjectFactory.CreateBlockReference(theLocation, theReferencedBlockTableRecordId))
        {
        }

        /// <summary>
        /// Contructor for the wrapper adding an IBlockReference object to the specified
        /// block table record and open as specified.
        /// </summary>
        /// <param name="thePosition">
        /// Insert Position
        /// </param>
        /// <param name="theReferencedBlockTableRecord">  
        /// The blockTableRecord this CfBlockReference references
        /// </param>
        public CfBlockReference(GeGeneralCoordinateSystem3d thePosition, CfBlockTableRecord theReferencedBlockTableRecord):this(thePosition, theReferencedBlockTableRecord.Id)
        {
        }
        /// <summary>
        /// Contructor for the wrapper adding an IBlockReference object to the specified
        /// block table record and open as specified.
        /// </summary>
        /// <param name="thePosition">
        /// Insert Position
        /// </param>
        /// <param name="theReferencedBlockTableRecordId">  
        /// The Id of the blockTableRecord this CfBlockReference references
        /// </param>
        public CfBlockReference(GeGeneralCoordinateSystem3d thePosition, IObjectId theReferencedBlockTableRecordId):this(thePosition.Location, theReferencedBlockTableRecordId)
        {
            // Runs after the chained constructor has created the database object at
            // thePosition.Location, so only the normal and the rotation are applied from the
            // coordinate system here; the location is written a second time by the Position
            // setter.
            Position = thePosition;
        }
        #region ICloneable Members

        /// <summary>
        /// Overrides base class because of back reference.
        /// </summary>
        /// <returns></returns>
        public override Object Clone()
        {
            // Builds a new wrapper around a copy of the wrapped database object instead of copying
            // this wrapper, so the clone never shares its wrapped object with the original.
            return new CfBlockReference((IBlockReference)(object)CloneWrappedDBObject());
        }

        #endregion ICloneable Members

        #region IBlockReference Members

        /// <summary>
        /// The block table record this block reference refers to.
        /// </summary>
        /// 
        public CfBlockTableRecord BlockTableRecord
        {
            get
            {
                // Opens the wrapped block reference for reading for the duration of the get; the
                // wrapped object is only used inside the using block, which closes it again on
                // exit.
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Read, true,true))
                {
                    return new CfBlockTableRecord(accessor.WrappedDBObject.BlockTableRecord);
                }
            }
            set
            {
                // Only the Id of the given record is stored, so value must not be null; changing
                // the referenced record changes the geometry this reference shows.
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Write, true,true))
                {
                    accessor.WrappedDBObject.BlockTableRecord = value.Id;
                }
            }
        }

        /// <summary>
        /// Gets a simplified collection of AttributeReferences, etc. for easy access.
        /// </summary>
        /// <remarks>
        /// You should use this collection only for enumeration purposes. DO NOT attempt to 
        /// use the enumerator to add, delete, etc. entities. For this purposes use the Append(),
        /// Delete(), and other methods of <see cref="CfBlockTableRecord"/>.
        /// </remarks>
        public IList<CfAttributeReference> AttributeCollection
        {
            get
            {
                // The conversion runs while the accessor is still open, because the attribute
                // objects are read from the open block reference.
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Read, true,true))
                {
                    return ConvertAttributeCollection(accessor.WrappedDBObject.AttributeCollection);
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty list, both when the source list is null and when it has no
        /// items; callers must test for null before enumerating.
        /// </summary>
        private IList<CfAttributeReference> ConvertAttributeCollection(IList<IAttributeReference> atts)
        {
            if (atts == null)
            {
                return null;
            }
            if (atts.Count < 1)
            {
                return null;
            }
            IList<CfAttributeReference> cfAttributes = new List<CfAttributeReference>();
            foreach (IAttributeReference iatt in atts)
            {
                cfAttributes.Add(new CfAttributeReference(iatt));
            }
            return cfAttributes;
        }



        /// <summary>
        /// Explicit interface form of AttributeCollection: it keeps the null result for no
        /// attributes and copies the wrappers into a new list of the interface type.
        /// </summary>
        IList<IAttributeReference> IBlockReference.AttributeCollection
        {
            get
            {
                IList<CfAttributeReference> cfAttributes = this.AttributeCollection;
                if (cfAttributes == null)
                {
                    return null;
                }
                List<IAttributeReference> ret = new List<IAttributeReference>();
                foreach (CfAttributeReference att in cfAttributes)
                {
                    ret.Add(att);
                }
                return ret;
            }
        }

        /// <summary>
        /// Explicit interface form of BlockTableRecord that passes the raw object id through
        /// without building a CfBlockTableRecord wrapper.
        /// </summary>
        IObjectId IBlockReference.BlockTableRecord
        {
            get
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Read, true,true))
                {
                    return accessor.WrappedDBObject.BlockTableRecord;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Write, true,true))
                {
                    accessor.WrappedDBObject.BlockTableRecord = value;
                }
            }
        }

        /// <summary>
        /// The transformation matrix that converts the block geometry from the
        /// BlockTableRecord coordinate system to the WCS. Translations, rotations,
        /// and scale transformations are represented in this matrix.
        /// </summary>
        public GeTransformation3d BlockTransform
        {
            get
            {
                // Unlike the BlockTableRecord and AttributeCollection accessors, this one is
                // opened with only the object and the access mode.
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.BlockTransform;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.BlockTransform = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Normal vector of the block reference. Specifies
        /// how the block is rotated.
        /// </summary>
        public GeVector3d Normal
        {
            get
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.Normal;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Normal = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the insert location of the block.
        /// </summary>
        /// 
        public GePoint3d Location
        {
            get
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor= new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.Location;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Location = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Rotation of the block around the Normal vector.
        /// </summary>
        /// Rotation is in Radian
        /// 
        public double Rotation
        {
            get
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.Rotation;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Rotation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale factors applied to each axis.
        /// </summary>
        public GeVector3d ScaleFactors
        {
            get
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.ScaleFactors;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfBlockReference, IBlockReference> accessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.ScaleFactors = value;
                }
            }
        }
        /// <summary>
        /// Placement frame of the block: origin at Location, z direction along Normal, x direction
        /// built from Normal and Rotation.
        /// </summary>
        public GeGeneralCoordinateSystem3d Position
        {
            get 
            {
                // The base x direction depends only on Normal; Rotation is then applied as a turn
                // about an axis through Location along Normal.
                GeDirection3d xDir = this.XDirectionFromZDirection;
                xDir = xDir.Transformed(GeTransformation3d.Rotation(new GeAxis3d(this.Location, this.Normal.Direction),this.Rotation));
                return new GeGeneralCoordinateSystem3d(this.Location, this.Normal.Direction, xDir );                 
            }
            set
            {
                // Location and Normal are set before Rotation, because XDirectionFromZDirection
                // reads the Normal that was just stored.
                Location = value.Location;
                Normal = (GeVector3d)value.Direction;
                // When the normal is parallel to world Z, the rotation is measured from world X
                // to value.XDirection about the normal.
                if(GeVector3d.ZAxis.IsParallelTo(Normal))
                {
                    Rotation = GeDirection3d.DX.AngleWithRefTo(value.XDirection, value.Direction);
                    return;
                }
                GeDirection3d xDir = XDirectionFromZDirection;
                // A parallel x direction gives a rotation of 0, an antiparallel one a half turn.
                if(xDir.IsParallelTo(value.XDirection))
                {
                    Rotation = xDir.AngleWithRefTo(value.XDirection, value.Direction);
                    return;
                }
                // The signed angle from the base x direction to the requested one, measured about
                // the normal.
                Rotation = xDir.AngleWithRefTo(value.XDirection, value.Direction);
                return;
            }
        }
        /// <summary>
        /// Default x direction for the current Normal: world X tilted by the rotation that carries
        /// world Z onto Normal. Example: Normal = world Y gives an axis along Z x Y = -X and a 90
        /// degree angle, so X stays X.
        /// </summary>
        GeDirection3d XDirectionFromZDirection
        {
            get
            {
                // Z cross Normal is zero when the two are parallel, so this case returns world X
                // directly.
                if (GeVector3d.ZAxis.IsParallelTo(this.Normal))
                {
                    return GeDirection3d.DX;
                }
                // The rotation axis is normal to both Z and Normal, so the rotation carries Z onto
                // Normal by the smallest angle.
                GeVector3d axis = GeVector3d.ZAxis.Crossed(this.Normal);
                double angle = GeVector3d.ZAxis.AngleWithRefTo(this.Normal, axis);
                return GeDirection3d.DX.Transformed(GeTransformation3d.Rotation(new GeAxis3d(GePoint3d.Origin, axis), angle));
            }
        }
        #endregion IBlockReference Members
    }
}
