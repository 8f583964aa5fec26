/*
 * Wraps AutoCAD vertex entities. ArxVertex only passes an AutoCAD Vertex to ArxEntity, while
 * ArxPolylineVertex3d exposes a 3D polyline vertex's position and type and converts points through
 * TranslatorForAcad. Its implicit operator lets it be passed wherever an AutoCAD PolylineVertex3d
 * is expected, which ArxPolyline3d relies on when it appends and inserts vertices.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxVertex : ArxEntity, IVertex
    {
        protected internal ArxVertex(Autodesk.AutoCAD.DatabaseServices.Vertex wrappee)
            : base(wrappee)
        {
        }
    }

    public class ArxPolylineVertex3d : ArxVertex, IPolylineVertex3d
    {
        internal Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d WrappedPolylineVertex3d
        {
            get
            {
                // The as cast gives null if the wrapped entity is not a PolylineVertex3d.
                return WrappedEntity as Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d;
            }
        }

        public ArxPolylineVertex3d()
            : this(new Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d())
        {
        }
        public ArxPolylineVertex3d(GePoint3d position)
            : this(new Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d(TranslatorForAcad.ToPoint3d(position)))
        {
        }

        protected internal ArxPolylineVertex3d(Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d wrappee)
            : base(wrappee)
        {
        }

        public override object Clone()
        {
            return new ArxPolylineVertex3d(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d);
        }

        public GePoint3d Position
        {
            get
            {
                return TranslatorForAcad.ToPoint3d(WrappedPolylineVertex3d.Position);
            }
            set
            {
                WrappedPolylineVertex3d.Position = TranslatorForAcad.ToPoint3d(value);
            }
        }

        public static implicit operator Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d(ArxPolylineVertex3d operand)
        {
            // A null operand throws NullReferenceException. Otherwise the wrapped AutoCAD vertex
            // itself is returned, so changes made through either object reach the same vertex.
            return operand.WrappedPolylineVertex3d;
        }

        public Vertex3dType VertexType
        {
            get
            {
                // VertexType is read-only here. The value is cast from AutoCAD's Vertex3dType, so
                // the two enums must share numeric values.
                return (Vertex3dType)WrappedPolylineVertex3d.VertexType;
            }
        }


    }
}
