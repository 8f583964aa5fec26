/*
 * Answers expression queries for a design node held in ContextObject: dataset lookups by range
 * keyword, and the positions, axes and key points of its point set. RunRproId uses
 * GetCurObjHasDataset to pick the node that holds the dataset, takes the first DesDdse beneath it,
 * and evaluates the matching data's DDProperty in that node's context. The point queries read
 * points through IPPointComponent.GetPoint. PointPos and PPointBy then apply the inverse of an
 * owner transform from GetOwnerTransformedInversed, while KeyPointBy returns the point as stored.
 */
using System;
using System.Collections.Generic;

using RalriNo;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design
{
    public class ContextHandleStrategyForDesi : BaseContextHandleStrategy
    {

        /// <summary>
        /// Throws if the chosen node has no DesDdse child, or if that DesDdse has no entry for
        /// strId; refObj is cast to NodeObject and used as the start of the range lookup.
        /// </summary>
        public override Variant RunRproId(string strRpro, string strId, object refObj)
        {
            NodeObject designComponent = GetCurObjHasDataset(strRpro, refObj as NodeObject);

            Template.DesDdse ddse = null;
            // Only the first DesDdse sub-object is used; any later ones are ignored.
            foreach (NodeObject subObj in designComponent.SubObjects)
            {
                if (subObj is Template.DesDdse)
                {
                    ddse = subObj as Template.DesDdse;
                    break;
                }
            }

            if (ddse == null)
            {
                throw new Exception(designComponent.Id + "下没有找到DDSE类型的节点");
            }

            Template.DesData data = ddse[strId];
            if (data == null)
            {
                throw new Exception("id=" + ddse.Id + "的DDSE类型数据集中没有与" + strId + "相对应的Data集");
            }

            // The expression is parsed with the dataset holder's GetContext(), not with this
            // strategy as in the RPRO overrides of the subclasses.
            return  ExpParser.ParseExp(data.DDProperty, designComponent.GetContext());
        }

        /// <summary>
        /// Maps the range keyword to the node whose sub-objects hold the DesDdse. CDPR and CFDP
        /// give the owner, and LDPR gives the node itself. LFDP gives the owner for a DesTemplate
        /// and the owner's owner otherwise. TDPR gives the node for a DesTemplate, else its first
        /// DesTemplate child, or null if there is none. Any other keyword throws.
        /// </summary>
        protected virtual NodeObject GetCurObjHasDataset(string strRpro, NodeObject obj)
        {
            NodeObject curObj = null;
            switch (strRpro)
            {
                case "CDPR":
                case "CFDP":
                    curObj = obj.Owner;
                    break;
                case "LDPR":
                    curObj = obj;
                    break;
                case "LFDP":
                    if(obj is Template.DesTemplate)
                        curObj = obj.Owner;
                    else
                        curObj = obj.Owner.Owner;
                    break;
                case "TDPR":
                    if(obj is Template.DesTemplate)
                        curObj = obj;
                    else
                    {
                        foreach (NodeObject subObj in obj.SubObjects)
                        {
                            if (subObj is Template.DesTemplate)
                            {
                                curObj = subObj;
                                break;
                            }
                        }
                    }
                    break;
                default:
                    throw new Exception("无法解析范围类型的" + strRpro + "字段");
            }
            
            return curObj;
        }
        #region IContextHandleStrategy 成员
        /// <summary>
        /// pVars slot 1 is the point index and slot 3 is the node holding the point set. The
        /// location is multiplied by the inverse of the transform of ContextObject's owner, even
        /// when slot 3 names another node. A node without a point set yields the origin rather than
        /// an error.
        /// </summary>
        public override Variant PointPos(List<Variant> pVars)
        {
            int indexPointSet = GetParam_n(pVars, 1);
            object refObj = GetParam(pVars, 3).Value;
            if (refObj == null) //如果与几何有关的对象不指定空间位置对象时，默认位置对象就是设置本身之间接返回空间位置
            {
                refObj = ContextObject;
            }
            
            if (refObj is IPPointComponent)
            {
                GePoint3d pos = (refObj as IPPointComponent).GetPoint(indexPointSet).Axis.Location;
                GeTransformation3d trans = GetOwnerTransformedInversed(ContextObject);
                return trans * pos;
            }

            return GePoint3d.Origin;
        }

        public override GeAxis3d PPointBy(int nIndex)
        {
            return PPointBy(ContextObject, nIndex);
        }

        /// <summary>
        /// Returns the whole axis of point nIndex, location and direction, transformed by the
        /// inverse of refObj's owner transform; throws when refObj has no point set.
        /// </summary>
        public override GeAxis3d PPointBy(object refObj, int nIndex)
        {
            if (refObj is IPPointComponent)
            {
                GeAxis3d axis = (refObj as IPPointComponent).GetPoint(nIndex).Axis;
                GeTransformation3d trans = GetOwnerTransformedInversed(refObj);
                return axis.Transformed(trans);
            }

            throw new Exception((refObj as NodeObject).Id + "对象不是包含有点集的对象");
        }

        /// <summary>
        /// Returns identity when comp is not a DesignNodeObject or its owner is not one, so such
        /// points come back unchanged.
        /// </summary>
        private GeTransformation3d GetOwnerTransformedInversed(object comp)
        {
            if (comp is DesignNodeObject)
            {
                DesignNodeObject owner = (comp as DesignNodeObject).Owner as DesignNodeObject;
                if (owner != null)
                    return owner.GetTransform(null).Inverted();
            }
            return GeTransformation3d.Identity;
        }
        /// <summary>
        /// Rewrites the coordinate system of point nIndex on ContextObject. It keeps the location
        /// and sets the direction to dir mapped by the owner's forward transform, not the inverse
        /// used by the readers above. The type check throws before SetCoorSystem, so a
        /// non-DesignNodeObject is left unchanged. Returns the context node's coordinate system
        /// after the change.
        /// </summary>
        public override GeCoordinateSystem3d TransPPointTo(int nIndex, GeDirection3d dir)
        {
            if (ContextObject is IPPointComponent)
            {
                IPPointComponent thisComp = ContextObject as IPPointComponent;
                GeAxis3d axis = thisComp.GetPoint(nIndex).Axis;

                if(ContextObject is DesignNodeObject)
                {
                    DesignNodeObject ownerObject = ContextObject.Owner as DesignNodeObject;
                    if(ownerObject != null)
                    {
                        GeTransformation3d trans = ownerObject.GetTransform(null);    
                        dir = trans * dir;
                    }
                }
                else
                {
                    throw new Exception("ID = " + ContextObject.Id + "对象不是DesignNodeObject的对象");
                }

                thisComp.SetCoorSystem(nIndex, axis.Location, dir);

                return (thisComp as DesignNodeObject).GetCoordinateSystem();
            }

            throw new Exception("ID = " + ContextObject.Id + "对象不是包含有点集的对象");
            
        }

        /// <summary>
        /// Copies location, bore, connection type and direction of point nIndex as stored, with no
        /// owner transform, unlike PPointBy.
        /// </summary>
        public override GeKeyPoint KeyPointBy(int nIndex, object refObj)
        {
            if (refObj is IPPointComponent)
            {
                IPPointComponent comp = refObj as IPPointComponent;
                GmPPoint point = comp.GetPoint(nIndex);
                GeKeyPoint gp = new GeKeyPoint();
                GeAxis3d axis = point.Axis;
                gp.Pos = axis.Location;
                gp.Bore = point.Bore;
                gp.Connect = point.ConnectionType;
                gp.Direction = axis.Direction;
                return gp;
            }

            throw new Exception(refObj.ToString() + "对象不是包含有点集的对象");
        }

        public override GeKeyPoint KeyPointBy(int nIndex)
        {
            return KeyPointBy(nIndex, ContextObject);
        }

        /// <summary>
        /// strId is not used; the key point is found by index alone in refObj's point set.
        /// </summary>
        public override Variant KeyPointByPn(string strId, int nIndex, object refObj)
        {
            return KeyPointBy(nIndex, refObj);
        }

        public override Variant KeyPointByPn(string strId, int nIndex)
        {
            return KeyPointBy(nIndex);
        }
        #endregion

    }   
}
