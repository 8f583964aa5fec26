/*
 * Answers parameter queries for a Tube context from two sources. P and C parameters and the DESP
 * fallback come from the tube's own catalogue component (Tube.GetScom). Design parameters, branch
 * sizes and IParam go through the design component that owns the tube (ComponentOwner).
 * GetDesParam and GetParam mirror the catalogue-component strategy but are declared here, since
 * this class derives from the design-node base. RPRO lookups accept either a tube or a
 * catalogue-backed component as refObj.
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
using Pelretec.Design.Pipe;

namespace Pelretec.Design
{
    public class ContextHandleStrategyForTube : ContextHandleStrategyForDesi
    {
        /// <summary>
        /// Null when the tube's owner is not a DesignComponent; the size and parameter members test
        /// its type before use.
        /// </summary>
        public DesignComponent DesignComponent
        {
            get { return (ContextObject as Tube).ComponentOwner as DesignComponent; }
        }
        protected Tube Tube
        {
            get { return ContextObject as Tube; }
        }

        protected CatalogueComponent Component
        {
            get { return Tube.GetScom(); }
        }

        /// <summary>
        /// Returns 0 unless the owning component is a BranchEndComponent; index 1 gives the owning
        /// branch's HSizeX, 2 its HSizeY, and anything else throws.
        /// </summary>
        public override Variant HXYsize(List<Variant> pVars)
        {
            if (!(DesignComponent is BranchEndComponent))
            {
                return (double)0;
            }

            Branch branch = DesignComponent.Owner as Branch;
            int index = GetParam_n(pVars, 1);

            if (index == 1)
                return branch.HSizeX;
            else if (index == 2)
                return branch.HSizeY;

            throw new Exception("无法识别参数:HXYsize[ " + index + "],可能是索引超出界限");
        }

        /// <summary>
        /// Same scheme as HXYsize, reading TSizeX and TSizeY.
        /// </summary>
        public override Variant TXYsize(List<Variant> pVars)
        {
            if (!(DesignComponent is BranchEndComponent))
            {
                return (double)0;
            }

            Branch branch = DesignComponent.Owner as Branch;
            int index = GetParam_n(pVars, 1);
            if (index == 1)
                return branch.TSizeX;
            else if (index == 2)
                return branch.TSizeY;

            throw new Exception("无法识别参数:TXYsize[ " + index + "],可能是索引超出界限");

        }
        /// <summary>
        /// Unlike the component strategy, the DESP fallback is searched in the tube's catalogue,
        /// not designComponent's, and the logged error names the node id. Values at or above 531441
        /// still read as 0, e.g. Desparam [80, 531441] gives 80 for n=1 and 0 for n=2.
        /// </summary>
        protected Variant GetDesParam(List<Variant> pVars, DesignComponentWithCata designComponent)
        {
            int n = GetParam_n(pVars, 1);
            if (designComponent.Desparam == null || designComponent.Desparam.Count < n || n < 0)
            {
                ErrorManager.Error(string.Format("设计库节点{0}没有设置第{1}个设计参数", designComponent.Id, n));
                Data d = Component.DataSet.Find("DESP", n);
                if (d == null)
                {
                    throw new Exception("元件库中的Dataset数据集中没有第" + n + "个设计参数");
                }

                return ExpParser.ParseExp(d.Dproperty, this);
            }

            double val = (double)designComponent.Desparam[n - 1];
            if (val >= 531441)//3的12次
                return (double)0;

            return val;
        }

        /// <summary>
        /// Reads the tube's catalogue component: with four P parameters, n=1..4 maps to Param[0..3]
        /// and n=5 throws.
        /// </summary>
        protected Variant GetParam(List<Variant> pVars, DesignComponentWithCata designComponent)
        {
            int n = GetParam_n(pVars, 1);
            CatalogueComponent cata = Component;
            if (n > 0 && n <= cata.Param.Count)
            {
                return (double)cata.Param[n - 1];
            }

            throw new Exception("元件库中的元件" + cata.Id + "没有设置设置第" + n + "个P参数");
        }

        /// <summary>
        /// Returns 0 when the owning component carries no catalogue, so such tubes have no design
        /// parameters.
        /// </summary>
        public override Variant DesParam(List<Variant> pVars)
        {
            if (DesignComponent is DesignComponentWithCata)
            {
                return GetDesParam(pVars, DesignComponent as DesignComponentWithCata);
            }

            return (double)0;
        }

        public override Variant Param(List<Variant> pVars)
        {
            int n = GetParam_n(pVars, 1);
            CatalogueComponent cata = Component;
            if (n > 0 && n <= cata.Param.Count)
            {
                return (double)cata.Param[n - 1];
            }

            throw new Exception("元件库中的元件" + cata.Id + "没有设置设置第" + n + "个P参数");
        }

        /// <summary>
        /// An n above the count gives 0 rather than throwing as Param does.
        /// </summary>
        public override Variant CParam(List<Variant> pVars)
        {
            int n = GetParam_n(pVars, 1);
            if (n > Component.Param.Count)
            {
                return (double)0;
            }

            return (double)Component.Param[n - 1];
        }

        /// <summary>
        /// For RPRO, a refObj of any other type leaves d null and so throws the missing-data error;
        /// the Pproperty expression is evaluated with this strategy as context.
        /// </summary>
        public override Variant RunRproId(string strRpro, string strId, object refObj)
        {
            if (strRpro == "RPRO")
            {
                Data d = null;
                if (refObj is Tube)
                {
                    d = (refObj as Tube).GetScom().DataSet[strId];
                }
                else if (refObj is DesignComponentWithCata)
                {
                    d = (refObj as DesignComponentWithCata).GetScom().DataSet[strId];
                }

                if (d == null)
                {
                    throw new Exception("元件库中的Dataset数据集中没有与" + strId + "相对应的Data集");
                }

                return ExpParser.ParseExp(d.Pproperty, this);
            }
            return base.RunRproId(strRpro, strId, refObj);
        }

        /// <summary>
        /// Tests the owning design component for ITubeComponent, not the Tube itself; the zero
        /// returns follow the same conditions as in the component strategy.
        /// </summary>
        public override Variant IParam(List<Variant> pVars)
        {
            if (DesignComponent is ITubeComponent)
            {
                ITubeComponent tube = DesignComponent as ITubeComponent;
                int index = GetParam_n(pVars, 1);
                Spco spco = tube.ISpref;
                if (spco == null)
                {
                    return (double)0;
                }
                CatalogueComponent cata = spco.CatalogueComponent;
                if (cata == null)
                {
                    return 0;
                }

                if (cata != null && cata.Param.Count > 0 && cata.Param[0] is double)
                {
                    // index is 1-based here, with the same shift applied by Param.
                    return (double)cata.Param[index - 1];
                }
                return 0.0;
            }
            return (double)0;
        }

    }
}
