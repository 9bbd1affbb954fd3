// Part of the SQL Server stand-in: start-up (port, data folder) and the TCP listener on 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    /// <summary>
    /// Creates the data folder, then accepts TCP clients on loopback without end, giving each a new
    /// session number and background thread.
    /// </summary>
    static class Program
    {
        public static string DataDir;
        static int nextSpid = 51;

        static void Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            SQLitePCL.Batteries_V2.Init();
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            DataDir = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data"));
            Directory.CreateDirectory(DataDir);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {DataDir}");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                int spid = Interlocked.Increment(ref nextSpid);
                new Thread(() => new TdsConnection(client, spid).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
