// Stand-in for SQL Server used by DalveRo (replaces a real server): this file turns the T-SQL that
// the program sends into SQLite SQL and works out the SQL Server type of every expression, so the
// results can be sent back with the types that System.Data.SqlClient would get from SQL Server.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

/// <summary>A SQL Server type: Name as in T-SQL, P = length or precision (-1 for max), S = scale.</summary>
public record SqlType(string Name, int P = 0, int S = 0)
{
    public static readonly SqlType Int = new("int"), BigInt = new("bigint"), Bit = new("bit"), Float = new("float"),
        NVarchar = new("nvarchar", 4000), DateTime = new("datetime"), Ident = new("decimal", 38, 0);
    public static SqlType Dec(int s) => new("decimal", 38, Math.Min(s, 38));
    public bool IsStr => Name is "nvarchar" or "varchar" or "nchar" or "char" or "text" or "ntext";
    public bool IsDate => Name is "date" or "datetime" or "datetime2";
    public bool IsDec => Name == "decimal";
    public bool IsIntegral => Name is "int" or "bigint" or "smallint" or "tinyint" or "bit";
    /// <summary>Rank in SQL Server's data type precedence (higher wins).</summary>
    public int Rank => Name switch
    {
        "datetime2" => 12, "datetime" => 11, "date" => 9, "float" => 7,
        "decimal" => 5, "bigint" => 4, "int" => 3, "smallint" => 2, "tinyint" => 1, "bit" => 0, _ => -1
    };

    /// <summary>Parses a declared type such as "nvarchar(50)", "decimal(10, 2)" or "INTEGER".</summary>
    public static SqlType? Parse(string? decl)
    {
        var m = Regex.Match(decl ?? "", @"^\s*(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?");
        if (!m.Success) return null;
        string a = m.Groups[2].Value;
        int p = a.Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.TryParse(a, out var x) ? x : 0;
        int s = int.TryParse(m.Groups[3].Value, out var y) ? y : 0;
        // A uniqueidentifier column comes back as a 36-character string and a time column as text,
        // whereas SQL Server sends their own types, which SqlClient reads as Guid and TimeSpan.
        return m.Groups[1].Value.ToLowerInvariant() switch
        {
            "int" or "integer" => Int, "bigint" => BigInt, "smallint" => new("smallint"), "tinyint" => new("tinyint"), "bit" => Bit,
            "decimal" or "numeric" => new("decimal", p == 0 ? 18 : p, s), "money" => new("decimal", 19, 4), "smallmoney" => new("decimal", 10, 4),
            "float" or "double" or "real" => Float, "uniqueidentifier" => new("nvarchar", 36), "time" => new("nvarchar", 16),
            var n and ("nvarchar" or "varchar" or "nchar" or "char") => new(n, p == 0 ? 1 : p), "text" or "ntext" or "xml" => new("nvarchar", -1),
            "date" => new("date"), "datetime" or "smalldatetime" => DateTime, "datetime2" => new("datetime2"),
            "varbinary" or "binary" or "image" => new("varbinary", -1),
            _ => null
        };
    }

    /// <summary>The type SQL Server gives where two types meet (CASE, COALESCE, arithmetic).</summary>
    public static SqlType? Max(SqlType? a, SqlType? b)
    {
        if (a == null) return b;
        if (b == null) return a;
        if (a.IsStr && b.IsStr) return a.P == -1 || b.P == -1 ? new("nvarchar", -1) : new("nvarchar", Math.Max(a.P, b.P));
        // Decimals that meet here always get precision 38, whereas SQL Server works it out from
        // both sides: decimal(5,2) with int gives decimal(12,2) there and decimal(38,2) here.
        if (a.IsDec || b.IsDec) return a.Rank > 5 ? a : b.Rank > 5 ? b : Dec(Math.Max(a.IsDec ? a.S : 0, b.IsDec ? b.S : 0));
        return a.Rank >= b.Rank ? a : b;
    }

    /// <summary>SQLite type for CAST.</summary>
    public string Sqlite => IsIntegral ? "INTEGER" : IsStr ? "TEXT" : Name is "float" or "decimal" ? "REAL" : Name == "varbinary" ? "BLOB" : "NUMERIC";
}

public enum K { Id, Str, Num, Par, Op }

/// <summary>A token; Out is its SQLite text, Pre and Post are text added before and after it.</summary>
public class Tok
{
    public K K; public string V; public bool Q; public string Out, Pre = "", Post = "";
    public Tok(K k, string v, bool q = false)
    {
        K = k; V = v; Q = q;
        Out = k switch { K.Id => q ? "\"" + v.Replace("\"", "\"\"") + "\"" : v, K.Str => "'" + v.Replace("'", "''") + "'", _ => v };
    }
    public bool Is(string s) => (K == K.Op || K == K.Id && !Q) && V.Equals(s, StringComparison.OrdinalIgnoreCase);
}

public record Col(string Name, SqlType? Type, bool Identity = false);
public record Item(string Name, SqlType? Type, bool Star = false);

/// <summary>A translated statement: Sql null means "nothing to run"; Cmd is the TDS DONE CurCmd.</summary>
public record Stmt(string? Sql, ushort Cmd, List<Item>? Items, List<string> From, string? Error = null, int ErrNo = 0);

/// <summary>Tables and views with their columns' SQL Server types, taken from the schema file.</summary>
public class Schema
{
    public readonly Dictionary<string, List<Col>> Tables = new(StringComparer.OrdinalIgnoreCase);
    public Col? Find(string table, string col) =>
        Tables.TryGetValue(table, out var cs) ? cs.FirstOrDefault(c => c.Name.Equals(col, StringComparison.OrdinalIgnoreCase)) : null;
}

public class Sql
{
    /// <summary>What GETDATE() becomes: local time as the ISO text every date is stored as.</summary>
    public const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT", "FROM", "WHERE", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "OUTER", "CROSS", "ON", "AND", "OR", "NOT", "GROUP",
        "ORDER", "BY", "HAVING", "AS", "UNION", "ALL", "DISTINCT", "TOP", "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE",
        "LIKE", "IN", "IS", "BETWEEN", "WHEN", "THEN", "ELSE", "END", "ASC", "DESC", "WITH", "CREATE", "VIEW", "TABLE", "EXCEPT",
        "INTERSECT", "ESCAPE", "PERCENT", "OFFSET", "FETCH", "GO" };
    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "CREATE", "ALTER", "DROP", "USE", "EXEC", "EXECUTE", "PRINT",
        "IF", "BEGIN", "COMMIT", "ROLLBACK", "GO", "TRUNCATE" };

    public static List<Tok> Tokenize(string s)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        bool IdChar(char c) => char.IsLetterOrDigit(c) || c is '_' or '#' or '$' or '@';
        string Quoted(char close)
        {
            var b = new StringBuilder();
            for (i++; i < n; i++)
                if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { b.Append(close); i++; } else { i++; return b.ToString(); } }
                else b.Append(s[i]);
            throw new FormatException("Unclosed quotation mark after the character string '" + b + "'.");
        }
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) i++;
            else if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; }
            else if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; }
            else if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; r.Add(new Tok(K.Str, Quoted('\''), true)); }
            else if (c == '\'') r.Add(new Tok(K.Str, Quoted('\'')));
            else if (c == '[') r.Add(new Tok(K.Id, Quoted(']'), true));
            else if (c == '"') r.Add(new Tok(K.Id, Quoted('"'), true));
            else if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(s[i + 1]))
            {
                int b = i;
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.' || (s[i] is 'e' or 'E') || (s[i] is '+' or '-') && (s[i - 1] is 'e' or 'E'))) i++;
                r.Add(new Tok(K.Num, s[b..i]));
            }
            else if (IdChar(c))
            {
                int b = i++;
                while (i < n && IdChar(s[i])) i++;
                r.Add(new Tok(c == '@' ? K.Par : K.Id, s[b..i]));
            }
            else
            {
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                string op = two is "<=" or ">=" or "<>" or "!=" or "||" or "!<" or "!>" ? two : c.ToString();
                r.Add(new Tok(K.Op, op));
                i += op.Length;
            }
        }
        // dbo.X is X: SQLite has a single schema
        for (int k = r.Count - 2; k >= 0; k--)
            if (r[k].K == K.Id && r[k].V.Equals("dbo", StringComparison.OrdinalIgnoreCase) && r[k + 1].Is(".")) r.RemoveRange(k, 2);
        return r;
    }

    /// <summary>Splits a batch into statements, at ';' or where a new statement's first word starts.</summary>
    public static List<List<Tok>> Split(List<Tok> t)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        foreach (var k in t)
        {
            if (k.Is("(")) depth++;
            if (k.Is(")")) depth--;
            if (k.Is(";") && depth == 0) { if (cur.Count > 0) res.Add(cur); cur = new(); continue; }
            if (depth == 0 && cur.Count > 0 && k.K == K.Id && !k.Q && Starters.Contains(k.V) && NewStatement(cur, k)) { res.Add(cur); cur = new(); }
            cur.Add(k);
        }
        if (cur.Count > 0) res.Add(cur);
        return res;
    }

    static bool NewStatement(List<Tok> cur, Tok k)
    {
        var prev = cur[^1];
        string first = cur[0].V.ToUpperInvariant();
        if (prev.Is("ON") || prev.Is("(")) return false;  // ON DELETE CASCADE, (SELECT ...
        if (k.Is("SET") && (prev.Is("DELETE") || prev.Is("UPDATE"))) return false;  // ON DELETE SET NULL
        if (first == "IF") return !(prev.Is("EXISTS") || cur.Count < 2);
        if (k.Is("SELECT"))
            return !(prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS") ||
                     first == "INSERT" && !cur.Any(x => x.Is("VALUES")) || first is "CREATE" or "WITH");
        if (k.Is("SET")) return first != "UPDATE";
        return !(first == "DROP" && k.Is("IF"));  // DROP TABLE IF EXISTS
    }

    // ---- translation of one statement ----
    readonly List<Tok> t;
    readonly Schema sc;
    readonly IReadOnlyDictionary<string, SqlType?> par;
    readonly Dictionary<string, string> alias = new(StringComparer.OrdinalIgnoreCase);
    readonly List<string> from = new();

    Sql(List<Tok> toks, Schema schema, IReadOnlyDictionary<string, SqlType?> pars) { t = toks; sc = schema; par = pars; }

    string Emit(int a, int b) => string.Join(" ", t.Skip(a).Take(b - a).Select(k => k.Pre + k.Out + k.Post).Where(x => x != ""));
    static bool Kw(Tok k) => k.K == K.Id && !k.Q && Keywords.Contains(k.V);
    int Close(int i)
    {
        for (int d = 0, j = i; j < t.Count; j++)
            if (t[j].Is("(")) d++;
            else if (t[j].Is(")") && --d == 0) return j;
        throw new FormatException("Incorrect syntax near '('.");
    }
    void Blank(int a, int b) { for (int j = a; j < b; j++) t[j].Out = ""; }

    /// <summary>Translates one statement of the batch (or of the schema file when schema is true).</summary>
    public static Stmt Translate(List<Tok> toks, Schema sc, IReadOnlyDictionary<string, SqlType?> pars, bool schema = false)
    {
        var x = new Sql(toks, sc, pars);
        string a = toks[0].V.ToUpperInvariant(), b = toks.Count > 1 ? toks[1].V.ToUpperInvariant() : "";
        Stmt Skip() => new(null, 0, null, x.from);
        Stmt Run(string sql, ushort cmd = 0) => new(sql, cmd, null, x.from);
        if (a == "CREATE") foreach (var k in toks) if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED")) k.Out = "";
        switch (a)
        {
            // Every SET statement is dropped: SET NOCOUNT ON does not take the row counts out of
            // the DONE tokens, and SET @variable assignments do nothing, whereas SQL Server
            // applies both.
            case "SET" or "USE" or "GO" or "PRINT": return Skip();
            case "IF" when schema: return Skip();
            case "BEGIN" when b is "TRAN" or "TRANSACTION": return Run("BEGIN");
            case "COMMIT" or "ROLLBACK": return Run(a);
            case "CREATE" when b == "DATABASE": return Skip();
            case "CREATE" when b == "TABLE": return Run(x.CreateTable());
            case "DROP" when b is "TABLE" or "VIEW":
                // A DROP without IF EXISTS gets one added, so dropping a table or view that does
                // not exist does nothing here, whereas SQL Server raises error 3701.
                if (!toks[2].Is("IF")) toks[1].Post = " IF EXISTS";
                return Run(x.Emit(0, toks.Count));
            case "SELECT" or "INSERT" or "UPDATE" or "DELETE" or "WITH" or "CREATE" when a != "CREATE" || b is "VIEW" or "INDEX" or "UNIQUE":
                {
                    x.CollectTables();
                    var items = x.Walk(0, toks.Count);
                    if (a == "CREATE" && b == "VIEW")
                        sc.Tables[toks[2].V] = (items ?? new()).Where(i => !i.Star).Select(i => new Col(i.Name, i.Type)).ToList();
                    ushort cmd = a switch { "SELECT" or "WITH" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
                    return new(x.Emit(0, toks.Count), cmd, items, x.from);
                }
            // EXEC of any procedure, existing or not, gives error 2812, whereas SQL Server runs
            // procedures that exist.
            case "EXEC" or "EXECUTE": return new(null, 0, null, x.from, $"Could not find stored procedure '{toks.ElementAtOrDefault(1)?.V}'.", 2812);
            default: return new(null, 0, null, x.from, $"Incorrect syntax near '{toks[0].V}' (not supported by the SQL Server stand-in).", 102);
        }
    }

    /// <summary>Tables named after FROM, JOIN, UPDATE, INTO and DELETE, with their aliases.</summary>
    void CollectTables()
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!(t[i].Is("FROM") || t[i].Is("JOIN") || t[i].Is("UPDATE") || t[i].Is("INTO") || t[i].Is("DELETE"))) continue;
            for (int j = i + 1; j < t.Count && t[j].K == K.Id && !Kw(t[j]);)
            {
                string name = t[j++].V;
                from.Add(name);
                if (j < t.Count && t[j].Is("AS")) j++;
                if (j < t.Count && t[j].K == K.Id && !Kw(t[j])) alias[t[j++].V] = name;
                if (j < t.Count && t[j].Is(",") && t[i].Is("FROM")) j++; else break;
            }
        }
    }

    SqlType? ColType(string? q, string name)
    {
        if (q != null) return sc.Find(alias.GetValueOrDefault(q, q), name)?.Type;
        foreach (var tb in from) if (sc.Find(tb, name) is { } c) return c.Type;
        foreach (var tb in sc.Tables.Keys) if (sc.Find(tb, name) is { } c) return c.Type;
        return null;
    }

    bool StartsExpr(Tok k) => k.K is K.Str or K.Num or K.Par || k.K == K.Id && (!Kw(k) || k.Is("NOT")) || k.Is("(") || k.Is("-") || k.Is("~");

    /// <summary>Walks tokens [i, end) and returns the select list of the first SELECT at this level.</summary>
    List<Item>? Walk(int i, int end)
    {
        List<Item>? first = null;
        while (i < end)
        {
            var k = t[i];
            if (k.Is("(")) { int c = Close(i); Walk(i + 1, c); i = c + 1; }
            else if (i > 0 && t[i - 1].Is("ON")) i++;  // ON DELETE / ON UPDATE CASCADE
            else if (k.Is("SELECT")) { var items = SelectList(ref i, end); first ??= items; }
            else if (k.Is("INSERT")) Insert(ref i, end);
            else if (k.Is("UPDATE")) Update(ref i, end);
            else if (k.Is("DELETE")) { if (i + 1 < end && !t[i + 1].Is("FROM")) k.Post = " FROM"; i++; }
            else if (StartsExpr(k)) { int s = i; Expr(ref i, end, 0); if (i == s) i++; }
            else i++;
        }
        return first;
    }

    List<Item> SelectList(ref int i, int end)
    {
        i++;
        if (i < end && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
        if (i < end && t[i].Is("TOP"))
        {  // TOP n / TOP (n) becomes LIMIT n at the end of this query
            int s = i++;
            if (t[i].Is("(")) { int c = Close(i); t[end - 1].Post += " LIMIT " + Emit(i + 1, c); i = c + 1; }
            else t[end - 1].Post += " LIMIT " + t[i++].Out;
            Blank(s, i);
        }
        var items = new List<Item>();
        while (i < end)
        {
            if (t[i].Is("*")) { items.Add(new Item("", null, true)); i++; }
            else if (i + 2 < end && t[i].K == K.Id && t[i + 1].Is(".") && t[i + 2].Is("*")) { items.Add(new Item("", null, true)); i += 3; }
            else
            {
                int s = i;
                var ty = Expr(ref i, end, 0);
                string? name = i == s + 1 && t[s].K == K.Id && !t[s].Is("NULL") && !t[s].Is("CURRENT_TIMESTAMP") ? t[s].V : i == s + 3 && t[s + 1].Is(".") ? t[s + 2].V : null;
                if (i < end && t[i].Is("AS")) i++;
                if (i < end && (t[i].K == K.Id && !Kw(t[i]) || t[i].K == K.Str)) name = t[i++].V;
                items.Add(new Item(name ?? "", ty));
                if (i == s) break;
            }
            if (i < end && t[i].Is(",")) i++; else break;
        }
        return items;
    }

    /// <summary>Dates are stored as 'yyyy-MM-dd HH:mm:ss.fff'; a value written to a date column is normalised.</summary>
    void WrapDate(int s, int e, SqlType? col)
    {
        if (col?.IsDate != true || e <= s) return;
        t[s].Pre = "tsql_dt(" + t[s].Pre;
        t[e - 1].Post += col.Name == "date" ? ", 0)" : ", 1)";
    }

    void Insert(ref int i, int end)
    {
        i++;
        if (i < end && t[i].Is("INTO")) i++;
        if (i >= end) return;
        string table = t[i++].V;
        List<Col>? cols = null;
        sc.Tables.TryGetValue(table, out var all);
        if (i < end && t[i].Is("("))
        {
            int c = Close(i);
            cols = t.Skip(i + 1).Take(c - i - 1).Where(k => k.K == K.Id).Select(k => all?.FirstOrDefault(x => x.Name.Equals(k.V, StringComparison.OrdinalIgnoreCase)) ?? new Col(k.V, null)).ToList();
            i = c + 1;
        }
        if (i >= end || !t[i].Is("VALUES")) return;
        if (cols == null && all != null)
        {  // SQL Server skips the IDENTITY column when no column list is given
            cols = all.Where(c => !c.Identity).ToList();
            if (all.Any(c => c.Identity)) t[i].Pre = "(" + string.Join(", ", cols.Select(c => "\"" + c.Name + "\"")) + ") ";
        }
        i++;
        while (i < end && t[i].Is("("))
        {
            int c = Close(i), j = i + 1;
            for (int n = 0; j < c; n++)
            {
                int s = j;
                Expr(ref j, c, 0);
                if (j == s) break;
                WrapDate(s, j, cols != null && n < cols.Count ? cols[n].Type : null);
                if (j < c && t[j].Is(",")) j++; else break;
            }
            i = c + 1;
            if (i < end && t[i].Is(",")) i++; else break;
        }
    }

    void Update(ref int i, int end)
    {
        string table = t[++i].V;
        table = alias.GetValueOrDefault(table, table);
        while (i < end && !t[i].Is("SET")) i++;
        for (i++; i < end;)
        {
            if (i + 2 < end && t[i + 1].Is(".")) i += 2;
            var col = sc.Find(table, t[i].V);
            i += 2;  // column and '='
            int s = i;
            Expr(ref i, end, 0);
            if (i == s) break;
            WrapDate(s, i, col?.Type);
            if (i < end && t[i].Is(",")) i++; else break;
        }
    }

    int Prec(int i)
    {
        var k = t[i];
        if (k.K == K.Op)
            return k.V switch
            {
                "*" or "/" or "%" => 6, "+" or "-" or "&" or "|" or "^" or "||" => 5,
                "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" or "!<" or "!>" => 4, _ => 0
            };
        if (k.Is("LIKE") || k.Is("IN") || k.Is("BETWEEN") || k.Is("IS")) return 4;
        if (k.Is("NOT") && i + 1 < t.Count && (t[i + 1].Is("LIKE") || t[i + 1].Is("IN") || t[i + 1].Is("BETWEEN"))) return 4;
        return k.Is("AND") ? 2 : k.Is("OR") ? 1 : 0;
    }

    /// <summary>Parses an expression from i (precedence climbing), rewriting it in place; returns its type.</summary>
    SqlType? Expr(ref int i, int end, int min)
    {
        var l = Unary(ref i, end);
        while (i < end)
        {
            int p = Prec(i);
            if (p == 0 || p < min) break;
            if (t[i].Is("IS")) { i++; if (t[i].Is("NOT")) i++; i++; l = SqlType.Bit; continue; }
            if (t[i].Is("NOT")) i++;
            var op = t[i++];
            if (op.Is("IN"))
            {
                if (i < end && t[i].Is("(")) { int c = Close(i); Walk(i + 1, c); i = c + 1; }
                l = SqlType.Bit; continue;
            }
            if (op.Is("BETWEEN")) { Expr(ref i, end, 5); i++; Expr(ref i, end, 5); l = SqlType.Bit; continue; }
            var r = Expr(ref i, end, p + 1);
            // LIKE runs as SQLite's LIKE, which knows only % and _ and folds case only for ASCII
            // letters, whereas SQL Server's LIKE also takes [ ] character sets and follows the
            // column's collation.
            if (op.Is("LIKE")) { if (i < end && t[i].Is("ESCAPE")) { i++; Unary(ref i, end); } l = SqlType.Bit; }
            else if (p == 6 || op.V is "+" or "-")
            {
                if (op.V == "+" && (l?.IsStr == true && r?.IsStr != false || l == null && r?.IsStr == true)) { op.Out = "||"; l = SqlType.Max(l, r); }
                else
                {
                    if (op.V == "/" && (l?.IsIntegral == false || r?.IsIntegral == false)) op.Out = "* 1.0 /";  // no integer division of decimals
                    l = Arith(l, r, op.V);
                }
            }
            else l = SqlType.Bit;
        }
        return l;
    }

    static SqlType? Arith(SqlType? a, SqlType? b, string op)
    {
        if (a == null || b == null) return a ?? b;
        if (a.IsDate || b.IsDate) return a.IsDate ? a : b;
        if (a.Rank > 5 || b.Rank > 5) return SqlType.Float;
        if (a.IsDec || b.IsDec)
        {
            int sa = a.IsDec ? a.S : 0, sb = b.IsDec ? b.S : 0;
            // Division gives scale max(6, s1) with precision 38, whereas SQL Server uses max(6, s1
            // + p2 + 1) and computes the precision too: for decimal(10,2) / decimal(5,1) that is
            // scale 6 here against 8 there.
            return SqlType.Dec(op == "*" ? sa + sb : op == "/" ? Math.Max(6, sa) : Math.Max(sa, sb));
        }
        return a.Name == "bigint" || b.Name == "bigint" ? SqlType.BigInt : SqlType.Int;
    }

    SqlType? Unary(ref int i, int end)
    {
        if (i >= end) return null;
        var k = t[i];
        if (k.Is("-") || k.Is("+") || k.Is("~")) { i++; return Unary(ref i, end); }
        if (k.Is("NOT")) { i++; Expr(ref i, end, 3); return SqlType.Bit; }
        if (k.Is("EXISTS")) { i++; Unary(ref i, end); return SqlType.Bit; }
        if (k.Is("("))
        {
            int c = Close(i), j = i + 1;
            SqlType? ty;
            if (t[j].Is("SELECT")) ty = Walk(j, c)?.FirstOrDefault()?.Type;
            else
            {
                ty = Expr(ref j, c, 0);
                while (j < c && t[j].Is(",")) { j++; Expr(ref j, c, 0); }
                if (j < c) Walk(j, c);
            }
            i = c + 1;
            return ty;
        }
        switch (k.K)
        {
            case K.Str: i++; return new(k.Q ? "nvarchar" : "varchar", Math.Max(1, k.V.Length));
            case K.Num:
                i++;
                if (k.V.Contains('e') || k.V.Contains('E')) return SqlType.Float;
                int dot = k.V.IndexOf('.');
                if (dot >= 0) return new("decimal", Math.Max(k.V.Length - 1, 1), k.V.Length - dot - 1);
                // An integer literal above int's range becomes bigint here, whereas SQL Server
                // types it as numeric, so 3000000000 is numeric(10,0) there.
                return long.TryParse(k.V, out var n) && n > int.MaxValue ? SqlType.BigInt : SqlType.Int;
            case K.Par:
                i++;
                // last_insert_rowid() also counts inserts into tables without an identity column
                // and gives 0 when the connection has inserted nothing, whereas @@IDENTITY in SQL
                // Server gives NULL then.
                if (k.V.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) { k.Out = "last_insert_rowid()"; return SqlType.Ident; }
                // changes() keeps the count of the last INSERT, UPDATE or DELETE, so after a
                // SELECT it still gives that count, whereas SQL Server's @@ROWCOUNT then gives the
                // number of rows selected.
                if (k.V.Equals("@@ROWCOUNT", StringComparison.OrdinalIgnoreCase)) { k.Out = "changes()"; return SqlType.Int; }
                return par.GetValueOrDefault(k.V);
            case K.Op: return null;
        }
        if (k.Is("NULL")) { i++; return null; }
        if (k.Is("CURRENT_TIMESTAMP")) { i++; k.Out = Now; return SqlType.DateTime; }
        if (k.Is("CASE"))
        {
            SqlType? r = null;
            i++;
            if (!t[i].Is("WHEN")) Expr(ref i, end, 0);
            while (i < end && t[i].Is("WHEN")) { i++; Expr(ref i, end, 0); i++; r = SqlType.Max(r, Expr(ref i, end, 0)); }
            if (i < end && t[i].Is("ELSE")) { i++; r = SqlType.Max(r, Expr(ref i, end, 0)); }
            i++;  // END
            return r;
        }
        if (Kw(k)) return null;
        if (i + 1 < end && t[i + 1].Is("(") && !k.Q) return Func(ref i);
        if (i + 2 < end && t[i + 1].Is(".") && t[i + 2].K == K.Id) { i += 3; return ColType(k.V, t[i - 1].V); }
        i++;
        return ColType(null, k.V);
    }

    /// <summary>The type named by tokens [a, b) of CAST or CONVERT.</summary>
    SqlType TypeName(int a, int b) =>
        SqlType.Parse(Emit(a, b).Replace(" ", "")) ?? throw new FormatException("Type " + Emit(a, b) + " is not a defined system type.");

    SqlType? Func(ref int i)
    {
        var f = t[i];
        int open = i + 1, c = Close(open);
        string n = f.V.ToUpperInvariant();
        i = c + 1;
        if (n == "CAST")
        {  // CAST(x AS type): SQLite type, or tsql_dt(x, 0|1) for dates
            int j = open + 1;
            Expr(ref j, c, 0);
            var ty = TypeName(j + 1, c);
            Blank(j + 1, c);
            if (ty.IsDate) { f.Out = "tsql_dt"; t[j].Out = ","; t[j + 1].Out = ty.Name == "date" ? "0" : "1"; }
            else t[j + 1].Out = ty.Sqlite;
            return ty;
        }
        if (n == "CONVERT")
        {  // CONVERT(type, x [, style]) becomes CAST(x AS type); the style is dropped
            int comma = open + 1;
            while (comma < c && !t[comma].Is(",")) comma++;
            var ty = TypeName(open + 1, comma);
            int j = comma + 1;
            Expr(ref j, c, 0);
            Blank(open + 1, comma + 1);
            Blank(j, c);
            // With the style dropped, CONVERT(varchar, d, 103) gives the stored ISO text, whereas
            // SQL Server formats the date as dd/mm/yyyy.
            if (ty.IsDate) { f.Out = "tsql_dt"; t[c].Pre = ty.Name == "date" ? ", 0 " : ", 1 "; }
            else { f.Out = "CAST"; t[c].Pre = "AS " + ty.Sqlite + " "; }
            return ty;
        }
        var args = new List<SqlType?>();
        for (int j = open + 1; j < c;)
        {
            if (t[j].Is("DISTINCT")) j++;
            if (t[j].Is("*")) { j++; args.Add(null); }
            else { int s = j; args.Add(Expr(ref j, c, 0)); if (j == s) { Walk(j, c); break; } }
            if (j < c && t[j].Is(",")) j++; else { if (j < c) Walk(j, c); break; }
        }
        var a0 = args.FirstOrDefault();
        switch (n)
        {
            case "COUNT": return SqlType.Int;
            case "COUNT_BIG": return SqlType.BigInt;
            case "SUM": return a0 == null ? null : a0.IsDec ? SqlType.Dec(a0.S) : a0.IsIntegral ? (a0.Name == "bigint" ? SqlType.BigInt : SqlType.Int) : a0;
            case "AVG": return a0 == null ? null : a0.IsDec ? SqlType.Dec(Math.Max(6, a0.S)) : a0.IsIntegral ? SqlType.Int : a0;
            case "MIN" or "MAX" or "ABS" or "ROUND" or "FLOOR" or "CEILING" or "NULLIF": return a0;
            case "ISNULL": f.Out = "IFNULL"; return a0 ?? args.ElementAtOrDefault(1);
            case "COALESCE" or "IIF": return args.Skip(n == "IIF" ? 1 : 0).Aggregate((SqlType?)null, SqlType.Max);
            // SQLite's LENGTH counts trailing spaces, so LEN('ab  ') gives 4 here, whereas SQL
            // Server's LEN leaves them out and gives 2.
            case "LEN": f.Out = "LENGTH"; return SqlType.Int;
            case "SUBSTRING": f.Out = "SUBSTR"; return SqlType.NVarchar;
            case "UPPER" or "LOWER" or "LTRIM" or "RTRIM" or "TRIM" or "REPLACE" or "CONCAT": return SqlType.NVarchar;
            case "GETDATE" or "SYSDATETIME":
                f.Out = Now; Blank(open, c + 1); return SqlType.DateTime;
            // Like @@IDENTITY, this gives 0 when nothing was inserted, whereas SQL Server's
            // SCOPE_IDENTITY gives NULL.
            case "SCOPE_IDENTITY": f.Out = "last_insert_rowid"; return SqlType.Ident;
            default: return null;
        }
    }

    // ---- schema: CREATE TABLE ----
    string CreateTable()
    {
        string name = t[2].V;
        int open = 3, c = Close(open);
        var parts = new List<(int s, int e)>();
        for (int j = open + 1, s = j, d = 0; j <= c; j++)
        {
            if (t[j].Is("(")) d++;
            if (t[j].Is(")")) d--;
            if (d < 0 || d == 0 && t[j].Is(",")) { parts.Add((s, j)); s = j + 1; }
        }
        var cols = new List<Col>();
        sc.Tables[name] = cols;
        var outp = new List<string>();
        foreach (var (s, e) in parts)
        {
            if (t[s].Is("CONSTRAINT") || t[s].Is("PRIMARY") || t[s].Is("FOREIGN") || t[s].Is("UNIQUE") || t[s].Is("CHECK"))
            {
                int pk = Enumerable.Range(s, e - s).FirstOrDefault(j => t[j].Is("PRIMARY"), -1);
                if (pk >= 0 && cols.Any(x => x.Identity && t.Skip(pk).Take(e - pk).Any(k => k.K == K.Id && k.V.Equals(x.Name, StringComparison.OrdinalIgnoreCase)))) continue;
                outp.Add(Emit(s, e));
                continue;
            }
            int te = s + 2;  // column name, type, optional (n[, m])
            if (te < e && t[te].Is("(")) te = Close(te) + 1;
            string decl = string.Concat(t.Skip(s + 1).Take(te - s - 1).Select(k => k.V)).ToLowerInvariant();
            var ty = SqlType.Parse(decl);
            bool identity = false;
            for (int j = te; j < e; j++)
            {
                // The seed and increment are blanked, so every identity column numbers its rows 1,
                // 2, 3 and so on, whereas SQL Server's IDENTITY(100, 5) starts at 100 and steps by
                // 5.
                if (t[j].Is("IDENTITY")) { identity = true; int k = j + 1 < e && t[j + 1].Is("(") ? Close(j + 1) : j; Blank(j, k + 1); j = k; }
                else if (t[j].Is("COLLATE")) Blank(j, j + 2);
                else if (t[j].Is("DEFAULT") && j + 1 < e && t[j + 1].K == K.Id)
                {  // SQLite wants an expression DEFAULT in parentheses
                    int k = j + 2 < e && t[j + 2].Is("(") ? Close(j + 2) : j + 1;
                    t[j + 1].Pre = "("; t[k].Post += ")";
                }
            }
            if (identity)
                for (int j = te; j + 1 < e; j++) if (t[j].Is("PRIMARY") && t[j + 1].Is("KEY")) Blank(j, j + 2);
            Walk(te, e);
            cols.Add(new Col(t[s].V, ty, identity));
            // NOCASE folds only ASCII letters, so 'É' and 'é' compare as different here, whereas a
            // case-insensitive SQL Server collation treats them as equal.
            string sqlType = identity ? "integer PRIMARY KEY AUTOINCREMENT" : decl.Replace("(max)", "") + (ty?.IsStr == true ? " COLLATE NOCASE" : "");
            outp.Add(("\"" + t[s].V + "\" " + sqlType + " " + Emit(te, e)).Trim());
        }
        return "CREATE TABLE \"" + name + "\" (\n  " + string.Join(",\n  ", outp) + "\n)";
    }
}
