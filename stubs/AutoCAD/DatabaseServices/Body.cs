// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Body): a body of
// the modelling kernel, and its file transfer. The stand-in has no modelling kernel: AcisOut
// writes the solids' shapes (primitive, parameters, placement, booleans) in the stand-in's own
// text form, not in the kernel's format, and AcisIn reads that form back.
using System.Globalization;
using System.IO;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Body : Entity
    {
        const string Header = "CAD host stand-in solids";

        public Body() { }

        public static void AcisOut(string fileName, DBObjectCollection entities)
        {
            using (StreamWriter w = new StreamWriter(fileName))
            {
                w.WriteLine(Header);
                foreach (DBObject o in entities)
                {
                    Solid3d s = o as Solid3d;
                    if (s == null)
                        throw new Exception(ErrorStatus.WrongObjectType, o.GetType().Name);
                    s.WriteShape(w);
                }
            }
        }

        public static DBObjectCollection AcisIn(string fileName)
        {
            DBObjectCollection solids = new DBObjectCollection();
            using (StreamReader r = new StreamReader(fileName))
            {
                if (r.ReadLine() != Header)
                    throw new Exception(ErrorStatus.NotApplicable, fileName + ": not a file the stand-in wrote");
                while (r.Peek() >= 0)
                    solids.Add(Solid3d.ReadShape(r));
            }
            return solids;
        }
    }
}
