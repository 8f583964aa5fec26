/*
 * Converts points and vectors between the entity (ECS), user (UCS) and world (WCS) coordinate
 * systems, reads the current UCS matrix, and gets or sets a dimension's dynamic flag, all by
 * calling native acdb16.dll exports through P/Invoke. The entry points are C++ mangled symbol
 * names, so each must match the exported symbol exactly. Each public conversion turns its input
 * (and, for ECS cases, the normal) into double arrays. It preallocates a three-element output
 * array, calls the native function, and builds the result from that array. A false native return
 * becomes an ArgumentException. Point and vector overloads differ only in the final flag passed to
 * the native call.
 */
using System;
using System.Runtime.InteropServices;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// 对Arx接口的进一步包装
    /// </summary>
    public class ArxDbUtil
    {
        /// <summary>
        /// Native signature shape shared by the four ECS conversions: p is read, q receives the
        /// result, norm is the ECS normal, and vec selects vector rather than point treatment.
        /// </summary>
        [DllImport("acdb16.dll", EntryPoint = "?acdbEcs2Ucs@@YA_NQAN00_N@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool acdbEcs2Ucs(
           double[] p,
           double[] q,
           double[] norm,
           bool vec);

        [DllImport("acdb16.dll", EntryPoint = "?acdbEcs2Wcs@@YA_NQAN00_N@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool acdbEcs2Wcs(
               double[] p,
               double[] q,
               double[] norm,
               bool vec);

        [DllImport("acdb16.dll", EntryPoint = "?acdbWcs2Ecs@@YA_NQAN00_N@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool acdbWcs2Ecs(
              double[] p,
              double[] q,
              double[] norm,
              bool vec);

        [DllImport("acdb16.dll", EntryPoint = "?acdbUcs2Ecs@@YA_NQAN00_N@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool acdbUcs2Ecs(
            double[] p,
            double[] q,
            double[] norm,
            bool vec);

        /// <summary>
        /// The WCS/UCS pair takes no normal, only input, output and the vector flag.
        /// </summary>
        [DllImport("acdb16.dll", EntryPoint = "?acdbWcs2Ucs@@YA_NQAN0_N@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool acdbWcs2Ucs(
            double[] p,
            double[] q,
            bool vec);

        [DllImport("acdb16.dll", EntryPoint = "?acdbUcs2Wcs@@YA_NQAN0_N@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool acdbUcs2Wcs(
            double[] p,
            double[] q,
            bool vec);

        /// <summary>
        /// The native side fills mat as a 4x4 matrix, so the caller must pass a 16-element array;
        /// pDb is the unmanaged database pointer.
        /// </summary>
        [DllImport("acdb16.dll", EntryPoint = "?acdbUcsMatrix@@YA_NAAVAcGeMatrix3d@@PAVAcDbDatabase@@@Z", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool acdbUcsMatrix(
            double[] mat,
            System.IntPtr pDb);

        #region AcDpDimension
        // Gets whether the dimensional value is updated automatically.
        [DllImport("acdb16.dll", EntryPoint = "?isDynamicDimension@AcDbDimension@@QBE_NXZ", CallingConvention = CallingConvention.ThisCall)]
        private static extern bool isDynamicDimension(System.IntPtr dim);

        // Sets whether the dimension value is updated automatically.
        [DllImport("acdb16.dll", EntryPoint = "?setDynamicDimension@AcDbDimension@@QAE?AW4ErrorStatus@Acad@@_N@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void setDynamicDimension(System.IntPtr dim, bool value);
        #endregion

        /// <summary>
        /// The output buffer is zero-filled and handed to the native call, which writes the
        /// converted coordinates into it; false is passed so the input is treated as a point.
        /// </summary>
        public static GePoint3d Ecs2Ucs(GePoint3d input, GeVector3d norm)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            // Only when the native call reports success is the filled buffer turned into a
            // GePoint3d; its earlier zeros are never returned.
            if (acdbEcs2Ucs(input.ToArray(), p, norm.ToArray(), false))
                return new GePoint3d(p);

            // Failure carries no message, so callers only learn that the conversion was rejected.
            throw new System.ArgumentException();
        }

        public static GePoint3d Ecs2Wcs(GePoint3d input, GeVector3d norm)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbEcs2Wcs(input.ToArray(), p, norm.ToArray(), false))
                return new GePoint3d(p);

            throw new System.ArgumentException();
        }

        public static GePoint3d Ucs2Ecs(GePoint3d input, GeVector3d norm)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbUcs2Ecs(input.ToArray(), p, norm.ToArray(), false))
                return new GePoint3d(p);

            throw new System.ArgumentException();
        }

        public static GePoint3d Wcs2Ecs(GePoint3d input, GeVector3d norm)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbWcs2Ecs(input.ToArray(), p, norm.ToArray(), false))
                return new GePoint3d(p);

            throw new System.ArgumentException();
        }

        /// <summary>
        /// Unlike the ECS conversions, no normal is needed here.
        /// </summary>
        public static GePoint3d Wcs2Ucs(GePoint3d input)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbWcs2Ucs(input.ToArray(), p, false))
                return new GePoint3d(p);

            throw new System.ArgumentException();
        }

        public static GePoint3d Ucs2Wcs(GePoint3d input)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbUcs2Wcs(input.ToArray(), p, false))
                return new GePoint3d(p);

            throw new System.ArgumentException();
        }

        /// <summary>
        /// Passing true makes the native call treat the input as a displacement vector, so origin
        /// offsets do not apply. For example, with a UCS whose origin is (10,0,0) and no rotation,
        /// the vector (1,0,0) stays (1,0,0). Converting the same value as a point from WCS to UCS
        /// would give (-9,0,0).
        /// </summary>
        public static GeVector3d Ecs2Ucs(GeVector3d input, GeVector3d norm)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbEcs2Ucs(input.ToArray(), p, norm.ToArray(), true))
                return new GeVector3d(p);

            throw new System.ArgumentException();
        }

        public static GeVector3d Ecs2Wcs(GeVector3d input, GeVector3d norm)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbEcs2Wcs(input.ToArray(), p, norm.ToArray(), true))
                return new GeVector3d(p);

            throw new System.ArgumentException();
        }

        public static GeVector3d Ucs2Ecs(GeVector3d input, GeVector3d norm)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbUcs2Ecs(input.ToArray(), p, norm.ToArray(), true))
                return new GeVector3d(p);

            throw new System.ArgumentException();
        }

        public static GeVector3d Wcs2Ecs(GeVector3d input, GeVector3d norm)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbWcs2Ecs(input.ToArray(), p, norm.ToArray(), true))
                return new GeVector3d(p);

            throw new System.ArgumentException();
        }

        public static GeVector3d Wcs2Ucs(GeVector3d input)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbWcs2Ucs(input.ToArray(), p, true))
                return new GeVector3d(p);

            throw new System.ArgumentException();
        }

        public static GeVector3d Ucs2Wcs(GeVector3d input)
        {
            double[] p;
            p = new double[3] { 0.0, 0.0, 0.0 };

            if (acdbUcs2Wcs(input.ToArray(), p, true))
                return new GeVector3d(p);

            throw new System.ArgumentException();
        }

        /// <summary>
        /// A 16-element buffer receives the matrix for the given database, and Matrix3d is built
        /// from those 16 values. GeometricTranslator then turns it into the program's coordinate
        /// system type. The explicit cast throws InvalidCastException if the translator returns a
        /// different type.
        /// </summary>
        public static GeGeneralCoordinateSystem3d CurrentUcs(Autodesk.AutoCAD.DatabaseServices.Database db)
        {
            double[] mat = new double[16];

            // db.UnmanagedObject supplies the native database pointer the export expects.
            if (acdbUcsMatrix(mat, db.UnmanagedObject))
            {
                return (GeGeneralCoordinateSystem3d)
                    GeometricTranslator.TranslatorForAcad.ToCoordinateSystem3d(new Autodesk.AutoCAD.Geometry.Matrix3d(mat));
            }

            throw new System.ArgumentException();
        }

        #region DynamicDimension
        /// <summary>
        /// The native method uses thiscall, so the dimension's unmanaged pointer is passed as the
        /// implicit object argument.
        /// </summary>
        public static bool IsDynamicDimension(Autodesk.AutoCAD.DatabaseServices.Dimension aDimension)
        {
            return isDynamicDimension(aDimension.UnmanagedObject);
        }

        public static void SetDynamicDimension(Autodesk.AutoCAD.DatabaseServices.Dimension aDimension, bool value)
        {
            setDynamicDimension(aDimension.UnmanagedObject, value);
        }
        #endregion
    }
}
