/*
 * StructSection models a straight structural member. It stores start and end points in its owner's
 * frame, plus a cut-plane direction at each end. Its geometry is built in a local frame where the
 * member runs from the origin along +Z for its length. GetTransform maps that frame into the
 * owner: it places it at the start along the member direction, turns it by Bangle and shifts it by
 * the justification-line offset. The display entity, the numbered grip and snap points and the WCS
 * helpers all pass through that transform. Edits rewrite the two endpoints in the owner frame;
 * split and merge also re-place child design objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Drawing.Drawing2D;
using System.IO;
using System.Drawing.Imaging;
using System.Security.Permissions;

using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design.StructDomain
{
    public class StructSection : StructSectionBase, IScaleable, IStretchable, ISplitable, IDeleteLinkObject
    {

        /// <summary>
        /// Plain backing stores for SSTX and SENX; none of the geometry in this class reads them.
        /// </summary>
        protected double m_dbSSTX;
        protected double m_dbSENX;

        /// <summary>
        /// Backing store for Drgpriority, starting at 0 until set.
        /// </summary>
        protected double m_dbDrgpriority = 0;
        /// <summary>
        /// Endpoints are held in the owner's coordinate frame: the WCS helpers below map them
        /// through the owner's GetTransform(null) to reach world coordinates.
        /// </summary>
        protected Pelretec.Graphics.GeometricProcessor.GePoint3d m_ptStartPosition;
        protected Pelretec.Graphics.GeometricProcessor.GePoint3d m_ptEndPosition;
        /// <summary>
        /// Default cut directions are +Z at the start and -Z at the end; GetCutDirection maps them
        /// into the local frame and replaces any that face away from the member.
        /// </summary>
        protected Pelretec.Graphics.GeometricProcessor.GeDirection3d m_vStartDrn = Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;
        protected Pelretec.Graphics.GeometricProcessor.GeDirection3d m_vEndDrn = -Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;
        public StructSection()
        {
            // A new section takes its colour from the global steel colour setting, through the
            // same override used by GetColorBySetting.
            Color = GetColorBySetting();
        }

        protected override Pelretec.Graphics.GeometricModel.Color GetColorBySetting()
        {
            // Every section, whatever its purpose, reads the one configured steel colour.
            return Pelretec.FrameWork.Config.GlobalConfig.Instance.ColorConfig.SteelColor;
        }
        public override string GetGlobalType()
        {
            // A "WALL" Gtype wins over any purpose. Otherwise a matching purpose picks the type,
            // with XGRID and YGRID both giving GRIDLINE. A null or unmatched purpose falls through
            // to the base class, so a Purpose of BEAM yields BEAM unless Gtype is "WALL".
            string strPurpose = Purpose;
            if ("WALL" == Gtype)
            {
                return PdmsTypeManager.STWALL;
            }
            else if (strPurpose != null)
            {
                if (strPurpose == PdmsTypeManager.BEAM)
                    return PdmsTypeManager.BEAM;
                else if (strPurpose == PdmsTypeManager.COLUMN)
                    return PdmsTypeManager.COLUMN;
                else if (strPurpose == PdmsTypeManager.XGRID)
                    return PdmsTypeManager.GRIDLINE;
                else if (strPurpose == PdmsTypeManager.YGRID)
                    return PdmsTypeManager.GRIDLINE;
            }

            return base.GetGlobalType();
        }
        public override string Type
        {
            get
            {
                // The type string is fixed at SCTN and the setter below discards any assigned
                // value.
                return PdmsTypeManager.SCTN;
            }

            set
            {
            }
        }


        [Browsable(false)]
        public override Pelretec.Graphics.GeometricProcessor.GePoint3d Pos
        {
            // Placement comes from StartPosition and EndPosition, so Pos is pinned to the origin,
            // hidden from the property grid, and its setter ignores input.
            get
            {
                return new Pelretec.Graphics.GeometricProcessor.GePoint3d(0, 0, 0);
            }
            set
            {
            }
        }


        [Browsable(false)]
        public override Pelretec.Graphics.GeometricProcessor.GeDirection3d DirY
        {
            // DirY and DirZ are fixed to the global Y and Z axes. Orientation is instead derived
            // from the endpoints and Bangle inside GetTransform, so assignments are ignored.
            get
            {
                return Pelretec.Graphics.GeometricProcessor.GeDirection3d.DY;
            }
            set
            {
            }
        }

        [Browsable(false)]
        public override Pelretec.Graphics.GeometricProcessor.GeDirection3d DirZ
        {
            get
            {
                return Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;

            }
            set
            {

            }
        }

        [Browsable(false)]
        public virtual double SSTX
        {
            // SSTX and SENX simply read and write their backing fields with no validation.
            get { return m_dbSSTX; }
            set { m_dbSSTX = value; }
        }

        [Browsable(false)]
        public virtual double SENX
        {
            get { return m_dbSENX; }
            set { m_dbSENX = value; }
        }

        [Browsable(false)]
        public virtual double Drgpriority
        {
            get { return m_dbDrgpriority; }
            set { m_dbDrgpriority = value; }
        }
        // 起点
        [DisplayName("起点")]
        [Category("方位")]
        [Description("起点")]
        public virtual Pelretec.Graphics.GeometricProcessor.GePoint3d StartPosition
        {
            get
            {
                // Returns the stored owner-frame start point. Setting it does not touch the cut
                // directions, so callers that need square ends reset StartDrn and EndDrn
                // themselves, as Stretch does.
                return m_ptStartPosition;
            }
            set
            {
                m_ptStartPosition = value;
            }
        }
        // 终点
        [DisplayName("终点")]
        [Category("方位")]
        [Description("终点")]
        public virtual Pelretec.Graphics.GeometricProcessor.GePoint3d EndPosition
        {
            get
            {
                return m_ptEndPosition;
            }
            set
            {
                m_ptEndPosition = value;
            }
        }

        [DisplayName("起点切割面方向")]
        [Category("方位")]
        [Description("起点切割面方向")]
        public virtual Pelretec.Graphics.GeometricProcessor.GeDirection3d StartDrn
        {
            get
            {
                // The start cut direction is stored in the owner frame; CreateEntity and the
                // grip-point code read it only through GetCutDirection.
                return m_vStartDrn;
            }
            set
            {
                m_vStartDrn = value;
            }
        }

        [DisplayName("终点切割面方向")]
        [Category("方位")]
        [Description("终点切割面方向")]
        public virtual Pelretec.Graphics.GeometricProcessor.GeDirection3d EndDrn
        {
            get
            {
                return m_vEndDrn;
            }
            set
            {
                m_vEndDrn = value;
            }
        }



        // 横截面高度
        [DisplayName("长度")]
        [Category("方位")]
        [Description("长度")]
        [NoCopy]
        public virtual double Height
        {
            // Length is the distance between the two stored endpoints; it is not cached, so it
            // follows any change to either point at once.
            get
            {
                return (EndPosition - StartPosition).Magnitude;
            }
            set
            {
                // Setting the length keeps the start and the member direction and rescales the
                // end. For example, start (0,0,0) and end (3,4,0) give length 5; setting 10 scales
                // by 2 and moves the end to (6,8,0).
                Pelretec.Graphics.GeometricProcessor.GeVector3d vector = m_ptEndPosition - m_ptStartPosition;
                double len = vector.Magnitude;
                // A zero-length member has no direction to scale, so the end is placed the
                // requested distance straight up the owner's Z from the start.
                if (len == 0)
                {
                    m_ptEndPosition = new Pelretec.Graphics.GeometricProcessor.GePoint3d(m_ptStartPosition.X, m_ptStartPosition.Y, m_ptStartPosition.Z + value);
                    return;
                }
                vector.Scale((value / len));

                m_ptEndPosition = m_ptStartPosition + vector;
            }
        }

        public override double Elevation
        {
            // Elevation is the world Z of the start point. The owner's full transform is applied,
            // or identity when the owner is not a DesignNodeObject.
            get
            {
                Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
                DesignNodeObject owner = Owner as DesignNodeObject;
                if (owner != null)
                {
                    transform = owner.GetTransform(null);
                }

                Pelretec.Graphics.GeometricProcessor.GePoint3d pos = transform * StartPosition;
                return pos.Z;
            }
            set
            {
                // Setting the elevation shifts both ends by the same world Z offset, then maps
                // them back into the owner frame. For example, with the start at world Z 100 and
                // the end at 250, setting 300 gives an offset of 200 and moves the end to 450.
                Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
                DesignNodeObject owner = Owner as DesignNodeObject;
                if (owner != null)
                {
                    transform = owner.GetTransform(null);
                }

                Pelretec.Graphics.GeometricProcessor.GePoint3d pos = transform * StartPosition;
                Pelretec.Graphics.GeometricProcessor.GePoint3d posEnd = transform * EndPosition;
                double dis = value - pos.Z;
                pos.Z = value;
                posEnd.Z = posEnd.Z + dis;
                StartPosition = pos.Transformed(transform.Inverted());
                EndPosition = posEnd.Transformed(transform.Inverted());

            }
        }

        // 创建中心中线对象
        protected Pelretec.Graphics.GeometricModel.GmLine CreateLine()
        {
            // The line is built in the local frame, from the origin up +Z for the current length;
            // callers translate it by the justification offset and GetTransform places it in the
            // model.
            Pelretec.Graphics.GeometricModel.GmLine line = new Pelretec.Graphics.GeometricModel.GmLine();

            double height = (EndPosition - StartPosition).Magnitude;
            line.StartPoint = Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin;
            line.EndPoint = new Pelretec.Graphics.GeometricProcessor.GePoint3d(0, 0, height);
            line.CenterLineFlag = true;

            return line;
        }

        // 中线对象
        protected Pelretec.Graphics.GeometricModel.GmLine CreateCenterLine()
        {
            // Marks the line as a plain centre line with no tube and no obstruction, so it adds no
            // solid or clash geometry.
            Pelretec.Graphics.GeometricModel.GmLine line = CreateLine();
            line.CenterLineFlag = true;
            line.TubeFlag = false;
            line.ObstructionFlag = Pelretec.Graphics.GeometricModel.Obstruction.NoObstruction;
            return line;
        }


        // 创建物体根本元素
        public override Pelretec.Graphics.GeometricModel.GmEntity CreateEntity()
        {
            // Without a section profile (Spref), or when steel is set to show as lines, only the
            // centre line is returned. It is shifted to the justification-line location that
            // GetTransform later subtracts again.
            if (Spref == null || Pelretec.FrameWork.Config.GlobalConfig.Instance.Steelwork.ShowAsLine)
            {
                // 需要获取起点父结点中起点位置
                Pelretec.Graphics.GeometricModel.GmPPoint pln = GetOrignPLine(Jusline);
                Pelretec.Graphics.GeometricProcessor.GePoint3d pos = Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin;
                if (pln != null)
                {
                    Pelretec.Graphics.GeometricProcessor.GeAxis3d axis = pln.Axis;
                    pos = axis.Location;
                }

                Pelretec.Graphics.GeometricModel.GmLine line = CreateLine();
                line.TransformBy(Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Translation(pos.ToVector()));
                return line;
            }
            else
            {
                // A member shorter than 1e-10 yields no entity, so nothing is drawn for a
                // degenerate section.
                if (Height < 1e-10)
                {
                    return null;
                }
                Pelretec.Graphics.GeometricProcessor.GeDirection3d startDir = Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;
                Pelretec.Graphics.GeometricProcessor.GeDirection3d endDir = -Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;
                // Cut directions are converted into the local frame here, since the structural
                // bodies below take them relative to the local +Z axis.
                GetCutDirection(ref startDir, ref endDir);

                double height = Height;

                Pelretec.Graphics.GeometricModel.GmSet rSet = new Pelretec.Graphics.GeometricModel.GmSet();
                // The base class supplies the profile geometry; the code expects it to be a set
                // whose portions include the extruded bodies.
                Pelretec.Graphics.GeometricModel.GmEntity pSect = base.CreateEntity();
                if (pSect == null)
                {
                    return null;
                }
                Pelretec.Graphics.GeometricModel.GmSet pSet = pSect as Pelretec.Graphics.GeometricModel.GmSet;
                // 需要获取起点父结点中起点位置
                Pelretec.Graphics.GeometricModel.GmPPoint pln = GetOrignPLine(Jusline);
                Pelretec.Graphics.GeometricProcessor.GePoint3d pos = Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin;
                if (pln != null)
                {
                    pos = pln.Axis.Location;
                }

                // The centre line is shifted by the same justification offset as the simple-line
                // branch, so both display modes draw the axis in the same place.
                Pelretec.Graphics.GeometricModel.GmLine centerLine = CreateCenterLine();
                centerLine.TransformBy(Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Translation(pos.ToVector()));
                pSet.Add(centerLine);

                foreach (Pelretec.Graphics.GeometricModel.GmEntity ent in pSet.Portions)
                {
                    // Each structural body is given the cut centre, the length and the two cut
                    // directions, so its ends are trimmed to the planes held in StartDrn and
                    // EndDrn.
                    if (ent is GmStructalBody)
                    {
                        GmStructalBody body = ent as GmStructalBody;
                        body.CutCenter = pos;
                        body.Height = height;
                        body.StartDirection = startDir;
                        body.EndDirection = endDir;
                    }
                }

                rSet.Add(pSect);

                Pelretec.Graphics.GeometricModel.GmSet allData = new Pelretec.Graphics.GeometricModel.GmSet();
                // Fittings and primitives are collected in a separate set flagged IsPlus = false,
                // kept apart from the profile set in the result.
                allData.IsPlus = false;

                foreach (Pelretec.FrameWork.NodeObject subObj in SubObjects)
                {
                    if (subObj is StructFitting)
                    {
                        Pelretec.Design.StructDomain.StructFitting fitting = subObj as Pelretec.Design.StructDomain.StructFitting;
                        // Passing this section's own type stops the owner chain here, because
                        // GetTransform returns identity when asked with its own type. The fitting
                        // therefore lands in this section's local frame.
                        Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans = fitting.GetTransform(GetType());
                        Pelretec.Graphics.GeometricModel.GmEntity pEnt = fitting.CreateNEntity();
                        if (pEnt != null)
                        {
                            pEnt.TransformBy(trans);
                            allData.Add(pEnt);
                        }
                        continue;
                    }
                    else if (subObj is Pelretec.Design.Primitives.DesPrimitive)
                    {
                        Pelretec.Design.Primitives.DesPrimitive pPrimitive = subObj as Pelretec.Design.Primitives.DesPrimitive;
                        // Primitives are built by the factory and placed the same way, with the
                        // owner chain cut off at this section; children of any other kind add no
                        // geometry.
                        Pelretec.Graphics.GeometricModel.GmEntity pEnt = Pelretec.Design.Primitives.DesPrimitiveFactory.Create(pPrimitive);
                        pEnt.TransformBy(pPrimitive.GetTransform(GetType()));
                        allData.Add(pEnt);
                        continue;
                    }
                }
                rSet.Add(allData);
                return rSet;
            }
        }

        private void GetCutDirection(ref GeDirection3d startDir, ref GeDirection3d endDir)
        {
            // The inverse of the transform up to the owner's type maps the stored owner-frame cut
            // directions into the local frame, where the member runs along +Z.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform = GetTransform(Owner.GetType());
            transform.Invert();
            startDir = transform * StartDrn;
            // A start direction at 90 degrees or more from +Z would cut back across the member, so
            // it is replaced by a square cut. For example, a mapped direction of (0,0,-1) is 180
            // degrees away and becomes +Z.
            if (startDir.AngleTo(GeDirection3d.DZ) >= Math.PI / 2.0)
            {
                startDir = GeDirection3d.DZ;
            }

            endDir = transform * EndDrn;
            // The end direction is held against -Z in the same way, so the end cut always faces
            // out past the far end.
            if (endDir.AngleTo(-GeDirection3d.DZ) >= Math.PI / 2.0)
            {
                endDir = -GeDirection3d.DZ;
            }
        }
        // 获得WCS坐标的起点位置
        public Pelretec.Graphics.GeometricProcessor.GePoint3d StartPositionWCS()
        {
            // Maps the owner-frame start into world coordinates with the owner's full transform;
            // with no DesignNodeObject owner the stored point is returned as is.
            Pelretec.Graphics.GeometricProcessor.GePoint3d pt = StartPosition;
            DesignNodeObject owner = Owner as DesignNodeObject;
            if (owner != null)
            {
                pt = pt.Transformed(owner.GetTransform(null));
            }
            return pt;
        }

        // 以WCS坐标设置起点位置
        public void SetStartPositionWCS(Pelretec.Graphics.GeometricProcessor.GePoint3d point)
        {
            // Converts a world point into the owner frame with the inverse owner transform before
            // storing it, so this pairs with StartPositionWCS.
            DesignNodeObject owner = Owner as DesignNodeObject;
            if (owner != null)
            {
                point.Transform(owner.GetTransform(null).Inverted());
            }
            StartPosition = point;
        }

        // 以WCS坐标设置终点位置
        public void SetEndPositionWCS(Pelretec.Graphics.GeometricProcessor.GePoint3d point)
        {
            DesignNodeObject owner = Owner as DesignNodeObject;
            if (owner != null)
            {
                point.Transform(owner.GetTransform(null).Inverted());
            }
            EndPosition = point;
        }

        // 获得WCS坐标的终点位置
        public Pelretec.Graphics.GeometricProcessor.GePoint3d EndPositionWCS()
        {
            Pelretec.Graphics.GeometricProcessor.GePoint3d pt = EndPosition;
            DesignNodeObject owner = Owner as DesignNodeObject;
            if (owner != null)
            {
                pt = pt.Transformed(owner.GetTransform(null));
            }
            return pt;
        }

        // 获得WCS坐标的方向
        public Pelretec.Graphics.GeometricProcessor.GeDirection3d DirectionWCS()
        {
            // The world direction runs from the world start to the world end, which takes in any
            // rotation in the owner chain; DirectionUCS gives the same direction without the owner
            // transform.
            return new Pelretec.Graphics.GeometricProcessor.GeDirection3d(EndPositionWCS() - StartPositionWCS());
        }

        // 获得父坐标系中的方向
        public Pelretec.Graphics.GeometricProcessor.GeDirection3d DirectionUCS()
        {
            return new Pelretec.Graphics.GeometricProcessor.GeDirection3d(EndPosition - StartPosition);
        }
        #region impl IConnectable

        public override System.Collections.Generic.IList<Pelretec.Graphics.GeometricModel.GmPPoint> GetConnectPointSet()
        {
            // Connection points and snap points are the same numbered set: the two ends followed
            // by any secondary nodes.
            return GetPointSet();
        }

        #endregion


        #region impl ISnapable

        public override System.Collections.Generic.IList<Pelretec.Graphics.GeometricModel.GmPPoint> GetSnapPointSet()
        {
            return GetPointSet();
        }

        #endregion

        #region impl IPointable

        public override Pelretec.Graphics.GeometricModel.GmPPoint GetPoint(int nIndex)
        {
            System.Collections.Generic.IList<Pelretec.Graphics.GeometricModel.GmPPoint> vPts = new System.Collections.Generic.List<Pelretec.Graphics.GeometricModel.GmPPoint>();
            // A null type never equals this class's type, so GetTransform(null) applies the whole
            // chain and the point comes out in world coordinates.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform = GetTransform(null);
            Pelretec.Graphics.GeometricProcessor.GeDirection3d startDir = Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;
            Pelretec.Graphics.GeometricProcessor.GeDirection3d endDir = -Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;

            GetCutDirection(ref startDir, ref endDir);

            Pelretec.Graphics.GeometricModel.GmPPoint pln = GetOrignPLine(Jusline);
            Pelretec.Graphics.GeometricProcessor.GeVector3d posVector = Pelretec.Graphics.GeometricProcessor.GeVector3d.OrignAxis;
            if (pln != null)
            {
                posVector = pln.Axis.Location.ToVector();
            }

            Pelretec.Graphics.GeometricModel.GmPPoint pt = new Pelretec.Graphics.GeometricModel.GmPPoint();
            pt.Number = nIndex;
            // Point 1 sits at the start and point 2 at the far end, both moved by the
            // justification offset. Their axis points opposite to the cut direction, so out of the
            // member. For example, a square start cut of +Z gives a start axis pointing back along
            // -Z in local terms.
            if (nIndex == 1)
                pt.Axis = new Pelretec.Graphics.GeometricProcessor.GeAxis3d(transform * (Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin + posVector), -(transform * startDir));
            else if (nIndex == 2)
            {

                pt.Axis = new Pelretec.Graphics.GeometricProcessor.GeAxis3d(transform * (new Pelretec.Graphics.GeometricProcessor.GePoint3d(0, 0, Height) + posVector),
                                  -(transform * endDir));
            }
            else if (nIndex > 2)
            {
                // Points from 3 up count only SecondaryNode children, in child order. Each sits at
                // its ZDistance along the local axis, facing +Z, with no justification offset. An
                // index past the last node leaves the axis unset.
                int count = 3;
                foreach (Pelretec.FrameWork.NodeObject subObj in SubObjects)
                {
                    if (subObj is SecondaryNode)
                    {
                        if (count == nIndex)
                        {
                            pt.Axis = new GeAxis3d(transform * new GePoint3d(0, 0, (subObj as SecondaryNode).ZDistance), transform * GeDirection3d.DZ);
                            break;
                        }
                        count += 1;
                    }
                }
            }


            pt.Description = GetPointDesc(pt.Number);
            return pt;
        }

        public override System.Collections.Generic.IList<Pelretec.Graphics.GeometricModel.GmPPoint> GetPointSet()
        {
            // Builds the same numbering as GetPoint: 1 is the start, 2 is the end, and then 3, 4
            // and so on for each SecondaryNode. GetPoint, GetPointSet and GetSecondaryNode must
            // stay in step for grips to map to the right object.
            System.Collections.Generic.IList<Pelretec.Graphics.GeometricModel.GmPPoint> vPts = new System.Collections.Generic.List<Pelretec.Graphics.GeometricModel.GmPPoint>();
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform = GetTransform(null);
            Pelretec.Graphics.GeometricProcessor.GeDirection3d startDir = Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;
            Pelretec.Graphics.GeometricProcessor.GeDirection3d endDir = -Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ;

            GetCutDirection(ref startDir, ref endDir);

            Pelretec.Graphics.GeometricModel.GmPPoint pln = GetOrignPLine(Jusline);
            Pelretec.Graphics.GeometricProcessor.GeVector3d posVector = Pelretec.Graphics.GeometricProcessor.GeVector3d.OrignAxis;
            if (pln != null)
            {
                posVector = pln.Axis.Location.ToVector();
            }

            Pelretec.Graphics.GeometricModel.GmPPoint pt = new Pelretec.Graphics.GeometricModel.GmPPoint();

            pt.Axis = new Pelretec.Graphics.GeometricProcessor.GeAxis3d(transform * (Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin + posVector),
                -(transform * startDir));
            pt.Number = 1;
            pt.Description = GetPointDesc(pt.Number);

            vPts.Add(pt);
            pt = new Pelretec.Graphics.GeometricModel.GmPPoint();

            pt.Axis = new Pelretec.Graphics.GeometricProcessor.GeAxis3d(transform * (new Pelretec.Graphics.GeometricProcessor.GePoint3d(0, 0, Height) + posVector),
                              -(transform * endDir));
            pt.Number = 2;
            pt.Description = GetPointDesc(pt.Number);

            vPts.Add(pt);

            // The counter starts at 2 and is pre-incremented, so the first secondary node becomes
            // point 3; two such children give points 1 to 4.
            int count = 2;
            foreach (Pelretec.FrameWork.NodeObject subObj in SubObjects)
            {
                if (subObj is SecondaryNode)
                {
                    pt = new Pelretec.Graphics.GeometricModel.GmPPoint();
                    pt.Axis = new GeAxis3d(transform * new GePoint3d(0, 0, (subObj as SecondaryNode).ZDistance), transform * GeDirection3d.DZ);
                    pt.Number = ++count;
                    pt.Description = GetPointDesc(pt.Number);
                    vPts.Add(pt);
                }
            }

            return vPts;
        }

        #endregion

        #region impl ITransformationable

        public override Pelretec.Graphics.GeometricProcessor.GeTransformation3d GetTransform(Type type)
        {
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d rTrans = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
            // When asked for its own type the section returns identity; this is how children limit
            // their transform chain to this section's local frame.
            if (GetType() != type)
            {
                Pelretec.Graphics.GeometricProcessor.GePoint3d end = EndPosition;
                // For a zero-length member there is no direction, so the local part stays identity
                // and only the owner transform is applied.
                if (!end.IsEqualTo(StartPosition, 1e-10))
                {
                    Pelretec.Graphics.GeometricProcessor.GeDirection3d dir = (EndPosition - StartPosition).Direction;
                    rTrans = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Transformation(StartPosition, dir);
                    Pelretec.Graphics.GeometricModel.GmPPoint pln = GetOrignPLine(Jusline);
                    Pelretec.Graphics.GeometricProcessor.GeVector3d posVector = Pelretec.Graphics.GeometricProcessor.GeVector3d.OrignAxis;
                    if (pln != null)
                    {
                        posVector = pln.Axis.Location.ToVector();
                    }
                    // Reading right to left, a local point is first shifted by minus the
                    // justification-line location, then turned about local Z by Bangle in degrees,
                    // then placed at the start along the member. For example, a Bangle of 90 gives
                    // a rotation of pi/2. The shift undoes the offset added in CreateEntity, so
                    // the centre line lands on the start-to-end line.
                    rTrans = rTrans * Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180.0 * Math.PI) * Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Translation(-posVector);
                }

                DesignNodeObject owner = Owner as DesignNodeObject;
                if (owner != null)
                {
                    // The owner's transform for the same type is applied last, so nested owners
                    // compose outward until a matching type or the top of the chain.
                    rTrans = owner.GetTransform(type) * rTrans;
                }
            }
            return rTrans;
        }

        public override void TransformBy(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans)
        {
            DesignNodeObject owner = Owner as DesignNodeObject;
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d oldTrans = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
            if (owner != null)
            {
                oldTrans = owner.GetTransform(null);
            }

            // The world transform is conjugated by the owner transform so it can act on
            // owner-frame points. Only the two endpoints are moved; the cut directions and
            // children are left to AdjustForMirror and the children's own handling.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d TransInObject = oldTrans.Inverted() * trans * oldTrans;
            m_ptStartPosition.Transform(TransInObject);
            m_ptEndPosition.Transform(TransInObject);
        }


        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            // Builds the mirror into this section's own frame from the section transform and the
            // prior transform passed in, and applies it to both cut directions so the end cuts
            // follow the mirrored member.
            GeTransformation3d secTrans = GetTransform(Owner.GetType());
            // 基于自己建立坐标系
            GeTransformation3d TransInObject = secTrans.Inverted() * trans * oldTrans;
            StartDrn = TransInObject * StartDrn;
            EndDrn = TransInObject * EndDrn;
        }

        #endregion
        public override Pelretec.Graphics.GeometricProcessor.GePoint3d GetPos()
        {
            // Takes the point halfway up the local Z axis and maps it through the same world
            // transform used for the rendered geometry, giving the position reported for the
            // member.
            Pelretec.Graphics.GeometricProcessor.GePoint3d pos = new Pelretec.Graphics.GeometricProcessor.GePoint3d(0, 0, Height / 2);

            pos.Transform(GetTransform(null));
            return pos;
        }


        #region impl drawingobject
        public override void Show(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            // Child objects are shown before the section itself; Update, Erase and Highlight
            // follow the same order, so fittings and nodes stay in step with the member.
            ShowChild(space);
            base.Show(space);

        }

        public override void Update(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            UpdateChild(space);
            base.Update(space);
        }

        public override void Erase(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            EraseChild(space);
            base.Erase(space);
        }

        public override void Highlight(Pelretec.Graphics.GeometricModel.IGraphicSpace space, Pelretec.Graphics.GeometricModel.Color color)
        {
            HighlightChild(space, color);
            base.Highlight(space, color);
        }
        #endregion

        #region impl IScaleable
        public override void Scale(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans)
        {
            // Scaling works like TransformBy: the world transform is conjugated by the owner
            // transform and applied to both endpoints in the owner frame.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d parentTrans = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
            DesignNodeObject pOwner = Owner as DesignNodeObject;
            if (pOwner != null)
            {
                parentTrans = pOwner.GetTransform(null);
            }

            // The section transform is read before the endpoints move; the one read after the move
            // is combined with it to build the transform passed on to children.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d newTrans = GetTransform(null);
            StartPosition = parentTrans.Inverted() * trans * parentTrans * StartPosition;
            EndPosition = parentTrans.Inverted() * trans * parentTrans * EndPosition;

            if (SubObjects.Count > 0)
            {
                Pelretec.Graphics.GeometricProcessor.GeTransformation3d objTrans = GetTransform(null);
                trans = trans * newTrans * objTrans.Inverted();
                foreach (Pelretec.FrameWork.NodeObject subObj in SubObjects)
                {
                    // Only children that are IScaleable are scaled; other kinds keep their stored
                    // values.
                    if (subObj is IScaleable)
                    {
                        (subObj as IScaleable).Scale(trans);
                    }
                }
            }
        }
        #endregion

        #region impl IStretchable
        public void Stretch(Pelretec.Graphics.GeometricModel.GmPPoint ptResult)
        {
            // 需要转化到本身父坐标系中
            DesignNodeObject pOwner = Owner as DesignNodeObject;
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
            if (pOwner != null)
            {
                // The grip arrives in world coordinates, so the inverse owner transform takes it
                // into the frame the endpoints are stored in.
                transform = pOwner.GetTransform(null).Inverted();
            }

            {
                Pelretec.Graphics.GeometricProcessor.GeAxis3d axis = ptResult.Axis;
                Pelretec.Graphics.GeometricProcessor.GeDirection3d vecDir = axis.Direction;
                Pelretec.Graphics.GeometricProcessor.GeVector3d vec = transform * vecDir;

                Pelretec.Graphics.GeometricProcessor.GePoint3d pt = ptResult.Axis.Location;
                pt = transform * pt;

                // Grip 1 moves the start and grip 2 moves the end; any other number leaves both
                // points where they are.
                if (ptResult.Number == 1)
                {
                    StartPosition = pt;
                }
                else if (ptResult.Number == 2)
                {
                    EndPosition = pt;
                }
                // After a stretch the cut directions are reset to follow the member, so both ends
                // become square cuts. For other grip numbers this still discards any angled cuts.
                vecDir = (EndPosition - StartPosition).Direction;
                StartDrn = vecDir;
                EndDrn = -vecDir;
            }
        }

        /// <summary>
        /// Uses the same numbering as GetPointSet: the first SecondaryNode child is index 3.
        /// Indexes of 2 or less, or past the last node, return null.
        /// </summary>
        public Pelretec.Design.StructDomain.SecondaryNode GetSecondaryNode(int nIndex)
        {
            int nCount = 2;
            foreach (Pelretec.FrameWork.NodeObject subObj in SubObjects)
            {
                if (subObj is SecondaryNode)
                {
                    nCount += 1;
                    if (nCount == nIndex)
                    {
                        return subObj as SecondaryNode;
                    }
                }
            }
            return null;
        }

        public void Lengthen(Pelretec.Graphics.GeometricModel.GmPPoint ptResult)
        {
            // 需要转化到自身父坐标系中
            DesignNodeObject pOwner = Owner as DesignNodeObject;
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
            if (pOwner != null)
            {
                // As in Stretch, the grip location and its axis direction are taken into the owner
                // frame before any offset is measured.
                transform = pOwner.GetTransform(null).Inverted();
            }

            {
                Pelretec.Graphics.GeometricProcessor.GeAxis3d axis = ptResult.Axis;
                Pelretec.Graphics.GeometricProcessor.GeDirection3d vecDir = axis.Direction;
                Pelretec.Graphics.GeometricProcessor.GeVector3d vec = transform * vecDir;

                Pelretec.Graphics.GeometricProcessor.GePoint3d pt = ptResult.Axis.Location;
                pt = transform * pt;

                if (ptResult.Number == 1)
                {
                    Pelretec.Graphics.GeometricProcessor.GeVector3d vt = (pt - StartPosition);
                    // Only the part of the drag along the grip's axis is used. For example, with
                    // an end axis of (0,0,1), dragging from (0,0,100) to (30,0,150) gives an
                    // offset of (0,0,50). The end then moves to (0,0,150) and the sideways 30 is
                    // dropped.
                    vt = vec * (vt.Dot(vec));
                    // Secondary nodes are placed by ZDistance from the local origin, which sits at
                    // the start. Each one is given the opposite offset before the start moves, so
                    // moving the start does not carry them along.
                    foreach (Pelretec.FrameWork.NodeObject node in SubObjects)
                    {
                        if (node is SecondaryNode)
                        {
                            (node as SecondaryNode).TransformBy(-vt);
                        }
                    }

                    StartPosition = StartPosition + vt;
                }
                else if (ptResult.Number == 2)
                {
                    Pelretec.Graphics.GeometricProcessor.GeVector3d vt = (pt - EndPosition);
                    vt = vec * (vt.Dot(vec));
                    EndPosition = EndPosition + vt;
                }

            }
        }

        #endregion

        #region impl ISplitable
        public System.Collections.Generic.IList<ISplitable> Splite(Pelretec.Graphics.GeometricProcessor.GePoint3d ptFirst, Pelretec.Graphics.GeometricProcessor.GePoint3d ptSecond)
        {
            // Splitting needs two distinct points to define the cutting line and a member of
            // non-zero length; otherwise null is returned and nothing changes.
            if (ptFirst == ptSecond)
            {
                return null;
            }

            if (StartPosition == EndPosition)
            {
                return null;
            }

            // The cutting points come in world coordinates and are taken into the owner frame,
            // where the endpoints are stored.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans = GetOwnerTransform().Inverted();
            ptFirst.Transform(trans);
            ptSecond.Transform(trans);

            Pelretec.Graphics.GeometricProcessor.GeVector3d oldVec = EndPosition - StartPosition;
            Pelretec.Graphics.GeometricProcessor.GeVector3d newVec = ptSecond - ptFirst;

            // A cutting line parallel to the member has no single crossing point, so no split is
            // made.
            if (newVec.IsParallelTo(oldVec))
            {
                return null;
            }
            // （oldVec x newVec)x newVec
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dir = newVec.CrossCrossed(oldVec, newVec).Direction;
            GePlane pl = new GePlane(ptFirst, dir);

            // The member's line, running from the start along its own vector, is intersected with
            // the plane through the first cutting point.
            Pelretec.Graphics.GeometricProcessor.GePoint3d pt = pl.GetProjection(StartPosition, oldVec)[0];
            double magnitude = oldVec.Magnitude;
            // A point on the segment is no farther than the length from either end. For example,
            // with length 10, a point 12 beyond the start fails the test, so a cut off the member
            // returns null.
            if (pt.DistanceTo(StartPosition) > magnitude || pt.DistanceTo(EndPosition) > magnitude)
            {
                return null;
            }

            // The clone becomes the piece from the cut point to the original end, with its start
            // cut along the plane normal. This section is then cut back to end at the same point.
            StructSection newSec = DeepClone() as StructSection;
            newSec.StartPosition = pt;
            newSec.StartDrn = dir;

            //  新的结构需要将顶下所有的关联全部重新调整
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans1 = GetTransform(null);
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans2 = newSec.GetTransform(null);

            Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans3 = trans1 * trans2.Inverted();

            foreach (Pelretec.FrameWork.NodeObject subObj in newSec.SubObjects)
            {
                if (subObj is DesignNodeObject)
                {
                    (subObj as DesignNodeObject).TransformBy(trans3);
                }
            }

            // This section keeps its start and now ends at the cut, with its end cut facing the
            // opposite way to the clone's start cut, so the two faces meet.
            EndPosition = pt;
            EndDrn = -dir;

            System.Collections.Generic.IList<ISplitable> result = new System.Collections.Generic.List<ISplitable>();
            // Only the new piece is returned; the original is changed in place and stays with its
            // owner.
            result.Add(newSec);

            return result;
        }
        public bool Merge(ISplitable splite)
        {
            StructSection otherSec = splite as StructSection;
            // Only sections with the same profile (Spref) and justification line can be merged;
            // any other object, or a mismatch, returns false.
            if (otherSec == null || otherSec.Spref != Spref || otherSec.Jusline != Jusline)
            {
                return false;
            }

            // Both members are brought into world coordinates through their own owner transforms,
            // so sections under different owners can be compared.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d parentTrans1 = GetOwnerTransform();
            Pelretec.Graphics.GeometricProcessor.GePoint3d startPoint1 = parentTrans1 * StartPosition;
            Pelretec.Graphics.GeometricProcessor.GePoint3d endPoint1 = parentTrans1 * EndPosition;
            Pelretec.Graphics.GeometricProcessor.GeDirection3d startDrn1 = parentTrans1 * StartDrn;
            Pelretec.Graphics.GeometricProcessor.GeDirection3d endDrn1 = parentTrans1 * EndDrn;


            Pelretec.Graphics.GeometricProcessor.GeTransformation3d parentTrans2 = otherSec.GetOwnerTransform();
            Pelretec.Graphics.GeometricProcessor.GePoint3d startPoint2 = parentTrans2 * otherSec.StartPosition;
            Pelretec.Graphics.GeometricProcessor.GePoint3d endPoint2 = parentTrans2 * otherSec.EndPosition;
            Pelretec.Graphics.GeometricProcessor.GeDirection3d startDrn2 = parentTrans2 * otherSec.StartDrn;
            Pelretec.Graphics.GeometricProcessor.GeDirection3d endDrn2 = parentTrans2 * otherSec.EndDrn;

            if (startPoint1 == endPoint1 || startPoint2 == endPoint2)
            {
                return false;
            }

            Pelretec.Graphics.GeometricProcessor.GeVector3d vec1 = endPoint1 - startPoint1;
            Pelretec.Graphics.GeometricProcessor.GeVector3d vec1Drn = vec1.Normalized();
            Pelretec.Graphics.GeometricProcessor.GeVector3d vec2 = startPoint2 - startPoint1;
            Pelretec.Graphics.GeometricProcessor.GeVector3d vec3 = endPoint2 - startPoint1;
            // Each end of the other section must lie on this member's line, either coinciding with
            // this start or lying along a vector parallel to this member. Otherwise the two are
            // not collinear and the merge is refused.
            if ((vec2.Magnitude != 0 && !vec2.IsParallelTo(vec1)) || (vec3.Magnitude != 0 && !vec3.IsParallelTo(vec1)))
            {
                return false;
            }
            // The other section's ends are measured as distances along this member from its start:
            // 0 is this start and distance is this end.
            double dot1 = vec2.Dot(vec1Drn);
            double dot2 = vec3.Dot(vec1Drn);
            double distance = vec1.Magnitude;
            Pelretec.Graphics.GeometricProcessor.GePoint3d temp;
            // The other section is reordered so dot1 is the nearer end. Its cut directions are
            // swapped with its points so each direction stays with its end.
            if (dot1 > dot2)
            {
                double tempDot = dot1;
                dot1 = dot2;
                dot2 = tempDot;
                temp = startPoint2;
                startPoint2 = endPoint2;
                endPoint2 = temp;


                Pelretec.Graphics.GeometricProcessor.GeDirection3d tempDrn = startDrn2;
                startDrn2 = endDrn2;
                endDrn2 = tempDrn;
            }

            // This decides the union of the two spans on the line. For example, with this at 0 to
            // 10: other 8 to 15 extends the end to 15, other -5 to 3 extends the start to -5, and
            // -2 to 12 takes both. Other 2 to 5 changes nothing. Spans entirely before 0 or after
            // 10 return false; touching at an end still merges.
            if (dot1 < 0)
            {
                if (dot2 < 0)
                {
                    return false;
                }
                else if (dot2 <= distance)
                {
                    startPoint1 = startPoint2;
                    startDrn1 = startDrn2;
                }
                else if (dot2 > distance)
                {
                    startPoint1 = startPoint2;
                    startDrn1 = startDrn2;
                    endPoint1 = endPoint2;
                    endDrn1 = endDrn2;
                }
            }
            else if (dot1 <= distance)
            {
                if (!(dot2 <= distance))
                {
                    endPoint1 = endPoint2;
                    endDrn1 = endDrn2;
                }
            }
            else
            {
                return false;
            }

            // The section transform is captured before the endpoints change; the one read
            // afterwards builds the compensation passed to children.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d newParent = GetTransform(null);
            // The merged world endpoints and directions are taken back into this section's owner
            // frame; the other section is left untouched.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans = parentTrans1.Inverted();
            StartPosition = trans * startPoint1;
            EndPosition = trans * endPoint1;
            StartDrn = trans * startDrn1;
            EndDrn = trans * endDrn1;

            Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans2 = GetTransform(null);

            Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans3 = newParent * trans2.Inverted();

            foreach (Pelretec.FrameWork.NodeObject subObj in SubObjects)
            {
                if (subObj is DesignNodeObject)
                {
                    (subObj as DesignNodeObject).TransformBy(trans3);
                }
            }

            return true;


        }
        #endregion
        #region impl IDeleteLinkObject
        public System.Collections.Generic.IList<Pelretec.FrameWork.NodeObject> GetDeleteLinks()
        {
            System.Collections.Generic.List<NodeObject> deleteLinks = new System.Collections.Generic.List<NodeObject>();
            // The links come from the start and end joints that connect to this section.
            Pelretec.FrameWork.NodeObject obj = GetConnectBy(JointStart);
            if (obj != null)
            {
                deleteLinks.Add(obj);
            }

            obj = GetConnectBy(JointEnd);
            if (obj != null)
            {
                deleteLinks.Add(obj);
            }
            return deleteLinks;
        }
        public System.Collections.Generic.IList<Pelretec.FrameWork.NodeObject> GetDeleteLinks(Pelretec.FrameWork.MultiOperaRealtion relation)
        {
            System.Collections.Generic.List<NodeObject> deleteLinks = new System.Collections.Generic.List<NodeObject>();
            // Same as the overload without a relation, but each joint's owner is judged by its
            // children within the given relation first.
            Pelretec.FrameWork.NodeObject obj = GetConnectBy(JointStart, relation);
            if (obj != null)
            {
                deleteLinks.Add(obj);
            }

            obj = GetConnectBy(JointEnd, relation);
            if (obj != null)
            {
                deleteLinks.Add(obj);
            }
            return deleteLinks;
        }

        private Pelretec.FrameWork.NodeObject GetConnectBy(StructJoint joint)
        {
            return GetConnectBy(joint, null);
        }

        private Pelretec.FrameWork.NodeObject GetConnectBy(StructJoint joint, Pelretec.FrameWork.MultiOperaRealtion relation)
        {
            // A missing joint, or one connected to some other object, contributes no link.
            if (joint == null)
            {
                return null;
            }

            if (joint.Connect != this)
            {
                return null;
            }

            Pelretec.FrameWork.NodeObject owner = joint.Owner;
            // When this joint is the owner's only child, the owning object is returned so it can
            // be removed as a whole. The relation is checked first, then the owner's full child
            // list; otherwise just the joint is returned.
            if (relation != null && relation.GetChildren(owner).Count == 1)
            {
                return owner;
            }

            if (joint.Owner.SubObjects.Count == 1)
            {
                return owner;
            }

            return joint;
        }
        #endregion
    }
}
