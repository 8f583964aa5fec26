/*
 * Wraps an AutoCAD Polyline3d behind IPolyline3d and lets callers enumerate, append and insert
 * vertices as ArxPolylineVertex3d wrappers. The interface overloads cast their IPolylineVertex3d
 * and IObjectId arguments to the Arx types and call the Arx overloads. Those overloads pass the
 * wrapped AutoCAD objects on through implicit and explicit conversions. PolyType and the type
 * arguments are converted by casting one Poly3dType enum to the other, so the two enums must share
 * numeric values.
 */
using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxPolyline3d : ArxCurve, IPolyline3d
    {
        /// <summary>
        /// Adapts the polyline's non-generic enumerator to IEnumerator&lt;IPolylineVertex3d&gt;.
        /// MoveNext and Reset go straight to the inner enumerator.
        /// </summary>
        private class Enumerator : IEnumerator<IPolylineVertex3d>
        {
            private System.Collections.IEnumerator m_WrapperEnumerator;

            public Enumerator(System.Collections.IEnumerator it)
            {
                m_WrapperEnumerator = it;
            }

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    // The non-generic Current returns the raw item, not an ArxPolylineVertex3d
                    // wrapper.
                    return m_WrapperEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return m_WrapperEnumerator.MoveNext();
            }

            public void Reset()
            {
                m_WrapperEnumerator.Reset();
            }

            #endregion

            #region IEnumerator<IPolylineVertex3d> Members

            public IPolylineVertex3d Current
            {
                get
                {
                    // Each read builds a new wrapper, so two reads of Current give distinct
                    // objects. The as cast gives null for any item that is not a PolylineVertex3d.
                    return new ArxPolylineVertex3d(m_WrapperEnumerator.Current as Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d);
                }
            }

            /// <summary>
            /// Nothing is released here, and the inner enumerator is not disposed.
            /// </summary>
            public void Dispose()
            {
            }

            #endregion
        }

        private Autodesk.AutoCAD.DatabaseServices.Polyline3d WrappedPolyline3d
        {
            get
            {
                return WrappedEntity as Autodesk.AutoCAD.DatabaseServices.Polyline3d;
            }
        }

        protected internal ArxPolyline3d(Autodesk.AutoCAD.DatabaseServices.Polyline3d wrappee)
            : base(wrappee)
        {
        }

        public ArxPolyline3d()
            : this(new Autodesk.AutoCAD.DatabaseServices.Polyline3d())
        {
        }
        /// <summary>
        /// vertices are translated into a Point3dCollection, and type is cast across to AutoCAD's
        /// Poly3dType.
        /// </summary>
        public ArxPolyline3d(Poly3dType type, IList<GePoint3d> vertices, bool closed)
            : this(new Autodesk.AutoCAD.DatabaseServices.Polyline3d((Autodesk.AutoCAD.DatabaseServices.Poly3dType)type, TranslatorForAcad.ToPoint3dCollection(vertices), closed))
        {
        }

        public override object Clone()
        {
            return new ArxPolyline3d(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Polyline3d);
        }

        public ArxObjectId AppendVertex(ArxPolylineVertex3d vertexToAppend)
        {
            // The implicit operator in ArxPolylineVertex3d turns the vertex into its AutoCAD
            // PolylineVertex3d, and the returned id is cast back to ArxObjectId.
            return (ArxObjectId)WrappedPolyline3d.AppendVertex((Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d)vertexToAppend);
        }

        public ArxObjectId InsertVertexAt(ArxObjectId indexVertexId, ArxPolylineVertex3d newVertex)
        {
            return (ArxObjectId)WrappedPolyline3d.InsertVertexAt((Autodesk.AutoCAD.DatabaseServices.ObjectId)indexVertexId, (Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d)newVertex);
        }

        public void InsertVertexAt(ArxPolylineVertex3d indexVertex, ArxPolylineVertex3d newVertex)
        {
            // Both vertices pass through the implicit conversion to PolylineVertex3d.
            WrappedPolyline3d.InsertVertexAt(indexVertex, newVertex);
        }

        public IObjectId AppendVertex(IPolylineVertex3d vertexToAppend)
        {
            // A vertex that is not an ArxPolylineVertex3d becomes null here, and the implicit
            // conversion in the overload then throws NullReferenceException.
            return AppendVertex(vertexToAppend as ArxPolylineVertex3d);
        }

        public void ConvertToPolyType(Poly3dType newVal)
        {
            WrappedPolyline3d.ConvertToPolyType((Autodesk.AutoCAD.DatabaseServices.Poly3dType)newVal);
        }

        public IEnumerator<IPolylineVertex3d> GetEnumerator()
        {
            return new Enumerator(WrappedPolyline3d.GetEnumerator());
        }

        public IObjectId InsertVertexAt(IObjectId indexVertexId, IPolylineVertex3d newVertex)
        {
            return InsertVertexAt((ArxObjectId)indexVertexId, newVertex as ArxPolylineVertex3d);
        }

        public void InsertVertexAt(IPolylineVertex3d indexVertex, IPolylineVertex3d newVertex)
        {
            this.InsertVertexAt(indexVertex as ArxPolylineVertex3d, newVertex as ArxPolylineVertex3d);
        }

        public void SplineFit()
        {
            WrappedPolyline3d.SplineFit();
        }

        public void SplineFit(Poly3dType value, int segments)
        {
            WrappedPolyline3d.SplineFit((Autodesk.AutoCAD.DatabaseServices.Poly3dType)value, segments);
        }

        public void Straighten()
        {
            WrappedPolyline3d.Straighten();
        }

        /// <summary>
        /// Hides the inherited Closed, and both the getter and the setter work on the wrapped
        /// polyline directly.
        /// </summary>
        public new bool Closed
        {
            get
            {
                return WrappedPolyline3d.Closed;
            }
            set
            {
                WrappedPolyline3d.Closed = value;
            }
        }

        public Poly3dType PolyType
        {
            get
            {
                return (Poly3dType)WrappedPolyline3d.PolyType;
            }
            set
            {
                WrappedPolyline3d.PolyType = (Autodesk.AutoCAD.DatabaseServices.Poly3dType)value;
            }
        }
    }
}
