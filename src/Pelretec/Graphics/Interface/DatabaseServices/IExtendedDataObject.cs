/*
 * Marks a type as carrying a readable and replaceable extended-data object.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IExtendedDataObject
    {
        IDBObjectExtendedData ExtendedData { get; set; }
    }
}
