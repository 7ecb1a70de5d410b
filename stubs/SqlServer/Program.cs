// Stand-in for SQL Server: listens for TDS clients on 127.0.0.1 and runs their T-SQL on PostgreSQL.
// Usage: SqlServer <port> [--db <pgdatabase>] [--pg "<npgsql connection string without Database>"] [--fresh <schema.sql>]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;

static class Program
{
    public static string ConnStr;

    static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        AppContext.SetSwitch("Npgsql.EnableSqlRewriting", false);
        string db = "ixtador_wms", pg = "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres", fresh = null;
        for (int i = 1; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--db") db = args[i + 1];
            else if (args[i] == "--pg") pg = args[i + 1];
            else if (args[i] == "--fresh") fresh = args[i + 1];
        }
        ConnStr = pg + ";Database=" + db + ";Search Path=dbo,public;Include Error Detail=true;Timezone=" + TimeZoneInfo.Local.Id;
        if (fresh != null)
        {
            using (var c = new NpgsqlConnection(pg + ";Database=postgres;Pooling=false"))
            {
                c.Open();
                Pg(c, "DROP DATABASE IF EXISTS \"" + db + "\" WITH (FORCE)");
                Pg(c, "CREATE DATABASE \"" + db + "\" ENCODING 'UTF8' TEMPLATE template0");
            }
            using (var c = new NpgsqlConnection(pg + ";Database=" + db + ";Pooling=false"))
            {
                // What SQL Server has and PostgreSQL lacks: case-insensitive text, bit = 1/0, GETDATE(), NEWID(), DATEADD, @@identity, + on strings.
                c.Open();
                foreach (string sql in @"CREATE SCHEMA dbo;
CREATE COLLATION ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false);
UPDATE pg_cast SET castcontext='i' WHERE castsource='int4'::regtype AND casttarget='bool'::regtype;
CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'select localtimestamp';
CREATE FUNCTION newid() RETURNS uuid LANGUAGE sql AS 'select gen_random_uuid()';
CREATE FUNCTION dateadd(text, numeric, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'select $3 + $2 * (''1 '' || $1)::interval';
CREATE FUNCTION at_identity() RETURNS numeric LANGUAGE plpgsql AS 'begin return lastval(); exception when others then return null; end';
CREATE OPERATOR + (leftarg=text, rightarg=text, function=textcat)".Split(";\n")) Pg(c, sql);
            }
            using (var s = new Conn(null))
            {
                foreach (string batch in Regex.Split(File.ReadAllText(fresh), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length > 0) s.Load(batch);
                }
            }
        }
        // Accepts connections on the loopback address only, so other machines cannot reach it,
        // unlike a SQL Server instance that listens on all addresses.
        var l = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        l.Start();
        Console.WriteLine("READY");
        Console.Out.Flush();
        while (true)
        {
            var client = l.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => { using (var c = new Conn(client)) c.Serve(); }) { IsBackground = true }.Start();
        }
    }

    public static void Pg(NpgsqlConnection c, string sql)
    {
        using (var cmd = new NpgsqlCommand(sql, c)) cmd.ExecuteNonQuery();
    }
}
