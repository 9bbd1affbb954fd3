// Part of the SQL Server stand-in: the TDS 7.4 wire protocol (pre-login, login, SQL batches, RPC,
// transactions, attention) and the token writer for results, return values and errors.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    /// <summary>A value with the SQL type it is sent as ("int", "nvarchar", "varchar(max)", "xml", ...).</summary>
    class Param
    {
        public string Name, Type;
        public object Value;
        public bool Output;
        public int Ordinal;
    }

    class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    class TdsConnection
    {
        static readonly Encoding Ansi = Encoding.GetEncoding(1250);
        // Polish_CI_AS: LCID 0x0415, ignore case, kana and width; its code page is 1250.
        public static readonly byte[] Collation = { 0x15, 0x04, 0xD0, 0x00, 0x00 };
        readonly TcpClient client;
        readonly NetworkStream net;
        readonly int spid;
        int packetSize = 4096;
        byte packetId;
        Session session;

        public TdsConnection(TcpClient client, int spid)
        {
            this.client = client;
            net = client.GetStream();
            this.spid = spid;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] msg = ReadMessage(out byte type, out bool reset);
                    if (msg == null) break;
                    if (reset && session != null) session.Reset();
                    var w = new TokenWriter();
                    switch (type)
                    {
                        // The pre-login reply is fixed and ignores the client's options, so
                        // encryption is always refused, whereas SQL Server can negotiate TLS at
                        // this step when the client asks for it.
                        case 18: SendPreLogin(); continue;
                        case 16: Login(msg, w); break;
                        case 1: session.RunBatch(Encoding.Unicode.GetString(msg, SkipHeaders(msg), msg.Length - SkipHeaders(msg)), w); break;
                        case 3: Rpc(msg, w); break;
                        case 14: Transaction(msg, w); break;
                        case 6: w.Done(0xFD, 0x20, 0, 0); break;
                        default: throw new IOException("unsupported TDS message " + type);
                    }
                    Send(0x04, w.ToArray());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception e) { Console.Error.WriteLine("spid " + spid + ": " + e); }
            finally
            {
                session?.Dispose();
                client.Close();
            }
        }

        byte[] ReadMessage(out byte type, out bool reset)
        {
            var ms = new MemoryStream();
            type = 0; reset = false;
            byte[] head = new byte[8];
            while (true)
            {
                if (!ReadFull(head, 8)) return null;
                type = head[0];
                reset |= (head[1] & 0x08) != 0;
                int len = (head[2] << 8) | head[3];
                byte[] body = new byte[len - 8];
                if (!ReadFull(body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((head[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        bool ReadFull(byte[] buf, int n)
        {
            int got = 0;
            while (got < n)
            {
                int r = net.Read(buf, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        void Send(byte type, byte[] data)
        {
            int max = packetSize - 8, pos = 0;
            do
            {
                int n = Math.Min(max, data.Length - pos);
                byte[] p = new byte[n + 8];
                p[0] = type;
                p[1] = (byte)(pos + n >= data.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[4] = (byte)(spid >> 8); p[5] = (byte)spid;
                p[6] = ++packetId;
                Buffer.BlockCopy(data, pos, p, 8, n);
                net.Write(p, 0, p.Length);
                pos += n;
            } while (pos < data.Length);
        }

        void SendPreLogin()
        {
            // VERSION 15.0.2000, ENCRYPTION = not supported, INSTOPT, THREADID, MARS off.
            var opts = new (byte token, byte[] data)[] {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
                (3, new byte[0]), (4, new byte[] { 0 }) };
            var ms = new MemoryStream();
            int offset = opts.Length * 5 + 1;
            foreach (var o in opts)
            {
                ms.WriteByte(o.token);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(o.data.Length >> 8)); ms.WriteByte((byte)o.data.Length);
                offset += o.data.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in opts) ms.Write(o.data, 0, o.data.Length);
            Send(0x04, ms.ToArray());
        }

        static string LoginString(byte[] m, int at)
        {
            int off = BitConverter.ToUInt16(m, at), len = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, off, len * 2);
        }

        void Login(byte[] m, TokenWriter w)
        {
            int requested = BitConverter.ToInt32(m, 8);
            int pid = BitConverter.ToInt32(m, 16);
            string host = LoginString(m, 36), user = LoginString(m, 40), app = LoginString(m, 48), db = LoginString(m, 68);
            // No password is checked and integrated logins get no SSPI exchange: under that flag
            // an empty user name simply becomes the account this process runs as. SQL Server
            // authenticates every login and rejects a bad one with error 18456.
            if ((m[25] & 0x80) != 0 && user.Length == 0) user = Environment.UserName;
            if (db.Length == 0) db = "master";
            var remote = (IPEndPoint)client.Client.RemoteEndPoint;
            var local = (IPEndPoint)client.Client.LocalEndPoint;
            session = new Session(spid, user, host, pid, app, remote, local);
            if (requested >= 512 && requested <= 32767) packetSize = requested;
            try { session.Use(db, w); }
            catch (SqlError e) { w.Error(4060, "Cannot open database \"" + db + "\" requested by the login. " + e.Message, 11); w.Done(0xFD, 2, 0, 0); return; }
            w.EnvChange(7, Collation, new byte[0]);
            var ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            WriteBString(ack, "Microsoft SQL Server");
            ack.Write(new byte[] { 15, 0, 0x07, 0xD0 }, 0, 4);
            w.Raw(0xAD, ack.ToArray());
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Done(0xFD, 0, 0, 0);
        }

        static int SkipHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

        void Transaction(byte[] m, TokenWriter w)
        {
            int pos = SkipHeaders(m);
            int req = BitConverter.ToUInt16(m, pos);
            byte[] descriptor = BitConverter.GetBytes((long)spid);
            try
            {
                // Only begin (5), commit (7) and rollback (8) do anything here, and the isolation
                // level and transaction name after a begin request are not read. Any other
                // request, such as a savepoint (9), still gets a plain DONE, whereas SQL Server
                // acts on it.
                switch (req)
                {
                    case 5: session.Execute("BEGIN IMMEDIATE"); w.EnvChange(8, descriptor, new byte[0]); break;
                    case 7: session.Execute("COMMIT"); w.EnvChange(9, new byte[0], descriptor); break;
                    case 8: session.Execute("ROLLBACK"); w.EnvChange(10, new byte[0], descriptor); break;
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e) { w.Error(3902, e.Message); w.Done(0xFD, 2, 0, 0); }
        }

        void Rpc(byte[] m, TokenWriter w)
        {
            var r = new Reader(m, SkipHeaders(m));
            while (!r.End)
            {
                int nameLen = r.U16();
                // Of the well-known procedure IDs, only 10 (sp_executesql) is recognised, and any
                // other ID becomes sp_unknown. SQL Server instead runs each special procedure,
                // such as sp_prepare or sp_execute.
                string name = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "sp_unknown") : r.Str(nameLen);
                r.U16();
                var ps = new List<Param>();
                while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                {
                    var p = new Param { Name = r.Str(r.U8()), Ordinal = ps.Count };
                    p.Output = (r.U8() & 1) != 0;
                    r.ReadTyped(p);
                    ps.Add(p);
                }
                bool last = r.End || (r.Skip() && r.End);
                try { session.RunRpc(name, ps, w); }
                catch (SqlError e) { w.Error(e.Number, e.Message); w.Done(0xFE, 2, 0, 0); continue; }
                w.Done(0xFE, last ? 0 : 1, 0, 0);
            }
        }

        public static void WriteBString(Stream s, string v)
        {
            s.WriteByte((byte)v.Length);
            byte[] b = Encoding.Unicode.GetBytes(v);
            s.Write(b, 0, b.Length);
        }

        /// <summary>Reads the request payload: RPC names, type infos and values.</summary>
        class Reader
        {
            readonly byte[] b;
            int pos;
            public Reader(byte[] b, int pos) { this.b = b; this.pos = pos; }
            public bool End => pos >= b.Length;
            public int Peek() => b[pos];
            public bool Skip() { pos++; return true; }
            public int U8() => b[pos++];
            public int U16() { int v = BitConverter.ToUInt16(b, pos); pos += 2; return v; }
            int I32() { int v = BitConverter.ToInt32(b, pos); pos += 4; return v; }
            byte[] Bytes(int n) { var v = new byte[n]; Buffer.BlockCopy(b, pos, v, 0, n); pos += n; return v; }
            public string Str(int chars) { string v = Encoding.Unicode.GetString(b, pos, chars * 2); pos += chars * 2; return v; }

            byte[] Plp()
            {
                long total = BitConverter.ToInt64(b, pos); pos += 8;
                if (total == -1) return null;
                var ms = new MemoryStream();
                for (int n = I32(); n > 0; n = I32()) ms.Write(Bytes(n), 0, n);
                return ms.ToArray();
            }

            public void ReadTyped(Param p)
            {
                int t = U8();
                switch (t)
                {
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                        {
                            int size = U8();
                            p.Type = t == 0x26 ? (size == 8 ? "bigint" : size == 2 ? "smallint" : size == 1 ? "tinyint" : "int")
                                : t == 0x68 ? "bit" : t == 0x6D ? "float" : t == 0x6E ? "money" : t == 0x6F ? "datetime" : "uniqueidentifier";
                            int n = U8();
                            p.Value = n == 0 ? null : Fixed(t, Bytes(n));
                            break;
                        }
                    case 0x30: case 0x32: case 0x34: case 0x38: case 0x3E: case 0x3D: case 0x7F: case 0x3C: case 0x3B:
                        {
                            int n = t == 0x30 || t == 0x32 ? 1 : t == 0x34 ? 2 : t == 0x38 || t == 0x3B ? 4 : 8;
                            int nt = t == 0x32 ? 0x68 : t == 0x3E || t == 0x3B ? 0x6D : t == 0x3D ? 0x6F : t == 0x3C ? 0x6E : 0x26;
                            p.Type = t == 0x30 ? "tinyint" : t == 0x32 ? "bit" : t == 0x34 ? "smallint" : t == 0x38 ? "int" : t == 0x7F ? "bigint" : t == 0x3D ? "datetime" : t == 0x3C ? "money" : "float";
                            p.Value = Fixed(nt, Bytes(n));
                            break;
                        }
                    case 0x6A: case 0x6C:
                        {
                            U8(); U8(); int scale = U8();
                            p.Type = "decimal";
                            int n = U8();
                            if (n == 0) break;
                            int sign = U8();
                            var mag = new BigInteger(Bytes(n - 1), true);
                            // A decimal or numeric argument becomes a double, so digits beyond
                            // double precision are lost and its precision byte is ignored. SQL
                            // Server keeps the exact value with its precision and scale.
                            p.Value = (double)((decimal)mag / (decimal)Math.Pow(10, scale)) * (sign == 0 ? -1 : 1);
                            break;
                        }
                    case 0x28:
                        {
                            // A date argument is reported as datetime in this stub, and datetime2
                            // below is reported the same way, whereas SQL Server keeps each as its
                            // own type.
                            p.Type = "datetime";
                            int n = U8();
                            if (n > 0) { byte[] d = Bytes(3); p.Value = Session.FormatDate(new DateTime(1, 1, 1).AddDays(d[0] | d[1] << 8 | d[2] << 16)); }
                            break;
                        }
                    case 0x2A:
                        {
                            int scale = U8();
                            p.Type = "datetime";
                            int n = U8();
                            if (n == 0) break;
                            byte[] d = Bytes(n);
                            long ticks = 0;
                            for (int i = n - 4; i >= 0; i--) ticks = ticks << 8 | d[i];
                            int days = d[n - 3] | d[n - 2] << 8 | d[n - 1] << 16;
                            p.Value = Session.FormatDate(new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks * (long)Math.Pow(10, 7 - scale)));
                            break;
                        }
                    case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                        {
                            int max = U16();
                            bool text = t != 0xA5 && t != 0xAD, uni = t == 0xE7 || t == 0xEF;
                            if (text) Bytes(5);
                            p.Type = (uni ? "nvarchar" : text ? "varchar" : "varbinary") + (max == 0xFFFF ? "(max)" : "");
                            byte[] v;
                            if (max == 0xFFFF) v = Plp();
                            else { int n = U16(); v = n == 0xFFFF ? null : Bytes(n); }
                            p.Value = v == null ? null : !text ? v : uni ? Encoding.Unicode.GetString(v) : (object)Ansi.GetString(v);
                            break;
                        }
                    case 0xF1:
                        {
                            if (U8() != 0) { Str(U8()); Str(U8()); Str(U16()); }
                            p.Type = "xml";
                            byte[] v = Plp();
                            p.Value = v == null ? null : Encoding.Unicode.GetString(v).TrimStart('\uFEFF');
                            break;
                        }
                    case 0x63: case 0x23: case 0x22:
                        {
                            I32();
                            if (t != 0x22) Bytes(5);
                            p.Type = t == 0x63 ? "nvarchar(max)" : t == 0x23 ? "varchar(max)" : "varbinary(max)";
                            int n = I32();
                            if (n == -1) break;
                            byte[] v = Bytes(n);
                            p.Value = t == 0x22 ? v : t == 0x63 ? Encoding.Unicode.GetString(v) : (object)Ansi.GetString(v);
                            break;
                        }
                    default: throw new SqlError(8009, "Unsupported parameter type 0x" + t.ToString("X2") + " for " + p.Name + ".");
                }
            }

            static object Fixed(int t, byte[] v)
            {
                switch (t)
                {
                    case 0x26:
                        return v.Length == 1 ? v[0] : v.Length == 2 ? BitConverter.ToInt16(v, 0) : v.Length == 4 ? BitConverter.ToInt32(v, 0) : (object)BitConverter.ToInt64(v, 0);
                    case 0x68: return v[0] != 0 ? 1L : 0L;
                    case 0x6D: return v.Length == 4 ? BitConverter.ToSingle(v, 0) : BitConverter.ToDouble(v, 0);
                    case 0x6E:
                        long money = v.Length == 4 ? BitConverter.ToInt32(v, 0) : (long)BitConverter.ToInt32(v, 0) << 32 | BitConverter.ToUInt32(v, 4);
                        return money / 10000.0;
                    case 0x6F:
                        if (v.Length == 4) return Session.FormatDate(new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v, 0)).AddMinutes(BitConverter.ToUInt16(v, 2)));
                        return Session.FormatDate(new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v, 0)).AddMilliseconds(BitConverter.ToUInt32(v, 4) * 10 / 3.0));
                    default: return new Guid(v).ToString();
                }
            }
        }
    }

    /// <summary>Builds the token stream of one response.</summary>
    class TokenWriter
    {
        static readonly Encoding Ansi = Encoding.GetEncoding(1250);
        readonly MemoryStream ms = new MemoryStream();
        public byte[] ToArray() => ms.ToArray();
        void B(int v) => ms.WriteByte((byte)v);
        void U16(int v) { B(v); B(v >> 8); }
        void I32(int v) => ms.Write(BitConverter.GetBytes(v), 0, 4);
        void I64(long v) => ms.Write(BitConverter.GetBytes(v), 0, 8);
        void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        void BStr(string s) => TdsConnection.WriteBString(ms, s ?? "");
        void UsStr(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void Raw(int token, byte[] body) { B(token); U16(body.Length); Bytes(body); }

        public void EnvChange(int type, string now, string old)
        {
            var b = new MemoryStream();
            b.WriteByte((byte)type);
            TdsConnection.WriteBString(b, now);
            TdsConnection.WriteBString(b, old);
            Raw(0xE3, b.ToArray());
        }

        public void EnvChange(int type, byte[] now, byte[] old)
        {
            var b = new MemoryStream();
            b.WriteByte((byte)type);
            b.WriteByte((byte)now.Length); b.Write(now, 0, now.Length);
            b.WriteByte((byte)old.Length); b.Write(old, 0, old.Length);
            Raw(0xE3, b.ToArray());
        }

        public void Done(int token, int status, int curCmd, long count)
        {
            B(token); U16(status); U16(curCmd); I64(count);
        }

        public void Error(int number, string message, int cls = 16, int token = 0xAA)
        {
            var w = new TokenWriter();
            w.I32(number); w.B(1); w.B(cls); w.UsStr(message); w.BStr("127.0.0.1"); w.BStr(""); w.I32(1);
            Raw(token, w.ToArray());
        }

        public void ReturnStatus(int value) { B(0x79); I32(value); }

        public void ReturnValue(Param p, bool udf)
        {
            B(0xAC); U16(p.Ordinal); BStr(p.Name); B(udf ? 2 : 1); I32(0); U16(0);
            TypeInfo(p.Type);
            Value(p.Type, p.Value);
        }

        public void ColMetadata(IList<string> names, IList<string> types)
        {
            B(0x81); U16(names.Count);
            for (int i = 0; i < names.Count; i++)
            {
                I32(0); U16(0x0009);
                TypeInfo(types[i]);
                BStr(names[i]);
            }
        }

        public void Row(IList<string> types, object[] values)
        {
            B(0xD1);
            for (int i = 0; i < types.Count; i++) Value(types[i], values[i]);
        }

        void TypeInfo(string type)
        {
            switch (type)
            {
                case "int": B(0x26); B(4); break;
                case "bigint": B(0x26); B(8); break;
                case "smallint": B(0x26); B(2); break;
                case "tinyint": B(0x26); B(1); break;
                case "bit": B(0x68); B(1); break;
                case "float": B(0x6D); B(8); break;
                case "money": B(0x6E); B(8); break;
                case "datetime": B(0x6F); B(8); break;
                // Decimal columns and return values are always described as precision 38 and scale
                // 4, and Value rounds to four places to match. SQL Server describes each one with
                // its own precision and scale.
                case "decimal": B(0x6A); B(17); B(38); B(4); break;
                case "uniqueidentifier": B(0x24); B(16); break;
                case "xml": B(0xF1); B(0); break;
                case "varbinary": B(0xA5); U16(8000); break;
                case "varbinary(max)": B(0xA5); U16(0xFFFF); break;
                case "varchar": B(0xA7); U16(8000); Bytes(TdsConnection.Collation); break;
                case "varchar(max)": B(0xA7); U16(0xFFFF); Bytes(TdsConnection.Collation); break;
                case "nvarchar(max)": B(0xE7); U16(0xFFFF); Bytes(TdsConnection.Collation); break;
                default: B(0xE7); U16(8000); Bytes(TdsConnection.Collation); break;
            }
        }

        void Plp(byte[] v)
        {
            if (v == null) { I64(-1); return; }
            I64(v.Length);
            if (v.Length > 0) { I32(v.Length); Bytes(v); }
            I32(0);
        }

        void Value(string type, object v)
        {
            if (v is DBNull) v = null;
            switch (type)
            {
                case "int": case "bigint": case "smallint": case "tinyint":
                    {
                        int n = type == "int" ? 4 : type == "bigint" ? 8 : type == "smallint" ? 2 : 1;
                        if (v == null) { B(0); break; }
                        long x = Convert.ToInt64(Session.ToNumber(v), CultureInfo.InvariantCulture);
                        B(n);
                        for (int i = 0; i < n; i++) B((int)(x >> (8 * i)));
                        break;
                    }
                case "bit":
                    if (v == null) B(0); else { B(1); B(Convert.ToDouble(Session.ToNumber(v), CultureInfo.InvariantCulture) != 0 ? 1 : 0); }
                    break;
                case "float":
                    if (v == null) B(0); else { B(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(Session.ToNumber(v), CultureInfo.InvariantCulture))); }
                    break;
                case "money":
                    {
                        if (v == null) { B(0); break; }
                        long x = (long)Math.Round(Convert.ToDecimal(Session.ToNumber(v), CultureInfo.InvariantCulture) * 10000m);
                        B(8); I32((int)(x >> 32)); I32((int)x);
                        break;
                    }
                case "decimal":
                    {
                        if (v == null) { B(0); break; }
                        decimal d = Math.Round(Convert.ToDecimal(Session.ToNumber(v), CultureInfo.InvariantCulture) * 10000m);
                        B(17); B(d < 0 ? 0 : 1);
                        byte[] mag = new BigInteger(Math.Abs(d)).ToByteArray();
                        byte[] m16 = new byte[16];
                        Buffer.BlockCopy(mag, 0, m16, 0, Math.Min(16, mag.Length));
                        Bytes(m16);
                        break;
                    }
                case "datetime":
                    {
                        DateTime? d = Session.ToDate(v);
                        if (d == null) { B(0); break; }
                        var base1900 = new DateTime(1900, 1, 1);
                        B(8);
                        I32((int)(d.Value.Date - base1900).TotalDays);
                        I32((int)Math.Round((d.Value - d.Value.Date).TotalMilliseconds * 0.3));
                        break;
                    }
                case "uniqueidentifier":
                    if (v == null) B(0); else { B(16); Bytes(Guid.Parse(v.ToString()).ToByteArray()); }
                    break;
                case "varbinary":
                    if (v == null) U16(0xFFFF); else { byte[] b = v as byte[] ?? Encoding.UTF8.GetBytes(Session.ToText(v)); U16(b.Length); Bytes(b); }
                    break;
                case "varbinary(max)":
                    Plp(v == null ? null : v as byte[] ?? Encoding.UTF8.GetBytes(Session.ToText(v)));
                    break;
                case "varchar":
                    if (v == null) U16(0xFFFF); else { string t = Session.ToText(v); byte[] b = Ansi.GetBytes(t.Length > 8000 ? t.Substring(0, 8000) : t); U16(b.Length); Bytes(b); }
                    break;
                case "varchar(max)":
                    Plp(v == null ? null : Ansi.GetBytes(Session.ToText(v)));
                    break;
                case "nvarchar(max)": case "xml":
                    Plp(v == null ? null : Encoding.Unicode.GetBytes(Session.ToText(v)));
                    break;
                default:
                    if (v == null) U16(0xFFFF); else { string t = Session.ToText(v); byte[] b = Encoding.Unicode.GetBytes(t.Length > 4000 ? t.Substring(0, 4000) : t); U16(b.Length); Bytes(b); }
                    break;
            }
        }
    }
}
