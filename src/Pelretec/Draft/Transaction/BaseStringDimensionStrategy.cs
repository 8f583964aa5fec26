/*
 * Builds the base dimension string for one piping component, choosing by upper-cased type which
 * drawn points (dimPoints) and matching model locations (realPoints) are appended to the running
 * string, which separate branch lines are added and where the string is broken. Both overloads
 * apply the same rules, one to design components and one to isometric pipe components. Every path
 * returns true, so inside a composite this strategy claims any component that reaches it. Indexes
 * 1 and 2 are read as the ends; point 0 follows end 1 at bends and tees and starts the branch
 * lines, which end at 3 and 4.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Draft.Specification;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.Isometric;
using PMG = Pelretec.GeneratedClasses;

namespace Pelretec.Draft.Transaction
{
    internal class BaseStringDimensionStrategy : IIsoDimensionStrategy
    {
        private IsoDimensionLayerSpec m_DimSpec;

        public BaseStringDimensionStrategy(IsoDimensionLayerSpec dimSpec)
        {
            m_DimSpec = dimSpec;
        }
        #region IIsoDimensionStrategy 成员

        public virtual bool Perform(DesignComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            double parallelTolerance = 0.01;
            string compType = comp.Type.ToUpper();
            switch (compType)
            {
                case PMG.PDMSTYPE.WELD:
                case PMG.PDMSTYPE.ATTA:
                    // Welds and attachments add their end at index 1 and then mark the next point
                    // added to the string as hidden.
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.HideNextPoint();
                    break;
                case PMG.PDMSTYPE.BEND:
                case PMG.PDMSTYPE.ELBO:
                    // Bends and elbows add end 1 and then point 0, so the string turns at point 0.
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
                case PMG.PDMSTYPE.TEE:
                case PMG.PDMSTYPE.TESO:
                    // A tee gets a separate line from point 0 to the branch end at index 3, then
                    // the run string continues through end 1 and point 0.
                    container.Add(new DimensionPointContainer.Line(
                        dimPoints[0], dimPoints[3],
                        realPoints[0].Axis.Location, realPoints[3].Axis.Location));
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
                case "CROSS":
                    // A cross gets two separate lines from point 0, to indexes 3 and 4, so both
                    // lists must hold at least five entries.
                    container.Add(new DimensionPointContainer.Line(
                        dimPoints[0], dimPoints[3],
                        realPoints[0].Axis.Location, realPoints[3].Axis.Location));
                    container.Add(new DimensionPointContainer.Line(
                        dimPoints[0], dimPoints[4],
                        realPoints[0].Axis.Location, realPoints[4].Axis.Location));
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
                case PMG.PDMSTYPE.REDU:
                    // Worked case: entry (0,0,0), exit (100,10,0), unit axis direction (1,0,0);
                    // exit minus entry is not parallel to the axis, the dot product is 100, and
                    // the added model point is (100,0,0), the exit's position measured along the
                    // entry axis.
                    GePoint3d entryPoint = realPoints[1].Axis.Location;
                    GePoint3d exitPoint = realPoints[2].Axis.Location;
                    // Here the drawn point is stored with the real point, as in the
                    // IsoPipeComponent overload.
                    container.AddContinue(dimPoints[1], entryPoint);
                    GeVector3d dir1 = new GeVector3d(realPoints[1].Axis.Direction);
                    // When the exit lies on the entry axis within the tolerance, nothing more is
                    // added and the string is not broken.
                    if (dir1.IsParallelTo(exitPoint - entryPoint, parallelTolerance))
                        return true;
                    // Both offsets are projections onto the entry axis, one between the model
                    // points and one between drawn points 1 and 2, so the added pair marks where
                    // the exit sits along that axis; the string is then closed and a new one
                    // started.
                    GeVector3d dir2 = (dir1 * dir1.Dot(exitPoint - entryPoint));
                    GeVector3d dir3 = dir1 * dir1.Dot(dimPoints[2] - dimPoints[1]);
                    container.AddContinue(dimPoints[1] + dir3, entryPoint + dir2);
                    container.StartNewContainer();
                    break;

                default:
                    // Any other type adds end 1, and adds point 0 as well when the directions at
                    // ends 1 and 2 differ beyond the tolerance, that is, where the line changes
                    // direction.
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    if (!realPoints[1].Axis.Direction.IsParallelTo(realPoints[2].Axis.Direction, parallelTolerance))
                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same rules for isometric pipe components; dir2 and dir3 swap names here, but the two
        /// offsets are the same as in the other overload.
        /// </summary>
        public virtual bool Perform(IsoPipeComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            double parallelTolerance = 0.01;
            string compType = comp.Type.ToUpper();
            switch (compType)
            {
                case PMG.PDMSTYPE.WELD:
                case PMG.PDMSTYPE.ATTA:
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.HideNextPoint();
                    break;
                case PMG.PDMSTYPE.BEND:
                case PMG.PDMSTYPE.ELBO:
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
                case PMG.PDMSTYPE.TEE:
                case PMG.PDMSTYPE.TESO:
                    container.Add(new DimensionPointContainer.Line(
                        dimPoints[0], dimPoints[3],
                        realPoints[0].Axis.Location, realPoints[3].Axis.Location));
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
                case "CROSS":
                    container.Add(new DimensionPointContainer.Line(
                        dimPoints[0], dimPoints[3],
                        realPoints[0].Axis.Location, realPoints[3].Axis.Location));
                    container.Add(new DimensionPointContainer.Line(
                        dimPoints[0], dimPoints[4],
                        realPoints[0].Axis.Location, realPoints[4].Axis.Location));
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
                case PMG.PDMSTYPE.REDU:
                    GePoint3d entryPoint = realPoints[1].Axis.Location;
                    GePoint3d exitPoint = realPoints[2].Axis.Location;
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    GeVector3d dir1 = new GeVector3d(realPoints[1].Axis.Direction);
                    if (dir1.IsParallelTo(exitPoint - entryPoint, parallelTolerance))
                        return true;
                    GeVector3d dir2 = dir1 * dir1.Dot(dimPoints[2] - dimPoints[1]);
                    GeVector3d dir3 = (dir1 * dir1.Dot(exitPoint - entryPoint));
                    container.AddContinue(dimPoints[1] + dir2, entryPoint + dir3);
                    container.StartNewContainer();
                    break;

                default:
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    if (!realPoints[1].Axis.Direction.IsParallelTo(realPoints[2].Axis.Direction, parallelTolerance))
                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
            }
            return true;
        }

        #endregion
    }
}
