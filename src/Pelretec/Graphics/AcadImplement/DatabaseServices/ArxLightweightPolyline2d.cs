/*
 * Wraps an AutoCAD lightweight Polyline behind IDBLightweightPolyline2d and gives index-based
 * access to each vertex's point, bulge and widths. Vertices are stored in 2D: points passed in
 * lose their Z, and the plane comes from Normal and Elevation. The AddVertexAt overloads all
 * funnel into one implementation, and so do the ConvertFrom overloads; that implementation then
 * calls AutoCAD.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxLightweightPolyline2d : ArxCurve, IDBLightweightPolyline2d
    {
        internal Autodesk.AutoCAD.DatabaseServices.Polyline WrappedPolyline
        {
            get
            {
                // Reads WrappedDBObject rather than WrappedEntity. The as cast gives null if the
                // object is not a Polyline.
                return WrappedDBObject as Autodesk.AutoCAD.DatabaseServices.Polyline;
            }
        }

        public ArxLightweightPolyline2d(Autodesk.AutoCAD.DatabaseServices.Polyline polyine)
            : base(polyine)
        {
        }

        public ArxLightweightPolyline2d()
            : this(new Autodesk.AutoCAD.DatabaseServices.Polyline())
        {
        }

        /// <summary>
        /// vertexCount is handed to AutoCAD's Polyline constructor, and vertices still have to be
        /// added with AddVertexAt.
        /// </summary>
        public ArxLightweightPolyline2d(int vertexCount)
            : this(new Autodesk.AutoCAD.DatabaseServices.Polyline(vertexCount))
        {
        }

        public override object Clone()
        {
            return new ArxLightweightPolyline2d(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Polyline);
        }

        public void ConvertFrom(ArxEntity entity, bool transferId)
        {
            // Fills this polyline from the source's wrapped entity and passes transferId through
            // to AutoCAD unchanged.
            WrappedPolyline.ConvertFrom(entity.WrappedEntity, transferId);
        }

        public void AddVertexAt(int index, GePoint3d pt)
        {
            // A bulge of 0 gives a straight segment to the next vertex, and both widths are passed
            // as -1.
            AddVertexAt(index, pt, 0.0, -1.0, -1.0);
        }

        public void AddVertexAt(int index, GePoint3d pt, double bulge)
        {
            AddVertexAt(index, pt, bulge, -1.0, -1.0);
        }

        /// <summary>
        /// Only X and Y of pt are stored and its Z is dropped, so a point at Z 5 lands at the
        /// polyline's Elevation, not at 5.
        /// </summary>
        public void AddVertexAt(int index, GePoint3d pt, double bulge, double startWidth, double endWidth)
        {
            WrappedPolyline.AddVertexAt(index,
                new Autodesk.AutoCAD.Geometry.Point2d(pt.X, pt.Y), bulge, startWidth, endWidth);
        }

        public void RemoveVertexAt(int index)
        {
            WrappedPolyline.RemoveVertexAt(index);
        }

        /// <summary>
        /// Both arguments go straight to AutoCAD's Reset without any checks.
        /// </summary>
        public void Reset(bool reuse, int vertices)
        {
            WrappedPolyline.Reset(reuse, vertices);
        }

        /// <summary>
        /// A value that is not an ArxEntity becomes null here, and the overload then throws
        /// NullReferenceException when it reads entity.WrappedEntity.
        /// </summary>
        public void ConvertFrom(IEntity entity, bool transferId)
        {
            this.ConvertFrom(entity as ArxEntity, transferId);
        }

        public GePoint3d GetPoint3dAt(int value)
        {
            // Unlike SetPointAt, which takes only X and Y, this returns a full 3D point.
            return TranslatorForAcad.ToPoint3d(WrappedPolyline.GetPoint3dAt(value));
        }

        public double GetBulgeAt(int index)
        {
            return WrappedPolyline.GetBulgeAt(index);
        }

        public double GetStartWidthAt(int index)
        {
            return WrappedPolyline.GetStartWidthAt(index);
        }

        public double GetEndWidthAt(int index)
        {
            return WrappedPolyline.GetEndWidthAt(index);
        }

        public void SetPointAt(int index, GePoint3d pt)
        {
            // As in AddVertexAt, the Z of pt is ignored.
            WrappedPolyline.SetPointAt(index, new Autodesk.AutoCAD.Geometry.Point2d(pt.X, pt.Y));
        }

        public void SetBulgeAt(int index, double bulge)
        {
            WrappedPolyline.SetBulgeAt(index, bulge);
        }

        public void SetStartWidthAt(int index, double startWidth)
        {
            WrappedPolyline.SetStartWidthAt(index, startWidth);
        }

        public void SetEndWidthAt(int index, double endWidth)
        {
            WrappedPolyline.SetEndWidthAt(index, endWidth);
        }

        /// <summary>
        /// Hides the inherited Closed: the getter reads the base value, while the setter writes the
        /// polyline directly.
        /// </summary>
        public new bool Closed
        {
            get
            {
                return base.Closed;
            }
            set
            {
                WrappedPolyline.Closed = value;
            }
        }

        public double ConstantWidth
        {
            get
            {
                return WrappedPolyline.ConstantWidth;
            }
            set
            {
                WrappedPolyline.ConstantWidth = value;
            }
        }

        public double Elevation
        {
            get
            {
                return WrappedPolyline.Elevation;
            }
            set
            {
                WrappedPolyline.Elevation = value;
            }
        }

        public bool HasBulges
        {
            get
            {
                return WrappedPolyline.HasBulges;
            }
        }

        public bool HasWidth
        {
            get
            {
                return WrappedPolyline.HasWidth;
            }
        }

        public bool IsOnlyLines
        {
            get
            {
                return WrappedPolyline.IsOnlyLines;
            }
        }

        // Summary:
        //     The normal vector of this polyline (2D only).
        public GeVector3d Normal
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedPolyline.Normal);
            }
            set
            {
                WrappedPolyline.Normal = TranslatorForAcad.ToVector3d(value);
            }
        }

        public int NumberOfVertices
        {
            get
            {
                // Indices for the per-vertex getters and setters run from 0 to NumberOfVertices -
                // 1.
                return WrappedPolyline.NumberOfVertices;
            }
        }

        public bool Plinegen
        {
            get
            {
                return WrappedPolyline.Plinegen;
            }
            set
            {
                WrappedPolyline.Plinegen = value;
            }
        }

        public double Thickness
        {
            get
            {
                return WrappedPolyline.Thickness;
            }
            set
            {
                WrappedPolyline.Thickness = value;
            }
        }
    }
}
