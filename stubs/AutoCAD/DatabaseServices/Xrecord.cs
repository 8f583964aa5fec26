// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Xrecord): a record
// of typed values kept in a dictionary.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Xrecord : DBObject
    {
        ResultBuffer m_data;

        public Xrecord() { }

        public ResultBuffer Data
        {
            get { return m_data == null ? null : new ResultBuffer(m_data.AsArray()); }
            set { m_data = value == null ? null : new ResultBuffer(value.AsArray()); }
        }

        public DuplicateRecordCloning MergeStyle { get; set; }
        public bool XlateReferences { get; set; }
    }
}
