/*
 * Wraps a block reference held behind IBlockReference and forwards each property read or write to
 * it inside a CfDBObjectAccessor. The accessor is opened in read or write mode, and the using
 * block disposes it as soon as that single access ends, even on an exception. Constructors either
 * wrap an existing object or id, or ask Application.Instance.DBObjectFactory for a new block
 * reference and wrap that. Position is the one derived member: its getter combines Location,
 * Normal and Rotation into a coordinate system, and its setter splits one back into those three.
 * XDirectionFromZDirection gives the X axis that Rotation is measured from. The explicit
 * IBlockReference members hand out raw ids and interface-typed attribute lists instead of facade
 * wrappers.
 */
using System.Collections.Generic;
using debug = System.Diagnostics.Debug;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;


namespace Pelretec.Graphics.CadFacade.DatabaseServices {
    public class CfBlockReference : CfEntity, IBlockReference {   
        public CfBlockReference( IBlockReference theWrappedBlockReference ) : base( theWrappedBlockReference ) {
        }

        public CfBlockReference( IObjectId theWrappedBlockReferenceId ) : base( theWrappedBlockReferenceId ) {
        }

        /// <summary>
        /// Only the record's Id is passed on, so a null record throws a NullReferenceException
        /// before any block reference is created.
        /// </summary>
        public CfBlockReference( GePoint3d theLocation, CfBlockTableRecord theReferencedBlockTableRecord ) : this( theLocation, theReferencedBlockTableRecord.Id ) {
        }

        /// <summary>
        /// The factory builds the new block reference at the given point, and this object then
        /// wraps it exactly as the first constructor does.
        /// </summary>
        public CfBlockReference( GePoint3d theLocation, IObjectId theReferencedBlockTableRecordId ) : this( Application.Instance.DBObjectFactory.CreateBlockReference( theLocation, theReferencedBlockTableRecordId ) ) {
        }

        public CfBlockReference( GeGeneralCoordinateSystem3d thePosition, CfBlockTableRecord theReferencedBlockTableRecord ) : this( thePosition, theReferencedBlockTableRecord.Id ) {
        }

        /// <summary>
        /// The block reference must already exist when Position is assigned, because the setter
        /// writes Location, Normal and Rotation through accessors on the wrapped object. The
        /// location is therefore written once by the factory and again by the setter.
        /// </summary>
        public CfBlockReference( GeGeneralCoordinateSystem3d thePosition, IObjectId theReferencedBlockTableRecordId ) : this( thePosition.Location, theReferencedBlockTableRecordId ) {
            Position = thePosition;
        }

        public override object Clone() {
            // The copy from CloneWrappedDBObject is cast to IBlockReference and given a wrapper of
            // its own; the cast throws if the copy is of another type.
            return new CfBlockReference( (IBlockReference)CloneWrappedDBObject() );
        }

        public CfBlockTableRecord BlockTableRecord {
            get {
                // Each read builds a new CfBlockTableRecord around the stored id, so two reads
                // give two distinct wrapper instances. Unlike the geometric properties, this
                // accessor is opened with two extra true arguments.
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForRead, true, true ) ) {
                    return new CfBlockTableRecord( theAccessor.WrappedDBObject.BlockTableRecord );
                }
            }
            set {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForWrite, true, true ) ) {
                    // Only value.Id is stored; a null value throws before the write happens.
                    theAccessor.WrappedDBObject.BlockTableRecord = value.Id;
                }
            }
        }

        public IList<CfAttributeReference> AttributeCollection {
            get {
                // Every read builds a fresh list of fresh wrappers, so adding to or removing from
                // the returned list does not change the block reference.
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForRead, true, true ) ) {
                    return ConvertAttributeCollection( theAccessor.WrappedDBObject.AttributeCollection );
                }
            }
        }

        /// <summary>
        /// Returns null both for a null list and for an empty one, so callers never get an empty
        /// list. Otherwise each element is wrapped in order: three attribute references give a list
        /// of three CfAttributeReference objects at the same positions.
        /// </summary>
        private IList<CfAttributeReference> ConvertAttributeCollection( IList<IAttributeReference> atts ) {
            if( atts == null ) return null;
            if( atts.Count < 1 ) return null;
            IList<CfAttributeReference> retVal = new List<CfAttributeReference>();
            foreach( var a in atts ) {
                retVal.Add( new CfAttributeReference( a ) );
            }
            return retVal;
        }

        IList<IAttributeReference> IBlockReference.AttributeCollection {
            get {
                // Goes through the public property, so the null-for-empty rule of
                // ConvertAttributeCollection carries over to interface callers.
                IList<CfAttributeReference> ib = AttributeCollection;
                if( ib == null ) return null;
                List<IAttributeReference> retVal = new List<IAttributeReference>();
                foreach( var i in ib ) {
                    // Each wrapper is converted with as, so an element whose type does not
                    // implement IAttributeReference is stored as null rather than throwing.
                    retVal.Add( i as IAttributeReference );
                }
                return retVal;
            }
        }

        IObjectId IBlockReference.BlockTableRecord {
            get {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForRead, true, true ) ) {
                    // Returns the stored id directly, without building a CfBlockTableRecord as the
                    // public property does.
                    return theAccessor.WrappedDBObject.BlockTableRecord;
                }
            }
            set {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForWrite, true, true ) ) {
                    theAccessor.WrappedDBObject.BlockTableRecord = value;
                }
            }
        }
        /// <summary>
        /// This property and the geometric properties below use the accessor constructor without
        /// the two extra flags that BlockTableRecord and AttributeCollection pass.
        /// </summary>
        public GeTransformation3d BlockTransform {
            get {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForRead ) ) {
                    return theAccessor.WrappedDBObject.BlockTransform;
                }
            }
            set {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForWrite ) ) {
                    theAccessor.WrappedDBObject.BlockTransform = value;
                }
            }
        }

        public GeVector3d Normal {
            get {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForRead ) ) {
                    return theAccessor.WrappedDBObject.Normal;
                }
            }
            set {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForWrite ) ) {
                    theAccessor.WrappedDBObject.Normal = value;
                }
            }
        }

        public GePoint3d Location {
            get {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForRead ) ) {
                    return theAccessor.WrappedDBObject.Location;
                }
            }
            set {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForWrite ) ) {
                    theAccessor.WrappedDBObject.Location = value;
                }
            }
        }

        public double Rotation {
            get {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForRead ) ) {
                    return theAccessor.WrappedDBObject.Rotation;
                }
            }
            set {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForWrite ) ) {
                    theAccessor.WrappedDBObject.Rotation = value;
                }
            }
        }

        public GeVector3d ScaleFactors {
            get {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForRead ) ) {
                    return theAccessor.WrappedDBObject.ScaleFactors;
                }
            }
            set {
                using( CfDBObjectAccessor<CfBlockReference, IBlockReference> theAccessor = new CfDBObjectAccessor<CfBlockReference, IBlockReference>( this, AccessMode.ForWrite ) ) {
                    theAccessor.WrappedDBObject.ScaleFactors = value;
                }
            }
        }

        public GeGeneralCoordinateSystem3d Position {
            get {
                // Each read of Location, Normal and Rotation below opens its own read accessor, so
                // the three values are fetched separately. For a normal along Z the reference
                // direction is DX, so the result's X axis is DX turned by Rotation about the
                // normal.
                GeDirection3d tempDir;
                GeDirection3d xTempDir = XDirectionFromZDirection;
                tempDir = xTempDir.Transformed(
                    GeTransformation3d.Rotation( new GeAxis3d( Location, Normal.Direction ), Rotation )
                );
                // The coordinate system takes Location as origin, the normal's direction as its
                // main direction and the turned reference direction as its X direction.
                return new GeGeneralCoordinateSystem3d( Location, Normal.Direction, tempDir );
            }
            set {
                // Location and Normal are written first because the parallel test and
                // XDirectionFromZDirection below read Normal back from the wrapped object.
                Location = value.Location;
                Normal = value.Direction;
                // With a normal parallel to Z, whether +Z or -Z, the rotation is measured from DX
                // about the normal.
                if( GeVector3d.ZAxis.IsParallelTo( Normal ) ) {
                    Rotation = GeDirection3d.DX.AngleWithRefTo( value.XDirection, value.Direction );
                    return;
                }
                GeDirection3d dir = XDirectionFromZDirection;
                // A parallel X direction means no rotation, an antiparallel one a half turn.
                if( dir.IsParallelTo( value.XDirection ) ) {
                    Rotation = dir.AngleWithRefTo( value.XDirection, value.Direction );
                    return;
                }
                // The normal is the reference axis that gives the angle its sign.
                Rotation = dir.AngleWithRefTo( value.XDirection, value.Direction );
            }
        }

        /// <summary>
        /// Gives the X direction that a Rotation of zero stands for under the current normal: DX
        /// carried along by the turn that brings the Z axis onto the normal.
        /// </summary>
        private GeDirection3d XDirectionFromZDirection {
            get {
                // The test is true for both +Z and -Z. The cross product below would be a zero
                // vector there and could not serve as a rotation axis, so DX is returned as is.
                if( GeVector3d.ZAxis.IsParallelTo( Normal ) ) {
                    return GeDirection3d.DX;
                }
                // v is perpendicular to both Z and the normal; for a normal of +X it is Z × X =
                // +Y.
                GeVector3d v = GeVector3d.ZAxis.Crossed( Normal );
                // The angle from Z to the normal, signed with v as reference, is the turn about v
                // that brings Z onto the normal. The same turn is then applied to DX about an axis
                // through the origin.
                double r = GeVector3d.ZAxis.AngleWithRefTo( Normal, v );
                GeDirection3d tempDir = GeDirection3d.DX;
                return tempDir.Transformed(
                    GeTransformation3d.Rotation( new GeAxis3d( GePoint3d.Origin, v ), r )
                );
            }
        }
    }
}
