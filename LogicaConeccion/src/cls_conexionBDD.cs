/*
 * Wraps one SQL Server connection and runs the reads and transactional writes used to close a
 * cashier's box, record cash movements, adjust discount plans, flag plan inventory rows and store
 * bank deposits. Reads either append FOR XML to a query and load the XML into a DataSet, or fill a
 * DataTable through an adapter. Each write opens the shared connection when it is closed, begins a
 * transaction, runs one batch built as SQL text, commits and closes. A failing statement is rolled
 * back and reported as false, while a failure before the transaction starts is rethrown as a plain
 * Exception. The id lookups close the connection, so callers run them before any transaction
 * begins.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace LogicaConeccion
{
    /// <summary>
    /// One instance owns one SqlConnection and one command field that every method reuses. Each
    /// public method opens the connection if it is closed and closes it again before returning, so
    /// calls on the same instance must not overlap, and a transaction never outlives the public
    /// call that began it.
    /// </summary>
    public class cls_conexionBDD
    {


     
        /// <summary>
        /// Cadena de Conexion
        /// </summary>
        string strConexion = "Data Source=@SERVER;Initial Catalog=@BDD;User ID=@USER;Password=@PASSWORD";
        /// <summary>
        /// Cadena de Conexion final
        /// </summary>
        SqlConnection objCon = null;
        /// <summary>
        /// Generador Consultas
        /// </summary>
        SqlCommand objComand = null;

        /// <summary>
        /// Builds the connection string by replacing each placeholder of the template in turn, then
        /// creates the connection without opening it, so nothing reaches the server until a method
        /// runs. A null argument makes String.Replace remove its placeholder, which leaves that
        /// setting empty.
        /// </summary>
        public cls_conexionBDD(string SERVER, string BDD, string USER, string PASSWORD)
        {
            strConexion = strConexion.Replace("@SERVER", SERVER);
            strConexion = strConexion.Replace("@BDD", BDD);
            strConexion = strConexion.Replace("@USER", USER);
            strConexion = strConexion.Replace("@PASSWORD", PASSWORD);
            // Created once here and then opened, closed and reopened by every method for the life
            // of the instance.
            objCon = new SqlConnection(strConexion);

        }

        /// <summary>
        /// Inicia Conexion con el Servidor
        /// </summary>
        void iniciarConexion()
        {
            // Callers invoke this only when the state is Closed, because Open on a connection that
            // is already open throws.
            try
            {
                objCon.Open();

            }
            catch (Exception)
            {

                // The failure is shown in a message box and not rethrown. The caller therefore
                // continues with a closed connection, and its next command or BeginTransaction
                // throws into the caller's own catch block.
                MessageBox.Show("Error al Abrir la Conexion", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cierre de Conexion con el Servidor
        /// </summary>
       void cerrarConexion() { objCon.Close(); }

        /// <summary>
        /// Duplica las comillas simples de un valor de texto
        /// </summary>
        private static string textoSql(object valor)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal: d'a
            // becomes d''a. Convert.ToString turns null into an empty string, and a DBNull cell
            // also yields an empty string, so a missing cell value is written as ''.
            return Convert.ToString(valor).Replace("'", "''");
        }

        /// <summary>
        /// Ejecutar Sentencias y Procedimientos almacenados
        /// </summary>
        /// <param name="SQLQUERY"></param>
        /// <returns></returns>
        public DataTable EjecturaSQL(string SQLQUERY)
        {

            // Runs a SELECT whose rows come back as XML and returns the first table inferred from
            // that XML. Because FOR XML is appended to the text, the query must end at a point
            // where that clause is allowed. ReadXml infers the schema, so every returned column
            // arrives as a string. The connection is closed before returning, on success and on
            // failure.
            try
            {
                // Each row becomes a dtResultado element under one XML root, so ReadXml builds a
                // table named dtResultado whose columns are the row's child elements. FOR XML PATH
                // leaves out NULL columns by default, so a column that is NULL in every row is
                // missing from the table, and reading it by name throws.
                string elqueryFinal = SQLQUERY + " FOR XML PATH('dtResultado'), ROOT('XML') ";
                objComand = new SqlCommand(elqueryFinal, objCon);
                // The command only needs an open connection when it executes, so opening it after
                // the command is built works.
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                // ExecuteXmlReader expects the query to return one XML stream, which the appended
                // FOR XML clause produces.
                System.Xml.XmlReader lecturaXml = objComand.ExecuteXmlReader();
                DataSet dsResultado = new DataSet();
                dsResultado.ReadXml(lecturaXml); 
                // When the query returns no rows, no element is produced and ReadXml infers no
                // table. In that case an empty DataTable with no columns is returned instead of
                // null.
                if (dsResultado.Tables.Count > 0)
                {
                    cerrarConexion();
                    return dsResultado.Tables[0];
                }
                cerrarConexion();
                return new DataTable();
            }
            catch (Exception ex)
            {
                // Closes the connection only if it is still open, then rethrows with just the
                // original message. The original exception type and stack trace are not carried
                // on, so callers can only catch Exception.
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);

            }

        }

        /// <summary>
        /// Performs the same XML read as EjecturaSQL, but enlisted in a transaction the caller
        /// already began on the shared connection. SqlClient rejects a command that has no
        /// Transaction set while the connection has a pending transaction, which is why the
        /// cash-close loops read through this method. On success the connection stays open so the
        /// caller can keep working in the transaction. The caller owns commit, rollback and
        /// closing.
        /// </summary>
        public DataTable EjecturaSQLTransacccion(string SQLQUERY, SqlTransaction transaccion)
        {

            try
            {
                string elqueryFinal = SQLQUERY + " FOR XML PATH('dtResultado'), ROOT('XML') ";
                // The transaction is attached to the command; without it, the command could not
                // run on this connection while the transaction is pending.
                objComand = new SqlCommand(elqueryFinal, objCon,transaccion);
                // When a transaction is passed, the connection is already open, so this only opens
                // the connection for calls made without one.
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                System.Xml.XmlReader lecturaXml = objComand.ExecuteXmlReader();
                DataSet dsResultado = new DataSet();

                dsResultado.ReadXml(lecturaXml);
                if (dsResultado.Tables.Count > 0)
                {
                   
                    // There is no cerrarConexion here, unlike EjecturaSQL, because closing the
                    // connection would end the caller's transaction.
                    return dsResultado.Tables[0];
                }
                
                return new DataTable();
            }
            catch (Exception ex)
            {
                // On failure the connection is closed, which ends the caller's pending transaction
                // on the server. The message is then rethrown into the caller's catch block.
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);

            }

        }

        /// <summary>
        /// Transaccion Cambio de EnvioPOs
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool cambiarEnvioPos(string sql)
        {
            // Runs the given SQL text in its own transaction. There are three outcomes: true when
            // the batch committed, false when a statement failed and was rolled back, and an
            // exception when the connection or the transaction could not be started.
            try
            {
              
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                // BeginTransaction needs an open connection. If iniciarConexion failed and only
                // showed its message box, this line throws and the outer catch rethrows.
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionUpdate");

                try
                {
                    // The command must carry the transaction, or SqlClient refuses to run it on a
                    // connection that has a pending transaction.
                    objComand = new SqlCommand(sql, objCon,transaccion);
                    objComand.ExecuteNonQuery();
                    // Commit has to come before cerrarConexion, because closing a connection with
                    // a pending transaction rolls it back.
                    transaccion.Commit();

                    // After this Close, the Close calls in the finally block have no effect, since
                    // Close on a closed connection does nothing.
                    cerrarConexion();
                    return true;

                }
                catch
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    // Runs after both commit and rollback. Once a transaction has committed or
                    // rolled back, its Connection property is null. The inner Close therefore only
                    // runs when neither finished, for example when Rollback itself threw. The last
                    // check closes the shared connection in every other case.
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }
            
            
            
            
            
            

                // Reached only after the catch above rolled back. The exception is dropped there
                // and reported to the caller as false.
                return false;
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner block, such as BeginTransaction on a closed
                // connection or a Rollback that threw, and rethrows them as a plain Exception.
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Trasaccion Cambiar EnvioPOs
        /// </summary>
        /// <param name="dtPlanOficina"></param>
        /// <returns></returns>
        public bool cambiarEnvioPos(DataTable dtPlanOficina)
        {
            // Sets ENVIO_POS to 'A' on every listed plan row in one transaction. Each row is
            // matched by plan id, sucursal, oficina, idBodega and origen. All UPDATEs are joined
            // into one batch, so either every row changes or none does.
            try
            {
                string sql = "";
                int cambios = 0;
                // This method's transaction is separate from any other; a call made while another
                // method holds a transaction would have to wait for that call to close the
                // connection first.
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionUpdate");

                try
                {

                    for (int j = 0; j < dtPlanOficina.Rows.Count; j++)
                    {

                        // Each statement starts with a space so the statements stay apart: two
                        // rows give " UPDATE ... origen='x' UPDATE ... origen='y'". Column names
                        // are looked up in the DataTable without regard to case, and each value is
                        // quoted after textoSql doubles its quotes. With zero rows the text stays
                        // empty, ExecuteNonQuery throws, and the method returns false.
                        sql = sql + " UPDATE PLAN_INVENTARIO SET ENVIO_POS='A' where ID_PLAN='" + textoSql(dtPlanOficina.Rows[j]["id_Plan"]) + "' and sucursal='"
                                + textoSql(dtPlanOficina.Rows[j]["SUCURSAL"]) + "' AND OFICINA='"
                                + textoSql(dtPlanOficina.Rows[j]["oficina"]) + "' and idBodega='"
                                + textoSql(dtPlanOficina.Rows[j]["idbodega"]) + "' and origen='"
                                + textoSql(dtPlanOficina.Rows[j]["Origen"]) + "'";
                        cambios++;



                    }
                    // One round trip carries all rows. Any error reported by the batch makes
                    // ExecuteNonQuery throw, and the catch then rolls back every statement the
                    // batch already ran.
                    objComand = new SqlCommand(sql, objCon, transaccion);
                    objComand.ExecuteNonQuery();
                    transaccion.Commit();

                    cerrarConexion();
                    return true;

                }
                catch
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    // Same cleanup as the string overload: a committed or rolled-back transaction
                    // reports a null Connection, so normally only the shared connection is closed
                    // here.
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }
            
            
                // Reached only after a rollback, so false always means no row was changed.
                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Transaccion de Inactivar Plan Oficina
        /// </summary>
        /// <param name="dtPlanOficina">Planes de la oficina a inactivar</param>
        /// <returns>True si todo es correcto, False si no</returns>
        /// <remarks>Fecha: 30-Abril-2015</remarks>
        public bool inactivarPlanOficina(DataTable dtPlanOficina)
        {
            // Sets ESTADO='INACTIVO' together with the modifying user and date on the plan rows
            // flagged for update, all in one transaction. Only rows whose Update cell prints
            // exactly as True are included: a boolean true qualifies, but the text 'true' does
            // not. If no row qualifies, the transaction commits with no statement sent and the
            // method still returns true.
            try
            {
                int cambios = 0;
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionUpdate");

                try
                {
                    string sql = "";
                    for (int j = 0; j < dtPlanOficina.Rows.Count; j++)
                    {
                        // ToString on a bool cell gives 'True' or 'False'. A DBNull cell gives an
                        // empty string and is skipped.
                        if (dtPlanOficina.Rows[j]["Update"].ToString() == "True")
                        {
                            // cambios counts the rows already added. The first statement starts
                            // the text, and later ones are appended after a space. For flags True,
                            // False, True, the batch holds two UPDATEs, for rows 0 and 2.
                            if (cambios == 0)
                            {

                                // UsuarioM and fecha_modificaM are written into every matched plan
                                // row as quoted text, so the date column receives whatever string
                                // the cell holds.
                                sql = "UPDATE PLAN_INVENTARIO SET ESTADO='INACTIVO' , USUARIO_MODIFICA='" +
                                        textoSql(dtPlanOficina.Rows[j]["UsuarioM"]) +
                                        "', fecha_modifica='" + textoSql(dtPlanOficina.Rows[j]["fecha_modificaM"]) +
                                        "' WHERE ID_PLAN='" + textoSql(dtPlanOficina.Rows[j]["id_Plan"]) + "' and oficina='" +
                                        textoSql(dtPlanOficina.Rows[j]["oficina"])
                                        + "' and sucursal='" + textoSql(dtPlanOficina.Rows[j]["Sucursal"]) +
                                       "' and  idbodega='" + textoSql(dtPlanOficina.Rows[j]["idbodega"]) + "' and origen='" +
                                       textoSql(dtPlanOficina.Rows[j]["Origen"]) + "'";
                            }
                            else
                            {

                                sql = sql + " UPDATE PLAN_INVENTARIO SET ESTADO='INACTIVO', USUARIO_MODIFICA='" +
                                    textoSql(dtPlanOficina.Rows[j]["UsuarioM"])
                                        + "', fecha_modifica='" + textoSql(dtPlanOficina.Rows[j]["fecha_modificaM"]) +
                                        "' WHERE ID_PLAN='" + textoSql(dtPlanOficina.Rows[j]["id_Plan"]) + "' and oficina='" +
                                        textoSql(dtPlanOficina.Rows[j]["oficina"])
                                        + "' and sucursal='" + textoSql(dtPlanOficina.Rows[j]["Sucursal"]) +
                                      "' and idbodega='" + textoSql(dtPlanOficina.Rows[j]["idbodega"]) + "' and origen='" +
                                      textoSql(dtPlanOficina.Rows[j]["Origen"]) + "'";
                            }
                            cambios++;
                        }
                    }
                    // Skips the command when no row qualified, since a command with empty text
                    // would throw on execution.
                    if (sql != "")
                    {
                        objComand = new SqlCommand(sql, objCon, transaccion);
                        objComand.ExecuteNonQuery();
                    }
                    // Commit runs even when no statement was sent, which ends the empty
                    // transaction cleanly.
                    transaccion.Commit();

                    cerrarConexion();
                    return true;

                }
                catch (Exception raiz)
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    // Closes the connection whether the batch committed, rolled back or was never
                    // sent.
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }

                // Reached only when a statement or the commit failed and the catch rolled back.
                // The exception itself is discarded.
                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Actualizar Avances Ajustes
        /// </summary>
        /// <param name="valorEfectivo"></param>
        /// <param name="valorCHQ"></param>
        /// <param name="valorOtros"></param>
        /// <param name="valorTotal"></param>
        /// <param name="id_movimiento"></param>
        /// <param name="dtFechaAsiento"></param>
        /// <param name="fechaCierre"></param>
        /// <param name="fechaApertura"></param>
        /// <param name="valorDescuadre"></param>
        /// <param name="Oficina"></param>
        /// <param name="sucursal"></param>
        /// <param name="cuadreDesc"></param>
        /// <param name="usuario"></param>
        /// <param name="id_caja"></param>
        /// <param name="marcado"></param>
        /// <param name="referenciaTransaccion"></param>
        /// <param name="id_movcja"></param>
        /// <returns></returns>
        public bool actualizarAvancesAjustes(decimal valorEfectivo, decimal valorCHQ, decimal valorOtros,
            decimal valorTotal, string id_movimiento, DateTime dtFechaAsiento, DateTime fechaCierre,
            DateTime fechaApertura, decimal valorDescuadre, string Oficina, string sucursal, string cuadreDesc
            , string usuario, string id_caja, string marcado, string referenciaTransaccion, string id_movcja)
        {
            // Closes a cashier's box and its adjustment movements in one transaction. It marks
            // C_CAJAS_PUNTOVENTA, C_CAJAS and C_CAJAS_DIARIO as closed, rewrites the main movement
            // with the counted totals, and turns the CJA movement into the difference entry. Most
            // values go in as parameters, while the dates are written into the text. The sucursal
            // argument is not used by the batch.
            try
            {

                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionUpdate");
                try
                {

                    // Dates are written as text. 'yyyy/MM/dd 00:00:00' gives the date at midnight.
                    // The hour columns append ':' plus the unpadded milliseconds, so 14:05:09 with
                    // 7 ms gives '14:05:09:7' and with 123 ms gives '14:05:09:123'. The '/' and
                    // ':' in these formats are the current culture's separators. The c_movimientos
                    // hour columns take their time from dtFechaAsiento but their milliseconds from
                    // fechaCierre.
                    string sqlws = " UPDATE C_CAJAS_PUNTOVENTA SET fechacierre='" + fechaCierre.ToString("yyyy/MM/dd 00:00:00")
                           + "',horacierre='" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") +  ":" + fechaCierre.Millisecond
                           + "', estado='C',estadocuadre=@cuadreDesc,MontoDescuadre= @valorDescuadre" +
                           "  WHERE id_caja=@id_caja AND codigocaja=@usuario" +
                           "  UPDATE C_CAJAS set EstadoCuadre=@cuadreDesc" +
                           ",ESTADO='C',MontoDescuadre= @valorDescuadre where Agencia=@Oficina and CodigoCaja=@usuario" +
                           "  UPDATE C_CAJAS_DIARIO SET EstadoCuadre = 'C', FechaCierre = '" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "', HoraCierre = '" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond + "', Estado = 'C', MontoDescuadre = 0.00"
                           + "  WHERE Fecha = '" + fechaApertura.ToString("yyyy/MM/dd 00:00:00")
                           + "' AND Agencia = @Oficina AND CodigoCaja = @usuario"
                           +
                           " UPDATE c_movimientos SET valor=@valorTotal,valorEfectivo=@valorEfectivo,fechaproceso='"
                           + dtFechaAsiento.ToString("yyyy/MM/dd 00:00:00") + "',horaproceso='" + dtFechaAsiento.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond + " ',marcado=@marcado" +
                           ",valorchq=@valorCHQ, valorotros=@valorOtros,fechavalor='" + dtFechaAsiento.ToString("yyyy/MM/dd 00:00:00")
                           + "',fecha_rev='" + dtFechaAsiento.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond + "' " +
                           " WHERE ID_MOVIMIENTO=@id_movimiento" +
                           " UPDATE c_movimientos SET referenciatransaccion=@referenciaTransaccion, valor=@valorDescuadre,valorEfectivo=" +
                           "@valorEfectivoDescuadre,fechaproceso='" + dtFechaAsiento.ToString("yyyy/MM/dd 00:00:00") +
                           "',horaproceso='" + dtFechaAsiento.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond + " ',marcado='N',valorchq=0" +
                           ", valorotros=0 " +
                           " WHERE CODIGOTRANSACCION='CJA' and ID_MOVIMIENTO=@id_movcja";

                    // All five statements share one parameter list. @cuadreDesc, @usuario,
                    // @Oficina and @valorDescuadre are each read by more than one statement.
                    objComand = new SqlCommand(sqlws, objCon, transaccion);
                    // Null strings are sent as empty strings, because SqlClient treats a parameter
                    // whose value is null as not supplied and the command fails.
                    objComand.Parameters.AddWithValue("@cuadreDesc", cuadreDesc ?? "");
                    objComand.Parameters.AddWithValue("@valorDescuadre", valorDescuadre);
                    objComand.Parameters.AddWithValue("@id_caja", id_caja ?? "");
                    objComand.Parameters.AddWithValue("@usuario", usuario ?? "");
                    objComand.Parameters.AddWithValue("@Oficina", Oficina ?? "");
                    objComand.Parameters.AddWithValue("@valorTotal", valorTotal);
                    objComand.Parameters.AddWithValue("@valorEfectivo", valorEfectivo);
                    objComand.Parameters.AddWithValue("@marcado", marcado ?? "");
                    objComand.Parameters.AddWithValue("@valorCHQ", valorCHQ);
                    objComand.Parameters.AddWithValue("@valorOtros", valorOtros);
                    objComand.Parameters.AddWithValue("@id_movimiento", id_movimiento ?? "");
                    objComand.Parameters.AddWithValue("@referenciaTransaccion", referenciaTransaccion ?? "");
                    // The CJA movement keeps the signed difference in valor and its absolute size
                    // in valorEfectivo. A difference of -12.50 is stored as -12.50 and 12.50.
                    objComand.Parameters.AddWithValue("@valorEfectivoDescuadre", Math.Abs(valorDescuadre));
                    objComand.Parameters.AddWithValue("@id_movcja", id_movcja ?? "");
                    // A failure in any of the five statements makes this throw, and the catch
                    // below rolls back the whole batch.
                    objComand.ExecuteNonQuery();
                    transaccion.Commit();

                    cerrarConexion();
                    return true;
                }
                catch (Exception ex)
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    // The shared connection is left closed on every path out of this method.
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }




                // False means the five statements were rolled back together. No partial close is
                // left behind.
                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }


        }

        /// <summary>
        /// Actualizar Avances Ajustes con los nuevos planes creados
        /// </summary>
        /// <param name="valorEfectivo"></param>
        /// <param name="valorCHQ"></param>
        /// <param name="valorOtros"></param>
        /// <param name="valorTotal"></param>
        /// <param name="id_movimiento"></param>
        /// <param name="dtFechaAsiento"></param>
        /// <param name="fechaCierre"></param>
        /// <param name="fechaApertura"></param>
        /// <param name="valorDescuadre"></param>
        /// <param name="Oficina"></param>
        /// <param name="sucursal"></param>
        /// <param name="cuadreDesc"></param>
        /// <param name="usuario"></param>
        /// <param name="id_caja"></param>
        /// <param name="marcado"></param>
        /// <param name="referenciaTransaccion"></param>
        /// <param name="id_movcja"></param>
        /// <param name="ID_PLANEFECTIVO"></param>
        /// <param name="ID_PLANCHEQUE"></param>
        /// <param name="ID_PLANEFECTIVOSF"></param>
        /// <param name="ID_PLANCHEQUESF"></param>
        /// <param name="cedulaUsuario"></param>
        /// <param name="valDescuadre"></param>
        /// <param name="valDescuadreCHQ"></param>
        /// <param name="valDescuadreOtros"></param>
        /// <param name="valDescuadreEfectivo"></param>
        /// <param name="margenDiferencia"></param>
        /// <param name="fechaCaja"></param>
        /// <param name="nombreCajero"></param>
        /// <param name="ApellidoCajero"></param>
        /// <returns></returns>
        public bool actualizarAvancesAjustes(decimal valorEfectivo, decimal valorCHQ, decimal valorOtros,
        decimal valorTotal, string id_movimiento, DateTime dtFechaAsiento, DateTime fechaCierre,
        DateTime fechaApertura, decimal valorDescuadre, string Oficina, string sucursal, string cuadreDesc
        , string usuario, string id_caja, string marcado, string referenciaTransaccion, string id_movcja,
            string ID_PLANEFECTIVO, string ID_PLANCHEQUE, string ID_PLANEFECTIVOSF, string ID_PLANCHEQUESF,
            string cedulaUsuario, decimal valDescuadre, decimal valDescuadreCHQ, decimal valDescuadreOtros, decimal valDescuadreEfectivo, decimal margenDiferencia,
            string fechaCaja, string nombreCajero, string ApellidoCajero)
        {
            // Performs the same box close as the shorter overload, then settles the cashier's
            // discount plans for the cash and cheque shortage. It updates existing plans or
            // inserts new ones, and finally rewrites the CJA movement with a reference that
            // records which plans were touched. Everything after the id lookups runs as one text
            // batch in one transaction. Here the values are concatenated into the SQL text rather
            // than passed as parameters.
            int actualizadoBD = 0, detalleDSCTOMax, cabeceraDSCTOMax, item;
            decimal valorDSCefectivo = 0, valorDSCchq = 0;
            try
            {
                // fechaCaja is parsed with the current culture and is also reused, unchanged, as
                // text in the inserted plan rows.
                DateTime fecha = DateTime.Parse(fechaCaja);
                // Hour and minute are not zero-padded, so 9:05 gives '9:5:00'. The seconds are
                // always 00.
                string horaPlanGenerado = fecha.Hour + ":" + fecha.Minute + ":00";
                // Both next-id lookups run before the transaction starts, because each one closes
                // the shared connection when it finishes, which would end a pending transaction.
                // The ids are therefore read outside this transaction.
                detalleDSCTOMax = ObtenerMaxDetalleDcto(sucursal, Oficina);
                cabeceraDSCTOMax = ObtenerMaxCabeceraDcto(sucursal, Oficina);
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionUpdate");
                try
                {

                    // Only these five strings are quote-escaped. sucursal, cedulaUsuario, the
                    // cashier's names and the id arguments go into the text as received. id_caja,
                    // id_movimiento and id_movcja are placed without quotes, so they must be
                    // numeric text.
                    usuario = textoSql(usuario);
                    Oficina = textoSql(Oficina);
                    cuadreDesc = textoSql(cuadreDesc);
                    marcado = textoSql(marcado);
                    referenciaTransaccion = textoSql(referenciaTransaccion);
                    // Builds the same four statements as the parameterized overload, with the
                    // values concatenated. Decimals are written in the current culture's format,
                    // so each one reads as a single SQL number only where the decimal separator is
                    // '.'.
                    string sqlws = " UPDATE C_CAJAS_PUNTOVENTA SET fechacierre='" + fechaCierre.ToString("yyyy/MM/dd 00:00:00")
                           + "',horacierre='" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond
                           + "', estado='C',estadocuadre='" + cuadreDesc + "',MontoDescuadre= " + valorDescuadre +
                           "  WHERE id_caja=" + id_caja + " AND codigocaja='" + usuario + "'" +
                           "  UPDATE C_CAJAS set EstadoCuadre='" + cuadreDesc +
                           "',ESTADO='C',MontoDescuadre= " + valorDescuadre + " where Agencia='" + Oficina + "' and CodigoCaja='" + usuario
                           + "'" +
                           "  UPDATE C_CAJAS_DIARIO SET EstadoCuadre = 'C', FechaCierre = '" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "', HoraCierre = '" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond + "', Estado = 'C', MontoDescuadre = 0.00" +
                             "  WHERE Fecha = '" + fechaApertura.ToString("yyyy/MM/dd 00:00:00") +
                             "' AND Agencia = '" + Oficina + "' AND CodigoCaja = '" + usuario + "'" +
                           " UPDATE c_movimientos SET valor=" + valorTotal +
                            ",valorEfectivo=" + valorEfectivo + ",fechaproceso='" + dtFechaAsiento.ToString("yyyy/MM/dd 00:00:00") +
                            "',horaproceso='" + dtFechaAsiento.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond + " ',marcado='" + marcado +
                            "',valorchq=" + valorCHQ + ", valorotros=" + valorOtros + ",fechavalor='" + dtFechaAsiento.ToString("yyyy/MM/dd 00:00:00") +
                            "',fecha_rev='" + dtFechaAsiento.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond + "' " +
                            " WHERE ID_MOVIMIENTO=" + id_movimiento;

                    // Saves the shortage amounts. The DESCONTADA branch may zero them for its own
                    // statements, but the SF branch and the final movement update must see the
                    // values as received.
                    valorDSCefectivo = valDescuadreEfectivo;
                    valorDSCchq = valDescuadreCHQ;

                    // This branch runs only when both plan ids are non-empty and neither is -1.
                    // int.Parse throws on non-numeric text, which lands in the catch and rolls
                    // back. For an id of 0 a new plan is inserted; for any other id, the plan with
                    // that id is updated.
                    if (ID_PLANEFECTIVO != "" && ID_PLANCHEQUE != "")
                    {
                        int efectivo = int.Parse(ID_PLANEFECTIVO);
                        int cheq = int.Parse(ID_PLANCHEQUE);
                        if (efectivo != -1 && cheq != -1)
                        {
                            // The reference receives the marker before either plan part. Existing
                            // plans then add their own id and new plans add the id they were
                            // given.
                            referenciaTransaccion += "|DESCONTADA";
                            // For an existing cash plan, a surplus counts as no discount, and so
                            // does a shortage within margenDiferencia. With a margin of 1.00,
                            // +2.00 and -0.75 both become 0, while -3.20 stays -3.20.
                            if (efectivo != 0)
                            {
                                if (valDescuadreEfectivo > 0)
                                {
                                    valDescuadreEfectivo = 0;
                                }
                                else if (Math.Abs(valDescuadreEfectivo) <= margenDiferencia)
                                {
                                    valDescuadreEfectivo = 0;
                                }
                                
                                
                                // USE switches the rest of the batch to the database that holds
                                // the plan tables; the final movement update switches back with
                                // its own USE. The header's TOTALDSC and the detail's VALDSC
                                // matching CEDULA=cedulaUsuario are set to the adjusted amount,
                                // and ENVIO_POS becomes 'A'.
                                sqlws = sqlws + " Use [EasyGestionEmpresarial] UPDATE PLAN_DESCUENTOCAB SET TOTALDSC=" + valDescuadreEfectivo.ToString() +
                                    " ,ENVIO_POS='A'  WHERE ID_PLAN=" + ID_PLANEFECTIVO + " AND SUCURSAL='" +
                                    sucursal + "' AND OFICINA='" + Oficina + "' AND TIPO='DC' AND IDBODEGA='" + Oficina + "'" +
                                    "  UPDATE  PLAN_DESCUENTODET SET VALDSC=" + valDescuadreEfectivo.ToString() + " WHERE ID_PLAN=" + ID_PLANEFECTIVO +
                                    " AND SUCURSAL='" +  sucursal + "' AND OFICINA='" + Oficina +
                                    "' AND CEDULA='" + cedulaUsuario +
                                    "' AND TIPO='DC' AND IDBODEGA='" + Oficina + "' ";

                                // The cash part is appended as |id;. A reference REF with cash
                                // plan 15 becomes REF|DESCONTADA|15;.
                                referenciaTransaccion = referenciaTransaccion +   "|" + ID_PLANEFECTIVO + ";";
                            }
                            else
                            {
                                // Without a cash plan, a new plan is created only for a shortage
                                // larger than the margin. A surplus or a small shortage adds |0;
                                // to the reference instead.
                                if (valDescuadreEfectivo < 0)
                                {
                                    if (Math.Abs(valDescuadreEfectivo) > margenDiferencia)
                                    {
                                        // Inserts a header and one detail line at 100.00 for the
                                        // cashier. Both are keyed by the next header id and carry
                                        // the signed shortage, and the header ends with 'PV'. No
                                        // column list is given, so the values follow the tables'
                                        // own column order. The detail row's first value is the
                                        // header id.
                                        sqlws = sqlws + "use [EasyGestionEmpresarial] INSERT INTO PLAN_DESCUENTOCAB VALUES(" +
                                       cabeceraDSCTOMax + ",'" + sucursal + "','" + Oficina + "','" + fechaCaja + "','" + horaPlanGenerado + "','"
                                       + usuario + "','" + fechaCaja + "','A'," + valDescuadreEfectivo + ",'DC','A','" + Oficina + "'," + "'PV') " +
                                       "  INSERT INTO PLAN_DESCUENTODET VALUES(" + cabeceraDSCTOMax + ",'" + sucursal + "','" + Oficina + "','"
                                       + cedulaUsuario + "','" + nombreCajero + "','" + ApellidoCajero + "',100.00,'A'," + valDescuadreEfectivo + ",'DC','" + Oficina + "') ";

                                        // The new header id goes into the reference, and both
                                        // counters advance, so a plan inserted later in this batch
                                        // gets the next id.
                                        referenciaTransaccion = referenciaTransaccion + "|" + cabeceraDSCTOMax + ";";
                                        cabeceraDSCTOMax++;
                                        detalleDSCTOMax++;
                                    }
                                    else
                                    {
                                        referenciaTransaccion = referenciaTransaccion + "|0;";
                                    }
                                }
                                else
                                {
                                    referenciaTransaccion = referenciaTransaccion + "|0;";
                                }	
                            }

                            if (cheq != 0)
                            {
                                // A cheque surplus becomes 0. Unlike cash, no margin is applied to
                                // cheque shortages.
                                if (valDescuadreCHQ > 0) valDescuadreCHQ =0;

                                // The same header and detail update as for cash, applied to the
                                // existing cheque plan with the cheque amount.
                                sqlws = sqlws + " use[EasyGestionEmpresarial] UPDATE PLAN_DESCUENTOCAB SET TOTALDSC=" + valDescuadreCHQ.ToString() +
                                    " ,ENVIO_POS='A'  WHERE ID_PLAN=" + ID_PLANCHEQUE + " AND SUCURSAL='" +
                                    sucursal +  "' AND OFICINA='" + Oficina + "' AND TIPO='DC' AND IDBODEGA='" + Oficina + "'" +
                                    "  UPDATE  PLAN_DESCUENTODET SET VALDSC=" + valDescuadreCHQ.ToString() + " WHERE ID_PLAN=" + ID_PLANCHEQUE +
                                    " AND SUCURSAL='" +  sucursal +
                                    "' AND OFICINA='" + Oficina + "' AND CEDULA='" + cedulaUsuario +
                                    "' AND TIPO='DC' AND IDBODEGA='" + Oficina + "' ";
                                // The cheque part is appended with no leading separator, so cash
                                // plan 15 and cheque plan 16 give REF|DESCONTADA|15;16.
                                referenciaTransaccion = referenciaTransaccion + ID_PLANCHEQUE;
                            }
                            else
                            {
                                // The first test is implied by the second, so only a negative
                                // cheque amount creates a plan. Otherwise '0' ends the reference,
                                // as in REF|DESCONTADA|15;0.
                                if (valDescuadreCHQ != 0 && valDescuadreCHQ < 0)
                                {
                                    sqlws = sqlws + "use [EasyGestionEmpresarial] INSERT INTO PLAN_DESCUENTOCAB VALUES(" +
                                    cabeceraDSCTOMax + ",'" + sucursal + "','" + Oficina + "','" + fechaCaja + "','" + horaPlanGenerado + "','"
                                    + usuario + "','" + fechaCaja + "','A'," + valDescuadreCHQ + ",'DC','A','" + Oficina + "'," + "'PV') " +
                                    "  INSERT INTO PLAN_DESCUENTODET VALUES(" + cabeceraDSCTOMax + ",'" + sucursal + "','" + Oficina + "','"
                                    + cedulaUsuario + "','" + nombreCajero + "','" + ApellidoCajero + "',100.00,'A'," + valDescuadreCHQ + ",'DC','" + Oficina + "') ";
                                    referenciaTransaccion = referenciaTransaccion +  cabeceraDSCTOMax;
                                    cabeceraDSCTOMax++;
                                    detalleDSCTOMax++;

                                }
                                else
                                {
                                    referenciaTransaccion = referenciaTransaccion + "0" ;
                                }
                            }
                        }

                    }
                    // Restores the amounts saved before the DESCONTADA branch. The SF plans and
                    // the final movement then use the original shortages, even when that branch
                    // zeroed them.
                    valDescuadreEfectivo = valorDSCefectivo ;
                    valDescuadreCHQ = valorDSCchq ;

                    // The SF branch follows the same parse and -1 rules but adds |SF| to the
                    // reference and applies no sign or margin test: an id of 0 always inserts a
                    // plan, even for a zero or positive amount. With both SF ids 0 and a next id
                    // of 21, the reference gains |SF|21;22.
                    if (ID_PLANEFECTIVOSF != "" && ID_PLANCHEQUESF != "")
                    {
                        int efectivoSF = int.Parse(ID_PLANEFECTIVOSF);
                        int chequeSF = int.Parse(ID_PLANCHEQUESF);
                        if (efectivoSF!=-1 && chequeSF!=-1)
                        {
                            referenciaTransaccion = referenciaTransaccion + "|SF|";
                            if (efectivoSF != 0)
                            {
                                sqlws = sqlws + " Use [EasyGestionEmpresarial] UPDATE PLAN_DESCUENTOCAB SET TOTALDSC=" + valDescuadreEfectivo.ToString() +
                                    " ,ENVIO_POS='A'  WHERE ID_PLAN=" + ID_PLANEFECTIVOSF + " AND SUCURSAL='" +
                                    sucursal + "' AND OFICINA='" + Oficina + "' AND TIPO='DC' AND IDBODEGA='" + Oficina + "'" +
                                    "  UPDATE  PLAN_DESCUENTODET SET VALDSC=" + valDescuadreEfectivo.ToString() + " WHERE ID_PLAN=" + ID_PLANEFECTIVOSF +
                                    " AND SUCURSAL='" + sucursal + "' AND OFICINA='" + Oficina +
                                     "' AND CEDULA='" + cedulaUsuario +
                                    "' AND TIPO='DC' AND IDBODEGA='" + Oficina + "' ";
                                // The cash id is followed by ';', and the cheque id comes next
                                // with no separator, matching the DESCONTADA layout.
                                referenciaTransaccion = referenciaTransaccion + ID_PLANEFECTIVOSF + ";";

                            }
                            else
                            {
                                // The inserted header ends with an empty value instead of 'PV',
                                // which is the only difference from the DESCONTADA insert.
                                sqlws = sqlws + "use [EasyGestionEmpresarial] INSERT INTO PLAN_DESCUENTOCAB VALUES(" +
                                   cabeceraDSCTOMax + ",'" + sucursal + "','" + Oficina + "','" + fechaCaja + "','" + horaPlanGenerado + "','"
                                   + usuario + "','" + fechaCaja + "','A'," + valDescuadreEfectivo + ",'DC','A','" + Oficina + "'," + "'') " +
                                   "  INSERT INTO PLAN_DESCUENTODET VALUES(" + cabeceraDSCTOMax + ",'" + sucursal + "','" + Oficina + "','"
                                   + cedulaUsuario + "','" + nombreCajero + "','" + ApellidoCajero + "',100.00,'A'," + valDescuadreEfectivo + ",'DC','" + Oficina + "') ";
                                referenciaTransaccion = referenciaTransaccion + cabeceraDSCTOMax + ";";
                                // Advancing the counter here lets the SF cheque insert below take
                                // the following id.
                                cabeceraDSCTOMax++;
                                detalleDSCTOMax++;
                            }
                            if (chequeSF != 0)
                            {
                                sqlws = sqlws + " use [EasyGestionEmpresarial] UPDATE PLAN_DESCUENTOCAB SET TOTALDSC=" + valDescuadreCHQ.ToString() +
                                    " ,ENVIO_POS='A'  WHERE ID_PLAN=" + ID_PLANCHEQUESF + " AND SUCURSAL='" +
                                    sucursal + "' AND OFICINA='" + Oficina + "' AND TIPO='DC' AND IDBODEGA='" + Oficina + "'" +
                                    "  UPDATE  PLAN_DESCUENTODET SET VALDSC=" + valDescuadreCHQ.ToString() + " WHERE ID_PLAN=" + ID_PLANCHEQUESF +
                                    " AND SUCURSAL='" + sucursal + "' AND OFICINA='" + Oficina +
                                    "' AND CEDULA='" + cedulaUsuario +
                                    "' AND TIPO='DC' AND IDBODEGA='" + Oficina + "' ";
                                referenciaTransaccion = referenciaTransaccion + ID_PLANCHEQUESF;

                            }
                            else
                            {
                                sqlws = sqlws + "use [EasyGestionEmpresarial] INSERT INTO PLAN_DESCUENTOCAB VALUES(" +
                                   cabeceraDSCTOMax + ",'" + sucursal + "','" + Oficina + "','" + fechaCaja + "','" + horaPlanGenerado + "','"
                                   + usuario + "','" + fechaCaja + "','A'," + valDescuadreCHQ + ",'DC','A','" + Oficina + "'," + "'') " +
                                   "  INSERT INTO PLAN_DESCUENTODET VALUES(" + cabeceraDSCTOMax + ",'" + sucursal + "','" + Oficina + "','"
                                   + cedulaUsuario + "','" + nombreCajero + "','" + ApellidoCajero + "',100.00,'A'," + valDescuadreCHQ + ",'DC','" + Oficina + "') ";
                                referenciaTransaccion = referenciaTransaccion + cabeceraDSCTOMax;
                                cabeceraDSCTOMax++;
                                detalleDSCTOMax++;
                            }


                        }

                    }


                    // The USE switches back before the CJA movement is rewritten. The movement
                    // gets the grown reference, the signed difference in valor, the restored cash
                    // and cheque amounts, valDescuadreOtros, and marcado reset to 'N'.
                    sqlws = sqlws +
                           "use [EasyPagos]" +
                           " UPDATE c_movimientos SET referenciatransaccion='" + referenciaTransaccion + "', valor=" + valorDescuadre + ",valorEfectivo=" +
                               valDescuadreEfectivo + ",fechaproceso='" + dtFechaAsiento.ToString("yyyy/MM/dd 00:00:00") +
                               "',horaproceso='" + dtFechaAsiento.ToString("yyyy/MM/dd HH:mm:ss") + ":" + fechaCierre.Millisecond + " ',marcado='N',valorchq=" + valDescuadreCHQ +
                               ", valorotros= " + valDescuadreOtros +
                               " WHERE CODIGOTRANSACCION='CJA' and ID_MOVIMIENTO=" + id_movcja;

                    // One command carries every statement built above, so any failure rolls back
                    // the box close together with the plan changes.
                    objComand = new SqlCommand(sqlws, objCon, transaccion);
                    objComand.ExecuteNonQuery();
                    transaccion.Commit();

                    cerrarConexion();
                    return true;
                }
                catch (Exception ex)
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    // Runs whether the combined batch committed or rolled back, so the shared
                    // connection is never left open after this method.
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }




                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }


        }

        /// <summary>
        /// Transaccion Graba  las Cabeceras y Detalles de la Cajas y la distintas transacciones
        /// </summary>
        /// <param name="fechaCierre"></param>
        /// <param name="oficina"></param>
        /// <param name="sucursal"></param>
        /// <param name="usuario"></param>
        /// <param name="ipcliente"></param>
        /// <param name="id_log_ref"></param>
        /// <param name="id_caja"></param>
        /// <param name="valortotal"></param>
        /// <param name="totalEfec"></param>
        /// <param name="totalcheq"></param>
        /// <param name="totalVoch"></param>
        /// <param name="valorDescuadre"></param>
        /// <param name="refDescuadre"></param>
        /// <param name="cuadreDesc"></param>
        /// <param name="fechaApertura"></param>
        /// <param name="fechaActual"></param>
        /// <returns></returns>
        public bool grabarCajas(DateTime fechaCierre, string oficina, string sucursal, string usuario, string ipcliente,
            string id_log_ref, string id_caja, decimal valortotal, decimal totalEfec, decimal totalcheq, decimal totalVoch
        ,decimal valorDescuadre,string refDescuadre,string cuadreDesc,DateTime fechaApertura,DateTime fechaActual)
        
        {
            // Closes the cashier's current box. In the same transaction, it also closes every
            // session found in the log on a day strictly between fechaApertura and fechaActual.
            // The current close writes the box and daily state, clears the cash count for the
            // opening date, logs a CUADRE and a CIERRE entry, and inserts the totals movement and
            // the CJA difference movement. Each earlier session gets its difference recomputed
            // from its own movements. All reads happen first, and every write goes out in one
            // final batch.
            try
            {

                // Days counts whole days only. An opening 3 days and 5 hours before fechaActual
                // gives 3, so the loop below visits fechaApertura plus 1 and plus 2 days. With 0
                // or 1 days, the loop is skipped.
                TimeSpan diasFecha = fechaActual - fechaApertura;
                int dias = diasFecha.Days;
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionInset");
                try
                {
                    // Only usuario, oficina and cuadreDesc are quote-escaped. id_caja and
                    // id_log_ref are placed unquoted and must be numeric text. sucursal, ipcliente
                    // and refDescuadre go in as received.
                    usuario = textoSql(usuario);
                    oficina = textoSql(oficina);
                    cuadreDesc = textoSql(cuadreDesc);
                    // The hour columns here carry no milliseconds suffix, unlike
                    // actualizarAvancesAjustes. The first C_MOVIMIENTOS row holds the totals: cash
                    // in ValorEfectivo, cheques in ValorCHQ and totalVoch in ValorOtros. The
                    // second is the CJA row, with the signed difference in Valor, its absolute
                    // value in ValorEfectivo, and refDescuadre as its reference. Both log rows and
                    // both movements use the upper-cased user.
                    string sql = " UPDATE C_CAJAS_PUNTOVENTA SET fechacierre='" + fechaCierre.ToString("yyyy/MM/dd 00:00:00")
                           + "',horacierre='" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "', estado='C'"
                           +",estadocuadre='"+cuadreDesc+"',MontoDescuadre= "+valorDescuadre+"  WHERE id_caja=" + id_caja + " AND codigocaja='" + usuario + "'" +
                           "  UPDATE C_CAJAS set EstadoCuadre='" + cuadreDesc 
                           + "',ESTADO='C',MontoDescuadre= " + valorDescuadre +" where Agencia='" + oficina + "' and CodigoCaja='" + usuario + "'" +
                           "  UPDATE C_CAJAS_EFECTIVO SET Cantidad = 0, Monto = 0.00," +
					       "CantidadCierre = 0, CantidadDescuadre = 0, MontoDescuadre = 0.00, MontoCierre = 0.00"+
                           "  WHERE Agencia = '" + oficina+ "' AND CodigoCaja = '" + usuario+
                           "' AND FechaProceso = '" + fechaApertura.ToString("yyyy/MM/dd 00:00:00") + "'" +
                           "  UPDATE C_CAJAS_DIARIO SET EstadoCuadre = 'C', FechaCierre = '" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "', HoraCierre = '" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "', Estado = 'C', MontoDescuadre = 0.00" +
                             "  WHERE Fecha = '" + fechaApertura.ToString("yyyy/MM/dd 00:00:00") +
                             "' AND Agencia = '" + oficina + "' AND CodigoCaja = '" + usuario + "'" +
                           " INSERT INTO dbo.m_log " +
                            " (FechaTransaccion,HoraTransaccion,CodigoAplicacion,CodigoTransaccion,Sucursal,Agencia,UserID,MaquinaID,Descripcion,NodoProceso,Id_Log_Ref,Id_Caja) " +
                            " VALUES ('" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") +
                                "','EasyVentanilla','CUADRE','" + sucursal + "','" + oficina + "','" + usuario.ToUpper() + "','" + ipcliente + "','Cuadre de Caja:','C_CUADRE_CAJA'," +
                                id_log_ref + "," + id_caja + ") " +

                                " INSERT INTO dbo.m_log " +
                            " (FechaTransaccion,HoraTransaccion,CodigoAplicacion,CodigoTransaccion,Sucursal,Agencia,UserID,MaquinaID,Descripcion,NodoProceso,Id_Log_Ref,Id_Caja) " +
                            " VALUES ('" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") +
                            "','EasyVentanilla','CIERRE','" + sucursal + "','" + oficina + "','" + usuario.ToUpper() + "','" + ipcliente + "','Cuadre de Caja:','C_CUADRE_CAJA'," +
                            id_log_ref + "," + id_caja + ") " +
                        " INSERT INTO dbo.C_MOVIMIENTOS " +
                            " (Sucursal,Agencia,CodigoCaja,NumeroTransaccion,NumeroEnvelopes,NumeroITEM,CodigoBanco,PaisBancoCuenta,NumeroDocumento,Moneda,Valor,ValorEfectivo, " +
                            "  CodigoServicio,CodigoTransaccion,TipoTransaccion,MotivoTransaccion,ReferenciaTransaccion,Modulo,FechaProceso,HoraProceso,Horario,TipoProceso, " +
                            " NivelAutorizacion,FechaValor,CodigoProceso,IDAutorizado,UserID,NodoProceso,TipoPago,Fecha_Rev,Orientacion,Marcado,ValorCHQ,Observacion,ValorOtros,SecuencialBanco) " +
                            " VALUES " +
                            " ('" + sucursal + "','" + oficina + "','" + usuario.ToUpper() + "','120200-26848735','0',0,'0000','EC','13178334','USD',"
                            + valortotal + "," + totalEfec + ",'B1','EGB','E','001','050_BOVEDA-SISTEMAS','VENTANILLA', " +
                            " '" + fechaCierre.ToString("yyyy/MM/dd 00:00:00")
                            + "','" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "','N','L','S','" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','0001','','" + usuario.ToUpper()
                            + "','','', " +
                            " '" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "','P','N'," + totalcheq + ",'',"+totalVoch+
                            ",	'999-999999999999') " +

                        " INSERT INTO dbo.C_MOVIMIENTOS " +
                            " (Sucursal,Agencia,CodigoCaja,NumeroTransaccion,NumeroEnvelopes,NumeroITEM,CodigoBanco,PaisBancoCuenta,NumeroDocumento,Moneda,Valor,ValorEfectivo, " +
                            "  CodigoServicio,CodigoTransaccion,TipoTransaccion,MotivoTransaccion,ReferenciaTransaccion,Modulo,FechaProceso,HoraProceso,Horario,TipoProceso, " +
                            " NivelAutorizacion,FechaValor,CodigoProceso,IDAutorizado,UserID,NodoProceso,TipoPago,Fecha_Rev,Orientacion,Marcado,ValorCHQ,Observacion,ValorOtros,SecuencialBanco) " +
                            " VALUES " +
                            " ('" + sucursal + "','" + oficina + "','" + usuario.ToUpper() + "','120200-26848735','0',0,'','','0','USD',"
                            + valorDescuadre + "," + Math.Abs(valorDescuadre) + ",'','CJA','C','001','" + refDescuadre + "','VENTANILLA', " +
                            " '" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") +
                            "','N','L','S','" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','0001','','" + usuario.ToUpper()
                            + "','','', " +
                            " '" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "','P','N',0,'',0" +
                            ",	'' ) ";
                    // aperturas collects the log-link updates and actualiza the earlier sessions'
                    // closes. Both are appended after the main statements, so they run after the
                    // current close in the same batch.
                    string aperturas="",actualiza="";
                    int diaActual = 1;
                    while(diaActual < dias)
                    {
	                    DateTime fechaArreglo = fechaApertura.AddDays(diaActual);

	                    // Reads all of this user's log rows for that day through the open
	                    // transaction. Values arrive as strings from the XML read.
	                    string consulta_log1 = "SELECT * FROM dbo.m_log (nolock) WHERE FechaTransaccion='" + fechaArreglo.ToString("yyyy/MM/dd 00:00:00") +
                            "' AND userid='" + usuario +
                            "' order by id_log asc ";

	                    DataTable ws_b_log1 =EjecturaSQLTransacccion( consulta_log1,transaccion);
	                    if (ws_b_log1.Rows.Count >0)
	                    {
		                    // Finds the day's openings sorted by time. The Sort stays on the view
		                    // when RowFilter is replaced below, so every window is also in time
		                    // order. horatransaccion is a string here, but FOR XML writes
		                    // datetimes in ISO 8601 form, so text order matches time order.
		                    ws_b_log1.DefaultView.RowFilter =("CODIGOTRANSACCION='APERTURA'");
		                    ws_b_log1.DefaultView.Sort =("horatransaccion asc");
		                    DataTable ws_b_aperturas=ws_b_log1.DefaultView.ToTable().Copy();

		                    for (int  n = 0;n< ws_b_aperturas.Rows.Count;n++) {

                                // Each window runs from one opening up to the next opening, or to
                                // the end of the day's rows for the last one. Openings at 08:00
                                // and 14:00 give the windows [08:00, 14:00) and [14:00, end).
                                if (n + 1 == ws_b_aperturas.Rows.Count)
                                    ws_b_log1.DefaultView.RowFilter = "horatransaccion>='" + ws_b_aperturas.Rows[n]["horatransaccion"].ToString() + "'";
                                else
                                    ws_b_log1.DefaultView.RowFilter = "horatransaccion>='" + ws_b_aperturas.Rows[n]["horatransaccion"].ToString() + "' and horatransaccion<'" + ws_b_aperturas.Rows[n + 1]["horatransaccion"].ToString() + "'";
				                DataTable ws_b_log = ws_b_log1.DefaultView.ToTable().Copy();
				                // Only a window of exactly three rows is treated as a complete
				                // session: the opening first, then two later entries, the last of
				                // which marks the session's end. Windows with any other count are
				                // left untouched.
				                if(ws_b_log.Rows.Count == 3)
				                {
                                    string ws_id_log_user = ws_b_log.Rows[0]["id_log"].ToString();
                                    string ws_id_caja = ws_b_log.Rows[0]["id_caja"].ToString();
					                // The opening's description is split on '|', and its second
					                // part must be a decimal amount: 'X|150.00' gives 150.00.
					                string[] apertura= ws_b_log.Rows[0]["descripcion"].ToString().Split('|');
					                DateTime ws_fechatransaccion1= Convert.ToDateTime(ws_b_log.Rows[0]["horatransaccion"].ToString());
					                DateTime ws_fechatransaccion2= Convert.ToDateTime(ws_b_log.Rows[2]["horatransaccion"].ToString());
					                // Sums this cashier's movements between the session's start
					                // and end, excluding CJA and RET, grouped by currency and
					                // orientation. As elsewhere, the end bound has the
					                // milliseconds appended after a ':'.
					                string efectivo_q = "Select Moneda, Orientacion, sum(Valor) as Valor, sum(ValorEfectivo) as ValorEfectivo, "+
                               " sum(ValorCHQ) as ValorCHQ, sum(ValorOtros) as ValorOtros From C_MOVIMIENTOS (nolock) "+ 
                               " where CodigoProceso='0001' and CodigoCaja='"
                               +usuario+"' "+ 
                               " And HoraProceso >='" + ws_fechatransaccion1.ToString("yyyy/MM/dd HH:mm:ss") + "' "+ 
                               " AND HoraProceso <= '" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + ":" + ws_fechatransaccion2.Millisecond.ToString() + "'" +
                               " AND CodigoTransaccion not in ('CJA','RET') group by Moneda,Orientacion ";

					                // Read inside the transaction, before the final batch runs, so
					                // these sums do not include the rows this close inserts.
					                DataTable ws_b_movimiento= EjecturaSQLTransacccion(efectivo_q,transaccion);
					                // Splits the sums by orientation. Only the first row of each
					                // part, that is the first currency returned, is used below.
					                ws_b_movimiento.DefaultView.RowFilter = ("orientacion='C'");
					                DataTable ws_b_cobro=ws_b_movimiento.DefaultView.ToTable().Copy();
					                ws_b_movimiento.DefaultView.RowFilter = ("orientacion='P'");
					                DataTable ws_b_pago=ws_b_movimiento.DefaultView.ToTable().Copy();

					                decimal valor_apertura=Convert.ToDecimal(apertura[1].Trim());
					                decimal valor_cobrado =0;
					                decimal valor_pagado =0;
					 
					                // valor_cobrado takes the cash sum of the 'P' rows and
					                // valor_pagado that of the 'C' rows. The session difference is
					                // P cash minus C cash minus the opening amount: 500 - 200 -
					                // 300 gives 0.
					                if (ws_b_pago.Rows.Count >0) {
					                valor_cobrado= Convert.ToDecimal(ws_b_pago.Rows[0]["valorEfectivo"].ToString());
					                }
					                if (ws_b_cobro.Rows.Count >0) {
					                valor_pagado =Convert.ToDecimal(ws_b_cobro.Rows[0]["valorEfectivo"].ToString());
					                }
					                //diferencia Proceso apertura
					                decimal ws_diferencia = valor_cobrado-valor_pagado-valor_apertura;

                                    // Finds the CJA movement recorded in the session, with the
                                    // start excluded and the end included. Rows[0] must exist, or
                                    // the index error rolls back the whole close.
                                    string consultaReferencia = " SELECT * FROM dbo.C_MOVIMIENTOS (NOLOCK)  WHERE HORAPROCESO>'" + ws_fechatransaccion1.ToString("yyyy/MM/dd HH:mm:ss") +
                                        "' AND HORAPROCESO<='" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + "' AND USERID='" + usuario + "' AND CODIGOTRANSACCION='CJA' ";
                                    DataTable ws_b_referencia = EjecturaSQLTransacccion(consultaReferencia, transaccion);
                                    string[] referencia = ws_b_referencia.Rows[0]["referenciatransaccion"].ToString().Split('|');
                                    string referenciaAdicional = "";
                                    // When the old reference has more than two parts, parts 2 and
                                    // 3 are kept: A|B|DESCONTADA|15;0 keeps |DESCONTADA|15;0. Such
                                    // a reference must then have at least four parts, or
                                    // referencia[3] throws and the close rolls back.
                                    if (referencia.Length > 2) referenciaAdicional = "|" + referencia[2] + "|" + referencia[3];

                                    string tipoCuadre;
                                    string cmdAddReferenciaTransaccion;
                                    // A difference of 0 gives 'CAJA CUADRADA|0' and state C. A
                                    // difference of 20 gives 'CAJA DESCUADRADA|20' and state D.
                                    if (ws_diferencia == 0)
                                    {
                                        cmdAddReferenciaTransaccion = "CAJA CUADRADA|0";
                                        tipoCuadre = "C";
                                    }
                                    else
                                    {
                                        cmdAddReferenciaTransaccion = "CAJA DESCUADRADA|" + ws_diferencia;
                                        tipoCuadre = "D";
                                    }
                                    // Closes that earlier session. The CJA movement gets the
                                    // difference and its absolute value, C_CAJAS_PUNTOVENTA is
                                    // closed at the session's end time, and the cash count and
                                    // daily record are matched by the session's start date. The
                                    // C_CAJAS update matches only agency and cashier, and
                                    // actualiza runs after the current close, so the last
                                    // session's values are the ones left in that row.
                                    actualiza += " UPDATE C_MOVIMIENTOS SET VALOR=" + ws_diferencia + ",VALOREFECTIVO=" + Math.Abs(ws_diferencia) +
                                    ",REFERENCIATRANSACCION='" + cmdAddReferenciaTransaccion + referenciaAdicional + "'  WHERE HORAPROCESO>'" + ws_fechatransaccion1.ToString("yyyy/MM/dd HH:mm:ss") +
                                    "' AND HORAPROCESO<='" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + "' AND USERID='" + usuario + "' " +
                                    " AND CODIGOTRANSACCION='CJA'  UPDATE C_CAJAS_PUNTOVENTA SET fechacierre='" + ws_fechatransaccion2.ToString("yyyy/MM/dd 00:00:00") +
                                    "',horacierre='" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + "', estado='C',estadocuadre='" + tipoCuadre + "',MontoDescuadre= " + ws_diferencia + "" +
                                    "  WHERE id_caja=" + ws_id_caja + " AND codigocaja='" + usuario + "'  UPDATE C_CAJAS SET EstadoCuadre='" + tipoCuadre + "',ESTADO='C'," +
                                    "MontoDescuadre= " + ws_diferencia + " where Agencia='" + oficina + "' and CodigoCaja='" + usuario + "'" +
                                    "  UPDATE C_CAJAS_EFECTIVO SET Cantidad = 0, Monto = 0.00," +
                                    "CantidadCierre = 0, CantidadDescuadre = 0, MontoDescuadre = 0.00, MontoCierre = 0.00  WHERE Agencia = '" + oficina +
                                    "' AND CodigoCaja = '" + usuario + "' AND FechaProceso = '" + ws_fechatransaccion1.ToString("yyyy/MM/dd 00:00:00") + "'" +
                                    "  UPDATE C_CAJAS_DIARIO SET EstadoCuadre = 'C', FechaCierre = '" + ws_fechatransaccion2.ToString("yyyy/MM/dd 00:00:00") + "', HoraCierre = '" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + "', Estado = 'C', MontoDescuadre = 0.00" +
                                      "  WHERE Fecha = '" + ws_fechatransaccion1.ToString("yyyy/MM/dd 00:00:00") +
                                    "' AND Agencia = '" + oficina + "' AND CodigoCaja = '" + usuario + "'";

                                    //       Aadido por las Cabeceras
                                    for (int pos = 0; pos < 2; pos++)
                                    {
                                        // Links the session's two later log rows to the opening's
                                        // log id and box id. Row 0 is the opening itself and keeps
                                        // its own values.
                                        string identificador = ws_b_log.Rows[pos + 1]["id_log"].ToString();
                                        aperturas = aperturas +  " UPDATE m_log SET id_log_ref="+ws_id_log_user+",id_caja="+ws_id_caja+" WHERE id_log="+identificador;
                                    }
				                }
		
		                    }

	                    }

	                    diaActual++;
                    }


                    // The batch order is: the current close, then the log links, then the earlier
                    // sessions' closes.
                    sql = sql + aperturas + actualiza;
                    objComand = new SqlCommand(sql, objCon, transaccion);
                    // Any error in the combined batch throws here, and the catch rolls back the
                    // current close together with every catch-up close.
                    objComand.ExecuteNonQuery();                    
                    transaccion.Commit();

                    cerrarConexion();
                    return true;
                    
                }
                catch (Exception ex)
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    // The connection is closed whether the batch committed or rolled back.
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }




                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }
        

        
        
        }

        /// <summary>
        /// Transaccion Graba  las Cabeceras y Detalles de la Cajas y la distintas transacciones
        /// </summary>
        /// <param name="fechaCierre"></param>
        /// <param name="oficina"></param>
        /// <param name="sucursal"></param>
        /// <param name="usuario"></param>
        /// <param name="ipcliente"></param>
        /// <param name="id_log_ref"></param>
        /// <param name="id_caja"></param>
        /// <param name="valortotal"></param>
        /// <param name="totalEfec"></param>
        /// <param name="totalcheq"></param>
        /// <param name="totalVoch"></param>
        /// <param name="valorDescuadre"></param>
        /// <param name="valorDescuadreEFE"></param>
        /// <param name="valorDescuadreCHQ"></param>
        /// <param name="refDescuadre"></param>
        /// <param name="cuadreDesc"></param>
        /// <param name="fechaApertura"></param>
        /// <param name="fechaActual"></param>
        /// <returns></returns>
        public bool grabarCajas(DateTime fechaCierre, string oficina, string sucursal, string usuario, string ipcliente, string id_log_ref, string id_caja, decimal valortotal, decimal totalEfec, decimal totalcheq, decimal totalVoch, decimal valorDescuadre, decimal valorDescuadreEFE, decimal valorDescuadreCHQ, string refDescuadre, string cuadreDesc, DateTime fechaApertura, DateTime fechaActual)
        {
            // Performs the same close and catch-up as the other grabarCajas, but keeps the cheque
            // part of the difference apart. The CJA row written now takes its cash and cheque
            // amounts from valorDescuadreEFE and valorDescuadreCHQ. Earlier sessions count cheques
            // in their difference and store the cash and cheque parts separately, and ACJ
            // movements are also left out of their sums.
            try
            {

                TimeSpan diasFecha = fechaActual - fechaApertura;
                int dias = diasFecha.Days;
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionInset");
                try
                {
                    usuario = textoSql(usuario);
                    oficina = textoSql(oficina);
                    cuadreDesc = textoSql(cuadreDesc);
                    // Differs from the other overload only in the CJA insert: ValorEfectivo gets
                    // valorDescuadreEFE unchanged, ValorCHQ gets valorDescuadreCHQ, and ValorOtros
                    // is 0.
                    string sql = " UPDATE C_CAJAS_PUNTOVENTA SET fechacierre='" + fechaCierre.ToString("yyyy/MM/dd 00:00:00")
                           + "',horacierre='" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "', estado='C'"
                           + ",estadocuadre='" + cuadreDesc + "',MontoDescuadre= " + valorDescuadre + "  WHERE id_caja=" + id_caja + " AND codigocaja='" + usuario + "'" +
                           "  UPDATE C_CAJAS set EstadoCuadre='" + cuadreDesc
                           + "',ESTADO='C',MontoDescuadre= " + valorDescuadre + " where Agencia='" + oficina + "' and CodigoCaja='" + usuario + "'" +
                           "  UPDATE C_CAJAS_EFECTIVO SET Cantidad = 0, Monto = 0.00," +
                           "CantidadCierre = 0, CantidadDescuadre = 0, MontoDescuadre = 0.00, MontoCierre = 0.00" +
                           "  WHERE Agencia = '" + oficina + "' AND CodigoCaja = '" + usuario +
                           "' AND FechaProceso = '" + fechaApertura.ToString("yyyy/MM/dd 00:00:00") + "'" +
                           "  UPDATE C_CAJAS_DIARIO SET EstadoCuadre = 'C', FechaCierre = '" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "', HoraCierre = '" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "', Estado = 'C', MontoDescuadre = 0.00" +
                             "  WHERE Fecha = '" + fechaApertura.ToString("yyyy/MM/dd 00:00:00") +
                             "' AND Agencia = '" + oficina + "' AND CodigoCaja = '" + usuario + "'" +
                           " INSERT INTO dbo.m_log " +
                            " (FechaTransaccion,HoraTransaccion,CodigoAplicacion,CodigoTransaccion,Sucursal,Agencia,UserID,MaquinaID,Descripcion,NodoProceso,Id_Log_Ref,Id_Caja) " +
                            " VALUES ('" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") +
                                "','EasyVentanilla','CUADRE','" + sucursal + "','" + oficina + "','" + usuario.ToUpper() + "','" + ipcliente + "','Cuadre de Caja:','C_CUADRE_CAJA'," +
                                id_log_ref + "," + id_caja + ") " +

                                " INSERT INTO dbo.m_log " +
                            " (FechaTransaccion,HoraTransaccion,CodigoAplicacion,CodigoTransaccion,Sucursal,Agencia,UserID,MaquinaID,Descripcion,NodoProceso,Id_Log_Ref,Id_Caja) " +
                            " VALUES ('" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") +
                            "','EasyVentanilla','CIERRE','" + sucursal + "','" + oficina + "','" + usuario.ToUpper() + "','" + ipcliente + "','Cuadre de Caja:','C_CUADRE_CAJA'," +
                            id_log_ref + "," + id_caja + ") " +
                        " INSERT INTO dbo.C_MOVIMIENTOS " +
                            " (Sucursal,Agencia,CodigoCaja,NumeroTransaccion,NumeroEnvelopes,NumeroITEM,CodigoBanco,PaisBancoCuenta,NumeroDocumento,Moneda,Valor,ValorEfectivo, " +
                            "  CodigoServicio,CodigoTransaccion,TipoTransaccion,MotivoTransaccion,ReferenciaTransaccion,Modulo,FechaProceso,HoraProceso,Horario,TipoProceso, " +
                            " NivelAutorizacion,FechaValor,CodigoProceso,IDAutorizado,UserID,NodoProceso,TipoPago,Fecha_Rev,Orientacion,Marcado,ValorCHQ,Observacion,ValorOtros,SecuencialBanco) " +
                            " VALUES " +
                            " ('" + sucursal + "','" + oficina + "','" + usuario.ToUpper() + "','120200-26848735','0',0,'0000','EC','13178334','USD',"
                            + valortotal + "," + totalEfec + ",'B1','EGB','E','001','050_BOVEDA-SISTEMAS','VENTANILLA', " +
                            " '" + fechaCierre.ToString("yyyy/MM/dd 00:00:00")
                            + "','" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "','N','L','S','" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','0001','','" + usuario.ToUpper()
                            + "','','', " +
                            " '" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "','P','N'," + totalcheq + ",''," + totalVoch +
                            ",	'999-999999999999') " +

                        " INSERT INTO dbo.C_MOVIMIENTOS " +
                            " (Sucursal,Agencia,CodigoCaja,NumeroTransaccion,NumeroEnvelopes,NumeroITEM,CodigoBanco,PaisBancoCuenta,NumeroDocumento,Moneda,Valor,ValorEfectivo, " +
                            "  CodigoServicio,CodigoTransaccion,TipoTransaccion,MotivoTransaccion,ReferenciaTransaccion,Modulo,FechaProceso,HoraProceso,Horario,TipoProceso, " +
                            " NivelAutorizacion,FechaValor,CodigoProceso,IDAutorizado,UserID,NodoProceso,TipoPago,Fecha_Rev,Orientacion,Marcado,ValorCHQ,Observacion,ValorOtros,SecuencialBanco) " +
                            " VALUES " +
                            " ('" + sucursal + "','" + oficina + "','" + usuario.ToUpper() + "','120200-26848735','0',0,'','','0','USD',"
                            + valorDescuadre + "," + valorDescuadreEFE + ",'','CJA','C','001','" + refDescuadre + "','VENTANILLA', " +
                            " '" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") +
                            "','N','L','S','" + fechaCierre.ToString("yyyy/MM/dd 00:00:00") + "','0001','','" + usuario.ToUpper()
                            + "','','', " +
                            " '" + fechaCierre.ToString("yyyy/MM/dd HH:mm:ss") + "','P','N'," + valorDescuadreCHQ + ",''," +0+
                            ",	'' ) ";
                    string aperturas = "", actualiza = "";
                    int diaActual = 1;
                    // Visits the same days as the other overload: offsets 1 up to dias minus 1
                    // from the opening date.
                    while (diaActual < dias)
                    {
                        DateTime fechaArreglo = fechaApertura.AddDays(diaActual);

                        string consulta_log1 = "SELECT * FROM dbo.m_log (nolock) WHERE FechaTransaccion='" + fechaArreglo.ToString("yyyy/MM/dd 00:00:00") +
                            "' AND userid='" + usuario +
                            "' order by id_log asc ";

                        DataTable ws_b_log1 = EjecturaSQLTransacccion(consulta_log1, transaccion);
                        if (ws_b_log1.Rows.Count > 0)
                        {
                            ws_b_log1.DefaultView.RowFilter = ("CODIGOTRANSACCION='APERTURA'");
                            ws_b_log1.DefaultView.Sort = ("horatransaccion asc");
                            DataTable ws_b_aperturas = ws_b_log1.DefaultView.ToTable().Copy();

                            // Each opening defines a window that ends at the next opening or at
                            // the last row of the day.
                            for (int n = 0; n < ws_b_aperturas.Rows.Count; n++)
                            {

                                if (n + 1 == ws_b_aperturas.Rows.Count)
                                    ws_b_log1.DefaultView.RowFilter = "horatransaccion>='" + ws_b_aperturas.Rows[n]["horatransaccion"].ToString() + "'";
                                else
                                    ws_b_log1.DefaultView.RowFilter = "horatransaccion>='" + ws_b_aperturas.Rows[n]["horatransaccion"].ToString() + "' and horatransaccion<'" + ws_b_aperturas.Rows[n + 1]["horatransaccion"].ToString() + "'";
                                DataTable ws_b_log = ws_b_log1.DefaultView.ToTable().Copy();
                                // Sessions with other than three log rows are skipped, exactly as
                                // in the other overload.
                                if (ws_b_log.Rows.Count == 3)
                                {
                                    string ws_id_log_user = ws_b_log.Rows[0]["id_log"].ToString();
                                    string ws_id_caja = ws_b_log.Rows[0]["id_caja"].ToString();
                                    string[] apertura = ws_b_log.Rows[0]["descripcion"].ToString().Split('|');
                                    DateTime ws_fechatransaccion1 = Convert.ToDateTime(ws_b_log.Rows[0]["horatransaccion"].ToString());
                                    DateTime ws_fechatransaccion2 = Convert.ToDateTime(ws_b_log.Rows[2]["horatransaccion"].ToString());
                                    // Also excludes ACJ movements, so adjustment movements do not
                                    // count toward the session's totals.
                                    string efectivo_q = "Select Moneda, Orientacion, sum(Valor) as Valor, sum(ValorEfectivo) as ValorEfectivo, " +
                                   " sum(ValorCHQ) as ValorCHQ, sum(ValorOtros) as ValorOtros From C_MOVIMIENTOS (nolock) " +
                                   " where CodigoProceso='0001' and CodigoCaja='"
                                   + usuario + "' " +
                                   " And HoraProceso >='" + ws_fechatransaccion1.ToString("yyyy/MM/dd HH:mm:ss") + "' " +
                                   " AND HoraProceso <= '" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + ":" + ws_fechatransaccion2.Millisecond.ToString() + "'" +
                                     " AND CodigoTransaccion not in ('CJA','RET','ACJ') group by Moneda,Orientacion ";

                                    DataTable ws_b_movimiento = EjecturaSQLTransacccion(efectivo_q, transaccion);
                                    ws_b_movimiento.DefaultView.RowFilter = ("orientacion='C'");
                                    DataTable ws_b_cobro = ws_b_movimiento.DefaultView.ToTable().Copy();
                                    ws_b_movimiento.DefaultView.RowFilter = ("orientacion='P'");
                                    DataTable ws_b_pago = ws_b_movimiento.DefaultView.ToTable().Copy();

                                    decimal valor_apertura = Convert.ToDecimal(apertura[1].Trim());
                                    decimal valor_cobrado_efectivo = 0;
                                    decimal valor_pagado_efectivo = 0;
                                    decimal valor_cobradoCheque = 0;
                                    decimal valor_pagadoCheque = 0;

                                    // The 'P' row supplies the cobrado cash and cheque sums, and
                                    // the 'C' row the pagado ones. The difference counts both: P
                                    // cash 400 and cheques 100, C cash 150 and cheques 50, opening
                                    // 300 give 500 - 200 - 300 = 0. The cash-only part is 250 and
                                    // the cheque-only part is 50.
                                    if (ws_b_pago.Rows.Count > 0)
                                    {
                                        valor_cobrado_efectivo = Convert.ToDecimal(ws_b_pago.Rows[0]["valorEfectivo"].ToString());
                                        valor_cobradoCheque = Convert.ToDecimal(ws_b_pago.Rows[0]["valorCHQ"].ToString());
                                    }
                                    if (ws_b_cobro.Rows.Count > 0)
                                    {
                                        valor_pagado_efectivo = Convert.ToDecimal(ws_b_cobro.Rows[0]["valorEfectivo"].ToString());
                                        valor_pagadoCheque = Convert.ToDecimal(ws_b_cobro.Rows[0]["valorCHQ"].ToString());
                                    }
                                    //diferencia Proceso apertura
                                    decimal ws_diferencia_efectivo = (valor_cobrado_efectivo + valor_cobradoCheque) - (valor_pagado_efectivo + valor_pagadoCheque) - valor_apertura;
                                    // These two parts leave the opening amount out and are stored
                                    // signed, unlike the absolute value written by the other
                                    // overload.
                                    decimal ws_diferencia_efectivo_solo = valor_cobrado_efectivo - valor_pagado_efectivo;
                                    decimal ws_diferencia_Cheq_solo = valor_cobradoCheque - valor_pagadoCheque;

                                    string consultaReferencia = " SELECT * FROM dbo.C_MOVIMIENTOS (NOLOCK)  WHERE HORAPROCESO>'" + ws_fechatransaccion1.ToString("yyyy/MM/dd HH:mm:ss") +
                                        "' AND HORAPROCESO<='" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + "' AND USERID='" + usuario + "' AND CODIGOTRANSACCION='CJA' ";
                                    // Still requires at least one CJA movement in the session's
                                    // window; an empty result rolls back the close.
                                    DataTable ws_b_referencia = EjecturaSQLTransacccion(consultaReferencia, transaccion);
                                    string[] referencia = ws_b_referencia.Rows[0]["referenciatransaccion"].ToString().Split('|');
                                    string referenciaAdicional = "";
                                    if (referencia.Length > 2) referenciaAdicional = "|" + referencia[2] + "|" + referencia[3];

                                    string tipoCuadre;
                                    string cmdAddReferenciaTransaccion;
                                    // Only the combined difference decides between CUADRADA and
                                    // DESCUADRADA; a session whose cash and cheque parts cancel
                                    // out counts as balanced.
                                    if (ws_diferencia_efectivo == 0)
                                    {
                                        cmdAddReferenciaTransaccion = "CAJA CUADRADA|0";
                                        tipoCuadre = "C";
                                    }
                                    else
                                    {
                                        cmdAddReferenciaTransaccion = "CAJA DESCUADRADA|" + ws_diferencia_efectivo;
                                        tipoCuadre = "D";
                                    }
                                    // VALOREFECTIVO and valorCHQ receive the separate parts, while
                                    // VALOR and MontoDescuadre get the combined difference.
                                    actualiza += " UPDATE C_MOVIMIENTOS SET VALOR=" + ws_diferencia_efectivo + ",VALOREFECTIVO=" + ws_diferencia_efectivo_solo +
                                    ",REFERENCIATRANSACCION='" + cmdAddReferenciaTransaccion + referenciaAdicional + "', valorCHQ= " + ws_diferencia_Cheq_solo
                                    + " WHERE HORAPROCESO>'" + ws_fechatransaccion1.ToString("yyyy/MM/dd HH:mm:ss") +
                                    "' AND HORAPROCESO<='" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + "' AND USERID='" + usuario + "' " +
                                    " AND CODIGOTRANSACCION='CJA'  UPDATE C_CAJAS_PUNTOVENTA SET fechacierre='" + ws_fechatransaccion2.ToString("yyyy/MM/dd 00:00:00") +
                                    "',horacierre='" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + "', estado='C',estadocuadre='" + tipoCuadre + "',MontoDescuadre= " + ws_diferencia_efectivo + "" +
                                    "  WHERE id_caja=" + ws_id_caja + " AND codigocaja='" + usuario + "'  UPDATE C_CAJAS SET EstadoCuadre='" + tipoCuadre + "',ESTADO='C'," +
                                    "MontoDescuadre= " + ws_diferencia_efectivo + " where Agencia='" + oficina + "' and CodigoCaja='" + usuario + "'" +
                                    "  UPDATE C_CAJAS_EFECTIVO SET Cantidad = 0, Monto = 0.00," +
                                    "CantidadCierre = 0, CantidadDescuadre = 0, MontoDescuadre = 0.00, MontoCierre = 0.00  WHERE Agencia = '" + oficina +
                                    "' AND CodigoCaja = '" + usuario + "' AND FechaProceso = '" + ws_fechatransaccion1.ToString("yyyy/MM/dd 00:00:00") + "'" +
                                    "  UPDATE C_CAJAS_DIARIO SET EstadoCuadre = 'C', FechaCierre = '" + ws_fechatransaccion2.ToString("yyyy/MM/dd 00:00:00") + "', HoraCierre = '" + ws_fechatransaccion2.ToString("yyyy/MM/dd HH:mm:ss") + "', Estado = 'C', MontoDescuadre = 0.00" +
                                      "  WHERE Fecha = '" + ws_fechatransaccion1.ToString("yyyy/MM/dd 00:00:00") +
                                    "' AND Agencia = '" + oficina + "' AND CodigoCaja = '" + usuario + "'";

                                    //       Aadido por las Cabeceras
                                    for (int pos = 0; pos < 2; pos++)
                                    {
                                        // Rows 1 and 2 of the window get the opening's id_log as
                                        // id_log_ref and its id_caja.
                                        string identificador = ws_b_log.Rows[pos + 1]["id_log"].ToString();
                                        aperturas = aperturas + " UPDATE m_log SET id_log_ref=" + ws_id_log_user + ",id_caja=" + ws_id_caja + " WHERE id_log=" + identificador;
                                    }
                                }

                            }

                        }

                        diaActual++;
                    }


                    // Appends the log links, then the session closes, after the current close,
                    // keeping the same order as the other overload.
                    sql = sql + aperturas + actualiza;
                    objComand = new SqlCommand(sql, objCon, transaccion);
                    objComand.ExecuteNonQuery();
                    transaccion.Commit();

                    cerrarConexion();
                    return true;

                }
                catch (Exception ex)
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    // The shared connection ends up closed on every path.
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }




                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }




        }
    
      /// <summary>
        /// Actualizar Los Al PVCuadreCaja
        /// </summary>
        /// <param name="sqlart">SQl actualizar EnvioPos y Articulo</param>
        /// <param name="sqlbod">SQL actualizar EnvioPos y Bodegas</param>
       /// <returns>True si todo fue bien, False si no.</returns>
        /// <remarks>Fecha: 30-Abril-2015</remarks>
        public bool actualizarArticuloBodegas(string sqlart, string sqlbod)
        {
            // Runs the two given scripts as one batch in one transaction, joined by a space. The
            // article and warehouse changes therefore commit together or not at all. Returns false
            // when the batch fails and has been rolled back.
            try
            {
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionUpdate");
                try
                {
                    // The space keeps the last token of sqlart from running into the first token
                    // of sqlbod.
                    string sql = sqlart + " " + sqlbod;
                    objComand = new SqlCommand(sql, objCon, transaccion);
                    objComand.ExecuteNonQuery();
                    transaccion.Commit();

                    cerrarConexion();
                    return true;
                }
                catch (Exception ex)
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }




                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }

        }
    
        /// <summary>
        /// Obtener los precios de la SUCURSALES
        /// </summary>
        /// <param name="sql">Query</param>
        /// <returns>DataTable</returns>
        /// <remarks>
        /// Fecha: 18-Jun-2015
        /// </remarks>
        public DataTable EjecutarConsulta(string sql)
        {
            // Runs any query through a data adapter and returns its result as a DataTable named
            // TBL_PRECIOS_SUCURSALES. Unlike EjecturaSQL, no FOR XML clause is added, columns keep
            // their database types, and NULLs arrive as DBNull.
            try
            {
                objComand = new SqlCommand(sql, objCon);
                // The connection is opened before Fill, so Fill leaves it open, and cerrarConexion
                // closes it afterwards.
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                DataTable resultado = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(objComand);
                adaptador.Fill(resultado);
                // resultado was created above and is never null, so this branch always runs and
                // the fallback table below is not reached.
                if (resultado != null)
                {
                    resultado.TableName = "TBL_PRECIOS_SUCURSALES";
                    cerrarConexion();
                    return resultado;
                }
                cerrarConexion();
                return new DataTable("TBL_PRECIOS_SUCURSALES");
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }
        

        }
   
        /// <summary>
        /// Guardar Deposito Contable
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="esModificacion"></param>
        /// <returns></returns>
        public bool GrabarDepositoContabilidad(DataTable dt, bool esModificacion)
        { 
            // Writes the deposit in row 0 of dt, either updating the existing record or inserting
            // a new one. Other rows are ignored. An empty table fails inside the transaction, so
            // the method returns false. Every value, amounts included, is escaped and sent as
            // quoted text for the server to convert.
            try
            {
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionInset");

              

                try
                {
                    string sql = "";
                    if (esModificacion)
                    {
                        // The record is found by oficina, fecha_caja, nro_comp_deposito and
                        // codigo_banco. Usuario_Registro, Fecha_Registro and envio_pos are left as
                        // they were.
                        sql = " update Cj_Depositos set Nro_Cuenta='" + textoSql(dt.Rows[0]["nro_cuenta"])
                            + "',Valor_Total='" + textoSql(dt.Rows[0]["valor_total"]) + "',Valor_Parcial='" + textoSql(dt.Rows[0]["valor_parcial"])
                            + "',Fecha_Deposito='" + textoSql(dt.Rows[0]["fecha_deposito"]) + "',Origen='" + textoSql(dt.Rows[0]["origen"])
                            + "',Usuario_Modifica='" + textoSql(dt.Rows[0]["usuario_modifica"]) + "',Fecha_Modifica='" + textoSql(dt.Rows[0]["fecha_modifica"])
                            + "',Cuenta_Modificaciones='" + textoSql(dt.Rows[0]["cuenta_modificaciones"]) + "',Tiene_Comp='" + textoSql(dt.Rows[0]["tiene_comp"])
                            + "',Es_Parcial='" + textoSql(dt.Rows[0]["es_parcial"]) + "',Es_Ventas='" + textoSql(dt.Rows[0]["es_ventas"])
                            + "',Comentario='" + textoSql(dt.Rows[0]["comentario"]) + "',Nro_Movimiento='" + textoSql(dt.Rows[0]["nro_movimiento"])
                                + "' where oficina='" + textoSql(dt.Rows[0]["oficina"]) + "' and fecha_caja='" + textoSql(dt.Rows[0]["fecha_caja"])
                                + "' and nro_comp_deposito='" + textoSql(dt.Rows[0]["nro_comp_deposito"]) + "' and codigo_banco='" + textoSql(dt.Rows[0]["codigo_banco"]) + "'";
                                
                    }
                    else
                    {

                        // Inserts every column, including the registration fields and envio_pos.
                        // The values follow the order of the column list, and the last four are
                        // appended on the next line.
                        sql = " INSERT INTO Cj_Depositos(Oficina,Fecha_Caja,Nro_Comp_Deposito,Codigo_Banco,Nro_Cuenta,Valor_Total,Valor_Parcial,Fecha_Deposito,"
                            + "Origen,Usuario_Registro,Fecha_Registro,Usuario_Modifica,Fecha_Modifica,Cuenta_Modificaciones,Tiene_Comp,envio_pos,Es_Parcial,Es_Ventas,Comentario,Nro_Movimiento)VALUES('"
                            + textoSql(dt.Rows[0]["oficina"]) + "','" + textoSql(dt.Rows[0]["fecha_caja"]) + "','" + textoSql(dt.Rows[0]["nro_comp_deposito"]) + "','"
                            + textoSql(dt.Rows[0]["codigo_banco"]) + "','" + textoSql(dt.Rows[0]["nro_cuenta"]) + "','" + textoSql(dt.Rows[0]["valor_total"]) + "','" + textoSql(dt.Rows[0]["valor_parcial"])
                            + "','" + textoSql(dt.Rows[0]["fecha_deposito"]) + "','" + textoSql(dt.Rows[0]["origen"]) + "','" + textoSql(dt.Rows[0]["usuario_registro"]) + "','" + textoSql(dt.Rows[0]["fecha_registro"]) + "','"
                            + textoSql(dt.Rows[0]["usuario_modifica"]) + "','" + textoSql(dt.Rows[0]["fecha_modifica"]) + "','" + textoSql(dt.Rows[0]["cuenta_modificaciones"]) + "','" + textoSql(dt.Rows[0]["tiene_comp"]) + "','" + textoSql(dt.Rows[0]["envio_pos"]) + "'";
                        // Closes the VALUES list; es_parcial, es_ventas, comentario and
                        // nro_movimiento fill the last four columns.
                        sql += ",'"+textoSql(dt.Rows[0]["es_parcial"])+"','"+textoSql(dt.Rows[0]["es_ventas"])+"','"+textoSql(dt.Rows[0]["comentario"])+"','"+textoSql(dt.Rows[0]["nro_movimiento"])+"')";
                    }

                 

                    objComand = new SqlCommand(sql, objCon, transaccion);
                    // Updating a record that does not exist affects no row and is not an error, so
                    // the commit still returns true.
                    objComand.ExecuteNonQuery();
                    transaccion.Commit();

                    cerrarConexion();
                    return true;

                }
                catch (Exception ex)
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }




                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sets the adjustment's Estado to 'P' and stores numajuste as its document number, matched
        /// by cod_ajuste. Both values are passed as parameters, and null arguments become empty
        /// strings. An unknown code changes nothing and still returns true.
        /// </summary>
        public bool ActualizarEstadoAjuspsi(string cod,string numajuste)
        {
            try
            {
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                SqlTransaction transaccion = objCon.BeginTransaction("transaccionInset");

             

                try
                {
                    string sql = "UPDATE dbo.PV_AJUSTEPSICOTROPICO SET Estado='P',numero_documento=@numajuste WHERE cod_ajuste=@cod";
                                

                 

                    objComand = new SqlCommand(sql, objCon, transaccion);
                    objComand.Parameters.AddWithValue("@numajuste", numajuste ?? "");
                    objComand.Parameters.AddWithValue("@cod", cod ?? "");
                    objComand.ExecuteNonQuery();
                    transaccion.Commit();

                    cerrarConexion();
                    return true;

                }
                catch (Exception ex)
                {
                    // Attempt to roll back the transaction.
                    if (transaccion != null) transaccion.Rollback();
                }
                finally
                {
                    // Leaves the shared connection closed, as every write method does.
                    if (transaccion != null)
                    {
                        if (transaccion.Connection != null) transaccion.Connection.Close();//close connection
                        transaccion = null; //release object
                        if (objCon.State == ConnectionState.Open) objCon.Close();
                    }
                }




                return false;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }
        }
        


        /// <summary>
        /// Obtener último Id Secuencial Incrementado de Tabla Cabecera PlanDescuento
        /// </summary>
        /// <returns></returns>
        public int ObtenerMaxCabeceraDcto(string sucursal,string oficina)
        {
            // Returns the next discount plan header id for a branch and office: the highest
            // ID_PLAN of type DC plus one, or 1 when none exists, so a maximum of 41 gives 42. The
            // query switches database with USE, runs outside any transaction with NOLOCK, and
            // closes the connection before returning, so callers call it before beginning a
            // transaction.
            try
            {
                // cab is set to true here, so the adapter branch always runs.
                bool cab = true;
                string sqlCab = " use [EasyGestionEmpresarial] select ISNULL(MAX(ID_PLAN),0)+1  AS NUM_DSCTO from dbo.PLAN_DESCUENTOCAB with (nolock) "
                                        + " where sucursal=@sucursal and oficina=@oficina" + " and tipo='DC'";


                objComand = new SqlCommand(sqlCab, objCon);
                objComand.Parameters.AddWithValue("@sucursal", sucursal ?? "");
                objComand.Parameters.AddWithValue("@oficina", oficina ?? "");
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                if (cab)
                {
                    SqlDataAdapter adptador = new SqlDataAdapter(objComand);
                    DataTable dtResult = new DataTable();
                    adptador.Fill(dtResult);
                    // dtResult is never null, and an aggregate without GROUP BY always returns
                    // exactly one row, so Rows[0] exists and the -1 returns are not reached.
                    if (dtResult != null)
                    {
                        cerrarConexion();
                        // ISNULL guarantees a number, so int.Parse receives digits.
                        return int.Parse(dtResult.Rows[0]["NUM_DSCTO"].ToString()) ;
                    }
                    cerrarConexion();
                    return -1;
                }
                return -1;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }

        }
       
        /// <summary>
        /// Obtener último Id Secuencial Incrementado de Tabla Detalle PlanDescuento
        /// </summary>
        /// <returns></returns>
        public int ObtenerMaxDetalleDcto(string sucursal, string oficina)
        {
            // Follows the same pattern for the detail table: the highest ID_ITEM of type DC for
            // the branch and office plus one, or 1 when none exists. It also closes the
            // connection, so it too must run before a transaction begins.
            try
            {
                bool cab = true;
                string sqlDet = " use [EasyGestionEmpresarial] select ISNULL(MAX(ID_ITEM),0)+1 AS NUM_DSCTO from dbo.PLAN_DESCUENTODET with (nolock) "
                                        + " where sucursal=@sucursal and oficina=@oficina" + " and tipo='DC'";


                objComand = new SqlCommand(sqlDet, objCon);
                objComand.Parameters.AddWithValue("@sucursal", sucursal ?? "");
                objComand.Parameters.AddWithValue("@oficina", oficina ?? "");
                if (objCon.State == ConnectionState.Closed) iniciarConexion();
                if (cab)
                {
                    SqlDataAdapter adptador = new SqlDataAdapter(objComand);
                    DataTable dtResult = new DataTable();
                    adptador.Fill(dtResult);
                    if (dtResult != null)
                    {
                        cerrarConexion();
                        // The single aggregate row always holds a value, so this returns the next
                        // item id.
                        return int.Parse(dtResult.Rows[0]["NUM_DSCTO"].ToString());
                    }
                    cerrarConexion();
                    return -1;
                }
                return -1;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open) objCon.Close();
                throw new Exception(ex.Message);
            }

        }




    }
}
