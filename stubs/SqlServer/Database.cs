// Stand-in for SQL Server used by DalveRo (replaces a real server): this file keeps the data in one
// SQLite file (created from the T-SQL schema file on first start), runs the translated statements
// through Microsoft.Data.Sqlite and gives every result column the type SQL Server would give it.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>What one statement gave: a result set (Cols, Rows), a row count, or an error.</summary>
public class Result
{
    public List<(string Name, SqlType Type)>? Cols;
    public List<object?[]> Rows = new();
    public long Count = -1;
    public ushort Cmd;
    public int ErrNo;
    public string? Error;
}

public sealed class Database : IDisposable
{
    static readonly object Gate = new();  // one statement batch at a time over the shared file
    static string connString = "";
    public static readonly Schema Schema = new();
    static readonly IReadOnlyDictionary<string, SqlType?> NoParams = new Dictionary<string, SqlType?>();
    SqliteConnection? conn;

    /// <summary>Reads the schema file (for the column types); runs it when the database file is new.</summary>
    public static void Load(string dbFile, string schemaFile)
    {
        connString = new SqliteConnectionStringBuilder { DataSource = dbFile, DefaultTimeout = 30, Pooling = false }.ToString();
        bool create = !File.Exists(dbFile);
        var db = new Database();
        try
        {
            if (create) db.Exec("BEGIN");
            foreach (var batch in Regex.Split(File.ReadAllText(schemaFile), @"^\s*GO\s*(?:--.*)?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                foreach (var toks in Sql.Split(Sql.Tokenize(batch)))
                {
                    var st = Sql.Translate(toks, Schema, NoParams, schema: true);
                    if (st.Error != null) throw new Exception(st.Error);
                    if (create && st.Sql != null)
                        try { db.Exec(st.Sql); }
                        catch (SqliteException e) { throw new Exception(e.Message + "\nin: " + st.Sql); }
                }
            if (create) db.Exec("COMMIT");
            db.Dispose();
        }
        catch
        {
            db.Dispose();
            if (create) File.Delete(dbFile);
            throw;
        }
    }

    SqliteConnection Conn()
    {
        if (conn != null) return conn;
        conn = new SqliteConnection(connString);
        conn.Open();
        conn.CreateFunction<object?, long, string?>("tsql_dt", (v, keep) => v is string s ? DateText(s, keep != 0) : v == null || v is DBNull ? null
            : throw new InvalidCastException("Conversion failed when converting date and/or time from character string."), isDeterministic: true);
        Exec("PRAGMA foreign_keys=ON");
        return conn;
    }

    void Exec(string sql)
    {
        using var c = Conn().CreateCommand();
        c.CommandText = sql;
        c.ExecuteNonQuery();
    }

    public void Dispose() => conn?.Dispose();

    /// <summary>How dates are kept in SQLite: ISO text that sorts and compares right.</summary>
    public static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

    static string DateText(string s, bool keepTime)
    {
        if (!DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var d) &&
            !DateTime.TryParseExact(s.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            throw new InvalidCastException("Conversion failed when converting date and/or time from character string.");
        return Fmt(keepTime ? d : d.Date);
    }

    /// <summary>Runs a T-SQL batch; stops at the first statement that fails.</summary>
    public List<Result> Run(string sql, Dictionary<string, (SqlType? Type, object? Value)> ps)
    {
        var res = new List<Result>();
        var types = ps.ToDictionary(p => p.Key, p => p.Value.Type, StringComparer.OrdinalIgnoreCase);
        // Every session's batch waits on this one lock, so batches run one after another, whereas
        // SQL Server runs the batches of different sessions at the same time.
        lock (Gate)
        {
            ushort cmd = 0;
            try
            {
                foreach (var toks in Sql.Split(Sql.Tokenize(sql)))
                {
                    var st = Sql.Translate(toks, Schema, types);
                    // Any failing statement, including one that throws while it runs, ends the
                    // rest of the batch here, whereas SQL Server ends only the failing statement
                    // for errors such as 547 or 2627 and goes on with the batch unless XACT_ABORT
                    // is on.
                    if (st.Error != null) { res.Add(new Result { ErrNo = st.ErrNo, Error = st.Error }); break; }
                    if (st.Sql == null) continue;
                    cmd = st.Cmd;
                    res.Add(Exec(st, ps));
                }
            }
            catch (Exception e) { res.Add(ToError(e, cmd)); }
        }
        return res;
    }

    Result Exec(Stmt st, Dictionary<string, (SqlType? Type, object? Value)> ps)
    {
        using var cmd = Conn().CreateCommand();
        cmd.CommandText = st.Sql;
        foreach (var (name, p) in ps) cmd.Parameters.AddWithValue(name, ToSqlite(p.Value));
        using var rd = cmd.ExecuteReader();
        var r = new Result { Cmd = st.Cmd };
        int n = rd.FieldCount;
        if (n == 0) { r.Count = rd.RecordsAffected; return r; }
        var rows = new List<object?[]>();
        var decl = DeclTypes(st.Sql!, n);
        for (bool any = rd.Read(); any; any = rd.Read())
        {
            var a = new object?[n];
            rd.GetValues(a!);
            rows.Add(a);
        }
        // Types: the select list's inferred types, else SQLite's declared type (plain columns, also
        // through views), else the column of that name in a table or view named in the statement.
        var items = st.Items is { } it && !it.Any(x => x.Star) && it.Count == n ? it : null;
        r.Cols = Enumerable.Range(0, n).Select(i =>
        {
            string name = items?[i].Name ?? rd.GetName(i);
            var type = items?[i].Type ?? SqlType.Parse(decl[i]) ?? st.From.Select(tb => Schema.Find(tb, name)?.Type).FirstOrDefault(x => x != null) ?? ByValue(rows, i);
            return (name, type);
        }).ToList();
        r.Rows = rows.Select(a => a.Select((v, i) => Value(v, r.Cols[i].Type)).ToArray()).ToList();
        r.Count = rows.Count;
        return r;
    }

    /// <summary>SQLite's declared type of each result column (null for expressions), with its length or scale.</summary>
    string?[] DeclTypes(string sql, int n)
    {
        SQLitePCL.raw.sqlite3_prepare_v2(Conn().Handle, sql, out var stmt, out _);
        using (stmt) return Enumerable.Range(0, n).Select(i => SQLitePCL.raw.sqlite3_column_decltype(stmt, i).utf8_to_string()).ToArray();
    }

    static SqlType ByValue(List<object?[]> rows, int i) =>
        rows.Select(r => r[i]).FirstOrDefault(v => v != null && v is not DBNull) switch
        {
            long l => l is >= int.MinValue and <= int.MaxValue ? SqlType.Int : SqlType.BigInt,
            double => SqlType.Float,
            string => SqlType.NVarchar,
            byte[] => new SqlType("varbinary", -1),
            _ => SqlType.Int
        };

    /// <summary>
    /// Decimal parameters go in as double, so digits beyond a double's precision are lost, whereas
    /// SQL Server keeps decimal parameter values exact.
    /// </summary>
    static object? ToSqlite(object? v) => v switch
    {
        null => DBNull.Value,
        bool b => b ? 1L : 0L,
        DateTime d => Fmt(d),
        decimal m => (double)m,
        _ => v
    };

    /// <summary>Turns a SQLite value into the .NET value of the column's SQL Server type.</summary>
    static object? Value(object? v, SqlType t)
    {
        if (v == null || v is DBNull) return null;
        var inv = CultureInfo.InvariantCulture;
        try
        {
            if (t.IsIntegral)
            {
                long l = v is double d ? (long)Math.Truncate(d) : Convert.ToInt64(v, inv);
                return t.Name == "bit" ? l != 0 : l;
            }
            if (t.IsDec) return Math.Round(v is string s ? decimal.Parse(s, NumberStyles.Float, inv) : Convert.ToDecimal(v, inv), t.S, MidpointRounding.AwayFromZero);
            if (t.Name == "float") return Convert.ToDouble(v, inv);
            if (t.IsStr) return Convert.ToString(v, inv);
            if (t.IsDate) return DateTime.Parse((string)v, inv);
            return v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, inv)!);
        }
        catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException)
        {
            throw new InvalidCastException($"Conversion failed when converting the value '{v}' to data type {t.Name}.");
        }
    }

    static Result ToError(Exception e, ushort cmd)
    {
        string verb = cmd switch { 0xC3 => "INSERT", 0xC4 => "DELETE", 0xC5 => "UPDATE", _ => "SELECT" };
        if (e is not SqliteException se)
            return new Result { ErrNo = e is InvalidCastException ? 245 : e is FormatException ? 102 : e.Message.StartsWith("Must add values") ? 137 : 50000, Error = e.Message };
        var m = Regex.Match(se.Message, "'(.*)'").Groups[1].Value is { Length: > 0 } x ? x : se.Message;
        // SQLite's message, or its quoted part, goes where SQL Server's messages name the
        // constraint, database, table and column, so the text differs from SQL Server's.
        var (no, text) = se.SqliteExtendedErrorCode switch
        {
            787 => (547, $"The {verb} statement conflicted with the {(verb == "DELETE" ? "REFERENCE" : "FOREIGN KEY")} constraint ({m}). The statement has been terminated."),
            275 => (547, $"The {verb} statement conflicted with the CHECK constraint ({m}). The statement has been terminated."),
            1555 or 2067 => (2627, $"Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key ({m}). The statement has been terminated."),
            1299 => (515, $"Cannot insert the value NULL into column '{m.Split(' ').Last()}'; column does not allow nulls. {verb} fails. The statement has been terminated."),
            _ when m.StartsWith("Conversion failed") => (241, m),
            _ when m.StartsWith("no such table: ") => (208, $"Invalid object name '{m[15..]}'."),
            _ when m.StartsWith("no such column: ") => (207, $"Invalid column name '{m[16..]}'."),
            _ when m.Contains("values for") || m.Contains("values were supplied") => (213, "Column name or number of supplied values does not match table definition."),
            _ when m.Contains("syntax error") => (102, "Incorrect syntax: " + m),
            _ => (50000, m)
        };
        return new Result { ErrNo = no, Error = text };
    }
}
