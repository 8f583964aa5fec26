/*
 * A child frame of type "SBFR". FrameWork.ReadGridLineInfo reads its Description as an axis label
 * and its StructSection children as gridlines. Its global type is XGRIDLINE or YGRIDLINE by
 * Purpose, otherwise FrameWork's rule.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;

using Pelretec.Graphics.GeometricProcessor;
namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// 子框架
    /// </summary>
    public class SubFrameWork : FrameWork, IHasNotCoordinateForPdms
    {

        #region Contrustor

        public SubFrameWork()
        {
        }

        #endregion
        public override String Type
        {
            get
            {
                return "SBFR";
            }
        }
        public override String GetGlobalType()
        {
            if (Purpose != null)
            {
                if (Purpose == PdmsTypeManager.XGRID)
                {
                    return "XGRIDLINE";
                }
                if (Purpose == PdmsTypeManager.YGRID)
                {
                    return "YGRIDLINE";
                }
            }
            return base.GetGlobalType();
        }
    }
}
