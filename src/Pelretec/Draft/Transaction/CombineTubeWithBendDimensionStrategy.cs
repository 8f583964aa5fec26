/*
 * Dimension rule for BEND and ELBO components, with one Perform overload for design components and
 * a matching overload for isometric components that runs the same steps. Each overload looks up
 * the component before this one in its owning branch. If that predecessor's tube is not valid, the
 * point pair at index 1 is passed to AddContinue first; the pair at index 0 is then added on every
 * matched path. When the bend's own tube is valid, HideNextPoint ends the step. Any other type
 * reports false and leaves the container untouched.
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
    internal class CombineTubeWithBendDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于BEND元件，下标0，元件原点；下标1，元件End Point位置
		 *	
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            // Upper-casing makes the type match case-insensitive, so "elbo" and "ELBO" both take
            // this path.
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "BEND":
                case "ELBO":
                    {
                        PipeComponent pipeComp = comp as PipeComponent;
                        // Prev needs a Branch owner. Any other owner, including a null one, is
                        // reported through ErrorManager with the component id, and the rule
                        // reports false without touching the container.
                        Branch branch = pipeComp.Owner as Branch;
                        if (branch == null)
                        {
                            ErrorManager.Error(pipeComp.Id.ToString() + "的父结点不是Branch");
                            return false;
                        }

                        ITubeComponent prevTube = branch.Prev(pipeComp);

                        // Index 1 is added only when no valid tube comes before the bend, and it
                        // is added ahead of index 0, so the points keep their order along the run.
                        if (!prevTube.Tube.IsValide())
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        }

                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);

                        //如果后面有管子则隐藏后续点
                        if (pipeComp.Tube.IsValide())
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
                case "BEND":
                case "ELBO":
                    {
                        IsoPipeComponentWithTube bend = comp as IsoPipeComponentWithTube;
                        IsoBranch branch = comp.Owner as IsoBranch;
                        
                        IsoPipeComponentWithTube prevTube = branch.Prev(bend);

                        if (!prevTube.Tube.IsValide())
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        }

                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);

                        //如果后面有管子则隐藏后续点
                        if (bend.Tube.IsValide())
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
