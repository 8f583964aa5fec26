/*
 * Gives template contexts a DesParam that reads design parameters from the template's owner, which
 * is accepted only when it is Equipment or a StructFitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalriNo;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Template;
using Pelretec.Design.Equip;
using Pelretec.Design.StructDomain;
using Pelretec.Design.Pipe;

namespace Pelretec.Design
{
    public class ContextHandleStrategyForTemple : ContextHandleStrategyForDesi
    {
        public DesTemplate Temple
        {
            get { return ContextObject as DesTemplate; }
            set { ContextObject = value; }
        }
        /// <summary>
        /// Same rule as the equipment strategy: nIndex is 1-based, a null list or negative index
        /// throws, and there is no dataset fallback.
        /// </summary>
        private double GetDesignParam(int nIndex, StdArrayList list)
        {
            if (list == null || list.Count < nIndex - 1 || nIndex < 0)
            {
                throw new Exception("设计库中的节点没有设置第" + nIndex + "个设计参数");
            }

            return (double)list[nIndex - 1];
        }

        /// <summary>
        /// Any owner other than Equipment or StructFitting throws with the owner's id.
        /// </summary>
        public override Variant DesParam(List<Variant> pVars)
        {
            int nIndex = GetParam_n(pVars, 1);
            NodeObject ownerObject = Temple.Owner;
            if (ownerObject is Equipment)
            {
                StdArrayList desparam = (ownerObject as Equipment).Desparam;
                return GetDesignParam(nIndex,desparam);
            }
            else if (ownerObject is StructFitting)
            {
                StdArrayList desparam = (ownerObject as StructFitting).Desparam;
                return GetDesignParam(nIndex,desparam);
            }

            throw new Exception(ownerObject.Id + "没有设计参数");
        }
    }
}
