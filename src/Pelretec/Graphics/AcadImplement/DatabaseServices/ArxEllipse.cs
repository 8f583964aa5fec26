/*
 * Wraps an AutoCAD Ellipse behind IDBEllipse and converts centre, normal and axes between Ge types
 * and AutoCAD's through TranslatorForAcad. Centre, angles and radius ratio can be set one at a
 * time. The axes and normal are read-only here, so the shape as a whole changes only through Set
 * or the six-argument constructor. Conversions between parameter and angle are passed straight to
 * AutoCAD.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxEllipse : ArxCurve, IDBEllipse
    {
        private Autodesk.AutoCAD.DatabaseServices.Ellipse WrappedEllipse
        {
            get
            {
                // Unlike the as casts in the other wrappers, this direct cast throws
                // InvalidCastException when the wrapped object is not an Ellipse.
                return (Autodesk.AutoCAD.DatabaseServices.Ellipse)WrappedRXObject;
            }
        }

        public ArxEllipse()
            : this(new Autodesk.AutoCAD.DatabaseServices.Ellipse())
        {
        }

        public ArxEllipse(Autodesk.AutoCAD.DatabaseServices.Ellipse wrappee)
            : base(wrappee)
        {

        }

        /// <summary>
        /// radiusRatio is the length of the minor axis divided by the length of the major axis, so
        /// a major axis of length 10 with a ratio of 0.5 gives a minor axis of 5. The angles are in
        /// radians.
        /// </summary>
        public ArxEllipse(GePoint3d center, GeVector3d unitNormal, GeVector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
            : this(new Autodesk.AutoCAD.DatabaseServices.Ellipse(
                                TranslatorForAcad.ToPoint3d(center),
                                TranslatorForAcad.ToVector3d(unitNormal),
                                TranslatorForAcad.ToVector3d(majorAxis),
                                radiusRatio,
                                startAngle, endAngle))
        {
        }

        public GePoint3d Center
        {
            get
            {
                return TranslatorForAcad.ToPoint3d(WrappedEllipse.Center);
            }
            set
            {
                WrappedEllipse.Center = TranslatorForAcad.ToPoint3d(value);
            }
        }

        public double StartAngle
        {
            get
            {
                return WrappedEllipse.StartAngle;
            }
            set
            {
                WrappedEllipse.StartAngle = value;
            }
        }

        public double EndAngle
        {
            get
            {
                return WrappedEllipse.EndAngle;
            }
            set
            {
                WrappedEllipse.EndAngle = value;
            }
        }

        public bool IsNull
        {
            get
            {
                return WrappedEllipse.IsNull;
            }
        }

        public GeVector3d MajorAxis
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedEllipse.MajorAxis);
            }
        }

        public GeVector3d MinorAxis
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedEllipse.MinorAxis);
            }
        }

        public GeVector3d Normal
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedEllipse.Normal);
            }
        }

        public double RadiusRatio
        {
            get
            {
                return WrappedEllipse.RadiusRatio;
            }
            set
            {
                WrappedEllipse.RadiusRatio = value;
            }
        }

        /// <summary>
        /// Parameter and angle agree at every point only when the radius ratio is 1, that is, when
        /// the ellipse is a circle.
        /// </summary>
        public double GetAngleAtParameter(double value)
        {
            return WrappedEllipse.GetAngleAtParameter(value);
        }

        public double GetParameterAtAngle(double angle)
        {
            return WrappedEllipse.GetParameterAtAngle(angle);
        }

        public void Set(GePoint3d center, GeVector3d unitNormal, GeVector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            // Replaces centre, normal, major axis, ratio and both angles in one call, and is the
            // only way in this class to change the axes or the normal.
            WrappedEllipse.Set(
                TranslatorForAcad.ToPoint3d(center), 
                TranslatorForAcad.ToVector3d(unitNormal),
                TranslatorForAcad.ToVector3d(majorAxis), radiusRatio, 
                startAngle, endAngle);
        }

    }
}
