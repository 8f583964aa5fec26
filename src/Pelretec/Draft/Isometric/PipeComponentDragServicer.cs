/*
 * Lays out an isometric branch after a component's drawn length changes. It moves the component's
 * virtual arrive and leave ports so its symbol length fits, then clamps the tube behind it between
 * a minimum and maximum shown length. Each of the three adjustments leaves a shift in m_vOffset,
 * and when that shift is non-zero a recursive walk spreads it through connected and neighbouring
 * components. Before each spread, a shared visited list is cleared and seeded with the dragged
 * component, so no component moves twice in one pass. Drag is the only public method, and its step
 * order matters because each step reads offsets or positions left by the one before.
 */
using System;
using System.Collections.Generic;

using Pelretec.Draft.Specification;
using Pelretec.Draft.Symbol;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics;

using Pelretec.Design.Pipe;

using Pelretec.FrameWork;

namespace Pelretec.Draft.Isometric
{
    public class PipeComponentDragServicer
    {
        private SymbolManager m_SymbolManager;
        /// <summary>
        /// Distances set by CaculateKeyPointMoveDis, by which the arrive and leave virtual ports
        /// are pushed along their own directions; both stay zero when the component is skipped
        /// there.
        /// </summary>
        private double m_dPipeComponentArriveOffsetDis;
        private double m_dPipeComponentLeaveOffsetDis;

        /// <summary>
        /// Tubes shorter than this along their arrive direction are left alone by
        /// AdjuestTubeDistance rather than stretched to the minimum.
        /// </summary>
        private double m_dTubeValideLength = 2;
        private double m_dTubeMinLength = 50;
        private double m_dTubeMaxLength = 10000;

        /// <summary>
        /// Components whose real port spacing is under this get no arrive or leave offset.
        /// </summary>
        private double m_dPipeComponentValideLength = 0.5;

        private double m_dGasketLength = 10;

        private double m_dKeyScale = 1.0;
        /// <summary>
        /// Shift produced by the most recent adjustment step and applied to every component the
        /// walk reaches; IsEffect also reads its direction and length.
        /// </summary>
        private GeVector3d m_vOffset;

        private DraftSpec m_DraftSpec;
        public DraftSpec DraftSpec
        {
            get { return m_DraftSpec; }
            set { m_DraftSpec = value; }
        }

        /// <summary>
        /// Gasket length and key scale are divided by dScale, while the minimum and maximum tube
        /// lengths are taken from the spec unscaled.
        /// </summary>
        public PipeComponentDragServicer(DraftSpec spec, double dScale, SymbolManager manager)
        {
            m_DraftSpec = spec;
            Specification.IsoDimensionSpec dimSpec = spec.DimsionSpec;
            m_dGasketLength = dimSpec.GasketLength / dScale;
            m_dTubeMinLength = dimSpec.MinShowTubeLength;
            m_dTubeMaxLength = dimSpec.MaxShowTubelength;
            m_dKeyScale = dimSpec.KeyScale / dScale;
            m_SymbolManager = manager;
        }

        public void Drag(IsoPipeComponentWithTube pipeComp)
        {
            // The offsets must be computed before either port is adjusted, and the tube step runs
            // only after both port shifts have been spread.
            CaculateKeyPointMoveDis(pipeComp);
            AdjuestPipeComponentArrivePort(pipeComp);
            // The arrive step translates the component itself, so its connected element and the
            // next element on the branch are dragged after it.
            if (m_vOffset.Magnitude > 1e-10)
            {
                m_hasBeenProcessed.Clear();
                SignProcessed(pipeComp);
                MoveConnectElement(pipeComp);
                MoveNextElement(pipeComp);
            }
            AdjuestPipeComponentLeavePort(pipeComp);
            if (m_vOffset.Magnitude > 1e-10)
            {
                m_hasBeenProcessed.Clear();
                SignProcessed(pipeComp);
                MoveNextElement(pipeComp);
            }
            AdjuestTubeDistance(pipeComp);
            if (m_vOffset.Magnitude > 1e-10)
            {
                m_hasBeenProcessed.Clear();
                SignProcessed(pipeComp);
                MoveNextElement(pipeComp);
            }
        }

        /// <summary>
        /// Drags the element after pipeComp on its branch; a branch tail ends the walk here.
        /// </summary>
        private void MoveNextElement(IsoPipeComponentWithTube pipeComp)
        {
            if (pipeComp.Type == PdmsTypeManager.BRANCHTAIL) return;
            IsoBranch branch = pipeComp.Owner as IsoBranch;
            DragIt(branch.Next(pipeComp));
        }

        /// <summary>
        /// A null or already visited component ends this path of the walk. Otherwise the component
        /// is marked before it moves, so cycles through Connect links and branch neighbours
        /// terminate.
        /// </summary>
        private void DragIt(IsoPipeComponentWithTube pipeComp, GeVector3d vOffset)
        {
            if (pipeComp == null) return;
            if (HasProcessed(pipeComp)) return;

            SignProcessed(pipeComp);

            pipeComp.TransformBy(vOffset);

            MoveConnectElement(pipeComp);

            MoveBeforeElement(pipeComp);

            MoveAfterElement(pipeComp);
        }

        private void DragIt(IsoPipeComponentWithTube pipeComp)
        {
            DragIt(pipeComp, m_vOffset);
        }

        private void MoveConnectElement(IsoPipeComponentWithTube pipeComp)
        {
            IsoPipeComponentWithTube pipeCompConnect = pipeComp.Connect as IsoPipeComponentWithTube;
            if (pipeCompConnect != null) DragIt(pipeCompConnect);
        }

        /// <summary>
        /// The previous neighbour is dragged when its leave point is within model precision of
        /// pipeComp's arrive point, or when IsEffect judges the virtual ports affected. A branch
        /// head drags its connected element instead.
        /// </summary>
        private void MoveBeforeElement(IsoPipeComponentWithTube pipeComp)
        {
            if (pipeComp.Type == PdmsTypeManager.BRANCHHEAD)
            {
                MoveConnectElement(pipeComp);
                return;
            }
            IsoBranch branch = pipeComp.Owner as IsoBranch;
            IsoPipeComponentWithTube prev = branch.Prev(pipeComp);
            GmPPoint pVArrive = pipeComp.GetVirtualArrivePoint();
            GmPPoint pVLeave = prev.GetVirtualLeavePoint();
            GmPPoint pArrive = pipeComp.GetArrivePoint();
            GmPPoint pLeave = prev.GetLeavePoint();
            double dis = pLeave.Axis.Location.DistanceTo(pArrive.Axis.Location);

            if (dis < Application.Config.ModelPrecision.PipecompDistance || IsEffect(pVArrive, pVLeave))
                DragIt(prev);
        }

        /// <summary>
        /// Mirror of MoveBeforeElement toward the next component; a branch tail drags its connected
        /// element instead.
        /// </summary>
        private void MoveAfterElement(IsoPipeComponentWithTube pipeComp)
        {
            if (pipeComp.Type == PdmsTypeManager.BRANCHTAIL)
            {
                MoveConnectElement(pipeComp);
                return;
            }

            IsoBranch branch = pipeComp.Owner as IsoBranch;
            IsoPipeComponentWithTube next = branch.Next(pipeComp);

            GmPPoint pVLeave = pipeComp.GetVirtualLeavePoint();
            GmPPoint pVArrive = next.GetVirtualArrivePoint();

            GmPPoint pLeave = pipeComp.GetLeavePoint();
            GmPPoint pArrive = next.GetArrivePoint();

            double dis = pArrive.Axis.Location.DistanceTo(pLeave.Axis.Location);

            if (dis < Application.Config.ModelPrecision.PipecompDistance || IsEffect(pVLeave, pVArrive)) DragIt(next);
        }

        /// <summary>
        /// Ports rejected by PortMatcher.IsMatch always count as affected. A matched port facing
        /// exactly opposite the shift counts only when already touching, and one off the shift axis
        /// by more than 0.0001 rad counts. An aligned port counts if the gap is at most the shift
        /// length plus tolerance: with a shift of 5, a gap of 4 drags and a gap of 8 does not.
        /// </summary>
        private bool IsEffect(GmPPoint pA, GmPPoint pB)
        {
            if (!PortMatcher.IsMatch(pA, pB)) return true;

            double dis = pA.Axis.Location.DistanceTo(pB.Axis.Location);
            double angle = pA.Axis.Direction.AngleTo(m_vOffset.Direction);
            if (angle == Math.PI) return dis <= Application.Config.ModelPrecision.PipecompDistance;
            if (Math.Abs(angle) > 0.0001) return true;
            return dis <= m_vOffset.XYZ.Modulus + Application.Config.ModelPrecision.PipecompDistance;
        }

        /// <summary>
        /// Splits the difference between drawn length and real port spacing across the two ends in
        /// proportion to each port's distance from key point 0. Example: ports 100 apart, drawn
        /// length 160, key point 30 from arrive and 70 from leave gives 60 to split, 18 at arrive
        /// and 42 at leave. A drawn length below the spacing gives negative offsets. Tees, crosses,
        /// FTUB, components with non-opposite ports and short ones keep zero.
        /// </summary>
        private void CaculateKeyPointMoveDis(IsoPipeComponentWithTube pipeComp)
        {
            this.m_dPipeComponentArriveOffsetDis = 0;
            this.m_dPipeComponentLeaveOffsetDis = 0;
            if (pipeComp.Type == PdmsTypeManager.TEE || pipeComp.Type == PdmsTypeManager.CROS || pipeComp.Type == PdmsTypeManager.FTUB) return;
            GmPPoint pArrive = pipeComp.GetArrivePoint();
            GmPPoint pLeave = pipeComp.GetLeavePoint();

            if (!pArrive.Axis.Direction.IsOppositeTo(pLeave.Axis.Direction)) return;

            double dis = (pArrive.Axis.Location - pLeave.Axis.Location).Magnitude;
            if (dis < this.m_dPipeComponentValideLength) return;
            GmPPoint pKeyPoint = pipeComp.GetPoint(0);
            double dDisArrive = (pArrive.Axis.Location - pKeyPoint.Axis.Location).Magnitude;
            double dDisLeave = (pLeave.Axis.Location - pKeyPoint.Axis.Location).Magnitude;
            double dDis = GetPipeComponentDistance(pipeComp) - dis;
            m_dPipeComponentArriveOffsetDis = dDis * dDisArrive / (dDisArrive + dDisLeave);
            m_dPipeComponentLeaveOffsetDis = dDis - m_dPipeComponentArriveOffsetDis;
        }

        /// <summary>
        /// Uses a fixed gasket length, else the symbol's start-to-end length times the key scale
        /// over the symbol's scale factor, else the real port spacing, which makes the split zero.
        /// </summary>
        private double GetPipeComponentDistance(IsoPipeComponentWithTube pipeComp)
        {
            if (pipeComp.Type == PdmsTypeManager.GASK) return this.m_dGasketLength;

            if (this.m_SymbolManager != null)
            {
                Symbol.Symbol symbol = m_SymbolManager.FindSymbol(pipeComp.SymbolKey);
                if (symbol != null)
                {
                    GeVector3d vSymbol = symbol.End - symbol.Start;
                    return vSymbol.Magnitude * this.m_dKeyScale / symbol.ScaleFactor;
                }
            }
            GmPPoint pVLeave = pipeComp.GetLeavePoint();
            GeAxis3d axis = pVLeave.Axis;
            return (axis.Location - pipeComp.GetArrivePoint().Axis.Location).Magnitude;
        }

        private void AdjuestPipeComponentArrivePort(IsoPipeComponentWithTube pipeComp)
        {
            double dis = this.m_dPipeComponentArriveOffsetDis;
            GmPPoint pVArrive = pipeComp.GetVirtualArrivePoint();
            GmPPoint pVKeyPoint = pipeComp.GetVirtualPoint(0);
            // The virtual arrive port moves dis along its own direction while the component is
            // translated the opposite way. That reverse translation becomes the offset spread to
            // neighbours.
            GeVector3d vAxis = new GeVector3d(pVArrive.Axis.Direction) * dis;
            pVArrive.Axis = new GeAxis3d(pVArrive.Axis.Location + vAxis, pVArrive.Axis.Direction);
            pipeComp.SetVitualPoint(pVArrive);
            pipeComp.TransformBy(-vAxis);
            m_vOffset = -vAxis;
        }
        private void AdjuestPipeComponentLeavePort(IsoPipeComponentWithTube pipeComp)
        {
            double dis = this.m_dPipeComponentLeaveOffsetDis;
            GmPPoint pVLeave = pipeComp.GetVirtualLeavePoint();

            // The leave port is pushed along its direction without moving the component, and that
            // push is what downstream elements must follow.
            GeVector3d vAxis = new GeVector3d(pVLeave.Axis.Direction) * dis;
            pVLeave.Axis = new GeAxis3d(pVLeave.Axis.Location + vAxis, pVLeave.Axis.Direction);
            pipeComp.SetVitualPoint(pVLeave);
            m_vOffset = vAxis;
        }

        /// <summary>
        /// Clamps the tube length, measured as the projection of leave minus arrive virtual point
        /// on the arrive direction. With minimum 50 and maximum 10000, a length of 20 gives a 30
        /// offset and 12000 gives -2000. Anything under 2 or already in range gives zero. When the
        /// tube is not valid, m_vOffset keeps the value the leave step set.
        /// </summary>
        private void AdjuestTubeDistance(IsoPipeComponentWithTube pipeComp)
        {
            double dMinLength = this.m_dTubeMinLength;
            double dMaxLength = this.m_dTubeMaxLength;
            IsoTube tube = pipeComp.Tube;
            if (tube.IsValide())
            {
                GmPPoint pVArrive = tube.GetVirtualArrivePoint();
                GmPPoint pVLeave = tube.GetVirtualLeavePoint();
                GeVector3d vAxis = pVLeave.Axis.Location - pVArrive.Axis.Location;
                double dis = vAxis.Dot(new GeVector3d(pVArrive.Axis.Direction));
                double dTemp = 0;
                if (dis < m_dTubeValideLength) dTemp = 0;
                else if (dis < dMinLength) dTemp = dMinLength - dis;
                else if (dis > dMaxLength) dTemp = dMaxLength - dis;
                m_vOffset = new GeVector3d(pVArrive.Axis.Direction) * dTemp;
            }
        }
        /// <summary>
        /// Visited list for the current spread; HasProcessed uses IndexOf, so each check scans
        /// every component marked so far.
        /// </summary>
        private IList<IsoPipeComponentWithTube> m_hasBeenProcessed = new List<IsoPipeComponentWithTube>();
        private void SignProcessed(IsoPipeComponentWithTube pipeComp)
        {
            m_hasBeenProcessed.Add(pipeComp);
        }

        private bool HasProcessed(IsoPipeComponentWithTube pipeComp)
        {
            return m_hasBeenProcessed.IndexOf(pipeComp) != -1;
        }
    }
}
