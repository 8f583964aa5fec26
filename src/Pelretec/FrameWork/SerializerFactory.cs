/*
 * Reads and writes a T as XML. Load lets any exception, such as a missing file or malformed XML,
 * reach the caller. Save logs its exception and returns normally, so a failed save shows only in
 * the log.
 */
using System;
using System.IO;

namespace Pelretec.FrameWork
{
    public class SerializerFactory<T>
    {
        public T Load(string strFileName)
        {
            using (Stream stream = new FileStream(strFileName, FileMode.Open, FileAccess.Read ))
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));
                return (T)ser.Deserialize(stream);
            } 
        }

        public void Save(T targe,string strFileName)
        {
            try
            {
                // FileMode.Create replaces any existing file at this path.
                using (Stream stream = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));
                    ser.Serialize(stream,targe);
                }
            }
            catch (System.Exception e)
            {
                Pelretec.ErrorManager.Error(e);
            }
        }
    }
}
