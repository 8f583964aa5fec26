// Stand-in for the SQL Server database of the Primavera P6 schedule: a TCP server on 127.0.0.1
// that speaks the part of the SQL Server client protocol (TDS 7.4, MS-TDS) that
// System.Data.SqlClient uses (pre-login without encryption, login of any user, SQL batches,
// attention), and runs each batch on a SQLite file through System.Data.SQLite, answering with
// the result sets, the rows affected or the error SQLite gives.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace P6Server
{
    public class TdsServer : IDisposable
    {
        private const string ServerName = "P6Server";
        private const int DefaultPacketSize = 4096;

        /// <summary>The SQL Server catalog views that SqlClient's GetSchema("DataTypes") reads
        /// (NHibernate's reserved-words look-up asks for it), with the columns it reads, in a
        /// per-connection in-memory database: empty, since this server holds no CLR assemblies
        /// and no table types.</summary>
        private const string CatalogSql =
            "ATTACH DATABASE ':memory:' AS sys;" +
            "CREATE TABLE sys.assemblies (assembly_id INTEGER, name TEXT);" +
            "CREATE TABLE sys.assembly_types (assembly_id INTEGER, assembly_class TEXT, is_nullable INTEGER, is_fixed_length INTEGER, max_length INTEGER);" +
            "CREATE TABLE sys.types (name TEXT, is_nullable INTEGER, max_length INTEGER, is_table_type INTEGER);";

        private enum Kind { Int, Real, Date, Text }

        /// <summary>ASSEMBLYPROPERTY(name, property), which that look-up calls: NULL, as SQL
        /// Server gives for an assembly it doesn't hold.</summary>
        [SQLiteFunction(Name = "ASSEMBLYPROPERTY", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class AssemblyProperty : SQLiteFunction
        {
            public override object Invoke(object[] args) { return DBNull.Value; }
        }

        private readonly string m_strDbFile;
        private readonly int m_nPort;
        private readonly List<TcpClient> m_listClients = new List<TcpClient>();
        private TcpListener m_listener;
        private bool m_bStopped;

        static TdsServer()
        {
            SQLiteFunction.RegisterFunction(typeof(AssemblyProperty));
        }

        /// <param name="strDbFile">the SQLite file the statements run on (made if missing)</param>
        /// <param name="nPort">the port to listen on at 127.0.0.1; 0 picks a free one</param>
        public TdsServer(string strDbFile, int nPort)
        {
            m_strDbFile = strDbFile;
            m_nPort = nPort;
        }

        /// <summary>The port listened on, once started.</summary>
        public int Port { get; private set; }

        /// <summary>Makes the tables of schema.sql (beside this assembly) in the file, then listens.</summary>
        public void Start()
        {
            using (SQLiteConnection db = OpenDb())
            using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(SchemaFile()), db))
                cmd.ExecuteNonQuery();
            m_listener = new TcpListener(IPAddress.Loopback, m_nPort);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "P6Server accept" }.Start();
        }

        /// <summary>Stops listening and closes the open connections.</summary>
        public void Stop()
        {
            if (m_listener != null) m_listener.Stop();
            lock (m_listClients)
            {
                m_bStopped = true;
                foreach (TcpClient client in m_listClients) client.Close();
                m_listClients.Clear();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private static string SchemaFile()
        {
            string strFile = Path.Combine(Path.GetDirectoryName(typeof(TdsServer).Assembly.Location), "schema.sql");
            return File.Exists(strFile) ? strFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql");
        }

        private SQLiteConnection OpenDb()
        {
            SQLiteConnection db = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = m_strDbFile }.ToString());
            db.Open();
            return db;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_listener.AcceptTcpClient();
                    lock (m_listClients)
                    {
                        if (m_bStopped) { client.Close(); return; }
                        m_listClients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true, Name = "P6Server connection" }.Start();
                }
            }
            catch (SocketException) { }     // stopped
            catch (ObjectDisposedException) { }
        }

        /// <summary>One client: answers each message until the client closes the connection.</summary>
        private void Serve(TcpClient client)
        {
            SQLiteConnection db = null;
            int nPacketSize = DefaultPacketSize;
            try
            {
                NetworkStream stream = client.GetStream();
                int nType;
                byte[] abMessage;
                while (ReadMessage(stream, out nType, out abMessage))
                {
                    TdsWriter w = new TdsWriter();
                    int nNewPacketSize = nPacketSize;
                    switch (nType)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10:
                            if (db == null)
                            {
                                db = OpenDb();
                                using (SQLiteCommand cmd = new SQLiteCommand(CatalogSql, db)) cmd.ExecuteNonQuery();
                            }
                            nNewPacketSize = Login(abMessage, w);
                            break;
                        case 0x01: Batch(db, abMessage, w); break;
                        case 0x06: w.Done(TdsWriter.DoneAttn, 0, 0); break;
                        default: w.Error(string.Format("{0}: TDS message type 0x{1:X2} is not served", ServerName, nType), ServerName); break;
                    }
                    w.Send(stream, 0x04, nPacketSize);
                    nPacketSize = nNewPacketSize;
                }
            }
            catch (IOException) { }         // the client or Stop closed the connection
            catch (ObjectDisposedException) { }
            catch (Exception e)
            {
                Console.Error.WriteLine("{0}: connection ended: {1}", ServerName, e);
            }
            finally
            {
                if (db != null) db.Dispose();
                client.Close();
                lock (m_listClients) m_listClients.Remove(client);
            }
        }

        /// <summary>Reads one message (packets up to the one with end-of-message); false when the
        /// client has closed the connection.</summary>
        private static bool ReadMessage(Stream stream, out int nType, out byte[] abMessage)
        {
            MemoryStream message = new MemoryStream();
            byte[] abHeader = new byte[8];
            nType = 0;
            abMessage = null;
            int nStatus;
            do
            {
                if (!ReadAll(stream, abHeader, 8)) return false;
                nType = abHeader[0];
                nStatus = abHeader[1];
                int nLength = ((abHeader[2] << 8) | abHeader[3]) - 8;
                byte[] abData = new byte[Math.Max(0, nLength)];
                if (!ReadAll(stream, abData, abData.Length)) return false;
                message.Write(abData, 0, abData.Length);
            }
            while ((nStatus & 0x01) == 0);
            abMessage = message.ToArray();
            return true;
        }

        private static bool ReadAll(Stream stream, byte[] ab, int nCount)
        {
            for (int nRead = 0, n; nRead < nCount; nRead += n)
                if ((n = stream.Read(ab, nRead, nCount - nRead)) == 0) return false;
            return true;
        }

        /// <summary>PRELOGIN answer: version 11.0, no encryption (ENCRYPT_NOT_SUP, so everything
        /// after goes in the clear), instance accepted, thread id, no MARS.</summary>
        private static void PreLogin(TdsWriter w)
        {
            byte[][] aOptions =
            {
                new byte[] { 11, 0, 0, 0, 0, 0 },                               // VERSION
                new byte[] { 0x02 },                                            // ENCRYPTION
                new byte[] { 0x00 },                                            // INSTOPT
                BitConverter.GetBytes(Thread.CurrentThread.ManagedThreadId),    // THREADID
                new byte[] { 0x00 },                                            // MARS
            };
            int nOffset = aOptions.Length * 5 + 1;
            for (int i = 0; i < aOptions.Length; i++)
            {
                w.Byte(i);
                w.Byte(nOffset >> 8);
                w.Byte(nOffset);
                w.Byte(aOptions[i].Length >> 8);
                w.Byte(aOptions[i].Length);
                nOffset += aOptions[i].Length;
            }
            w.Byte(0xFF);
            foreach (byte[] ab in aOptions) w.Bytes(ab);
        }

        /// <summary>LOGIN7 answer for any user: the database and packet size asked for, LOGINACK
        /// for TDS 7.4, DONE. Returns the packet size from now on.</summary>
        private static int Login(byte[] abLogin, TdsWriter w)
        {
            int nPacketSize = BitConverter.ToInt32(abLogin, 8);
            if (nPacketSize < 512 || nPacketSize > 32767) nPacketSize = DefaultPacketSize;
            int ibDatabase = BitConverter.ToUInt16(abLogin, 68), cchDatabase = BitConverter.ToUInt16(abLogin, 70);
            string strDatabase = Encoding.Unicode.GetString(abLogin, ibDatabase, cchDatabase * 2);

            EnvChange(w, 1, strDatabase, "master");
            EnvChange(w, 4, nPacketSize.ToString(CultureInfo.InvariantCulture), DefaultPacketSize.ToString(CultureInfo.InvariantCulture));

            w.Byte(0xAD);
            int nStart = w.BeginLength();
            w.Byte(1);                                  // SQL_TSQL
            w.Bytes(new byte[] { 0x74, 0, 0, 4 });      // TDS 7.4
            w.BVarChar(ServerName);
            w.Bytes(new byte[] { 11, 0, 0, 0 });        // version 11.0.0
            w.EndLength(nStart);

            w.Done(0, 0, 0);
            return nPacketSize;
        }

        private static void EnvChange(TdsWriter w, int nType, string strNew, string strOld)
        {
            w.Byte(0xE3);
            int nStart = w.BeginLength();
            w.Byte(nType);
            w.BVarChar(strNew);
            w.BVarChar(strOld);
            w.EndLength(nStart);
        }

        /// <summary>SQL batch: skips ALL_HEADERS, runs the UTF-16 text on SQLite and writes each
        /// result set (COLMETADATA, ROWs, DONE with the row count), or the rows affected, or the
        /// error.</summary>
        private static void Batch(SQLiteConnection db, byte[] abBatch, TdsWriter w)
        {
            bool bResult = false;
            int nRows = 0;
            try
            {
                int nHeaders = BitConverter.ToInt32(abBatch, 0);
                string strSql = Encoding.Unicode.GetString(abBatch, nHeaders, abBatch.Length - nHeaders);
                using (SQLiteCommand cmd = new SQLiteCommand(strSql, db))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        if (bResult) w.Done(TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdSelect, nRows);
                        nRows = WriteResult(reader, w);
                        bResult = true;
                    }
                    while (reader.NextResult());
                    if (bResult)
                        w.Done(TdsWriter.DoneCount, TdsWriter.CmdSelect, nRows);
                    else
                        w.Done(reader.RecordsAffected >= 0 ? TdsWriter.DoneCount : 0, 0, Math.Max(0, reader.RecordsAffected));
                }
            }
            catch (Exception e)
            {
                if (bResult) w.Done(TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdSelect, nRows);
                w.Error(e.Message, ServerName);
            }
        }

        /// <summary>Reads the current result set and writes its COLMETADATA and ROW tokens;
        /// returns the row count.</summary>
        private static int WriteResult(SQLiteDataReader reader, TdsWriter w)
        {
            int nColumns = reader.FieldCount;
            string[] astrDeclared = new string[nColumns];
            for (int i = 0; i < nColumns; i++) astrDeclared[i] = reader.GetDataTypeName(i) ?? "";
            List<object[]> listRows = new List<object[]>();
            while (reader.Read())
            {
                object[] aValues = new object[nColumns];
                reader.GetValues(aValues);
                listRows.Add(aValues);
            }

            Kind[] aKinds = new Kind[nColumns];
            w.Byte(0x81);
            w.UShort(nColumns);
            for (int i = 0; i < nColumns; i++)
            {
                aKinds[i] = KindOf(astrDeclared[i], listRows, i);
                w.Int(0);                               // user type
                w.UShort(0x0001);                       // nullable
                switch (aKinds[i])
                {
                    case Kind.Int: w.Byte(0x26); w.Byte(4); break;
                    case Kind.Real: w.Byte(0x6D); w.Byte(8); break;
                    case Kind.Date: w.Byte(0x6F); w.Byte(8); break;
                    default:
                        w.Byte(0xE7);
                        w.UShort(8000);
                        w.Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });  // Latin1_General, CP1252, CI_AS
                        break;
                }
                w.BVarChar(reader.GetName(i));
            }

            foreach (object[] aValues in listRows)
            {
                w.Byte(0xD1);
                for (int i = 0; i < nColumns; i++) WriteValue(w, aKinds[i], aValues[i]);
            }
            return listRows.Count;
        }

        /// <summary>The column's kind from its declared type (SQLite's affinity words), else from
        /// its first value that isn't null; text if neither tells.</summary>
        private static Kind KindOf(string strDeclared, List<object[]> listRows, int nColumn)
        {
            string str = strDeclared.ToUpperInvariant();
            if (str.Contains("INT")) return Kind.Int;
            if (str.Contains("CHAR") || str.Contains("CLOB") || str.Contains("TEXT")) return Kind.Text;
            if (str.Contains("REAL") || str.Contains("FLOA") || str.Contains("DOUB")) return Kind.Real;
            if (str.Contains("DATE") || str.Contains("TIME")) return Kind.Date;
            foreach (object[] aValues in listRows)
            {
                if (aValues[nColumn] is DBNull) continue;
                switch (Type.GetTypeCode(aValues[nColumn].GetType()))
                {
                    case TypeCode.Boolean: case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                    case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                        return Kind.Int;
                    case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return Kind.Real;
                    case TypeCode.DateTime: return Kind.Date;
                    default: return Kind.Text;
                }
            }
            return Kind.Text;
        }

        private static void WriteValue(TdsWriter w, Kind kind, object value)
        {
            bool bNull = value is DBNull;
            switch (kind)
            {
                case Kind.Int:
                    if (bNull) { w.Byte(0); break; }
                    w.Byte(4);
                    w.Int(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                    break;
                case Kind.Real:
                    if (bNull) { w.Byte(0); break; }
                    w.Byte(8);
                    w.Bytes(BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture)));
                    break;
                case Kind.Date:
                    if (bNull) { w.Byte(0); break; }
                    // days since 1900-01-01, then the time of day in 1/300 s
                    DateTime date = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    int nDays = (date.Date - new DateTime(1900, 1, 1)).Days;
                    long nTicks = (long)Math.Round(date.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (nTicks >= 300L * 86400) { nDays++; nTicks = 0; }
                    w.Byte(8);
                    w.Int(nDays);
                    w.Int((int)nTicks);
                    break;
                default:
                    byte[] ab = bNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    w.UShort(bNull ? 0xFFFF : ab.Length);
                    if (!bNull) w.Bytes(ab);
                    break;
            }
        }
    }
}
