/*
 * Gives Equipment contexts a DesParam that reads the equipment's Desparam list directly; unlike
 * the catalogue-component strategy there is no dataset fallback, so a missing parameter throws.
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
using Pelretec.Design.Equip;

namespace Pelretec.Design
{
    public class ContextHandleStrategyForEquip:ContextHandleStrategyForDesi
    {
        public Equipment Equipment
        {
            get { return ContextObject as Equipment; }
            set { ContextObject = value; }
        }

        /// <summary>
        /// nIndex is 1-based: with a three-entry list, nIndex 2 reads list[1]; a null list or a
        /// negative index throws.
        /// </summary>
        private double GetDesignParam(int nIndex,StdArrayList list)
        {
            if (list == null || list.Count < nIndex - 1 || nIndex < 0)
            {
                throw new Exception("设计库中的节点没有设置第" + nIndex + "个设计参数");
            }

            return (double)list[nIndex - 1];
        }

        public override Variant DesParam(List<Variant> pVars)
        {
            int nIndex = GetParam_n(pVars, 1);
            StdArrayList desparam = Equipment.Desparam;
            return GetDesignParam(nIndex, desparam);
        }
    }
}
