/*
 * Builds a coordinate-system locator from nine child entities placed on a given system: three
 * coloured axis lines from its origin, three corner lines joining points partway along each pair
 * of axes, and three arcs, one per axis. Every editing call (draw, transform, delete, dispose, add
 * to block) is forwarded to each child in the same fixed order. The size is kept in one field, and
 * the child geometry is only rebuilt from it and from Position when
 * UpdateRepresentationOnDataChanged runs.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsInterface;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class LocatorHandle : PlanarGraphicObject
    {
        /// <summary>
        /// Axis length used by the constructor that takes only a coordinate system.
        /// </summary>
        private const double DefaultSize = 1.0;
        /// <summary>
        /// Backs AxisSize; TrihedronSize is derived from it as one third.
        /// </summary>
        private double m_Size;
        private CfLine m_lsegX;
        private CfLine m_lsegY;
        private CfLine m_lsegZ;
        private CfLine m_lsegXOY;
        private CfLine m_lsegYOZ;
        private CfLine m_lsegZOX;
        private CfArc m_arcX;
        private CfArc m_arcY;
        private CfArc m_arcZ;

        /// <summary>
        /// Leaves m_Size at zero and every child entity unset.
        /// </summary>
        protected LocatorHandle()
        {

        }

        #region Constructor

        public LocatorHandle(GeGeneralCoordinateSystem3d cs) : this(cs, DefaultSize) 
        { }
        public LocatorHandle(double size) : this(GeGeneralCoordinateSystem3d.WCS, size) 
        {}
        /// <summary>
        /// The arcs sweep from -π/8 to 5π/8 radians, a span of 3π/4. Each arc's own coordinate
        /// system lists the original axes in a cyclic order that ends with the axis the arc belongs
        /// to.
        /// </summary>
        public LocatorHandle(GeGeneralCoordinateSystem3d cs, double size) : base(cs)
        {
            m_Size = size;
            double start = -Math.PI / 8.0;
            double end = 5.0 * Math.PI / 8.0;

            m_lsegX = new CfLine(cs.Location, cs.Location + cs.XDirection * AxisSize);
            m_lsegY = new CfLine(cs.Location, cs.Location + cs.YDirection * AxisSize);
            m_lsegZ = new CfLine(cs.Location, cs.Location + cs.Direction * AxisSize);
            // Each corner line joins points at TrihedronSize along two axes; with size 3.0 the XOY
            // line runs from origin+X*1 to origin+Y*1.
            m_lsegXOY = new CfLine(cs.Location + cs.XDirection * TrihedronSize, cs.Location + cs.YDirection * TrihedronSize);
            m_lsegYOZ = new CfLine(cs.Location + cs.YDirection * TrihedronSize, cs.Location + cs.Direction * TrihedronSize);
            m_lsegZOX = new CfLine(cs.Location + cs.Direction * TrihedronSize, cs.Location + cs.XDirection * TrihedronSize);

            m_arcX = new CfArc(new GeGeneralCoordinateSystem3d(cs.Location, cs.YDirection, cs.Direction, cs.XDirection), AxisSize, start, end);
            m_arcY = new CfArc(new GeGeneralCoordinateSystem3d(cs.Location, cs.Direction, cs.XDirection, cs.YDirection), AxisSize, start, end);
            m_arcZ = new CfArc(new GeGeneralCoordinateSystem3d(cs.Location, cs.XDirection, cs.YDirection, cs.Direction), AxisSize, start, end);

            // The axes and their arcs are red, green and blue for X, Y and Z; each corner line
            // takes the mix of its two axes' colours: yellow, cyan or magenta.
            m_lsegX.Color = new Color(255, 0, 0);
            m_lsegY.Color = new Color(0, 255, 0);
            m_lsegZ.Color = new Color(0, 0, 255);
            m_lsegXOY.Color = new Color(255, 255, 0);
            m_lsegYOZ.Color = new Color(0, 255, 255);
            m_lsegZOX.Color = new Color(255, 0, 255);
            m_arcX.Color = new Color(255, 0, 0);
            m_arcY.Color = new Color(0, 255, 0);
            m_arcZ.Color = new Color(0, 0, 255);
        }

        #endregion

        /// <summary>
        /// Builds new children from the current Position and AxisSize instead of copying the
        /// existing child objects.
        /// </summary>
        public override object Clone()
        {
            return new LocatorHandle(Position, AxisSize);
        }

        public override IList<IGrEntity> Items
        {
            get
            {
                // A new list is built on each read, in the same order that the other methods visit
                // the children.
                return new List<IGrEntity>(){XAxis, YAxis, ZAxis, XOYCorner, YOZCorner, ZOXCorner, XArc, YArc, ZArc};
            }
        }

        #region IPdmDisposable

        public override void Dispose()
        {
            m_lsegX.Dispose();
            m_lsegY.Dispose();
            m_lsegZ.Dispose();
            m_lsegXOY.Dispose();
            m_lsegYOZ.Dispose();
            m_lsegZOX.Dispose();
            m_arcX.Dispose();
            m_arcY.Dispose();
            m_arcZ.Dispose();
        }
        
        #endregion
        #region ICfEntity
        public override void Delete()
        {
            m_lsegX.Delete();
            m_lsegY.Delete();
            m_lsegZ.Delete();
            m_lsegXOY.Delete();
            m_lsegYOZ.Delete();
            m_lsegZOX.Delete();
            m_arcX.Delete();
            m_arcY.Delete();
            m_arcZ.Delete();
        }
        public override void Transform(GeTransformation3d trsf)
        {
            // The base transform runs first so Position reflects trsf; then each child is moved by
            // the same transform.
            base.Transform(trsf);

            m_lsegX.Transform(trsf);
            m_lsegY.Transform(trsf);
            m_lsegZ.Transform(trsf);
            m_lsegXOY.Transform(trsf);
            m_lsegYOZ.Transform(trsf);
            m_lsegZOX.Transform(trsf);
            m_arcX.Transform(trsf);
            m_arcY.Transform(trsf);
            m_arcZ.Transform(trsf);
        }

        public override void Draw(IGeometry drawer)
        {
            m_lsegX.Draw(drawer);
            m_lsegY.Draw(drawer);
            m_lsegZ.Draw(drawer);
            m_lsegXOY.Draw(drawer);
            m_lsegYOZ.Draw(drawer);
            m_lsegZOX.Draw(drawer);
            m_arcX.Draw(drawer);
            m_arcY.Draw(drawer);
            m_arcZ.Draw(drawer);
        }
        /// <summary>
        /// Adds each child to blk and returns null instead of an id of its own; the children's ids
        /// are not kept.
        /// </summary>
        public override IObjectId AddToBlock(IObjectId blk)
        {
            m_lsegX.AddToBlock(blk);
            m_lsegY.AddToBlock(blk);
            m_lsegZ.AddToBlock(blk);
            m_lsegXOY.AddToBlock(blk);
            m_lsegYOZ.AddToBlock(blk);
            m_lsegZOX.AddToBlock(blk);
            m_arcX.AddToBlock(blk);
            m_arcY.AddToBlock(blk);
            m_arcZ.AddToBlock(blk);

            return null;
        }

        /// <summary>
        /// Call this after changing AxisSize or Position. It resets the axis end points and both
        /// ends of each corner line, and sets each arc's radius to AxisSize. It does not set the
        /// axis start points or the arcs' centres and sweep.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            GeGeneralCoordinateSystem3d cs = Position;
            m_lsegX.EndPoint = cs.Location + cs.XDirection * AxisSize;
            m_lsegY.EndPoint = cs.Location + cs.YDirection * AxisSize;
            m_lsegZ.EndPoint = cs.Location + cs.Direction * AxisSize;
            m_lsegXOY.StartPoint = cs.Location + cs.XDirection * TrihedronSize;
            m_lsegXOY.EndPoint = cs.Location + cs.YDirection * TrihedronSize;
            m_lsegYOZ.StartPoint = cs.Location + cs.YDirection * TrihedronSize;
            m_lsegYOZ.EndPoint = cs.Location + cs.Direction * TrihedronSize;
            m_lsegZOX.StartPoint = cs.Location + cs.Direction * TrihedronSize;
            m_lsegZOX.EndPoint = cs.Location + cs.XDirection * TrihedronSize;

            m_arcX.Radius = AxisSize;
            m_arcY.Radius = AxisSize;
            m_arcZ.Radius = AxisSize;
        }
        
        #endregion
    
        /// <summary>
        /// 坐标轴长度
        /// </summary>
        public double AxisSize
        {
            get
            {
                return m_Size;
            }

            // Only stores the value; the children keep their old geometry until
            // UpdateRepresentationOnDataChanged is called.
            set { m_Size = value; }
        }

        /// <summary>
        /// 三面角连线端点到原点的距离,为坐标轴长度的三分之一
        /// </summary>
        public double TrihedronSize
        {
            get { return m_Size / 3.0; }
        }

        public CfLine XAxis
        {
            get { return m_lsegX; }
        }
        public CfLine YAxis
        {
            get { return m_lsegY; }
        }
        public CfLine ZAxis
        {
            get { return m_lsegZ; }
        }

        public CfLine XOYCorner
        {
            get { return m_lsegXOY; }
        }
        public CfLine YOZCorner
        {
            get { return m_lsegYOZ; }
        }
        public CfLine ZOXCorner
        {
            get { return m_lsegZOX; }
        }
        public CfArc XArc
        {
            get { return m_arcX; }
        }
        public CfArc YArc
        {
            get { return m_arcY; }
        }
        public CfArc ZArc
        {
            get { return m_arcZ; }
        }
        
    }
}
