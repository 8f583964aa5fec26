// Stand-in for the CAD system's native result-buffer functions (acutBuildList, acutRelRb,
// acdbRegApp): lists of typed values in native memory, and the application names that extended
// data may carry, registered in the working drawing.
using System;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Runtime
{
    public static unsafe class NativeResultBuffers
    {
        /// <summary>A new native list of the (group code, string) pairs; the caller frees it with Release.</summary>
        public static resbuf* Build(params object[] codesAndStrings)
        {
            resbuf* head = null;
            resbuf** next = &head;
            for (int i = 0; i + 1 < codesAndStrings.Length; i += 2)
            {
                resbuf* rb = (resbuf*)Marshal.AllocHGlobal(sizeof(resbuf));
                rb->rbnext = null;
                rb->restype = Convert.ToInt16(codesAndStrings[i]);
                rb->resval.rstring = (ushort*)Marshal.StringToHGlobalUni((string)codesAndStrings[i + 1]);
                *next = rb;
                next = &rb->rbnext;
            }
            return head;
        }

        /// <summary>The native list of a managed result buffer's string values (null for none).</summary>
        public static resbuf* FromResultBuffer(ResultBuffer buffer)
        {
            if (buffer == null)
                return null;
            TypedValue[] values = buffer.AsArray();
            object[] pairs = new object[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
            {
                pairs[2 * i] = values[i].TypeCode;
                pairs[2 * i + 1] = Convert.ToString(values[i].Value);
            }
            return Build(pairs);
        }

        public static void Release(resbuf* list)
        {
            while (list != null)
            {
                resbuf* next = list->rbnext;
                Marshal.FreeHGlobal(new IntPtr(list->resval.rstring));
                Marshal.FreeHGlobal(new IntPtr(list));
                list = next;
            }
        }

        /// <summary>Registers the application name in the working drawing, once.</summary>
        public static int RegApp(string name)
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            RegAppTable table = (RegAppTable)db.RegAppTableId.GetObjectChecked();
            if (!table.Has(name))
            {
                RegAppTableRecord record = new RegAppTableRecord();
                record.Name = name;
                table.Add(record);
            }
            return 5100;
        }
    }
}
