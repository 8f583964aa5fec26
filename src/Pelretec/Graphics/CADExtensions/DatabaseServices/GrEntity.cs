/*
 * Wraps a CAD entity (IEntity) together with an optional geometric-model definition (GmEntity) and
 * exposes both through IGrEntity. The static ConvertFrom and ConvertPrimitiveFrom methods dispatch
 * on the runtime type of a GmEntity: bodies go to GrPrimitiveSolid3d, sets go to GrEntitySet, and
 * other primitives go through a type-by-type table of Gr wrapper constructors. Instance members
 * mostly forward to WrappedEntity. The level, obstruction, centre-line and tube flags instead read
 * and write the GmPrimitive held in GeomDefinition. Transform, Color and
 * UpdateRepresentationOnDataChanged each update both the model definition and the wrapped entity.
 */
using System;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrEntity : IGrEntity
    {
        protected GrEntity()
        {
        }
        /// <summary>
        /// Sets only the model definition, so WrappedEntity stays null until a subclass assigns it;
        /// members that forward to WrappedEntity cannot be used before then.
        /// </summary>
        protected GrEntity(GmEntity geomDef)
        {
            GeomDefinition = geomDef;
        }
        protected GrEntity(GmEntity geomDef, IEntity rep)
        {
            GeomDefinition = geomDef;
            WrappedEntity = rep;
        }

        /// <summary>
        /// Wraps an existing entity with no model definition, so GeomPrimitive is null and the flag
        /// and level properties below cannot be used on such an instance.
        /// </summary>
        public GrEntity(IEntity wrappee)
        {
            WrappedEntity = wrappee;
        }

        public static IGrEntity ConvertFrom(GmEntity gm)
        {
            return ConvertFrom(gm, null);
        }
        /// <summary>
        /// Dispatch order: null input gives null, a GmPrimitive goes to ConvertPrimitiveFrom, and a
        /// GmSet goes to GrEntitySet.ConvertFrom. Any other GmEntity subtype also gives null, so
        /// callers must handle a null result.
        /// </summary>
        public static IGrEntity ConvertFrom(GmEntity gm, IPrimitiveFilter theEntityFilter)
        {
            if (gm == null)
            {
                return null;
            }

            GmPrimitive gmPrimitive = gm as GmPrimitive;
            if (gmPrimitive != null)
                return ConvertPrimitiveFrom(gmPrimitive, theEntityFilter);

            GmSet gmSet = gm as GmSet;
            if (gmSet != null)
                return GrEntitySet.ConvertFrom(gmSet, theEntityFilter);

            return null;
        }

        [Obsolete]
        public static IGrEntity Create(GmEntity gm)
        {
            if (gm is GmSet)
            {
                IPrimitiveFilter myFilter =
                    new AndPrimitiveFilter( //仅包含所有部分               
                                           new AndPrimitiveFilter(
                                               new LevelFilter(GmEntityLevel.All),
                                                new ObstructionFilter(true, false, true)),
                        new AndPrimitiveFilter(new PositiveNegativeFilter(true, true)
                                               , new RepresentationModeFilter(false, true))
                        );

                return new GrDesignComponentPortion((GmSet) gm, myFilter);
            }
            if (gm is GmPrimitive)
            {
                return ConvertPrimitiveFrom((GmPrimitive) gm, null);
            }
            return null;
        }

        /// <summary>
        /// Bodies are handed to GrPrimitiveSolid3d.DeeplyConvertFrom together with the filter. The
        /// filter test in this class runs only on the non-body path, through the internal overload
        /// of ConvertNonBodyPrimitiveFrom.
        /// </summary>
        public static IGrEntity ConvertPrimitiveFrom(GmPrimitive aGmPrimitive, IPrimitiveFilter theEntityFilter)
        {
            GmBody aGmBody = aGmPrimitive as GmBody;
            if (aGmBody != null)
            {
                return GrPrimitiveSolid3d.DeeplyConvertFrom(aGmBody, theEntityFilter);
            }
            return ConvertNonBodyPrimitiveFrom(aGmPrimitive, theEntityFilter);
        }   

        /// <summary>
        /// Returns null instead of throwing for unsupported input. The exception for an unknown
        /// type, and any exception from a constructor, is passed to ErrorManager.Error and then
        /// swallowed.
        /// </summary>
        private static IGrEntity ConvertNonBodyPrimitiveFrom(GmPrimitive gm)
        {
            try
            {
                // Dimensions are matched with "is", so subclasses of the listed types are accepted
                // and the first matching branch wins. A dimension type not in the list returns
                // null without reporting an error.
                if (gm is GmDimension)
                {
                    if (gm is GmAlignedDimension)
                        return new GrAlignedDimension(gm as GmAlignedDimension);
                    else if (gm is Gm3PointAngularDimension)
                        return new GrPoint3AngularDimension(gm as Gm3PointAngularDimension);
                    else if (gm is Gm2LineAngularDimension)
                        return new GrLine2AngularDimension(gm as Gm2LineAngularDimension);
                    else if (gm is GmArcDimension)
                        return new GrArcDimension(gm as GmArcDimension);
                    else if (gm is GmDiametricDimension)
                        return new GrDiametricDimension(gm as GmDiametricDimension);
                    else
                        return null;
                }

                // From here on, matching compares exact runtime types. A subclass of GmText,
                // GmLine and so on matches none of these branches and reaches the exception below.
                Type type = gm.GetType();
                if (type == typeof (GmPipeSlopFlag))
                {
                    return new GrSlopedTubeSymbol(gm as GmPipeSlopFlag);
                }
                if (type == typeof (GmSpecDifferenceFlag))
                {
                    return new GrSpecJumpingSymbol(gm as GmSpecDifferenceFlag);
                }
                if (type == typeof (GmText))
                {
                    // This branch reads the model space from CfDatabase.CurrentDatabase, not from
                    // the active document that AddToModelSpace uses.
                    return GrVerticalAnnotationList.Create(gm as GmText, CfDatabase.CurrentDatabase.ModelSpaceId);
                }
                if (type == typeof (GmTextSet))
                {
                    // Each GmTextSet conversion adds a new block table record to the current
                    // database before the annotation is built. The record stays in the database
                    // even if the constructor after it fails.
                    CfBlockTableRecord textSetBlock = new CfBlockTableRecord();
                    CfDatabase.CurrentDatabase.BlockTable.Add(textSetBlock);

                    return new GrBRefAnnotation(new GrVerticalAnnotationList(gm as GmTextSet, textSetBlock.Id));
                }
                if (type == typeof (GmBlockRef))
                {
                    return new GrBlockReference(gm as GmBlockRef);
                }

                if (type == typeof (GmLeader))
                {
                    return new GrTag(gm as GmLeader);
                }

                if (type == typeof (GmPoint))
                {
                    return new GrPoint(gm as GmPoint);
                }
                if (type == typeof (GmFace))
                {
                    return new GrFace(gm as GmFace);
                }
                if (type == typeof (GmLine))
                {
                    return new GrLine(gm as GmLine);
                }
                if (type == typeof (Gm3dPolyline))
                {
                    return new GrPolyline3d(gm as Gm3dPolyline);
                }
                if (type == typeof (GmPolyline))
                {
                    return new GrLightweightPolyline2d(gm as GmPolyline);
                }
                if (type == typeof (GmArc))
                {
                    return new GrArc(gm as GmArc);
                }
                throw new Exception("无法创建" + type.Name + "类型的对象");
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return null;
            }
        }

        internal static IGrEntity ConvertNonBodyPrimitiveFrom(GmPrimitive aGmPrimitive, IPrimitiveFilter theEntityFilter)
        {
            // A null filter accepts everything. A primitive the filter rejects yields null, the
            // same result as an unsupported type.
            if (theEntityFilter != null && !theEntityFilter.IsMatchedBy(aGmPrimitive))
                return null;
            return ConvertNonBodyPrimitiveFrom(aGmPrimitive);
        }

        /// <summary>
        /// These five properties require GeomDefinition to be a GmPrimitive. A GmSet definition or
        /// a missing definition leaves GeomPrimitive null.
        /// </summary>
        public Obstruction ObstructionFlag
        {
            get { return GeomPrimitive.ObstructionFlag; }
            set { GeomPrimitive.ObstructionFlag = value; }
        }

        public bool CenterLineFlag
        {
            get { return GeomPrimitive.CenterLineFlag; }
            set { GeomPrimitive.CenterLineFlag = value; }
        }

        public bool TubeFlag
        {
            get { return GeomPrimitive.TubeFlag; }
            set { GeomPrimitive.TubeFlag = value; }
        }

        public int LowerBoundOfLevels
        {
            get { return GeomPrimitive.LowerBoundOfLevels; }
            set { GeomPrimitive.LowerBoundOfLevels = value; }
        }

        public int UpperBoundOfLevels
        {
            get { return GeomPrimitive.UpperBoundOfLevels; }
            set { GeomPrimitive.UpperBoundOfLevels = value; }
        }

        public IEntity WrappedEntity
        {
            get { return m_WrappedEntity; }
            set { m_WrappedEntity = value; }
        }
        private IEntity m_WrappedEntity;

        /// <summary>
        /// An "as" cast, so it is null when the definition is a set or absent.
        /// </summary>
        protected GmPrimitive GeomPrimitive
        {
            get { return GeomDefinition as GmPrimitive; }
        }

        protected GmEntity GeomDefinition;

        /// <summary>
        /// Subclasses override this to supply a transform relative to Position; the base returns
        /// identity.
        /// </summary>
        protected virtual GeTransformation3d TransformationWrtPosition
        {
            get { return GeTransformation3d.Identity; }
        }

        /// <summary>
        /// Composes the Position-to-WCS transformation with TransformationWrtPosition. In the base
        /// class Position is WCS and the position transform is identity, so the result relates WCS
        /// to itself.
        /// </summary>
        protected GeTransformation3d TransformationWrtEcs
        {
            get
            {
                GeTransformation3d trsfToWcs = GeTransformation3d.Transformation(Position,
                                                                                 GeGeneralCoordinateSystem3d.WCS);
                return trsfToWcs*TransformationWrtPosition;
            }
        }

        /// <summary>
        /// The getter builds a fresh PELRETECObjectData snapshot on every read, so changing the
        /// returned object has no effect until it is assigned back. The setter ignores any value
        /// that is not a PELRETECObjectData, including null.
        /// </summary>
        public virtual IDesignComponentData DesignData
        {
            get
            {
                PELRETECObjectData aPelretecData = new PELRETECObjectData();
                aPelretecData.ReadFrom(this);
                return aPelretecData;
            }
            set
            {
                PELRETECObjectData aPelretecData = value as PELRETECObjectData;

                if (aPelretecData != null)
                {
                    aPelretecData.WriteTo(this);
                }
            }
        }

        /// <summary>
        /// Sets are asked to compare themselves against this entity. Every other entity is compared
        /// by the string form of its object Id.
        /// </summary>
        public bool IsEqual(IGrEntity otherEnt)
        {
            if (otherEnt is GrEntitySet)
            {
                return otherEnt.IsEqual(this);
            }
            return GetId() == otherEnt.GetId();
        }

        /// <summary>
        /// Hashes the same Id that GetId and IsEqual rely on.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public void GetBoundClipPlanes(GeVector3d normal, out GePlane front, out GePlane back)
        {
            GrEntityUtility.GetBoundClipPlanes(this, normal, out front, out back);
        }

        /// <summary>
        /// Only a wrapped ISolid3d can interfere; every other wrapped type returns false at once. A
        /// GrEntity partner must also wrap an ISolid3d. The cheap extents test runs first, so the
        /// full solid intersection only runs for boxes that overlap without merely touching.
        /// </summary>
        public bool CheckInterference(IGrEntity otherSolid)
        {
            if (WrappedEntity is ISolid3d)
            {
                GrEntity GrTypeOtherSolid = otherSolid as GrEntity;
                if (GrTypeOtherSolid != null)
                {
                    ISolid3d otherISolid = GrTypeOtherSolid.WrappedEntity as ISolid3d;
                    if (otherISolid != null)
                    {
                        // 碰撞检查依次经过：外包围盒，非切面相交，碰撞凸包（包含加减操作优化），实体求交。
                        if (!(GeomExtents.IsIntersectedButNontangentialWith(otherISolid.GeomExtents)))
                            return false;
                        return (WrappedEntity as ISolid3d).CheckInterference(otherISolid);
                    }
                    else
                        return false;
                }

                // 如果传入的是实体集合
                GrEntityCollection GrTypeBodies = otherSolid as GrEntityCollection;
                if (GrTypeBodies != null)
                {
                    return GrTypeBodies.CheckInterference(this);
                }
            }
            return false;
        }

        public string GetId()
        {
            return Id.ToString();
        }

        public IObjectId BlockId
        {
            get { return WrappedEntity.BlockId; }
        }

        public int ColorIndex
        {
            get { return WrappedEntity.ColorIndex; }
            set { WrappedEntity.ColorIndex = value; }
        }

        public GeTransformation3d CompoundObjectTransform
        {
            get { return WrappedEntity.CompoundObjectTransform; }
        }

        /// <summary>
        /// The base entity is always placed at WCS and cannot be moved this way; subclasses that
        /// carry a position override both accessors.
        /// </summary>
        public virtual GeGeneralCoordinateSystem3d Position
        {
            get { return GeGeneralCoordinateSystem3d.WCS; }
            set { throw new NotSupportedException(); }
        }

        public GeGeneralCoordinateSystem3d Ecs
        {
            get { return GeGeneralCoordinateSystem3d.WCS; }
        }

        public GeExtents3d GeomExtents
        {
            get { return WrappedEntity.GeomExtents; }
        }

        public bool IsPlanar
        {
            get { return WrappedEntity.IsPlanar; }
        }

        public bool Visible
        {
            get { return WrappedEntity.Visible; }
            set { WrappedEntity.Visible = value; }
        }

        public double Transparency
        {
            get { return WrappedEntity.Transparency; }
            set { WrappedEntity.Transparency = value; }
        }

        public GePlane Plane
        {
            get { return WrappedEntity.Plane; }
        }

        /// <summary>
        /// Applies the transform to both the model definition and the wrapped entity, so the two
        /// stay in step; either may be absent.
        /// </summary>
        public virtual void Transform(GeTransformation3d trsf)
        {
            if (GeomDefinition != null)
            {
                GeomDefinition.TransformBy(trsf);
            }
            if (WrappedEntity != null)
            {
                WrappedEntity.Transform(trsf);
            }
        }

        /// <summary>
        /// Returns null when nothing is wrapped, for example after Delete or Dispose.
        /// </summary>
        public virtual IObjectId AddToBlock(IObjectId containerBlockId)
        {
            if (WrappedEntity != null)
                return WrappedEntity.AddToBlock(containerBlockId);
            else
                return null;
        }

        public IObjectId AddToModelSpace()
        {
            return AddToBlock(Application.Instance.DocumentManager.ActiveDocument.Database.ModelSpaceId);
        }

        public void Draw(IGeometry drawer)
        {
            WrappedEntity.Draw(drawer);
        }

        public void Draw()
        {
            WrappedEntity.Draw();
        }

        /// <summary>
        /// Regenerates the wrapped entity from its data, then places it with TransformationWrtEcs.
        /// After that it copies the line weight and, unless the model color is the default, the
        /// color from the definition. The Color setter used here redraws the entity and writes the
        /// same value back to GeomDefinition. Any exception is reported and swallowed, which can
        /// leave the entity partly updated.
        /// </summary>
        public virtual void UpdateRepresentationOnDataChanged()
        {
            try
            {
                WrappedEntity.UpdateRepresentationOnDataChanged();
                WrappedEntity.Transform(TransformationWrtEcs);

                if (GeomDefinition != null)
                {
                    LineWeight = GeomDefinition.MyLineWeight;
                    if (!GeomDefinition.Color.IsDefaultColor())
                        Color = GeomDefinition.Color;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        public IObjectId Id
        {
            get { return WrappedEntity.Id; }
        }
        public bool IsNewObject
        {
            get { return WrappedEntity.IsNewObject; }
        }

        public bool IsTransactionResident
        {
            get { return WrappedEntity.IsTransactionResident; }
        }

        public bool IsReadEnabled
        {
            get { return WrappedEntity.IsReadEnabled; }
        }

        public bool IsWriteEnabled
        {
            get { return WrappedEntity.IsWriteEnabled; }
        }

        public virtual bool IsErased
        {
            get { return WrappedEntity.IsErased; }
            set { WrappedEntity.IsErased = value; }
        }

        /// <summary>
        /// Clearing WrappedEntity afterwards makes a second Delete or Dispose a no-op. Most other
        /// members still dereference it directly.
        /// </summary>
        public virtual void Delete()
        {
            if (WrappedEntity != null)
            {
                WrappedEntity.Delete();
                WrappedEntity = null;
            }
        }

        IDBObjectExtendedData IDBObject.ExtendedData
        {
            get { return WrappedEntity.ExtendedData; }
            // Unlike the getter, the setter is skipped silently when nothing is wrapped.
            set
            {
                if (WrappedEntity != null)
                {
                    WrappedEntity.ExtendedData = value;
                }
            }
        }

        IDBObjectExtendedData IDBObject.GetXDataForApplication(string applicationName)
        {
            return WrappedEntity.GetXDataForApplication(applicationName);
        }

        #region IRXObject Members

        /// <summary>
        /// Always produces a plain GrEntity, not an instance of the caller's subclass. The
        /// definition is cloned only when present, and the wrapped entity is always cloned.
        /// </summary>
        public virtual object Clone()
        {
            if (GeomDefinition != null)
            {
                return new GrEntity(GeomDefinition.Clone() as GmEntity,
                                    WrappedEntity.Clone() as IEntity);
            }
            return new GrEntity(WrappedEntity.Clone() as IEntity);
        }

        #endregion

        #region ICopyable Members

        public void CopyFrom(object source)
        {
            WrappedEntity.CopyFrom(source);
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            return WrappedEntity.CompareTo(obj);
        }

        #endregion

        #region IDisposableWrapper Members

        public object WrappedObject
        {
            get { return WrappedEntity; }
            // A value that is not an IEntity is stored as null.
            set { WrappedEntity = value as IEntity; }
        }

        public virtual void Dispose()
        {
            if (WrappedEntity != null)
            {
                WrappedEntity.Dispose();
                WrappedEntity = null;
            }
        }

        #endregion

        #region IDrawableTraits Members

        public virtual Color Color
        {
            // Falls back to the model definition's color when no entity is wrapped.
            get { return WrappedEntity != null ? WrappedEntity.Color : GeomDefinition.Color; }
            set
            {
                // The entity is redrawn immediately so the color change shows. A failure is
                // reported, and the model definition below is still updated.
                if (WrappedEntity != null)
                {
                    try
                    {
                        WrappedEntity.Color = value;
                        WrappedEntity.Draw();
                    }
                    catch (Exception ex)
                    {
                        ErrorManager.Error(ex);
                    }
                }
                if (GeomDefinition != null)
                    GeomDefinition.Color = value;
            }
        }

        public IObjectId LayerId
        {
            get { return WrappedEntity.LayerId; }
            set { WrappedEntity.LayerId = value; }
        }

        public IObjectId LineTypeId
        {
            get { return WrappedEntity.LineTypeId; }
            set { WrappedEntity.LineTypeId = value; }
        }

        public double LineTypeScale
        {
            get { return WrappedEntity.LineTypeScale; }
            set { WrappedEntity.LineTypeScale = value; }
        }

        public LineWeight LineWeight
        {
            get { return WrappedEntity.LineWeight; }
            set { WrappedEntity.LineWeight = value; }
        }

        public string Layer
        {
            get { return WrappedEntity.Layer; }
            set { WrappedEntity.Layer = value; }
        }

        public string Linetype
        {
            get { return WrappedEntity.Linetype; }
            set { WrappedEntity.Linetype = value; }
        }

        #endregion
    }

}
