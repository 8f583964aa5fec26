using System.Collections.Generic;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    /// <summary>
    /// A list of database objects that is itself a database object: each List member gives the
    /// property of every object in list order, and setting one writes the values to the objects in
    /// turn.
    /// </summary>
    public interface IDBObjectList : IDBObject
    {
        IList<IObjectId> IdList { get; }
        IList<bool> IsNewObjectList { get; }
        IList<bool> IsTransactionResidentList { get; }
        IList<bool> IsReadEnabledList { get; }
        IList<bool> IsWriteEnabledList { get; }
        IList<bool> IsErasedList { get; set; }
        IList<IDBObjectExtendedData> ExtendedDataList { get; set; }
        IList<IDBObjectExtendedData> GetXDataListForApplication(string applicationName);
    }
}
