// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord):
// a named record of a symbol table (layer, linetype, text style, block ...).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class SymbolTableRecord : DBObject
    {
        string m_name = "";

        protected SymbolTableRecord() { }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public bool IsDependent { get { return m_name.IndexOf('|') >= 0; } }

        /// <summary>The stand-in attaches no external references, so every record is resolved.</summary>
        public bool IsResolved { get { return true; } }
    }
}
