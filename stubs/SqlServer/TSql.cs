// Stand-in for SQL Server's T-SQL engine: parses each batch with ScriptDom, runs IF/DECLARE/SET,
// transactions, #temp tables and bulk inserts itself, and hands each statement to PostgreSQL
// after rewriting what the two dialects spell differently.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

partial class Conn
{
    static HashSet<string> reserved;
    static readonly bool trace = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") != null;
    IList<TSqlParserToken> tk;
    string[] tx;
    Dictionary<string, P> prm, loc;
    bool inTx, fmtOnly;
    long txId;
    int metaCount;
    string bulkTable;

    void Batch(string sql, Dictionary<string, P> p)
    {
        var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out var errs);
        if (errs.Count > 0) throw new SqlErr(102, errs[0].Message);
        reserved ??= Query("select word from pg_get_keywords() where catcode = 'R'", new List<P>()).Rows.Select(r => (string)r[0]).ToHashSet();
        prm = p;
        // FMTONLY is cleared at the start of every batch, whereas in SQL Server a SET FMTONLY ON
        // stays in force for the session until it is turned off.
        fmtOnly = false;
        loc = new Dictionary<string, P>(StringComparer.OrdinalIgnoreCase);
        tk = script.ScriptTokenStream;
        tx = tk.Select(Tok).ToArray();
        script.Accept(new Rw(this));
        foreach (var b in script.Batches)
            foreach (var s in b.Statements) Exec(s);
    }

    string Tok(TSqlParserToken t) => t.TokenType switch
    {
        TSqlTokenType.QuotedIdentifier => Id(t.Text.Substring(1, t.Text.Length - 2).Replace("]]", "]").Replace("\"\"", "\"")),
        TSqlTokenType.Identifier when t.Text.StartsWith("#") => Id(t.Text),
        TSqlTokenType.UnicodeStringLiteral => t.Text.Substring(1),
        TSqlTokenType.Like => "ILIKE",
        TSqlTokenType.Clustered or TSqlTokenType.NonClustered => "",
        _ => t.Text,
    };

    /// <summary>A T-SQL name as PostgreSQL reads it: #temp and reserved or odd names quoted in lower case.</summary>
    static string Id(string n) =>
        n.StartsWith("#") || reserved.Contains(n.ToLowerInvariant()) || !Regex.IsMatch(n, @"^[\p{L}_][\p{L}\d_$]*$")
            ? "\"" + n.ToLowerInvariant().Replace("\"", "\"\"") + "\"" : n;

    void Exec(TSqlStatement s)
    {
        var a = new List<P>();
        switch (s)
        {
            case IfStatement i: // (ScriptDom starts an EXISTS predicate after its keyword)
                var next = (int)Query("SELECT CASE WHEN " + R(i.FirstTokenIndex + 1, i.Predicate.LastTokenIndex, a) + " THEN 1 ELSE 0 END", a).Rows[0][0] == 1 ? i.ThenStatement : i.ElseStatement;
                if (next != null) Exec(next);
                break;
            case BeginEndBlockStatement b:
                foreach (var x in b.StatementList.Statements) Exec(x);
                break;
            case DeclareVariableStatement d:
                foreach (var e in d.Declarations)
                    loc[e.VariableName.Value] = e.Value == null ? Local(DBNull.Value, PgType(e.DataType)) : Eval(e.Value, PgType(e.DataType));
                break;
            case SetVariableStatement v:
                if (!loc.TryGetValue(v.Variable.Name, out var old)) throw new SqlErr(137, "Must declare the scalar variable \"" + v.Variable.Name + "\".");
                loc[v.Variable.Name] = Eval(v.Expression, old.D);
                break;
            case PredicateSetStatement ps:
                if ((ps.Options & SetOptions.FmtOnly) != 0) fmtOnly = ps.IsOn;
                break;
            // Other SET statements and USE are accepted and do nothing, where SQL Server would
            // change the session option or the current database; for example, SET NOCOUNT ON still
            // leaves row counts in every DONE.
            case TSqlStatement x when x.GetType().Name.StartsWith("Set") || x is UseStatement:
                break;
            case BeginTransactionStatement: Tran(5); break;
            case CommitTransactionStatement: Tran(7); break;
            case RollbackTransactionStatement: Tran(8); break;
            case InsertBulkStatement ib:
                bulkTable = R(ib.To, a);
                Done(doneTok, 1, 0, 0);
                break;
            // Every value in these rows is null, whereas SQL Server fills in each column's id,
            // name and collation.
            case ExecuteStatement ex when ex.ExecuteSpecification.ExecutableEntity is ExecutableProcedureReference pr
                                          && pr.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value.StartsWith("sp_tablecollations"):
                // SqlBulkCopy's collation query: one row per column of the table it just asked about.
                Send(new[] { "colid", "name", "tds_collation", "collation_name" }.Select(n => Column(n, "text", 0, new object[0])).ToList(),
                    Enumerable.Range(0, metaCount).Select(_ => new object[] { DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value }).ToList());
                break;
            case SelectStatement sel when fmtOnly:
                // Only the first table of the FROM clause is described, with all of its columns,
                // whatever the select list says; SQL Server's FMTONLY describes the query's own
                // result columns.
                Meta(R(((NamedTableReference)((QuerySpecification)sel.QueryExpression).FromClause.TableReferences[0]).SchemaObject, a));
                break;
            default:
                var r = Query(R(s, a), a);
                var names = Names(s);
                r.Cols?.ForEach(c => c.N = names.GetValueOrDefault(c.N, c.N));
                if (r.Cols != null) Send(r.Cols, r.Rows);
                else Done(doneTok, (ushort)(r.Affected >= 0 ? 0x11 : 1), 0xC3, Math.Max(0, r.Affected));
                if (s is CreateTableStatement ct) Remember(R(ct.SchemaObjectName, a), s);
                if (s is SelectStatement { Into: not null } si) Remember(R(si.Into, a), s);
                break;
        }
    }

    P Local(object v, string decl) => new P(v, v is DBNull ? Regex.Replace(decl, @"\(.*", "") : v switch
    {
        Guid => "uuid", decimal => "numeric", DateTime => "timestamp", bool => "bool", int => "int4",
        long => "int8", double => "float8", byte[] => "bytea", _ => null,
    }) { D = decl };

    P Eval(ScalarExpression e, string type)
    {
        var a = new List<P>();
        return Local(Query("SELECT CAST(" + R(e, a) + " AS " + type + ")", a).Rows[0][0], type);
    }

    /// <summary>The PostgreSQL text of a fragment; its variables become $n parameters added to a.</summary>
    string R(TSqlFragment f, List<P> a) => R(f.FirstTokenIndex, f.LastTokenIndex, a);

    string R(int from, int to, List<P> a)
    {
        var sb = new StringBuilder();
        for (int i = from; i <= to; i++)
        {
            string n = tk[i].Text;
            // Of the @@ functions, only @@IDENTITY is computed (through lastval()). @@TRANCOUNT is
            // 1 inside a transaction and 0 outside, however deep the nesting, and any other, such
            // as @@ROWCOUNT or @@ERROR, reads as NULL.
            if (tk[i].TokenType != TSqlTokenType.Variable) sb.Append(tx[i]);
            else if (n.StartsWith("@@")) sb.Append(n.ToLowerInvariant() == "@@identity" ? "at_identity()" : n.ToLowerInvariant() == "@@trancount" ? (inTx ? "1" : "0") : "NULL");
            else
            {
                if (!(loc.TryGetValue(n, out var p) || prm.TryGetValue(n, out p))) throw new SqlErr(137, "Must declare the scalar variable \"" + n + "\".");
                if (p.Missing) throw new SqlErr(8178, "The parameterized query expects the parameter '" + n + "', which was not supplied.");
                int k = a.IndexOf(p);
                if (k < 0) { a.Add(p); k = a.Count - 1; }
                sb.Append('$').Append(k + 1);
            }
        }
        return sb.ToString().Trim().TrimEnd(';', ' ', '\r', '\n', '\t');
    }

    class Res
    {
        public List<Col> Cols;
        public List<object[]> Rows = new List<object[]>();
        public int Affected;
    }

    /// <summary>Runs one PostgreSQL statement; inside a transaction a failed statement is undone alone, as SQL Server does.</summary>
    Res Query(string sql, List<P> a)
    {
        if (trace) Console.Error.WriteLine(sql);
        for (int retry = 0; ; retry++)
        {
            if (inTx) Pg("SAVEPOINT s");
            try
            {
                var res = new Res();
                using (var c = new NpgsqlCommand(sql, pg))
                {
                    foreach (var p in a)
                    {
                        // Strings go untyped so PostgreSQL reads them as the uuid, number or bit they are compared with.
                        c.Parameters.Add(new NpgsqlParameter
                        {
                            Value = p.V,
                            NpgsqlDbType = p.T switch
                            {
                                "uuid" => NpgsqlDbType.Uuid, "numeric" => NpgsqlDbType.Numeric, "timestamp" => NpgsqlDbType.Timestamp,
                                "bool" or "boolean" => NpgsqlDbType.Boolean, "int4" or "int" => NpgsqlDbType.Integer, "int8" or "bigint" => NpgsqlDbType.Bigint,
                                "float8" => NpgsqlDbType.Double, "bytea" => NpgsqlDbType.Bytea, "time" => NpgsqlDbType.Time, "date" => NpgsqlDbType.Date,
                                _ => retry > 0 ? NpgsqlDbType.Text : NpgsqlDbType.Unknown,
                            },
                        });
                    }
                    using var r = c.ExecuteReader();
                    if (r.FieldCount > 0)
                    {
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            r.GetValues(row);
                            res.Rows.Add(row);
                        }
                        res.Cols = Enumerable.Range(0, r.FieldCount).Select(i =>
                            Column(r.GetName(i) == "?column?" ? "" : r.GetName(i), r.GetPostgresType(i).InternalName, 0, res.Rows.Select(x => x[i]))).ToList();
                    }
                    res.Affected = r.RecordsAffected;
                }
                if (inTx) Pg("RELEASE SAVEPOINT s");
                return res;
            }
            catch (PostgresException e)
            {
                if (inTx) Pg("ROLLBACK TO SAVEPOINT s");
                if (e.SqlState != "42P18" || retry > 0) throw;
            }
        }
    }

    void Pg(string sql)
    {
        using var c = new NpgsqlCommand(sql, pg);
        c.ExecuteNonQuery();
    }

    void Tran(int type)
    {
        // Each BEGIN sends BEGIN, and each COMMIT or ROLLBACK ends the whole PostgreSQL
        // transaction; nesting is not counted, unlike SQL Server, where an inner COMMIT only
        // lowers @@TRANCOUNT.
        if (type == 5) { Pg("BEGIN"); inTx = true; EnvTran(8, ++txId); }
        else if (type == 7 || type == 8) { Pg(type == 7 ? "COMMIT" : "ROLLBACK"); inTx = false; EnvTran((byte)(type + 2), txId); }
        Done(doneTok, 1, 0, 0);
    }

    /// <summary>SET FMTONLY's answer for SqlBulkCopy: the table's columns, with their T-SQL names and types, no rows.</summary>
    void Meta(string table)
    {
        var cols = Query(@"select coalesce(col_description(a.attrelid, a.attnum), a.attname), t.typname, a.atttypmod, a.attidentity <> ''
from pg_attribute a join pg_type t on t.oid = a.atttypid where a.attrelid = $1::regclass and a.attnum > 0 and not a.attisdropped order by a.attnum",
            new List<P> { new P(table, null) }).Rows.Select(x =>
            {
                var c = Column((string)x[0], (string)x[1], (int)x[2], new object[0]);
                if ((bool)x[3]) c.F |= 0x10;
                return c;
            }).ToList();
        metaCount = cols.Count;
        Send(cols, new List<object[]>());
    }

    /// <summary>Keeps the T-SQL spelling of a new table's column names (PostgreSQL folds them) as column comments.</summary>
    void Remember(string table, TSqlFragment f)
    {
        var names = Names(f);
        foreach (var r in Query("select attname from pg_attribute where attrelid = $1::regclass and attnum > 0", new List<P> { new P(table, null) }).Rows)
            if (names.TryGetValue((string)r[0], out var n))
                Pg("COMMENT ON COLUMN " + table + ".\"" + r[0] + "\" IS '" + n.Replace("'", "''") + "'");
    }

    /// <summary>The T-SQL spelling of each name in a statement, looked up by PostgreSQL's folded name.</summary>
    Dictionary<string, string> Names(TSqlFragment f)
    {
        var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++)
            if (tk[i].TokenType is TSqlTokenType.Identifier or TSqlTokenType.QuotedIdentifier) names.TryAdd(tk[i].Text.Trim('[', ']', '"'), tk[i].Text.Trim('[', ']', '"'));
        return names;
    }

    /// <summary>The BulkLoad message of SqlBulkCopy: COLMETADATA, ROWs, DONE; nulls take the column default.</summary>
    void BulkRows(BinaryReader r)
    {
        var cols = new List<Col>();
        r.ReadByte();
        for (int n = r.ReadUInt16(); n > 0; n--)
        {
            r.ReadUInt32();
            r.ReadUInt16();
            var c = Type(r);
            c.N = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            cols.Add(c);
        }
        int count = 0;
        for (; r.ReadByte() == 0xD1; count++)
        {
            var a = cols.Select(c => Value(r, c)).ToList();
            var used = Enumerable.Range(0, cols.Count).Where(i => !(a[i].V is DBNull)).ToList();
            Query("INSERT INTO " + bulkTable + (used.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(",", used.Select(i => Id(cols[i].N)))
                + ") VALUES (" + string.Join(",", used.Select((i, k) => "$" + (k + 1))) + ")"), used.Select(i => a[i]).ToList());
        }
        Done(0xFD, 0x11, 0xC3, count);
    }

    static string PgType(DataTypeReference d)
    {
        if (!(d is SqlDataTypeReference s)) return d.Name.BaseIdentifier.Value;
        string a = s.Parameters.Count > 0 ? s.Parameters[0].Value : null, args = "(" + string.Join(",", s.Parameters.Select(p => p.Value)) + ")";
        switch (s.SqlDataTypeOption)
        {
            case SqlDataTypeOption.UniqueIdentifier: return "uuid";
            case SqlDataTypeOption.NVarChar: case SqlDataTypeOption.VarChar: case SqlDataTypeOption.NChar: case SqlDataTypeOption.Char:
                // A character type with no length becomes unbounded varchar, where SQL Server
                // takes a length of 1 (30 in CAST and CONVERT); char and nchar also lose the blank
                // padding SQL Server gives them.
                return a == null ? "varchar" : a.Equals("max", StringComparison.OrdinalIgnoreCase) ? "text" : "varchar" + args;
            case SqlDataTypeOption.NText: case SqlDataTypeOption.Text: return "text";
            case SqlDataTypeOption.Bit: return "boolean";
            // timestamp keeps microseconds, where SQL Server rounds datetime to 1/300 second and
            // smalldatetime to the minute.
            case SqlDataTypeOption.DateTime: case SqlDataTypeOption.SmallDateTime: case SqlDataTypeOption.DateTime2: return "timestamp";
            case SqlDataTypeOption.Decimal: case SqlDataTypeOption.Numeric: return a == null ? "numeric(18,0)" : "numeric" + args;
            case SqlDataTypeOption.Money: case SqlDataTypeOption.SmallMoney: return "numeric(19,4)";
            // Values below 0 or above 255 are accepted here, though SQL Server's tinyint rejects
            // them.
            case SqlDataTypeOption.TinyInt: return "smallint";
            // float(n) is always float8 here, while SQL Server stores float(1) to float(24) as
            // real.
            case SqlDataTypeOption.Float: return "float8";
            case SqlDataTypeOption.VarBinary: case SqlDataTypeOption.Binary: case SqlDataTypeOption.Image: return "bytea";
            default: return s.SqlDataTypeOption.ToString().ToLowerInvariant();
        }
    }

    /// <summary>Rewrites the token texts of a parsed batch where T-SQL and PostgreSQL differ.</summary>
    class Rw : TSqlFragmentVisitor
    {
        readonly Conn c;
        public Rw(Conn c) { this.c = c; }

        void Blank(int a, int b) { for (int i = a; i <= b; i++) c.tx[i] = ""; }
        void Range(TSqlFragment f, string s) { Blank(f.FirstTokenIndex, f.LastTokenIndex); c.tx[f.FirstTokenIndex] = s; }
        string Text(TSqlFragment f) => string.Concat(c.tx[f.FirstTokenIndex..(f.LastTokenIndex + 1)]);
        int Next(int i)
        {
            do i++; while (c.tk[i].TokenType is TSqlTokenType.WhiteSpace or TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment);
            return i;
        }

        public override void Visit(FunctionCall f)
        {
            string name = f.FunctionName.Value.ToUpperInvariant();
            if (name == "ISNULL")
            {
                // ISNULL(bitcol, 0): an untyped '0' fits bit and number columns alike.
                c.tx[f.FunctionName.FirstTokenIndex] = "COALESCE";
                if (f.Parameters.Count == 2 && f.Parameters[1] is IntegerLiteral or NumericLiteral) Range(f.Parameters[1], "'" + Text(f.Parameters[1]) + "'");
            }
            if (name == "DATEADD") Range(f.Parameters[0], "'" + Text(f.Parameters[0]) + "'");
        }

        public override void ExplicitVisit(ConvertCall v)
        {
            base.ExplicitVisit(v);
            c.tx[v.FirstTokenIndex] = "CAST";
            Blank(v.DataType.FirstTokenIndex, v.Parameter.FirstTokenIndex - 1);
            Blank(v.Parameter.LastTokenIndex + 1, v.LastTokenIndex - 1);
            // A CONVERT with a style argument always yields a date, dropping the time, whatever
            // its target type and style.
            c.tx[v.Parameter.LastTokenIndex] += " AS " + (v.Style != null ? "date" : PgType(v.DataType));
        }

        // Text columns compare case-insensitively (collation ci), as SQL Server's default collation does;
        // PostgreSQL's LIKE needs a deterministic collation, and ILIKE ignores case itself.
        public override void Visit(LikePredicate l) => c.tx[l.FirstExpression.LastTokenIndex] += " COLLATE \"default\"";

        public override void Visit(CastCall v) => Range(v.DataType, PgType(v.DataType));

        public override void ExplicitVisit(QuerySpecification q)
        {
            base.ExplicitVisit(q);
            if (q.TopRowFilter == null) return;
            string n = Text(q.TopRowFilter.Expression);
            Blank(q.TopRowFilter.FirstTokenIndex, q.TopRowFilter.LastTokenIndex);
            // PERCENT and WITH TIES are blanked along with the rest of TOP, so TOP 10 PERCENT
            // returns at most 10 rows.
            c.tx[q.LastTokenIndex] += " LIMIT " + n;
        }

        public override void Visit(InsertSpecification s)
        {
            if (c.tk[Next(s.FirstTokenIndex)].TokenType != TSqlTokenType.Into) c.tx[s.FirstTokenIndex] += " INTO";
        }

        public override void Visit(DeleteSpecification s)
        {
            if (c.tk[Next(s.FirstTokenIndex)].TokenType != TSqlTokenType.From) c.tx[s.FirstTokenIndex] += " FROM";
        }

        public override void Visit(SchemaObjectName n)
        {
            // [other database].[dbo].[t] -> dbo.t
            if (n.DatabaseIdentifier != null) Blank(n.FirstTokenIndex, (string.IsNullOrEmpty(n.SchemaIdentifier?.Value) ? n.BaseIdentifier : n.SchemaIdentifier).FirstTokenIndex - 1);
        }

        // t AS a WITH (UPDLOCK, HOLDLOCK) -> t AS a: PostgreSQL takes row locks as it writes.
        public override void Visit(NamedTableReference t)
        {
            if (t.TableHints.Count > 0) Blank(Math.Max(t.SchemaObject.LastTokenIndex, t.Alias?.LastTokenIndex ?? 0) + 1, t.LastTokenIndex);
        }

        public override void Visit(SelectStatement s)
        {
            if (s.Into != null && s.Into.BaseIdentifier.Value.StartsWith("#")) c.tx[s.Into.FirstTokenIndex - 1] += " TEMP ";
        }

        public override void Visit(CreateTableStatement s)
        {
            if (s.SchemaObjectName.BaseIdentifier.Value.StartsWith("#")) c.tx[Next(s.FirstTokenIndex)] = "TEMP TABLE";
        }

        public override void Visit(CreateSchemaStatement s) => c.tx[Next(s.FirstTokenIndex)] = "SCHEMA IF NOT EXISTS";

        public override void Visit(ColumnDefinition d)
        {
            string t = d.DataType == null ? null : PgType(d.DataType);
            if (t != null) Range(d.DataType, t.StartsWith("varchar") || t == "text" ? t + " COLLATE ci" : t);
            if (d.IdentityOptions != null) Range(d.IdentityOptions, "GENERATED BY DEFAULT AS IDENTITY");
        }

        public override void Visit(UniqueConstraintDefinition u)
        {
            // ASC and DESC are both dropped, so every key column is ordered ascending.
            foreach (var col in u.Columns) Blank(col.Column.LastTokenIndex + 1, col.LastTokenIndex); // PRIMARY KEY (c ASC)
        }

        public override void ExplicitVisit(UpdateSpecification u)
        {
            // UPDATE A SET A.x = B.x FROM t A JOIN u B ON cond -> UPDATE t A SET x = B.x FROM u B WHERE cond
            base.ExplicitVisit(u);
            if (!(u.FromClause?.TableReferences[0] is QualifiedJoin j && j.FirstTableReference is NamedTableReference ft && u.Target is NamedTableReference t
                  && string.Equals(ft.Alias?.Value ?? ft.SchemaObject.BaseIdentifier.Value, t.SchemaObject.BaseIdentifier.Value, StringComparison.OrdinalIgnoreCase))) return;
            Range(t, Text(ft));
            string cond = Text(j.SearchCondition);
            Blank(ft.FirstTokenIndex, j.SecondTableReference.FirstTokenIndex - 1);
            Blank(j.SecondTableReference.LastTokenIndex + 1, j.SearchCondition.LastTokenIndex);
            if (u.WhereClause != null) c.tx[u.WhereClause.FirstTokenIndex] += " (" + cond + ") AND";
            else c.tx[j.SearchCondition.LastTokenIndex] += " WHERE " + cond;
            foreach (var s in u.SetClauses.OfType<AssignmentSetClause>())
                if (s.Column?.MultiPartIdentifier.Count > 1) Blank(s.Column.FirstTokenIndex, s.Column.LastTokenIndex - 1);
        }
    }
}
