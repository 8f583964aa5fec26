/*
 * Wraps parametric GmBody primitives in displayable solids and builds nested bodies from them.
 * CreateRawForm picks the concrete Gr wrapper from the body's exact runtime type.
 * ShallowlyConvertFrom then refreshes that wrapper's representation, and DeeplyConvertFrom goes on
 * into the body's children. GrPrimitiveSolid3d unions each converted child into its own shape and
 * disposes the child, while GrBody keeps its converted children as separate GrBody instances in
 * Children. GetUnionCopy later merges a clone of a GrBody with its children's union copies and
 * leaves the tree unchanged. Most conversion steps report failures through ErrorManager and return
 * null rather than throwing.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    ///   对CIS几何模型中基本实体的外观进行封装和扩展
    /// </summary>
    public abstract class GrPrimitiveSolid3d : GrSolid3d
    {
        #region Constructors

        /// <summary>
        ///   基本构造函数。先后内部设置实体对象的几何描述和几何表述
        /// </summary>
        /// <param name="geomDef"> 实体对象的几何描述 </param>
        /// <param name="rep"> 实体对象的几何表述 </param>
        protected GrPrimitiveSolid3d(GmBody geomDef, ISolid3d rep)
            : base(geomDef, rep)
        {
        }

        #endregion

        #region ConvertFrom Methods

        /// <summary>
        ///   由指定的原生GM基本预实体对象克隆新的封装对象实例，只创建其本身，不创建其子实体。<br /> 这可以认为是一个浅层操作。
        /// </summary>
        /// <param name="gm"> 原生基本实体对象 </param>
        /// <returns> 由指定的原生基本预实体对象克隆的新的封装对象实例 </returns>
        public static GrPrimitiveSolid3d ShallowlyConvertFrom(GmBody gm)
        {
            // A null here means gm is null, its type is not listed, or the wrapper constructor
            // threw; CreateRawForm has already reported the error, so the null is simply passed
            // on.
            GrPrimitiveSolid3d result = CreateRawForm(gm);

            if (result == null) return null;

            try
            {
                // Pushes the definition's values into the solid. If that throws, the half-built
                // wrapper is disposed and null is returned, so a caller never receives a wrapper
                // whose shape failed to update.
                result.UpdateRepresentationOnDataChanged();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                result.Dispose();
                return null;
            }

            return result;
        }

        /// <summary>
        ///   由指定的原生GM基本实体对象克隆新的封装对象实例，并创建其子实体。<br /> 这可以认为是一个深层操作。
        /// </summary>
        /// <param name="gm"> 原生基本实体对象 </param>
        /// <returns> 由指定的原生基本实体对象克隆的新的封装对象实例 </returns>
        public static GrPrimitiveSolid3d DeeplyConvertFrom(GmBody gm)
        {
            // Unlike the filtered overload, this call to UpdateChildren has no try block around
            // it. An exception from it reaches the caller, and the shallow wrapper is not
            // disposed.
            GrPrimitiveSolid3d rawform = ShallowlyConvertFrom(gm);

            if (rawform != null)
                rawform.UpdateChildren(null);

            return rawform;
        }

        /// <summary>
        ///   由指定的原生基本实体对象克隆新的封装对象实例，只创建其本身，不创建其子实体；<br /> 该操作依据指定的实体过滤器。
        /// </summary>
        /// <param name="gm"> 指定的原生实体对象 </param>
        /// <param name="theEntityFilter"> 给定的实体过滤器 </param>
        /// <returns> 由指定的原生实体对象克隆的新的封装对象实例 </returns>
        public static GrPrimitiveSolid3d ShallowlyConvertFrom(GmBody gm, IPrimitiveFilter theEntityFilter)
        {
            // A null filter accepts every body. A filter that rejects gm stops the conversion
            // before any wrapper is created, so there is nothing to dispose.
            if (theEntityFilter != null)
                if (!theEntityFilter.IsMatchedBy(gm))
                    return null;
            return ShallowlyConvertFrom(gm);
        }

        /// <summary>
        ///   由指定的原生基本实体对象克隆新的封装对象实例，并创建其子实体；<br /> 该操作依据指定的实体过滤器。
        /// </summary>
        /// <param name="gm"> 指定的原生实体对象 </param>
        /// <param name="theEntityFilter"> 给定的实体过滤器 </param>
        /// <returns> 由指定的原生基本实体对象克隆的新的封装对象实例 </returns>
        public static GrPrimitiveSolid3d DeeplyConvertFrom(GmBody gm, IPrimitiveFilter theEntityFilter)
        {
            // The filter also applies to the root: if it rejects gm, none of gm's children are
            // visited, even children that would match.
            GrPrimitiveSolid3d result = ShallowlyConvertFrom(gm, theEntityFilter);

            if (result == null)
                return null;

            try
            {
                // A child that fails its own conversion is just skipped inside UpdateChildren. An
                // exception that escapes the loop, for example from a union in BooleanOperation,
                // discards the whole parent, not only the failing child.
                result.UpdateChildren(theEntityFilter);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                result.Dispose();
                return null;
            }

            return result;
        }

        #region CreateRawForm

        /// <summary>
        ///   创建最底层的实例.
        /// </summary>
        /// <param name="gm"> 参照的底层实体 </param>
        /// <returns> 子类型实例 </returns>
        public static GrPrimitiveSolid3d CreateRawForm(GmBody gm)
        {
            GrPrimitiveSolid3d result = null;
            try
            {
                // Types are compared exactly with ==, so a subclass of any listed Gm type falls
                // through to the unsupported branch. A null gm throws here; the exception is
                // reported below and null is returned.
                Type t = gm.GetType();

                if (t == typeof (GmTube))
                    result = new GrTube(gm as GmTube);
                else if (t == typeof (GmBoxing))
                    result = new GrBoxing(gm as GmBoxing);
                else if (t == typeof (GmLCylinder))
                    result = new GrLCylinder(gm as GmLCylinder);
                else if (t == typeof (GmSCylinder))
                    result = new GrSCylinder(gm as GmSCylinder);
                else if (t == typeof (GmCircularTorus))
                    result = new GrCircularTorus(gm as GmCircularTorus);
                else if (t == typeof (GmBox))
                    result = new GrBox(gm as GmBox);
                else if (t == typeof (GmDish))
                    result = new GrDish(gm as GmDish);
                else if (t == typeof (GmCone))
                    result = new GrCone(gm as GmCone);
                else if (t == typeof (GmDisc))
                    result = new GrDisc(gm as GmDisc);
                else if (t == typeof (GmExtrusion))
                    result = new GrStraightExtrusion(gm as GmExtrusion);
                else if (t == typeof (GmRevolution))
                    result = new GrRevolution(gm as GmRevolution);
                else if (t == typeof (GmPyramid))
                    result = new GrPyramid(gm as GmPyramid);
                else if (t == typeof (GmRectangularTorus))
                    result = new GrRectangularTorus(gm as GmRectangularTorus);
                else if (t == typeof (GmSlopeEndCylinder))
                    result = new GrSlopeEndCylinder(gm as GmSlopeEndCylinder);
                else if (t == typeof (GmSphere))
                    result = new GrSphere(gm as GmSphere);
                else if (t == typeof (GmSnout))
                    result = new GrSnout(gm as GmSnout);
                else if (t == typeof (GmStructalProfile))
                    result = new GrProfileSolid(gm as GmStructalProfile);
                else if (t == typeof (GmStructalRectangle))
                    result = new GrRectangleSolid(gm as GmStructalRectangle);
                else if (t == typeof (GmStructalAnnulus))
                    result = new GrAnnulusSolid(gm as GmStructalAnnulus);
                else if (t == typeof (GmGensecStructBody))
                    result = new GrGensecStructBody(gm as GmGensecStructBody);
                else if (t == typeof (GmBrepSolid))
                    result = new GrBrepSolid(gm as GmBrepSolid);
                else
                {
                    // This is thrown only to reach the catch below, which reports it. The method
                    // itself does not throw; the caller gets null.
                    throw new Exception("不支持创建" + gm.ToString() + "类型实体");
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return result;
        }

        #endregion

        #endregion

        #region Protected Methods

        /// <summary>
        ///   更新子GM基本实体，包括创建子GrBody实体，并将子GrBody实体添加进变长数组 Children 中
        /// </summary>
        /// <param name="theEntityFilter">
        ///   基本实体过滤器，创建子GrBody实体时将该过滤器赋予新建的实体
        /// </param>
        protected virtual void UpdateChildren(IPrimitiveFilter theEntityFilter)
        {
            // Recursion runs through DeeplyConvertFrom. It builds each child's own concrete
            // wrapper and calls that wrapper's UpdateChildren, so grandchildren are merged into
            // the child before the child is merged here.
            if (GeomBody.HasChildren)
            {
                GrPrimitiveSolid3d child;

                foreach (GmBody gm in GeomBody.Children)
                {
                    child = DeeplyConvertFrom(gm, theEntityFilter);
                    if (child != null)
                    {
                        // The child is unioned into this solid and then disposed, so afterwards
                        // the hierarchy exists only as one merged shape. Children that the filter
                        // rejects or that fail to convert are left out of the union.
                        BooleanOperation(GeBooleanOperationType.Union, child);
                        child.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Properties

        protected internal GmBody GeomBody
        {
            // Null when the definition is not a GmBody; UpdateChildren dereferences it without a
            // check.
            get { return this.GeomDefinition as GmBody; }
        }

        #endregion
    }

    /// <summary>
    ///   与GrEntity相比，GrBody不包含三维实体本身，只表示该实体的不属性和方法
    /// </summary>
    public class GrBody : GrPrimitiveSolid3d
    {
        #region Private Data

        /// <summary>
        /// Holds one GrBody for each GmBody child that passed the filter and converted. It stays
        /// null until UpdateChildren runs on a body that has children.
        /// </summary>
        private List<GrBody> Children;

        #endregion

        #region Constructors

        /// <summary>
        ///   基本构造函数：通过设置内部的几何定义和几何表达对象进行实体构造
        /// </summary>
        /// <param name="theGmBody"> 内部的参数化几何定义对象 </param>
        /// <param name="theRepresentation"> 内部的三维实体定义对象 </param>
        private GrBody(GmBody theGmBody, ISolid3d theRepresentation)
            : base(theGmBody, theRepresentation)
        {
        }

        /// <summary>
        ///   内部构造函数，简单地克隆一般封装体对象，但转变其异常对象
        /// </summary>
        /// <param name="theWrappedBody"> 需要克隆的封装体对象 </param>
        private GrBody(GrPrimitiveSolid3d theWrappedBody)
            : base(theWrappedBody.GeomBody, theWrappedBody.SolidShape)
        {
        }

        #endregion

        #region ConvertFrom Methods

        /// <summary>
        ///   由指定的基本实体对象克隆新的GrBody对象，且依据指定过滤器检查其适用性
        /// </summary>
        /// <param name="gm"> 克隆的基本体对象 </param>
        /// <param name="theEntityFilter"> 基本实体过滤器 </param>
        /// <returns> 克隆出的新的符合过滤器的GrBody对象 </returns>
        public static GrBody ShallowlyConvertFrom(GmBody gm, IPrimitiveFilter theEntityFilter)
        {
            // The concrete wrapper made here, such as a GrTube, hands its GeomBody and SolidShape
            // to the new GrBody, so the result is typed GrBody whatever the primitive was.
            GrPrimitiveSolid3d shallow = GrPrimitiveSolid3d.ShallowlyConvertFrom(gm, theEntityFilter);

            if (shallow == null)
                return null;

            return new GrBody(shallow);
        }

        /// <summary>
        ///   由指定的基本实体对象克隆新的GrBody对象，且依据指定过滤器检查其适用性,且更新所有子实体
        /// </summary>
        /// <param name="gm"> 克隆的基本体对象 </param>
        /// <param name="theEntityFilter"> 基本实体过滤器 </param>
        /// <returns> 克隆出的新的符合过滤器的GrBody对象 </returns>
        public static GrBody DeeplyConvertFrom(GmBody gm, IPrimitiveFilter theEntityFilter)
        {
            // Inside GrBody this resolves to GrBody's own ShallowlyConvertFrom, and UpdateChildren
            // to the override below, so children are kept as separate GrBody objects rather than
            // merged into this shape. No try block surrounds the call, so an exception from
            // UpdateChildren reaches the caller.
            GrBody result = ShallowlyConvertFrom(gm, theEntityFilter);

            if (result != null)
                result.UpdateChildren(theEntityFilter);

            return result;
        }

        #region ICloneable Methods

        /// <summary>
        ///   深层复制函数：克隆一个相同的GrBody对象，克隆自身的基本数据和几何数据
        /// </summary>
        /// <returns> 克隆的GrBody对象实例 </returns>
        public override object Clone()
        {
            return base.Clone();
        }

        #endregion

        #endregion

        #region Protecred Methods

        /// <summary>
        ///   更新指定过滤器的子体
        /// </summary>
        /// <param name="theEntityFilter"> 指定过滤器 </param>
        protected override void UpdateChildren(IPrimitiveFilter theEntityFilter)
        {
            // When the definition has no children, any existing Children list is left exactly as
            // it was.
            if (this.GeomBody.HasChildren)
            {
                if (this.Children == null)
                    this.Children = new List<GrBody>();
                else
                {
                    // On a rebuild, the children converted earlier are deleted before the list is
                    // cleared, so a second call replaces them rather than adding to them.
                    this.Children.ForEach(item => item.Delete());
                    this.Children.Clear();
                }

                GrBody child;

                foreach (GmBody gm in this.GeomBody.Children)
                {
                    // Within GrBody this calls GrBody.DeeplyConvertFrom, so each child builds its
                    // own Children list recursively. Null results, from a rejected or failed
                    // conversion, are dropped.
                    child = DeeplyConvertFrom(gm, theEntityFilter);
                    if (child != null)
                        this.Children.Add(child);
                }
            }
        }

        #region GetUnionCopy

        /// <summary>
        ///   获取当前几何体与其子集几何体求并集后的副本
        /// </summary>
        /// <returns> 当前几何体与其子集几何体求并集后的副本 </returns>
        public GrEntitySet GetUnionCopy()
        {
            // Children must already be built by UpdateChildren before this runs. Each GrBody child
            // is visited recursively, depth first; a body with no children gives a copy of itself
            // alone.
            GrEntitySet result = new GrEntitySet();
            // Unions are applied only to this clone, and it is the single item the returned set
            // ever holds.
            GrSolid3d unionBody = this.Clone() as GrSolid3d;
            result.Items.Add(unionBody);

            GrEntitySet unionSet = null;
            GrBody subBody;

            if (this.Children != null)
            foreach (IGrEntity item in this.Children)
            {
                subBody = item as GrBody;
                if (subBody != null)
                {
                    // Every child's returned set holds exactly one merged solid, so the inner loop
                    // below runs once per child.
                    unionSet = subBody.GetUnionCopy();

                    foreach (IGrEntity unionItem in unionSet.Items)
                    {
                        // The child's union copy is merged into this body's copy and then
                        // disposed, so neither this body nor subBody in Children changes.
                        unionBody.BooleanOperation(GeBooleanOperationType.Union, unionItem as GrSolid3d);
                        unionItem.Dispose();
                    }
                }
            }

            return result;
        }

        #endregion

        #endregion
    }
}
