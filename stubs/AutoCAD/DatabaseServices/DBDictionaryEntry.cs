// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DBDictionaryEntry):
// a dictionary's name and id.
using System.Collections;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct DBDictionaryEntry
    {
        string m_key;
        ObjectId m_value;

        public DBDictionaryEntry(string key, ObjectId value)
        {
            m_key = key;
            m_value = value;
        }

        public string Key { get { return m_key; } }
        public ObjectId Value { get { return m_value; } }

        public static explicit operator DictionaryEntry(DBDictionaryEntry entry)
        {
            return new DictionaryEntry(entry.m_key, entry.m_value);
        }
    }
}
