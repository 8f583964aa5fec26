/*
 * Wraps an AutoCAD Entity and exposes its geometry, appearance and database operations through the
 * project's entity, drawable-traits and design-component interfaces. ConvertFrom picks the most
 * specific wrapper for the entity's runtime type. Every member reads or writes through
 * WrappedEntity, which is the base class's wrapped DBObject seen as an Entity. Adding the entity
 * to a block or to model space runs inside a transaction and then clears the wrapped reference, so
 * callers continue with the returned id. Geometric values pass through
 * GeometricTranslator.TranslatorForAcad in both directions.
 */
using System;

using cadWrapper = Autodesk.AutoCAD.DatabaseServices.Entity;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Wrapper class. Representation of object used by acad.
    /// </summary>
    public class ArxEntity : ArxDBObject, IGrEntity, IEntity, IDrawableTraits
    {
        #region constructor
        protected ArxEntity()
        {            
        }

        public ArxEntity(cadWrapper acadEntity) : base(acadEntity)
        {
        }
        #endregion //constructor

        #region convert
        /// <summary>
        /// Checks run in order and the first match wins, so the more specific AutoCAD types must be
        /// tested before anything broader. Solid3d, Curve, Dimension and DBText go to their own
        /// ConvertFrom for further dispatch; the remaining listed types get a direct wrapper. Any
        /// other Entity falls back to a plain ArxEntity. A null input fails every type test and
        /// yields an ArxEntity holding null, not a null result.
        /// </summary>
        public static ArxEntity ConvertFrom(cadWrapper wrappee)
        {
            if (wrappee is Autodesk.AutoCAD.DatabaseServices.Solid3d)
            {
                return (ArxSolid3d.ConvertFrom(wrappee as Autodesk.AutoCAD.DatabaseServices.Solid3d));
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.Curve)
            {
                return (ArxCurve.ConvertFrom(wrappee as Autodesk.AutoCAD.DatabaseServices.Curve));
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.Dimension)
            {
                return (ArxDimension.ConvertFrom(wrappee as Autodesk.AutoCAD.DatabaseServices.Dimension));
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.DBText)
            {
                return (ArxText.ConvertFrom(wrappee as Autodesk.AutoCAD.DatabaseServices.DBText));
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.DBPoint)
            {
                return new ArxDBPoint(wrappee as Autodesk.AutoCAD.DatabaseServices.DBPoint);
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.Face)
            {
                return new ArxFace(wrappee as Autodesk.AutoCAD.DatabaseServices.Face);
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.Region)
            {
                return new ArxRegion(wrappee as Autodesk.AutoCAD.DatabaseServices.Region);
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.BlockReference)
            {
                return new ArxBlockReference(wrappee as Autodesk.AutoCAD.DatabaseServices.BlockReference);
            }
            else if (wrappee is Autodesk.AutoCAD.DatabaseServices.MText)
            {
                return new ArxMText(wrappee as Autodesk.AutoCAD.DatabaseServices.MText);
            }
            else
            {
                return new ArxEntity(wrappee);
            }
        }

        /// <summary>
        /// The result may be a subclass wrapper, because the conversion goes through ConvertFrom.
        /// </summary>
        public static implicit operator ArxEntity(cadWrapper operand)
        {
            return ArxEntity.ConvertFrom(operand);
        }

        /// <summary>
        /// The operand must be non-null. The result is null once the wrapper has released its
        /// entity, for example after AddToBlock or AddToModelSpace.
        /// </summary>
        public static implicit operator cadWrapper(ArxEntity operand)
        {
            return operand.WrappedEntity;
        }
        #endregion //convert

        #region ICloneable   
        /// <summary>
        /// The copy is always a base ArxEntity, even when this instance is a subclass wrapper,
        /// because it does not go through ConvertFrom.
        /// </summary>
        public override object Clone()
        {
            return new ArxEntity(CloneAcadObject() as cadWrapper);
        }

        #endregion //ICloneable   

        #region getter/setter
        /// <summary>
        /// BlockId is the id of the block that owns the entity, cast to the project's id type.
        /// LayerId and LineTypeId below instead construct a new ArxObjectId around the AutoCAD id.
        /// </summary>
        public ArxObjectId BlockId
        {
            get
            {
                return (ArxObjectId)this.WrappedEntity.BlockId;
            }
        }

        IObjectId IEntity.BlockId
        {
            get { return this.BlockId; }
        }

        public ArxObjectId LayerId
        {
            get
            {
                return new ArxObjectId( this.WrappedEntity.LayerId);
            }
            set
            {
                this.WrappedEntity.LayerId = value.WrappedObjectId;
            }
        }

        public ArxObjectId LineTypeId
        {
            get
            {
                return new ArxObjectId(this.WrappedEntity.LinetypeId);
            }
            set
            {
                this.WrappedEntity.LinetypeId = value.WrappedObjectId;
            }
        }

        public int ColorIndex
        {
            get
            {
                return WrappedEntity.ColorIndex;
            }
            set
            {
                WrappedEntity.ColorIndex = value;
            }    
        }

        public Pelretec.Graphics.GeometricProcessor.GeTransformation3d CompoundObjectTransform
        {
            get
            {
                return GeometricTranslator.TranslatorForAcad.ToTransformation3d(this.WrappedEntity.CompoundObjectTransform);
            }
        }

        public Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d Ecs
        {
            get
            {
                return (Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d)GeometricTranslator.TranslatorForAcad.ToCoordinateSystem3d(this.WrappedEntity.Ecs);
            }
        }

        /// <summary>
        /// Declared virtual so that subclass wrappers can supply their own extents.
        /// </summary>
        public virtual Pelretec.Graphics.GeometricProcessor.GeExtents3d GeomExtents
        {
            get
            {
                return GeometricTranslator.TranslatorForAcad.ToExtents3d(this.WrappedEntity.GeometricExtents);
            }
        }

        /// <summary>
        /// Maps AutoCAD alpha (0 to 255, where 255 is opaque) to a fraction where 0 is opaque and 1
        /// is fully clear. For example, alpha 51 reads as 1 - 51/255 = 0.8. The setter expects 0 to
        /// 1 and truncates when it casts to byte: 0.5 gives 127.5, stored as 127, which reads back
        /// as about 0.502.
        /// </summary>
        public double Transparency
        {
            get
            {
                return (1 - (this.WrappedEntity.Transparency.Alpha / 255.0));
            }
            set
            {
                Autodesk.AutoCAD.Colors.Transparency acadTrans = new Autodesk.AutoCAD.Colors.Transparency((byte)(255 * (1.0 - value)));
                WrappedEntity.Transparency = acadTrans;
            }
        }
        public bool Visible
        {
            get
            {
                return this.WrappedEntity.Visible;
            }
            set
            {
                this.WrappedEntity.Visible = value;
            }
        }

        public bool IsPlanar
        {
            get
            {
                return WrappedEntity.IsPlanar;
            }
        }

        /// <summary>
        /// Rebuilds the AutoCAD plane as a GePlane from its point and normal after translating
        /// both.
        /// </summary>
        public Pelretec.Graphics.GeometricProcessor.GePlane Plane
        {
            get
            {
                Autodesk.AutoCAD.Geometry.Plane plane = WrappedEntity.GetPlane();
                return new Pelretec.Graphics.GeometricProcessor.GePlane(GeometricTranslator.TranslatorForAcad.ToPoint3d(plane.PointOnPlane), 
                                                      GeometricTranslator.TranslatorForAcad.ToVector3d(plane.Normal));
            }
        }
        #endregion //getter/setter

        #region IEntity
        /// <summary>
        /// Converts the transformation to an AutoCAD matrix and applies it to the wrapped entity in
        /// place.
        /// </summary>
        public virtual void Transform(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trsf)
        {
            Autodesk.AutoCAD.Geometry.Matrix3d mtrx = GeometricTranslator.TranslatorForAcad.ToMatrix3d(trsf);
            this.WrappedEntity.TransformBy(mtrx);
        }

        #region append/remove
        /// <summary>
        /// Any IObjectId that is not an ArxObjectId makes the cast throw.
        /// </summary>
        public IObjectId AddToBlock(IObjectId containerBlockId)
        {
            return this.AddToBlock((ArxObjectId)containerBlockId);
        }

        /// <summary>
        /// Returns ArxObjectId.Null if no entity is wrapped, if the entity is already database
        /// resident, or if adding fails. Failures are passed to ErrorManager instead of being
        /// thrown. The write transaction comes from the database of the target block.
        /// </summary>
        public ArxObjectId AddToBlock(ArxObjectId blkId)
        {
            ArxObjectId resultId = ArxObjectId.Null;

            if (WrappedEntity == null)
            {
                return resultId;
            }
           
            if (IsNewObject)
            {
                ArxTransaction trans = blkId.Database.TransactionManager.StartWriteTransaction();
                try
                {
                    // append entity to given block
                    resultId = (ArxObjectId)trans.AddEntityToBlock((Autodesk.AutoCAD.DatabaseServices.ObjectId)blkId, this.WrappedEntity);

                    // The wrapper drops its reference without disposing the entity, which has now
                    // been handed to the database. This happens before Commit, so the wrapper is
                    // cleared even if the commit throws. From here on WrappedEntity is null, and
                    // callers should use the returned id.
                    this.WrappedDBObject = null;

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
                finally
                {
                    // Runs on every path; if Commit was not reached, disposing ends the
                    // transaction without committing it.
                    trans.Dispose();
                }
            }

            return resultId;
        }

        IObjectId IEntity.AddToModelSpace()
        {
            return this.AddToModelSpace();
        }

        /// <summary>
        /// Follows the same steps and return rules as AddToBlock, but the transaction comes from
        /// ArxTransaction.StartTransaction rather than from a block's database.
        /// </summary>
        public ArxObjectId AddToModelSpace()
        {
            ArxObjectId resultId = ArxObjectId.Null;

            if (WrappedEntity == null)
            {
                return resultId;
            }

            if (IsNewObject)
            {
                ArxTransaction trans = ArxTransaction.StartTransaction();
                try
                {                    
                    // append entity to model space
                    resultId = (ArxObjectId)trans.AddEntityToModelSpace(this.WrappedEntity);
                    this.WrappedDBObject = null;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
                finally
                {
                    trans.Dispose();
                }
            }

            return resultId;
        }
        #endregion //append/remove

        #region drawable
        /// <summary>
        /// override draw(Geometry geometry) method in Drawable class
        /// </summary>
        /// <param name="drawer">target geometry</param>
        public void Draw(Interface.GraphicsInterface.IGeometry drawer)
        {
            // The drawer must be an ArxGeometry; any other implementation leaves acadGeo null and
            // the call below throws.
            AcadImplement.GraphicsInterface.ArxGeometry acadGeo = drawer as AcadImplement.GraphicsInterface.ArxGeometry;
            acadGeo.Draw(this);
        }

        public void Draw()
        {
            // Returns without drawing for objects that are not yet in a database.
            if (!this.IsDatabaseResident) return;

            WrappedEntity.Draw();
        }
        #endregion //drawable

        public virtual void UpdateRepresentationOnDataChanged()
        {
            // nothing to do
        }

        #endregion //IEntity

        #region IDesignComponent
        Interface.IDesignComponentData IGrEntity.DesignData
        {
            get
            {
                // Each read builds a new design-data object filled from this entity, so changes to
                // the returned object do not reach the entity until it is assigned back through
                // the setter.
                CADExtensions.DatabaseServices.PELRETECObjectData retData = new CADExtensions.DatabaseServices.PELRETECObjectData();
                retData.ReadFrom(this);
                return (retData);
            }
            set
            {
                // Values of any other type are ignored without error.
                CADExtensions.DatabaseServices.PELRETECObjectData objData = value as CADExtensions.DatabaseServices.PELRETECObjectData;
                if (objData != null)
                {
                    objData.WriteTo(this);
                }
            }
        }

        /// <summary>
        /// Get string of Id on object.
        /// </summary>
        /// <returns>
        /// string converted from Id.
        /// </returns>
        string IGrEntity.GetId()
        {
            // IsEqual compares these strings, so two wrappers around the same database object
            // count as equal.
            return (this.Id.ToString());
        }
        #endregion //IDesignComponent

        #region IGrEntityProperty
        void IGrEntity.GetBoundClipPlanes(Pelretec.Graphics.GeometricProcessor.GeVector3d normal, out Pelretec.Graphics.GeometricProcessor.GePlane front, out Pelretec.Graphics.GeometricProcessor.GePlane back)
        {
            GrEntityUtility.GetBoundClipPlanes(this, normal, out front, out back);
        }

        /// <summary>
        /// Returns false unless both this entity and the other one wrap a Solid3d and the other is
        /// an ArxEntity; only then is the AutoCAD interference test run.
        /// </summary>
        bool IGrEntity.CheckInterference(IGrEntity otherSolid)
        {
            Autodesk.AutoCAD.DatabaseServices.Solid3d me = this.WrappedEntity as Autodesk.AutoCAD.DatabaseServices.Solid3d;
            if ((me != null) && (otherSolid is ArxEntity))
            {
                ArxEntity otherEnt = otherSolid as ArxEntity;
                Autodesk.AutoCAD.DatabaseServices.Solid3d other = otherEnt.WrappedEntity as Autodesk.AutoCAD.DatabaseServices.Solid3d;
                
                if ( other != null)
                {
                    return (me.CheckInterference(other));
                }
            }
            return false;
        }

        bool IGrEntity.IsEqual(IGrEntity otherEnt)
        {
            return (this.Id.ToString() == otherEnt.GetId());
        }
        #endregion //IGrEntityProperty

        #region appearance and characteristic
        public Pelretec.Graphics.GeometricModel.Color Color
        {
            get
            {
                // Takes the RGB components in every branch and attaches ByLayer or ByBlock only
                // when the AutoCAD color uses that method. Otherwise the method is left to the
                // Color constructor.
                if (WrappedEntity.Color.IsByLayer)
                {
                    return new Pelretec.Graphics.GeometricModel.Color(WrappedEntity.Color.Red, WrappedEntity.Color.Green, WrappedEntity.Color.Blue, GeometricModel.ColorMethod.ByLayer);

                }
                else if (WrappedEntity.Color.IsByBlock)
                {
                    return new Pelretec.Graphics.GeometricModel.Color(WrappedEntity.Color.Red, WrappedEntity.Color.Green, WrappedEntity.Color.Blue, GeometricModel.ColorMethod.ByBlock);
                }
                else
                {
                    return new Pelretec.Graphics.GeometricModel.Color(WrappedEntity.Color.Red, WrappedEntity.Color.Green, WrappedEntity.Color.Blue);
                }
            }
            set
            {
                // ByBlock and ByLayer use the standard color indexes 0 and 256. ByAci derives an
                // index from the RGB components through an RGB AutoCAD color's ColorIndex. Any
                // other method stores the true RGB color. Any exception is swallowed, leaving the
                // entity's previous color in place.
                try
                {
                    if (value.ColorMethod == Pelretec.Graphics.GeometricModel.ColorMethod.ByBlock)
                    {
                        WrappedEntity.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByBlock, 0);

                    }
                    else if (value.ColorMethod ==  Pelretec.Graphics.GeometricModel.ColorMethod.ByLayer)
                    {
                        WrappedEntity.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
                    }
                    else if (value.ColorMethod == Pelretec.Graphics.GeometricModel.ColorMethod.ByAci)
                    {
                        Autodesk.AutoCAD.Colors.Color newColor = Autodesk.AutoCAD.Colors.Color.FromRgb(value.Red, value.Green, value.Blue);
                        WrappedEntity.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, newColor.ColorIndex);
                    }
                    else
                    {
                        WrappedEntity.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(value.Red, value.Green, value.Blue);
                    }
                }
                catch { }
            }
        }

        IObjectId IDrawableTraits.LayerId
        {
            get
            {
                return this.LayerId;
            }
            set
            {
                // The interface setter requires an ArxObjectId; any other id type makes the cast
                // throw.
                this.LayerId = (ArxObjectId)value;
            }
        }

        IObjectId IDrawableTraits.LineTypeId
        {
            get
            {
                return this.LineTypeId;
            }
            set
            {
                this.LineTypeId = (ArxObjectId)value;
            }
        }

        public double LineTypeScale
        {
            get
            {
                return this.WrappedEntity.LinetypeScale;
            }
            set
            {
                this.WrappedEntity.LinetypeScale = value;
            }
        }

        /// <summary>
        /// Translated in both directions between the project's LineWeight and AutoCAD's line
        /// weight.
        /// </summary>
        public LineWeight LineWeight
        {
            get
            {
                return GeometricTranslator.TranslatorForAcad.ToLineWeight(this.WrappedEntity.LineWeight);
            }
            set
            {
                this.WrappedEntity.LineWeight = GeometricTranslator.TranslatorForAcad.ToLineWeight(value);
            }
        }

        public string Layer
        {
            get
            {
                return (WrappedEntity.Layer);
            }
            set
            {
                WrappedEntity.Layer = value;
            }
        }

        public string Linetype
        {
            get
            {
                return WrappedEntity.Linetype;
            }
            set
            {
                WrappedEntity.Linetype = value;
            }
        }
        #endregion //appearance and characteristic

        #region getter/setter       
        /// <summary>
        /// Null when nothing is wrapped or when the wrapped DBObject is not an Entity. It is
        /// read-only; the reference is replaced or cleared through WrappedDBObject.
        /// </summary>
        protected internal cadWrapper WrappedEntity
        {
            get
            {
                return WrappedDBObject as cadWrapper;
            }
        }
        #endregion //getter/setter
    }
}
