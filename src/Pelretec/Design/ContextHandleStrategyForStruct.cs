/*
 * Lets structural components read design and P parameters from their owner and attached design
 * components. It reuses the inherited GetDesParam and GetParam with a different target component,
 * and casts DesignComponent to StructComponent to find those components.
 */
using System.Collections.Generic;
using RalriNo;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;

namespace Pelretec.Design
{
    public class ContextHandleStrategyForStruct : ContextHandleStrategyForDesignComponent
    {
        protected DesignComponentWithCata GetOwnerDesignObject()
        {
            return (DesignComponent as StructComponent).GetOwnerDesignComponent();
        }

        protected DesignComponentWithCata GetAttachDesignObject()
        {
            return (DesignComponent as StructComponent).GetAttachDesignComponent();
        }

        /// <summary>
        /// The DESP fallback in GetDesParam then searches the owner's catalogue, not this
        /// component's.
        /// </summary>
        public override Variant DesOwnParam(List<Variant> pVars)
        {
            return GetDesParam(pVars, GetOwnerDesignObject());
        }

        public override Variant DesAttParam(List<Variant> pVars)
        {
            return GetDesParam(pVars, GetAttachDesignObject());
        }

        public override Variant StrOwnParam(List<Variant> pVars)
        {
            return GetParam(pVars, GetOwnerDesignObject());
        }

        public override Variant StrAttParam(List<Variant> pVars)
        {
            return GetParam(pVars, GetAttachDesignObject());
        }
    }
}
