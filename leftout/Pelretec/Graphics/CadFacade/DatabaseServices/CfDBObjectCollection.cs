/*
 * Keeps a list of CfDBObject wrappers next to one wrapped IDBObjectCollection and converts between
 * them on demand. Setting WrappedDBObjectCollection drops the old state and fills the list by
 * converting each wrapped object, while reading it rebuilds the wrapped collection from the list's
 * current contents. The explicit IDBObjectCollection members accept only CfDBObject values and
 * forward to List<CfDBObject>.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
  public class CfDBObjectCollection : List<CfDBObject>, IDBObjectCollection {
    private IDBObjectCollection m_WrappedDBObjectCollection;

    #region constructors
    public CfDBObjectCollection() { }
    /// <summary>
    /// Goes through the property setter, so the list is filled at construction; a null argument
    /// equals the empty field and is ignored.
    /// </summary>
    public CfDBObjectCollection(IDBObjectCollection theWrappedDBObjectCollection) {
      WrappedDBObjectCollection = theWrappedDBObjectCollection;
    }
    #endregion

    #region IDBObjectCollection functions
    IDBObject IDBObjectCollection.this[int index] {
      get { return this[index]; }
      set {
        // Null is not a CfDBObject, so null, like any other non-CfDBObject value here and in the
        // members below, throws ArgumentException; Contains(null) throws rather than returning
        // false.
        if (value is CfDBObject) {
          this[index] = (CfDBObject)value;
        } else {
          throw new ArgumentException();
        }
      }
    }

    void IDBObjectCollection.Add(IDBObject value) {
      if (value is CfDBObject) {
        Add((CfDBObject)value);
      } else {
        throw new ArgumentException();
      }
    }

    bool IDBObjectCollection.Contains(IDBObject value) {
      if (value is CfDBObject) {
        return Contains((CfDBObject)value);
      } else {
        throw new ArgumentException();
      }
    }

    void IDBObjectCollection.CopyTo(IDBObject[] array, int index) {
      // No bounds check of its own: with Count 3 and index 2 it writes array[2] to array[4], so
      // the array needs length 5 or indexing throws.
      for (int i = 0; i < this.Count; ++i) {
        array[index + i] = this[i];
      }
    }

    int IDBObjectCollection.IndexOf(IDBObject value) {
      if (value is CfDBObject) {
        return IndexOf((CfDBObject)value);
      } else {
        throw new ArgumentException();
      }
    }

    void IDBObjectCollection.Insert(int index, IDBObject value) {
      if (value is CfDBObject) {
        Insert(index, (CfDBObject)value);
      } else {
        throw new ArgumentException();
      }
    }

    void IDBObjectCollection.Remove(IDBObject value) {
      if (value is CfDBObject) {
        Remove((CfDBObject)value);
      } else {
        throw new ArgumentException();
      }
    }
    #endregion

    #region IObjectWrapper functions
    /// <summary>
    /// A value that is not an IDBObjectCollection becomes null through as before reaching the
    /// setter.
    /// </summary>
    object IObjectWrapper.WrappedObject { 
      get { return WrappedDBObjectCollection; } 
      set { WrappedDBObjectCollection = value as IDBObjectCollection; }
    }
    #endregion

    #region IDisposableWrapper functions
    public void Dispose() {
      // The list is cleared first; nulling the field makes the next getter read create a new
      // collection through the factory.
      this.Clear();
      if (m_WrappedDBObjectCollection != null) {
        m_WrappedDBObjectCollection.Dispose();
        m_WrappedDBObjectCollection = null;
      }
    }
    #endregion

    public IDBObjectCollection WrappedDBObjectCollection {
      get {
        // Each read refills the same cached instance, so a reference returned earlier sees its
        // contents replaced by the list's current ones.
        if (m_WrappedDBObjectCollection != null) {
          m_WrappedDBObjectCollection.Clear();
        } else {
          m_WrappedDBObjectCollection = Application.Instance.DBObjectFactory.CreateDBObjectCollection();
        }
        foreach (CfDBObject dbo in this) {
          // Null entries stay null so the wrapped collection keeps the list's count and order.
          if (dbo != null)
            m_WrappedDBObjectCollection.Add(dbo.WrappedDBObject);
          else
            m_WrappedDBObjectCollection.Add(null);
        }
        return m_WrappedDBObjectCollection;
      }
      set {
        // Returning on the same reference keeps Dispose from disposing the collection being
        // adopted. If the field holds a collection and null is assigned, Dispose runs and the loop
        // then throws NullReferenceException.
        if(m_WrappedDBObjectCollection == value)
          return;
        Dispose();
        m_WrappedDBObjectCollection = value;
        foreach (IDBObject acadDbObj in m_WrappedDBObjectCollection) {
          Add(CfDBObject.ConvertFrom(acadDbObj));
        }
      }
    }
  }
}
