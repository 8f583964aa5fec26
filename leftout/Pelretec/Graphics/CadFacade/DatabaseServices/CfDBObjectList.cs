/*
 * Gathers CfDBObject items so they can be handled as a group through IDBObjectList. The list
 * properties read one value per item, in list order, into a new list on each read. The
 * single-object properties read only from the first item and throw InvalidOperationException when
 * the list is empty, while their setters write the same value to every item. Delete and Dispose
 * pass the call on to each item, and Clone builds a new list from each item's Clone.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
  /// <summary>
  /// Defines a list specialization inheriting from CfDBObject
  /// </summary>
  public class CfDBObjectList: List<CfDBObject>, IDBObjectList
  {
    #region IDBObjectList Members

    /// <summary>
    /// Liste des ids pour la convenance de manipulation et de passage des collections de les fonctions non dependentes de cadfacade 
    /// </summary>
    public IList<IObjectId> IdList
    {
      get
      {
        // Because a new list is built on every read, adding to or removing from the result changes
        // nothing in this collection. Position i holds the id of item i.
        List<IObjectId> ids =  new List<IObjectId>();
        foreach (CfDBObject obj in this)
        {
          ids.Add(obj.Id);
        }
        return ids;
      }
    }

    public IList<bool>  IsNewObjectList
    {
      get
      {
        List<bool> brl = new List<bool>();
        foreach (CfDBObject obj in this)
        {
          // The flag lists share IdList's ordering, so index i in any of them describes the same
          // object as IdList[i].
          brl.Add(obj.IsNewObject);
        }
        return brl;
      }
    }

    public IList<bool>  IsTransactionResidentList
    {
      get
      {
        List<bool> brl = new List<bool>();
        foreach (CfDBObject obj in this)
        {
          brl.Add(obj.IsTransactionResident);
        }
        return brl;
      }
    }

    public IList<bool> IsReadEnabledList
    {
      get
      {
        List<bool> brl = new List<bool>();
        foreach (CfDBObject obj in this)
        {
          brl.Add(obj.IsReadEnabled);
        }
        return brl;
      }
    }

    public IList<bool>  IsWriteEnabledList
    {
      get
      {
        List<bool> brl = new List<bool>();
        foreach (CfDBObject obj in this)
        {
          brl.Add(obj.IsWriteEnabled);
        }
        return brl;
      }
    }

    public IList<bool> IsErasedList
    {
      get
      {
        List<bool> brl = new List<bool>();
        foreach (CfDBObject obj in this)
        {
          brl.Add(obj.IsErased);
        }
        return brl;
      }
      set
      {
        // Only the overlapping positions are written. With 3 items and a 5-entry value, items 0 to
        // 2 change and entries 3 and 4 are ignored. With 5 items and 2 entries, items 2 to 4 keep
        // their flags.
        for (int i = 0, count = Math.Min(value.Count, this.Count); i < count; i++)
          this[i].IsErased = value[i];
      }
    }

    public IList<IDBObjectExtendedData> ExtendedDataList
    {
      get
      {
        List<IDBObjectExtendedData> brl = new List<IDBObjectExtendedData>();
        foreach (IDBObject obj in this)
        {
          brl.Add(obj.ExtendedData);
        }
        return brl;
      }
      set
      {
        // Uses the same pairing as IsErasedList: value[i] goes to this[i] up to the shorter of the
        // two counts.
        for (int i = 0, count = Math.Min(value.Count, this.Count); i < count; i++)
          this[i].ExtendedData = value[i];
      }
    }
    /// <summary>
    /// Gets the list of extended data managed by the given application
    /// </summary>
    public IList<IDBObjectExtendedData> GetXDataListForApplication(string applicationName)
    {
      List<IDBObjectExtendedData> brl = new List<IDBObjectExtendedData>();
      foreach (IDBObject obj in this)
      {
        // Whatever each item returns is added, so the result has exactly Count entries aligned
        // with IdList.
        brl.Add(obj.GetXDataForApplication(applicationName));
      }
      return brl;
    }
    #endregion

    #region no sense - just  get rid of all exceptions
    
    public IObjectId Id
    {
      get { if (Count > 0)
        return this[0].Id;
      throw new InvalidOperationException();
      }
    }

    public bool IsNewObject
    {     
      get
      {
        // Only item 0 is consulted, so a list mixing new and existing objects reports the first
        // one's state.
        if (Count > 0)
          return this[0].IsNewObject;
        throw new InvalidOperationException();
      }
    }

    public bool IsTransactionResident
    {

      get
      {
        if (Count > 0)
          return this[0].IsTransactionResident;
        throw new InvalidOperationException();
      }
    }
    
    public bool IsReadEnabled
    {

      get
      {
        if (Count > 0)
          return this[0].IsReadEnabled;
        throw new InvalidOperationException();
      }
    }

    public  bool IsWriteEnabled
    {

      get
      {
        if (Count > 0)
          return this[0].IsWriteEnabled;
        throw new InvalidOperationException();
      }
    }
    
    public bool IsErased
    {

      get
      {
        if (Count > 0)
          return this[0].IsErased;
        throw new InvalidOperationException();
      }
      set
      {
        // Unlike the getter, this writes every item. On an empty list it does nothing and throws
        // nothing.
        foreach (CfDBObject obj in this)
        {
          obj.IsErased = value;
        }
      }
    }

    public virtual Pelretec.Graphics.Interface.DatabaseServices.IDBObjectExtendedData  ExtendedData
    {
      get
      {
        if (Count > 0)
          return this[0].ExtendedData;
        throw new InvalidOperationException();
      }
      set
      {
        // Every item receives the value passed in, while the getter reads back only item 0's data.
        foreach (CfDBObject obj in this)
        {
          obj.ExtendedData = value;
        }
      }
    }
    public  void Delete()
    {
      foreach (IDBObject obj in this)
      {
        // Each item is deleted in turn, but the list keeps its entries afterwards.
        obj.Delete();
      }
    }

    public virtual IDBObjectExtendedData  GetXDataForApplication(string applicationName)
    {
      if (Count > 0)
        return this[0].GetXDataForApplication(applicationName);
      throw new InvalidOperationException();
    }

    #endregion
    public object Clone()
    {
      CfDBObjectList clone = new CfDBObjectList();
      foreach(CfDBObject item in this)
        clone.Add(item.Clone() as CfDBObject);

      return clone;
    }

    public void Dispose()
    {
      // Each item is disposed in list order, and the items stay in the list afterwards.
      foreach (IDBObject dbObject in this)
        dbObject.Dispose();
    }

    public void CopyFrom(object source)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public int CompareTo(object obj)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public object WrappedObject
    {
      get
      {
        throw new Exception("The method or operation is not implemented.");
      }
      set
      {
        throw new Exception("The method or operation is not implemented.");
      }
    }
  }
}
