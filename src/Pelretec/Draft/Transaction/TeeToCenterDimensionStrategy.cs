/*
 * Dimension rule that dimensions TEE, TESO and CROS components to their index 0 point, with
 * matching design and isometric overloads. The component before this one in the owning branch is
 * looked up first. If its tube is not valid, the pair at index 1 is added before the pair at index
 * 0, which is added on every matched path. When the component's own tube is valid, HideNextPoint
 * ends the step. Other types report false.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Isometric;
using Pelretec.FrameWork;
using Pelretec.Design;
namespace Pelretec.Draft.Transaction
{
    internal class TeeToCenterDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于TEE元件，下标0，元件原点；下标1，元件起点位置；下标2，元件中心点
		 * 对于Olet元件，下标0，元件原点；下标1，元件中心点
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "TESO":
                case "TEE":
                case "CROS":
                    {
                        PipeComponent tee = comp as PipeComponent;
                        Branch branch = tee.Owner as Branch;

                        ITubeComponent prevTube = branch.Prev(tee);

                        // Worked case: with an invalid tube before the tee and a valid tube on the
                        // tee, index 1 is added, then index 0, and then the next point is hidden.
                        // With both tubes valid, only index 0 is added, followed by the hide.
                        if (!prevTube.Tube.IsValide())
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        }

                        // Index 0 is added on every matched path, after index 1 when that is
                        // added, so the points keep their order along the run.
                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);

                        //如果第一个分支管子有效则隐藏后续点
                        if (tee.Tube.IsValide())
                        {
                            container.HideNextPoint();
                        }

                        return true;
                    }
            }
            return false;
        }

        public virtual bool Perform(Pelretec.Draft.Isometric.IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "TEE":
                case "TESO":
                case "CROS":
                    {
                        IsoPipeComponentWithTube teeOrOlet = comp as IsoPipeComponentWithTube;
                        IsoBranch branch = comp.Owner as IsoBranch;

                        IsoPipeComponentWithTube prevTube = branch.Prev(teeOrOlet);

                        if (!prevTube.Tube.IsValide())
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        }

                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);

                        //如果第一个分支管子有效则隐藏后续点
                        if (teeOrOlet.Tube.IsValide())
                        {
                            container.HideNextPoint();
                        }

                        return true;
                    }
            }
            return false;
        }
        #endregion
    }
}
