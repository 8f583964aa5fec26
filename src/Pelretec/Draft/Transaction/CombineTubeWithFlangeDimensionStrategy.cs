/*
 * Dimension rule for FLAN components that joins a flange's dimension to an adjoining valid tube,
 * in a design overload and an isometric overload with matching logic. If the flange's own tube is
 * valid, the point pair at index 1 is passed to AddContinue and HideNextPoint follows. Otherwise,
 * if the tube of the component before it in the branch is valid, the pair at index 2 is added and
 * HideNextPoint follows. When neither tube is valid the case breaks out and reports false, as any
 * non-FLAN type does, and nothing is added.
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
	internal class CombineTubeWithFlangeDimensionStrategy : IIsoDimensionStrategy
	{
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于FLAN元件，下标0，元件原点；下标1，元件起点位置；下标2，元件End Point位置
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "FLAN":
                    {
                        PipeComponent pipeComp = comp as PipeComponent;

                        //如果管子有效则后续点不标注
                        if (pipeComp.Tube.IsValide())
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                            container.HideNextPoint();
                            return true;
                        }

                        // The owner is checked only on this second path. A non-Branch owner is
                        // reported with the component id and gives false.
                        Branch branch = pipeComp.Owner as Branch;
                        if (branch == null)
                        {
                            ErrorManager.Error(pipeComp.Id.ToString() + "的父结点不是Branch");
                            return false;
                        }

                        ITubeComponent prevTube = branch.Prev(pipeComp);

                        if (prevTube.Tube.IsValide())
                        {
                            container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
                            container.HideNextPoint();
                            return true;
                        }
                        // Break leads to the final return false, so a flange with no valid
                        // neighbouring tube reports unhandled and the container is unchanged.
                        break;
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
                case "FLAN":
                    {
                        IsoPipeComponentWithTube flan = comp as IsoPipeComponentWithTube;

                        //如果管子有效则后续点不标注
                        if (flan.Tube.IsValide())
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                            container.HideNextPoint();
                            return true;
                        }

                        IsoBranch branch = flan.Owner as IsoBranch;

                        IsoPipeComponentWithTube prevTube = branch.Prev(flan);

                        if (prevTube.Tube.IsValide())
                        {
                            container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
                            container.HideNextPoint();
                            return true;
                        }
                        break;
                    }
            }
            return false;
        }
        #endregion
	}
}
