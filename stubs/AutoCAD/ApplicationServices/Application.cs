// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.Application):
// the host: its documents (it starts with one new drawing, as the CAD system does), its system
// variables and its main window.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        static DocumentCollection s_documents;
        static Windows.Window s_mainWindow;

        /// <summary>The system variables the plug-in reads, with the CAD system's default values.</summary>
        static readonly Dictionary<string, object> s_variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "SDI", (short)0 },
            { "OSMODE", (short)4133 },
            { "PDMODE", (short)0 },
            { "DYNMODE", (short)3 },
            { "ELEVATION", 0.0 },
            { "VIEWDIR", new Point3d(0, 0, 1) },
        };

        public static DocumentCollection DocumentManager
        {
            get
            {
                if (s_documents == null)
                {
                    s_documents = new DocumentCollection();
                    s_documents.Add("");
                }
                return s_documents;
            }
        }

        public static object GetSystemVariable(string name)
        {
            object value;
            if (!s_variables.TryGetValue(name, out value))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "unknown system variable " + name);
            return value;
        }

        /// <summary>Sets a known system variable; the value keeps the variable's type.</summary>
        public static void SetSystemVariable(string name, object value)
        {
            object old = GetSystemVariable(name);
            s_variables[name] = old is IConvertible ? Convert.ChangeType(value, old.GetType()) : value;
        }

        public static Windows.Window MainWindow
        {
            get
            {
                if (s_mainWindow == null)
                    s_mainWindow = new Windows.Window();
                return s_mainWindow;
            }
        }

        /// <summary>True when no command runs.</summary>
        public static bool IsQuiescent { get { return DocumentManager.IsApplicationContext; } }

        public static void UpdateScreen()
        {
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
