/*
 * Builds the visible form of a design component from a tree of geometric sets. Solid body
 * primitives are merged into solids by boolean union or subtraction, and other converted
 * primitives are kept as separate entities. The constructor and Set call CreateWithBoolOperations,
 * which first folds each set into one main solid. If any boolean step fails, it disposes what it
 * built for that set and rebuilds the set with the pessimistic path. That path keeps a list of
 * solids and clones the operands before each operation, so a failed step leaves the pieces whole.
 * After the build, the entity operations are passed on to the SubSolids and SubEntities lists.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// 绘图图元设计构件表达部分。
    /// </summary>
    public class GrDesignComponentPortion : GrEntityCollection
    {
        #region 成员变量

        //---子图元
        public IList<GrSolid3d> SubSolids = new List<GrSolid3d>();
        /// <summary>
        /// SubSolids holds the boolean results from GmBody portions and nested sets; SubEntities
        /// holds converted primitives that are not GmBody portions, added without any boolean step.
        /// </summary>
        public IList<GrEntity> SubEntities = new List<GrEntity>();

        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves both lists empty; Clone uses this and then fills them with copies.
        /// </summary>
        public GrDesignComponentPortion()
        { }
        /// <summary>
        /// 由构建组件表达集合与类型过滤器构造构件可视分量。
        /// </summary>
        /// <param name="theGmSet"></param>
        /// <param name="thePrimitiveFilter"></param>
        public GrDesignComponentPortion(GmSet theGmSet, IPrimitiveFilter thePrimitiveFilter)
        {
            //---由构建组件表达集合与类型过滤器构造构件可视分量
            CreateWithBoolOperations(theGmSet, thePrimitiveFilter, ref SubSolids, ref SubEntities);
        }
        /// <summary>
        /// 由构件表达集合的容集合类型过滤器获取构件可视分量。
        /// </summary>
        /// <param name="theGmSet"></param>
        /// <param name="thePrimitiveFilter"></param>
        public void Set(GmSet theGmSet, IPrimitiveFilter thePrimitiveFilter)
        {
            // Old children are disposed and the lists are cleared first, because the build only
            // appends; without this, new and old parts would sit side by side.
            DisposeAll(SubSolids);
            DisposeAll(SubEntities);
            CreateWithBoolOperations(theGmSet, thePrimitiveFilter, ref SubSolids, ref SubEntities);
      }
        #endregion

        #region IGrEntity Members

        /// <summary>
        /// 构件可视分量的子绘图图元列表。
        /// </summary>
        public override IList<IGrEntity> Items
        {
            get
            {
                // A new list is built on each call, solids first, so adding to the returned list
                // does not change this portion.
                IList<IGrEntity> theSubEntities = new List<IGrEntity>();
                foreach (IGrEntity eachEnt in this.SubSolids)
                { theSubEntities.Add(eachEnt); }
                foreach (IGrEntity eachEnt in this.SubEntities)
                { theSubEntities.Add(eachEnt); }

                return theSubEntities;
            }
        }
        /// <summary>
        /// 克隆器件可视分量。
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            //---创建器件可视分量
            GrDesignComponentPortion newCompPortion = new GrDesignComponentPortion();

            //---复制子绘图图元
            foreach (IGrEntity eachEnt in SubSolids)
            { newCompPortion.SubSolids.Add(eachEnt.Clone() as GrSolid3d); }
            // This is a deep copy: every child is cloned, so the new portion owns its own
            // children. A clone that is not the expected type is stored as null by the as cast.
            foreach (IGrEntity eachEnt in SubEntities)
            { newCompPortion.SubEntities.Add(eachEnt.Clone() as GrEntity); }

            return newCompPortion;
        }
        /// <summary>
        /// 将构件可视分量添加到一个绘图模块。
        /// </summary>
        /// <param name="blk"></param>
        /// <returns></returns>
        public override IObjectId AddToBlock(IObjectId blk)
        {
            //---将子图元添加到绘图模块
            if (SubSolids != null)
            {
                // Null children are skipped. The ids that come back from each child are discarded,
                // and the portion itself returns null.
                foreach(GrSolid3d subSolid in SubSolids)
                {
                    if(subSolid != null)
                        subSolid.AddToBlock(blk);
                }
            }
            if (SubEntities != null)
            {
                foreach (GrEntity subEnt in SubEntities)
                {
                    if (subEnt != null)
                        subEnt.AddToBlock(blk);
                }
            }

            return null;
        }

        /// <summary>
        /// 将此绘图图元加到绘图的模型空间。
        /// </summary>
        /// <returns></returns>
        public override IObjectId AddToModelSpace()
        {
            //---将绘图图元加到绘图的模型空间
            if (SubEntities != null)
            {
                // Here entities go in before solids, the reverse of AddToBlock.
                foreach (IGrEntity subEnt in SubEntities)
                {
                    if (subEnt != null)
                        subEnt.AddToModelSpace();
                }
            }
            if (SubSolids != null)
            {
                foreach (IGrEntity subSolid in SubSolids)
                {
                    if (subSolid != null)
                        subSolid.AddToModelSpace();
                }
            }

            return null;
        }

        /// <summary>
        /// 绘图图元是否可见。
        /// </summary>
        public override bool Visible
        {
            get
            {
                if (SubEntities != null)
                {
                    foreach (IGrEntity subEnt in SubEntities)
                    {
                        // The getter reports only the first child: the first entity if there is
                        // one, otherwise the first solid, otherwise false. For example, with no
                        // entities and solids [S1, S2] it returns S1.Visible.
                        return subEnt.Visible;
                    }
                }

                if (SubSolids != null)
                {
                    foreach (IGrEntity subSolid in SubSolids)
                    {
                        return subSolid.Visible;
                    }
                }

                return false;
            }
            set
            {
                // The setter pushes the value to every child in both lists.
                if (SubEntities != null)
                {
                    foreach (IGrEntity subEnt in SubEntities)
                    {
                        subEnt.Visible = value;
                    }
                }

                if (SubSolids != null)
                {
                    foreach (IGrEntity subSolid in SubSolids)
                    {
                        subSolid.Visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// 擦除图元子实体
        /// </summary>
        public override void Delete()
        {
            if (SubEntities != null)
            {
                foreach (IGrEntity subEnt in SubEntities)
                {
                    subEnt.Delete();
                }
            }
            if (SubSolids != null)
            {
                foreach (IGrEntity subSolid in SubSolids)
                {
                    subSolid.Delete();
                }
            }
        }

        /// <summary>
        /// 释放此绘图图元集合。
        /// </summary>
        public override void Dispose()
        {
            //---释放实体集合
            if (SubEntities != null)
            {
                foreach (IGrEntity subEnt in SubEntities)
                {
                    subEnt.Dispose();
                }
            }
            //---释放实体集合
            if (SubSolids != null)
            {
                foreach (IGrEntity subSolid in SubSolids)
                {
                    subSolid.Dispose();
                }
            }
        }

        /// <summary>
        /// 获取绘图图元的Id（由各子图元的Id依次拼接而成）。
        /// </summary>
        /// <returns></returns>
        public override string GetId()
        {
            // The id is every child's id joined in order, solids first. Two portions get the same
            // id only if their children's ids match in the same order.
            string entName = "";
                foreach (IGrEntity subSolid in SubSolids)
                { entName += subSolid.GetId(); }
                foreach (IGrEntity subEnt in SubEntities)
                { entName += subEnt.GetId(); }
            return entName;
        }

        /// <summary>
        /// 判断两个绘图图元是否相等。
        /// </summary>
        /// <param name="otherEnt"></param>
        /// <returns></returns>
        public override bool IsEqual(IGrEntity otherEnt)
        {
            //---otherEnt与GrEntity是同类？
            if (otherEnt is GrEntity)
            {
                // When the other object is a single GrEntity, this portion counts as equal if any
                // one of its children equals it; any other kind is compared by joined id.
                foreach (IGrEntity subSolid in SubSolids)
                {
                    if(subSolid.IsEqual(otherEnt))
                    { return true; }
                }
                foreach (IGrEntity subEnt in SubEntities)
                {
                    if (subEnt.IsEqual(otherEnt))
                    { return true; }
                }
                return false;
            }
            else
                return (GetId() == otherEnt.GetId());
        }

        /// <summary>
        /// 转换此绘图图元。
        /// </summary>
        /// <param name="trsf"></param>
        public override void Transform(GeTransformation3d trsf)
        {
            //---转换子图元
                if (SubSolids != null)
                {
                    // Solids are transformed before entities; each child applies the same
                    // transformation in place.
                    foreach (GrSolid3d subSolid in SubSolids)
                    {
                        subSolid.Transform(trsf);
                    }
                }
                if (SubEntities != null)
                {
                    foreach (GrEntity subGrEnt in SubEntities)
                    {
                        subGrEnt.Transform(trsf);
                    }
                }
        }

        /// <summary>
        /// 绘图数据(包含图形的详细信息)。
        /// </summary>
        public override IDesignComponentData DesignData
        {
            get 
            {
                // Reads the design data of the first solid only; entities are ignored and null is
                // returned when there are no solids.
                if (SubSolids.Count > 0)
                    return SubSolids[0].DesignData; 
                else
                    return null;
            }
            set 
            {
                // The setter assigns the same design data object to every child in both lists.
                if (SubSolids != null)
                {
                    foreach (GrSolid3d subSolid in SubSolids)
                    {
                        subSolid.DesignData = value;
                    }
                }
                if (SubEntities != null)
                {
                    foreach (GrEntity subGrEnt in SubEntities)
                    {
                        subGrEnt.DesignData = value;
                    }
                }
            }
        }

        /// <summary>
        /// 设置可视分量的颜色
        /// </summary>
        public override Pelretec.Graphics.GeometricModel.Color Color
        {
            // Only a setter is overridden here; the value is applied to each solid and each
            // entity.
            set
            {
                if (SubSolids != null)
                {
                    foreach (GrSolid3d subSolid in SubSolids)
                    {
                        subSolid.Color = value;
                    }
                }
                if (SubEntities != null)
                {
                    foreach (GrEntity subGrEnt in SubEntities)
                    {
                        subGrEnt.Color = value;
                    }
                }
            }
        }

        public override void GetBoundClipPlanes(GeVector3d normal, out GePlane front, out GePlane back)
        {
            // Delegates to GrEntityUtility with this portion as the whole entity.
            GrEntityUtility.GetBoundClipPlanes(this, normal, out front, out back);
        }

        #endregion

        #region IGrOperations implementation

        public override bool CheckInterference(IGrEntity otherSolid)
        {
            {
                // Only solids are tested, so non-solid entities never count as interfering. The
                // method returns at the first solid that interferes.
                foreach (IGrEntity mainSolidEnt in SubSolids)
                {
                    if (mainSolidEnt.CheckInterference(otherSolid)) 
                        return true;
                }
            }
            return false;
        }

        #endregion

        #region overrided IGrEntity methods

        /// <summary>
        /// 绘图图元的包围盒
        /// </summary>
        /// <returns></returns>
        public override GeExtents3d GeomExtents
        {
            get
            {
                // Starts from GeExtents3d.Empty and grows the box by each solid's extents;
                // entities are left out of the box.
                GeExtents3d resultExtents = GeExtents3d.Empty;
                    foreach (GrSolid3d subSolid in SubSolids)
                    {
                        resultExtents.Add(subSolid.GeomExtents);
                    }
                return resultExtents;
            }
        }

        #endregion


        #region private helper operations

        /// <summary>
        /// 按照绘图的布尔运算标识施行布尔运算
        /// </summary>
        /// <param name="opType"></param>
        /// <param name="mainSolid"></param>
        /// <param name="targetSolids"></param>
        /// <returns></returns>
        private static bool BoolOperate(GeBooleanOperationType opType, GrSolid3d mainSolid, IList<GrSolid3d> targetSolids)
        {
            // Folds each target into mainSolid in order and stops at the first failure. mainSolid
            // then holds a partial result, which callers throw away.
            foreach (GrSolid3d targetSolid in targetSolids)
            {
                if (!mainSolid.SolidShape.BooleanOperation(opType, targetSolid.SolidShape))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 按照绘图的布尔运算标识施行布尔并运算，并且在返回false时对主实体和目标实体做了部分备份
        /// </summary>
        /// <param name="mainSolids"></param>
        /// <param name="targetSolid"></param>
        /// <returns></returns>
        private static bool BoolUnionPessimistically(ref IList<GrSolid3d> mainSolids, ref GrSolid3d targetSolid)
        {
            // Tries to union targetSolid into each main solid in turn, with cloned backups. On
            // success, targetSolid is disposed and set to null, and the method returns true. If
            // every union fails, targetSolid is appended as a separate solid. Example: with [A, B]
            // and target T, if A∪T fails then A and T are restored from the clones; if B∪T then
            // succeeds, B absorbs T and the list stays [A, B'].
            GrSolid3d mainSolid = null;
            GrSolid3d tempMainSolid = null;
            GrSolid3d tempTargetSolid = null;

            //---逐个处理每一个内部图元
            for (int i = 0; i < mainSolids.Count; i++)
            {
                //---将当前主实体和目标实体备份
                mainSolid = mainSolids[i];
                // The clones are taken before the operation because a failed operation may already
                // have changed both shapes.
                tempMainSolid = mainSolid.Clone() as GrSolid3d;
                tempTargetSolid = targetSolid.Clone() as GrSolid3d;

                //---求布尔并，返回真则值传递相应实体绘图至外部
                if (mainSolid.SolidShape.BooleanOperation(Interface.GeBooleanOperationType.Union, targetSolid.SolidShape))
                {
                    //---清理资源
                    tempMainSolid.Dispose();
                    tempMainSolid = null;

                    tempTargetSolid.Dispose();
                    tempTargetSolid = null;

                    targetSolid.Dispose();
                    targetSolid = null;
                    //---返回绘图
                    return true;
                }
                //---若布尔并不成功需要将原样保存，即当前主实体和目标实体恢复原状
                mainSolid.Dispose();
                // On failure the altered originals are disposed and replaced by the clones, so the
                // next main solid is tried against the untouched target.
                targetSolid.Dispose();

                mainSolids[i] = tempMainSolid;
                targetSolid = tempTargetSolid;
            }
            //---若布尔并不成功需要将目标实体作为新的主实体
            mainSolids.Add(targetSolid);
            targetSolid = null;
            return false;
        }
        /// <summary>
        /// 按照绘图的布尔运算标识施行布尔并运算，并且在返回false时对主实体和目标实体做了部分备份
        /// </summary>
        private static void BoolUnionPessimistically(ref IList<GrSolid3d> mainSolids, ref IList<GrSolid3d> targetSolids)
        {
            // Handles each target in order, so later targets can merge into solids that earlier
            // targets were added to.
            GrSolid3d targetSolid = null;
            //---逐个处理每一个内部图元
            for (int i = 0; i < targetSolids.Count; i++)
            {
                targetSolid = targetSolids[i];
                BoolUnionPessimistically(ref mainSolids, ref targetSolid);
            }
            // Each target has been merged and disposed, appended to mainSolids, or replaced by a
            // clone, so the old references in targetSolids are cleared and not used again.
            targetSolids.Clear();
        }
        /// <summary>
        /// 按照绘图的布尔运算标识施行布尔差运算，并且在返回false时对主实体和目标实体做了部分备份
        /// </summary>
        private static void BoolSubtractPessimistically(ref IList<GrSolid3d> mainSolids, ref GrSolid3d targetSolid)
        {
            // Subtracts targetSolid from every main solid, cloning both first. A main solid whose
            // subtraction fails goes back to its clone. Subtraction never adds solids. Example:
            // with [A, B] and T, if A−T fails then A is restored; if B−T succeeds, B is cut, and
            // at the end T is disposed.
            GrSolid3d mainSolid = null;
            GrSolid3d tempMainSolid = null;
            GrSolid3d tempTargetSolid = null;

            //---逐个处理每一个内部图元
            for (int i = 0; i < mainSolids.Count; i++)
            {
                //---将当前主实体和目标实体备份
                mainSolid = mainSolids[i];
                tempMainSolid = mainSolid.Clone() as GrSolid3d;
                tempTargetSolid = targetSolid.Clone() as GrSolid3d;

                //---求布尔差，返回真则值传递相应实体
                if (mainSolid.SolidShape.BooleanOperation(Interface.GeBooleanOperationType.Subtract, targetSolid.SolidShape))
                {
                    //---clear up
                    tempMainSolid.Dispose();
                    tempMainSolid = null;
                }
                else
                {
                    mainSolid.Dispose();
                    mainSolids[i] = tempMainSolid;
                    tempMainSolid = null;
                }

                // The target used is disposed and replaced by its clone, so each following main
                // solid is cut by a fresh copy and not by the one just used.
                targetSolid.Dispose();
                targetSolid = tempTargetSolid;
                tempTargetSolid = null;
            }
            // The final copy of the target is not stored anywhere, so it is disposed and the
            // caller's reference is set to null.
            targetSolid.Dispose();
            targetSolid = null;
        }
        /// <summary>
        /// 按照绘图的布尔运算标识施行布尔差运算，并且在返回false时对主实体和目标实体做了部分备份
        /// </summary>
        private static void BoolSubtractPessimistically(ref IList<GrSolid3d> mainSolids, ref IList<GrSolid3d> targetSolids)
        {
            GrSolid3d targetSolid = null;
            //---逐个处理每一个内部图元
            for (int i = 0; i < targetSolids.Count; i++)
            {
                targetSolid = targetSolids[i];
                BoolSubtractPessimistically(ref mainSolids, ref targetSolid);
            }
            // Each target has been disposed inside the single-target overload, so the list is
            // cleared to drop the stale references.
            targetSolids.Clear();
        }


        /// <summary>
        /// 释放绘图图元集合元素
        /// </summary>
        /// <param name="entities">图元集合</param>
        private static void DisposeAll(IList<GrSolid3d> entities)
        {
            // Disposes every element and then clears the list, so the list can be refilled without
            // keeping dead objects.
            foreach (GrSolid3d grEnt in entities)
            {
                grEnt.Dispose();
            }
            entities.Clear();
        }
        /// <summary>
        /// 释放绘图图元集合元素
        /// </summary>
        /// <param name="entities">图元集合</param>
        private static void DisposeAll(IList<GrEntity> entities)
        {
            foreach (GrEntity grEnt in entities)
            {
                grEnt.Dispose();
            }
            entities.Clear();
        }


        /// <summary>
        /// 释放从指定位置起的绘图图元集合元素
        /// </summary>
        private static void DisposeFrom(IList<GrEntity> entities, int start)
        {
            // Walks from the end back to start so that removal does not shift the indexes still to
            // visit, and items before start stay. Example: with a count of 5 and start 3, indexes
            // 4 and 3 are disposed and removed.
            for (int i = entities.Count - 1; i >= start; i--)
            {
                entities[i].Dispose();
                entities.RemoveAt(i);
            }
        }

        /// <summary>
        /// 没有组件之间的布尔运算时获取构建组件的可视分量
        /// </summary>
        private static void CreateWithoutBoolOperations(GmSet geom, IPrimitiveFilter aPrimitiveFilter, ref IList<GrSolid3d> solids, ref IList<GrEntity> entities)
        {
            // Converts each primitive and sorts it into solids or entities by type, recursing into
            // nested sets, with no boolean operations.
            GmSet theComposite = null;
            GmPrimitive thePrimitive = null;

            //---处理每一个组件表达集合
            foreach (GmEntity thePortion in geom.Portions)
            {
                theComposite = thePortion as GmSet;
                //---将容集的表达转换成其对应可视分量的绘图
                if (theComposite != null)
                {
                    CreateWithoutBoolOperations(theComposite, aPrimitiveFilter, ref solids, ref entities);
                    continue;
                }

                thePrimitive = thePortion as GmPrimitive;
                //---将基本体的表达转换成其对应可视分量的绘图
                if (thePrimitive != null)
                {
                    IGrEntity theSubPart = GrEntity.ConvertPrimitiveFrom(thePrimitive, aPrimitiveFilter);
                    if (theSubPart != null)
                    {
                        GrSolid3d theSubSolid = theSubPart as GrSolid3d;
                        if (theSubSolid != null)
                        {
                            solids.Add(theSubSolid);
                        }
                        else
                        {
                            entities.Add(theSubPart as GrEntity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 由构建组件表达集合与类型过滤器构造构件可视分量
        /// </summary>
        private static void CreateWithBoolOperations(GmSet geom, IPrimitiveFilter aPrimitiveFilter, ref IList<GrSolid3d> solids, ref IList<GrEntity> entities)
        {
            //---布尔运算方式
            IList<GrSolid3d> subSolids = new List<GrSolid3d>(); //---布尔运算源图元
            // Marks how many entities the caller already had, so a fallback only removes the
            // entities added by this call.
            int entityStart = entities.Count;
            // The main solid starts new, and each body or nested set is united into it or
            // subtracted from it in portion order.
            GrSolid3d mainSolid = new GrSolid3d(); //---布尔运算目标图元
            GeBooleanOperationType opType = Interface.GeBooleanOperationType.Union;
            GmSet theComposite = null;
            GmPrimitive thePrimitive = null;

            //---逐个处理每一个组件表达
            foreach (GmEntity thePortion in geom.Portions)
            {
                //---将容集的表达转换成其对应可视分量的绘图
                theComposite = thePortion as GmSet;
                if (theComposite != null)
                {
                    // A nested set that the filter rejects is skipped whole, together with all its
                    // children.
                    if (aPrimitiveFilter != null && !aPrimitiveFilter.IsMatchedBy(theComposite))
                    {
                        continue; //---继续处理下一个组件表达
                    }

                    //---递归获取子组件表达的绘图图元
                    CreateWithBoolOperations(theComposite, aPrimitiveFilter, ref subSolids, ref entities);
                    // The recursive call appends to subSolids, which DisposeAll clears after each
                    // use, so it only holds this nested set's results.
                    if (subSolids.Count > 0)
                    {
                        if (theComposite.IsPlus)
                            opType = Interface.GeBooleanOperationType.Union;
                        else
                            opType = Interface.GeBooleanOperationType.Subtract;
                        //---求布尔运算
                        if (!BoolOperate(opType, mainSolid, subSolids))
                        {
                            //---求布尔运算失败后乐观算法就没有用武之地，切换到另外的算法，将先前的结果清除
                            mainSolid.Dispose();
                            // On any failed operation everything this set built so far, including
                            // its entities, is disposed and the
                            // whole set is rebuilt from its first portion by the slower path;
                            // partial results are never kept.
                            DisposeAll(subSolids);
                            // This empties the whole solids list that was passed in, not only what
                            // this call added, while entities are trimmed only back to
                            // entityStart.
                            DisposeAll(solids);
                            DisposeFrom(entities, entityStart);
                            //---采用先求和再求差的方法
                            CreateWithBoolOperationsPessimistically(geom, aPrimitiveFilter, ref solids, ref entities);
                            return;
                        }
                        // The nested set's solids have been merged into mainSolid, so they are
                        // disposed and the list is cleared for the next nested set.
                        DisposeAll(subSolids);
                    }
                    continue; //---继续处理下一个组件表达
                }

                //---将基本体的表达转换成其对应可视分量的绘图
                thePrimitive = thePortion as GmPrimitive;
                if (thePrimitive != null)
                {
                    // A null result means the filter rejected the primitive or it could not be
                    // converted, so the primitive is skipped.
                    IGrEntity theSubPart = GrEntity.ConvertPrimitiveFrom(thePrimitive, aPrimitiveFilter);
                    if (theSubPart == null)
                    {
                        continue; //---处理下一个基本体划分
                    }
                    //---获取在此基本体的布尔运算标识
                    GmBody theBody = thePortion as GmBody;
                    // Only GmBody primitives take part in boolean operations; their IsPlus flag
                    // chooses union or subtraction.
                    if (theBody != null)
                    {
                        if (theBody.IsPlus)
                            opType = Interface.GeBooleanOperationType.Union;
                        else
                            opType = Interface.GeBooleanOperationType.Subtract;

                        GrSolid3d theSubSolid = theSubPart as GrSolid3d;
                        //---求布尔运算
                        if (!mainSolid.SolidShape.BooleanOperation(opType, theSubSolid.SolidShape))
                        {
                            //---求布尔运算失败后乐观算法就没有用武之地，切换到另外的算法，将先前的结果清除
                            mainSolid.Dispose();
                            // Both operands are disposed because the whole set will be rebuilt
                            // from the start by the pessimistic path.
                            theSubSolid.Dispose();

                            DisposeAll(solids);
                            DisposeFrom(entities, entityStart);
                            //---采用先求和再求差的方法
                            CreateWithBoolOperationsPessimistically(geom, aPrimitiveFilter, ref solids, ref entities);
                            return;
                        }
                        // On success the converted body has been merged into mainSolid, so only
                        // its shell is disposed.
                        theSubSolid.Dispose();
                        continue; //---继续处理下一个组件表达
                    }

                    //---直接添加到图元组中
                    entities.Add(theSubPart as GrEntity);
                }
            }

            // On the fast path each call adds exactly one solid to the caller's list: the merged
            // main solid.
            solids.Add(mainSolid);
        }

        /// <summary>
        /// 构件可视分量
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="aPrimitiveFilter"></param>
        /// <param name="solids"></param>
        /// <param name="entities"></param>
        private static void CreateWithBoolOperationsPessimistically(GmSet geom, IPrimitiveFilter aPrimitiveFilter, ref IList<GrSolid3d> solids, ref IList<GrEntity> entities)
        {
            // Builds the set into a list of solids instead of a single solid. Nested sets are
            // still built by the fast path first, and their results are combined here with
            // clone-and-restore operations.
            IList<GrSolid3d> subSolids = new List<GrSolid3d>();
            GrSolid3d theSubSolid = null;
            // An empty main solid is appended to give the first union or subtraction a target in
            // the list.
            solids.Add(new GrSolid3d());

            GmSet theComposite = null;
            GmPrimitive thePrimitive = null;

            //---逐个处理每一个组件表达
            foreach (GmEntity thePortion in geom.Portions)
            {
                //---将容集的表达转换成其对应可视分量的绘图
                theComposite = thePortion as GmSet;
                if (theComposite != null)
                {
                    // Unlike the fast path, no filter check is made on the nested set here before
                    // it is built.
                    CreateWithBoolOperations(theComposite, aPrimitiveFilter, ref subSolids, ref entities);
                    if (subSolids.Count > 0)
                    {
                        // The list overloads consume subSolids and clear it, so it is empty again
                        // for the next nested set.
                        if (theComposite.IsPlus)
                            BoolUnionPessimistically(ref solids, ref subSolids);
                        else //---布尔差
                            BoolSubtractPessimistically(ref solids, ref subSolids);
                    }
                    continue; //---继续处理下一个组件表达
                }

                //---将基本体的表达转换成其对应可视分量的绘图
                thePrimitive = thePortion as GmPrimitive;
                if (thePrimitive != null)
                {
                    IGrEntity theSubPart = GrEntity.ConvertPrimitiveFrom(thePrimitive, aPrimitiveFilter);
                    if (theSubPart == null)
                    {
                        continue; //---处理下一个基本体划分
                    }
                    //---获取在此基本体的布尔运算标识
                    GmBody theBody = thePortion as GmBody;
                    if (theBody != null)
                    {
                        // A positive body is united into one of the solids or added as a new one;
                        // a negative body is cut from every solid that accepts the subtraction.
                        theSubSolid = theSubPart as GrSolid3d;
                        if (theBody.IsPlus)
                        {
                            BoolUnionPessimistically(ref solids, ref theSubSolid);
                        }
                        else //---布尔差
                            BoolSubtractPessimistically(ref solids, ref theSubSolid);
                        continue; //---继续处理下一个组件表达
                    }

                    //---直接添加到图元组中
                    entities.Add(theSubPart as GrEntity);
                }
            }

        }

        #endregion

    }
}
