namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    using Pelretec.Graphics.CadFacade.DatabaseServices;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface.DatabaseServices;
    using System.Collections.Generic;

    /// <summary>
    /// Implementation of Gr (Geometry Representation) of Gm (Geometry Model) 
    /// object Gm3dPolyline
    /// </summary>
    public class GrPolyline3d : GrCurve, Pelretec.Graphics.Interface.DatabaseServices.IPolyline3d
    {
        #region Constructors and Destructor  

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="wrappee">CAD shape of type IPolyline3d</param>
        public GrPolyline3d(IPolyline3d wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geomDef">Geometric definition</param>
        public GrPolyline3d(Gm3dPolyline geomDef): base(geomDef)
        {
            // Builds the CAD shape from the definition at once. The two-argument constructor skips
            // this and keeps the shape it is given.
            UpdateRepresentationOnDataChanged();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geomDef">Geometric definition</param>
        /// <param name="wrappee">Wrapped entity</param>
        public GrPolyline3d(Gm3dPolyline geomDef, IPolyline3d wrappee)
            : base(geomDef, wrappee)
        {            
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public GrPolyline3d()
            : this(new CfPolyline3d())
        {
            
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Indicate the type of polyline</param>
        /// <param name="vertices">A list of vertices to be drawn</param>
        /// <param name="closed">True, if it is a closed polyline</param>
        public GrPolyline3d(
            Poly3dType type,
            IList<GePoint3d> vertices,
            bool closed)
            : this(new CfPolyline3d(type, vertices, closed))
        {           
        }

        #endregion  

        #region Methods

        /// <summary>
        /// Gets the clone of the instance.
        /// </summary>
        /// <returns>Clone of the instance</returns>
        public override object Clone()
        {
            GrPolyline3d clone = null;

            // With a definition, both the definition and the shape are cloned and paired in the
            // new instance; without one, only the shape is cloned and the copy has no definition
            // either.
            if (GeomDefinition != null)
            {

                clone = new GrPolyline3d(GeomDefinition.Clone() as Gm3dPolyline, WrappedEntity.Clone() as IPolyline3d);
            }
            else
            {
                clone = new GrPolyline3d(WrappedEntity.Clone() as IPolyline3d);
            }

            return clone;
        }

        /// <summary>
        /// Re-compute the shape whenever geometric definition has been changed
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            // Create a set of vertices to be connected according to 
            // geometric output
            if (GeomPolyline3d != null)
            {
                // The wrapped shape is replaced, not edited, so vertex edits made directly on the
                // old shape are lost whenever the definition changes. With no Gm3dPolyline
                // definition, the current shape is kept as it is.
                WrappedEntity = new CfPolyline3d(
                  (Poly3dType) GeomPolyline3d.PolylineType,
                  GeomPolyline3d.PointList,
                  GeomPolyline3d.IsClosed);
            }

            // Runs after the new shape is assigned, so the base update works on the rebuilt shape.
            base.UpdateRepresentationOnDataChanged();
        }

        /// <summary>
        /// Appends a vertex
        /// </summary>
        public IObjectId AppendVertex(IPolylineVertex3d vertexToAppend)
        {
            // Vertex edits act on the CAD shape only and do not reach the definition, so the next
            // UpdateRepresentationOnDataChanged rebuilds the shape from the definition's point
            // list and drops them.
            return WrappedPolyline3d.AppendVertex(vertexToAppend);
        }

        /// <summary>
        /// Converts the polyline to a different polyline type
        /// </summary>
        /// <param name="newVal">The new type of polyline</param>
        public void ConvertToPolyType(Poly3dType newVal)
        {
            WrappedPolyline3d.ConvertToPolyType(newVal);
        }

        /// <summary>
        /// Retrieves the vertex enumerator
        /// </summary>
        public IEnumerator<IPolylineVertex3d> GetEnumerator()
        {
            return WrappedPolyline3d.GetEnumerator();
        }

        /// <summary>
        /// Inserts a new vertex before the specified vertex
        /// </summary>
        /// <param name="indexVertexId">The index vertex id</param>
        /// <param name="newVertex">The new vertex to be inserted before the specified index vertex</param>
        public IObjectId InsertVertexAt(IObjectId indexVertexId, IPolylineVertex3d newVertex)
        {
            return WrappedPolyline3d.InsertVertexAt(indexVertexId, newVertex);
        }

        /// <summary>
        /// Inserts a new vertex before the specified vertex
        /// </summary>
        /// <param name="indexVertex">The index vertex</param>
        /// <param name="newVertex">The new vertex to be inserted before the specified index vertex</param>
        public void InsertVertexAt(IPolylineVertex3d indexVertex, IPolylineVertex3d newVertex)
        {
            WrappedPolyline3d.InsertVertexAt(indexVertex, newVertex);
        }

        /// <summary>
        /// Converts the polyline to a spline curve fitting through its vertices.
        /// </summary>
        public void SplineFit()
        {
            WrappedPolyline3d.SplineFit();
        }

        /// <summary>
        /// Converts the polyline to a Cubic/Quadratic B-spline curve fitting through its vertices
        /// </summary>
        /// <param name="value">The type of poly line (can be Quadratic or Cubic)</param>
        /// <param name="segments">The number of line segments used to approximate each segment (vertex to vertex) of the original polyline.</param>
        public void SplineFit(Poly3dType value, int segments)
        {
            // segments is passed through unchecked; the shape decides how to handle zero or
            // negative counts.
            WrappedPolyline3d.SplineFit(value, segments);
        }

        /// <summary>
        /// Straightens the polyline
        /// </summary>
        public void Straighten()
        {
            WrappedPolyline3d.Straighten();
        }

        #endregion  

        #region Properties  

        /// <summary>
        /// True, if polyline is closed.
        /// </summary>
        public bool Closed
        {
            get
            {
                return WrappedPolyline3d.Closed;
            }
            set
            {
                // Changes the shape only; the definition's IsClosed wins on the next rebuild.
                WrappedPolyline3d.Closed = value;
            }
        }

        /// <summary>
        /// Specifies the type of Poly Line.
        /// </summary>
        public Poly3dType PolyType
        {
            get
            {
                return WrappedPolyline3d.PolyType;
            }

            set
            {
                WrappedPolyline3d.PolyType = value;
            }
        }
        
        private IPolyline3d WrappedPolyline3d
        {
            get
            {
                // Null if the wrapped entity is not an IPolyline3d; every member that goes through
                // it would then throw NullReferenceException.
                return WrappedEntity as IPolyline3d;
            }
        }

        private Gm3dPolyline GeomPolyline3d
        {
            get
            {
                // Null when there is no definition or it is not a Gm3dPolyline; the update then
                // leaves the shape alone.
                return GeomDefinition as Gm3dPolyline;
            }
        }
        #endregion        
    }
}
