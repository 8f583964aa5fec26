/*
 * Wraps an AutoCAD Circle behind IDBCircle and converts between the Ge types and AutoCAD's through
 * TranslatorForAcad. Every constructor ends in the one taking a Circle, so the wrapped entity
 * always reaches the ArxCurve base, and the properties read and write it through WrappedCircle.
 * Position is the one member that changes geometry by applying a transform rather than by
 * assigning a value.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxCircle : ArxCurve, IDBCircle
    {
        private Autodesk.AutoCAD.DatabaseServices.Circle WrappedCircle
        {
            get
            {
                // The as cast yields null if the wrapped entity is not a Circle, and every
                // property then throws NullReferenceException.
                return WrappedEntity as Autodesk.AutoCAD.DatabaseServices.Circle;
            }
        }

        public ArxCircle(Autodesk.AutoCAD.DatabaseServices.Circle newlyCreatedEntity)
            : base(newlyCreatedEntity)
        {
        }

        public ArxCircle()
            : this(new Autodesk.AutoCAD.DatabaseServices.Circle())
        {
        }

        /// <summary>
        /// The axis location becomes the centre and the axis direction becomes the normal.
        /// </summary>
        public ArxCircle(GeAxis3d pos, double radius)
            : this(new Autodesk.AutoCAD.DatabaseServices.Circle(TranslatorForAcad.ToPoint3d(pos.Location), TranslatorForAcad.ToVector3d(pos.Direction), radius))
        {
        }

        public ArxCircle(GePoint3d center, GeVector3d normal, double radius)
            : this(new Autodesk.AutoCAD.DatabaseServices.Circle(TranslatorForAcad.ToPoint3d(center), TranslatorForAcad.ToVector3d(normal), radius))
        {
        }

        public override Object Clone()
        {
            return new ArxCircle(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Circle);
        }

        public GeAxis3d Position
        {
            get
            {
                return new GeAxis3d(
                        TranslatorForAcad.ToPoint3d(WrappedCircle.Center),
                        TranslatorForAcad.ToVector3d(WrappedCircle.Normal).Direction);
            }
            set
            {
                // Builds one transform from two frame changes, one between WCS and the current
                // position and one between the new position and WCS, then applies it with
                // Transform so that centre and normal move together.
                GeTransformation3d preTransform = GeTransformation3d.Transformation(
                    GeGeneralCoordinateSystem3d.WCS,
                    new GeGeneralCoordinateSystem3d(Position));
                // PreMultiply fixes the order in which the two frame changes are composed. The old
                // Position has to be read, as it is above, before Transform runs, because
                // Transform changes it.
                preTransform.PreMultiply(
                    GeTransformation3d.Transformation(
                        new GeGeneralCoordinateSystem3d(value),
                        GeGeneralCoordinateSystem3d.WCS));
                Transform(preTransform);
            }
        }

        public GePoint3d Center
        {
            get
            {
                return TranslatorForAcad.ToPoint3d(WrappedCircle.Center);
            }
            set
            {
                WrappedCircle.Center = TranslatorForAcad.ToPoint3d(value);
            }
        }

        public GeVector3d Normal
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedCircle.Normal);
            }
            set
            {
                WrappedCircle.Normal = TranslatorForAcad.ToVector3d(value);
            }
        }

        public double Radius
        {
            get
            {
                return WrappedCircle.Radius;
            }
            set
            {
                WrappedCircle.Radius = value;
            }
        }

        public double Thickness
        {
            get
            {
                return WrappedCircle.Thickness;
            }
            set
            {
                WrappedCircle.Thickness = value;
            }
        }
    }
}
