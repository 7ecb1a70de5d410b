/*
 * Shared infrastructure for the database tests. A collection fixture starts one database server
 * process on a free port with a freshly loaded schema and points the DBCONN connection string at
 * it. TestEnv offers raw SQL access and reflection helpers for non-public fields and methods.
 * Dialogs answers modal message boxes and drives dialogs from a WinForms timer. Parallel test runs
 * are switched off for the assembly, so the shared database and the UI thread serve one test at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in once, on a free port, with a freshly loaded schema.
    /// </summary>
    public class DbFixture : IDisposable
    {
        /// <summary>
        /// The server process; it is killed on dispose if it is still running.
        /// </summary>
        private readonly Process server;

        public DbFixture()
        {
            string root = TestEnv.RepoRoot;
            // Binding to port 0 lets the OS pick a free port; the listener stops right away so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // DBCONN points at this run's stand-in and database.
            ConnectionStringSettings dbconn = ConfigurationManager.ConnectionStrings["DBCONN"];
            // Configuration elements loaded from the config file are read-only; clearing the
            // private readOnly flag lets the connection string be rewritten in memory for the
            // whole process.
            typeof(ConfigurationElement).GetField("readOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dbconn, false);
            var csb = new SqlConnectionStringBuilder(dbconn.ConnectionString) { DataSource = "127.0.0.1," + port };
            dbconn.ConnectionString = csb.ConnectionString;
            // The arguments are the server DLL, the port, a database named ixtador_test_ plus the
            // port, and --fresh with the schema file.
            var psi = new ProcessStartInfo("dotnet", string.Format("\"{0}\" {1} --db ixtador_test_{1} --fresh \"{2}\"",
                Path.Combine(root, "stubs/SqlServer/bin/Release/net10.0/SqlServer.dll"), port,
                Path.Combine(root, "003_IXTADORWMSData/Sql/schema.sql")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            server = Process.Start(psi);
            string line;
            // This blocks on the server's output until a line reads READY; output ending first
            // means the process exited.
            while ((line = server.StandardOutput.ReadLine()) != null && line.Trim() != "READY")
            {
            }
            if (line == null)
            {
                throw new InvalidOperationException("SQL Server stand-in did not start");
            }
        }

        public void Dispose()
        {
            if (!server.HasExited)
            {
                server.Kill();
            }
        }
    }

    /// <summary>
    /// Ties the "db" collection name used by the test classes to one DbFixture shared by all of
    /// them.
    /// </summary>
    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture>
    {
    }

    public static class TestEnv
    {
        public static string RepoRoot
        {
            get
            {
                // Walks up from the test assembly's folder to the first folder holding the
                // solution file, or null if none does.
                string dir = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);
                while (dir != null && !File.Exists(Path.Combine(dir, "IXTADOR.WMS.slnx")))
                {
                    dir = Path.GetDirectoryName(dir);
                }
                return dir;
            }
        }

        /// <summary>Runs parameterized SQL on DBCONN (seeding rows that other programs write); returns the first value.</summary>
        public static object Sql(string sql, params object[] namesAndValues)
        {
            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["DBCONN"].ConnectionString))
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                // Arguments come in name/value pairs: name at index 0, value at 1, next name at 2,
                // and so on; a null value is sent as DBNull.
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    cmd.Parameters.AddWithValue((string)namesAndValues[i], namesAndValues[i + 1] ?? DBNull.Value);
                }
                conn.Open();
                // ExecuteScalar gives the first column of the first row, or null when no rows come
                // back, as with the inserts.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Calls a non-public instance or static method by name.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            // Passing a Type as target makes the call static on that type; any other object is the
            // instance.
            Type type = target as Type ?? target.GetType();
            // The lookup is by name alone, so an overloaded name throws an ambiguous match
            // exception.
            MethodInfo mi = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return mi.Invoke(target is Type ? null : target, args);
        }

        /// <summary>Reads a non-public field by name.</summary>
        public static T Field<T>(object target, string field)
        {
            Type type = target.GetType();
            // Private fields declared on a base type are not found through the derived type, so
            // the loop walks up the base types.
            while (type != null)
            {
                FieldInfo fi = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (fi != null)
                {
                    return (T)fi.GetValue(target);
                }
                type = type.BaseType;
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }
    }

    /// <summary>
    /// Answers modal message boxes and dialogs while a test runs: every box is recorded with its text
    /// and closed with the queued answer (Yes/OK when none is queued); a handler queued for a dialog
    /// type drives that dialog when it shows.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, and modal loops keep pumping messages, so
        /// Poll runs while a box or dialog blocks the test.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>
        /// Answers are used in queue order, one per message box.
        /// </summary>
        private readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        private readonly List<KeyValuePair<Type, Action<Form>>> handlers = new List<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// Forms already handled, so a box or dialog still open on the next tick is not handled
        /// twice.
        /// </summary>
        private readonly HashSet<Form> seen = new HashSet<Form>();

        public List<string> Messages { get; } = new List<string>();

        public Dialogs()
        {
            timer.Tick += (s, e) => Poll();
            timer.Start();
        }

        public Dialogs Answer(DialogResult answer)
        {
            answers.Enqueue(answer);
            return this;
        }

        /// <summary>
        /// Handlers stay in order; the first one for a form's exact type is used once and removed,
        /// so several queued for one type serve successive dialogs.
        /// </summary>
        public Dialogs On<T>(Action<T> handler) where T : Form
        {
            handlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => handler((T)f)));
            return this;
        }

        private void Poll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only visible modal forms are considered.
                if (!form.Visible || !form.Modal || seen.Contains(form))
                {
                    continue;
                }
                // A form counts as a message box when its type name contains MessageBox.
                if (form.GetType().Name.Contains("MessageBox"))
                {
                    seen.Add(form);
                    Messages.Add(MessageText(form));
                    DialogResult answer = answers.Count > 0 ? answers.Dequeue() : DialogResult.Yes;
                    form.DialogResult = answer;
                    form.Close();
                    continue;
                }
                int i = handlers.FindIndex(h => h.Key == form.GetType());
                if (i >= 0)
                {
                    seen.Add(form);
                    Action<Form> handler = handlers[i].Value;
                    handlers.RemoveAt(i);
                    handler(form);
                }
            }
        }

        private static string MessageText(Form box)
        {
            foreach (FieldInfo fi in box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                // The first non-public string field whose value differs from the title is taken as
                // the message text; the title is the fallback.
                if (fi.FieldType == typeof(string) && fi.GetValue(box) is string s && s != box.Text)
                {
                    return s;
                }
            }
            return box.Text;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
