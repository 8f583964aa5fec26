/*
 * Reads a text file line by line through a StreamReader opened lazily with the system default
 * encoding, keeping the latest line in LastString. IsEnd and ReadLine each call Open first, so
 * opening the file explicitly is optional.
 */
namespace Pelretec.PelretecImportTmpl.Elements
{
    using System.IO;
    using System.Text;

    public class PelretecReader
    {
        protected string m_strFileName;
        protected bool m_IsOpen;

        protected StreamReader m_FileReader;
        protected string m_lastLine;

        public PelretecReader(string strFileName)
        {
            this.m_strFileName = strFileName;
        }

        public void Close()
        {
            this.m_FileReader.Close();
        }

        public bool Open()
        {
            // Once the file is open, repeated calls reuse the existing reader.
            if (m_IsOpen)
                return true;

            try
            {
                m_FileReader = new StreamReader(m_strFileName, Encoding.Default);
                m_IsOpen = true;
            }
            catch
            {
                // Open failures return false rather than throwing; m_IsOpen stays false, so the
                // next call tries again.
                return false;
            }

            return true;

        }

        public string FileName
        {
            get
            {
                return this.m_strFileName;
            }
            set
            {
                this.m_strFileName = value;
            }
        }

        public bool IsEnd
        {
            get
            {
                if (!Open())
                    return true;
                return m_FileReader.EndOfStream;
            }
        }

        public string LastString
        {
            get
            {
                return this.m_lastLine;
            }
            set
            {
                this.m_lastLine = value;
            }
        }

        public string ReadLine()
        {
            if (!Open()) return "";

            // At end of stream this stores and returns null.
            this.LastString = m_FileReader.ReadLine();
            return this.LastString;
        }

    }
}
