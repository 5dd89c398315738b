// Stand-in for SQL Server used by DalveRo (replaces a real server, which cannot run here): listens on
// 127.0.0.1:<port> and speaks the part of TDS 7.4 that System.Data.SqlClient uses: PRELOGIN (no
// encryption), LOGIN7 (any login), SQL batches, sp_executesql RPCs with typed parameters, attention.
// Usage: SqlServer <port> <database file> <schema file>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 3 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SqlServer <port> <database file> <schema file>");
            return 2;
        }
        try { Database.Load(args[1], args[2]); }
        catch (Exception e) { Console.Error.WriteLine("schema " + args[2] + ": " + e.Message); return 1; }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port} (database {args[1]})");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>Builds TDS token streams (little-endian unless stated).</summary>
class W
{
    public readonly MemoryStream M = new();
    public W B(int b) { M.WriteByte((byte)b); return this; }
    public W U16(int v) { B(v); return B(v >> 8); }
    public W U32(long v) { U16((int)v); return U16((int)(v >> 16)); }
    public W U64(long v) { U32(v); return U32(v >> 32); }
    public W Raw(byte[] b) { M.Write(b); return this; }
    public W Uni(string s) => Raw(Encoding.Unicode.GetBytes(s));
    public W BStr(string s) { B(s.Length); return Uni(s); }
    public W UsStr(string s) { U16(s.Length); return Uni(s); }
    /// <summary>A token with a USHORT length before its body.</summary>
    public W Tok(int token, Action<W> body) { var w = new W(); body(w); B(token).U16((int)w.M.Length); return Raw(w.M.ToArray()); }
    public byte[] Bytes => M.ToArray();
}

class Session
{
    // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, ignore case/kana/width flags, sort id 52
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    public static readonly DateTime Base1900 = new(1900, 1, 1);
    readonly TcpClient tcp;
    readonly NetworkStream net;
    readonly Database db = new();
    int packetSize = 4096;

    public Session(TcpClient c) { tcp = c; net = c.GetStream(); }

    public void Run()
    {
        try
        {
            while (Read() is var (type, data))
                switch (type)
                {
                    case 0x12: Send(Prelogin()); break;
                    case 0x10: Send(Login(data)); break;
                    case 0x01:
                        int h = BitConverter.ToInt32(data, 0);  // ALL_HEADERS
                        Send(Results(db.Run(Encoding.Unicode.GetString(data, h, data.Length - h), new()), false));
                        break;
                    case 0x03: Send(Rpc(data)); break;
                    // Messages are handled one at a time and the batch's reply has already been
                    // sent before its attention is read, so this only acknowledges, whereas SQL
                    // Server cancels the batch that is still running.
                    case 0x06: Send(new W().Raw(Done(0xFD, 0x20, 0, 0)).Bytes); break;  // attention: acknowledge
                    default: Send(Results(new() { new Result { ErrNo = 50000, Error = $"TDS message type {type} is not supported by the stand-in." } }, false)); break;
                }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db.Dispose(); tcp.Dispose(); }
    }

    /// <summary>Reads one TDS message (its packets up to the one marked end-of-message).</summary>
    (byte, byte[])? Read()
    {
        var ms = new MemoryStream();
        var head = new byte[8];
        while (true)
        {
            if (!Fill(head)) return null;
            var body = new byte[(head[2] << 8 | head[3]) - 8];
            if (!Fill(body)) return null;
            ms.Write(body);
            if ((head[1] & 1) != 0) return (head[0], ms.ToArray());  // status bit 0x08/0x10 (reset connection) needs nothing
        }
    }

    bool Fill(byte[] b)
    {
        for (int o = 0, n; o < b.Length; o += n)
            if ((n = net.Read(b, o, b.Length - o)) <= 0) return false;
        return true;
    }

    /// <summary>Sends a reply (type 4, tabular result) in packets no larger than the negotiated size.</summary>
    void Send(byte[] data)
    {
        // Replies never use packets over 4096 bytes, even after the ENVCHANGE in Login reported a
        // larger size, whereas SQL Server fills packets up to the negotiated size.
        int max = Math.Min(packetSize, 4096) - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            p[0] = 4; p[1] = (byte)(off + n == data.Length ? 1 : 0);
            // Every packet of every session carries SPID 51, whereas SQL Server puts each
            // session's own SPID here.
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[5] = 51; p[6] = id++;
            Array.Copy(data, off, p, 8, n);
            net.Write(p);
            off += n;
        } while (off < data.Length);
    }

    static byte[] Prelogin()
    {
        // options VERSION, ENCRYPTION (2 = not supported), INSTOPT, MARS (off); offsets are big-endian
        byte[][] data = { new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] ids = { 0, 1, 2, 4 };
        var w = new W();
        int off = ids.Length * 5 + 1;
        for (int i = 0; i < ids.Length; i++) { w.B(ids[i]).B(off >> 8).B(off).B(0).B(data[i].Length); off += data[i].Length; }
        w.B(0xFF);
        foreach (var d in data) w.Raw(d);
        return w.Bytes;
    }

    /// <summary>
    /// Any login name and password is accepted without a check, whereas SQL Server rejects a login
    /// it cannot verify with error 18456.
    /// </summary>
    byte[] Login(byte[] d)
    {
        packetSize = BitConverter.ToInt32(d, 8) is > 512 and var ps ? ps : 4096;
        int dbOff = BitConverter.ToUInt16(d, 68), dbLen = BitConverter.ToUInt16(d, 70);
        string dbName = dbLen > 0 ? Encoding.Unicode.GetString(d, dbOff, dbLen * 2) : "DalveRo";
        var w = new W();
        w.Tok(0xE3, e => e.B(1).BStr(dbName).BStr("master"));  // ENVCHANGE database
        w.Tok(0xE3, e => e.B(7).B(5).Raw(Collation).B(0));  // ENVCHANGE collation
        w.Tok(0xE3, e => e.B(2).BStr("us_english").BStr(""));  // ENVCHANGE language
        w.Tok(0xAD, e => e.B(1).Raw(new byte[] { 0x74, 0, 0, 4 }).BStr("Microsoft SQL Server").Raw(new byte[] { 16, 0, 0x03, 0xE8 })); // LOGINACK, TDS 7.4
        w.Tok(0xE3, e => e.B(4).BStr(packetSize.ToString()).BStr("4096"));  // ENVCHANGE packet size
        return w.Raw(Done(0xFD, 0, 0, 0)).Bytes;
    }

    /// <summary>An RPC: sp_executesql (proc id 10 or by name) with @stmt, @params and the parameter values.</summary>
    byte[] Rpc(byte[] d)
    {
        var r = new Reader(d, BitConverter.ToInt32(d, 0));
        int nameLen = r.U16();
        string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Str(nameLen);
        r.U16();  // option flags
        // Only sp_executesql runs; every other stored procedure gets error 2812, whereas SQL
        // Server runs any procedure that exists.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            return Results(new() { new Result { ErrNo = 2812, Error = $"Could not find stored procedure '{proc}'." } }, true);
        var values = new List<(string Name, object? Value)>();
        try
        {
            while (r.Pos < d.Length && d[r.Pos] != 0x80 && d[r.Pos] != 0xFF)
            {
                string name = r.Str(r.B());
                // The status flags are skipped, so output parameters never get a RETURNVALUE token
                // back, whereas SQL Server returns one for each output parameter.
                r.B();  // status flags
                values.Add((name, r.Value()));
            }
        }
        catch (NotSupportedException e) { return Results(new() { new Result { ErrNo = 50000, Error = e.Message } }, true); }
        string stmt = values.Count > 0 ? values[0].Value as string ?? "" : "";
        var decls = ParseDecls(values.Count > 1 ? values[1].Value as string : null);
        var ps = new Dictionary<string, (SqlType?, object?)>(StringComparer.OrdinalIgnoreCase);
        for (int i = 2; i < values.Count; i++)
        {
            string n = values[i].Name.StartsWith('@') ? values[i].Name : "@" + values[i].Name;
            ps[n] = (decls.GetValueOrDefault(n) ?? (i - 2 < decls.Count ? decls.Values.ElementAt(i - 2) : null), values[i].Value);
        }
        return Results(db.Run(stmt, ps), true);
    }

    /// <summary>"@a int,@b nvarchar(50)" → name → type.</summary>
    static Dictionary<string, SqlType?> ParseDecls(string? s)
    {
        var res = new Dictionary<string, SqlType?>(StringComparer.OrdinalIgnoreCase);
        foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(s ?? "", @"(@\w+)\s+(\w+(?:\s*\([^)]*\))?)"))
            res[m.Groups[1].Value] = SqlType.Parse(m.Groups[2].Value);
        return res;
    }

    static byte[] Done(int token, int status, int cmd, long count) => new W().B(token).U16(status).U16(cmd).U64(count).Bytes;

    /// <summary>Writes the statements' results: COLMETADATA/ROW/DONE(INPROC), ERROR, and the closing DONE(PROC).</summary>
    static byte[] Results(List<Result> rs, bool rpc)
    {
        var w = new W();
        int done = rpc ? 0xFF : 0xFD;
        for (int k = 0; k < rs.Count; k++)
        {
            var r = rs[k];
            int more = rpc || k < rs.Count - 1 ? 0x01 : 0;
            if (r.Error != null)
            {
                w.Tok(0xAA, e => e.U32(r.ErrNo).B(1).B(16).UsStr(r.Error).BStr("DALVERO-STANDIN").BStr("").U32(1));
                if (!rpc) w.Raw(Done(done, 0x02 | more, 0, 0));
                continue;
            }
            if (r.Cols != null)
            {
                w.B(0x81).U16(r.Cols.Count);
                foreach (var (name, type) in r.Cols) { w.U32(0).U16(0x0001 | 0x0008); TypeInfo(w, type); w.BStr(name); }
                foreach (var row in r.Rows)
                {
                    w.B(0xD1);
                    for (int i = 0; i < row.Length; i++) Value(w, r.Cols[i].Type, row[i]);
                }
            }
            bool counted = r.Cols != null || r.Cmd != 0 && r.Count >= 0;
            w.Raw(Done(done, more | (counted ? 0x10 : 0), r.Cmd, Math.Max(r.Count, 0)));
        }
        bool failed = rs.Any(x => x.Error != null);
        if (rpc) w.B(0x79).U32(failed ? 1 : 0).Raw(Done(0xFE, failed ? 0x02 : 0, 0, 0));  // RETURNSTATUS, DONEPROC
        else if (rs.Count == 0) w.Raw(Done(0xFD, 0, 0, 0));
        return w.Bytes;
    }

    static void TypeInfo(W w, SqlType t)
    {
        switch (t.Name)
        {
            case "tinyint": w.B(0x26).B(1); break;
            case "smallint": w.B(0x26).B(2); break;
            case "int": w.B(0x26).B(4); break;
            case "bigint": w.B(0x26).B(8); break;
            case "bit": w.B(0x68).B(1); break;
            case "decimal": w.B(0x6A).B(17).B(Math.Max(t.P, 1)).B(t.S); break;
            case "float": w.B(0x6D).B(8); break;
            case "date": w.B(0x28); break;
            case "datetime": w.B(0x6F).B(8); break;
            case "datetime2": w.B(0x2A).B(7); break;
            case "varbinary": w.B(0xA5).U16(8000); break;
            // Every string type, varchar included, is described as nvarchar, and max types as
            // 8000-byte nvarchar, whereas SQL Server describes varchar columns as varchar and max
            // types as PLP with length 0xFFFF.
            default: w.B(0xE7).U16(t.P is > 0 and <= 4000 ? t.P * 2 : 8000).Raw(Collation); break;  // strings: nvarchar
        }
    }

    static void Value(W w, SqlType t, object? v)
    {
        if (v == null)
        {
            if (t.IsStr || t.Name == "varbinary") w.U16(0xFFFF); else w.B(0);
            return;
        }
        switch (t.Name)
        {
            case "tinyint": w.B(1).B((int)(long)v); break;
            case "smallint": w.B(2).U16((int)(long)v); break;
            case "int": w.B(4).U32((long)v); break;
            case "bigint": w.B(8).U64((long)v); break;
            case "bit": w.B(1).B((bool)v ? 1 : 0); break;
            case "float": w.B(8).U64(BitConverter.DoubleToInt64Bits((double)v)); break;
            case "decimal":
                {
                    var m = (decimal)v;
                    var units = BigInteger.Parse(Math.Abs(m).ToString("F" + t.S, CultureInfo.InvariantCulture).Replace(".", ""));
                    var bytes = new byte[16];
                    units.TryWriteBytes(bytes, out _, isUnsigned: true);
                    w.B(17).B(m < 0 ? 0 : 1).Raw(bytes);
                    break;
                }
            case "date": w.B(3).Raw(BitConverter.GetBytes(((DateTime)v - DateTime.MinValue).Days)[..3]); break;
            case "datetime":
                {
                    var dt = (DateTime)v;
                    w.B(8).U32((dt.Date - Base1900).Days).U32((long)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0)));
                    break;
                }
            case "datetime2":
                {
                    var dt = (DateTime)v;
                    w.B(8).Raw(BitConverter.GetBytes(dt.TimeOfDay.Ticks)[..5]).Raw(BitConverter.GetBytes((dt - DateTime.MinValue).Days)[..3]);
                    break;
                }
            case "varbinary": { var b = (byte[])v; w.U16(b.Length).Raw(b); break; }
            default: { var s = (string)v; w.U16(s.Length * 2).Uni(s); break; }
        }
    }
}

/// <summary>Reads RPC parameters: TYPE_INFO and value, for the types SqlClient sends.</summary>
class Reader(byte[] d, int pos)
{
    public int Pos = pos;
    public int B() => d[Pos++];
    public int U16() { Pos += 2; return BitConverter.ToUInt16(d, Pos - 2); }
    public byte[] Bytes(int n) { Pos += n; return d[(Pos - n)..Pos]; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    public object? Value()
    {
        int type = B();
        switch (type)
        {
            case 0x26 or 0x68 or 0x6D or 0x6F:  // INTN BITN FLTN DATETIMN
                {
                    B();
                    int n = B();
                    if (n == 0) return null;
                    var b = Bytes(n);
                    return type switch
                    {
                        0x26 => n switch { 1 => (long)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) },
                        0x68 => b[0] != 0,
                        0x6D => n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                        _ => Session.Base1900.AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0)))
                    };
                }
            case 0x6A or 0x6C:  // DECIMALN NUMERICN
                {
                    B(); B(); int scale = B();
                    int n = B();
                    if (n == 0) return null;
                    bool positive = B() == 1;
                    var m = (decimal)new BigInteger(Bytes(n - 1), isUnsigned: true) / (decimal)BigInteger.Pow(10, scale);
                    return positive ? m : -m;
                }
            case 0x28:  // DATEN
                return B() == 0 ? null : DateTime.MinValue.AddDays(Days(Bytes(3)));
            case 0x2A:  // DATETIME2N: time in 10^-scale s, then date
                {
                    int scale = B(), n = B();
                    if (n == 0) return null;
                    var b = Bytes(n);
                    var tb = new byte[8];
                    Array.Copy(b, tb, n - 3);
                    return DateTime.MinValue.AddDays(Days(b[(n - 3)..])).AddTicks(BitConverter.ToInt64(tb) * (long)Math.Pow(10, 7 - scale));
                }
            case 0xE7 or 0xEF or 0xA7 or 0xAF:  // NVARCHAR NCHAR VARCHAR CHAR
                {
                    int max = U16();
                    Bytes(5);  // collation
                    byte[] b;
                    if (max == 0xFFFF)
                    {  // PLP: total length, chunks, 0 terminator
                        Pos += 8;
                        if (BitConverter.ToUInt64(d, Pos - 8) == ulong.MaxValue) return null;
                        var ms = new MemoryStream();
                        for (int c; (c = (int)BitConverter.ToUInt32(Bytes(4))) != 0;) ms.Write(Bytes(c));
                        b = ms.ToArray();
                    }
                    else { int n = U16(); if (n == 0xFFFF) return null; b = Bytes(n); }
                    return type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            case 0x63:  // NTEXT (a long @stmt)
                {
                    Pos += 4;
                    Bytes(5);
                    int n = BitConverter.ToInt32(Bytes(4));
                    return n == -1 ? null : Encoding.Unicode.GetString(Bytes(n));
                }
            // Parameter types not listed above, such as varbinary or uniqueidentifier, end the
            // call with error 50000, whereas SQL Server accepts them.
            default: throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported by the stand-in.");
        }
    }

    static int Days(byte[] b) => b[0] | b[1] << 8 | b[2] << 16;
}
