/*
 * Builds the annotation layer of a plan drawing view from a drafting spec: labels for nozzles,
 * equipment and valves, chained dimensions around the view box, spec-change flags on pipe plans,
 * the view frame, and structural grid lines with their own dimension chain. The constructor reads
 * the colours from the spec, and CreateView runs the steps in a fixed order, each adding geometry
 * to sets on the PlanEntity passed in. Dimension anchors go from model points through
 * PlanEntity.ModelToDraft into a DimenInfoServer, which sorts them into four side lists and later
 * turns each list into extension lines and aligned dimensions. StructDimenInfo finds a grid
 * framework and splits its sections by draft orientation, and CreateDimenFromStructInfo draws
 * those sections and dimensions them. Exceptions in construction and in view creation are caught
 * and passed to ErrorManager.Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelretec.Design;
using Pelretec.Design.Equip;
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Specification;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.StructDomain;

using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// Holds one spec and the colours read from it, and keeps no per-view state in fields, so
    /// CreateView can be called for each plan entity drawn with the same spec.
    /// </summary>
    internal class PlanViewService
    {
        /// <summary>
        /// Margin between the plan entity extent and the drawn view box. At 0 the box coincides
        /// with the entity's origin, width and height.
        /// </summary>
        private const int mc_viewBoxSpace = 0;

        /// <summary>
        /// Distance in draft units from the view box edge to the pipe dimension line.
        /// </summary>
        private const int mc_SpacePipeDimen = 10;

        /// <summary>
        /// Distance in draft units from the view box edge to the equipment dimension line.
        /// </summary>
        private const int mc_SpaceEquipDimen = 10;

        /// <summary>
        /// Offset of the grid dimension line from the view box. It is also the inset used to skip
        /// bottom grid lines near the view edges.
        /// </summary>
        private const int mc_SpaceStructSections = 20;

        /// <summary>
        /// Short arm of a location cross. It is also how far extension lines run past a dimension
        /// line, and the gap between a grid line end and its label.
        /// </summary>
        private const int mc_DimenLineShort = 5;

        /// <summary>
        /// Long arm of a location cross, the arm that points toward the view centre.
        /// </summary>
        private const int mc_DimenLineLong = 15;

        /// <summary>
        /// Extra gap between a grid line end and its circled label text.
        /// </summary>
        private const int mc_DimenLineTextHight = 3;

        private DraftSpec m_Spec;

        /// <summary>
        /// These defaults are replaced in the constructor. If reading the spec throws partway, the
        /// colours not yet reached keep these values.
        /// </summary>
        private Pelretec.Graphics.GeometricModel.Color m_ColorPipeDimension = new Pelretec.Graphics.GeometricModel.Color(128, 255, 128, ColorMethod.ByLayer);

        private Pelretec.Graphics.GeometricModel.Color m_ColorEquipDimension = new Pelretec.Graphics.GeometricModel.Color(128, 255, 128, ColorMethod.ByLayer);

        private Pelretec.Graphics.GeometricModel.Color m_ColorEquipLoaction = new Pelretec.Graphics.GeometricModel.Color(255, 128, 128, ColorMethod.ByLayer);

        private Pelretec.Graphics.GeometricModel.Color m_ColorViewBox = new Pelretec.Graphics.GeometricModel.Color(255, 128, 128, ColorMethod.ByLayer);

        private Pelretec.Graphics.GeometricModel.Color m_ColorStructSection = new Color(225, 225, 128, ColorMethod.ByLayer);

        /// <summary>
        /// Reads the five plan colours from spec.PlanContent. Every colour is then set to ByLayer,
        /// like the defaults above.
        /// </summary>
        public PlanViewService(DraftSpec spec)
        {
            try
            {
                // The spec is stored before any colour is read, so it is kept even when a later
                // colour read throws.
                m_Spec = spec;
                // Each colour is rebuilt from the spec's RGB value, and its colour method is then
                // set to ByLayer.
                m_ColorStructSection = Color.FromRGB(spec.PlanContent.ColorStructSections);
                m_ColorStructSection.ColorMethod = ColorMethod.ByLayer;

                m_ColorViewBox = Color.FromRGB(spec.PlanContent.ColorViewBox);
                m_ColorViewBox.ColorMethod = ColorMethod.ByLayer;

                m_ColorEquipLoaction = Color.FromRGB(spec.PlanContent.ColorEquipLocation);
                m_ColorEquipLoaction.ColorMethod = ColorMethod.ByLayer;

                m_ColorEquipDimension = Color.FromRGB(spec.PlanContent.ColorDimenEquip);
                m_ColorEquipDimension.ColorMethod = ColorMethod.ByLayer;

                m_ColorPipeDimension = Color.FromRGB(spec.PlanContent.ColorDimenPipe);
                m_ColorPipeDimension.ColorMethod = ColorMethod.ByLayer;
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        /// <summary>
        /// An exception in one step skips every later step. Geometry that earlier steps already
        /// added to the plan entity stays in place.
        /// </summary>
        public void CreateView(PlanEntity planEntity)
        {
            try
            {
                // Labels come first, and the box and grid follow the dimensions. Each step adds to
                // its own sets on the plan entity.
                CreateLabels(planEntity);
                // Dimensions, difference flags and the view box all go into GmDimensionSet, in
                // this order.
                CreateDimensions(planEntity);
                CreateDifferenceSpecFlag(planEntity);
                CreateBoxWithView(planEntity);
                // Struct grid output goes into GmStructSection, separate from the dimension set.
                CreateStructSections(planEntity);
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        /// <summary>
        /// Treats directions within 0.001 rad of the same or the opposite direction as parallel.
        /// </summary>
        public static bool IsDirectionParallel(GeDirection3d dir1, GeDirection3d dir2)
        {
            return Math.Abs(dir1.AngleTo(dir2)) < 0.001 ||
                Math.Abs(Math.Abs(dir1.AngleTo(dir2)) - Math.PI) < 0.001;
        }

        /// <summary>
        /// Maps a principal view direction to the model axes shown as draft X and Y. For example, a
        /// view along X shows Y across and Z up. Any other direction falls back to X and Y.
        /// </summary>
        public static GeDirection3d GetDirectionXY(GeDirection3d viewDirection, bool isX)
        {
            // Zero tests are exact, so a view direction with even a tiny off-axis component falls
            // through to the default X and Y pair.
            if (viewDirection.X == 0 && viewDirection.Y == 0)
            {
                if (isX) return GeDirection3d.DX;
                return GeDirection3d.DY;
            }

            // View along Y: draft across is model X, draft up is model Z.
            if (viewDirection.X == 0 && viewDirection.Z == 0)
            {
                if (isX) return GeDirection3d.DX;
                return GeDirection3d.DZ;
            }

            if (viewDirection.Y == 0 && viewDirection.Z == 0)
            {
                if (isX) return GeDirection3d.DY;
                return GeDirection3d.DZ;
            }

            // Oblique views reuse the plan pairing of X across and Y up.
            if (isX) return GeDirection3d.DX;
            return GeDirection3d.DY;
        }

        /// <summary>
        /// Averages X and Y only and drops Z to 0, as for draft-space points. For (0, 0, 5) and
        /// (10, 4, 9) it gives (5, 2, 0).
        /// </summary>
        public static GePoint3d GetMidXY(GePoint3d pt1, GePoint3d pt2)
        {
            return new GePoint3d((pt1.X + pt2.X) / 2, (pt1.Y + pt2.Y) / 2, 0);
        }

        #region 绘制视图边框
        /// <summary>
        /// Draws a rectangle around the plan entity extent as a five-point polyline whose last
        /// point repeats the first, so the outline is closed.
        /// </summary>
        private void CreateBoxWithView(PlanEntity planEntity)
        {
            if (!m_Spec.PlanContent.ViewWithBox
				|| planEntity == null)
				return;

			// With mc_viewBoxSpace at 0, the box corners are exactly EntityPoint and EntityPoint
			// plus Width and Hight.
			double dbWidth = planEntity.Width + mc_viewBoxSpace;
			double dbHight = planEntity.Hight + mc_viewBoxSpace;
			double x = planEntity.EntityPoint.X - mc_viewBoxSpace;
			double y = planEntity.EntityPoint.Y - mc_viewBoxSpace;

			Gm3dPolyline rect = new Gm3dPolyline();
			rect.Color = m_ColorViewBox;
            // The box uses a fixed line weight instead of a value from the spec.
            rect.MyLineWeight = Graphics.Interface.DatabaseServices.LineWeight.LnWt030;
			
			rect.PointList.Add(new GePoint3d(x, y, 0));
			rect.PointList.Add(new GePoint3d(x + dbWidth, y, 0));
			rect.PointList.Add(new GePoint3d(x + dbWidth, y + dbHight, 0));
			rect.PointList.Add(new GePoint3d(x, y + dbHight, 0));
			// Repeating the first corner closes the rectangle.
			rect.PointList.Add(new GePoint3d(x, y, 0));

			// The box is added after the dimensions and difference flags that CreateView has
			// already put in this set.
			planEntity.GmDimensionSet.Add(rect);
        }
        #endregion

        #region 责创建线信息
        /// <summary>
        /// Equipment plans chain dimensions from equipment positions or nozzles. Pipe plans either
        /// chain all branches into one set on the view edges, or dimension each branch separately
        /// when edge placement is off.
        /// </summary>
        private void CreateDimensions(PlanEntity planEntity)
		{
			if (planEntity == null)
				return;

			// One branch runs per call: equipment plans with auto dimensioning, or pipe plans with
			// auto dimensioning. Any other combination adds nothing.
			if (m_Spec.PlanContent.PlanType == PlanType.eEquipLocation
				&& m_Spec.PlanContent.DrawingEquip.AutoDimension)
			{
                // Equipment chains sit 10 units outside the box, and extension lines overshoot
                // them by 5.
                DimenInfoServer equipDimen = new DimenInfoServer(
					mc_SpaceEquipDimen, mc_DimenLineShort, m_ColorEquipDimension);

                // All equipment anchors are collected first, so CreateDimension sees every side
                // list complete.
                CreateDimenForEquip(equipDimen, planEntity);
			
				GmSet set = equipDimen.CreateDimension(
						planEntity, m_Spec);
				planEntity.GmDimensionSet.Add(set);
			}
			else if (m_Spec.PlanContent.PlanType == PlanType.ePipeLocation
				&& m_Spec.PlanContent.DrawingPipe.AutoDimension)
			{
                DimenInfoServer pipeDimen = null;

                // When this option is off, pipeDimen stays null, and the null checks below then
                // choose per-branch dimensioning.
                if (m_Spec.PlanContent.DrawingPipe.PipeDimensionLineFlowViewBox)
				{
					pipeDimen = new DimenInfoServer(
						mc_SpacePipeDimen, mc_DimenLineShort, m_ColorPipeDimension);
				}
				
				// Every branch referred to by the view gets dimensions, whether or not its
				// components are visible.
				List<Branch> listBranch = planEntity.GetReferedBranchs();

				foreach (Branch branch in listBranch)
				{
					if (pipeDimen != null)
					{
						CreateDimenForBranch(pipeDimen, branch, planEntity);
						
					}
					else
					{
						// Per-branch mode keeps only the component dimension's MiddleDims in the
						// plan entity.
						PlanPipeCompentDimension ComponentDimension =
							new PlanPipeCompentDimension(branch, m_Spec, planEntity);
						ComponentDimension.Create();
						planEntity.GmDimensionSet.Add(ComponentDimension.MiddleDims);
					}
				}

				// All branches share one server, so their anchors merge and are deduplicated in
				// the same side lists before one chain set is built.
				if (pipeDimen != null)
				{
					GmSet set = pipeDimen.CreateDimension(
						planEntity, m_Spec);
					planEntity.GmDimensionSet.Add(set);
				}
			}
		}

        private void CreateDimenForEquip(DimenInfoServer dimenInfoServer, PlanEntity planEntity)
        {
            // Keeps one nozzle per equipment: the one whose point 1 has the lowest Y. Nozzles
            // without a point are ignored once a nozzle for that equipment is already stored.
            Dictionary<Equipment, DesNozzle> mapEquipToNozzle = new Dictionary<Equipment, DesNozzle>();
            // Keys are read as object, and any key that is not a DesNozzle is skipped.
            foreach (object key in planEntity.MapNodeToPlanObjects.Keys)
            {
                DesNozzle nozzle = key as DesNozzle;
                if (nozzle == null)
                    continue;

                NodeObject owner = nozzle.Owner;
                // Climbs the owner chain until a node typed EQUI is found. A nozzle without such
                // an ancestor is ignored.
                while (owner != null && owner.Type != "EQUI")
                {
                    owner = owner.Owner;
                }

                if (owner == null)
                    continue;

                Equipment equip = owner as Equipment;
                if (mapEquipToNozzle.ContainsKey(equip))
                {
                    GmPPoint oldPoint = mapEquipToNozzle[equip].GetPoint(1);
                    GmPPoint newPoint = nozzle.GetPoint(1);
                    if (oldPoint == null || newPoint == null)
                        continue;

                    // A stored nozzle with a lower or equal Y is kept, so on a tie the first
                    // nozzle found wins. With stored Y 3 and new Y 1, the new nozzle replaces it.
                    if (oldPoint.Axis.Location.Y <= newPoint.Axis.Location.Y)
                        continue;
                }

                mapEquipToNozzle[equip] = nozzle;
            }

            // One MyAxis3d instance serves every anchor below.
            MyAxis3d axis = new MyAxis3d();
            // eDimenCenterPos anchors on each equipment position, and eDimenNozzle anchors on the
            // chosen nozzle's point 1. Any other type adds no anchors and no location crosses.
            if (m_Spec.PlanContent.DrawingEquip.PlanDimensionType == PlanDimensionType.eDimenCenterPos)
            {
                foreach (Equipment equip in mapEquipToNozzle.Keys)
                {
                    GePoint3d pos = equip.GetPos();
                    // Also draws the location cross and coordinate texts, if AutoLocation is on.
                    CreateDimenForEquipLocation(pos, planEntity);

                    axis.Location = pos;
                    // Two anchors per equipment: one along the model axis shown across the view
                    // and one along the axis shown upward, so each position is dimensioned both
                    // ways.
                    axis.Direction = GetDirectionXY(planEntity.ViewProxy.GetViewDirection(), true);
                    dimenInfoServer.CreateDimenInfo(axis, planEntity);

                    axis.Location = pos;
                    axis.Direction = GetDirectionXY(planEntity.ViewProxy.GetViewDirection(), false);
                    dimenInfoServer.CreateDimenInfo(axis, planEntity);
                }
            }
            else if (m_Spec.PlanContent.DrawingEquip.PlanDimensionType == PlanDimensionType.eDimenNozzle)
            {
                foreach (DesNozzle nozzle in mapEquipToNozzle.Values)
                {
                    GmPPoint point = nozzle.GetPoint(1);
                    if (point == null)
                        continue;

                    // The location cross marks the nozzle point rather than the equipment
                    // position.
                    CreateDimenForEquipLocation(point.Axis.Location, planEntity);

                    GeDirection3d dirX = GetDirectionXY(planEntity.ViewProxy.GetViewDirection(), true);
                    GeDirection3d dirY = GetDirectionXY(planEntity.ViewProxy.GetViewDirection(), false);
                    // A nozzle axis not along the view direction sets the dimension axes: one
                    // along the nozzle, and one turned 90° about the view direction.
                    if (!IsDirectionParallel(point.Axis.Direction, planEntity.ViewProxy.GetViewDirection()))
                    {
                        dirX = point.Axis.Direction;
                        GeTransformation3d rotation = GeTransformation3d.Rotation(
                            new GeAxis3d(GePoint3d.Origin, planEntity.ViewProxy.GetViewDirection()), Math.PI / 2);
                        dirY = dirX.Transformed(rotation);
                    }

                    axis.Direction = dirX;
                    axis.Location = point.Axis.Location;
                    dimenInfoServer.CreateDimenInfo(axis, planEntity);

                    axis.Direction = dirY;
                    axis.Location = point.Axis.Location;
                    dimenInfoServer.CreateDimenInfo(axis, planEntity);
                }
            }
        }

        /// <summary>
        /// Adds anchors for the branch head and tail ports and for each direction change inside the
        /// branch. CreateDimenInfo sorts each anchor into a side list by the draft direction of its
        /// axis.
        /// </summary>
        private void CreateDimenForBranch(DimenInfoServer dimenInfoServer, Branch branch, PlanEntity planEntity)
        {
            MyAxis3d axis = new MyAxis3d();

            // The head port keeps its own direction, so the side it lands on depends on the way
            // the branch runs at that end.
            GeAxis3d portAxis = branch.GetBranchHeadPort().Axis;
            axis.Direction = portAxis.Direction;
            axis.Location = portAxis.Location;
            dimenInfoServer.CreateDimenInfo(axis, planEntity);

            portAxis = branch.GetBranchTailPort().Axis;
            axis.Direction = portAxis.Direction;
            axis.Location = portAxis.Location;
            dimenInfoServer.CreateDimenInfo(axis, planEntity);

            // Only components whose arrive and leave directions differ, such as bends, add
            // anchors. Straight-through components add nothing.
            foreach (NodeObject node in branch.SubObjects)
            {
                PipeComponent component = node as PipeComponent;
                if (component == null)
                    continue;

                if (IsDirectionParallel(component.GetArrivePoint().Axis.Direction,
                    component.GetLeavePoint().Axis.Direction))
                    continue;

                GePoint3d pos = component.GetPos();

                // A bend's two anchors both sit at the component position and not at its ports,
                // one for each port direction.
                portAxis = component.GetArrivePoint().Axis;
                axis.Direction = portAxis.Direction;
                axis.Location = pos;
                dimenInfoServer.CreateDimenInfo(axis, planEntity);

                portAxis = component.GetLeavePoint().Axis;
                axis.Direction = portAxis.Direction;
                axis.Location = pos;
                dimenInfoServer.CreateDimenInfo(axis, planEntity);
            }
        }

        /// <summary>
        /// Draws a location cross with two coordinate texts at a model point, adding them to
        /// EquipPosDim. It does nothing unless AutoLocation is on.
        /// </summary>
        private void CreateDimenForEquipLocation(GePoint3d point3d, PlanEntity planEntity)
        {
            if (!m_Spec.PlanContent.DrawingEquip.AutoLocation)
                return;

            // The cross is laid out in draft coordinates, while the texts later read the model
            // coordinates of point3d.
            GePoint3d pt = planEntity.ModelToDraft(point3d);

            GmText textHorizontal = new GmText();
            GmText textVertical = new GmText();
            Gm3dPolyline cross = new Gm3dPolyline();
            planEntity.EquipPosDim.Add(cross);
            planEntity.EquipPosDim.Add(textHorizontal);
            planEntity.EquipPosDim.Add(textVertical);
            textHorizontal.Color = textVertical.Color = cross.Color = m_ColorEquipLoaction;

            // Flattens the draft point, so every cross point lies in the drawing plane.
            pt.Z = 0;
            // The second text runs along draft Y, so it reads vertically beside the vertical arm.
            textVertical.Direction = GeDirection3d.DY;

            // Places the cross and the coordinate texts by quadrant relative to the view centre,
            // so the long arm (15) points toward the centre and the short arm (5) away from it.
            Point center = planEntity.CenterPoint;
            // A point on a centre line matches the first branch that fits. The final else covers a
            // point right of centre and below it: for centre (100, 100) and pt (120, 80), the long
            // arms run left to X 105 and up to Y 95.
            if (pt.X >= center.X && pt.Y >= center.Y)
            {
                cross.PointList.Add(new GePoint3d(pt.X - mc_DimenLineLong, pt.Y, 0));
                cross.PointList.Add(new GePoint3d(pt.X + mc_DimenLineShort, pt.Y, 0));
                cross.PointList.Add(pt);
                cross.PointList.Add(new GePoint3d(pt.X, pt.Y + mc_DimenLineShort, 0));
                cross.PointList.Add(new GePoint3d(pt.X, pt.Y - mc_DimenLineLong, 0));
                // For pt (120, 120), the horizontal text starts at (109, 123) above the left long
                // arm, and the vertical text at (117, 109) beside the lower long arm.
                textHorizontal.Location = new GePoint3d(pt.X - 11, pt.Y + 3, 0);
                textVertical.Location = new GePoint3d(pt.X - 3, pt.Y - 11, 0);
            }
            else if (pt.X <= center.X && pt.Y >= center.Y)
            {
                cross.PointList.Add(new GePoint3d(pt.X + mc_DimenLineLong, pt.Y, 0));
                cross.PointList.Add(new GePoint3d(pt.X - mc_DimenLineShort, pt.Y, 0));
                cross.PointList.Add(pt);
                cross.PointList.Add(new GePoint3d(pt.X, pt.Y + mc_DimenLineShort, 0));
                cross.PointList.Add(new GePoint3d(pt.X, pt.Y - mc_DimenLineLong, 0));
                textHorizontal.Location = new GePoint3d(pt.X + 7, pt.Y + 3, 0);
                textVertical.Location = new GePoint3d(pt.X - 3, pt.Y - 11, 0);
            }
            else if (pt.X <= center.X && pt.Y <= center.Y)
            {
                cross.PointList.Add(new GePoint3d(pt.X + mc_DimenLineLong, pt.Y, 0));
                cross.PointList.Add(new GePoint3d(pt.X - mc_DimenLineShort, pt.Y, 0));
                cross.PointList.Add(pt);
                cross.PointList.Add(new GePoint3d(pt.X, pt.Y - mc_DimenLineShort, 0));
                cross.PointList.Add(new GePoint3d(pt.X, pt.Y + mc_DimenLineLong, 0));
                textHorizontal.Location = new GePoint3d(pt.X + 7, pt.Y + 3, 0);
                textVertical.Location = new GePoint3d(pt.X - 3, pt.Y + 7, 0);
            }
            else
            {
                cross.PointList.Add(new GePoint3d(pt.X - mc_DimenLineLong, pt.Y, 0));
                cross.PointList.Add(new GePoint3d(pt.X + mc_DimenLineShort, pt.Y, 0));
                cross.PointList.Add(pt);
                cross.PointList.Add(new GePoint3d(pt.X, pt.Y - mc_DimenLineShort, 0));
                cross.PointList.Add(new GePoint3d(pt.X, pt.Y + mc_DimenLineLong, 0));
                textHorizontal.Location = new GePoint3d(pt.X - 11, pt.Y + 3, 0);
                textVertical.Location = new GePoint3d(pt.X - 3, pt.Y + 7, 0);
            }

            double firstValue = 0;
            double secondValue = 0;
            string firstPrefix = "";
            string secondPrefix = "";
            // The view direction chooses which two model coordinates are written, in the same way
            // as GetDirectionXY chooses the axes.
            GeDirection3d viewDir = planEntity.ViewProxy.GetViewDirection();
            // Picks the two model axes visible in the view and labels each with a compass or
            // up/down prefix by its sign. Zero counts as positive, so 0 reads "E 0".
            if (viewDir.Y == 0 && viewDir.Z == 0)
            {
                firstValue = Math.Abs(point3d.Y);
                secondValue = Math.Abs(point3d.Z);
                firstPrefix = point3d.Y >= 0 ? "N " : "S ";
                secondPrefix = point3d.Z >= 0 ? "U " : "D ";
            }
            else if (viewDir.X == 0 && viewDir.Z == 0)
            {
                firstValue = Math.Abs(point3d.X);
                secondValue = Math.Abs(point3d.Z);
                firstPrefix = point3d.X >= 0 ? "E " : "W ";
                secondPrefix = point3d.Z >= 0 ? "U " : "D ";
            }
            else
            {
                firstValue = Math.Abs(point3d.X);
                secondValue = Math.Abs(point3d.Y);
                firstPrefix = point3d.X >= 0 ? "E " : "W ";
                secondPrefix = point3d.Y >= 0 ? "N " : "S ";
            }

            // Values are formatted by MaterialSpec.ToString, so units and rounding come from the
            // spec. A point with X −1200 reads "W " followed by 1200 in that format.
            textHorizontal.Context = firstPrefix + m_Spec.MaterialSpec.ToString(firstValue);
            textVertical.Context = secondPrefix + m_Spec.MaterialSpec.ToString(secondValue);
        }

        /// <summary>
        /// A dimension anchor. ViewValue is the coordinate along the dimension line in draft units,
        /// PtStartView is the anchor in the drawing, and PtStartReal is the model point used to
        /// measure the label text.
        /// </summary>
        private struct DimenInfo
        {
            /// <summary>
            /// Draft coordinate used for sorting and similarity.
            /// </summary>
            private double m_dbViewValue;

            private GePoint3d m_ptStartView;

            /// <summary>
            /// Model point kept only to measure dimension text.
            /// </summary>
            private GePoint3d m_ptStartReal;

            public DimenInfo(double dbViewValue,
                GePoint3d ptStartView, GePoint3d ptStartReal)
            {
                m_dbViewValue = dbViewValue;
                m_ptStartView = ptStartView;
                m_ptStartReal = ptStartReal;

            }

            public double ViewValue
            {
                get { return m_dbViewValue; }
                set { m_dbViewValue = value; }
            }

            public GePoint3d PtStartView
            {
                get { return m_ptStartView; }
                set { m_ptStartView = value; }
            }

            public GePoint3d PtStartReal
            {
                get { return m_ptStartReal; }
                set { m_ptStartReal = value; }
            }

            public bool IsSimilar(DimenInfo dimenInfo)
            {
                // Anchors closer than 2 draft units along a side are treated as one position, so
                // nearly coincident points do not produce zero-length dimensions.
                return Math.Abs(ViewValue - dimenInfo.ViewValue) < 2;
            }
        }

        /// <summary>
        /// Collects dimension anchors into four side lists, each kept sorted by ascending
        /// ViewValue. CreateDimension then turns each list into a chain of consecutive dimensions
        /// outside the view box.
        /// </summary>
        private class DimenInfoServer
        {
            /// <summary>
            /// Names the four side lists. AddDimenInfo is the only place that maps it to a list.
            /// </summary>
            public enum ListType
            {
                eTop = 0,
                eLeft,
                eBottom,
                eRight,
            }

            /// <summary>
            /// Distance from the view box edge to the dimension line.
            /// </summary>
            private int m_nDimenHight;

            /// <summary>
            /// How far extension lines run past the dimension line.
            /// </summary>
            private int m_nDimenHightEx;

            private Pelretec.Graphics.GeometricModel.Color m_dimenColor = new Color();

            /// <summary>
            /// Each side list stays sorted by ascending ViewValue, because every insertion goes
            /// through AddValue.
            /// </summary>
            private List<DimenInfo> m_listTops = new List<DimenInfo>();

            private List<DimenInfo> m_listLefts = new List<DimenInfo>();

            private List<DimenInfo> m_listBottoms = new List<DimenInfo>();

            private List<DimenInfo> m_listRights = new List<DimenInfo>();

            /// <summary>
            /// Inserts in sorted order. When an entry is similar to an existing one, the anchor
            /// closer to that side's edge is kept (larger X for left, larger Y for bottom, smaller
            /// Y for top, smaller X for right); otherwise the new entry is dropped.
            /// </summary>
            private void AddValue(DimenInfo dimenInfo, List<DimenInfo> toWhichList)
            {
                // Scans in order and stops at the first similar entry or the first larger
                // ViewValue. For values 10, 20, 30, a new 24 is not within 2 of 20 and is inserted
                // before 30. A new 21 is similar to 20 and is resolved by the side rule.
                for (int i = 0; i < toWhichList.Count; i++)
                {
                    if (dimenInfo.IsSimilar(toWhichList[i]))
                    {
                        // Lists are told apart by reference, so this method only works with the
                        // server's own four lists.
                        if (toWhichList == m_listLefts)
                        {
                            if (dimenInfo.PtStartView.X > toWhichList[i].PtStartView.X)
                            {
                                toWhichList[i] = dimenInfo;
                                return;
                            }
                        }
                        if (toWhichList == m_listBottoms)
                        {
                            if (dimenInfo.PtStartView.Y > toWhichList[i].PtStartView.Y)
                            {
                                toWhichList[i] = dimenInfo;
                                return;
                            }
                        }
                        if (toWhichList == m_listTops)
                        {
                            if (dimenInfo.PtStartView.Y < toWhichList[i].PtStartView.Y)
                            {
                                toWhichList[i] = dimenInfo;
                                return;
                            }
                        }
                        if (toWhichList == m_listRights)
                        {
                            if (dimenInfo.PtStartView.X < toWhichList[i].PtStartView.X)
                            {
                                toWhichList[i] = dimenInfo;
                                return;
                            }
                        }

                        // A similar entry that loses the side rule leaves the list unchanged. It
                        // is never inserted as a second entry.
                        return;
                    }
                    else if (toWhichList[i].ViewValue > dimenInfo.ViewValue)
                    {
                        toWhichList.Insert(i, dimenInfo);
                        return;
                    }
                }

                // Reached for an empty list or a value larger than every entry, so the new entry
                // goes at the end.
                toWhichList.Add(dimenInfo);
            }

            /// <summary>
            /// Chooses which model-axis distance labels the dimension from the view direction. A
            /// view that is not along a principal axis gets a blank label.
            /// </summary>
            private string GetDimenText(GePoint3d pt1, GePoint3d pt2, PlanEntity planEntity, DraftSpec spec, bool isX)
            {
                string stringX = spec.MaterialSpec.ToString(Math.Abs(pt1.X - pt2.X));
                string stringY = spec.MaterialSpec.ToString(Math.Abs(pt1.Y - pt2.Y));
                string stringZ = spec.MaterialSpec.ToString(Math.Abs(pt1.Z - pt2.Z));

                GeDirection3d viewDirection = planEntity.ViewProxy.GetViewDirection();
                // View along Z: top and bottom chains measure model X, and side chains measure
                // model Y.
                if (viewDirection.X == 0 && viewDirection.Y == 0)
                {
                    if (isX) return stringX;
                    return stringY;
                }

                if (viewDirection.X == 0 && viewDirection.Z == 0)
                {
                    if (isX) return stringX;
                    return stringZ;
                }

                if (viewDirection.Y == 0 && viewDirection.Z == 0)
                {
                    if (isX) return stringY;
                    return stringZ;
                }

                // An oblique view still draws the dimension, with a single space as its text.
                return " ";
            }

            /// <summary>
            /// A side with only one anchor cannot form a chain, so it borrows the last anchor of
            /// the opposite side. This gives, for example, one bottom dimension to the top side's
            /// far end.
            /// </summary>
            private void CheckListDimenInfo()
            {
				// Only the bottom and left sides borrow. A lone top or right anchor still draws
				// nothing in CreateDimension.
				if (m_listBottoms.Count == 1 && m_listTops.Count > 0)
				{
					m_listBottoms.Add(m_listTops[m_listTops.Count - 1]);
				}

				if (m_listLefts.Count == 1 && m_listRights.Count > 0)
				{
					m_listLefts.Add(m_listRights[m_listRights.Count - 1]);
				}
            }

            public DimenInfoServer(int nDimenHight, int nDimenHightEx, Pelretec.Graphics.GeometricModel.Color dimenColor)
            {
                m_nDimenHight = nDimenHight;
				m_nDimenHightEx = nDimenHightEx;
                m_dimenColor = dimenColor;
            }

            /// <summary>
            /// Clears all four lists along with the settings, so one server can be reused for
            /// another view.
            /// </summary>
            public void Reset(int nDimenHight, int nDimenHightEx, Pelretec.Graphics.GeometricModel.Color dimenColor)
            {
                m_dimenColor = dimenColor;
                m_nDimenHight = nDimenHight;
				m_nDimenHightEx = nDimenHightEx;
                m_listTops.Clear();
                m_listLefts.Clear();
                m_listRights.Clear();
                m_listBottoms.Clear();
            }

            /// <summary>
            /// Skips the direction-based side choice of CreateDimenInfo, because the caller picks
            /// the side. Any ListType other than the first three maps to the right list.
            /// </summary>
            public void AddDimenInfo(DimenInfo dimenInfo, ListType toWhichList)
            {
                List<DimenInfo> list = null;
                if (toWhichList == ListType.eTop)
                {
                    list = m_listTops;
                }
                else if (toWhichList == ListType.eLeft)
                {
                    list = m_listLefts;
                }
                else if (toWhichList == ListType.eBottom)
                {
                    list = m_listBottoms;
                }
                else
                {
                    list = m_listRights;
                }

                AddValue(dimenInfo, list);
            }

            /// <summary>
            /// Location is read before ModelToDraft, so PtStartReal keeps model coordinates. An
            /// axis whose direction becomes NaN in draft, for example one along the view direction,
            /// is skipped. A draft X direction goes to the top or bottom list by Y relative to the
            /// centre; any other direction goes to the left or right list by X.
            /// </summary>
            public void CreateDimenInfo(MyAxis3d myAxis3d, PlanEntity planEntity)
            {
                GePoint3d pt = myAxis3d.Location;
                // This mutates the caller's MyAxis3d. Callers therefore reassign both Location and
                // Direction before each call.
                myAxis3d.Direction = planEntity.ModelToDraft(myAxis3d.Direction);
                myAxis3d.Location = planEntity.ModelToDraft(myAxis3d.Location);
                if (double.IsNaN(myAxis3d.Direction.X) ||
                    double.IsNaN(myAxis3d.Direction.Y)||
                    double.IsNaN(myAxis3d.Direction.Z))
                {
                    return;
                }

                DimenInfo dimenInfo = new DimenInfo();
                dimenInfo.PtStartReal = pt;
                dimenInfo.PtStartView = myAxis3d.Location;

                Point drawOrigin = planEntity.CenterPoint;
                List<DimenInfo> list = null;
                // Draft direction is tested with the 0.001 rad tolerance. An anchor that measures
                // along draft X belongs on the top or bottom side.
                if (IsDirectionParallel(myAxis3d.Direction, GeDirection3d.DX))
                {
                    dimenInfo.ViewValue = myAxis3d.Location.X;
                    // An anchor exactly on the centre Y goes to the top list, and one exactly on
                    // the centre X goes to the left list.
                    list = myAxis3d.Location.Y >= drawOrigin.Y ? m_listTops : m_listBottoms;
                }
                else
                {
                    dimenInfo.ViewValue = myAxis3d.Location.Y;
                    list = myAxis3d.Location.X <= drawOrigin.X ? m_listLefts : m_listRights;
                }

                AddValue(dimenInfo, list);
            }

            /// <summary>
            /// Extension lines run from each anchor to m_nDimenHightEx beyond the dimension line,
            /// which sits m_nDimenHight outside the view box. With mc_SpaceEquipDimen = 10 and
            /// mc_DimenLineShort = 5, the top line is at box top + 10 and extensions reach box top
            /// + 15. Lists with fewer than two entries draw nothing.
            /// </summary>
            public GmSet CreateDimension(PlanEntity planEntity, DraftSpec spec)
            {
                // Extension lines collect in a nested set that is added first, so the returned set
                // holds that set followed by the dimensions.
                GmSet gmSetExtension = new GmSet();

                GmSet gmSetAll = new GmSet();
                gmSetAll.Add(gmSetExtension);

                double dbViewTop = planEntity.EntityPoint.Y + planEntity.Hight + m_nDimenHight;
                double dbViewLeft = planEntity.EntityPoint.X - m_nDimenHight;
                double dbViewRight = planEntity.EntityPoint.X + planEntity.Width + m_nDimenHight;
                double dbViewBottom = planEntity.EntityPoint.Y - m_nDimenHight;

				// Borrowing happens here, before the list counts are read.
				CheckListDimenInfo();
				
				int count = m_listTops.Count;
                if (m_listTops.Count > 1)
                {
                    // The first anchor gets only an extension line. Each later anchor gets its
                    // line plus a dimension from the previous anchor, so n anchors give n lines
                    // and n−1 dimensions.
                    DimenInfo dimenInfoOld = m_listTops[0];
                    GmLine line = new GmLine();
                    line.StartPoint = dimenInfoOld.PtStartView;
                    // The line ends at the same X as the anchor, because ViewValue of a top anchor
                    // is its draft X.
                    line.EndPoint = new GePoint3d(dimenInfoOld.ViewValue, dbViewTop + m_nDimenHightEx, 0);
                    line.Color = m_dimenColor;
                    gmSetExtension.Add(line);
                    for (int i = 1; i < count; i++)
                    {
                        DimenInfo dimenInfoCur = m_listTops[i];

                        line = new GmLine();
                        line.StartPoint = dimenInfoCur.PtStartView;
                        line.EndPoint = new GePoint3d(dimenInfoCur.ViewValue, dbViewTop + m_nDimenHightEx, 0);
                        line.Color = m_dimenColor;
                        gmSetExtension.Add(line);

                        GmAlignedDimension dimen = new GmAlignedDimension();
                        dimen.Start = new GePoint3d(dimenInfoOld.ViewValue, dbViewTop, 0);
                        // DimLine equals Start, which places the dimension line on dbViewTop.
                        dimen.DimLine = dimen.Start;
                        dimen.End = new GePoint3d(dimenInfoCur.ViewValue, dbViewTop, 0);
                        // Top and bottom chains pass isX true, so their text measures the model
                        // axis shown across the view.
                        dimen.DimText = GetDimenText(dimenInfoOld.PtStartReal, dimenInfoCur.PtStartReal, planEntity, spec, true);
                        dimen.Color = m_dimenColor;
                        gmSetAll.Add(dimen);

                        dimenInfoOld = dimenInfoCur;
                    }
                }

                count = m_listBottoms.Count;
				
                if (m_listBottoms.Count > 1)
                {
					DimenInfo dimenInfoOld = m_listBottoms[0];
                    GmLine line = new GmLine();
                    line.StartPoint = dimenInfoOld.PtStartView;
                    // Bottom extension lines run downward, past a dimension line that lies below
                    // the box.
                    line.EndPoint = new GePoint3d(dimenInfoOld.ViewValue, dbViewBottom - m_nDimenHightEx, 0);
                    line.Color = m_dimenColor;
                    gmSetExtension.Add(line);
                    for (int i = 1; i < count; i++)
                    {
                        DimenInfo dimenInfoCur = m_listBottoms[i];

                        line = new GmLine();
                        line.StartPoint = dimenInfoCur.PtStartView;
                        line.EndPoint = new GePoint3d(dimenInfoCur.ViewValue, dbViewBottom - m_nDimenHightEx, 0);
                        line.Color = m_dimenColor;
                        gmSetExtension.Add(line);

                        GmAlignedDimension dimen = new GmAlignedDimension();
                        dimen.Start = new GePoint3d(dimenInfoOld.ViewValue, dbViewBottom, 0);
                        dimen.DimLine = dimen.Start;
                        dimen.End = new GePoint3d(dimenInfoCur.ViewValue, dbViewBottom, 0);
                        dimen.DimText = GetDimenText(dimenInfoOld.PtStartReal, dimenInfoCur.PtStartReal, planEntity, spec, true);
                        dimen.Color = m_dimenColor;
                        gmSetAll.Add(dimen);

                        dimenInfoOld = dimenInfoCur;
                    }
                }

                count = m_listLefts.Count;

                if (count > 1)
                {
                    DimenInfo dimenInfoOld = m_listLefts[0];
                    GmLine line = new GmLine();
                    line.StartPoint = dimenInfoOld.PtStartView;
                    // For left anchors ViewValue is the draft Y, so the extension line runs
                    // horizontally out to the left.
                    line.EndPoint = new GePoint3d(dbViewLeft - m_nDimenHightEx, dimenInfoOld.ViewValue, 0);
                    line.Color = m_dimenColor;
                    gmSetExtension.Add(line);
                    for (int i = 1; i < count; i++)
                    {
                        DimenInfo dimenInfoCur = m_listLefts[i];

                        line = new GmLine();
                        line.StartPoint = dimenInfoCur.PtStartView;
                        line.EndPoint = new GePoint3d(dbViewLeft - m_nDimenHightEx, dimenInfoCur.ViewValue, 0);
                        line.Color = m_dimenColor;
                        gmSetExtension.Add(line);

                        GmAlignedDimension dimen = new GmAlignedDimension();
                        dimen.Start = new GePoint3d(dbViewLeft, dimenInfoOld.ViewValue, 0);
                        dimen.DimLine = dimen.Start;
                        dimen.End = new GePoint3d(dbViewLeft, dimenInfoCur.ViewValue, 0);
                        // Side chains pass isX false, so their text measures the model axis shown
                        // upward.
                        dimen.DimText = GetDimenText(dimenInfoOld.PtStartReal, dimenInfoCur.PtStartReal, planEntity, spec, false);
                        dimen.Color = m_dimenColor;
                        gmSetAll.Add(dimen);

                        dimenInfoOld = dimenInfoCur;
                    }
                }

                count = m_listRights.Count;

                if (count > 1)
                {
                    DimenInfo dimenInfoOld = m_listRights[0];
                    GmLine line = new GmLine();
                    line.StartPoint = dimenInfoOld.PtStartView;
                    // Right extension lines run past the dimension line on the right side.
                    line.EndPoint = new GePoint3d(dbViewRight + m_nDimenHightEx, dimenInfoOld.ViewValue, 0);
                    line.Color = m_dimenColor;
                    gmSetExtension.Add(line);
                    for (int i = 1; i < count; i++)
                    {
                        DimenInfo dimenInfoCur = m_listRights[i];

                        line = new GmLine();
                        line.StartPoint = dimenInfoCur.PtStartView;
                        line.EndPoint = new GePoint3d(dbViewRight + m_nDimenHightEx, dimenInfoCur.ViewValue, 0);
                        line.Color = m_dimenColor;
                        gmSetExtension.Add(line);

                        GmAlignedDimension dimen = new GmAlignedDimension();
                        dimen.Start = new GePoint3d(dbViewRight, dimenInfoOld.ViewValue, 0);
                        dimen.DimLine = dimen.Start;
                        dimen.End = new GePoint3d(dbViewRight, dimenInfoCur.ViewValue, 0);
                        dimen.DimText = GetDimenText(dimenInfoOld.PtStartReal, dimenInfoCur.PtStartReal, planEntity, spec, false);
                        dimen.Color = m_dimenColor;
                        gmSetAll.Add(dimen);

                        dimenInfoOld = dimenInfoCur;
                    }
                }

                return gmSetAll;
            }
		}

        /// <summary>
        /// A mutable location and direction pair used as a scratch anchor for CreateDimenInfo.
        /// </summary>
        private class MyAxis3d
        {
            /// <summary>
            /// Starts with GeDirection3d.DO until a caller assigns a real direction.
            /// </summary>
            public GeDirection3d Direction = GeDirection3d.DO;

            public GePoint3d Location = GePoint3d.Origin;

            public MyAxis3d()
            {

            }

            public MyAxis3d(GePoint3d pt, GeDirection3d dir)
            {
                Location = pt;
                Direction = dir;
            }

            public void Transform(GeTransformation3d trans)
            {
                Direction.Transform(trans);
                Location.Transform(trans);
            }
        }
		#endregion

		#region 创建设备标签
        /// <summary>
        /// Walks the visible plan objects once and numbers unnamed labels per kind in visit order.
        /// The third visible nozzle gets index 3, even when the first two had names.
        /// </summary>
        private void CreateLabels(PlanEntity planEntity)
        {
            int nValveIndex = 0;
            int nEquipIndex = 0;
            int nNozzleIndex = 0;
            // Equipment is labelled only through a visible nozzle whose direct owner is EQUI.
            // listEquip stops a second label for equipment with several nozzles.
            List<object> listEquip = new List<object>();
            foreach (NodeObject nodeObj in planEntity.MapNodeToPlanObjects.Keys)
            {
                PlanObject planObj = planEntity.MapNodeToPlanObjects[nodeObj];
                if (!planObj.NodeVisible)
                    continue;

                // Node types other than NOZZ and VALV get no label.
                switch (nodeObj.Type)
                {
                    case "NOZZ":
                        if (m_Spec.PlanContent.DrawingEquip.CreateLabelNozzle)
                        {
                            CreateLabelNozzle(nodeObj, planEntity, ++nNozzleIndex);
                        }

                        if (m_Spec.PlanContent.DrawingEquip.CreateLabelEquip
                            && nodeObj.Owner != null
                            && nodeObj.Owner.Type == "EQUI"
                            && !listEquip.Contains(nodeObj.Owner))
                        {
                            listEquip.Add(nodeObj.Owner);
                            CreateLabelEquipment(nodeObj.Owner, planEntity, ++nEquipIndex);
                        }

                        break;
                    case "VALV":
                        if (m_Spec.PlanContent.DrawingPipe.CreateLabelValve)
                        {
                            CreateLabelValve(nodeObj, planEntity, ++nValveIndex);
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        private void CreateLabelValve(NodeObject node, PlanEntity planEntity, int nIndex)
        {
            PipeComponent pipeComponent = node as PipeComponent;
            // A VALV node that is not a PipeComponent gets no label, but its index number has
            // already been used.
            if (pipeComponent == null)
                return;

            string strLabel = pipeComponent.Name;
            // Only null or an empty name falls back, so a whitespace name is kept as it is.
            if (strLabel == null || strLabel == "")
            {
                strLabel = String.Format("Valve {0}", nIndex);
            }

            if (pipeComponent.GetPointCount() < 1)
                return;

            // The label anchors on the component's point 0.
            CreateLabel(planEntity, strLabel, pipeComponent.GetPoint(0).Axis);
        }

        private void CreateLabelEquipment(NodeObject node, PlanEntity planEntity, int nIndex)
        {
            Equipment equip = node as Equipment;
            if (equip == null)
                return;
		  
            string equipName = equip.Name;
			// Elevation is divided by 1000 and shown with three decimals. For example, 2500 gives
			// "EL2.500".
			string equipELevation = String.Format("EL{0, 5:0.000}", equip.Elevation / 1000);
            // A name made only of whitespace also counts as empty.
            if (equipName == null || equipName.Trim() == string.Empty)
            {
                // The fallback name carries the index passed in by CreateLabels.
                equipName = String.Format("设备 {0}", nIndex);
            }
            else
            {
                // A non-empty name always loses its first character, whatever that character is.
                equipName = equipName.Substring(1);
            }

            double nameWidth = 0;
            double nameHight = 0;
            // Both texts are measured first, so the label line can fit the wider one.
            TextWidthManager.GetTextSize(equipName, out nameWidth, out nameHight);

            double eLevelWidth = 0;
            double eLevelHight = 0;
            TextWidthManager.GetTextSize(equipELevation, out eLevelWidth, out eLevelHight);

			// The label line takes the wider of the two texts plus 2, with both texts centred on
			// it.
			double labelHight = nameWidth > eLevelWidth ? nameWidth : eLevelWidth;
			labelHight = labelHight + 2;

            double minX = 0;
            double minY = 0;
            double maxX = 0;
            double maxY = 0;
            double minZ = 0;
            double maxZ = 0;
			
			// Holds the draft entity ids whose combined extent places the label.
			List<long> listEntGrip = new List<long>();
            // The label's extent covers drafted entities of direct children, or of grandchildren
            // when a child has no drafted entity of its own.
            foreach (NodeObject nodeObj in equip.SubObjects)
            {
				if (planEntity.MapNodeToPlanObjects.ContainsKey(nodeObj))
					listEntGrip.AddRange(planEntity.MapNodeToPlanObjects[nodeObj].DraftEntitys);
				else
				{
					foreach (NodeObject grandNodeObj in nodeObj.SubObjects)
					{
						if (planEntity.MapNodeToPlanObjects.ContainsKey(grandNodeObj))
							listEntGrip.AddRange(planEntity.MapNodeToPlanObjects[grandNodeObj].DraftEntitys);
					}
				}
            }

			// The API's current entity set is replaced with these entities, and their bounds are
			// then read back as minimum and maximum coordinates.
			PlanManager.PLANAPI.apiSetCurrentEntitys(listEntGrip);
			PlanManager.PLANAPI.apiObtainArea(ref minX, ref minY, ref minZ, ref maxX, ref maxY, ref maxZ);
			// The label sits centred under the equipment extent, lowered by both text heights.
			GePoint3d basePoint = new GePoint3d(minX + (maxX - minX) / 2, minY - eLevelHight - nameHight, 0);
			// With a name width of 10 and an elevation width of 14, labelHight is 16, so the line
			// runs from base X − 8 to base X + 8.
			GePoint3d startPoint = new GePoint3d(basePoint.X-labelHight / 2, basePoint.Y, basePoint.Z);
			GePoint3d endPoint = new GePoint3d(basePoint.X + labelHight / 2, basePoint.Y, basePoint.Z);

			// The name sits 0.5 above the line and the elevation 0.5 below it, each offset by half
			// its spare width. In the example, the name starts 3 in from the line start.
			GePoint3d nameBasePoint = new GePoint3d(startPoint.X + (labelHight - nameWidth) / 2, startPoint.Y + 0.5, startPoint.Z);
			GePoint3d eLevelBasePoint = new GePoint3d(startPoint.X + (labelHight - eLevelWidth) / 2, startPoint.Y - 0.5, startPoint.Z);

            GmLine line = new GmLine( startPoint, endPoint );
			// These colours come straight from the spec, not from m_ColorEquipLoaction.
			line.Color = Color.FromRGB( m_Spec.PlanContent.ColorEquipLocation );
			
			GmText nameGmText = new GmText();
			nameGmText.Context = equipName;
			nameGmText.Location = nameBasePoint;
            nameGmText.AttachmentType = AttachmentType.BottomLeft;
			nameGmText.Color = Color.FromRGB( m_Spec.PlanContent.ColorEquipLocation );

			GmText eLevelGmText = new GmText();
			eLevelGmText.Context = equipELevation;
			eLevelGmText.Location = eLevelBasePoint;
            eLevelGmText.AttachmentType = AttachmentType.TopLeft;
			eLevelGmText.Color = Color.FromRGB( m_Spec.PlanContent.ColorEquipLocation );
			
			GmSet set = new GmSet();
			set.Add(line);
			set.Add(nameGmText);
			set.Add(eLevelGmText);
            // The line and both texts are grouped in one set inside the leader set.
            planEntity.GmLeaderSet.Add(set);
        }
		
		private void CreateLabelNozzle(NodeObject node, PlanEntity planEntity, int nIndex)
        {
            DesNozzle nozzle = node as DesNozzle;
            if (nozzle == null)
                return;

            string strLabel = nozzle.Name;
            // Only null or an empty name falls back to "Nozzle n".
            if (strLabel == null || strLabel == "")
            {
                strLabel = String.Format("Nozzle {0}", nIndex);
            }

            if (nozzle.GetPointCount() < 1)
                return;

            // Nozzle labels anchor on point 1, while the guard only checks for at least one point.
            CreateLabel(planEntity, strLabel, nozzle.GetPoint(1).Axis);
		}

        /// <summary>
        /// Builds a two-vertex leader: the first vertex is the axis location in draft, the second
        /// lies one text width along the axis direction in draft.
        /// </summary>
        private void CreateLabel(
			PlanEntity planEntity,
			String strLabelText,
			GeAxis3d axis )
        {
			GmLeader leader = new GmLeader();
			// The leader is added to the plan entity before it is filled, so a later exception
			// leaves a partial leader in the set.
			planEntity.GmLeaderSet.Add(leader);

			GmText gmText = new GmText();
            leader.TextSet.Add( gmText );

            // Only one leading slash is removed, so "/V1" becomes "V1".
            if (strLabelText.StartsWith("/"))
            {
                strLabelText = strLabelText.Substring(1);
            }
			gmText.Context = strLabelText;
            gmText.EnclosureShape = Graphics.GeometricModel.EnclosureShape.None;
            // Label text height comes from the spec's dimension settings.
            gmText.Height = m_Spec.DimsionSpec.TextHeight;

            GeDirection3d viewDir;
            GePoint3d vertexPt = planEntity.ModelToDraft(axis.Location);
			leader.Vertexts.Add(vertexPt);
			// An axis along the view direction has no draft direction, so the leader takes a fixed
			// diagonal instead.
			if (axis.Direction.IsParallelTo(planEntity.ViewProxy.GetViewDirection(), 0.01))
			{
				// Fixed up-right diagonal in draft.
				viewDir = new GeDirection3d(1, 1, 0);
			}
			else
			{
				viewDir = planEntity.ModelToDraft(axis.Direction);
			}
			
			// The leader is as long as the text width, so the text clears the anchor.
			leader.Vertexts.Add( vertexPt + viewDir * gmText.ActualWidth);
        }

        #endregion

        #region 创建结构中线和基础平面标高
        /// <summary>
        /// Collects grid-frame sections that cross the view: sections whose draft-space ends differ
        /// in X go to the left list, the others to the top list. The bottom list is read by
        /// CreateDimenFromStructInfo but nothing here fills it, so it stays empty.
        /// </summary>
        private class StructDimenInfo
        {
            /// <summary>
            /// View whose draft transform and extent decide which sections are used.
            /// </summary>
            private PlanEntity m_planEntity;

            private List<StructSection> m_listStructSectionTop = new List<StructSection>();

            public List<StructSection> ListStructSectionTop
            {
                get { return m_listStructSectionTop; }
            }

            private List<StructSection> m_listStructSectionLeft = new List<StructSection>();

            public List<StructSection> ListStructSectionLeft
            {
                get { return m_listStructSectionLeft; }
            }

            private List<StructSection> m_listStructSectionBottom = new List<StructSection>();

            public List<StructSection> ListStructSectionBottom
            {
                get { return m_listStructSectionBottom; }
            }

            private GeTransformation3d m_trans = GeTransformation3d.Identity;

            public StructDimenInfo(PlanEntity planEntity)
            {
                m_planEntity = planEntity;
            }

            /// <summary>
            /// Gives the transform from the owning design node to absolute model space, so section
            /// ends from different frames are compared in one space.
            /// </summary>
            public GeTransformation3d GetAbsoluteLocationTrans(StructSection sect)
            {
                DesignNodeObject dn = sect.Owner as DesignNodeObject;
                return dn.GetTransform(null);
            }

            /// <summary>
            /// Returns false when no grid frame is found, and the caller then draws no grid lines.
            /// </summary>
            public bool CreateDimensionInfo()
            {
                Pelretec.Design.StructDomain.FrameWork framewor = FindFrameWork();
                if (framewor == null)
                {
                    return false;
                }

                FiltStructSection(framewor);
                
                return true;
            }

            void FiltStructSection(Pelretec.Design.StructDomain.FrameWork frameWorks)
            {
                int line;
                // Reads sections only two levels down: direct children of the frame's children.
                foreach (NodeObject topObjects in frameWorks.SubObjects)
                {
                    foreach (NodeObject childrenObjet in topObjects.SubObjects)
                    {
                        StructSection section = childrenObjet as StructSection;
                        if (section != null)
                        {
                            GeTransformation3d trans = this.GetAbsoluteLocationTrans(section);
                            // Section ends are compared in absolute model space before they are
                            // projected.
                            GePoint3d startPt = section.StartPosition.Transformed(trans);
                            GePoint3d endPt = section.EndPosition.Transformed(trans);
                            GeDirection3d dir = new GeDirection3d(new GeVector3d(startPt, endPt));
                            // Sections running along the projection within 0.01 are skipped, since
                            // they project to a point.
                            if (dir.IsParallelTo(m_planEntity.ProjectInfo.ProjectionDir, 0.010000))
                            {
                                continue;
                            }

                            // Results of 0, sections whose midpoint is outside the grown view, are
                            // dropped.
                            line = this.LineAccrossView(startPt, endPt);
                            if (line == 1)
                            {
                                // Draft-horizontal sections are spaced vertically, so they are
                                // dimensioned on the left side. Draft-vertical sections are
                                // dimensioned on the top.
                                this.AddStructSection(section, this.m_listStructSectionLeft, m_planEntity.ProjectInfo.ProjectionDir);
                            }
                            else if (line == 2)
                            {
                                this.AddStructSection(section, this.m_listStructSectionTop, m_planEntity.ProjectInfo.ProjectionDir);
                            }
                        }
                    }
                }
                // One grid line cannot form a dimension chain, so a side with fewer than two
                // sections is emptied rather than drawn alone.
                if (m_listStructSectionTop.Count < 2)
                {
                    this.m_listStructSectionTop.Clear();
                }
                if (m_listStructSectionLeft.Count < 2)
                {
                    this.m_listStructSectionLeft.Clear();
                }
            }

            /// <summary>
            /// Deduplicates sections that share a start position on the two axes other than the
            /// projection axis. Of such duplicates, the one with the smaller coordinate along the
            /// projection axis is kept. Comparison is exact equality on doubles, so positions that
            /// differ by rounding count as distinct lines.
            /// </summary>
            void AddStructSection(StructSection section, System.Collections.Generic.List<StructSection> listToAdd, GeDirection3d dir)
            {
                // The positions compared here are the stored StartPosition values, without the
                // owner transform used in FiltStructSection. For a view along Y, starts (5000, 0,
                // 300) and (5000, 200, 300) share X and Z, and the one with Y 0 is kept.
                for (int i = 0; i < listToAdd.Count; i++)
                {
                    StructSection curSection = listToAdd[i];
                    if (dir.X == 0 && dir.Z == 0)
                    {
                        if (curSection.StartPosition.X == section.StartPosition.X && curSection.StartPosition.Z == section.StartPosition.Z)
                        {
                            if (curSection.StartPosition.Y > section.StartPosition.Y)
                            {
                                listToAdd[i] = section;
                            }
                            return;
                        }
                    }
                    else if (dir.Y == 0 && dir.Z == 0)
                    {
                        if (curSection.StartPosition.Y == section.StartPosition.Y && curSection.StartPosition.Z == section.StartPosition.Z)
                        {
                            if (curSection.StartPosition.X > section.StartPosition.X)
                            {
                                listToAdd[i] = section;
                            }
                            return;
                        }
                    }
                    else
                    {
                        if (curSection.StartPosition.Y == section.StartPosition.Y && curSection.StartPosition.X == section.StartPosition.X)
                        {
                            if (curSection.StartPosition.Z > section.StartPosition.Z)
                            {
                                listToAdd[i] = section;
                            }
                            return;
                        }
                    }
                }

                listToAdd.Add(section);
            }

            /// <summary>
            /// Returns 1 when the section's draft midpoint lies inside the view grown by 15 units
            /// on each side and its ends differ in X by at least 0.01; returns 2 when it lies
            /// inside but is vertical in draft; returns 0 when it lies outside. For example, a view
            /// at X 100..300 accepts midpoints with X in 85..315.
            /// </summary>
            int LineAccrossView(GePoint3d ptStart, GePoint3d ptEnd)
            {
                // Both ends are converted to draft before the midpoint and orientation tests.
                ptEnd = m_planEntity.ModelToDraft(ptEnd);
                ptStart = m_planEntity.ModelToDraft(ptStart);
                
                double midX = (ptEnd.X + ptStart.X) / 2.000000;
                double midY = (ptEnd.Y + ptStart.Y) / 2.000000;
                
                double dbViewLeft;
                double dbViewRight;
                double dbViewTop;
                double dbViewBottom;
                dbViewLeft = m_planEntity.EntityPoint.X;
                dbViewRight = m_planEntity.EntityPoint.X + m_planEntity.Width;
                dbViewTop = m_planEntity.EntityPoint.Y + m_planEntity.Hight;
                dbViewBottom = m_planEntity.EntityPoint.Y;
                double scaleSpacing = 15;
                if (midX > dbViewLeft - scaleSpacing && midX < dbViewRight + scaleSpacing && midY > dbViewBottom - scaleSpacing && midY < dbViewTop + scaleSpacing)
                {
                    // Ends at least 0.01 apart in draft X make the section horizontal in the
                    // drawing.
                    if (Math.Abs(ptStart.X - ptEnd.X) >= 0.010000)
                    {
                        return 1;
                    }

                    return 2;
                }
 
                return 0;
            }

            /// <summary>
            /// Only the first frame with purpose "GRID" is used. It is searched directly in draft
            /// nodes, three levels under a SITE, two under a ZONE, or one under a STRU, in the
            /// order the draft nodes are listed.
            /// </summary>
            Pelretec.Design.StructDomain.FrameWork FindFrameWork()
            {
                // The search stops at the first GRID frame found, even when later draft nodes
                // contain others.
                foreach (NodeObject area in m_planEntity.ViewProxy.ModelPropery.DraftNodes)
                {
                    if (area.Type == "FRMW")
                    {
                        Pelretec.Design.StructDomain.FrameWork r = area as Pelretec.Design.StructDomain.FrameWork;

                        // A FRMW placed directly in the draft nodes is used only when its purpose
                        // is GRID.
                        if (r.Purpose == "GRID")
                        {
                            return r;
                        }
                    }
                    else if (area.Type == "SITE")
                    {
                        // The SITE path walks three levels down, and a match at the third level
                        // ends the whole search.
                        foreach (NodeObject dn in area.SubObjects)
                        {
                            foreach (NodeObject dn2 in dn.SubObjects)
                            {
                                foreach (NodeObject dn3 in dn2.SubObjects)
                                {
                                    Pelretec.Design.StructDomain.FrameWork r = dn3 as Pelretec.Design.StructDomain.FrameWork;
                                    if (r != null && r.Purpose == "GRID")
                                    {
                                        return r;
                                    }
                                }
                            }
                        }
                    }
                    else if (area.Type == "ZONE")
                    {
                        foreach (NodeObject dn in area.SubObjects)
                        {
                            foreach (NodeObject dn2 in dn.SubObjects)
                            {
                                Pelretec.Design.StructDomain.FrameWork r = dn2 as Pelretec.Design.StructDomain.FrameWork;
                                if (r != null && r.Purpose == "GRID")
                                {
                                    return r;
                                }
                            }
                        }
                    }
                    else if (area.Type == "STRU")
                    {
                        foreach (NodeObject dn in area.SubObjects)
                        {
                            Pelretec.Design.StructDomain.FrameWork r = dn as Pelretec.Design.StructDomain.FrameWork;
                            if (r != null && r.Purpose == "GRID")
                            {
                                return r;
                            }
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Draws grid lines across the view with circled labels, and feeds one anchor per line into
        /// a struct-specific DimenInfoServer whose chains sit 20 units outside the box.
        /// </summary>
        private void CreateDimenFromStructInfo(StructDimenInfo info, PlanEntity planEntity)
        {
            DimenInfoServer structSectionDimen = new DimenInfoServer(
                mc_SpaceStructSections, mc_DimenLineShort, m_ColorStructSection);

            List<StructSection> listStructSectionTop = info.ListStructSectionTop;
            List<StructSection> listStructSectionLeft = info.ListStructSectionLeft;
            List<StructSection> listStructSectionBottom = info.ListStructSectionBottom;

            // Top and left already include the 20-unit offset. Bottom and right are the bare box
            // edges.
            double topView = planEntity.EntityPoint.Y + planEntity.Hight + mc_SpaceStructSections;
            double leftView = planEntity.EntityPoint.X - mc_SpaceStructSections;
            double bottomView = planEntity.EntityPoint.Y;
            double rightView = planEntity.EntityPoint.X + planEntity.Width;

            GmSet gmSetExtends = new GmSet();

            // One struct value is reused for every section. AddDimenInfo receives a copy each
            // time, because DimenInfo is a struct.
            DimenInfo dimenInfo = new DimenInfo();

            foreach (StructSection sect in listStructSectionLeft)
            {
                GeTransformation3d trans = info.GetAbsoluteLocationTrans(sect);
                // startPt comes from EndPosition and endPt from StartPosition, before the ordering
                // swap below.
                GePoint3d startPt = sect.EndPosition.Transformed(trans);
                GePoint3d endPt = sect.StartPosition.Transformed(trans);

                // Swaps X through sums so that startPt always holds the larger X. The extension
                // line then runs from left (endPt) to right (startPt).
                if (startPt.X < endPt.X)
                {
                    // For startPt.X 2 and endPt.X 7: start becomes 9, end becomes 9 − 7 = 2, and
                    // start becomes 9 − 2 = 7.
                    startPt.X += endPt.X;
                    endPt.X = startPt.X - endPt.X;
                    startPt.X -= endPt.X;
                }

                // The model-space point is kept before conversion, because GetDimenText measures
                // real distances between these points and not draft distances.
                GePoint3d realPt = endPt;
                startPt = planEntity.ModelToDraft(startPt);
                endPt = planEntity.ModelToDraft(endPt);

                GmLine line = new GmLine();
                gmSetExtends.Add(line);
                line.Color = m_ColorStructSection;
                // With EntityPoint.X 0 and Width 200, the grid line runs from X −25 to X 203.
                line.StartPoint = new GePoint3d(leftView - mc_DimenLineShort, endPt.Y, 0);
                line.EndPoint = new GePoint3d(rightView + 3, startPt.Y, 0);

                dimenInfo.ViewValue = endPt.Y;
                // The anchor sits on leftView, which is also the server's left dimension line, so
                // the extension line drawn later is just the 5-unit tick past it.
                dimenInfo.PtStartView = new GePoint3d(leftView, endPt.Y, 0);
                dimenInfo.PtStartReal = realPt;

                structSectionDimen.AddDimenInfo(dimenInfo, DimenInfoServer.ListType.eLeft);

                GmText text = new GmText();
                text.Color = m_ColorStructSection;
                text.AttachmentType = AttachmentType.MiddleRight;
                // The section's Description is the bubble text.
                text.Context = sect.Description;
                // Middle-right attachment makes the bubble end 3 units beyond the line's left end.
                text.Location = new GePoint3d(leftView - mc_DimenLineShort - mc_DimenLineTextHight, endPt.Y, 0);
                text.EnclosureShape = Graphics.GeometricModel.EnclosureShape.Circle;
                gmSetExtends.Add(text);
            }


            foreach (StructSection sect in listStructSectionTop)
            {
                GeTransformation3d trans = info.GetAbsoluteLocationTrans(sect);
                GePoint3d startPt = sect.EndPosition.Transformed(trans);
                GePoint3d endPt = sect.StartPosition.Transformed(trans);

                // Same swap on Y, so endPt is the lower end and startPt the upper end.
                if (startPt.Y > endPt.Y)
                {
                    startPt.Y += endPt.Y;
                    endPt.Y = startPt.Y - endPt.Y;
                    startPt.Y -= endPt.Y;
                }

                GePoint3d realPt = endPt;
                startPt = planEntity.ModelToDraft(startPt);
                endPt = planEntity.ModelToDraft(endPt);

                GmLine line = new GmLine();
                gmSetExtends.Add(line);
                line.Color = m_ColorStructSection;
                // Vertical grid lines run from 5 above the top dimension line down to 3 below the
                // box bottom.
                line.StartPoint = new GePoint3d(endPt.X, topView + mc_DimenLineShort, 0);
                line.EndPoint = new GePoint3d(startPt.X, bottomView - 3, 0);

                dimenInfo.ViewValue = endPt.X;
                // The anchor sits on the top dimension line, so its extension line is again only
                // the 5-unit tick.
                dimenInfo.PtStartView = new GePoint3d(endPt.X, topView, 0);
                dimenInfo.PtStartReal = realPt;

                structSectionDimen.AddDimenInfo(dimenInfo, DimenInfoServer.ListType.eTop);

                GmText text = new GmText();
                text.Color = m_ColorStructSection;
                text.AttachmentType = AttachmentType.BottomCenter;
                text.Context = sect.Description;
                text.Location = new GePoint3d(endPt.X, topView + mc_DimenLineShort + mc_DimenLineTextHight, 0);
                text.EnclosureShape = Graphics.GeometricModel.EnclosureShape.Circle;
                gmSetExtends.Add(text);
            }

            // Bottom lines are drawn only when there are at least two, and only when they fall at
            // least mc_SpaceStructSections inside the view edges, so labels stay clear of the
            // corners.
            if (listStructSectionBottom.Count > 1)
            {
                foreach (StructSection sect in listStructSectionBottom)
                {
                    GeTransformation3d trans = info.GetAbsoluteLocationTrans(sect);
                    GePoint3d startPt = sect.EndPosition.Transformed(trans);
                    GePoint3d endPt = sect.StartPosition.Transformed(trans);
                    GePoint3d realPt = endPt;
                    startPt = planEntity.ModelToDraft(startPt);
                    endPt = planEntity.ModelToDraft(endPt);

                    // With EntityPoint.X 0 and Width 200, leftView is −20, so lines are kept only
                    // for draft X in 0..180.
                    if (endPt.X < leftView + mc_SpaceStructSections ||
                        endPt.X > rightView - mc_SpaceStructSections)
                    {
                        continue;
                    }

                    GmLine line = new GmLine();
                    gmSetExtends.Add(line);
                    line.Color = m_ColorStructSection;
                    line.StartPoint = new GePoint3d(endPt.X, bottomView - mc_DimenLineShort, 0);
                    // With EntityPoint.Y 0 and Hight 100, topView is 120, so the line stops at Y
                    // 60.
                    line.EndPoint = new GePoint3d(startPt.X, (topView + bottomView) / 2.0, 0);

                    GmText text = new GmText();
                    text.Color = m_ColorStructSection;
                    text.AttachmentType = AttachmentType.TopCenter;
                    text.Context = sect.Description;
                    text.Location = new GePoint3d(endPt.X, bottomView - mc_DimenLineShort - mc_DimenLineTextHight, 0);
                    text.EnclosureShape = Graphics.GeometricModel.EnclosureShape.Circle;
                    gmSetExtends.Add(text);

                    // For a view direction that is not along a single axis, the bottom line is
                    // drawn but gets no dimension entry.
                    GeDirection3d dir = planEntity.ViewProxy.GetViewDirection();
                    if (dir.X == 0 && dir.Z == 0)
                    {
                        // View along Y: the bottom anchor is valued by its draft Y.
                        dimenInfo.ViewValue = endPt.Y;
                    }
                    else if (dir.Y == 0 && dir.Z == 0)
                    {
                        dimenInfo.ViewValue = endPt.X;
                    }
                    else
                    {
                        continue;
                    }

                    dimenInfo.PtStartView = new GePoint3d(endPt.X, bottomView, 0);
                    dimenInfo.PtStartReal = realPt;

                    structSectionDimen.AddDimenInfo(dimenInfo, DimenInfoServer.ListType.eBottom);
                }
            }

            // Grid lines and labels go in before the dimension chain that the same anchors feed.
            planEntity.GmStructSection.Add( gmSetExtends );

            // Only left and top lists, plus any bottom anchors, feed this chain. The right list of
            // this server receives nothing here.
            GmSet gmSetResult = structSectionDimen.CreateDimension(planEntity, m_Spec);
            planEntity.GmStructSection.Add(gmSetResult);
        }

        private void CreateStructSections(PlanEntity planEntity)
        {
            if (!m_Spec.PlanContent.CreateStructSection)
            {
                return;
            }

            // Grid lines are produced only for projections within 0.1 of a principal axis. An
            // oblique view gets none.
            GeDirection3d dir = planEntity.ProjectInfo.ProjectionDir;
            if (dir.IsParallelTo(GeDirection3d.DZ, 0.100000) || dir.IsParallelTo(GeDirection3d.DX, 0.100000) || dir.IsParallelTo(GeDirection3d.DY, 0.100000))
            {
                StructDimenInfo info = new StructDimenInfo(planEntity);
                // CreateDimenFromStructInfo runs only when a grid frame was found.
                bool res = info.CreateDimensionInfo();
                if (res)
                {
                    CreateDimenFromStructInfo(info, planEntity);
                }
            }
        }
		#endregion

        #region 差异符号核查
        /// <summary>
        /// Draws a spec-change flag where a visible pipe component's spec differs from that of the
        /// component before it in its branch. It runs only on pipe plans with TagXSpec on.
        /// </summary>
        private void CreateDifferenceSpecFlag( PlanEntity planEntity )
        {
			if ( m_Spec.PlanContent.PlanType != PlanType.ePipeLocation
				|| !m_Spec.PlanContent.DrawingPipe.TagXSpec )
			{
				return;
			}

			// Flags a spec change wherever a visible component's spec differs from the spec of its
			// predecessor in the branch. Comparison is by spec name with a leading '/' removed.
			foreach ( object nodeObj in planEntity.MapNodeToPlanObjects.Keys )
			{
				PipeComponent pipeComponent = nodeObj as PipeComponent;
				if ( pipeComponent == null )
					continue;

				PlanObject planObj = planEntity.MapNodeToPlanObjects[nodeObj];
				if ( !planObj.NodeVisible )
					continue;

				Pelretec.Design.Pipe.Branch branch = pipeComponent.Owner as Pelretec.Design.Pipe.Branch;
				if ( branch != null )
				{
					// The predecessor may be a branch end, and GetCurrentComponentSpec then reads
					// the branch Pspec.
					ITubeComponent tubeComponent = branch.Prev(pipeComponent);

					string sCurrentSpec = this.GetCurrentComponentSpec(pipeComponent);
					string sPrevSpec =  this.GetCurrentComponentSpec( tubeComponent );
					if ( sPrevSpec != null
						&& sCurrentSpec != null )
					{

                        // Spec names are compared with exact string equality, so case differences
                        // also raise a flag.
                        if ( sCurrentSpec != sPrevSpec )
                        {
                            GmSpecDifferenceFlag flag = new GmSpecDifferenceFlag();
                            // The flag sits at the component's arrive point in draft.
                            flag.Location = planEntity.ModelToDraft(pipeComponent.GetArrivePoint().Axis.Location);
                           
                            flag.LeftSpec = sPrevSpec;
                            flag.RightSpec = sCurrentSpec;
                            
                            // The threshold comes from the view scale and decides whether the pipe
                            // is drawn as a single or a double line.
                            double scale = m_Spec.PlanContent.GetSingleDoubleLineDivision(planEntity.ViewProxy.ModelPropery.Scale);

                            double dbOffsetDist = 0;
                            // Bores drawn below the single/double-line threshold get a fixed
                            // offset of 1; larger bores are offset by their drawn bore.
                            if ( pipeComponent.GetArrivePoint().Bore * planEntity.ViewProxy.ModelPropery.Scale < scale)
                            {
                                dbOffsetDist = 1;
                            }
                            else
                            {
                                dbOffsetDist = pipeComponent.GetArrivePoint().Bore * planEntity.ViewProxy.ModelPropery.Scale;
                            }

                            flag.OffsetDist = dbOffsetDist;
                            flag.UseOffsetDist = true;

                            // The text direction points back along the arrive direction, toward
                            // the previous spec.
                            flag.TextDirection = planEntity.ModelToDraft(-pipeComponent.GetArrivePoint().Axis.Direction);
                            flag.Color = m_ColorPipeDimension;

                            planEntity.GmDimensionSet.Add(flag);
                        }
					}
				}
			}
        }

        /// <summary>
        /// Branch ends take the branch Pspec; other components take their own Spref. Returns null
        /// when the reference does not resolve to an Spco or that Spco has no owning spec, and the
        /// caller then draws no flag.
        /// </summary>
        private string GetCurrentComponentSpec(ITubeComponent pipCom)
        {
            // Owner is read as a Branch for the Pspec of branch ends.
            Branch owner = pipCom.Owner as Branch;

            ObjectId sid = null;
            if (pipCom is BranchEndComponent)
            {
                sid = owner.Pspec;
            }
            else
            {
                PipeComponent comp = pipCom as PipeComponent;
                sid = comp.Spref;
            }

            Module module;
            // The catalogue module is opened on each call, which is twice for every visible
            // component checked.
            module = Application.Instance().ActiveProject.OpenModule(Module.CataModule);
            // The Spco is looked up by its reference id.
            Spco spco = module.Accessor.Get(sid) as Spco;
            if (spco == null)
            {
                return null;
            }

            NodeObject owningSpec = spco.GetOwnerSpec();
            if (owningSpec == null)
            {
                return null;
            }

            string s = owningSpec.Name;
            // Only one leading slash is removed: "/A1" gives "A1", and "//A1" gives "/A1".
            if (s != null && s.Length >= 1 && s[0] == '/')
            {
                s = s.Substring(1, s.Length - 1);
            }

            return s;
        }
        #endregion
    }
}
