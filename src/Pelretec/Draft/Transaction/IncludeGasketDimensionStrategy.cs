/*
 * Dimension rule for GASK components that decides, from the neighbouring components in the branch,
 * how the gasket enters the dimension run; the design and isometric overloads follow the same
 * steps. If the next component is a VALV or INST, the StoreForDim point paired with index 1 is
 * added and HideNextPoint follows. Otherwise, if the previous component is a VALV or INST, nothing
 * is added. In any remaining case the pair at index 1 is added and StartNewContainer breaks the
 * run. Every GASK path that reaches a neighbour check reports true; other types report false.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Draft.Isometric;
namespace Pelretec.Draft.Transaction
{
    internal class IncludeGasketDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员
        /**
		 * 对于GASK元件，下标0，元件原点；下标1，元件起点位置；
		 * 对于法兰来说GASK的原点实际上是起点位置，而起点位置是End Point位置
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "GASK":
                    {
                        PipeComponent centerComp = comp as PipeComponent;

                        // Next and Prev need a Branch owner. Any other owner is reported with the
                        // component id and gives false before the container is touched.
                        Branch branch = centerComp.Owner as Branch;
                        if (branch == null)
                        {
                            ErrorManager.Error(centerComp.Id.ToString() + "的父结点不是Branch");
                            return false;
                        }

                        ITubeComponent next = branch.Next(centerComp);

                        // Neighbour types are compared exactly as stored, without upper-casing,
                        // unlike the component's own type above, so only the upper-case strings
                        // match.
                        if (next.Type == "VALV" || next.Type == "INST")
                        {
                            container.AddContinue(container.StoreForDim, realPoints[1].Axis.Location);
                            container.HideNextPoint();
                            return true;
                        }

                        // Prev is looked up only when the next component is not a valve or
                        // instrument, so the next side takes priority. A gasket between two valves
                        // therefore follows the next-component path.
                        ITubeComponent prev = branch.Prev(centerComp);

                        if (prev.Type == "VALV" || prev.Type == "INST")
                        {
                            // Reports true with no additions, so the gasket counts as handled even
                            // though it adds no point.
                            return true;
                        }
                        else
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                            container.StartNewContainer();
                            return true;
                        }
                    }
            }
            return false;
        }

        public virtual bool Perform(IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "GASK":
                    {
                        IsoPipeComponentWithTube gask = comp as IsoPipeComponentWithTube;

                        IsoBranch branch = gask.Owner as IsoBranch;

                        IsoPipeComponentWithTube next = branch.Next(gask);

                        if (next.Type == "VALV" || next.Type == "INST")
                        {
                            container.AddContinue(container.StoreForDim, realPoints[1].Axis.Location);
                            container.HideNextPoint();
                            return true;
                        }

                        IsoPipeComponentWithTube prev = branch.Prev(gask);

                        if (prev.Type == "VALV" || prev.Type == "INST")
                        {
                            return true;
                        }
                        else
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                            container.StartNewContainer();
                            return true;
                        }
                    }
            }
            return false;
        }
        #endregion
    }
}
