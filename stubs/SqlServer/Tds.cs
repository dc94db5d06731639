// Part of the SQL Server stand-in: the TDS 7.4 side of one client connection (prelogin without
// encryption, login7, SQL batches, RPC sp_executesql, result sets, row counts and errors).
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Run reads one whole TDS message at a time and handles it by its type; every reply is first
    /// built in output and then sent by Flush, and Engine runs the SQL and hands its results back
    /// through the IResultSink methods.
    /// </summary>
    public class TdsSession : IResultSink
    {
        private readonly Server server;
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly MemoryStream output = new MemoryStream();
        private int packetSize = 4096;
        private Engine engine;
        private string loginDatabase;
        private bool inProc;

        public TdsSession(Server server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var (type, status, data) = ReadMessage();
                    if (type < 0) break;
                    if ((status & 0x08) != 0 && engine != null) engine.Reset(loginDatabase);
                    switch (type)
                    {
                        case 0x12: Prelogin(); break;
                        case 0x10: if (!Login(data)) return; break;
                        case 0x01: Batch(data); break;
                        case 0x03: Rpc(data); break;
                        case 0x06: Done(0x20, 0, false, 0xFD); Flush(); break;
                        default: Error(new SqlError(102, "Unsupported request " + type)); Done(0x02, 0, false); Flush(); break;
                    }
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.Error.WriteLine(ex); }
            finally
            {
                engine?.Dispose();
                client.Close();
            }
        }

        private (int, int, byte[]) ReadMessage()
        {
            var body = new MemoryStream();
            var header = new byte[8];
            int type = -1, status = 0;
            while (true)
            {
                if (!ReadFully(header, 8)) return (-1, 0, null);
                if (type < 0) status = header[1];
                type = header[0];
                int len = (header[2] << 8) | header[3];
                var buf = new byte[len - 8];
                if (!ReadFully(buf, buf.Length)) return (-1, 0, null);
                body.Write(buf, 0, buf.Length);
                if ((header[1] & 0x01) != 0) return (type, status, body.ToArray());
            }
        }

        private bool ReadFully(byte[] buf, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buf, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Flush(byte type = 0x04)
        {
            var data = output.ToArray();
            output.SetLength(0);
            int max = packetSize - 8, pos = 0, id = 1;
            do
            {
                int n = Math.Min(max, data.Length - pos);
                bool last = pos + n >= data.Length;
                // The header's SPID bytes are always 0 here, unlike SQL Server, which puts the
                // process id of the session there.
                var header = new byte[] { type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, pos, n);
                pos += n;
            } while (pos < data.Length);
            stream.Flush();
        }

        private void Prelogin()
        {
            // VERSION, ENCRYPTION (not supported: no TLS follows), INSTOPT, THREADID, MARS.
            var opts = new (byte token, byte[] data)[]
            {
                (0, new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
                (3, new byte[4]), (4, new byte[] { 0 })
            };
            int offset = opts.Length * 5 + 1;
            foreach (var (token, d) in opts)
            {
                output.WriteByte(token);
                WriteBE16(offset); WriteBE16(d.Length);
                offset += d.Length;
            }
            output.WriteByte(0xFF);
            foreach (var (_, d) in opts) output.Write(d);
            Flush();
        }

        private bool Login(byte[] d)
        {
            packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(d, 8)));
            string Str(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
            string user = Str(40), database = Str(68);
            int pwOff = BitConverter.ToUInt16(d, 44), pwLen = BitConverter.ToUInt16(d, 46) * 2;
            var pw = new byte[pwLen];
            for (int i = 0; i < pwLen; i++)
            {
                byte b = (byte)(d[pwOff + i] ^ 0xA5);
                pw[i] = (byte)((b << 4) | (b >> 4));
            }
            string password = Encoding.Unicode.GetString(pw);
            // An empty database name in the login always means master here, whereas SQL Server
            // opens the login's default database, which need not be master.
            if (database == "") database = "master";
            if (user != server.User || password != server.Password)
                return LoginFailed(new SqlError(18456, "Login failed for user '" + user + "'.", 14));
            if (!server.DbExists(database))
                return LoginFailed(new SqlError(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.", 11));
            loginDatabase = database;
            engine = new Engine(server);
            engine.UseDatabase(database);

            EnvChange(1, database, "master");
            var collation = new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 };
            output.WriteByte(0xE3); WriteLE16(3 + collation.Length); output.WriteByte(7); output.WriteByte((byte)collation.Length); output.Write(collation); output.WriteByte(0);
            // LOGINACK: SQL interface, TDS 7.4, program name, server version.
            var name = "Microsoft SQL Server";
            output.WriteByte(0xAD); WriteLE16(1 + 4 + 1 + name.Length * 2 + 4);
            output.WriteByte(1); output.Write(new byte[] { 0x74, 0, 0, 4 });
            BVarChar(name); output.Write(new byte[] { 16, 0, 0x03, 0xE8 });
            EnvChange(4, packetSize.ToString(), "4096");
            Done(0, 0, false, 0xFD);
            Flush();
            return true;
        }

        private bool LoginFailed(SqlError e)
        {
            Error(e);
            Done(0x02, 0, false, 0xFD);
            Flush();
            return false;
        }

        private void EnvChange(byte type, string newValue, string oldValue)
        {
            output.WriteByte(0xE3);
            WriteLE16(3 + (newValue.Length + oldValue.Length) * 2);
            output.WriteByte(type); BVarChar(newValue); BVarChar(oldValue);
        }

        private static int SkipHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

        private void Batch(byte[] d)
        {
            int start = SkipHeaders(d);
            string sql = Encoding.Unicode.GetString(d, start, d.Length - start);
            inProc = false;
            Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
        }

        private void Execute(string sql, Dictionary<string, object> parameters)
        {
            ushort status = 0;
            try
            {
                engine.Execute(sql, parameters, this);
            }
            catch (SqlError e)
            {
                Error(e);
                status = 0x02;
            }
            catch (Exception e)
            {
                Error(new SqlError(50000, e.Message));
                status = 0x02;
            }
            if (inProc)
            {
                Done(status, 0, false, 0xFF);
                output.WriteByte(0x79); output.Write(BitConverter.GetBytes(status == 0 ? 0 : 1));
                Done(0, 0, false, 0xFE);
            }
            else
                Done(status, 0, false);
            Flush();
        }

        private void Rpc(byte[] d)
        {
            int p = SkipHeaders(d);
            ushort nameLen = BitConverter.ToUInt16(d, p); p += 2;
            string proc;
            if (nameLen == 0xFFFF) { proc = BitConverter.ToUInt16(d, p) == 10 ? "sp_executesql" : "proc" + BitConverter.ToUInt16(d, p); p += 2; }
            else { proc = Encoding.Unicode.GetString(d, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            var values = new List<(string, object)>();
            while (p < d.Length)
            {
                int n = d[p++];
                string name = Encoding.Unicode.GetString(d, p, n * 2); p += n * 2;
                p++; // status flags
                values.Add((name, ReadParam(d, ref p)));
            }
            inProc = true;
            // Only sp_executesql is run here, whether it is sent by name or by its procedure id;
            // any other procedure, such as sp_prepexec, is refused with error 2812, where SQL
            // Server would run it.
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
            {
                Error(new SqlError(2812, "Could not find stored procedure '" + proc + "'."));
                Done(0x02, 0, false, 0xFE);
                Flush();
                return;
            }
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Skip(2) drops the statement and the declaration string, so declared parameter types
            // are never applied and each value keeps the type it was sent with, unlike SQL Server,
            // which converts each value to its declared type.
            foreach (var (name, value) in values.Skip(2)) parameters[name] = value;
            Execute((string)values[0].Item2, parameters);
        }

        /// <summary>Reads one RPC parameter's TYPE_INFO and value into a CLR value (DBNull for NULL).</summary>
        private static object ReadParam(byte[] d, ref int p)
        {
            byte type = d[p++];
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E:
                    {
                        p++; // max length
                        int len = d[p++];
                        if (len == 0) return DBNull.Value;
                        var v = new ReadOnlySpan<byte>(d, p, len); p += len;
                        if (type == 0x68) return v[0] != 0;
                        if (type == 0x6D) return len == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v);
                        if (type == 0x6F) return len == 4 ? FromSmallDateTime(v) : FromDateTime(v);
                        if (type == 0x24) return new Guid(v).ToString();
                        if (type == 0x6E) return (len == 4 ? BitConverter.ToInt32(v) : BitConverter.ToInt64(v)) / 10000m;
                        return len switch { 1 => (long)v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) };
                    }
                case 0x6A: case 0x6C:
                    {
                        p++; p++; byte scale = d[p++];
                        int len = d[p++];
                        if (len == 0) return DBNull.Value;
                        bool positive = d[p] == 1;
                        var mag = new byte[16];
                        Array.Copy(d, p + 1, mag, 0, len - 1); p += len;
                        var value = new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), !positive, scale);
                        return value;
                    }
                case 0x28: case 0x29: case 0x2A:
                    {
                        byte scale = type == 0x28 ? (byte)0 : d[p++];
                        int len = d[p++];
                        if (len == 0) return DBNull.Value;
                        int timeLen = type == 0x28 ? 0 : len - (type == 0x2A ? 3 : 0);
                        long ticks = 0;
                        for (int i = timeLen - 1; i >= 0; i--) ticks = (ticks << 8) | d[p + i];
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        var date = DateTime.MinValue;
                        if (type != 0x29)
                        {
                            int days = d[p + timeLen] | (d[p + timeLen + 1] << 8) | (d[p + timeLen + 2] << 16);
                            date = date.AddDays(days);
                        }
                        p += len;
                        return date.AddTicks(ticks);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = BitConverter.ToUInt16(d, p); p += 2;
                        bool text = type != 0xA5 && type != 0xAD;
                        if (text) p += 5; // collation
                        byte[] bytes;
                        if (max == 0xFFFF)
                        {
                            ulong total = BitConverter.ToUInt64(d, p); p += 8;
                            if (total == ulong.MaxValue) return DBNull.Value;
                            var ms = new MemoryStream();
                            while (true)
                            {
                                int chunk = BitConverter.ToInt32(d, p); p += 4;
                                if (chunk == 0) break;
                                ms.Write(d, p, chunk); p += chunk;
                            }
                            bytes = ms.ToArray();
                        }
                        else
                        {
                            int len = BitConverter.ToUInt16(d, p); p += 2;
                            if (len == 0xFFFF) return DBNull.Value;
                            bytes = new byte[len];
                            Array.Copy(d, p, bytes, 0, len); p += len;
                        }
                        if (!text) return bytes;
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        p += 4 + (type == 0x22 ? 0 : 5); // max length, collation
                        int len = BitConverter.ToInt32(d, p); p += 4;
                        if (len == -1) return DBNull.Value;
                        var bytes = new byte[len];
                        Array.Copy(d, p, bytes, 0, len); p += len;
                        return type == 0x22 ? bytes : type == 0x63 ? Encoding.Unicode.GetString(bytes) : (object)Encoding.Latin1.GetString(bytes);
                    }
                default:
                    throw new SqlError(8016, "Unsupported parameter type 0x" + type.ToString("X2") + ".");
            }
        }

        private static DateTime FromDateTime(ReadOnlySpan<byte> v) =>
            new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(BitConverter.ToUInt32(v.Slice(4)) * 10 / 3.0);

        private static DateTime FromSmallDateTime(ReadOnlySpan<byte> v) =>
            new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v.Slice(2)));

        // ---- IResultSink: what the engine reports is written as tokens ----

        public void Rows(ResultSet rs)
        {
            output.WriteByte(0x81);
            WriteLE16(rs.Columns.Count);
            foreach (var c in rs.Columns)
            {
                output.Write(BitConverter.GetBytes(0));
                WriteLE16(0x0001); // nullable
                switch (c.Kind)
                {
                    case SqlKind.Int: output.WriteByte(0x26); output.WriteByte(4); break;
                    case SqlKind.BigInt: output.WriteByte(0x26); output.WriteByte(8); break;
                    case SqlKind.Bit: output.WriteByte(0x68); output.WriteByte(1); break;
                    case SqlKind.Float: output.WriteByte(0x6D); output.WriteByte(8); break;
                    case SqlKind.Decimal: output.WriteByte(0x6A); output.WriteByte(17); output.WriteByte(38); output.WriteByte(c.Scale); break;
                    case SqlKind.DateTime: output.WriteByte(0x6F); output.WriteByte(8); break;
                    case SqlKind.Binary: output.WriteByte(0xA5); WriteLE16(0xFFFF); break;
                    default: output.WriteByte(0xE7); WriteLE16(0xFFFF); output.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
                }
                BVarChar(c.Name ?? "");
            }
            foreach (var row in rs.Rows)
            {
                output.WriteByte(0xD1);
                for (int i = 0; i < rs.Columns.Count; i++) WriteValue(rs.Columns[i], row[i]);
            }
            Done(0x11, rs.Rows.Count, true);
        }

        public void Count(long n) => Done(0x11, n, true, 0, 0xC3);

        private void WriteValue(Column c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Kind)
            {
                case SqlKind.Int: case SqlKind.BigInt: case SqlKind.Bit: case SqlKind.Float: case SqlKind.DateTime: case SqlKind.Decimal:
                    if (isNull) { output.WriteByte(0); return; }
                    break;
                default:
                    if (isNull) { output.Write(BitConverter.GetBytes(ulong.MaxValue)); return; }
                    break;
            }
            switch (c.Kind)
            {
                case SqlKind.Int: output.WriteByte(4); output.Write(BitConverter.GetBytes(Convert.ToInt32(v))); break;
                case SqlKind.BigInt: output.WriteByte(8); output.Write(BitConverter.GetBytes(Convert.ToInt64(v))); break;
                case SqlKind.Bit: output.WriteByte(1); output.WriteByte((byte)((bool)v ? 1 : 0)); break;
                case SqlKind.Float: output.WriteByte(8); output.Write(BitConverter.GetBytes(Convert.ToDouble(v))); break;
                case SqlKind.Decimal:
                    {
                        decimal m = Math.Round((decimal)v, c.Scale);
                        var bits = decimal.GetBits(m);
                        var mag = new System.Numerics.BigInteger(new decimal(bits[0], bits[1], bits[2], false, 0));
                        for (int i = (bits[3] >> 16) & 0xFF; i < c.Scale; i++) mag *= 10;
                        var bytes = new byte[16];
                        mag.ToByteArray().AsSpan().Slice(0, Math.Min(16, mag.ToByteArray().Length)).CopyTo(bytes);
                        output.WriteByte(17); output.WriteByte((byte)(m < 0 ? 0 : 1)); output.Write(bytes);
                        break;
                    }
                case SqlKind.DateTime:
                    {
                        var t = (DateTime)v;
                        output.WriteByte(8);
                        output.Write(BitConverter.GetBytes((int)(t.Date - new DateTime(1900, 1, 1)).TotalDays));
                        output.Write(BitConverter.GetBytes((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 3 / 10)));
                        break;
                    }
                default:
                    {
                        var bytes = v as byte[] ?? Encoding.Unicode.GetBytes(v.ToString());
                        output.Write(BitConverter.GetBytes((ulong)bytes.Length));
                        if (bytes.Length > 0) { output.Write(BitConverter.GetBytes(bytes.Length)); output.Write(bytes); }
                        output.Write(BitConverter.GetBytes(0));
                        break;
                    }
            }
        }

        public void Error(SqlError e)
        {
            var msg = e.Message.Length > 4000 ? e.Message.Substring(0, 4000) : e.Message;
            output.WriteByte(0xAA);
            WriteLE16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + 1 + 4);
            output.Write(BitConverter.GetBytes(e.Number));
            output.WriteByte(1); output.WriteByte(e.Class);
            WriteLE16(msg.Length); output.Write(Encoding.Unicode.GetBytes(msg));
            output.WriteByte(0); output.WriteByte(0);
            output.Write(BitConverter.GetBytes(1));
        }

        private void Done(ushort status, long rows, bool more, byte token = 0, int command = 0xC1)
        {
            output.WriteByte(token != 0 ? token : inProc ? (byte)0xFF : (byte)0xFD);
            WriteLE16(status | (more ? 0x01 : 0));
            WriteLE16(command);
            output.Write(BitConverter.GetBytes(rows));
        }

        private void BVarChar(string s)
        {
            output.WriteByte((byte)s.Length);
            output.Write(Encoding.Unicode.GetBytes(s));
        }

        private void WriteLE16(int v) { output.WriteByte((byte)v); output.WriteByte((byte)(v >> 8)); }
        private void WriteBE16(int v) { output.WriteByte((byte)(v >> 8)); output.WriteByte((byte)v); }
    }
}
