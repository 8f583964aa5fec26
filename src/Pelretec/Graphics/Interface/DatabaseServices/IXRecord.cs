/*
 * A database object holding a TypedValueList as Data, plus a merge style and a flag.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IXRecord : IDBObject
    {
        TypedValueList Data { get; set; }
        DuplicateRecordCloning MergeStyle { get; set; }
        bool XlateReferences { get; set; }
    }
}
