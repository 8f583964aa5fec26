/*
 * Draws a north-arrow symbol inside a square layout cell whose side comes from a static width.
 * Subclasses build their geometry in local coordinates measured from BottomLeft, and Show shifts
 * the result to the cell's Point. NorthArrowForN rotates a polyline arrow and an N letter so they
 * follow the projected world Y axis. NorthArrowForXYZ draws projected X, Y and Z axes with labels.
 * It records which sides the axes point toward in flags, and its optional box and final shift both
 * read those flags. CreateEntity calls CreateNorthArrow before CreateBorder, and the XYZ box
 * depends on that order.
 */
using Pelretec.Draft.Layout;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.DraftCommon
{
    public abstract class NorthArrow : Cell
    {
        /// <summary>
        /// Shared by every instance as both the cell side and the measured size, so all north
        /// arrows are 50 by 50 units.
        /// </summary>
        private static double m_dbWidth = 50;

        GeDirection3d m_direction = GeDirection3d.DY;
        /// <summary>
        /// Starts at the origin and has no setter, so subclasses build geometry relative to it and
        /// Show moves it onto Point.
        /// </summary>
        GePoint3d m_pt3dBottomLeft = GePoint3d.Origin;
        bool m_bShowBox = false;

        public NorthArrow()
        {
            this.Width = m_dbWidth;
            this.Height = m_dbWidth;
        }

        public GeDirection3d Direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        protected GePoint3d BottomLeft
        {
            get { return m_pt3dBottomLeft; }
        }

        public bool ShowBox
        {
            get { return m_bShowBox; }
            set { m_bShowBox = value; }
        }

        /// <summary>
        /// The border is added only when ShowBox is set, and always after the arrow has been built.
        /// </summary>
        private GmSet CreateEntity()
        {
            GmSet entitySet = new GmSet();
            GmSet northArrowEntity = this.CreateNorthArrow();
            entitySet.Add(northArrowEntity);
            if (this.ShowBox == true)
            {
                entitySet.Add(CreateBorder());
            }
            return entitySet;
        }

        public override void Show(IGraphicSpace space)
        {
            GmEntity entity = this.CreateEntity();
            // Offset from the local origin to the cell position; with BottomLeft at the origin and
            // Point (120, 80) the set moves by (120, 80).
            GeVector3d vec = new GeVector3d(this.Point.X - this.BottomLeft.X, this.Point.Y - this.BottomLeft.Y, 0);
            entity.TransformBy(GeTransformation3d.Translation(vec));
            space.Show(entity, null);
        }

        protected abstract GmSet CreateNorthArrow();
        /// <summary>
        /// Ignores the constraint and always asks for the fixed square size.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(m_dbWidth, m_dbWidth);
        }

        protected abstract GmEntity CreateBorder();
    }

    public class NorthArrowForN : NorthArrow
    {
        public NorthArrowForN()
        { }
        protected override GmSet CreateNorthArrow()
        {
            GmSet outEntityset = new GmSet();
            // ms_array holds fractions of Width, so the arrow scales with the cell.
            GmSet arrow = CreateFromArray(ms_array);
            ProjectionInfo info = new ProjectionInfo();
            info.SetProject(this.Direction, 1);
            info.CalculateTransform();
            GeDirection3d prjDir = info.ProjectionDir;
            // When the view direction is within 0.01 of world Y, north has no usable on-screen
            // direction and no arrow set is returned.
            if (prjDir.IsParallelTo(GeDirection3d.DY, 0.01) == true)
            {
                return null;
            }
            // Maps world Y into view space, giving where north points on the drawing.
            GeDirection3d prjvDir = info.Transform * GeDirection3d.DY;
            GeDirection3d refAxis = GeDirection3d.DZ;
            // Despite its name this is the cell centre (0.5 Width, 0.5 Width), the pivot for the
            // rotation.
            GePoint3d topLeft = new GePoint3d(0.5 * this.Width + this.BottomLeft.X, 0.5 * this.Width + this.BottomLeft.Y, 0);
            GeDirection3d ydir = GeDirection3d.DY;
            // Signed angle from screen up to projected north, measured about Z; the arrow is
            // rotated by it about the centre.
            double dbAngle = ydir.AngleWithRefTo(prjvDir, refAxis);
            GeTransformation3d trans = GeTransformation3d.Rotation(new GeAxis3d(topLeft, refAxis), dbAngle);
            arrow.TransformBy(trans);
            //作N字母
            double xPos = 0.5 - System.Math.Sin(dbAngle) * 0.4;
            // Places the letter 0.4 Width from the centre along the rotated north direction; at
            // angle 0 this gives (0.5, 0.9), and at an angle of pi/2 it gives (0.1, 0.5).
            double yPos = 0.5 + System.Math.Cos(dbAngle) * 0.4;
            GmSet Letter = CreateChar(xPos, yPos);

            outEntityset.Add(arrow);
            outEntityset.Add(Letter);

            return outEntityset;
        }

        /// <summary>
        /// Coordinate tables read by CreateFromArray as x,y pairs in fractions of Width, where a -1
        /// starts a new polyline.
        /// </summary>
        private static double[] ms_char = {  0.025, 0.025, 0.075, 0.025,-1,
								  0.05,  0.025,  0.05,  0.175,  0.15, 0.025,
							     0.15, 0.175,-1,0.125, 0.175,0.175, 0.175 };
        private static double[] ms_array = { 0.5, 0.75, 0.25, 0.5, 0.4, 0.55, 0.4, 0.05, 0.6, 0.05, 0.6, 0.55, 0.75, 0.5, 0.5, 0.75 };
        private static double[] ms_border = { 0, 0, 0, 1, 1, 1, 1, 0, 0.005, 0, 0.005, 0.995, 0.995, 0.995, 0.995, 0.005, 0.01, 0.005 };
        
        protected override GmEntity CreateBorder()
        {
            return CreateFromArray(ms_border);

        }


        /// <summary>
        /// Builds one polyline per run of pairs between -1 markers; with Width 50 and BottomLeft at
        /// the origin, the pair (0.5, 0.75) becomes point (25, 37.5).
        /// </summary>
        private GmSet CreateFromArray(double[] array)
        {
            GmSet entities = new GmSet();
            Gm3dPolyline poly = new Gm3dPolyline();
            entities.Add(poly);
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] >= 0)
                {
                    double x = array[i] * Width + BottomLeft.X;
                    double y = array[i + 1] * Width + BottomLeft.Y;
                    poly.PointList.Add(new GePoint3d(x, y, 0));
                    // Skips the y value that has just been consumed so the next pass reads the
                    // following x.
                    i++;
                }
                else
                {
                    // Each negative entry closes the current run and opens a fresh polyline.
                    poly = new Gm3dPolyline();
                    entities.Add(poly);
                }
            }
            return entities;
        }

        private GmSet CreateChar(double xPos, double yPos)
        {
            GmSet em = CreateFromArray(ms_char);
            // The letter table is treated as sitting at (0.1, 0.1) of the cell, and the set is
            // translated so that spot lands on (xPos, yPos); with Width 50 and xPos 0.5, yPos 0.9
            // the offset is (20, 40).
            GePoint3d oldPos = new GePoint3d(0.1 * Width + BottomLeft.X, 0.1 * Width + BottomLeft.Y, 0);
            GePoint3d newPos = new GePoint3d(xPos * Width + BottomLeft.X, yPos * Width + BottomLeft.Y, 0);
            em.TransformBy(GeTransformation3d.Translation(newPos - oldPos));
            return em;
        }
    }

    public class NorthArrowForXYZ : NorthArrow
    {
        /// <summary>
        /// Set by ModifyBoder to 1 when some projected axis points toward that side; CreateBorder
        /// and TransNorthArrow read them.
        /// </summary>
        int m_nLeftFlag;
        int m_nRightFlag;
        int m_nTopFlag;
        int m_nBottomFlag;

        protected override GmSet CreateNorthArrow()
        {
            // Flags are cleared on each build so a previous direction leaves no trace in the box
            // size or shift.
            m_nLeftFlag = m_nRightFlag = m_nTopFlag = m_nBottomFlag = 0;
            ProjectionInfo info = new ProjectionInfo();
            info.SetProject(Direction,1);
            info.CalculateTransform();
            GmSet entitySet = new GmSet();

            entitySet.Add(CreateAxis(info, GeDirection3d.DX,"X"));
            entitySet.Add(CreateAxis(info, GeDirection3d.DY, "Y"));
            entitySet.Add(CreateAxis(info, GeDirection3d.DZ, "Z"));
            // Runs after all three axes have set their flags.
            TransNorthArrow(entitySet);
            return entitySet;
        }

        private GmEntity CreateAxis(ProjectionInfo info, GeDirection3d vDir, string strDesc)
        {
            GeDirection3d prjDir = info.ProjectionDir;
            // An axis within 0.001 of the viewing direction projects to a point and is not drawn.
            if (prjDir.IsParallelTo(vDir, 0.001) == true)
            {
                return null;
            }

            GmText text = null;
            GmEntity entity = CreateAxis(strDesc, out text);
            GeDirection3d newDir = info.Transform * vDir;
            // Records which sides this projected axis points to before the axis is rotated into
            // place.
            ModifyBoder(newDir);
            GeDirection3d refAxis = GeDirection3d.DZ;
            GePoint3d vec = new GePoint3d(0.5 * Width + this.BottomLeft.X, 0.5 * Width + this.BottomLeft.Y, 0);

            GeTransformation3d trans = GeTransformation3d.Translation(vec - GePoint3d.Origin);
            double angle = GeDirection3d.DY.AngleWithRefTo(newDir, refAxis);
            // Combines a rotation about the local origin by the angle from screen up to the
            // projected axis with a move to the cell centre.
            trans *= GeTransformation3d.Rotation(new GeAxis3d(GePoint3d.Origin, refAxis), angle);

            entity.TransformBy(trans);
            // Reset after the transform so the label stays horizontal whatever the axis angle.
            text.Direction = GeDirection3d.DX;
            return entity;
        }

        /// <summary>
        /// Builds an upward axis from the origin of length 0.35 m_dWidth, with an arrowhead 15% of
        /// that length deep and 5% half-wide, and the label 0.04 m_dWidth above the tip.
        /// </summary>
        private GmEntity CreateAxis(string strValue, out GmText text)
        {
            GmSet entitySet = new GmSet();
            double dbmHeight = m_dWidth * 0.35;
            double dbEdge = dbmHeight * 0.05;
            double dbRad = dbmHeight * 0.15;
            GePoint3d End = new GePoint3d(0, dbmHeight, 0);
            GmLine lineBase = new GmLine(GePoint3d.Origin, End);
            GmLine lineLeft = new GmLine(End, new GePoint3d(End.X - dbEdge, End.Y - dbRad, End.Z));
            GmLine lineRight = new GmLine(End, new GePoint3d(End.X + dbEdge, End.Y - dbRad, End.Z));
            GmLine lineRefer = new GmLine(new GePoint3d(End.X - dbEdge, End.Y - dbRad, End.Z), new GePoint3d(End.X + dbEdge, End.Y - dbRad, End.Z));
            text = CreateText(strValue, End + new GeVector3d(0, m_dWidth * 0.04, 0));
            entitySet.Add(lineBase);
            entitySet.Add(lineLeft);
            entitySet.Add(lineRight);
            entitySet.Add(lineRefer);
            entitySet.Add(text);

            return entitySet;
        }

        private GmText CreateText(string strDesc,GePoint3d loc)
        {
            GmText text = new GmText();
            text.Context = strDesc;
            text.Location = loc;
            // Text height scales with the cell width, and the label sits on the point by its
            // bottom centre.
            text.Height = m_dWidth * 0.07;
            text.AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.BottomCenter;
            return text;
        }

        protected override GmEntity CreateBorder()
        {
            GePoint3d Pos = BottomLeft;
            // The outline starts at the top-left corner and runs right, down, left and back up.
            GePoint3d point = new GePoint3d(Pos.X, BottomLeft.Y + m_dHeight, BottomLeft.Z);
            // Each set flag adds half the cell, so the box is half or full width or height; with
            // only the right and top flags set it covers the upper half of the width and the upper
            // half of the height, which is the top-right quarter.
            GeVector3d widthVec = new GeVector3d((m_dWidth / 2.0) * (m_nLeftFlag + m_nRightFlag), 0, 0);
            GeVector3d heightVec = new GeVector3d(0, (m_dHeight / 2.0) * (m_nTopFlag + m_nBottomFlag), 0);

            Gm3dPolyline poly = new Gm3dPolyline();
            poly.PolylineType = PolylineType.Polyline;

            poly.PointList.Add(point);
            point = point + widthVec;
            poly.PointList.Add(point);
            point = point - heightVec;
            poly.PointList.Add(point);
            point = point - widthVec;
            poly.PointList.Add(point);
            point = point + heightVec;
            poly.PointList.Add(point);

            return poly;
        }

        private void ModifyBoder(GeDirection3d newDir)
        {
            // Components within 0.01 of zero set no flag, so an axis pointing straight up marks
            // only the top.
            if (newDir.X > 0.01)
            {
                m_nRightFlag = 1;
            }
            else if (newDir.X < -0.01)
            {
                m_nLeftFlag = 1;
            }
            if (newDir.Y > 0.01)
            {
                m_nTopFlag = 1;
            }
            else if(newDir.Y < -0.01)
            {
                m_nBottomFlag = 1;
            }
        }
        /// <summary>
        /// Later checks overwrite earlier ones: with the left flag set and the right flag clear X
        /// becomes -0.06 m_dWidth, and with only the right flag set X becomes -0.44 m_dWidth. Y
        /// follows the same pattern, giving 0.06 or 0.44 m_dHeight.
        /// </summary>
        private void TransNorthArrow(GmSet set)
        {
            GeVector3d vec = new GeVector3d();
            if (m_nLeftFlag == 0)
            {
                vec.X = -m_dWidth*0.44;
            }
            if (m_nRightFlag == 0)
            {
                vec.X = -m_dWidth * 0.06;
            }
            if (m_nTopFlag == 0)
            {
                vec.Y = m_dHeight * 0.44;
            }
            if (m_nBottomFlag == 0)
            {
                vec.Y = m_dHeight * 0.06;
            }
            set.TransformBy(GeTransformation3d.Translation(vec));
        }
    }
}
