// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Entity): a drawable
// object of a drawing with its layer, color, linetype and line weight. Each kind of entity keeps
// its geometry; transforming it moves that geometry.
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Entity : DBObject, GraphicsInterface.Drawable
    {
        string m_layer = "0";
        Color m_color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        string m_linetype = "ByLayer";
        double m_linetypeScale = 1.0;
        LineWeight m_lineWeight = LineWeight.ByLayer;
        bool m_visible = true;
        bool m_highlighted;

        protected Entity() { }

        public string Layer
        {
            get { return m_layer; }
            set { m_layer = value; }
        }

        public ObjectId LayerId
        {
            get { return Database == null ? ObjectId.Null : Database.LayerTable[m_layer]; }
            set { m_layer = ((SymbolTableRecord)value.GetObjectChecked()).Name; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public int ColorIndex
        {
            get { return m_color.ColorIndex; }
            set { m_color = Color.FromColorIndex(ColorMethod.ByAci, (short)value); }
        }

        public string Linetype
        {
            get { return m_linetype; }
            set { m_linetype = value; }
        }

        public ObjectId LinetypeId
        {
            get { return Database == null ? ObjectId.Null : Database.LinetypeTable[m_linetype]; }
            set { m_linetype = ((SymbolTableRecord)value.GetObjectChecked()).Name; }
        }

        public double LinetypeScale
        {
            get { return m_linetypeScale; }
            set { m_linetypeScale = value; }
        }

        public LineWeight LineWeight
        {
            get { return m_lineWeight; }
            set { m_lineWeight = value; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        Transparency m_transparency = new Transparency(255);

        public Transparency Transparency
        {
            get { return m_transparency; }
            set { m_transparency = value; }
        }

        /// <summary>The plane the entity lies in; null when it lies in none (each kind of entity gives its own).</summary>
        protected internal virtual Plane GetEntityPlane()
        {
            return null;
        }

        public bool IsPlanar { get { return GetEntityPlane() != null; } }

        public Plane GetPlane()
        {
            Plane plane = GetEntityPlane();
            if (plane == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, GetType().Name + " is not planar");
            return plane;
        }

        /// <summary>The entity's coordinate system: that of its plane's normal (the world's when it has none).</summary>
        public Matrix3d Ecs
        {
            get
            {
                Plane plane = GetEntityPlane();
                return plane == null ? Matrix3d.Identity : Matrix3d.PlaneToWorld(plane.Normal);
            }
        }

        /// <summary>The transform of a compound entity's contents to world; the identity for others.</summary>
        public virtual Matrix3d CompoundObjectTransform { get { return Matrix3d.Identity; } }

        /// <summary>Redraws the entity: the stand-in host has no display.</summary>
        public void Draw() { }

        public bool IsHighlighted { get { return m_highlighted; } }
        public void Highlight() { m_highlighted = true; }
        public void Unhighlight() { m_highlighted = false; }

        public ObjectId BlockId { get { return OwnerId; } }

        public string BlockName
        {
            get { return OwnerId.IsNull ? "" : ((SymbolTableRecord)OwnerId.GetObjectChecked()).Name; }
        }

        /// <summary>Takes the database's current layer and linetype; color and line weight by layer.</summary>
        public void SetDatabaseDefaults()
        {
            Database db = Database ?? (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument == null ? null : Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database);
            if (db == null)
                return;
            if (!db.Clayer.IsNull)
                m_layer = ((SymbolTableRecord)db.Clayer.GetObjectChecked()).Name;
            if (!db.Celtype.IsNull)
                m_linetype = ((SymbolTableRecord)db.Celtype.GetObjectChecked()).Name;
            m_color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
            m_lineWeight = LineWeight.ByLayer;
            m_linetypeScale = 1.0;
        }

        /// <summary>Takes the layer, color, linetype and line weight of the other entity.</summary>
        public void SetPropertiesFrom(Entity other)
        {
            m_layer = other.m_layer;
            m_color = other.m_color;
            m_linetype = other.m_linetype;
            m_linetypeScale = other.m_linetypeScale;
            m_lineWeight = other.m_lineWeight;
        }

        /// <summary>The box around the entity's geometry.</summary>
        public Extents3d GeometricExtents
        {
            get
            {
                Point3d[] points = GetBoundaryPoints();
                if (points == null || points.Length == 0)
                    throw new Runtime.Exception(ErrorStatus.NotApplicable, "entity has no extents");
                Extents3d e = new Extents3d(points[0], points[0]);
                foreach (Point3d p in points)
                    e.AddPoint(p);
                return e;
            }
        }

        /// <summary>Points whose box is the entity's extents; each kind of entity gives its own.</summary>
        protected internal virtual Point3d[] GetBoundaryPoints()
        {
            return null;
        }

        /// <summary>Moves the entity's geometry; each kind of entity transforms its own.</summary>
        protected internal virtual void TransformGeometry(Matrix3d transform)
        {
            throw new Runtime.Exception(ErrorStatus.NotApplicable, GetType().Name + " cannot be transformed");
        }

        public void TransformBy(Matrix3d transform)
        {
            if (Database != null)
                Database.TransactionManager.Changing(this);
            TransformGeometry(transform);
        }

        public Entity GetTransformedCopy(Matrix3d transform)
        {
            Entity copy = (Entity)Clone();
            copy.TransformGeometry(transform);
            return copy;
        }
    }
}
