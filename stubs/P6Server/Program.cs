// Stand-in for the SQL Server database of the Primavera P6 schedule: the command line.
// P6Server <sqlite-file> <port> serves the SQLite file to SQL Server clients on 127.0.0.1,<port>
// until Ctrl+C.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace P6Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int nPort;
            if (args.Length != 2 || !int.TryParse(args[1], NumberStyles.None, CultureInfo.InvariantCulture, out nPort))
            {
                Console.Error.WriteLine("usage: P6Server <sqlite-file> <port>");
                return 2;
            }
            using (TdsServer server = new TdsServer(args[0], nPort))
            {
                server.Start();
                Console.WriteLine("P6Server: {0} on 127.0.0.1,{1} (Ctrl+C stops)", Path.GetFullPath(args[0]), server.Port);
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
