using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using EasySoft.Util;

namespace EasySoft.LogicaDatos
{
    /// <summary>
    /// Base of the data classes: one SQL Server database, reached through the connection string that
    /// AccessPoint gives for (aplicacion, claveBdd). Commands made with CrearComando join the open
    /// transaction (the last one that CrearTransaccion began, or the one assigned to Transaccion);
    /// without one, each command opens and closes its own connection.
    /// </summary>
    public class ADGenerico
    {
        private readonly string cadenaConexion;
        private IDbTransaction transaccion;

        public ADGenerico(string aplicacion, string claveBdd)
        {
            cadenaConexion = AccessPoint.GetParametro(aplicacion, claveBdd);
        }

        public IDbCommand ComandoSelect { get; set; }

        public IDbCommand ComandoUpdate { get; set; }

        public IDbCommand ComandoInsert { get; set; }

        public IDbTransaction Transaccion
        {
            get { return transaccion; }
            set { transaccion = value; }
        }

        /// <summary>The open transaction, or null once it was committed or rolled back.</summary>
        private SqlTransaction TransaccionAbierta
        {
            get
            {
                SqlTransaction tx = transaccion as SqlTransaction;
                return tx != null && tx.Connection != null ? tx : null;
            }
        }

        /// <summary>Opens a connection of its own and begins a transaction on it.</summary>
        public IDbTransaction CrearTransaccion()
        {
            SqlConnection conexion = new SqlConnection(cadenaConexion);
            conexion.Open();
            transaccion = conexion.BeginTransaction();
            return transaccion;
        }

        public IDbCommand CrearComando(string sql, CommandType tipo)
        {
            SqlCommand comando = new SqlCommand(sql);
            comando.CommandType = tipo;
            comando.CommandTimeout = 300;
            SqlTransaction tx = TransaccionAbierta;
            if (tx != null)
            {
                comando.Connection = tx.Connection;
                comando.Transaction = tx;
            }
            else
            {
                comando.Connection = new SqlConnection(cadenaConexion);
            }
            return comando;
        }

        /// <summary>Fills dt (empty or already shaped) with what ComandoSelect returns.</summary>
        public void Recuperar(DataTable dt)
        {
            using (SqlDataAdapter adaptador = new SqlDataAdapter(Preparar(ComandoSelect)))
            {
                adaptador.Fill(dt);
            }
        }

        public int EjecutarNoQuery(IDbCommand comando)
        {
            return Ejecutar(comando, c => c.ExecuteNonQuery());
        }

        public object EjecutarEscalar(IDbCommand comando)
        {
            return Ejecutar(comando, c => c.ExecuteScalar());
        }

        /// <summary>Inserts, updates and deletes the changed rows of dt in the table that dt.TableName names.</summary>
        public void Grabar(DataTable dt)
        {
            Grabar(dt, true, true, true);
        }

        /// <summary>
        /// Saves the rows of dt by their state, for the kinds of change that the flags allow: Added rows are
        /// inserted (AutoIncrement columns and null values left to the database: its identity columns and
        /// defaults), Modified rows updated and Deleted rows
        /// deleted, both found by the table's PrimaryKey. Only the columns that the database table has
        /// are written. Each saved row is accepted.
        /// </summary>
        public void Grabar(DataTable dt, bool insertar, bool actualizar, bool eliminar)
        {
            List<DataColumn> columnas = null;
            foreach (DataRow fila in new List<DataRow>(dt.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)))
            {
                DataRowState estado = fila.RowState;
                if ((estado == DataRowState.Added && !insertar) || (estado == DataRowState.Modified && !actualizar) || (estado == DataRowState.Deleted && !eliminar))
                    continue;
                if (columnas == null)
                    columnas = ColumnasDeLaTabla(dt);

                SqlCommand comando = (SqlCommand)CrearComando("", CommandType.Text);
                StringBuilder sql = new StringBuilder();
                int n = 0;
                if (estado == DataRowState.Added)
                {
                    StringBuilder valores = new StringBuilder();
                    foreach (DataColumn c in columnas)
                    {
                        if (c.AutoIncrement || fila[c, DataRowVersion.Current] == DBNull.Value) continue;
                        if (n > 0) { sql.Append(", "); valores.Append(", "); }
                        sql.Append("[").Append(c.ColumnName).Append("]");
                        valores.Append(Parametro(comando, n++, fila[c, DataRowVersion.Current]));
                    }
                    comando.CommandText = "INSERT INTO " + dt.TableName + " (" + sql + ") VALUES (" + valores + ")";
                }
                else
                {
                    if (estado == DataRowState.Modified)
                    {
                        foreach (DataColumn c in columnas)
                        {
                            if (c.AutoIncrement) continue;
                            sql.Append(n > 0 ? ", " : "UPDATE " + dt.TableName + " SET ");
                            sql.Append("[").Append(c.ColumnName).Append("] = ").Append(Parametro(comando, n++, fila[c, DataRowVersion.Current]));
                        }
                    }
                    else
                    {
                        sql.Append("DELETE FROM " + dt.TableName);
                    }
                    if (dt.PrimaryKey.Length == 0)
                        throw new InvalidOperationException("La tabla " + dt.TableName + " no tiene clave primaria para actualizar o eliminar.");
                    string y = " WHERE ";
                    foreach (DataColumn c in dt.PrimaryKey)
                    {
                        sql.Append(y).Append("[").Append(c.ColumnName).Append("] = ").Append(Parametro(comando, n++, fila[c, DataRowVersion.Original]));
                        y = " AND ";
                    }
                    comando.CommandText = sql.ToString();
                }
                EjecutarNoQuery(comando);
                fila.AcceptChanges();
            }
        }

        /// <summary>The columns of dt that the database table has (read with a SELECT TOP 0).</summary>
        private List<DataColumn> ColumnasDeLaTabla(DataTable dt)
        {
            DataTable esquema = new DataTable();
            IDbCommand anterior = ComandoSelect;
            ComandoSelect = CrearComando("SELECT TOP 0 * FROM " + dt.TableName, CommandType.Text);
            try
            {
                Recuperar(esquema);
            }
            finally
            {
                ComandoSelect = anterior;
            }
            List<DataColumn> columnas = new List<DataColumn>();
            foreach (DataColumn c in dt.Columns)
                if (esquema.Columns.Contains(c.ColumnName))
                    columnas.Add(c);
            return columnas;
        }

        private static string Parametro(SqlCommand comando, int n, object valor)
        {
            string nombre = "@p" + n;
            comando.Parameters.AddWithValue(nombre, valor ?? DBNull.Value);
            return nombre;
        }

        /// <summary>Points a command that was made outside a transaction at the one that is open now.</summary>
        private SqlCommand Preparar(IDbCommand comando)
        {
            SqlCommand sql = (SqlCommand)comando;
            SqlTransaction tx = TransaccionAbierta;
            if (tx != null && sql.Transaction == null)
            {
                sql.Connection = tx.Connection;
                sql.Transaction = tx;
            }
            else if (sql.Transaction != null && sql.Transaction.Connection == null)
            {
                sql.Transaction = null;
                sql.Connection = new SqlConnection(cadenaConexion);
            }
            return sql;
        }

        private T Ejecutar<T>(IDbCommand comando, Func<SqlCommand, T> ejecutar)
        {
            SqlCommand sql = Preparar(comando);
            bool abrir = sql.Connection.State != ConnectionState.Open;
            if (abrir) sql.Connection.Open();
            try
            {
                return ejecutar(sql);
            }
            finally
            {
                if (abrir) sql.Connection.Close();
            }
        }
    }
}
