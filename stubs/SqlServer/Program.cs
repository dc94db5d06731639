// Stand-in for SQL Server, for running and testing DorbeRio where no SQL Server can be had.
// It listens on 127.0.0.1, speaks TDS 7.4 as Mono's System.Data.SqlClient does, accepts one SQL
// login, and keeps each database as a SQLite file in the data folder.
// Usage: SqlServerStandIn PORT DATA_FOLDER USER PASSWORD
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn PORT DATA_FOLDER USER PASSWORD");
                return 2;
            }
            var server = new Server(Path.GetFullPath(args[1]), args[2], args[3]);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + args[0]);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new TdsSession(server, client).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>What every session shares: the data folder, the one login, one lock for all work.</summary>
    public class Server
    {
        public readonly string DataDir, User, Password;
        public readonly object Lock = new object();

        public Server(string dataDir, string user, string password)
        {
            DataDir = dataDir;
            User = user;
            Password = password;
            Directory.CreateDirectory(dataDir);
        }

        /// <summary>Database names are matched without regard to case, as SQL Server does.</summary>
        public string DbPath(string name) =>
            Directory.GetFiles(DataDir, "*.db").FirstOrDefault(f =>
                Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase))
            ?? Path.Combine(DataDir, name + ".db");

        public bool DbExists(string name) =>
            name.Equals("master", StringComparison.OrdinalIgnoreCase) || File.Exists(DbPath(name));

        /// <summary>User databases in name order, with ids from 5 up (1 to 4 are the system ones).</summary>
        public List<string> Databases() =>
            Directory.GetFiles(DataDir, "*.db").Select(Path.GetFileNameWithoutExtension)
                .Where(n => !n.Equals("master", StringComparison.OrdinalIgnoreCase)).OrderBy(n => n, StringComparer.Ordinal).ToList();
    }
}
