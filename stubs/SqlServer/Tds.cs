// Stand-in for SQL Server's TDS 7.4 endpoint: PRELOGIN, LOGIN7, SQL batches, RPC sp_executesql,
// transaction-manager requests, bulk load and attention, as System.Data.SqlClient speaks them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Npgsql;

/// <summary>A column sent to the client: TDS type byte, length, precision/scale, max (PLP) and flags.</summary>
class Col
{
    public string N;
    public byte T, P, S;
    public int L;
    public bool Max;
    public ushort F = 1;
}

/// <summary>A parameter or local variable: value and PostgreSQL type name (null: a string, sent untyped).</summary>
class P
{
    public object V;
    public string T, D;
    public bool Missing;
    public P(object v, string t) { V = v; T = t; }
}

/// <summary>An error sent back as an ERROR token with SQL Server's number.</summary>
class SqlErr : Exception
{
    public int No;
    public SqlErr(int no, string msg) : base(msg) { No = no; }
}

partial class Conn : IDisposable
{
    static readonly byte[] Coll = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS
    static readonly Encoding Ansi = Encoding.GetEncoding(936);
    readonly TcpClient client;
    Stream net;
    int packetSize = 4096;
    readonly MemoryStream buf = new MemoryStream();
    BinaryWriter w;
    NpgsqlConnection pg;
    byte doneTok = 0xFD;

    public Conn(TcpClient c)
    {
        client = c;
        w = new BinaryWriter(buf);
        pg = new NpgsqlConnection(Program.ConnStr);
        pg.Open();
    }

    public void Dispose()
    {
        pg.Dispose();
        client?.Dispose();
    }

    /// <summary>Loads one batch of the schema file; stops the program on an error.</summary>
    public void Load(string sql)
    {
        try
        {
            Batch(sql, new Dictionary<string, P>(StringComparer.OrdinalIgnoreCase));
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message + "\n in: " + sql);
            throw;
        }
        buf.SetLength(0);
    }

    public void Serve()
    {
        net = client.GetStream();
        try
        {
            while (Read(out byte type, out byte status, out byte[] d))
            {
                // Attention (type 6) only gets a DONE with the attention flag in this stub and
                // cancels nothing, since each request has already run to its end before the next
                // packet is read; SQL Server cancels the request that is running.
                if (type == 0x12) Prelogin();
                else if (type == 0x10) Login(d);
                else if (type == 6) Done(0xFD, 0x20, 0, 0);
                else Request(type, status, d);
                Flush(type == 0x12 ? 4096 : packetSize);
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
    }

    bool Read(out byte type, out byte status, out byte[] data)
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        type = status = 0;
        do
        {
            if (!Fill(h)) { data = null; return false; }
            type = h[0];
            status |= h[1];
            var b = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(b)) { data = null; return false; }
            ms.Write(b);
        } while ((h[1] & 1) == 0);
        data = ms.ToArray();
        return true;
    }

    bool Fill(byte[] b)
    {
        for (int n = 0, k; n < b.Length; n += k)
        {
            if ((k = net.Read(b, n, b.Length - n)) <= 0) return false;
        }
        return true;
    }

    void Flush(int size)
    {
        byte[] all = buf.ToArray();
        buf.SetLength(0);
        byte id = 1;
        for (int off = 0; ; id++)
        {
            int n = Math.Min(size - 8, all.Length - off);
            bool last = off + n >= all.Length;
            net.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x33, id, 0 });
            net.Write(all, off, n);
            off += n;
            if (last) break;
        }
    }

    void Prelogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off)
        w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 15, 0, 7, 0xD0, 0, 0, 2, 0, 0 });
    }

    /// <summary>
    /// The login is accepted in this stub without the user name or password being read, and
    /// LOGINACK always follows; SQL Server checks the credentials and refuses a bad login with an
    /// error. The requested database is reported back unchecked, where SQL Server refuses one that
    /// does not exist.
    /// </summary>
    void Login(byte[] d)
    {
        packetSize = BitConverter.ToInt32(d, 8);
        if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
        string dbName = Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
        EnvStr(1, dbName.Length > 0 ? dbName : "master", "master");
        w.Write((byte)0xE3); w.Write((ushort)8); w.Write((byte)7); w.Write((byte)5); w.Write(Coll); w.Write((byte)0);
        string prog = "Microsoft SQL Server";
        w.Write((byte)0xAD); w.Write((ushort)(10 + prog.Length * 2)); w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0, 0, 4 }); BVar(prog); w.Write(new byte[] { 15, 0, 7, 0xD0 });
        EnvStr(4, packetSize.ToString(), "4096");
        Done(0xFD, 0, 0, 0);
    }

    void Request(byte type, byte status, byte[] d)
    {
        doneTok = 0xFD;
        int pos = type == 7 ? 0 : BitConverter.ToInt32(d, 0);
        // A reset-connection flag (0x08 or 0x10) only discards temporary tables here; SQL Server
        // also resets the rest of the session state, such as SET options.
        if ((status & 0x18) != 0) Pg("DISCARD TEMP");
        try
        {
            if (type == 1) Batch(Encoding.Unicode.GetString(d, pos, d.Length - pos), new Dictionary<string, P>(StringComparer.OrdinalIgnoreCase));
            else if (type == 0x0E) Tran(BitConverter.ToUInt16(d, pos));
            else if (type == 7) BulkRows(new BinaryReader(new MemoryStream(d)));
            else if (type == 3) Rpc(new BinaryReader(new MemoryStream(d, pos, d.Length - pos)));
            if (type == 3) { w.Write((byte)0x79); w.Write(0); }
            Done(type == 3 ? (byte)0xFE : (byte)0xFD, 0, 0, 0);
        }
        catch (Exception e)
        {
            var pe = e as PostgresException;
            // Only PostgreSQL unique violations (2627) and foreign-key violations (547) get a SQL
            // Server number in this stub. Every other failure is reported as 50000, where SQL
            // Server would send that error's own number.
            int no = e is SqlErr se ? se.No : pe?.SqlState == "23505" ? 2627 : pe?.SqlState == "23503" ? 547 : 50000;
            string msg = pe != null ? pe.MessageText + (pe.Detail != null ? " " + pe.Detail : "") : e.Message;
            if (!(e is SqlErr) && pe == null) Console.Error.WriteLine(e);
            w.Write((byte)0xAA); w.Write((ushort)(32 + msg.Length * 2));
            w.Write(no); w.Write((byte)1); w.Write((byte)(no == 2627 ? 14 : 16));
            w.Write((ushort)msg.Length); w.Write(Encoding.Unicode.GetBytes(msg)); BVar("SqlServer"); BVar(""); w.Write(1);
            Done(type == 3 ? (byte)0xFE : (byte)0xFD, 2, 0, 0);
        }
    }

    void Rpc(BinaryReader r)
    {
        ushort nl = r.ReadUInt16();
        string proc = nl == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nl * 2));
        // Only sp_executesql runs in this stub, called by name or by procedure id 10. Any other
        // procedure gets error 2812, which SQL Server gives only when the procedure does not
        // exist.
        if (proc != "#10" && !proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase)) throw new SqlErr(2812, "Could not find stored procedure '" + proc + "'.");
        r.ReadUInt16();
        var list = new List<(string, P)>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            byte flags = r.ReadByte();
            var p = Value(r, Type(r));
            p.Missing = (flags & 2) != 0;
            list.Add((name.StartsWith("@") ? name : "@" + name, p));
        }
        var prm = new Dictionary<string, P>(StringComparer.OrdinalIgnoreCase);
        foreach (var (n, p) in list.Skip(2)) prm[n] = p;
        doneTok = 0xFF;
        Batch((string)list[0].Item2.V, prm);
    }

    void Done(byte tok, ushort status, ushort cmd, long count)
    {
        w.Write(tok); w.Write(status); w.Write(cmd); w.Write(count);
    }

    void BVar(string s)
    {
        w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s));
    }

    void EnvStr(byte type, string nv, string ov)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + 2 * (nv.Length + ov.Length))); w.Write(type); BVar(nv); BVar(ov);
    }

    void EnvTran(byte type, long id)
    {
        w.Write((byte)0xE3); w.Write((ushort)11); w.Write(type);
        if (type == 8) { w.Write((byte)8); w.Write(id); w.Write((byte)0); }
        else { w.Write((byte)0); w.Write((byte)8); w.Write(id); }
    }

    /// <summary>Sends one result set: COLMETADATA, ROWs, DONE with the row count.</summary>
    void Send(List<Col> cols, List<object[]> rows)
    {
        long mark = buf.Length;
        try { Send1(cols, rows); }
        catch { buf.SetLength(mark); buf.Position = mark; throw; }
    }

    void Send1(List<Col> cols, List<object[]> rows)
    {
        w.Write((byte)0x81); w.Write((ushort)cols.Count);
        foreach (var c in cols)
        {
            w.Write(0); w.Write(c.F); w.Write(c.T);
            if (c.T == 0x6A) { w.Write((byte)17); w.Write(c.P); w.Write(c.S); }
            else if (c.T == 0xE7 || c.T == 0xA5) { w.Write((ushort)(c.Max ? 0xFFFF : c.L)); if (c.T == 0xE7) w.Write(Coll); }
            else w.Write((byte)c.L);
            BVar(c.N);
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < cols.Count; i++) Write(cols[i], row[i]);
        }
        Done(doneTok, 0x11, 0xC1, rows.Count);
    }

    void Write(Col c, object v)
    {
        if (v == null || v is DBNull)
        {
            if (c.T != 0xE7 && c.T != 0xA5) w.Write((byte)0);
            else if (c.Max) w.Write(ulong.MaxValue);
            else w.Write((ushort)0xFFFF);
            return;
        }
        if (c.T != 0xE7 && c.T != 0xA5) w.Write((byte)c.L);
        switch (c.T)
        {
            case 0x26: if (c.L == 8) w.Write(Convert.ToInt64(v)); else w.Write(Convert.ToInt32(v)); break;
            case 0x68: w.Write((bool)v); break;
            case 0x6D: w.Write(Convert.ToDouble(v)); break;
            case 0x24: w.Write(((Guid)v).ToByteArray()); break;
            case 0x6F:
                var t = v is DateOnly o ? o.ToDateTime(TimeOnly.MinValue) : v is DateTime dt && dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : (DateTime)v;
                int days = (t.Date - new DateTime(1900, 1, 1)).Days;
                long ticks = (long)Math.Round(t.TimeOfDay.Ticks * 3 / 100000.0);
                if (ticks >= 25920000) { days++; ticks = 0; }
                w.Write(days); w.Write((uint)ticks);
                break;
            case 0x6A:
                decimal m = (decimal)v;
                int[] bits = decimal.GetBits(m);
                var big = new BigInteger(new ReadOnlySpan<byte>(Mag(bits)), true) * BigInteger.Pow(10, c.S);
                big /= BigInteger.Pow(10, (bits[3] >> 16) & 0xFF);
                w.Write((byte)(m < 0 ? 0 : 1));
                var mag = new byte[16];
                big.TryWriteBytes(mag, out _, true);
                w.Write(mag);
                break;
            default:
                byte[] b = v as byte[] ?? Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                if (!c.Max) { w.Write((ushort)b.Length); w.Write(b); break; }
                w.Write((ulong)b.Length);
                if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                w.Write(0);
                break;
        }
    }

    static byte[] Mag(int[] bits)
    {
        var b = new byte[12];
        Buffer.BlockCopy(bits, 0, b, 0, 12);
        return b;
    }

    /// <summary>The column for a PostgreSQL type (internal name and typmod), sized for the values it holds.</summary>
    static Col Column(string name, string type, int mod, IEnumerable<object> vals)
    {
        var c = new Col { N = name };
        switch (type)
        {
            case "uuid": c.T = 0x24; c.L = 16; break;
            case "numeric":
                c.T = 0x6A; c.L = 17; c.P = 38;
                c.S = (byte)(mod > 0 ? (mod - 4) & 0xFFFF : vals.Select(v => v is decimal d ? (decimal.GetBits(d)[3] >> 16) & 0xFF : 0).DefaultIfEmpty(0).Max());
                if (mod > 0) c.P = (byte)((mod - 4) >> 16);
                break;
            case "int2": case "int4": case "int8": case "oid": c.T = 0x26; c.L = vals.Any(v => v is long l && (int)l != l) ? 8 : 4; break;
            case "bool": c.T = 0x68; c.L = 1; break;
            case "timestamp": case "timestamptz": case "date": c.T = 0x6F; c.L = 8; break;
            case "float4": case "float8": c.T = 0x6D; c.L = 8; break;
            case "bytea": c.T = 0xA5; c.L = 8000; c.Max = mod < 0 || vals.Any(v => v is byte[] b && b.Length > 8000); break;
            default:
                c.T = 0xE7;
                c.L = type == "varchar" && mod > 4 ? (mod - 4) * 2 : 8000;
                c.Max = c.L > 8000 || type == "text" && mod == -1 || vals.Any(v => !(v is DBNull) && Convert.ToString(v).Length > 4000);
                break;
        }
        return c;
    }

    /// <summary>Reads a TYPE_INFO: type byte, length, precision/scale (collation skipped); L = -1 for fixed types.</summary>
    static Col Type(BinaryReader r)
    {
        var c = new Col { T = r.ReadByte() };
        switch (c.T)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: c.L = r.ReadByte(); break;
            case 0x6A: case 0x6C: c.L = r.ReadByte(); c.P = r.ReadByte(); c.S = r.ReadByte(); break;
            case 0x29: case 0x2A: case 0x2B: c.S = r.ReadByte(); break;
            case 0x28: break;
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: c.L = r.ReadUInt16(); r.ReadBytes(5); break;
            case 0xA5: case 0xAD: c.L = r.ReadUInt16(); break;
            case 0x63: case 0x23: r.ReadInt32(); r.ReadBytes(5); c.Max = true; break;
            case 0x22: r.ReadInt32(); c.Max = true; break;
            default: c.L = -1; break;
        }
        c.Max |= c.L == 0xFFFF;
        return c;
    }

    /// <summary>Reads a value of the given TYPE_INFO, typed for PostgreSQL.</summary>
    static P Value(BinaryReader r, Col c)
    {
        byte t = c.T;
        byte[] b;
        if (c.L == -1) b = r.ReadBytes(t switch { 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x3A or 0x7A => 4, _ => 8 });
        else if (t == 0x63 || t == 0x23 || t == 0x22) { int n = r.ReadInt32(); b = n < 0 ? null : r.ReadBytes(n); }
        else if (c.Max)
        {
            ulong total = r.ReadUInt64();
            var ms = new MemoryStream();
            if (total != ulong.MaxValue)
                for (int n; (n = r.ReadInt32()) > 0;) ms.Write(r.ReadBytes(n));
            b = total == ulong.MaxValue ? null : ms.ToArray();
        }
        else if (t >= 0xA5) { int n = r.ReadUInt16(); b = n == 0xFFFF ? null : r.ReadBytes(n); }
        else { int n = r.ReadByte(); b = n == 0 ? null : r.ReadBytes(n); }
        string type = t switch
        {
            0xE7 or 0xA7 or 0xEF or 0xAF or 0x63 or 0x23 => null,
            0xA5 or 0xAD or 0x22 => "bytea",
            0x68 or 0x32 => "bool",
            0x6D or 0x3B or 0x3E => "float8",
            0x6E or 0x3C or 0x7A or 0x6A or 0x6C => "numeric",
            0x24 => "uuid",
            0x29 => "time",
            0x26 or 0x30 or 0x34 or 0x38 or 0x7F => c.L == 8 || t == 0x7F ? "int8" : "int4",
            _ => "timestamp",
        };
        if (b == null) return new P(DBNull.Value, type);
        if (t is 0x6A or 0x6C) Array.Resize(ref b, 17);
        ulong U(int off, int n) { ulong u = 0; for (int i = n - 1; i >= 0; i--) u = u << 8 | b[off + i]; return u; }
        object v = type switch
        {
            null => (t == 0xE7 || t == 0xEF || t == 0x63 ? Encoding.Unicode : Ansi).GetString(b),
            "bytea" => b,
            "bool" => b[0] != 0,
            "float8" => b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
            "uuid" => new Guid(b),
            "int8" => BitConverter.ToInt64(b),
            "int4" => b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b) : BitConverter.ToInt32(b),
            "time" => new TimeSpan((long)U(0, b.Length) * (long)Math.Pow(10, 7 - c.S)),
            "numeric" when t is 0x6A or 0x6C => new decimal((int)U(1, 4), (int)U(5, 4), (int)U(9, 4), b[0] == 0, c.S),
            "numeric" => (b.Length == 4 ? BitConverter.ToInt32(b) : (long)((ulong)BitConverter.ToUInt32(b) << 32 | BitConverter.ToUInt32(b, 4))) / 10000m,
            _ when t == 0x28 => new DateTime(1, 1, 1).AddDays(U(0, 3)),
            _ when t == 0x2A => new DateTime(1, 1, 1).AddDays(U(b.Length - 3, 3)).AddTicks((long)U(0, b.Length - 3) * (long)Math.Pow(10, 7 - c.S)),
            _ when b.Length == 4 => new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2)),
            _ => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0)),
        };
        return new P(v, type);
    }
}
