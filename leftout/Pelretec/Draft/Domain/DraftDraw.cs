/*
 * Draws a drafting node by having its children show themselves in list order; the draft types
 * below derive from it and override these steps.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class DraftDraw : DesignDelegator.DesignDelegator, IGraphics
    {
        #region InfrastructureInterface
        public virtual void Show(IGraphicSpace gr)
        {
            // Stops at the first child lacking IGraphics, so children after it are never shown.
            foreach (NodeObject obj1 in SubObjects)
            {
                if (obj1 is IGraphics)
                {
                    (obj1 as IGraphics).Show(gr);
                }
                else
                {
                    break;
                }
            }
        }


        public virtual void Update(IGraphicSpace gr)
        {
            Show(gr);
        }

        public virtual void Hide(IGraphicSpace gr)
        {
        }
        #endregion
    }
}
