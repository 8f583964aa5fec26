/*
 * Stretches the selected sections by a vector the user gives as two points. DoIt gets a base point
 * and a second point from SelectPointManager and passes the sections to StrecthAction.Stretch. The
 * stretch vector is the second point minus the base point, so base (0,0,0) and second (100,0,0)
 * stretch by (100,0,0). Any other result from either prompt leaves the sections unchanged.
 */
using System.Collections.Generic;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.DesignTransaction.OrientationTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructureTransaction
{
    class SteelStretchAction : StructBaseAction
    {
        void DoIt(List<StructSection> sctns)
        {
            SelectPointManager pointManager = new SelectPointManager();
            PromptPointResult basePointResult = pointManager.GetBasePoint();
            if (basePointResult.Status != PromptStatus.OK)
            {
                return;
            }
            GePoint3d base_point = basePointResult.Value;
            PromptPointResult stretchPointResult = pointManager.GetNextPoint("\n指定第二个点", base_point);
            // A keyword result, or the point of a directional move (OKReuse), is accepted as well
            // and its Value is used as the second point.
            if (stretchPointResult.Status == PromptStatus.OK || stretchPointResult.Status == PromptStatus.Keyword || stretchPointResult.Status == CustomPromptStatus.OKReuse)
            {
                // Copied into a List<NodeObject> because that is the type Stretch takes.
                List<NodeObject> list = new List<NodeObject>();
                foreach (StructSection sctn in sctns)
                {
                    list.Add(sctn);
                }
                StrecthAction.Stretch(list, stretchPointResult.Value - base_point);
            }
        }

        public void Start()
        {
            List<StructSection> sctns = new List<StructSection>();
            if (SelectEntities(sctns))
            {
                DoIt(sctns);
            }
        }
    }
}
