using System;
using System.Collections.Generic;
using System.Data;

namespace EasySoft.LogicaDatos
{
    /// <summary>
    /// What the new data classes share: their values go into the SQL as parameters @p0,
    /// @p1..., a list of codes ("a,b" or "a','b") as one parameter each, a column that the caller names as
    /// a bracketed name; the tables of one save go in one transaction.
    /// </summary>
    public static class ADParametros
    {
        public static DataTable Consultar(ADGenerico ad, string tabla, string sql, params object[] valores)
        {
            DataTable dt = new DataTable(tabla);
            try
            {
                ad.ComandoSelect = Agregar(ad.CrearComando(sql, CommandType.Text), valores);
                ad.Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message);
                return null;
            }
        }

        /// <summary>The table's columns with no rows.</summary>
        public static DataTable Estructura(ADGenerico ad, string tabla)
        {
            return Consultar(ad, tabla, "SELECT TOP 0 * FROM " + tabla);
        }

        /// <summary>The first value of the query, or 0 when there is none or it fails.</summary>
        public static long Escalar(ADGenerico ad, string sql, params object[] valores)
        {
            DataTable dt = Consultar(ad, "Escalar", sql, valores);
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToInt64(dt.Rows[0][0]);
        }

        public static IDbCommand Agregar(IDbCommand comando, params object[] valores)
        {
            for (int i = 0; i < valores.Length; i++)
                Parametro(comando, "@p" + i, valores[i]);
            return comando;
        }

        /// <summary>"@p0, @p1..." for the codes of the list, whose parameters are appended to valores ('' for none).</summary>
        public static string Lista(List<object> valores, string lista)
        {
            List<string> nombres = new List<string>();
            foreach (string codigo in (lista ?? "").Split(','))
            {
                string valor = codigo.Trim(' ', '\'');
                if (valor.Length == 0) continue;
                nombres.Add("@p" + valores.Count);
                valores.Add(valor);
            }
            return nombres.Count == 0 ? "''" : string.Join(", ", nombres.ToArray());
        }

        public static string Columna(string columna)
        {
            return "[" + columna.Replace("]", "]]") + "]";
        }

        /// <summary>Saves the tables (null ones skipped) in one transaction; false and nothing saved on error.</summary>
        public static bool Guardar(ADGenerico ad, params DataTable[] tablas)
        {
            IDbTransaction transaccion = ad.CrearTransaccion();
            IDbConnection conexion = transaccion.Connection;
            try
            {
                foreach (DataTable dt in tablas)
                    if (dt != null)
                        ad.Grabar(dt);
                transaccion.Commit();
                return true;
            }
            catch (Exception ex)
            {
                transaccion.Rollback();
                new Exception(ex.Message);
                return false;
            }
            finally
            {
                ad.Transaccion = null;
                conexion.Close();
            }
        }

        /// <summary>Gives dt the key that updates and deletes find its rows by, when it has none.</summary>
        public static DataTable Clave(DataTable dt, string tabla, params string[] columnas)
        {
            if (dt == null) return null;
            if (dt.TableName.Length == 0) dt.TableName = tabla;
            if (dt.PrimaryKey.Length == 0)
            {
                DataColumn[] clave = new DataColumn[columnas.Length];
                for (int i = 0; i < columnas.Length; i++)
                    clave[i] = dt.Columns[columnas[i]];
                dt.PrimaryKey = clave;
            }
            return dt;
        }

        private static void Parametro(IDbCommand comando, string nombre, object valor)
        {
            IDbDataParameter parametro = comando.CreateParameter();
            parametro.ParameterName = nombre;
            parametro.Value = valor ?? DBNull.Value;
            comando.Parameters.Add(parametro);
        }
    }
}
