using System;
using System.Data;
using System.Data.SqlClient;
using EasySoft.Util;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>Tests that use the database join this collection: scripts/test has started the SQL Server
    /// stand-in and re-created the databases from database/*.sql; each test puts in its own rows.</summary>
    [CollectionDefinition("BaseDatos")]
    public class ColeccionBaseDatos : ICollectionFixture<BaseDatos>
    {
    }

    public class BaseDatos
    {
        public BaseDatos()
        {
            try
            {
                using (SqlConnection c = new SqlConnection(Cadena("EasyGestionEmpresarial")))
                    c.Open();
            }
            catch (SqlException e)
            {
                throw new InvalidOperationException("El SQL Server de reemplazo no responde en " + new SqlConnectionStringBuilder(Cadena("master")).DataSource
                    + ": ejecute las pruebas con scripts/test, que lo inicia.", e);
            }
        }

        /// <summary>The connection string of a database (catalog) on this machine's SQL Server, from the program's settings.</summary>
        public static string Cadena(string catalogo)
        {
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(AccessPoint.GetParametro("PUNTOVENTA", "CONPVEASY"));
            b.InitialCatalog = catalogo;
            return b.ConnectionString;
        }

        /// <summary>Runs sql (values bound as @p0, @p1...) and returns the rows it affected.</summary>
        public static int Ejecutar(string catalogo, string sql, params object[] valores)
        {
            using (SqlConnection c = new SqlConnection(Cadena(catalogo)))
            using (SqlCommand comando = Comando(c, sql, valores))
            {
                c.Open();
                return comando.ExecuteNonQuery();
            }
        }

        /// <summary>Puts the row keyed valorClave in tabla afresh: deletes the old one, inserts clave and columnas with valores.</summary>
        public static void FilaEn(string catalogo, string tabla, string clave, object valorClave, string columnas, params object[] valores)
        {
            Ejecutar(catalogo, "DELETE FROM " + tabla + " WHERE " + clave + " = @p0", valorClave);
            string parametros = "@p0";
            for (int i = 0; i < valores.Length; i++)
                parametros += ", @p" + (i + 1);
            object[] todos = new object[valores.Length + 1];
            todos[0] = valorClave;
            valores.CopyTo(todos, 1);
            Ejecutar(catalogo, "INSERT INTO " + tabla + " (" + clave + ", " + columnas + ") VALUES (" + parametros + ")", todos);
        }

        /// <summary>Runs sql (values bound as @p0, @p1...) and returns the rows it read.</summary>
        public static DataTable Consultar(string catalogo, string sql, params object[] valores)
        {
            DataTable dt = new DataTable();
            using (SqlConnection c = new SqlConnection(Cadena(catalogo)))
            using (SqlDataAdapter adaptador = new SqlDataAdapter(Comando(c, sql, valores)))
                adaptador.Fill(dt);
            return dt;
        }

        static SqlCommand Comando(SqlConnection c, string sql, object[] valores)
        {
            SqlCommand comando = new SqlCommand(sql, c);
            for (int i = 0; i < valores.Length; i++)
                comando.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            return comando;
        }
    }
}
