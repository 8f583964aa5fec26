// Stand-in for the CAD system's native entry points that the plug-in imports (acad.exe: acedGetVar,
// acedSetVar, acedTrans; acdb16.dll: the coordinate conversions and a dimension's dynamic flag):
// their work, in managed code. The native library libacadstandin.so (Native/acadstandin.c) exports
// the entry points and hands each call here; Register joins the two when the host starts, and
// Pelretec.dll.config maps the imported names onto the library.
using System;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Host
{
    public static class NativeEntryPoints
    {
        const int RTNORM = 5100, RTERROR = -5001;
        const int RTREAL = 5001, RTSHORT = 5003, RTSTR = 5005, RTLONG = 5010, RT3DPOINT = 5009;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int VarFunction([MarshalAs(UnmanagedType.LPStr)] string name, IntPtr resbuf);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int TransFunction(IntPtr point, IntPtr from, IntPtr to, int disp, IntPtr result);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int CoordFunction(int kind, IntPtr p, IntPtr q, IntPtr norm, int vec);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int UcsMatrixFunction(IntPtr matrix, IntPtr db);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int DynamicDimensionFunction(IntPtr dimension, int set, int value);

        [DllImport("libacadstandin.so", CallingConvention = CallingConvention.Cdecl)]
        static extern void acadstandin_register(VarFunction getvar, VarFunction setvar, TransFunction trans, CoordFunction coord, UcsMatrixFunction ucsMatrix, DynamicDimensionFunction dynamicDimension);

        // Kept so that the delegates the native library calls stay alive.
        static VarFunction s_getVar, s_setVar;
        static TransFunction s_trans;
        static CoordFunction s_coord;
        static UcsMatrixFunction s_ucsMatrix;
        static DynamicDimensionFunction s_dynamicDimension;

        /// <summary>Joins the native library to this code; false when the library isn't there (it is built where a C compiler is).</summary>
        public static bool Register()
        {
            s_getVar = GetVar;
            s_setVar = SetVar;
            s_trans = Trans;
            s_coord = Coord;
            s_ucsMatrix = UcsMatrix;
            s_dynamicDimension = DynamicDimension;
            try
            {
                acadstandin_register(s_getVar, s_setVar, s_trans, s_coord, s_ucsMatrix, s_dynamicDimension);
                return true;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        static int GetVar(string name, IntPtr resbuf)
        {
            ResultBuffer rb = NativeObjects.Get<ResultBuffer>(resbuf);
            object value;
            try
            {
                value = Application.GetSystemVariable(name);
            }
            catch (Runtime.Exception)
            {
                return RTERROR;
            }
            if (rb == null)
                return RTERROR;
            int code = value is Point3d ? RT3DPOINT : value is short ? RTSHORT : value is double ? RTREAL : value is int ? RTLONG : RTSTR;
            rb.SetValues(new TypedValue(code, code == RTSTR ? Convert.ToString(value) : value));
            return RTNORM;
        }

        static int SetVar(string name, IntPtr resbuf)
        {
            ResultBuffer rb = NativeObjects.Get<ResultBuffer>(resbuf);
            if (rb == null || rb.AsArray().Length == 0)
                return RTERROR;
            try
            {
                Application.SetSystemVariable(name, rb.AsArray()[0].Value);
            }
            catch (Runtime.Exception)
            {
                return RTERROR;
            }
            return RTNORM;
        }

        static double[] Read(IntPtr p, int n)
        {
            double[] v = new double[n];
            Marshal.Copy(p, v, 0, n);
            return v;
        }

        static void Write(IntPtr p, double[] v)
        {
            Marshal.Copy(v, 0, p, v.Length);
        }

        static Matrix3d Ucs
        {
            get
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                return doc == null ? Matrix3d.Identity : doc.Editor.CurrentUserCoordinateSystem;
            }
        }

        /// <summary>From a coordinate system (0 world, 1 user, 2 display of the current view, 3 paper-space display) to world.</summary>
        static Matrix3d ToWorld(IntPtr resbuf)
        {
            ResultBuffer rb = NativeObjects.Get<ResultBuffer>(resbuf);
            if (rb == null || rb.AsArray().Length == 0)
                throw new ArgumentException("coordinate system");
            int code = Convert.ToInt32(rb.AsArray()[0].Value);
            switch (code)
            {
                case 0:
                    return Matrix3d.Identity;
                case 1:
                    return Ucs;
                case 2:
                    // The display system here depends only on VIEWDIR and keeps its origin at the
                    // world origin, whereas the CAD system's display coordinate system also takes
                    // the view target and the view twist into account.
                    return Matrix3d.PlaneToWorld(((Point3d)Application.GetSystemVariable("VIEWDIR")).GetAsVector());
                case 3:
                    // Paper-space display coordinates are treated as world here, whereas the CAD
                    // system maps them through the viewport's scale and position on the sheet.
                    return Matrix3d.Identity;
            }
            throw new ArgumentException("coordinate system " + code);
        }

        static int Trans(IntPtr point, IntPtr from, IntPtr to, int disp, IntPtr result)
        {
            try
            {
                Matrix3d m = ToWorld(to).Inverse() * ToWorld(from);
                double[] p = Read(point, 3);
                Write(result, disp != 0 ? new Vector3d(p).TransformBy(m).ToArray() : new Point3d(p).TransformBy(m).ToArray());
                return RTNORM;
            }
            catch (ArgumentException)
            {
                return RTERROR;
            }
        }

        static int Coord(int kind, IntPtr p, IntPtr q, IntPtr norm, int vec)
        {
            Matrix3d ecs = norm == IntPtr.Zero ? Matrix3d.Identity : Matrix3d.PlaneToWorld(new Vector3d(Read(norm, 3)));
            Matrix3d ucs = Ucs;
            Matrix3d m;
            switch (kind)
            {
                case 0: m = ucs.Inverse() * ecs; break;
                case 1: m = ecs; break;
                case 2: m = ecs.Inverse(); break;
                case 3: m = ecs.Inverse() * ucs; break;
                case 4: m = ucs.Inverse(); break;
                case 5: m = ucs; break;
                default: return 0;
            }
            double[] v = Read(p, 3);
            Write(q, vec != 0 ? new Vector3d(v).TransformBy(m).ToArray() : new Point3d(v).TransformBy(m).ToArray());
            return 1;
        }

        static int UcsMatrix(IntPtr matrix, IntPtr db)
        {
            Database database = NativeObjects.Get<Database>(db);
            if (database == null)
                return 0;
            Write(matrix, database.Ucs.ToArray());
            return 1;
        }

        static int DynamicDimension(IntPtr dimension, int set, int value)
        {
            Dimension d = NativeObjects.Get<Dimension>(dimension);
            if (d == null)
                return 0;
            if (set != 0)
                d.DynamicDimension = value != 0;
            return d.DynamicDimension ? 1 : 0;
        }
    }
}
