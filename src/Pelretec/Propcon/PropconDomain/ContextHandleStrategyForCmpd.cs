/*
 * A context strategy whose SDTH function reads a 1-based entry from the SdthicknessArray of the
 * PropconComponentData context object.
 */
namespace Pelretec.Propcon.PropconDomain
{
    using Pelretec.FrameWork;
    using Pelretec.FrameWork.BaseType;
    using System.Collections.Generic;
    using RalriNo;
    using Pelretec.Catalogue.CatalogueDomain;

    class ContextHandleStrategyForCmpd:BaseContextHandleStrategy
    {
        public PropconComponentData PropconComponent
        {
            get
            {
                return ContextObject as PropconComponentData;
            }
        }
        

        /// <summary>
        /// Returns 0.0 when n is below 1 or beyond the array. For example, n = 2 with three entries
        /// returns the second entry, at index 1.
        /// </summary>
        public override Variant SDTH(List<Variant> pVars)
        {
            int n = GetParam_n(pVars, 1) ;
            if (n < 1)
            {
                return 0.0;
            }

            StdArrayList arrayList = this.PropconComponent.SdthicknessArray;

            if (arrayList == null || arrayList.Count < n)
            {
                return 0.0;
            }

            return (double) arrayList[n-1];
        }

    }
}
