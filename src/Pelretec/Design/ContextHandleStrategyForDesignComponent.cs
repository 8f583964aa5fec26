/*
 * Specialises the design-node strategy for catalogue-backed design components. Parameter queries
 * read either the component's own design parameters (Desparam) or the P parameters of its
 * catalogue component from GetScom, using a 1-based index from pVars slot 1. GetDesParam and
 * GetParam take the component as an argument, so the struct strategy can point them at owner or
 * attached components. RPRO dataset lookups go to the catalogue DataSet, and other range keywords
 * fall through to the base class.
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
    public class ContextHandleStrategyForDesignComponent : ContextHandleStrategyForDesi
    {
        /// <summary>
        /// Null when ContextObject is not a DesignComponentWithCata; the members below dereference
        /// it without checking.
        /// </summary>
        public DesignComponentWithCata DesignComponent
        {
            get { return ContextObject as DesignComponentWithCata; }
        }

        protected CatalogueComponent Component
        {
            get { return DesignComponent.GetScom(); }
        }

        /// <summary>
        /// When the design parameter list is missing or shorter than n, this falls back to
        /// catalogue DESP data entry n, parsed with this strategy as context. The error is logged
        /// first but does not stop evaluation. Stored values of 531441 or more read as 0, e.g.
        /// Desparam [12.5, 600000] gives 12.5 for n=1 and 0 for n=2.
        /// </summary>
        protected Variant GetDesParam(List<Variant> pVars, DesignComponentWithCata designComponent)
        {
            int n = GetParam_n(pVars, 1);
            if (designComponent.Desparam == null || designComponent.Desparam.Count < n || n < 0)
            {
                ErrorManager.Error("设计库中的元件没有设置第" + n + "个设计参数");
                Data d = designComponent.GetScom().DataSet.Find("DESP", n);
                if (d == null)
                {
                    throw new Exception("元件库中的Dataset数据集中没有第" + n + "个设计参数");
                }

                return ExpParser.ParseExp(d.Dproperty, this);
            }

            double val = (double)designComponent.Desparam[n - 1];
            if (val >= 531441)
                return (double)0;
            return val;
        }

        /// <summary>
        /// Accepts n from 1 to Param.Count and throws outside it, e.g. with three P parameters n=3
        /// reads Param[2] and n=4 throws.
        /// </summary>
        protected Variant GetParam(List<Variant> pVars, DesignComponentWithCata designComponent)
        {
            int n = GetParam_n(pVars, 1);
            CatalogueComponent cata = designComponent.GetScom();
            if (n > 0 && n <= cata.Param.Count)
            {
                return (double)cata.Param[n - 1];
            }

            throw new Exception("元件库中的元件" + cata.Id + "没有设置设置第" + n + "个P参数");
        }

        public override Variant DesParam(List<Variant> pVars)
        {
            return GetDesParam(pVars, DesignComponent);
        }

        public override Variant Param(List<Variant> pVars)
        {
            return GetParam(pVars, DesignComponent);
        }

        /// <summary>
        /// Same lookup as Param on the context component, but an n above the count returns 0
        /// instead of throwing.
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
        /// For RPRO, strId is resolved in refObj's catalogue DataSet and its Pproperty is evaluated
        /// with this strategy as context; a refObj that is not catalogue-backed throws.
        /// </summary>
        public override Variant RunRproId(string strRpro, string strId, object refObj)
        {
            if (strRpro == "RPRO")
            {
                if (refObj is DesignComponentWithCata)
                {
                    Data d = (refObj as DesignComponentWithCata).GetScom().DataSet[strId];

                    if (d == null)
                    {
                        throw new Exception("元件库中的Dataset数据集中没有与" + strId + "相对应的Data集");
                    }

                    return ExpParser.ParseExp(d.Pproperty, this);
                }

                throw new Exception(refObj.ToString() + "没有数据集");
            }

            return base.RunRproId(strRpro, strId, refObj);
        }

        /// <summary>
        /// Reads the catalogue component behind the tube's ISpref. Returns 0 when the context is
        /// not a tube, has no spec or catalogue component, or the list is empty. It also returns 0
        /// when the first entry is not a double; only that first entry's type is checked.
        /// </summary>
        public override Variant IParam(List<Variant> pVars)
        {
            if (ContextObject is ITubeComponent)
            {
                ITubeComponent tube = ContextObject as ITubeComponent;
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
                    // index is 1-based, as in Param and CParam.
                    return (double)cata.Param[index - 1];
                }
                return 0.0;
            }
            return (double)0;
        }
    }
}
