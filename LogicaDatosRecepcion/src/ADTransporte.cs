/*
 * Reads and writes warehouse transfer data: location groups, locations, receipt headers,
 * devolution headers and lines, the DEVOLUCIONES counter, PICKING rows and kardex movement tables.
 * Every method works through the ADGenerico members (CrearComando, Recuperar, Grabar,
 * EjecutarNoQuery, ComandoSelect/Update/Insert and the shared Transaccion). Read methods put a SQL
 * text in ComandoSelect and fill a new DataTable. The save methods open a transaction, turn the
 * caller's relative DVC_COD values into real codes from the counter, write counter, headers and
 * lines, and commit or roll back. The kardex paths then build outgoing and incoming movement
 * tables per header through obtenerTablasKardex and ingresarjardex1 and hand them to
 * ADRecepcion.GrabarTablas, while moverKardex_* and cambiar_estadoTransferencias switch a header's
 * DVC_ESTADO.
 */
using System;
using System.Linq;
using System.Data;


using EasySoft.LogicaDatos;

namespace LogicaDatosRecepcion
{
    /// <summary>
    /// Data-access class for transfers. Every method reuses the inherited command properties and
    /// the single Transaccion field, so two calls running at once on one instance would overwrite
    /// each other's command and transaction.
    /// </summary>
    public class ADTransporte : ADGenerico
    {
        /// <summary>
        /// Passes both keys unchanged to the ADGenerico constructor; the class adds no fields of
        /// its own.
        /// </summary>
        public ADTransporte(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in a SQL literal, e.g.
        /// a'b becomes a''b. Null stays null, and concatenating null into a C# string gives an
        /// empty text, so the literal becomes ''.
        /// </summary>
        private static string ValorSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Finds the UBGRUPOS rows whose range GR_INICIO to GR_FIN contains id. Returns the filled
        /// table, possibly with no rows, or null when the query throws.
        /// </summary>
        public DataTable sacargrupo(string id)
        {
            DataTable dt = new DataTable("UBGRUPOS");
            try
            {

                // BETWEEN on text compares by the column collation, so the ranges are alphabetical
                // rather than numeric: e.g. 'C' falls inside 'A' to 'F', and '10' sorts before
                // '9'.
                string Sentencia = "SELECT * FROM  dbo.UBGRUPOS WITH(NOLOCK) WHERE '" + ValorSql(id) + "' BETWEEN GR_INICIO AND GR_FIN";

                // The command is stored in ComandoSelect because Recuperar reads the select
                // command from that inherited property.
                this.ComandoSelect = this.CrearComando(Sentencia, CommandType.Text);

                this.Recuperar(dt);

                return dt;
            }
            catch (Exception e)
            {
                Exception Error;
                Error = new Exception(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Lists the locations of the products in codigos. codigos must be a ready-quoted comma
        /// list such as 'P1','P2', because it goes into IN() unchanged. Each location is matched to
        /// the group whose range holds the first character of UB_DETAL. The LEFT JOIN keeps
        /// locations that fall in no range, with GR_ID null, and a location inside two overlapping
        /// ranges appears once per group.
        /// </summary>
        public DataTable sacarubicaciongrupos(string codigos)
        {
            DataTable dt = new DataTable("UBGRUPOS");
            try
            {

                string Sentencia = "SELECT ub.*,ubg.GR_ID FROM dbo.UBICACION ub WITH(NOLOCK) LEFT JOIN dbo.UBGRUPOS ubg WITH(NOLOCK) ON SUBSTRING(ub.UB_DETAL,1,1) BETWEEN ubg.GR_INICIO AND ubg.GR_FIN WHERE ub.PR_COD IN (" + codigos + ")";

                this.ComandoSelect = this.CrearComando(Sentencia, CommandType.Text);

                this.Recuperar(dt);

                return dt;
            }
            catch (Exception e)
            {
                Exception Error;
                Error = new Exception(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns every group range with no filter, or null on failure.
        /// </summary>
        public DataTable sacargrupos()
        {
            DataTable dt = new DataTable("UBGRUPOS");
            try
            {

                string Sentencia = "SELECT * FROM  dbo.UBGRUPOS WITH(NOLOCK)";

                this.ComandoSelect = this.CrearComando(Sentencia, CommandType.Text);

                this.Recuperar(dt);

                return dt;
            }
            catch (Exception e)
            {
                Exception Error;
                Error = new Exception(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns all location rows of one product code. The table is empty when the product has
        /// none, and the method returns null when the query fails.
        /// </summary>
        public DataTable ubicacionART(string codigo)
        {
            DataTable dt = new DataTable("UBICACION");
            try
            {

                string Sentencia = "SELECT * FROM  dbo.UBICACION WITH(NOLOCK) WHERE PR_COD='" + ValorSql(codigo) + "'";

                this.ComandoSelect = this.CrearComando(Sentencia, CommandType.Text);

                this.Recuperar(dt);

                return dt;
            }
            catch (Exception e)
            {
                Exception Error;
                Error = new Exception(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Works like ubicacionART for many products. codigos goes into IN() unchanged, so it must
        /// already be quoted and comma-separated. An empty string gives IN() with nothing inside,
        /// which SQL Server rejects, so the method then returns null.
        /// </summary>
        public DataTable ubicacionARTS(string codigos)
        {
            DataTable dt = new DataTable("UBICACION");
            try
            {

                string Sentencia = "SELECT * FROM  dbo.UBICACION WITH(NOLOCK) WHERE PR_COD in(" + codigos + ")";

                this.ComandoSelect = this.CrearComando(Sentencia, CommandType.Text);

                this.Recuperar(dt);

                return dt;
            }
            catch (Exception e)
            {
                Exception Error;
                Error = new Exception(e.Message);
                return null;
            }
        }

        #region INGRESO CAB
        /// <summary>
        /// Computes the next INC_COD for one user as the highest existing code plus one. ISNULL
        /// turns the no-rows case into 0, so a user's first header gets 1, and codes 1 to 7 give 8.
        /// Returns -1 on any failure.
        /// </summary>
        public long SacarIdIngresoCab(string usuario)
        {
            DataTable dt = new DataTable("INGRESOS_CAB");
            try
            {

                string Sentencia = "SELECT ISNULL(MAX(INC_COD),0)+1 FROM  dbo.INGRESOS_CAB WITH(NOLOCK) WHERE INC_USUDIGI='" + ValorSql(usuario) + "'";
                
                this.ComandoSelect = this.CrearComando(Sentencia, CommandType.Text);

                this.Recuperar(dt);

                // An aggregate without GROUP BY always returns exactly one row, so Rows[0][0]
                // exists whenever the query succeeds.
                return Convert.ToInt64(dt.Rows[0][0]);
            }
            catch (Exception e)
            {
                Exception Error;
                Error = new Exception(e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Reads one receipt header by code and entering user. Both values are compared as quoted
        /// text.
        /// </summary>
        public DataTable sacarIngreso_Cab(string coding, string usuario)
        {
            DataTable dt = new DataTable("INGRESOS_CAB");
            try
            {

                string Sentencia = "SELECT * FROM  dbo.INGRESOS_CAB WITH(NOLOCK) WHERE INC_COD='" + ValorSql(coding) + "' and INC_USUDIGI='" + ValorSql(usuario) + "'";

                this.ComandoSelect = this.CrearComando(Sentencia, CommandType.Text);

                this.Recuperar(dt);

                return dt;
            }
            catch (Exception e)
            {
                Exception Error;
                Error = new Exception(e.Message);
                return null;
            }
        }
        #endregion

        #region INGRESO DET
        /// <summary>
        /// Reads the lines of the receipt identified by INC_COD and user. No ORDER BY is given, so
        /// the row order is whatever the server returns.
        /// </summary>
        public DataTable sacarIngreso_Det(string coding, string usuario)
        {
            DataTable dt = new DataTable("INGRESOS_DET");
            try
            {

                string Sentencia = "SELECT * FROM  dbo.INGRESOS_DET WITH(NOLOCK) WHERE INC_COD='" + ValorSql(coding) + "' and INC_USUDIGI='" + ValorSql(usuario) + "'";

                this.ComandoSelect = this.CrearComando(Sentencia, CommandType.Text);

                this.Recuperar(dt);

                return dt;
            }
            catch (Exception e)
            {
                Exception Error;
                Error = new Exception(e.Message);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Runs a SELECT text built by the caller, exactly as given, and names the resulting table
        /// tabla. Returns null when the command fails.
        /// </summary>
        public DataTable EjecutarSQL(string sentence, string tabla)
        {
            DataTable dt = new DataTable(tabla);
            try
            {
                ComandoSelect = CrearComando(sentence, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                Exception Error = new Exception(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes every table of the DataSet with Grabar, in index order, under the transaction
        /// from CrearTransaccion. It commits only after the last table was written and rolls back
        /// at the first exception, so the table order in obj is the write order. The caller only
        /// learns true or false, not the error.
        /// </summary>
        public bool grabar(DataSet obj)
        {
            IDbTransaction TRxBlanco = CrearTransaccion();
            try
            {
                DataTable tablabObjeto = null;
                 
                

                for (int i = 0; i < obj.Tables.Count; i++)
                {
                   tablabObjeto = obj.Tables[i];
                   Grabar(tablabObjeto);             
                }
              
                TRxBlanco.Commit();
                return true;
            }
            catch (Exception Error)
            {
                // The rollback is guarded for a null transaction. The finally block then closes
                // the transaction's connection after both commit and rollback.
                if (TRxBlanco != null)
                    TRxBlanco.Rollback();
                return false;
            }
            finally
            {
                if (TRxBlanco != null)
                {
                    if (TRxBlanco.Connection != null)
                        TRxBlanco.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Writes one location table with Grabar and returns the transaction from CrearTransaccion
        /// still open, so the caller owns it and must call Commit or Rollback. Returns null when
        /// Grabar throws.
        /// </summary>
        public IDbTransaction grabarubiart(DataTable dtubicacionArt)
        {
            IDbTransaction TRxBlanco = CrearTransaccion();
            try
            {
                Grabar(dtubicacionArt);
                return TRxBlanco;
            }
            catch (Exception Error)
            {
                return null;
            }
        }


        /// <summary>
        /// Lists each product with each of its locations, a constant 0 cantidad column,
        /// PR_CANTUMORIG and the status from the linked article table. Where is a SQL condition
        /// without the keyword, e.g. art.pr_cod='X'. An empty string returns every row. A null
        /// Where throws in the Equals call before the try block, so the exception reaches the
        /// caller.
        /// </summary>
        public DataTable obtenerArticuloTransferir_Codigo(string Where)
        {
            // The COLLATE clause puts both sides of the join on one collation, which SQL Server
            // needs when the local and linked databases are set up with different collations.
            string SqlString = "select art.pr_cod, art.pr_nombre,ub_id, ub_detal, ub_caja,0 as cantidad, PR_CANTUMORIG,a.status  " +
                               " from articulo art (nolock) " +
                               " inner join ubicacion ub (nolock) " +
                               " on art.pr_cod = ub.pr_cod " +
                               " inner join EASY.EasyGestionEmpresarial.dbo.tbl_articulos a  on  a.codigo=art.PR_COD collate Modern_Spanish_CI_AS ";
            if (!Where.Equals(""))
                SqlString = SqlString + " Where " + Where;
            // The GROUP BY lists every selected column, so identical rows produced by the joins
            // come back only once.
            SqlString = SqlString + " GROUP BY art.pr_cod, art.pr_nombre,ub_id, ub_detal, ub_caja, PR_CANTUMORIG,a.status";

            try
            {
                DataTable objData = new DataTable("TBL_ARTTRANSFERIR");
                this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
                this.Recuperar(objData);
                return objData;
            }
            catch (Exception Error)
            {
                Error = new Exception(Error.Message);
                return null;
            }
        }


        /// <summary>
        /// Works like obtenerArticuloTransferir_Codigo but also inner-joins ARTCODB and leaves out
        /// PR_CANTUMORIG. Only products with at least one barcode are returned. A product with
        /// several barcodes would repeat its rows, and the GROUP BY folds them back to one row per
        /// product and location.
        /// </summary>
        public DataTable obtenerArticuloTransferir(string Where)
        {
            string SqlString = "select art.pr_cod, art.pr_nombre,ub_id, ub_detal, ub_caja,0 as cantidad,a.status " +
                               " from articulo art (nolock) " +
                               " inner join ubicacion ub (nolock) " +
                               " on art.pr_cod = ub.pr_cod " +
                               " inner join dbo.ARTCODB cb (nolock) " +
                               " on art.pr_cod = cb.pr_cod " +
                               " inner join EASY.EasyGestionEmpresarial.dbo.tbl_articulos a  on  a.codigo=art.PR_COD collate Modern_Spanish_CI_AS ";
            if (!Where.Equals(""))
                SqlString = SqlString + " Where " + Where;
            SqlString = SqlString + " GROUP BY art.pr_cod, art.pr_nombre,ub_id, ub_detal, ub_caja,a.status";

            try
            {
                DataTable objData = new DataTable("TBL_ARTTRANSFERIR");
                this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
                this.Recuperar(objData);
                return objData;
            }
            catch (Exception Error)
            {
                Error = new Exception(Error.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns product, location, stock fields, min, max and barcode for devolution screens.
        /// Both barcode joins are inner, so a barcode must exist in ARTCODB and also in the linked
        /// barcode table. There is no GROUP BY, so the result has one row per barcode and location.
        /// There is no try block here, so query errors reach the caller.
        /// </summary>
        public DataTable ObtnerArticulosDevolucion(string Where)
        {
            // ltrim/rtrim strips the padding from pr_cod, so the code comes back without leading
            // or trailing spaces.
            string SqlString = "select ltrim(rtrim(art.pr_cod))pr_cod, art.pr_nombre,ub_id, ub_detal, ub_caja, "+
                               " stockdet,stockcaja,min,max,cb.pr_codb,a.status from articulo art (nolock) " +
                               " inner join ubicacion ub (nolock) " +
                               " on art.pr_cod = ub.pr_cod " +
                               " inner join dbo.ARTCODB cb (nolock) " +
                               " on art.pr_cod = cb.pr_cod "+
                               " inner join EASY.EasyGestionEmpresarial.dbo.tbl_articulos a  on  a.codigo=art.PR_COD collate Modern_Spanish_CI_AS "+
                               " inner join EASY.EasyGestionEmpresarial.dbo.tbl_articulos_codigosbarra acb  on  acb.codigo_barra=cb.PR_CODB collate Modern_Spanish_CI_AS ";
            if (!Where.Equals(""))
                SqlString = SqlString + " Where " + Where;

            DataTable objData = new DataTable("TBL_ARTDEV");
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(objData);
            return objData;
        }

        /// <summary>
        /// Returns the database server's current time rather than the local clock. The value is
        /// turned into text, parsed, formatted as yyyy/MM/dd HH:mm:ss and parsed again, which drops
        /// fractional seconds: 10:15:30.457 becomes 10:15:30. Both parses use the current culture.
        /// </summary>
        public DateTime fechaActualServidor25()
        {
            string SqlString = "";
            DataTable dtObjeto = new DataTable();
            SqlString = "SELECT GETDATE() as Fecha";
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(dtObjeto);
            string strObjeto = dtObjeto.Rows[0]["Fecha"].ToString();
            DateTime FechaHora = DateTime.Parse(strObjeto);
            return Convert.ToDateTime(FechaHora.ToString("yyyy/MM/dd HH:mm:ss"));
        }

        /// <summary>
        /// Returns an empty DataSet whose tables have the columns of each named table. SELECT TOP 0
        /// brings back the schema with no rows. The names are put into the query as given, and each
        /// table is named after its source.
        /// </summary>
        public DataSet obtenerEstructuraTablas(string[] nombreTablas)
        {
            DataSet ds = new DataSet("Tablas");
            DataTable dt = new DataTable();

            string SqlString = "";            
            for (int i = 0; i < nombreTablas.Length; i++)
            {
                // A new DataTable is made on every pass so the previous table's columns do not
                // carry over into the next schema.
                dt = new DataTable();
                SqlString = "SELECT TOP 0 * FROM " + nombreTablas[i];
                this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
                this.Recuperar(dt);
                dt.TableName = nombreTablas[i];
                // A DataTable can belong to only one DataSet, so a copy is added to the set.
                ds.Tables.Add(dt.Copy());
            }
            return ds;
        }

        /// <summary>
        /// Saves transfer headers and lines without kardex in one transaction held in
        /// this.Transaccion. DVC_COD in both tables must hold small relative integers (1, 2, ...),
        /// which are added to the DEVOLUCIONES counter. With counter 500, headers 1 and 2 become
        /// 501 and 502, their lines follow, and 502 is written back as the new counter. Returns
        /// OK|counter|codes|groups, e.g. OK|502|501,502|3,4, or the exception text after rolling
        /// back.
        /// </summary>
        public string guardarTransferenciaSinKardex_Easy(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet)
        {
            string SqlString = "";

            this.Transaccion = CrearTransaccion();

            try
            {
                long contador = 0;
                DataTable dtContador = new DataTable();
                string code = "";
                string grupo = "";
              
                // The counter row must exist. When no row comes back, an exception is thrown and
                // its message becomes the method's return value.
                SqlString = "select * from CONTADORES where NombreTabla = 'DEVOLUCIONES'";

                this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
                this.Recuperar(dtContador);

                long contadorMaximoUsado = 0;
                String bodegaOrigen = "";
                if (dtContador.Rows.Count == 0)
                    throw new Exception("No se ha encontrado el contador para la tabla DEVOLUCIONES");
                else
                    contador = System.Convert.ToInt64(dtContador.Rows[0]["contador"]);

                // Lines are shifted before headers, and both use the same counter value, so a line
                // keeps pointing to its header. int.Parse throws on an empty or non-integer
                // DVC_COD, which aborts the whole save.
                for (int i = 0; i < dtDevolucionesDet.Rows.Count; i++)
                {
                    dtDevolucionesDet.Rows[i]["DVC_COD"] = contador + (int.Parse(dtDevolucionesDet.Rows[i]["DVC_COD"].ToString()));
                }
                
                for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                {
                    // contadorMaximoUsado ends as the last header's code, not the largest one, so
                    // the relative codes are expected in ascending order, with the highest last.
                    contadorMaximoUsado = contador + (int.Parse(dtDevolucionesCab.Rows[i]["DVC_COD"].ToString()));
                    dtDevolucionesCab.Rows[i]["DVC_COD"] = contador + (int.Parse(dtDevolucionesCab.Rows[i]["DVC_COD"].ToString()));
                }

                // Reading Rows[0] throws when there are no headers, which ends the save with that
                // error message.
                bodegaOrigen = dtDevolucionesCab.Rows[0]["DVC_bodega_origen"].ToString();

                // Builds the comma lists of final codes and group ids for the result, in header
                // order.
                for (int i = 0; i < dtDevolucionesCab.Rows.Count;i++ )
                {
                    if(code=="")
                        code = dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();
                    else
                        code= code + "," + dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();

                    if (grupo == "")
                        grupo = dtDevolucionesCab.Rows[i]["GR_ID"].ToString();
                    else
                        grupo = grupo + "," + dtDevolucionesCab.Rows[i]["GR_ID"].ToString();
                        
                }
				
				// The new counter is the last code issued, so the next save numbers its codes
				// right after it.
				contador = contadorMaximoUsado;
				
                dtContador.Rows[0]["contador"] = contador;
                dtContador.TableName = "CONTADORES";
                // The key on NombreTabla and Tipo lets the counter row be identified by both
                // columns when it is handed to Grabar.
                dtContador.PrimaryKey = new DataColumn[] { dtContador.Columns["NombreTabla"],dtContador.Columns["Tipo"] };
                if (dtContador != null && dtContador.Rows.Count > 0)
                {
                    // When Tipo is DEVOLUCIONES, the counter is written with a direct UPDATE. Any
                    // other Tipo sends the changed row through Grabar. The row-count test always
                    // passes here, because an empty counter table has already thrown above.
                    if (dtContador.Rows[0]["Tipo"].ToString() == "DEVOLUCIONES")
                    {
                        // SET LANGUAGE english fixes how the server reads date literals for this
                        // batch. contador is a long, so it goes into the text as plain digits.
                        SqlString = " SET LANGUAGE english update CONTADORES set Contador=" + contador + " where NombreTabla='DEVOLUCIONES' and Tipo='DEVOLUCIONES'";
                        this.ComandoUpdate = this.CrearComando(SqlString, CommandType.Text);
                        this.EjecutarNoQuery(this.ComandoUpdate);   
                    }
                    else
                        this.Grabar(dtContador);
                }
                else
                    this.Grabar(dtContador);

                // The tables are renamed to their database table names before they are handed to
                // Grabar.
                dtDevolucionesCab.TableName = "DEVOLUCION_CAB";
                dtDevolucionesDet.TableName = "DEVOLUCION_DET";


                // Headers are keyed by DVC_COD plus GR_ID, and lines by DVD_ITEM, DVC_COD and
                // GR_ID. The same code may therefore repeat for different groups, and an item
                // number must be unique within one code and group. Setting a key on rows that
                // break this throws.
                dtDevolucionesCab.PrimaryKey = new DataColumn[] { dtDevolucionesCab.Columns["DVC_COD"], 
                                                           dtDevolucionesCab.Columns["GR_ID"] };



                dtDevolucionesDet.PrimaryKey = new DataColumn[] { dtDevolucionesDet.Columns["DVD_ITEM"],
                                                             dtDevolucionesDet.Columns["DVC_COD"],
                                                             dtDevolucionesDet.Columns["GR_ID"] };

                // Headers are written before lines, and both only after the counter, all inside
                // the same transaction.
                this.Grabar(dtDevolucionesCab);
                this.Grabar(dtDevolucionesDet);

                this.Transaccion.Commit();
                return "OK|" + contador + "|" + code + "|" + grupo;
               
            }
            catch (Exception Error)
            {
                // The rollback undoes the counter update together with the header and line writes,
                // so no code number is used up by a failed save.
                if (this.Transaccion != null)
                    this.Transaccion.Rollback();

                return Error.Message;
            }

        }

        /// <summary>
        /// Follows the same flow as guardarTransferenciaSinKardex_Easy, plus a call to
        /// ADRecepcion.reservarArticulos for the origin warehouse. That call comes after the codes
        /// are made final and before the counter is written. Any answer other than OK is thrown as
        /// an exception, so this.Transaccion is rolled back and that answer is returned.
        /// </summary>
        public string guardarTransferenciaSinKardex(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet)
        {
            string SqlString = "";

            this.Transaccion = CrearTransaccion();
            IDbTransaction transaccionRev = null;
            ADRecepcion adr;
            try
            {
                // The ADRecepcion instance is built with fixed application and connection keys and
                // is used only for the reservation.
                adr = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");
                long contador = 0;
                DataTable dtContador = new DataTable("CONTADORES");
                string code = "";
                string grupo = "";

                SqlString = "select * from CONTADORES where NombreTabla = 'DEVOLUCIONES'";

                this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
                this.Recuperar(dtContador);

                long contadorMaximoUsado = 0;
                String bodegaOrigen = "";
                if (dtContador.Rows.Count == 0)
                    throw new Exception("No se ha encontrado el contador para la tabla DEVOLUCIONES");
                else
                    contador = System.Convert.ToInt64(dtContador.Rows[0]["contador"]);

                for (int i = 0; i < dtDevolucionesDet.Rows.Count; i++)
                {
                    dtDevolucionesDet.Rows[i]["DVC_COD"] = contador + (int.Parse(dtDevolucionesDet.Rows[i]["DVC_COD"].ToString()));
                }

                for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                {
                    contadorMaximoUsado = contador + (int.Parse(dtDevolucionesCab.Rows[i]["DVC_COD"].ToString()));
                    dtDevolucionesCab.Rows[i]["DVC_COD"] = contador + (int.Parse(dtDevolucionesCab.Rows[i]["DVC_COD"].ToString()));
                }

                bodegaOrigen = dtDevolucionesCab.Rows[0]["DVC_bodega_origen"].ToString();

                for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                {
                    if (code == "")
                        code = dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();
                    else
                        code = code + "," + dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();

                    if (grupo == "")
                        grupo = dtDevolucionesCab.Rows[i]["GR_ID"].ToString();
                    else
                        grupo = grupo + "," + dtDevolucionesCab.Rows[i]["GR_ID"].ToString();

                }

                contador = contadorMaximoUsado;

                // The reservation receives the line table after its DVC_COD values were made
                // final, together with the origin warehouse read from the first header.
                string resultadoReserva = adr.reservarArticulos(dtDevolucionesDet, bodegaOrigen);
                if (resultadoReserva != "OK")
                    throw new Exception(resultadoReserva);

                // As in the _Easy variant, the counter is written with a direct UPDATE when Tipo
                // is DEVOLUCIONES and otherwise through Grabar.
                dtContador.Rows[0]["contador"] = contador;
                dtContador.TableName = "CONTADORES";
                dtContador.PrimaryKey = new DataColumn[] { dtContador.Columns["NombreTabla"], dtContador.Columns["Tipo"] };
                if (dtContador != null && dtContador.Rows.Count > 0)
                {
                    if (dtContador.Rows[0]["Tipo"].ToString() == "DEVOLUCIONES")
                    {
                        SqlString = " SET LANGUAGE english update CONTADORES set Contador=" + contador + " where NombreTabla='DEVOLUCIONES' and Tipo='DEVOLUCIONES'";
                        this.ComandoUpdate = this.CrearComando(SqlString, CommandType.Text);
                        this.EjecutarNoQuery(this.ComandoUpdate);
                    }
                    else
                        this.Grabar(dtContador);
                }
                else
                    this.Grabar(dtContador);

                dtDevolucionesCab.TableName = "DEVOLUCION_CAB";
                dtDevolucionesDet.TableName = "DEVOLUCION_DET";


                // The same keys as in the _Easy variant apply, so group-duplicated codes are
                // allowed and item numbers must be unique per code and group.
                dtDevolucionesCab.PrimaryKey = new DataColumn[] { dtDevolucionesCab.Columns["DVC_COD"], 
                                                                  dtDevolucionesCab.Columns["GR_ID"] };



                dtDevolucionesDet.PrimaryKey = new DataColumn[] { dtDevolucionesDet.Columns["DVD_ITEM"],
                                                                     dtDevolucionesDet.Columns["DVC_COD"],
                                                                     dtDevolucionesDet.Columns["GR_ID"] };

                this.Grabar(dtDevolucionesCab);
                this.Grabar(dtDevolucionesDet);

                this.Transaccion.Commit();
                // On success the result has the form OK|counter|codes|groups, with the codes and
                // groups in header order.
                return "OK|" + contador + "|" + code + "|" + grupo;

            }
            catch (Exception Error)
            {
                if (this.Transaccion != null)
                    this.Transaccion.Rollback();

                if (transaccionRev != null)
                    transaccionRev.Rollback();

                return Error.Message;
            }

        }
        /// <summary>
        /// Actualiza
        /// </summary>
        /// <param name="dtDevolucionesCab">DataTable que contiene toda la informacion de 
        /// devolucion cabecera. Estructura basada en el maestro lorrarix_avanzados_ii </param>
        /// <param name="dtDevolucionesDet">DataTable que contiene toda la informacion de 
        /// devolucion detalle. Estructura basada en el maestro lorrarix_avanzados_ii </param>
        /// <param name="dtParametros">DataTable que contiene los parametros con los que se generara el movimiento de 
        /// kardex</param>
        /// <param name="dtArticulosValorPos">valores pos para los articulos que participen en el movimiento de kardex</param>
        /// <returns></returns>
        public string guardarTransferenciaKardex(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos)
        {
            // Checks stock in the origin warehouse and drops lines that cannot be covered, along
            // with headers left empty. It then renumbers what remains and applies the counter. For
            // each header it builds outgoing and incoming kardex sets, checks them, and writes
            // counter, header and lines here and the kardex tables through
            // ADRecepcion.GrabarTablas. It commits once at the end. The result is
            // OK|counter|rejected|codes|groups or an error text.
            string SqlString = "";
            string code = "";

            // The transaction is stored in this.Transaccion, so the Grabar and EjecutarNoQuery
            // calls below run under it, and every error path rolls it back.
            this.Transaccion = CrearTransaccion();
            IDbTransaction transaccionRev = null;
            IDbTransaction transaccionOperacion = null;

            try
            {
                ADRecepcion adr;

                // The ADRecepcion instance supplies stock, valor_POS, the kardex table shapes and
                // the final kardex save.
                adr = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");
                long contador = 0;
                DataSet ds;
                int index;
               
                ds = new DataSet();
                DataTable dtContador = new DataTable();

                long contadorMaximoUsado = 0;                
                string listaDevoluciones = "";
                string listaCodigos = "";
                string listaGrupos = "";
                decimal cantidad = 0;
                decimal cantidadfrac = 0;

                int DVD_ITEM = 0;
                string anulados = "";
                bool existeCab;
                //Sacar todos los codigos de productos de la devolucion
                for (index = 0; index < dtDevolucionesDet.Rows.Count; index++)
                {

                    // code becomes a quoted comma list such as 'P1','P2' for the IN() of the stock
                    // and valor_POS queries. A product on several lines is listed several times,
                    // which IN() accepts.
                    if (code == "")
                        code = "'" + ValorSql(dtDevolucionesDet.Rows[index]["PR_COD"].ToString()) + "'";
                    else
                        code = code + ",'" + ValorSql(dtDevolucionesDet.Rows[index]["PR_COD"].ToString()) + "'";
                }

                //obtenemos el stock de los articulos en la bodega de origen
                DataTable dtstockArticulos = adr.stockProductos(code, dtParametros.Rows[0]["oficinaOrigen"].ToString(), dtParametros.Rows[0]["sucursalOrigen"].ToString(),
                                                                                dtParametros.Rows[0]["idBodegaOrigen"].ToString());

                //obtenemos los valores pos de los articulos
                DataTable dtValor_Pos = adr.valor_Pos_Articulos(code);

                // The whole stock check is skipped when either lookup returns no rows, and then
                // every line is kept.
                if (dtstockArticulos.Rows.Count > 0 && dtValor_Pos.Rows.Count > 0)
                {
                    //creamos llaves para realizar un buscar 
                    dtstockArticulos.PrimaryKey = new DataColumn[] { dtstockArticulos.Columns["CODIGO"] };
                    // Rows.Find needs a primary key. CODIGO must be unique in both lookups, or
                    // setting the key throws.
                    dtValor_Pos.PrimaryKey = new DataColumn[] { dtValor_Pos.Columns["CODIGO"] };
                    DataRow drStock;
                    DataRow drvalor_pos;
                    long existencia;
                    long valor_pos;
                    code = "";
                    //recorremos cada registro del detalle de la devolucion y comprobamos con la existencia el valor pos y la cantidad de articulos a transferir
                    //comprobamos que sea menor o igual a la existencia
                    for (int i = 0; i < dtDevolucionesDet.Rows.Count; i++)
                    {
                        // Find returns null for a product missing from either lookup, and the
                        // indexer on the next lines then throws, which aborts the save.
                        drStock = dtstockArticulos.Rows.Find(dtDevolucionesDet.Rows[i]["PR_COD"].ToString());
                        drvalor_pos = dtValor_Pos.Rows.Find(dtDevolucionesDet.Rows[i]["PR_COD"].ToString());
                        cantidad = long.Parse(dtDevolucionesDet.Rows[i]["CANTIDAD"].ToString());
                        cantidadfrac = long.Parse(dtDevolucionesDet.Rows[i]["CANTIDADFRAC"].ToString());
                        existencia = long.Parse(drStock["EXISTENCIAS"].ToString());
                        valor_pos = long.Parse(drvalor_pos["valor_POS"].ToString());
                        // The requested amount in smallest units is CANTIDADFRAC plus CANTIDAD
                        // times valor_POS. For 2 units with valor_POS 12 and 3 loose pieces that
                        // is 27, which is rejected when EXISTENCIAS is 20. Each line is checked on
                        // its own, so two lines of one product can together ask for more than the
                        // stock.
                        cantidadfrac = cantidadfrac + (cantidad * valor_pos);
                        if (cantidadfrac > existencia)
                        {
                            if (code == "")
                                code = "'" + dtDevolucionesDet.Rows[i]["PR_COD"].ToString() + "'";
                            else
                                code = code + ",'" + dtDevolucionesDet.Rows[i]["PR_COD"].ToString() + "'";
                        }
                    }

                    // anulados keeps the quoted list of rejected products for the result string.
                    anulados = code;
                    //preguntamos que si existen articulos en code
                    //filtramos los registros que tienen articulos que no poseen existencias
                    if (code != "")
                    {
                        // Filtering by product removes every line of a rejected product from all
                        // headers. ToTable returns a new table, so from here on the local variable
                        // no longer refers to the caller's line table.
                        dtDevolucionesDet.DefaultView.RowFilter = "PR_COD NOT IN(" + code + ")";
                        dtDevolucionesDet = dtDevolucionesDet.DefaultView.ToTable();

                        //para el caso que no posea ningun articulo en el cabezal, la eliminamos
                        for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                        {
                            // A header is kept only if at least one remaining line carries its
                            // DVC_COD. Dropped headers are gathered into listaDevoluciones.
                            existeCab = false;
                            for (int j = 0; j < dtDevolucionesDet.Rows.Count; j++)
                            {
                                if (dtDevolucionesCab.Rows[i]["DVC_COD"].ToString() == dtDevolucionesDet.Rows[j]["DVC_COD"].ToString())
                                {
                                    existeCab = true;
                                    break;
                                }
                            }

                            if (existeCab == false)
                            {
                                if (listaDevoluciones == "")
                                    listaDevoluciones = dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();
                                else
                                    listaDevoluciones = listaDevoluciones + "," + dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();
                            }
                        }


                        if (listaDevoluciones != "")
                        {
                            // The list holds relative codes such as 2,5 and is used unquoted, so
                            // DVC_COD must be numeric for this filter.
                            dtDevolucionesCab.DefaultView.RowFilter = "DVC_COD not IN(" + listaDevoluciones + ")";
                            dtDevolucionesCab = dtDevolucionesCab.DefaultView.ToTable();

                            //para los registros con codigo negativo gestionamos los DVD_ITEM negativos
                            for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                            {
                                listaDevoluciones = dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();
                                for (int j = 0; j < dtDevolucionesDet.Rows.Count; j++)
                                {
                                    if (dtDevolucionesCab.Rows[i]["DVC_COD"].ToString() == dtDevolucionesDet.Rows[j]["DVC_COD"].ToString())
                                    {
                                        // Codes are first made negative (-1, -2, ...) so that no
                                        // new code can equal an old positive code that is still
                                        // waiting to be renamed. Headers 1 and 3 left after
                                        // dropping 2 become -1 and -2, and their lines follow.
                                        dtDevolucionesDet.Rows[j]["DVC_COD"] = (((i + 1) * -1)).ToString();
                                    }
                                }
                                dtDevolucionesCab.Rows[i]["DVC_COD"] = ((i + 1) * -1).ToString();
                            }

                            //para los registros con codigo negativo gestionamos el codigo positivo
                            for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                                dtDevolucionesCab.Rows[i]["DVC_COD"] = (decimal.Parse(dtDevolucionesCab.Rows[i]["DVC_COD"].ToString()) * -1).ToString();

                            // Negating again gives consecutive positive codes 1..n in both tables,
                            // e.g. -1 and -2 become 1 and 2. This renumbering only runs when some
                            // header was dropped.
                            for (int i = 0; i < dtDevolucionesDet.Rows.Count; i++)
                                dtDevolucionesDet.Rows[i]["DVC_COD"] = (decimal.Parse(dtDevolucionesDet.Rows[i]["DVC_COD"].ToString()) * -1).ToString();
                        }

                        // For each header, DVD_ITEM is renumbered from 1 in row order, and
                        // DVC_NOART and DVC_NOART_FRAC become the sums of CANTIDAD and
                        // CANTIDADFRAC over its remaining lines. Lines of 2 and 3 units with 0 and
                        // 5 pieces give 5 and 5. This only runs when some product was rejected.
                        for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                        {
                            cantidad = 0;
                            cantidadfrac = 0;
                            DVD_ITEM = 1;
                            for (int j = 0; j < dtDevolucionesDet.Rows.Count; j++)
                            {
                                if (dtDevolucionesCab.Rows[i]["DVC_COD"].ToString() == dtDevolucionesDet.Rows[j]["DVC_COD"].ToString())
                                {
                                    cantidad = cantidad + decimal.Parse(dtDevolucionesDet.Rows[j]["CANTIDAD"].ToString());
                                    cantidadfrac = cantidadfrac + decimal.Parse(dtDevolucionesDet.Rows[j]["CANTIDADFRAC"].ToString());
                                    dtDevolucionesDet.Rows[j]["DVD_ITEM"] = DVD_ITEM;
                                    DVD_ITEM++;
                                }
                            }

                            dtDevolucionesCab.Rows[i]["DVC_NOART"] = cantidad;
                            dtDevolucionesCab.Rows[i]["DVC_NOART_FRAC"] = cantidadfrac;

                        }
                    }

                }


                // The counter is read after the filtering, so it is applied to the final relative
                // codes.
                SqlString = "select * from CONTADORES where NombreTabla = 'DEVOLUCIONES'";

                this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
                this.Recuperar(dtContador);

                if (dtContador.Rows.Count == 0)
                    throw new Exception("No se ha encontrado el contador para la tabla DEVOLUCIONES");
                else
                    contador = System.Convert.ToInt64(dtContador.Rows[0]["contador"]);

                for (index = 0; index < dtDevolucionesDet.Rows.Count; index++)
                {
                    // Every line's relative code is shifted by the counter, just as the headers
                    // are below, keeping lines tied to their headers.
                    dtDevolucionesDet.Rows[index]["DVC_COD"] = (contador ) + (int.Parse(dtDevolucionesDet.Rows[index]["DVC_COD"].ToString()));
                }

                for (index = 0; index < dtDevolucionesCab.Rows.Count; index++)
                {
                    // contadorMaximoUsado ends as the last header's final code, and each header's
                    // state becomes K. If every header was dropped, the loop does not run, the
                    // value stays 0, and the save loop below does nothing.
                    contadorMaximoUsado = (contador ) + (int.Parse(dtDevolucionesCab.Rows[index]["DVC_COD"].ToString()));
                    dtDevolucionesCab.Rows[index]["DVC_COD"] = (contador ) + (int.Parse(dtDevolucionesCab.Rows[index]["DVC_COD"].ToString()));
                    dtDevolucionesCab.Rows[index]["DVC_ESTADO"] = "K";
                }

                for (index = 0; index < dtDevolucionesCab.Rows.Count; index++)
                {

                    // The code and group lists returned to the caller are built in header order.
                    if (listaCodigos == "")
                        listaCodigos = dtDevolucionesCab.Rows[index]["DVC_COD"].ToString();
                    else
                        listaCodigos = listaCodigos + "," + dtDevolucionesCab.Rows[index]["DVC_COD"].ToString();

                    if (listaGrupos == "")
                        listaGrupos = dtDevolucionesCab.Rows[index]["GR_ID"].ToString();
                    else
                        listaGrupos = listaGrupos + "," + dtDevolucionesCab.Rows[index]["GR_ID"].ToString();
                    
                }
				
				contador = contadorMaximoUsado;

                //Inicio de la transaccion
                dtContador.Rows[0]["contador"] = contador;
                dtContador.TableName = "CONTADORES";
                dtContador.PrimaryKey = new DataColumn[] { dtContador.Columns["NombreTabla"], dtContador.Columns["Tipo"] };
                // These keys follow the same rule as the non-kardex saves: code plus group for
                // headers, and item plus code plus group for lines.
                dtDevolucionesCab.PrimaryKey = new DataColumn[] { dtDevolucionesCab.Columns["DVC_COD"],dtDevolucionesCab.Columns["GR_ID"]};
                dtDevolucionesDet.PrimaryKey = new DataColumn[] { dtDevolucionesDet.Columns["DVD_ITEM"],dtDevolucionesDet.Columns["DVC_COD"],dtDevolucionesDet.Columns["GR_ID"]};

                // Each header is handled on its own. Its lines are taken by a DefaultView filter
                // on the numeric DVC_COD, and a one-row copy of the header is built so the kardex
                // and save calls each see a single devolution.
                foreach (DataRow dr in dtDevolucionesCab.Rows)
                {
                    dtDevolucionesDet.DefaultView.RowFilter = "DVC_COD=" + dr["DVC_COD"].ToString();
                    DataTable details = dtDevolucionesDet.DefaultView.ToTable();

                    //Grabara la devolucion cabecera y la devolucion detalle
                    DataTable header = dtDevolucionesCab.Clone();
                    // Clone copies only the structure, so this table starts empty and is filled
                    // with just the valor_POS rows this header needs.
                    DataTable dtArticulosValorposBodegaOrigen = dtArticulosValorPos.Clone();
                    header.Rows.Add(dr.ItemArray);
                    header.PrimaryKey = new DataColumn[] { header.Columns["DVC_COD"], header.Columns["GR_ID"] };


                    // The detail copy gets the same three-column key as the full line table before
                    // it reaches Grabar.
                    details.PrimaryKey = new DataColumn[] { details.Columns["DVD_ITEM"],details.Columns["DVC_COD"], details.Columns["GR_ID"] };

                    //recogemos los articulos que se guardaran en kardex y extraemos los valores pos de los mismos
                    foreach (DataRow prodDetalle in details.Rows)
                        foreach (DataRow vp in dtArticulosValorPos.Rows)
                            if (prodDetalle["PR_COD"].ToString().Trim().Equals(vp["codigo"].ToString().Trim()))
                            {
                                // For each line, the first dtArticulosValorPos row with the same
                                // trimmed code is copied. A product on two lines is copied twice.
                                dtArticulosValorposBodegaOrigen.Rows.Add(vp.ItemArray);
                                break;
                            }
                    //creamos kardex 
                    string tipo_M = "STRASPASOS", tipo_c = "STRASPASOSMAT", txt_Referencia = "SALIDA DE MERCADERIA TRANSFERENCIA ENTRE BODEGAS ";
                    // The outgoing movement uses the Origen parameter columns and the incoming one
                    // the Destino columns, with the same header, lines and valor_POS rows.
                    DataSet dsDioFactSalida = this.obtenerTablasKardex(header, details, dtParametros, dtArticulosValorposBodegaOrigen, tipo_M, tipo_c, "Origen", txt_Referencia);
                    tipo_M = "TRASPASOS"; tipo_c = "TRASPASOSMAT"; txt_Referencia = "ENTRADA DE MERCADERIA TRANSFERENCIA ENTRE BODEGAS ";
                    DataSet dsDioFactingreso = this.obtenerTablasKardex(header, details, dtParametros, dtArticulosValorposBodegaOrigen, tipo_M, tipo_c, "Destino", txt_Referencia);

                    // A notice mail is sent through ADEnvioCorreo, with the mail server taken from
                    // the SERVIDORCORREO parameter, whenever a kardex set comes back null or
                    // contains an empty table.
                    ADEnvioCorreo eC = new ADEnvioCorreo();
                    eC.servidorcorreos = EasySoft.Util.AccessPoint.GetParametro("RECEPCION", "SERVIDORCORREO");
                    string Correoenviado;
                    string Titulo;
                    string contenido;



                    if (dsDioFactSalida != null)
                    {
                        #region algo esta mal en bodega origen
                        foreach (DataTable dtDioSalida in dsDioFactSalida.Tables)
                        {
                            // Any empty table in the outgoing set rolls back the whole
                            // transaction, including headers saved in earlier iterations. The
                            // method then returns a message naming the table, and later headers
                            // are not processed.
                            if (dtDioSalida.Rows.Count <= 0)
                            {
                                string to = "abastecimiento@cliente.example";
                                string bcc = "soporte@proveedor.example";
                                string cc = "";
                                // The mail title uses the counter value as it was read from the
                                // database, since this row's contador has been changed in memory
                                // but not yet written.
                                Titulo = "Transferencia [" + dtContador.Rows[0]["Contador"] + "]";
                                contenido = "Transferencias entre bodegas, error al generar KARDEX, tablas de Bodega Orígen." + dtDevolucionesCab.Rows[0]["DVC_bodega_origen"] + "tabla orígen" + dtDioSalida.TableName.ToString() + ".";
                                Correoenviado = eC.EnviarCorreo(to, bcc, cc, Titulo, contenido, "");

                                this.Transaccion.Rollback();
                                return "No existen registros en tablas Orígen." + dtDioSalida.TableName.ToString();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region algo esta mal en bodega origen
                        if (dsDioFactSalida == null)
                        {
                            Correoenviado = eC.EnviarCorreo("abastecimiento@cliente.example", "soporte@proveedor.example", "", "Transferencia [" + dtContador.Rows[0]["Contador"] + "]", "Transferencias entre bodegas, error al generar KARDEX, no existen registros en tablas de Bodega Orígen." + dtDevolucionesCab.Rows[0]["DVC_bodega_origen"] + "tabla orígen", "");
                            // The rollback here ends the transaction before the return, so the
                            // catch block at the end is not reached on this path.
                            this.Transaccion.Rollback();
                            return "Error, no existen registros en tablas, Bodega Orígen.";
                        }
                        #endregion
                    }



                    if (dsDioFactingreso != null)
                    {
                        #region algo esta mal en bodega destino
                        foreach (DataTable dtDioSalida in dsDioFactingreso.Tables)
                        {
                            // The incoming set gets the same check as the outgoing one, naming the
                            // destination warehouse in the mail.
                            if (dtDioSalida.Rows.Count <= 0)
                            {
                                string to = "abastecimiento@cliente.example";
                                string bcc = "soporte@proveedor.example";
                                string cc = "";
                                Titulo = "Transferencia [" + dtContador.Rows[0]["Contador"] + "]";
                                contenido = "Transferencias entre bodegas, error al generar KARDEX, tablas de Bodega Destino." + dtDevolucionesCab.Rows[0]["DVC_bodega_destino"] + "tabla destino" + dtDioSalida.TableName.ToString() + ".";
                                Correoenviado = eC.EnviarCorreo(to, bcc, cc, Titulo, contenido, "");

                                this.Transaccion.Rollback();
                                return "No existen registros en tablas Destino. " + dtDioSalida.TableName.ToString();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region algo esta mal en bodega destino
                        if (dsDioFactingreso == null)
                        {
                            Correoenviado = eC.EnviarCorreo("abastecimiento@cliente.example", "soporte@proveedor.example", "", "Transferencia [" + dtContador.Rows[0]["Contador"] + "]", "Transferencias entre bodegas, error al generar KARDEX, no existen registros en tablas de Bodega Destino." + dtDevolucionesCab.Rows[0]["DVC_bodega_destino"] + "tabla destino", "");
                            this.Transaccion.Rollback();
                            return "Error, no existen registros en tablas, Bodega Destino.";
                        }
                        #endregion
                    }



                    // The counter table is written once per header, each time with the same final
                    // value, inside the same transaction.
                    this.Grabar(dtContador);
                    // The header is written before its lines, after both kardex sets passed the
                    // checks.
                    this.Grabar(header);
                    this.Grabar(details);
                    #region uniendo tablas origen destino para generar datos para easy extendido y facturacion
                    ds = new DataSet();
                    ds.Tables.Add(dsDioFactSalida.Tables[0].Copy());
                    ds.Tables.Add(dsDioFactSalida.Tables[1].Copy());
                    ds.Tables.Add(dsDioFactSalida.Tables[3].Copy());
                  
                    // Tables 0, 1 and 3 of the outgoing set are merged into the incoming set with
                    // preserveChanges true. Copies of those three merged tables form the DataSet
                    // sent to GrabarTablas. Whether Merge appends rows or matches them depends on
                    // the tables' keys.
                    dsDioFactingreso.Tables[0].Merge(dsDioFactSalida.Tables[0], true);
                    dsDioFactingreso.Tables[1].Merge(dsDioFactSalida.Tables[1], true);
                    dsDioFactingreso.Tables[3].Merge(dsDioFactSalida.Tables[3], true);
                 
                    ds = new DataSet();
                    ds.Tables.Add(dsDioFactingreso.Tables[0].Copy());
                    ds.Tables.Add(dsDioFactingreso.Tables[1].Copy());
                    ds.Tables.Add(dsDioFactingreso.Tables[3].Copy());
                    #endregion
                    // Any answer other than OK from GrabarTablas is thrown, so the catch block
                    // rolls back this.Transaccion and returns that answer.
                    string resultadoGrabar = adr.GrabarTablas(ds);
                    if (resultadoGrabar != "OK")
                        throw new Exception(resultadoGrabar);
                }
                

                // The commit happens once, after every header's kardex and rows were accepted.
                this.Transaccion.Commit();

                // When some products were rejected, the result is
                // OK|counter|rejected|codes|groups, e.g. OK|502|'P7'|501,502|3,4.
                if (anulados != "")
                {
                    return "OK|" + contador + "|" + anulados + "|" + listaCodigos+"|"+listaGrupos;
                }
                else
                {
                    // With nothing rejected, anulados is empty, so the text has SN followed by an
                    // empty field: OK|502|SN||501,502|3,4.
                    return "OK|" + contador + "|SN|" + anulados + "|" + listaCodigos + "|" + listaGrupos;
                }

            }
            catch (Exception Error)
            {
                if (this.Transaccion != null)
                    this.Transaccion.Rollback();

                if (transaccionRev != null)
                    transaccionRev.Rollback();
                if (transaccionOperacion != null)
                    transaccionOperacion.Rollback();


                return Error.Message;
            }
        }


        /// <summary>
        /// Applies the same stock filtering, renumbering and counter logic as
        /// guardarTransferenciaKardex, but the stock and valor_POS tables come from the caller and
        /// no kardex is built. Counter, headers and lines are written with Grabar and committed.
        /// Returns a DataSet with the final header and line tables and a one-row Resultado table
        /// holding the OK text, or only an Error table holding the exception text.
        /// </summary>
        public DataSet guardarTransferenciaKardex_Easy(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos, DataTable DTstockArticulos, DataTable DTValor_Pos)
        {
            string SqlString = "";
            string code = "";

            // The transaction is kept in this.Transaccion, so the Grabar calls below run under it
            // and the catch block can roll it back.
            this.Transaccion = CrearTransaccion();
            
            DataSet dsMensaje = new DataSet();

            try
            {                
                long contador = 0;
                int index;
                DataTable dtContador = new DataTable();
                long contadorMaximoUsado = 0;
                string listaDevoluciones = "";
                string listaCodigos = "";
                string listaGrupos = "";
                decimal cantidad = 0;
                decimal cantidadfrac = 0;
                int DVD_ITEM = 0;
                string anulados = "";
                //Sacar todos los codigos de productos de la devolucion
                for (index = 0; index < dtDevolucionesDet.Rows.Count; index++)
                {
                    if (code == "")
                        code = "'" + dtDevolucionesDet.Rows[index]["PR_COD"].ToString() + "'";
                    else
                        code = code + ",'" + dtDevolucionesDet.Rows[index]["PR_COD"].ToString() + "'";
                }

                // Working on copies keeps the primary keys set below off the caller's stock and
                // valor_POS tables.
                DataTable dtstockArticulos = DTstockArticulos.Copy();
                DataTable dtValor_Pos = DTValor_Pos.Copy();
                if (dtstockArticulos.Rows.Count > 0 && dtValor_Pos.Rows.Count > 0)
                {
                    dtstockArticulos.PrimaryKey = new DataColumn[] { dtstockArticulos.Columns["CODIGO"] };
                    dtValor_Pos.PrimaryKey = new DataColumn[] { dtValor_Pos.Columns["CODIGO"] };
                    DataRow drStock;
                    DataRow drvalor_pos;
                    long existencia;
                    long valor_pos;
                    code = "";
                    // The same per-line test as guardarTransferenciaKardex applies: CANTIDADFRAC +
                    // CANTIDAD × valor_POS must not exceed EXISTENCIAS, and a product missing from
                    // either table throws.
                    for (int i = 0; i < dtDevolucionesDet.Rows.Count; i++)
                    {
                        drStock = dtstockArticulos.Rows.Find(dtDevolucionesDet.Rows[i]["PR_COD"].ToString());
                        drvalor_pos = dtValor_Pos.Rows.Find(dtDevolucionesDet.Rows[i]["PR_COD"].ToString());
                        cantidad = long.Parse(dtDevolucionesDet.Rows[i]["CANTIDAD"].ToString());
                        cantidadfrac = long.Parse(dtDevolucionesDet.Rows[i]["CANTIDADFRAC"].ToString());
                        existencia = long.Parse(drStock["EXISTENCIAS"].ToString());
                        valor_pos = long.Parse(drvalor_pos["valor_POS"].ToString());
                        cantidadfrac = cantidadfrac + (cantidad * valor_pos);
                        if (cantidadfrac > existencia)
                        {
                            if (code == "")
                                code = "'" + dtDevolucionesDet.Rows[i]["PR_COD"].ToString() + "'";
                            else
                                code = code + ",'" + dtDevolucionesDet.Rows[i]["PR_COD"].ToString() + "'";
                        }
                    }

                    anulados = code;
                    if (code != "")
                    {
                        // Every line of a rejected product is removed. ToTable replaces the local
                        // reference, so the caller's table keeps its original rows.
                        dtDevolucionesDet.DefaultView.RowFilter = "PR_COD NOT IN(" + code + ")";
                        dtDevolucionesDet = dtDevolucionesDet.DefaultView.ToTable();

                        //para el caso que no posea ningun articulo en el cabezal, la eliminamos
                        bool existeCab;
                        for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                        {
                            existeCab = false;
                            for (int j = 0; j < dtDevolucionesDet.Rows.Count; j++)
                            {
                                if (dtDevolucionesCab.Rows[i]["DVC_COD"].ToString() == dtDevolucionesDet.Rows[j]["DVC_COD"].ToString())
                                {
                                    existeCab = true;
                                    break;
                                }
                            }

                            if (existeCab == false)
                            {
                                if (listaDevoluciones == "")
                                    listaDevoluciones = dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();
                                else
                                    listaDevoluciones = listaDevoluciones + "," + dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();
                            }
                        }


                        if (listaDevoluciones != "")
                        {
                            // Headers with no remaining lines are removed by their unquoted
                            // relative codes.
                            dtDevolucionesCab.DefaultView.RowFilter = "DVC_COD not IN(" + listaDevoluciones + ")";
                            dtDevolucionesCab = dtDevolucionesCab.DefaultView.ToTable();

                            //para los registros con codigo negativo gestionamos los DVD_ITEM negativos
                            for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                            {
                                listaDevoluciones = dtDevolucionesCab.Rows[i]["DVC_COD"].ToString();
                                for (int j = 0; j < dtDevolucionesDet.Rows.Count; j++)
                                {
                                    if (dtDevolucionesCab.Rows[i]["DVC_COD"].ToString() == dtDevolucionesDet.Rows[j]["DVC_COD"].ToString())
                                    {
                                        // The same two-step renumbering through negative values
                                        // gives the remaining headers consecutive codes 1..n
                                        // without collisions.
                                        dtDevolucionesDet.Rows[j]["DVC_COD"] = (((i + 1) * -1)).ToString();
                                    }
                                }
                                dtDevolucionesCab.Rows[i]["DVC_COD"] = ((i + 1) * -1).ToString();
                            }

                            //para los registros con codigo negativo gestionamos el codigo positivo
                            for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                                dtDevolucionesCab.Rows[i]["DVC_COD"] = (decimal.Parse(dtDevolucionesCab.Rows[i]["DVC_COD"].ToString()) * -1).ToString();

                            for (int i = 0; i < dtDevolucionesDet.Rows.Count; i++)
                                dtDevolucionesDet.Rows[i]["DVC_COD"] = (decimal.Parse(dtDevolucionesDet.Rows[i]["DVC_COD"].ToString()) * -1).ToString();
                        }

                        // For each header, DVD_ITEM is renumbered from 1, and DVC_NOART and
                        // DVC_NOART_FRAC are recomputed from its remaining lines.
                        for (int i = 0; i < dtDevolucionesCab.Rows.Count; i++)
                        {
                            cantidad = 0;
                            cantidadfrac = 0;
                            DVD_ITEM = 1;
                            for (int j = 0; j < dtDevolucionesDet.Rows.Count; j++)
                            {
                                if (dtDevolucionesCab.Rows[i]["DVC_COD"].ToString() == dtDevolucionesDet.Rows[j]["DVC_COD"].ToString())
                                {
                                    cantidad = cantidad + decimal.Parse(dtDevolucionesDet.Rows[j]["CANTIDAD"].ToString());
                                    cantidadfrac = cantidadfrac + decimal.Parse(dtDevolucionesDet.Rows[j]["CANTIDADFRAC"].ToString());
                                    dtDevolucionesDet.Rows[j]["DVD_ITEM"] = DVD_ITEM;
                                    DVD_ITEM++;
                                }
                            }

                            dtDevolucionesCab.Rows[i]["DVC_NOART"] = cantidad;
                            dtDevolucionesCab.Rows[i]["DVC_NOART_FRAC"] = cantidadfrac;

                        }
                    }
                }


                SqlString = "select * from CONTADORES where NombreTabla = 'DEVOLUCIONES'";

                this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
                this.Recuperar(dtContador);

                // A missing DEVOLUCIONES counter row is thrown as an exception and comes back in
                // the Error table.
                if (dtContador.Rows.Count == 0)
                    throw new Exception("No se ha encontrado el contador para la tabla DEVOLUCIONES");
                else
                    contador = System.Convert.ToInt64(dtContador.Rows[0]["contador"]);

                for (index = 0; index < dtDevolucionesDet.Rows.Count; index++)
                {
                    // Lines and headers are shifted by the same counter value, keeping each line
                    // tied to its header.
                    dtDevolucionesDet.Rows[index]["DVC_COD"] = (contador) + (int.Parse(dtDevolucionesDet.Rows[index]["DVC_COD"].ToString()));
                }

                // Starting from contador means that with no headers the counter is written back
                // unchanged, not as 0.
                contadorMaximoUsado = contador;
                for (index = 0; index < dtDevolucionesCab.Rows.Count; index++)
                {
                    contadorMaximoUsado = (contador) + (int.Parse(dtDevolucionesCab.Rows[index]["DVC_COD"].ToString()));
                    dtDevolucionesCab.Rows[index]["DVC_COD"] = (contador) + (int.Parse(dtDevolucionesCab.Rows[index]["DVC_COD"].ToString()));
                    // Each saved header gets state K, as in guardarTransferenciaKardex.
                    dtDevolucionesCab.Rows[index]["DVC_ESTADO"] = "K";
                }

                for (index = 0; index < dtDevolucionesCab.Rows.Count; index++)
                {

                    if (listaCodigos == "")
                        listaCodigos = dtDevolucionesCab.Rows[index]["DVC_COD"].ToString();
                    else
                        listaCodigos = listaCodigos + "," + dtDevolucionesCab.Rows[index]["DVC_COD"].ToString();

                    if (listaGrupos == "")
                        listaGrupos = dtDevolucionesCab.Rows[index]["GR_ID"].ToString();
                    else
                        listaGrupos = listaGrupos + "," + dtDevolucionesCab.Rows[index]["GR_ID"].ToString();

                }

                contador = contadorMaximoUsado;

                //Inicio de la transaccion
                dtContador.Rows[0]["contador"] = contador;
                dtContador.TableName = "CONTADORES";
                dtContador.PrimaryKey = new DataColumn[] { dtContador.Columns["NombreTabla"], dtContador.Columns["Tipo"] };
                dtDevolucionesCab.PrimaryKey = new DataColumn[] { dtDevolucionesCab.Columns["DVC_COD"], dtDevolucionesCab.Columns["GR_ID"] };
                dtDevolucionesDet.PrimaryKey = new DataColumn[] { dtDevolucionesDet.Columns["DVD_ITEM"], dtDevolucionesDet.Columns["DVC_COD"], dtDevolucionesDet.Columns["GR_ID"] };
                // The counter, all headers and all lines are written with one Grabar each and then
                // committed together.
                this.Grabar(dtContador);
                this.Grabar(dtDevolucionesCab);
                this.Grabar(dtDevolucionesDet);
                this.Transaccion.Commit();             
                
                
                // The text follows the same format as guardarTransferenciaKardex, including the SN
                // form with an empty field when nothing was rejected.
                DataTable dtMensaje = new DataTable();
                dtMensaje.Columns.Add("texto");
                DataRow dr = dtMensaje.NewRow();
                if (anulados != "")
                {
                    dr["texto"] = "OK|" + contador + "|" + anulados + "|" + listaCodigos + "|" + listaGrupos;
                }
                else
                {                    
                    dr["texto"] = "OK|" + contador + "|SN|" + anulados + "|" + listaCodigos + "|" + listaGrupos;
                }
                dtMensaje.Rows.Add(dr);
                dtMensaje.TableName = "Resultado";

                // Copies of the final header and line tables, with real codes and renumbered
                // DVD_ITEM values, are returned together with the message table.
                dsMensaje.Tables.Add(dtDevolucionesCab.Copy());
                dsMensaje.Tables.Add(dtDevolucionesDet.Copy());
                dsMensaje.Tables.Add(dtMensaje.Copy());
                return dsMensaje;
            }
            catch (Exception Error)
            {
                if (this.Transaccion != null)
                    this.Transaccion.Rollback();

                // On error the DataSet holds only this Error table. Callers can tell the outcome
                // by the table name, Resultado or Error.
                DataTable dtMensaje = new DataTable();
                dtMensaje.Columns.Add("texto");
                DataRow dr = dtMensaje.NewRow();
                dr["texto"] = Error.Message;
                dtMensaje.Rows.Add(dr);
                dtMensaje.TableName = "Error"; 
                dsMensaje.Tables.Add(dtMensaje);
                return dsMensaje;
            }
        }

        /// <summary>
        /// Builds one kardex movement for a devolution with a single header. Office, warehouse,
        /// branch and cost centre come from dtParametros columns named with the tipoorigen suffix,
        /// e.g. oficinaOrigen or idBodegaDestino. compania, Usuario and fecha_mov are read without
        /// the suffix. The tables are filled by ingresarjardex1 and passed to
        /// ADRecepcion.TablasKardex, whose result is returned. Only the first row of dtTablaCab and
        /// dtParametros is read.
        /// </summary>
        public DataSet obtenerTablasKardex(DataTable dtTablaCab, DataTable dtTablaDet, DataTable dtParametros, DataTable dtArticulosValorPos, string tipo_M, string tipo_c, string tipoorigen, string txt_Referencia)
        {
            DataTable dtCabMovInv = dtTablaCab;
            DataTable dtDetMovInv = dtTablaDet;
            ADRecepcion adr = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");
            // These two tables are replaced inside ingresarjardex1 through the ref arguments, so
            // only the fresh versions built there reach TablasKardex.
            DataTable maestroMINV = adr.maestroMovInvent();
            DataTable mMINV = adr.movInvent();
            string oficina = dtParametros.Rows[0]["oficina" + tipoorigen].ToString();
            string idbodega = dtParametros.Rows[0]["idBodega" + tipoorigen].ToString();
            string compania = dtParametros.Rows[0]["compania"].ToString();
            string sucursal = dtParametros.Rows[0]["sucursal" + tipoorigen].ToString();
            string centroCosto = dtParametros.Rows[0]["centroCosto" + tipoorigen].ToString().Trim();
            string Usuario = dtParametros.Rows[0]["Usuario"].ToString();
            // tipo_mov and tipoDocumento carry the caller's movement and document types, e.g.
            // STRASPASOS and STRASPASOSMAT for the outgoing side. tipoCausa is always A.
            string tipoCausa = "A", tipo_mov = tipo_M, tipoDocumento = tipo_c, textoReferencia = txt_Referencia;

            // The reference is compania + tipo_mov + sucursal + oficina + DVC_COD padded to 7
            // digits, so code 502 ends in 0000502. It is passed as serie_factura, while the plain
            // DVC_COD becomes the movement number.
            string numMovimineto = compania + tipo_mov + sucursal + oficina + dtTablaCab.Rows[0]["DVC_COD"].ToString().Trim().PadLeft(7, '0');
            string numdocOfi = dtTablaCab.Rows[0]["DVC_COD"].ToString().Trim();
            string observaciones = "";
            int codCajaRegistrador = 0;
            // long.Parse throws when DVC_COD is not an integer.
            long numerodocumentoTemp = long.Parse(numdocOfi);
            string moneda = "USD";
            // fecha_mov is later read with DateTime.Parse, so its text must be readable in the
            // current culture.
            string fechaMovimiento = dtParametros.Rows[0]["fecha_mov"].ToString();
            //1ro insertamos en kardex cabecera y detalle
            ingresarjardex1(numMovimineto, dtTablaDet, ref maestroMINV, ref mMINV,
                compania, sucursal, oficina,
                idbodega, numerodocumentoTemp.ToString(),
                0, DateTime.Parse(fechaMovimiento),
                codCajaRegistrador, moneda, centroCosto, Usuario, "",
                "", "", tipo_mov, tipoCausa, tipoDocumento,
                textoReferencia, numdocOfi, observaciones, "", dtArticulosValorPos);

            // Copies are passed, so the tables handed to TablasKardex are separate from the ones
            // built here.
            return adr.TablasKardex(maestroMINV.Copy(), mMINV.Copy(), false, oficina, idbodega, compania, sucursal, true);
        }

        /// <summary>
        /// AKI GENERA EL KARDEX
        /// </summary>
        private void ingresarjardex1(string serie_factura, DataTable dtdet, ref DataTable dtCabMovInv, ref DataTable dtDetMovInv, string compania, string sucursal, string oficina, string idbodega, string numMovimiento, decimal TOTALFACT, DateTime fech, int codCajaRegistrador, string moneda, string centro_costo, string usuario, string numero_idcliente, string tipo_idcliente, string nombre_razon, string tipo_mov, string tipoDocumento, string TipoCausa, string textoReferencia, string numDocOficina, string observaciones, string idbodegadestino, DataTable dtArticulosValorPos)
        {

            // Gets fresh movement header and detail tables from ADRecepcion and assigns them to
            // the ref arguments, overwriting whatever the caller passed. It then adds one header
            // row and one detail row per line of dtdet. Nothing is written to the database here.
            ADRecepcion adr = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");
            dtCabMovInv = adr.maestroMovInvent();
            dtDetMovInv = adr.movInvent();
            DataRow nuevafilaCabMovInv = dtCabMovInv.NewRow();
            nuevafilaCabMovInv["compania"] = compania;
            nuevafilaCabMovInv["sucursal"] = sucursal;
            nuevafilaCabMovInv["oficina"] = oficina;
            nuevafilaCabMovInv["tipo_mov"] = tipo_mov;
            nuevafilaCabMovInv["num_mov"] = numMovimiento;
            nuevafilaCabMovInv["fecha_mov"] = fech;
            // tx_referencia joins nombre_razon, the reference text and serie_factura with spaces.
            // With an empty nombre_razon the text starts with a space.
            nuevafilaCabMovInv["tx_referencia"] = nombre_razon + " " + textoReferencia + " " + serie_factura;
            nuevafilaCabMovInv["tipo_idcliente"] = "";
            nuevafilaCabMovInv["numero_idcliente"] = "";
            nuevafilaCabMovInv["tipo_documento"] = "";
            // The same movement number is used as num_mov and as num_documento.
            nuevafilaCabMovInv["num_documento"] = numMovimiento;
            nuevafilaCabMovInv["monto"] = TOTALFACT;
            nuevafilaCabMovInv["idbodega"] = idbodega;
            nuevafilaCabMovInv["contabilizado"] = null;
            nuevafilaCabMovInv["fechacontabilizacion"] = System.DBNull.Value;
            nuevafilaCabMovInv["tipocomprobante"] = null;
            nuevafilaCabMovInv["numerocomprobante"] = System.DBNull.Value;
            nuevafilaCabMovInv["estacionid"] = codCajaRegistrador;
            nuevafilaCabMovInv["userid"] = usuario;
            nuevafilaCabMovInv["fecharegistro"] = fech;
            nuevafilaCabMovInv["fecha_ingreso_aduana"] = System.DBNull.Value;
            nuevafilaCabMovInv["dui"] = null;
            nuevafilaCabMovInv["orden_compra"] = "";
            nuevafilaCabMovInv["factura_exterior"] = "";
            nuevafilaCabMovInv["numero_referencia"] = null;
            nuevafilaCabMovInv["fecha_vencimiento_pago"] = System.DBNull.Value;
            nuevafilaCabMovInv["fecha_pago"] = System.DBNull.Value;
            nuevafilaCabMovInv["idbodegadestino"] = idbodegadestino;
            nuevafilaCabMovInv["tipo_mov_prod"] = null;
            nuevafilaCabMovInv["num_mov_prod"] = System.DBNull.Value;
            nuevafilaCabMovInv["excedente"] = System.DBNull.Value;
            nuevafilaCabMovInv["tipo_mov_exc"] = null;
            nuevafilaCabMovInv["num_mov_exc"] = System.DBNull.Value;
            nuevafilaCabMovInv["ctcosto"] = centro_costo;
            nuevafilaCabMovInv["cuenta_motivo"] = null;
            // The header state is A, while each detail row below gets ACTIVO.
            nuevafilaCabMovInv["estado"] = "A";
            nuevafilaCabMovInv["seriefactura"] = "";
            nuevafilaCabMovInv["noautorizacionsri"] = "";
            nuevafilaCabMovInv["tipo_doc_inv"] = "";
            nuevafilaCabMovInv["numero_doc_inv"] = numDocOficina;
            nuevafilaCabMovInv["tipo_doc_exterior"] = "";
            // The composed reference from obtenerTablasKardex is kept here as serie_factura and on
            // every detail row.
            nuevafilaCabMovInv["serie_factura"] = serie_factura;
            nuevafilaCabMovInv["tipo_causa"] = TipoCausa;
            nuevafilaCabMovInv["sucursalasiento"] = sucursal;
            nuevafilaCabMovInv["oficinaasiento"] = oficina;
            nuevafilaCabMovInv["ctcostoasiento"] = centro_costo;
            nuevafilaCabMovInv["observaciones"] = observaciones;
            dtCabMovInv.Rows.Add(nuevafilaCabMovInv);
            //tabla de movimientos detalle de bodega
            long secuencial = adr.SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
            DataTable dtValorPos = new DataTable();
            long costo_Unitario = 0, cant_frac = 0;
            for (int i = 0; i < dtdet.Rows.Count; i++)
            {
                nuevafilaCabMovInv = dtDetMovInv.NewRow();
                nuevafilaCabMovInv["compania"] = compania;
                nuevafilaCabMovInv["sucursal"] = sucursal;
                nuevafilaCabMovInv["oficina"] = oficina;
                nuevafilaCabMovInv["tipo_mov"] = tipo_mov;
                nuevafilaCabMovInv["num_mov"] = numMovimiento;
                nuevafilaCabMovInv["codigo_producto"] = dtdet.Rows[i]["PR_COD"];
                // secuencial is the 0-based line index, kept separate from
                // numerosecuencialmovimiento.
                nuevafilaCabMovInv["secuencial"] = i;
                nuevafilaCabMovInv["fecha_mov"] = fech;
                // The filter picks this product's valor_POS row. With no match, Rows[0] throws, so
                // every product in dtdet needs a row in dtArticulosValorPos. The filter stays set
                // on the caller's table view afterwards.
                dtArticulosValorPos.DefaultView.RowFilter = "codigo='" + dtdet.Rows[i]["PR_COD"].ToString() + "'";
                dtValorPos = dtArticulosValorPos.DefaultView.ToTable().Copy();
                // costo_Unitario receives the quantity in smallest units: CANTIDAD × VALOR_POS +
                // CANTIDADFRAC, e.g. 2×12+3 = 27. That quantity is what goes into the cantidad
                // column.
                costo_Unitario = (long.Parse(dtdet.Rows[i]["CANTIDAD"].ToString()) * long.Parse(dtValorPos.Rows[0]["VALOR_POS"].ToString()));

                cant_frac = long.Parse(dtdet.Rows[i]["CANTIDADFRAC"].ToString());
                costo_Unitario = costo_Unitario + cant_frac;

                nuevafilaCabMovInv["cantidad"] = costo_Unitario;
                // precio is the price of one smallest unit: PPP divided by valor_pos, rounded to 4
                // decimals. PPP 6.00 with valor_pos 12 gives 0.5. A valor_pos of 0 throws
                // DivideByZeroException.
                nuevafilaCabMovInv["precio"] = Math.Round((Convert.ToDecimal(dtValorPos.Rows[0]["PPP"].ToString()) / Convert.ToDecimal(dtValorPos.Rows[0]["valor_pos"])), 4);
                nuevafilaCabMovInv["tx_referencia"] = nombre_razon + " " + textoReferencia + " " + serie_factura;
                nuevafilaCabMovInv["moneda"] = moneda;
                nuevafilaCabMovInv["idbodega"] = idbodega;
                nuevafilaCabMovInv["estacionid"] = codCajaRegistrador;
                nuevafilaCabMovInv["userid"] = usuario;
                nuevafilaCabMovInv["fechaingreso"] = fech;
                nuevafilaCabMovInv["fob"] = System.DBNull.Value;
                nuevafilaCabMovInv["flete"] = System.DBNull.Value;
                nuevafilaCabMovInv["otros_costos_importacion"] = System.DBNull.Value;
                nuevafilaCabMovInv["costo_importacion_unitario"] = System.DBNull.Value;
                nuevafilaCabMovInv["idbodegadestino"] = null;
                nuevafilaCabMovInv["saldoexistencias"] = System.DBNull.Value;
                nuevafilaCabMovInv["costopromedio"] = 0;
                nuevafilaCabMovInv["otros_gastos_nacionalizacion"] = System.DBNull.Value;
                nuevafilaCabMovInv["numerosecuencialmovimiento"] = secuencial;
                nuevafilaCabMovInv["iva_unitario"] = 0;
                nuevafilaCabMovInv["tbl_movinvent"] = 0;
                nuevafilaCabMovInv["cantidad_total"] = 0;
                nuevafilaCabMovInv["estado"] = "ACTIVO";
                nuevafilaCabMovInv["ice_unitario"] = 0;
                nuevafilaCabMovInv["serie_factura"] = serie_factura;
                nuevafilaCabMovInv["tipo_causa"] = TipoCausa;
                nuevafilaCabMovInv["entero"] = 0;
                nuevafilaCabMovInv["fraccion"] = 0;
                // costo_inv is filled only when the detail table has a precio column. It is
                // CANTIDAD × precio (column names are matched without regard to case), so
                // fractional pieces are not included. Otherwise it is 0.
                if (dtdet.Columns.Contains("precio"))
                    nuevafilaCabMovInv["costo_inv"] = long.Parse(dtdet.Rows[i]["cantidad"].ToString()) * Convert.ToDecimal(dtdet.Rows[i]["precio"].ToString());
                else
                    nuevafilaCabMovInv["costo_inv"] = 0;
                nuevafilaCabMovInv["costo_total"] = 0;
                nuevafilaCabMovInv["costo_unitario"] = 0;
                dtDetMovInv.Rows.Add(nuevafilaCabMovInv);
                // The sequence moves forward once per detail row, so consecutive lines get
                // consecutive movement numbers.
                secuencial++;
            }


        }


        //******** Metodos Transferencias

        public DataTable BuscarDevolucion(string fechadesde, string fechahasta, string nodevolucion)
        {
            // Lists devolution headers with the date as text in style 121 (yyyy-mm-dd
            // hh:mi:ss.mmm), a company name looked up from the linked environment view, and a
            // constant 0 sel column, ordered by date.
            string SqlString = "SELECT DVC_COD,GR_ID,convert(nvarchar,DVC_FEC,121)DVC_FEC1,DVC_NOART,DVC_ESTADO,DVC_USUPER,DVC_USUDIGI,DVC_bodega_origen,DVC_bodega_destino,DVC_genera_kardex,DVC_NOART_FRAC,dvc_observaciones,dvc_usuario_revision,dvc_tipo_empresa,(select distinct parm_nombre_empresa from easy.easygestionempresarial.[dbo].[VTA_PL_AmbienteEmpresa] where parm_compania=c.dvc_tipo_empresa ) as nombreEmpresa,0 sel FROM dbo.DEVOLUCION_CAB as c WITH(NOLOCK) ";

            string Where = "";

            // Filters by code when nodevolucion is given, by date range when fechadesde is given,
            // or by both joined with and. With neither, every header is returned.
            if (!nodevolucion.Equals(""))
                Where = " DVC_COD = '"+ValorSql(nodevolucion)+"' ";

            // The upper bound gets ' 23:59' appended, so records up to that minute of the last day
            // are included. fechahasta is ignored when fechadesde is empty.
            if (!fechadesde.Equals("") && !Where.Equals(""))
                Where = Where + " and DVC_FEC between '" + ValorSql(fechadesde) + "' and '" + ValorSql(fechahasta) + " 23:59' ";
            else if (!fechadesde.Equals(""))
                Where = " DVC_FEC between '" + ValorSql(fechadesde) + "' and '" + ValorSql(fechahasta) + " 23:59' ";

            if (!Where.Equals(""))
                SqlString = SqlString + " WHERE " + Where;

            SqlString = SqlString + " order by DVC_FEC ";

            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);

            DataTable dt = new DataTable("DEVOLUCION");

            this.Recuperar(dt);

            return dt;
        }


        public DataTable getDevolucionDetalleTransferencias(string nodevolucion)
        {
            // Joins each line to its product and to the exact location recorded on the line,
            // matching both PR_COD and UB_ID, and renames columns for display. Lines without a
            // matching product or location are left out.
            string SqlString = "SELECT art.PR_COD AS CODIGO,PR_NOMBRE AS ARTICULO,ub.UB_DETAL as UBICACIONDET, ub.UB_CAJA AS UBICACIONCAJA, dd.cantidad AS CANTIDAD, dd.GR_ID AS GRUPO,dd.UB_ID ,dd.CANTIDADFRAC AS FRACCION FROM dbo.DEVOLUCION_DET dd WITH(NOLOCK) INNER JOIN dbo.ARTICULO art WITH(nolock) ON dd.PR_COD = art.PR_COD INNER JOIN dbo.UBICACION ub WITH(nolock) ON art.PR_COD = ub.PR_COD AND dd.UB_ID = ub.UB_ID WHERE DVC_COD = '" + ValorSql(nodevolucion) + "' ";

            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);

            DataTable dt = new DataTable("DEVOLUCION");

            this.Recuperar(dt);

            return dt;
        }

        public DataTable obtenerArticulosTransferenciasMasivas_Remoto(string codigosArticulos)
        {
            // codigosArticulos is a ready-quoted comma list used in IN() unchanged. codBarra is
            // any one barcode of the product (TOP 1 with no ORDER BY), and stock is always 0 in
            // the result.
            string SqlString = " SELECT  a.PR_COD,a.PR_NOMBRE,(SELECT TOP 1 PR_CODB FROM ARTCODB WHERE PR_COD=a.PR_COD) AS codBarra  ,0 as stock,art.status " +
                               " FROM dbo.ARTICULO AS a WITH(NOLOCK) "+
                               " inner join EASY.EasyGestionEmpresarial.dbo.tbl_articulos art on a.pr_cod = art.codigo collate Modern_Spanish_CI_AS "+
                               " WHERE  a.PR_COD IN(" + codigosArticulos + ")";

            DataTable objData = new DataTable("TBL_ARTTRANSFERIR");
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(objData);
            return objData;
        }

        /// <summary>
        /// Returns the first barcode the server finds for the product, or the text SIN CODIGO when
        /// none exists. Query errors are not caught.
        /// </summary>
        public string obtenerCodigoBarra(string codArticulo)
        {
            string SqlString = "SELECT TOP 1 PR_CODB FROM dbo.ARTCODB AS c WITH(NOLOCK)  WHERE PR_COD='" + ValorSql(codArticulo) + "'";

            string codigoBarra = "";

            DataTable objData = new DataTable("TBL_ARTTRANSFERIR");
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(objData);
            if (objData != null && objData.Rows.Count > 0)
                codigoBarra = objData.Rows[0][0].ToString();
            else
                codigoBarra = "SIN CODIGO";
            return codigoBarra;
        }





        /// <summary>
        /// TOP is placed right after select, e.g. 'TOP 20', or an empty string for all rows. Where
        /// is a condition without the keyword. Both are inserted verbatim, and a null Where throws
        /// in Equals.
        /// </summary>
        public DataTable ObtenerDevolucionCab(string TOP, string Where)
        {

            string SqlString = "select " + TOP + " * from devolucion_cab (NOLOCK)";
            if (!Where.Equals(""))
                SqlString = SqlString + " Where " + Where;

            DataTable objData = new DataTable("devolucion_cab");
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(objData);
            return objData;
        }


        /// <summary>
        /// Works like ObtenerDevolucionCab for the line table, with the same verbatim TOP and Where
        /// rules.
        /// </summary>
        public DataTable ObtenerDevolucionDet(string TOP, string Where)
        {

            string SqlString = "select " + TOP + " * from devolucion_det (NOLOCK)";
            if (!Where.Equals(""))
                SqlString = SqlString + " Where " + Where;

            DataTable objData = new DataTable("devolucion_det");
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(objData);
            return objData;
        }

        /// <summary>
        /// Actualiza
        /// </summary>
        /// <param name="dtDevolucionesCab">DataTable que contiene toda la informacion de 
        /// devolucion cabecera. Estructura basada en el maestro lorrarix_avanzados_ii </param>
        /// <param name="dtDevolucionesDet">DataTable que contiene toda la informacion de 
        /// devolucion detalle. Estructura basada en el maestro lorrarix_avanzados_ii </param>
        /// <param name="dtParametros">DataTable que contiene los parametros con los que se generara el movimiento de 
        /// kardex</param>
        /// <param name="dtArticulosValorPos">valores pos para los articulos que participen en el movimiento de kardex</param>
        /// <returns></returns>
        public string moverKardex_Remoto(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos, bool insertarPicking)
        {
            // moverKardex_Easy runs first: it marks the header T and inserts the PICKING row when
            // insertarPicking is set. Only on OK are outgoing and incoming kardex sets built for
            // every header, reservados updated from articulosReservados, tables 0 to 3 merged and
            // sent to ADRecepcion.GrabarTablas. On a failed save, cambiar_estadoTransferencias
            // sets the header back to P, removes the picking row, and the save error is returned.
            string resultado = "";
            string codigoOrigen = "";
            string grupoOrigen = "";
            
            try
            {
                ADRecepcion adr = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");
                DataSet dsReturn;

                dsReturn = new DataSet();
                DataTable dtReturn = new DataTable();

                //antes de hacer el traspaso , se hace la insercion en la base de LorraRix
                string mensajeFinal = moverKardex_Easy(dtDevolucionesCab, dtDevolucionesDet, dtParametros, dtArticulosValorPos, insertarPicking);
                if (mensajeFinal == "OK")
                {
                    //guardamos el codigo de la bodega de origen
                    codigoOrigen = dtDevolucionesCab.Rows[0]["DVC_bodega_origen"].ToString();                    

                    foreach (DataRow dr in dtDevolucionesCab.Rows)
                    {
                        // DVC_COD goes into the filter unquoted, so it must be numeric. ToTable
                        // takes a copy of just this header's lines.
                        dtDevolucionesDet.DefaultView.RowFilter = "DVC_COD=" + dr["DVC_COD"].ToString();
                        DataTable details = dtDevolucionesDet.DefaultView.ToTable();

                        //Grabara la devolucion cabecera y la devolucion detalle
                        DataTable header = dtDevolucionesCab.Clone();
                        DataTable dtArticulosValorposBodegaOrigen = dtArticulosValorPos.Clone();
                        header.Rows.Add(dr.ItemArray);
                        header.PrimaryKey = new DataColumn[] { header.Columns["DVC_COD"], header.Columns["GR_ID"] };
                        
                          details.PrimaryKey = new DataColumn[] { details.Columns["DVD_ITEM"],details.Columns["DVC_COD"], details.Columns["GR_ID"] };

                        //recogemos los articulos que se guardaran en kardex y extraemos los valores pos de los mismos
                        foreach (DataRow prodDetalle in details.Rows)
                            foreach (DataRow vp in dtArticulosValorPos.Rows)
                                if (prodDetalle["PR_COD"].ToString().Trim().Equals(vp["codigo"].ToString().Trim()))
                                {
                                    dtArticulosValorposBodegaOrigen.Rows.Add(vp.ItemArray);
                                    break;
                                }
                        //creamos kardex 
                        string tipo_M = "STRASPASOS", tipo_c = "STRASPASOSMAT", txt_Referencia = "SALIDA DE MERCADERIA TRANSFERENCIA ENTRE BODEGAS ";
                        DataSet dsDioFactSalida = this.obtenerTablasKardex(header, details, dtParametros, dtArticulosValorposBodegaOrigen, tipo_M, tipo_c, "Origen", txt_Referencia);
                        tipo_M = "TRASPASOS"; tipo_c = "TRASPASOSMAT"; txt_Referencia = "ENTRADA DE MERCADERIA TRANSFERENCIA ENTRE BODEGAS ";
                        DataSet dsDioFactingreso = this.obtenerTablasKardex(header, details, dtParametros, dtArticulosValorposBodegaOrigen, tipo_M, tipo_c, "Destino", txt_Referencia);

                        // In the outgoing table 3, each product's reservados is replaced by the
                        // origin warehouse's reserved amount minus this transfer's units. Products
                        // that are not found keep their value. A product repeated in
                        // articulosReservados makes the key on codigo throw.
                        DataTable articulosReservados = this.articulosReservados(details, codigoOrigen);
                        articulosReservados.PrimaryKey = new DataColumn[] { articulosReservados.Columns["codigo"] };
                        for (int i = 0; i < dsDioFactSalida.Tables[3].Rows.Count; i++)
                        {
                            DataRow rResevados = articulosReservados.Rows.Find(dsDioFactSalida.Tables[3].Rows[i]["codigo"].ToString());
                            if (rResevados != null)
                                dsDioFactSalida.Tables[3].Rows[i]["reservados"] = rResevados["RESERVADOS"];
                        }
                        
                        #region uniendo tablas origen destino para generar datos para easy extendido y facturacion
                        // Here the incoming rows are merged into the outgoing set, the reverse of
                        // guardarTransferenciaKardex, and table 2 is included as well.
                        dsDioFactSalida.Tables[0].Merge(dsDioFactingreso.Tables[0], true);
                        dsDioFactSalida.Tables[1].Merge(dsDioFactingreso.Tables[1], true);
                        dsDioFactSalida.Tables[3].Merge(dsDioFactingreso.Tables[3], true);
                        dsDioFactSalida.Tables[2].Merge(dsDioFactingreso.Tables[2], true);

                        dsReturn=new DataSet();
                        dsReturn.Tables.Add(dsDioFactSalida.Tables[0].Copy());
                        dsReturn.Tables.Add(dsDioFactSalida.Tables[1].Copy());
                        dsReturn.Tables.Add(dsDioFactSalida.Tables[2].Copy());
                        dsReturn.Tables.Add(dsDioFactSalida.Tables[3].Copy());
                        #endregion
                        resultado = adr.GrabarTablas(dsReturn);
                        if (resultado != "OK")
                        {
                            string resMalo = resultado;
                            // The reset gets only this header's rows. It is called a second time
                            // whenever the first call returns any non-empty text.
                            resultado = cambiar_estadoTransferencias(header, details, dtParametros, dtArticulosValorposBodegaOrigen, insertarPicking);
                            if (resultado != "")
                            {
                                resultado = cambiar_estadoTransferencias(header, details, dtParametros, dtArticulosValorposBodegaOrigen, insertarPicking);
                            }
                            // The save error is returned, not the reset result, and later headers
                            // are skipped. Earlier headers whose kardex was already saved are left
                            // as they are.
                            return resMalo;
                        }                        
                    }
                    // OK is returned once every header's kardex tables were accepted by
                    // GrabarTablas.
                    return "OK";
                }
                else
                {
                    return mensajeFinal;
                }
            }
            catch (Exception Error)
            {
                // After an exception, the reset receives the full tables, and
                // cambiar_estadoTransferencias uses only the first header row. A second attempt
                // runs when the first does not return OK, and an exception thrown there is
                // returned instead of the original message.
                resultado = cambiar_estadoTransferencias(dtDevolucionesCab, dtDevolucionesDet, dtParametros, dtArticulosValorPos,insertarPicking);
                try
                {
                    if (resultado != "OK")
                        resultado = cambiar_estadoTransferencias(dtDevolucionesCab, dtDevolucionesDet, dtParametros, dtArticulosValorPos,insertarPicking);
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
                return Error.Message;
            }
        }

        /// <summary>
        /// Works like the overload with insertarPicking, without picking. The four-argument
        /// moverKardex_Easy commits its own state change first, and resets run with insertarPicking
        /// false. After all headers, the last GrabarTablas answer is returned rather than a fixed
        /// OK.
        /// </summary>
        public string moverKardex_Remoto(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos)
        {
            string resultado = "";
            string codigoOrigen = "";
            string grupoOrigen = "";
            string codigosarticulos = "";

            try
            {
                ADRecepcion adr = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");
                DataSet dsReturn;                
                dsReturn = new DataSet();
                DataTable dtReturn = new DataTable();

                //antes de hacer el traspaso , se hace la insercion en la base de LorraRix
                string mensajeFinal = moverKardex_Easy(dtDevolucionesCab, dtDevolucionesDet, dtParametros, dtArticulosValorPos);
                if (mensajeFinal == "OK")
                {
                    //guardamos el codigo de la bodega de origen
                    codigoOrigen = dtDevolucionesCab.Rows[0]["DVC_bodega_origen"].ToString();
                    
                    foreach (DataRow dr in dtDevolucionesCab.Rows)
                    {
                        dtDevolucionesDet.DefaultView.RowFilter = "DVC_COD=" + dr["DVC_COD"].ToString();
                        DataTable details = dtDevolucionesDet.DefaultView.ToTable();

                        //Grabara la devolucion cabecera y la devolucion detalle
                        DataTable header = dtDevolucionesCab.Clone();
                        DataTable dtArticulosValorposBodegaOrigen = dtArticulosValorPos.Clone();
                        header.Rows.Add(dr.ItemArray);
                        header.PrimaryKey = new DataColumn[] { header.Columns["DVC_COD"], header.Columns["GR_ID"] };
                        details.PrimaryKey = new DataColumn[] { details.Columns["DVD_ITEM"],details.Columns["DVC_COD"], details.Columns["GR_ID"] };

                        //recogemos los articulos que se guardaran en kardex y extraemos los valores pos de los mismos
                        foreach (DataRow prodDetalle in details.Rows)
                            foreach (DataRow vp in dtArticulosValorPos.Rows)
                                if (prodDetalle["PR_COD"].ToString().Trim().Equals(vp["codigo"].ToString().Trim()))
                                {
                                    dtArticulosValorposBodegaOrigen.Rows.Add(vp.ItemArray);
                                    break;
                                }
                        //creamos kardex 
                        string tipo_M = "STRASPASOS", tipo_c = "STRASPASOSMAT", txt_Referencia = "SALIDA DE MERCADERIA TRANSFERENCIA ENTRE BODEGAS ";
                        DataSet dsDioFactSalida = this.obtenerTablasKardex(header, details, dtParametros, dtArticulosValorposBodegaOrigen, tipo_M, tipo_c, "Origen", txt_Referencia);
                        tipo_M = "TRASPASOS"; tipo_c = "TRASPASOSMAT"; txt_Referencia = "ENTRADA DE MERCADERIA TRANSFERENCIA ENTRE BODEGAS ";
                        DataSet dsDioFactingreso = this.obtenerTablasKardex(header, details, dtParametros, dtArticulosValorposBodegaOrigen, tipo_M, tipo_c, "Destino", txt_Referencia);
                        DataTable articulosReservados = this.articulosReservados(details, codigoOrigen);
                        articulosReservados.PrimaryKey = new DataColumn[] { articulosReservados.Columns["codigo"] };
                        for (int i = 0; i < dsDioFactSalida.Tables[3].Rows.Count; i++)
                        {
                            DataRow rResevados = articulosReservados.Rows.Find(dsDioFactSalida.Tables[3].Rows[i]["codigo"].ToString());
                            if (rResevados != null)
                                dsDioFactSalida.Tables[3].Rows[i]["reservados"] = rResevados["RESERVADOS"];
                        }
                        
                        #region uniendo tablas origen destino para generar datos para easy extendido y facturacion
                        dsDioFactSalida.Tables[0].Merge(dsDioFactingreso.Tables[0], true);
                        dsDioFactSalida.Tables[1].Merge(dsDioFactingreso.Tables[1], true);
                        dsDioFactSalida.Tables[3].Merge(dsDioFactingreso.Tables[3], true);
                        dsDioFactSalida.Tables[2].Merge(dsDioFactingreso.Tables[2], true);

                        dsReturn = new DataSet();
                        dsReturn.Tables.Add(dsDioFactSalida.Tables[0].Copy());
                        dsReturn.Tables.Add(dsDioFactSalida.Tables[1].Copy());
                        dsReturn.Tables.Add(dsDioFactSalida.Tables[2].Copy());
                        dsReturn.Tables.Add(dsDioFactSalida.Tables[3].Copy());
                        #endregion
                        resultado = adr.GrabarTablas(dsReturn);
                        if (resultado != "OK")
                        {
                            string resMalo = resultado;
                            resultado = cambiar_estadoTransferencias(header, details, dtParametros, dtArticulosValorposBodegaOrigen, false);
                            if (resultado != "")
                            {
                                resultado = cambiar_estadoTransferencias(header, details, dtParametros, dtArticulosValorposBodegaOrigen, false);
                            }
                            return resMalo;
                        }
                        
                    }
                    return resultado;

                }
                else
                {
                    return mensajeFinal;
                }
            }
            catch (Exception Error)
            {
                // In this overload an exception only returns its message. The header keeps the
                // state T that moverKardex_Easy committed.
                return Error.Message;
            }
        }

        /// <summary>
        /// 1- Se realiza la transaccion normal en lorrarix
        /// </summary>
        /// <param name="dtDevolucionesCab"></param>
        /// <param name="dtDevolucionesDet"></param>
        /// <param name="dtParametros"></param>
        /// <param name="dtArticulosValorPos"></param>
        /// <returns></returns>
        public string moverKardex_Easy(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos, bool insertarPicking)
        {
            // Opens and commits no transaction itself; it works under whatever this.Transaccion
            // already holds. On failure it rolls that transaction back when one exists and returns
            // the message.
            string SqlString = "";

            try
            {

                if (insertarPicking == true)
                {
                    // P_NOITEMS is the number of line rows in the table passed in.
                    decimal tot = dtDevolucionesDet.Rows.Count, cantidad = 0;
                    string codigos = "";

                    for (int i = 0; i < dtDevolucionesDet.Rows.Count; i++)
                    {
                        if (codigos == "")
                            codigos = "'" + ValorSql(dtDevolucionesDet.Rows[i]["pr_cod"].ToString()) + "'";
                        else
                            codigos = codigos + ",'" + ValorSql(dtDevolucionesDet.Rows[i]["pr_cod"].ToString()) + "'";
                    }
                    
                    // P_NOART sums, over the stored DEVOLUCION_DET lines of this code and these
                    // products, pr_cantumorig × cantidad + cantidadfrac. A line of 2 with
                    // pr_cantumorig 12 and 3 loose pieces adds 27. The database rows are read, not
                    // the passed table, so the lines must already be saved.
                    SqlString = "SELECT (pr_cantumorig*d.cantidad)+d.cantidadfrac AS cantidad " +
                    " FROM dbo.ARTICULO AS a WITH(NOLOCK)" +
                    "INNER JOIN  dbo.DEVOLUCION_DET AS d WITH(NOLOCK) ON a.pr_cod=d.pr_cod " +
                    " WHERE DVC_COD=" + dtDevolucionesCab.Rows[0]["DVC_COD"].ToString() + " AND d.pr_cod in(" + codigos + ")";

                    this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
                    DataTable dtsuma = new DataTable();
                    this.Recuperar(dtsuma);
                    for (int i = 0; i < dtsuma.Rows.Count; i++)
                        cantidad = cantidad + decimal.Parse(dtsuma.Rows[i]["cantidad"].ToString());

                    // The PICKING row takes the devolution code as P_FOL, the reviewer as user,
                    // fecha_mov as start, a fixed end value, type DV and group 0. SET LANGUAGE
                    // english fixes how the date literals are read.
                    SqlString = " SET LANGUAGE english " +
                                    "Insert into PICKING (P_FOL, US_LOGIN, P_FECHAINI, P_FECHAFIN, P_NOITEMS, P_NOART, P_TIPO,pkg_grupo) " +
                                    "values(" + dtDevolucionesCab.Rows[0]["DVC_COD"].ToString() +
                                    ",'"+ValorSql(dtDevolucionesCab.Rows[0]["dvc_usuario_revision"].ToString())+"','" + ValorSql(dtParametros.Rows[0]["fecha_mov"].ToString()) + "','1900-01-01 00:00:00'," +
                                    tot.ToString() + "," + cantidad.ToString() + ",'DV',0)";
                    this.ComandoInsert = this.CrearComando(SqlString, CommandType.Text);
                    this.EjecutarNoQuery(this.ComandoInsert);
                }


                // Only the first header row is moved to DVC_ESTADO T, together with its reviewer.
                SqlString = " SET LANGUAGE english UPDATE DEVOLUCION_CAB SET DVC_ESTADO='T',"+
                "dvc_usuario_revision='"+ValorSql(dtDevolucionesCab.Rows[0]["dvc_usuario_revision"].ToString())+"' WHERE DVC_COD=" + dtDevolucionesCab.Rows[0]["DVC_COD"].ToString();
                this.ComandoUpdate = this.CrearComando(SqlString, CommandType.Text);
                this.EjecutarNoQuery(this.ComandoUpdate);
                
                //guardamos el codigo de la bodega de origen
                string codigoOrigen = dtDevolucionesCab.Rows[0]["DVC_bodega_origen"].ToString();

                return "OK";

            }
            catch (Exception Error)
            {
                if (this.Transaccion != null)
                    this.Transaccion.Rollback();

                return Error.Message;
            }
        }

        /// <summary>
        /// Funcion que retonar un datatable con los codigos de los articulos que se estan transfiriendo y la cantidad de los mismos que estan siendo reservados
        /// para el pick
        /// </summary>
        /// <param name="dtDevolucionDet">Datatable detalle de la devolucion</param>
        /// <returns>DataTable que poseen los campos codigo y cantidad para la bodega que se envía con los articulos y cantidad reservada</returns>
        public DataTable articulosReservados(DataTable dtDevolucionDet,string bodegaOrigen)
        {
            // For each line it computes the units to move (CANTIDADFRAC + CANTIDAD × valor_POS).
            // It then asks tbl_bodegaproducto, through ADRecepcion.EjecutarSQL, for that product's
            // reservados minus those units in the given warehouse, with office and branch fixed in
            // the query. The first matching row per line is imported, and products without a stock
            // row are left out.
            string strdataTable = "";
            DataTable dtArticulo = new DataTable();
            DataTable dtreserva = new DataTable();
            dtreserva.Columns.Add("CODIGO");
            dtreserva.Columns.Add("RESERVADOS");
            
            int i;
            long cantidad=0;
            long auxcantidadFrac = 0;
            long auxvalorpos = 0;
            string codigosArticulos = "";
            ADRecepcion adr = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");
            for (i = 0; i < dtDevolucionDet.Rows.Count; i++)
            {
                if (codigosArticulos == "")
                    codigosArticulos = "'" + ValorSql(dtDevolucionDet.Rows[i]["PR_COD"].ToString()) + "'";
                else
                    codigosArticulos = codigosArticulos + ",'" + ValorSql(dtDevolucionDet.Rows[i]["PR_COD"].ToString()) + "'";
            }
            
            // The valor_POS lookup goes through valor_Pos_Articulos with the quoted code list.
            // codigo must be unique there, or setting the key below throws.
            DataTable dtValorPos = this.valor_Pos_Articulos(codigosArticulos);
            dtValorPos.PrimaryKey = new DataColumn[] { dtValorPos.Columns["codigo"] };
            DataRow drValorPos;
            for (i = 0; i < dtDevolucionDet.Rows.Count; i++)
            {
                drValorPos = dtValorPos.Rows.Find(dtDevolucionDet.Rows[i]["PR_COD"].ToString());
                // Find returns null for a product with no valor_POS row, and the indexer then
                // throws.
                auxvalorpos = long.Parse(drValorPos["valor_POS"].ToString());

                cantidad = long.Parse(dtDevolucionDet.Rows[i]["CANTIDAD"].ToString());
                auxcantidadFrac = long.Parse(dtDevolucionDet.Rows[i]["CANTIDADFRAC"].ToString());
                auxcantidadFrac = auxcantidadFrac + (cantidad*auxvalorpos);

                // The subtraction happens in SQL: reservados 30 with 27 units to move gives
                // RESERVADOS 3. The result can be negative.
                strdataTable = "SELECT codigo,(reservados-" + auxcantidadFrac +
                               ")as RESERVADOS FROM dbo.tbl_bodegaproducto  " +
                               " WHERE  oficina='001' AND sucursal='004'"+
                               "AND idbodega='"+ValorSql(bodegaOrigen)+"'AND codigo IN('" + ValorSql(dtDevolucionDet.Rows[i]["PR_COD"].ToString()) + "')";
                dtArticulo = adr.EjecutarSQL(strdataTable, "tbl_bodegaproducto");
                if (dtArticulo.Rows.Count > 0)
                {
                    // Only the first returned row is copied into the CODIGO/RESERVADOS table, so
                    // one row is added per line at most.
                    dtreserva.ImportRow(dtArticulo.Rows[0]);
                }
            }

            return dtreserva;
        }

        /// <summary>
        /// Undoes moverKardex_Easy in its own transaction. With insertarPicking it deletes the DV
        /// picking row whose P_FOL is the first header's code. It then sets that header's
        /// DVC_ESTADO to P with its reviewer and commits. Returns OK, or the exception text after
        /// rolling back.
        /// </summary>
        public string cambiar_estadoTransferencias(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos,bool insertarPicking)
        {
            string SqlString = "";

            this.Transaccion = CrearTransaccion();

            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                if (insertarPicking == true)
                {
                    SqlString = " Delete from PICKING where P_FOL=" + dtDevolucionesCab.Rows[0]["DVC_COD"].ToString() + " and P_TIPO='DV' ";
                    this.ComandoInsert = this.CrearComando(SqlString, CommandType.Text);
                    this.EjecutarNoQuery(this.ComandoInsert);
                }

                //cambiamos de estado la cabecera de la devolucion
                SqlString = " SET LANGUAGE english UPDATE DEVOLUCION_CAB SET DVC_ESTADO='P',"+
                "dvc_usuario_revision='"+ValorSql(dtDevolucionesCab.Rows[0]["dvc_usuario_revision"].ToString())+"' WHERE DVC_COD=" + dtDevolucionesCab.Rows[0]["DVC_COD"].ToString();
                this.ComandoUpdate = this.CrearComando(SqlString, CommandType.Text);
                this.EjecutarNoQuery(this.ComandoUpdate);
                
                // The picking delete and the state change commit together, so neither persists
                // without the other.
                this.Transaccion.Commit();
                return "OK";

            }
            catch (Exception Error)
            {
                if (this.Transaccion != null)
                    this.Transaccion.Rollback();

                return Error.Message;
            }
        }


        /// <summary>
        /// codigoArticulo must be a quoted comma list for IN(). Returns codigo and valor_POS per
        /// product from tbl_articulos, read through a new ADRecepcion instance rather than this
        /// class's connection.
        /// </summary>
        public DataTable valor_Pos_Articulos(string codigoArticulo)
        {
            ADRecepcion adr = new ADRecepcion("RECEPCION", "CONEXIONBDDREC");

            string sen = "SELECT codigo, valor_POS FROM dbo.tbl_articulos AS a WITH(NOLOCK)"+

            "WHERE a.codigo in(" + codigoArticulo + ")";

            return adr.EjecutarSQL(sen, "tbl_ValorPos");
            
        }


        /// <summary>
        /// Returns US_NOMBRE, two spaces and US_APELLIDO for the login, or an empty string when the
        /// login is unknown.
        /// </summary>
        public string transf_nombreUsuario(string nombreCorto)
        {
            string SqlString = "SELECT US_NOMBRE+'  '+US_APELLIDO AS Nombre FROM dbo.USUARIO AS u WITH(NOLOCK)  WHERE US_LOGIN='" + ValorSql(nombreCorto) + "'";

            DataTable objData =new  DataTable();            
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(objData);

            if (objData != null && objData.Rows.Count > 0)
                return objData.Rows[0]["Nombre"].ToString();
            else
                return "";
        }

        /// <summary>
        /// Returns the Email of the matching short name from the linked security database's user
        /// table, or an empty string when there is none.
        /// </summary>
        public string transf_obtenerEmail(string nombreCorto)
        {
            string SqlString = "SELECT NombreCorto,Email FROM EASY.EasySeguridad.dbo.Usuarios AS u WITH(NOLOCK)  WHERE nombrecorto='" + ValorSql(nombreCorto) + "'";

            DataTable objData =new  DataTable();
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(objData);
            if (objData != null && objData.Rows.Count > 0)
                return objData.Rows[0]["Email"].ToString();
            else
                return "";
        }

        /// <summary>
        /// Returns the warehouse name matched on id, branch and office together, or an empty string
        /// when no row matches.
        /// </summary>
        public string transf_obtenerNombreBodega(string idBodega,string sucursal,string oficina)
        {            
            string SqlString = "SELECT * FROM easy.EasyGestionEmpresarial.dbo.tbl_bodegas WITH(nolock) "+
                                " WHERE idbodega='"+ValorSql(idBodega)+"' AND Sucursal='"+ValorSql(sucursal)+"' AND oficina='"+ValorSql(oficina)+"'";

            DataTable objData = new DataTable();
            this.ComandoSelect = this.CrearComando(SqlString, CommandType.Text);
            this.Recuperar(objData);
            if (objData != null && objData.Rows.Count > 0)
                return objData.Rows[0]["nombre"].ToString();
            else
                return "";
        }

        /// <summary>
        /// Opens its own transaction, sets the first header's DVC_ESTADO to T with its reviewer,
        /// and commits. Returns OK or the error text after rolling back. Unlike the five-argument
        /// overload it never inserts a picking row.
        /// </summary>
        public string moverKardex_Easy(DataTable dtDevolucionesCab, DataTable dtDevolucionesDet, DataTable dtParametros, DataTable dtArticulosValorPos)
        {
            string SqlString = "";

            this.Transaccion = CrearTransaccion();

            try
            {
                SqlString = " SET LANGUAGE english UPDATE DEVOLUCION_CAB SET DVC_ESTADO='T',"+
                "dvc_usuario_revision='"+ValorSql(dtDevolucionesCab.Rows[0]["dvc_usuario_revision"].ToString())+"' WHERE DVC_COD=" + dtDevolucionesCab.Rows[0]["DVC_COD"].ToString();
                this.ComandoUpdate = this.CrearComando(SqlString, CommandType.Text);
                this.EjecutarNoQuery(this.ComandoUpdate);

                //guardamos el codigo de la bodega de origen
                string codigoOrigen = dtDevolucionesCab.Rows[0]["DVC_bodega_origen"].ToString();
                this.Transaccion.Commit();
                return "OK";

            }
            catch (Exception Error)
            {
                if (this.Transaccion != null)
                    this.Transaccion.Rollback();
                return Error.Message;
            }
        }
    }
}
