/*
 * Extension methods that convert values between the in-house geometric library and AutoCAD
 * geometry, database and color types, in both directions. The first group turns library points,
 * vectors, transforms, coordinate systems, lines, planes, extents and integer lists into AutoCAD
 * values, and the second turns AutoCAD values back, with the overload chosen by the receiver's
 * type. Collections are converted element by element into new containers in source order, and the
 * collection and array methods reuse the single-value ToPoint3d and ToVector3d. Color and numeric
 * line weight conversions do not round-trip exactly: colors keep RGB plus a reduced color method,
 * and line weights are snapped onto a fixed table.
 */
using System.Collections.Generic;

using Gelibrary=Pelretec.Graphics.GeometricProcessor;
using GeModel = Pelretec.Graphics.GeometricModel;
using ACGel = Autodesk.AutoCAD.Geometry;
using ACDbs = Autodesk.AutoCAD.DatabaseServices;
using ACComs = Autodesk.AutoCAD.Colors;

namespace Pelretec.Graphics.GeometricTranslator
{
    public static class TranslatorForAcad
    {
        // Translate geometric library-entity data into acad data

        public static ACGel.Point3d ToPoint3d(this Gelibrary.GePoint3d me)
        {
            return new ACGel.Point3d(me.X, me.Y, me.Z);
        }
        /// <summary>
        /// Components are copied as they are, with no normalization.
        /// </summary>
        public static ACGel.Vector3d ToDirection3d(this Gelibrary.GeDirection3d dir)
        {
            return new ACGel.Vector3d(dir.X, dir.Y, dir.Z);
        }
        public static ACGel.Vector3d ToVector3d(this Gelibrary.GeVector3d me)
        {
            return new ACGel.Vector3d(me.X, me.Y, me.Z);
        }
        /// <summary>
        /// Drops Z and keeps only X and Y.
        /// </summary>
        public static ACGel.Vector2d ToVector2d(this Gelibrary.GeVector3d me)
        {
            return new ACGel.Vector2d(me.X, me.Y);
        }
        /// <summary>
        /// Walks the list with an explicit enumerator and appends each converted point, so the
        /// result keeps source order; an empty list yields an empty collection.
        /// </summary>
        public static ACGel.Point3dCollection ToPoint3dCollection(this IList<Gelibrary.GePoint3d> pts)
        {
            ACGel.Point3dCollection tmpPt3dCol = new ACGel.Point3dCollection();
            IEnumerator<Gelibrary.GePoint3d> PtEnum = pts.GetEnumerator();
            while (PtEnum.MoveNext())
                tmpPt3dCol.Add(ToPoint3d(PtEnum.Current));
            return tmpPt3dCol;
        }
        public static IList<ACGel.Point3d> ToPoint3dList(this IEnumerable<Gelibrary.GePoint3d> source)
        {
            List<ACGel.Point3d> tmpPt3dList = new List<ACGel.Point3d>();
            foreach (Gelibrary.GePoint3d pt in source)
                tmpPt3dList.Add(ToPoint3d(pt));
            return tmpPt3dList;
        }
        /// <summary>
        /// The array is sized from Count once and filled by index, so the source must answer
        /// indexed access for every position below Count.
        /// </summary>
        public static ACGel.Point3d[] ToPoint3dArray(this IList<Gelibrary.GePoint3d> source)
        {
            ACGel.Point3d[] tmpArray = new ACGel.Point3d[source.Count];
            for (int iPt = 0; iPt < tmpArray.Length; iPt++)
                tmpArray[iPt] = ToPoint3d(source[iPt]);
            return tmpArray;
        }
        public static IList<ACGel.Vector3d> ToVector3dList(this IEnumerable<Gelibrary.GeVector3d> source)
        {
            List<ACGel.Vector3d> tmpVtList = new List<ACGel.Vector3d>();
            foreach (Gelibrary.GeVector3d vt in source)
                tmpVtList.Add(ToVector3d(vt));
            return tmpVtList;
        }
        public static ACGel.Vector3d[] ToVector3dArray(this IList<Gelibrary.GeVector3d> source)
        {
            ACGel.Vector3d[] tmpArray = new ACGel.Vector3d[source.Count];
            for (int iVt = 0; iVt < tmpArray.Length; iVt++)
                tmpArray[iVt] = ToVector3d(source[iVt]);
            return tmpArray;
        }
        public static ACGel.Matrix3d ToMatrix3d(this Gelibrary.GeTransformation3d me)
        {
            // The 3x3 vectorial part fills the first three columns and the translation the fourth,
            // row by row, with 0 0 0 1 as the bottom row. For example an identity vectorial part
            // with translation (5, 0, 0) gives rows 1 0 0 5, 0 1 0 0, 0 0 1 0, 0 0 0 1.
            Gelibrary.GeMatrix3d MatrixPart = me.VectorialPart;
            Gelibrary.GePoint3d TransPtPart = new Gelibrary.GePoint3d( me.TranslationPart);
            double[] arr = new double[16]{ 
                MatrixPart[0, 0], MatrixPart[0, 1], MatrixPart[0, 2], TransPtPart[0],
                MatrixPart[1, 0], MatrixPart[1, 1], MatrixPart[1, 2], TransPtPart[1],
                MatrixPart[2, 0], MatrixPart[2, 1], MatrixPart[2, 2], TransPtPart[2],
                0, 0, 0, 1
            };

            return new ACGel.Matrix3d(arr);
        }
        public static ACGel.Matrix3d ToMatrix3d(this Gelibrary.GeCoordinateSystem3d me)
        {
            // Columns are XDirection, YDirection, Direction and Location, so the matrix takes
            // local coordinates to world: local (1, 0, 0) maps to Location plus XDirection.
            double[] arr = new double[16]{ 
                me.XDirection.X, me.YDirection.X, me.Direction.X, me.Location.X,
                me.XDirection.Y, me.YDirection.Y, me.Direction.Y, me.Location.Y,
                me.XDirection.Z, me.YDirection.Z, me.Direction.Z, me.Location.Z,
                0, 0, 0, 1
                };
            return new ACGel.Matrix3d(arr);
        }
        public static ACGel.CoordinateSystem3d ToCoordinateSystem3d(this Gelibrary.GeCoordinateSystem3d me)
        {
            // Only the origin and the X and Y directions are passed; Direction is not used here.
            return new ACGel.CoordinateSystem3d(
                ToPoint3d(me.Location),
                ToVector3d(me.XDirection),
                ToVector3d(me.YDirection)
                );
        }
        public static ACGel.Line3d ToLine3d(this Gelibrary.GeLine3d me)
        {
            return new ACGel.Line3d(ToPoint3d(me.Location), ToVector3d(me.Direction));
        }
        public static ACGel.Plane ToPlane(this Gelibrary.GePlane me)
        {
            // The plane is built from a point and the axis direction, which serves as its normal.
            return new ACGel.Plane(ToPoint3d(me.Location), ToVector3d(me.Axis.Direction));
        }
        public static ACDbs.Extents3d ToExtents3d(this Gelibrary.GeExtents3d me)
        {
            return new ACDbs.Extents3d(ToPoint3d(me.MinPoint), ToPoint3d(me.MaxPoint));
        }

        /// <summary>
        /// Copies the integers in enumeration order into a new collection.
        /// </summary>
        public static ACGel.IntegerCollection ToIntegerCollection(this IList<int> source)
        {
            ACGel.IntegerCollection tmpIntList = new ACGel.IntegerCollection();
            foreach (int item in source)
                tmpIntList.Add(item);
            return tmpIntList;
        }


        // Translate Arx data into geometric library-entity data

        public static Gelibrary.GePoint3d ToPoint3d(this ACGel.Point3d dest)
        {
            return new Gelibrary.GePoint3d(dest.X, dest.Y, dest.Z);
        }
        public static Gelibrary.GeVector3d ToVector3d(this ACGel.Vector3d dest)
        {
            return new Gelibrary.GeVector3d(dest.X, dest.Y, dest.Z);
        }
        /// <summary>
        /// Despite the name the result is a library 3D vector with Z set to 0, the reverse of the
        /// forward ToVector2d, which drops Z.
        /// </summary>
        public static Gelibrary.GeVector3d ToVector2d(this ACGel.Vector2d dest)
        {
            return new Gelibrary.GeVector3d(dest.X, dest.Y, 0);
        }
        public static Gelibrary.GeDirection3d ToDirection3d(this ACGel.Vector3d dest)
        {
            return new Gelibrary.GeDirection3d(dest.X, dest.Y, dest.Z);
        }
        public static IList<Gelibrary.GePoint3d> ToPoint3dCollection(this ACGel.Point3dCollection pts)
        {
            IList<Gelibrary.GePoint3d> tmpPt3dList = new List<Gelibrary.GePoint3d>();
            // The untyped enumerator yields objects, so each item is cast back to Point3d before
            // conversion.
            System.Collections.IEnumerator iter = pts.GetEnumerator();
            while (iter.MoveNext())
                tmpPt3dList.Add(ToPoint3d((ACGel.Point3d)iter.Current));
            return tmpPt3dList;
        }
        public static IList<Gelibrary.GePoint3d> ToPoint3dList(this IEnumerable<ACGel.Point3d> source)
        {
            IList<Gelibrary.GePoint3d> tmpPt3dList = new List<Gelibrary.GePoint3d>();
            foreach (ACGel.Point3d pt in source)
                tmpPt3dList.Add(ToPoint3d(pt));
            return tmpPt3dList;
        }
        public static Gelibrary.GePoint3d[] ToPoint3dArray(this IList<ACGel.Point3d> source)
        {
            Gelibrary.GePoint3d[] tmpArray = new Gelibrary.GePoint3d[source.Count];
            for (int iPt = 0; iPt < tmpArray.Length; iPt++)
                tmpArray[iPt] = ToPoint3d(source[iPt]);
            return tmpArray;
        }
        public static IList<Gelibrary.GeVector3d> ToVector3dList(this IEnumerable<ACGel.Vector3d> source)
        {
            IList<Gelibrary.GeVector3d> tmpVtList = new List<Gelibrary.GeVector3d>();
            foreach (ACGel.Vector3d vt in source)
                tmpVtList.Add(ToVector3d(vt));
            return tmpVtList;
        }
        public static Gelibrary.GeVector3d[] ToVector3dArray(this IList<ACGel.Vector3d> source)
        {
            Gelibrary.GeVector3d[] tmpArray = new Gelibrary.GeVector3d[source.Count];
            for (int iVt = 0; iVt < tmpArray.Length; iVt++)
                tmpArray[iVt] = ToVector3d(source[iVt]);
            return tmpArray;
        }
        public static Gelibrary.GeTransformation3d ToTransformation3d(this ACGel.Matrix3d dest)
        {
            // Only the top three rows are copied, all four columns of each; the fourth row of the
            // matrix is not read.
            Gelibrary.GeTransformation3d RetVal = new Pelretec.Graphics.GeometricProcessor.GeTransformation3d();
            RetVal.SetValues(
            dest[0, 0], dest[0, 1], dest[0, 2], dest[0, 3],
            dest[1, 0], dest[1, 1], dest[1, 2], dest[1, 3],
            dest[2, 0], dest[2, 1], dest[2, 2], dest[2, 3]
            );
            return RetVal;
        }
        public static Gelibrary.GeCoordinateSystem3d ToCoordinateSystem3d(this ACGel.Matrix3d dest)
        {
            // The library system is built from origin, Z axis and X axis, in that order; the Y
            // axis is not passed.
            ACGel.CoordinateSystem3d cs3d = dest.CoordinateSystem3d;
            return new Gelibrary.GeCoordinateSystem3d(
                ToPoint3d(cs3d.Origin), 
                (Gelibrary.GeDirection3d)ToVector3d(cs3d.Zaxis),
                (Gelibrary.GeDirection3d)ToVector3d(cs3d.Xaxis)
                );
        }
        /// <summary>
        /// Uses the same origin, Z axis, X axis order as the Matrix3d overload above.
        /// </summary>
        public static Gelibrary.GeCoordinateSystem3d ToCoordinateSystem3d(this ACGel.CoordinateSystem3d cs)
        {
            return new Gelibrary.GeCoordinateSystem3d(
                ToPoint3d(cs.Origin),
                (Gelibrary.GeDirection3d)ToVector3d(cs.Zaxis),
                (Gelibrary.GeDirection3d)ToVector3d(cs.Xaxis)
                );
        }
        public static Gelibrary.GeLine3d ToLine3d(this ACGel.Line3d dest)
        {
            return new Gelibrary.GeLine3d(ToPoint3d(dest.StartPoint), ToVector3d(dest.Direction));
        }
       public static Gelibrary.GePlane ToPlane(this ACGel.Plane dest)
        {
            ACGel.PlanarEquationCoefficients coff = dest.Coefficients;
            // Passes the coefficients of the plane equation Ax + By + Cz + D = 0 in the order A,
            // B, C, D.
            return new Gelibrary.GePlane(coff.A, dest.Coefficients.B, dest.Coefficients.C, dest.Coefficients.D);
        }
        public static Gelibrary.GeExtents3d ToExtents3d(this ACDbs.Extents3d dest)
        {
            return new Gelibrary.GeExtents3d(ToPoint3d(dest.MinPoint), ToPoint3d(dest.MaxPoint));
        }
        #region Data Structrues
        public static GeModel.Color ToColor(this ACComs.Color color)
        {
            // Only the RGB components and a reduced color method are kept; any AutoCAD method
            // other than ByAci and ByColor, such as ByLayer or ByBlock, becomes None.
            GeModel.Color ret = new Pelretec.Graphics.GeometricModel.Color(color.Red, color.Green, color.Blue);
            switch (color.ColorMethod)
            {
                case ACComs.ColorMethod.ByAci:
                    ret.ColorMethod = GeModel.ColorMethod.ByAci;
                    break;
                case ACComs.ColorMethod.ByColor:
                    ret.ColorMethod = GeModel.ColorMethod.ByColor;
                    break;
                default:
                    ret.ColorMethod = GeModel.ColorMethod.None;
                    break;
            }
            return ret;
        }
        public static ACComs.Color ToColor(this GeModel.Color color)
        {
            // Starts from the RGB value; only ByAci replaces it with an index color built from
            // that RGB color's ColorIndex, and every other method, None included, stays an RGB
            // color.
            ACComs.Color ret = ACComs.Color.FromRgb(color.Red, color.Green, color.Blue);
            if (color.ColorMethod == GeModel.ColorMethod.ByAci)
                ret = ACComs.Color.FromColorIndex(ACComs.ColorMethod.ByAci, ret.ColorIndex);
            return ret;
        }
        #endregion
        #region LineWeight

        /// <summary>
        /// Ascending table of AutoCAD weights; the lookup below relies on this order and on the
        /// first entry being zero.
        /// </summary>
        private static ACDbs.LineWeight[] m_LineWeights = new ACDbs.LineWeight[] {
            ACDbs.LineWeight.LineWeight000,
            ACDbs.LineWeight.LineWeight005,
            ACDbs.LineWeight.LineWeight009,
            ACDbs.LineWeight.LineWeight013,
            ACDbs.LineWeight.LineWeight015,
            ACDbs.LineWeight.LineWeight018,
            ACDbs.LineWeight.LineWeight020,
            ACDbs.LineWeight.LineWeight025,
            ACDbs.LineWeight.LineWeight030,
            ACDbs.LineWeight.LineWeight035,
            ACDbs.LineWeight.LineWeight040,
            ACDbs.LineWeight.LineWeight050,
            ACDbs.LineWeight.LineWeight053,
            ACDbs.LineWeight.LineWeight060,
            ACDbs.LineWeight.LineWeight070,
            ACDbs.LineWeight.LineWeight080,
            ACDbs.LineWeight.LineWeight090,
            ACDbs.LineWeight.LineWeight100,
            ACDbs.LineWeight.LineWeight106,
            ACDbs.LineWeight.LineWeight120,
            ACDbs.LineWeight.LineWeight140,
            ACDbs.LineWeight.LineWeight158,
            ACDbs.LineWeight.LineWeight200,
            ACDbs.LineWeight.LineWeight211
        };

        public static ACDbs.LineWeight ToLineWeight(this Pelretec.Graphics.Interface.DatabaseServices.LineWeight lineweight)
        {
            switch (lineweight)
            {
                // The four special values are mapped by name before any numeric lookup, and None
                // is treated like ByLineWeightDefault.
                case Graphics.Interface.DatabaseServices.LineWeight.None:
                    return ACDbs.LineWeight.ByLineWeightDefault;
                case Graphics.Interface.DatabaseServices.LineWeight.ByBlock:
                    return ACDbs.LineWeight.ByBlock;
                case Graphics.Interface.DatabaseServices.LineWeight.ByLayer:
                    return ACDbs.LineWeight.ByLayer;
                case Graphics.Interface.DatabaseServices.LineWeight.ByLineWeightDefault:
                    return ACDbs.LineWeight.ByLineWeightDefault;
            }
            // Returns the largest table entry not above v. For v = 27 the loop passes 5 through 25
            // and stops at 30, returning LineWeight025; any v below 5 returns LineWeight000.
            int v = (int)lineweight;
            for (int i = 1; i < m_LineWeights.Length; i++)
                if (v < (int)(m_LineWeights[i]))
                    return m_LineWeights[i - 1];
            // A value of 211 or more passes the whole loop and gets the largest weight,
            // LineWeight211.
            return m_LineWeights[m_LineWeights.Length - 1];
        }
        public static Pelretec.Graphics.Interface.DatabaseServices.LineWeight ToLineWeight(this ACDbs.LineWeight lineweight)
        {
            // A plain numeric cast with no table lookup, so the result is the library value with
            // the same integer, whether or not that integer has a name.
            return (Pelretec.Graphics.Interface.DatabaseServices.LineWeight)lineweight;
        }
        #endregion
    }
}
