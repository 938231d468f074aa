// SQL Server stand-in (stubs/SqlServer): the console program that serves TDS on 127.0.0.1 over PostgreSQL, or re-creates the databases.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    /// <summary>
    /// SQL Server stand-in: no SQL Server runs on these machines, so this program listens on 127.0.0.1 (port from
    /// its argument, 1433 by default), speaks enough TDS that System.Data.SqlClient connects to it as to SQL
    /// Server, and runs each T-SQL batch on PostgreSQL after rewriting it (Traductor). Every SQL Server database is
    /// a schema of one PostgreSQL database; every linked server is this one.
    ///   dotnet SqlServer.dll [port]              serve
    ///   dotnet SqlServer.dll --esquema DIR       re-create each database DIR/&lt;Database&gt;.sql (T-SQL) and exit
    /// PostgreSQL is reached through PUNTOVENTA_PG (an Npgsql connection string), by default 127.0.0.1:5439.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string conexion = Environment.GetEnvironmentVariable("PUNTOVENTA_PG")
                ?? "Host=127.0.0.1;Port=5439;Username=postgres;Database=puntoventa";
            NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder(conexion);
            string nombreBase = b.Database;
            b.Database = "postgres";
            using (NpgsqlConnection c = new NpgsqlConnection(b.ConnectionString))
            {
                c.Open();
                // the name as PostgreSQL quotes an identifier, when no database has it: CREATE DATABASE takes no parameter
                using (NpgsqlCommand q = new NpgsqlCommand("SELECT quote_ident($1) WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = $1)", c))
                {
                    q.Parameters.Add(new NpgsqlParameter { Value = nombreBase });
                    object nombre = q.ExecuteScalar();
                    if (nombre != null)
                        using (NpgsqlCommand crear = new NpgsqlCommand("CREATE DATABASE " + nombre, c)) crear.ExecuteNonQuery();
                }
            }
            NpgsqlDataSource fuente = NpgsqlDataSource.Create(conexion);
            bool esquema = args.Length == 2 && args[0] == "--esquema";
            string soporte;
            using (StreamReader r = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Soporte.sql")))
                soporte = r.ReadToEnd();
            if (esquema)
            {
                // every database anew, from these files only
                soporte = "DO $$ DECLARE e text; BEGIN FOR e IN SELECT nspname FROM pg_namespace WHERE nspname NOT LIKE 'pg\\_%' "
                    + "AND nspname NOT IN ('information_schema', 'public') LOOP EXECUTE 'DROP SCHEMA ' || quote_ident(e) || ' CASCADE'; END LOOP; END $$;" + soporte;
            }
            using (NpgsqlConnection c = fuente.OpenConnection())
            using (NpgsqlCommand q = new NpgsqlCommand(soporte, c))
                q.ExecuteNonQuery();

            if (esquema)
            {
                foreach (string archivo in Directory.GetFiles(args[1], "*.sql"))
                {
                    string db = Path.GetFileNameWithoutExtension(archivo);
                    using (NpgsqlConnection c = fuente.OpenConnection())
                    using (NpgsqlCommand q = new NpgsqlCommand("SELECT quote_ident($1)", c))
                    {
                        q.Parameters.Add(new NpgsqlParameter { Value = Traductor.Esquema(db, "dbo") });
                        using (NpgsqlCommand crear = new NpgsqlCommand("CREATE SCHEMA " + q.ExecuteScalar(), c)) crear.ExecuteNonQuery();
                    }
                    try { new Sesion(Stream.Null, fuente).Script(db, File.ReadAllText(archivo)); }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(archivo + ": " + (e is PostgresException p ? p.MessageText : e.Message));
                        return 1;
                    }
                }
                return 0;
            }

            int puerto = args.Length > 0 ? int.Parse(args[0]) : 1433;
            TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + puerto);
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                cliente.NoDelay = true;
                new Thread(() => { using (cliente) new Sesion(cliente.GetStream(), fuente).Atender(); }) { IsBackground = true }.Start();
            }
        }
    }
}
