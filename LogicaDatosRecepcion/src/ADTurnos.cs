using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Windows.Forms;
using EasySoft.LogicaDatos;
using System.Data.Common;
using EasySoft.Excepciones;

namespace LogicaDatosRecepcion
{
    public class ADTurnos : ADGenerico
    {
        /// <summary>
        /// Shared by every ejecutarSql call, which opens it and closes it again around each fill,
        /// so it is not left open between calls.
        /// </summary>
        public SqlConnection coneccion;
        public ADTurnos(string aplicacion, string  basedatos, string ConexionZalveNor)
            : base(aplicacion, basedatos)
        {
            // Only the third argument feeds this connection; the other two go to the base class.
            coneccion = new SqlConnection(ConexionZalveNor);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding SQL literal, e.g.
        /// O'Brien becomes O''Brien; null stays null.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only a comma-separated list where each item is a quoted literal (optionally
        /// N-prefixed, with '' as an embedded quote) or a run of letters, digits, dots and
        /// underscores, with any whitespace around items.
        /// </summary>
        private static bool EsListaDeValores(string lista)
        {
            if (lista == null)
                return false;
            // Example: "'A1', N'B''C', 42" passes; "'abc" fails when the end is reached inside the
            // quote, and "1;2" fails at the semicolon.
            int i = 0, n = lista.Length;
            while (true)
            {
                while (i < n && char.IsWhiteSpace(lista[i])) i++;
                // The N is skipped only when a quote follows it, so a bare word such as NAME is
                // scanned as an identifier below.
                if (i + 1 < n && (lista[i] == 'N' || lista[i] == 'n') && lista[i + 1] == '\'')
                    i++;
                if (i < n && lista[i] == '\'')
                {
                    i++;
                    while (true)
                    {
                        if (i >= n)
                            return false;
                        if (lista[i] == '\'')
                        {
                            // A doubled quote is content, not the closing quote, so scanning
                            // continues past both characters.
                            if (i + 1 < n && lista[i + 1] == '\'')
                            {
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        i++;
                    }
                }
                else
                {
                    int inicio = i;
                    while (i < n && (char.IsLetterOrDigit(lista[i]) || lista[i] == '.' || lista[i] == '_')) i++;
                    // An empty item makes the whole list invalid, which covers an empty string,
                    // ",1" and a trailing comma as in "1,".
                    if (i == inicio)
                        return false;
                }
                while (i < n && char.IsWhiteSpace(lista[i])) i++;
                if (i == n)
                    return true;
                if (lista[i] != ',')
                    return false;
                i++;
            }
        }

        public DataTable Turno(string turno)
        {
            DataTable tabla = new DataTable("TBL_TURNOSBC");
            try
            {
                string consulta = "SELECT * FROM dbo.TBL_TURNOSBC WITH(NOLOCK) WHERE NUMERO_TURNO='" + EscaparTexto(turno) + "'";
                this.ComandoSelect = this.CrearComando(consulta, CommandType.Text);
                Recuperar(tabla);
                return tabla;
            }
            catch (Exception exception)
            {
                // Rewraps with the same message and keeps the original as InnerException.
                throw new Exception(exception.Message, exception);
            }
        }

        public DataTable TurnoDetalle(string turno)
        {
            DataTable tabla = new DataTable("TBL_TURNODETALLE");
            try
            {
                string consulta = "SELECT * FROM dbo.TBL_TURNODETALLE WITH(NOLOCK) WHERE NUMERO_TURNO='" + EscaparTexto(turno) + "'";
                this.ComandoSelect = this.CrearComando(consulta, CommandType.Text);
                base.Recuperar(tabla);
                return tabla;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns false instead of throwing, so callers learn of a failure only from the result;
        /// the exception itself is dropped after the rollback.
        /// </summary>
        public bool grabar(DataTable dtTable)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            try
            {
                Grabar(dtTable);
                Transaccion.Commit();
                return true;
            }
            catch (Exception Ex)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                return false;
            }
            finally
            {
                // The transaction's connection is closed whether the save committed or rolled
                // back.
                if (Transaccion != null)
                {
                    if (Transaccion.Connection != null)
                        Transaccion.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Commit runs only after both Grabar calls return, header first; an exception from either
        /// leads to Rollback and false.
        /// </summary>
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            try
            {
                Grabar(dtTableCab);
                Grabar(dtTableDet);
                Transaccion.Commit();
                return true;
            }
            catch (Exception Ex)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                return false;
            }
            finally
            {
                if (Transaccion != null)
                {
                    if (Transaccion.Connection != null)
                        Transaccion.Connection.Close();
                }
            }
        }

        public DataTable TodosLosTurnos(string ocs)
        {
            DataTable tabla = new DataTable("TBL_TURNODETALLE");
            try
            {
                // The list is spliced directly into IN(...), so anything the scanner rejects
                // raises ArgumentException, which is rewrapped below.
                if (!EsListaDeValores(ocs))
                    throw new ArgumentException("Lista de ordenes de compra no valida", "ocs");
                string consulta = "SELECT * FROM dbo.TBL_TURNODETALLE WITH(NOLOCK) WHERE NUMERO_ORDEN_COMPRA in(" + ocs + ") and ESTADO IN ('ASIGNADO','ATENDIDO')";
                this.ComandoSelect = this.CrearComando(consulta, CommandType.Text);
                Recuperar(tabla);
                return tabla;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
        }

        public DataTable BuscarOC(string proveedor, string oc)
        {
            DataTable tabla = new DataTable("tbl_mesacompras");
            try
            {
                // A null proveedor or oc throws here from Equals and surfaces as the rewrapped
                // exception; an empty string means no filter.
                if (!proveedor.Equals(""))
                    proveedor = " WHERE oc.numero_idproveedor='" + EscaparTexto(proveedor) + "' ";
                if (!oc.Equals(""))
                {
                    // proveedor was already replaced by its WHERE text when non-empty, so this
                    // test picks WHERE for a lone order number and AND after a supplier filter.
                    if (proveedor.Equals(""))
                        oc = " WHERE oc.numero_orden_compra='" + EscaparTexto(oc) + "'";
                    else
                        oc = " and oc.numero_orden_compra='" + EscaparTexto(oc) + "'";

                }

                // Example: proveedor "123" and oc "" append " WHERE oc.numero_idproveedor='123' "
                // after the join conditions; with both empty, the query returns at most 25 sent OC
                // orders with no extra filter.
                String sql = " SELECT Top 25 'False' as 'sel'," +
"oc.numero_orden_compra AS 'numero_orden_compra'," +
"p.nombre_comercial AS 'nombre_comercial'," +
"COUNT(ocd.codigo_producto)cantidad," +
"oc.total " +
" FROM dbo.tbl_mesacompras oc WITH(NOLOCK) " +
  " INNER JOIN dbo.tbl_mesacompras_detalle ocd WITH(NOLOCK) " +
  " ON oc.numero_orden_compra = ocd.numero_orden_compra AND oc.compania = ocd.compania AND oc.tipo = ocd.tipo" +
  " and oc.oficina_org = ocd.oficina_org AND oc.idbodega_org = ocd.idbodega_org " +
" inner join dbo.tbl_proveedores p with(nolock) " +
  " ON oc.numero_idproveedor = p.numero_idproveedor and oc.tipo_idproveedor = p.tipo_idproveedor" +
    " AND oc.tipo='OC' AND oc.estado='ENVIADA' " +proveedor + oc+
" GROUP BY oc.numero_orden_compra,p.nombre_comercial,oc.total " +
" ORDER BY oc.numero_orden_compra";

                tabla = ejecutarSql(sql, "tbl_mesacompras");
                return tabla;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
        }

        public DataTable ejecutarSql(String sql, string tabla)
        {
            try
            {
                // Closing first keeps Open from failing if the connection was left open; any error
                // from Close is ignored.
                try
                {
                    coneccion.Close();
                }
                catch { }
                DataTable dtResultado = new DataTable(tabla);
                SqlDataAdapter adaptador = new SqlDataAdapter(sql, coneccion);
                coneccion.Open();
                adaptador.Fill(dtResultado);
                coneccion.Close();

                return dtResultado;
            }
            catch
            {

                // The connection is closed before the bare throw, which rethrows the original
                // exception with its stack trace.
                coneccion.Close();
                throw;

            }
        }

    }

}
