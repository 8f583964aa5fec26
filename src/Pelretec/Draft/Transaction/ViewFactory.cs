/*
 * Base for factories that build a View from a DraftSpec and model properties. Subclasses implement
 * CreateView, and TrimScale snaps a computed scale down to a standard drawing scale.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Layout;
using Pelretec.Draft.Transaction.Plan; 

namespace Pelretec.Draft.Transaction
{
    public abstract class ViewFactory
    {
        protected DraftSpec m_Spec;

        /// <summary>
        /// This array must stay in descending order, because TrimScale returns the first entry not
        /// above its input.
        /// </summary>
        private static double[] m_ScaleArray = new double[] { 5, 3, 2, 1, 0.5, (double)1 / 3, 0.25, 0.2, (double)1 / 6, 0.125, 0.1,
                                       (double)1 / 12, (double)1 / 15 ,0.05, 0.04, (double)1 / 30, 0.025, 0.02, (double)1 / 60, 0.0125, 0.01};

        public abstract View CreateView(DraftSpec spec,PropertyForViewOfModel model);

        /// <summary>
        /// 从5 : 1 到 1 : 100 的标准比例中,
        /// 返回不大于dCanScale的最大比例;都大于dCanScale时返回dCanScale
        /// </summary>
        /// <param name="dCanScale"></param>
        /// <returns></returns>
        protected double TrimScale(double dCanScale)
        {
            // Example: 0.3 gives 0.25, and 7 gives 5; 0.004 is below 0.01, so it is returned
            // unchanged.
            foreach (double scale in m_ScaleArray)
            {
                if (dCanScale >= scale)
                {
                    return scale;
                }
 
            }
            return dCanScale;
        }
    }
}
