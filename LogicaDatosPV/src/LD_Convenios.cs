/*
 * Reads and saves agreement (convenio) data for the point of sale through the ADGenerico base.
 * Every read builds SQL text, stores the command from CrearComando in the shared ComandoSelect
 * field and passes a named DataTable to Recuperar, so calls on one instance must not overlap.
 * Writes copy the caller's tables and pass them to Grabar between CrearTransaccion and Commit.
 * They report the string "OK" or the exception message instead of throwing. Free-text values are
 * quoted through Escapar, while numeric ids and the Where, TOP and list arguments are joined into
 * the SQL as given, so callers must pass ready SQL fragments.
 */
using EasySoft.LogicaDatos;
using EasySoft.Util;
using System;
using System.Data;
using System.Data.SqlClient;
namespace LogicaDatos_PV
{
    public class LD_Convenios:ADGenerico
    {
        public LD_Convenios(string App, string Bdd) : base(App, Bdd) 
        {
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil; null stays null.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        #region Clientes
        public DataTable ObtenerClienteConvenio(string numero_idcliente)
        {
            DataTable dtCliente = new DataTable("tbl_clientes");
            String strSQL;

            strSQL = "select * from EasyGestionEmpresarial.dbo.tbl_clientes with (nolock) where numero_idcliente='" + Escapar(numero_idcliente) + "' ";
            
            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dtCliente);
            return dtCliente;

        }
        #endregion

        #region Convenios
        /// <summary>
        /// Builds the active agreement list for this server's own branch and office. The agreement,
        /// office-link and client-logic tables are read through the four-part names prefixed
        /// matriz, while payment forms and cards come from the local database.
        /// </summary>
        public DataTable obtenerConvenioOficinaMatriz()
        {
            // The script first takes sucursal and oficina from pv_ipservidor through scalar
            // subqueries, which expect a single row there. It then snapshots into temp tables the
            // active agreements (estado A, indefinite or ending after now), the client logic rows
            // and this office's ACTIVO links, so each remote table is read once before the joins.
            DataTable dt = new DataTable("tbl_consulta");
            //leer el iplocal y mirar lo que hay en lugar master
            String strSQL = @"declare @sucursal varchar(5), @oficina varchar(5);
                set @sucursal = (select sucursal from EasyGestionEmpresarial.dbo.pv_ipservidor(nolock));
                set @oficina = (select oficina from EasyGestionEmpresarial.dbo.pv_ipservidor(nolock));

                select c.*   into #tmpconvenio   from matriz.EasyGestionEmpresarial.dbo.CONVENIO_FAC c (nolock)
                where c.estado = 'A' and(ES_INDEFINIDO = 'S' or FECHA_FIN_CONVENIO > getdate());

                select cli.numero_idcliente, cli.cli_logica_convenios   into #tmpconvenioCliente from matriz.EasyGestionEmpresarial.conve.tbl_LogicaConvenioCliente cli (nolock) ;

                select*   into #tmpConvenioOficina  from matriz.EasyGestionEmpresarial.dbo.CONVENIO_OFICINA co (nolock)
                where sucursal = @sucursal and oficina = @oficina and estado = 'ACTIVO';


                with tbl_conv as ( 
                    select c.*,fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion,  
                    t.nombre,t.porcentaje_comision , t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , 
                    '' oficina, tipo_idemisor, numero_idemisor,'ACTIVO' as estadoOficina,cli.cli_logica_convenios   
                    from  
                    EasyGestionEmpresarial.dbo.tbl_formapago fp (nolock)  
                    left outer join EasyGestionEmpresarial.dbo.tbl_tarjetas t (nolock) on 
                    (fp.forma_pago = t.forma_pago) 
                    left outer join #tmpconvenio c (nolock) on 
                    ((t.FORMA_PAGO = c.forma_pago and t.tarjeta = c.tarjeta ) or (fp.FORMA_PAGO = c.forma_pago and abreviatura = 'CTA')) and c.todas_oficina='S' and c.estado='A' 
                    left outer join #tmpconvenioCliente cli on cli.numero_idcliente=c.id_institucion and (cli.cli_logica_convenios<>'' or cli.cli_logica_convenios<>null) and c.conv_emision_factura=cli.cli_logica_convenios
                     where  (((ES_INDEFINIDO  = 'S')  or 
                    (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and 
                    convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111)))  or (c.FORMA_PAGO is NULL)) 
                     and vistaFormaPagoConvenio = 'S' 
                     UNION ALL 
                     select c.*,fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion, 
                    t.nombre,t.porcentaje_comision , t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , 
                    co.oficina, tipo_idemisor, numero_idemisor,co.estado as estadoOficina,cli.cli_logica_convenios 
                    from  
                    EasyGestionEmpresarial.dbo.tbl_formapago fp (nolock)  
                    left outer join EasyGestionEmpresarial.dbo.tbl_tarjetas t (nolock) on 
                    (fp.forma_pago = t.forma_pago) 
                    left outer join #tmpconvenio c (nolock) on 
                    (t.FORMA_PAGO = c.forma_pago and t.tarjeta = c.tarjeta ) or (fp.FORMA_PAGO = c.forma_pago and abreviatura = 'CTA') and c.todas_oficina='N' and c.estado='A' 
                    left outer join #tmpconvenioCliente cli on cli.numero_idcliente=c.id_institucion and (cli.cli_logica_convenios<>'' or cli.cli_logica_convenios<>null) and c.conv_emision_factura=cli.cli_logica_convenios
                    inner join #tmpConvenioOficina co (nolock) on c.id_convenio = co.id_convenio  AND co.oficina = @oficina 
                    where    (((ES_INDEFINIDO  = 'S')  or 
                    (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and 
                    convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111)))  or (c.FORMA_PAGO is NULL)) 
                    and vistaFormaPagoConvenio = 'S' 
                ) 
                select distinct * from tbl_conv with (nolock)";

            // In the CTE the first half attaches agreements with todas_oficina S to every payment
            // form and card, with oficina blank and estadoOficina ACTIVO; the second half takes
            // todas_oficina N agreements and keeps only those joined to this office. The left
            // joins keep payment forms with no agreement, which the c.FORMA_PAGO is NULL test lets
            // through. Agreements past their end time are already gone from the temp table, so the
            // day-level test mostly checks the start date. DISTINCT drops rows repeated across the
            // two halves.
            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// Same two-half query as obtenerConvenioOficinaMatriz, read straight from the local
        /// agreement tables and tbl_clientes, with the office taken from the argument. With no
        /// pre-filter, the day-level test decides validity alone: convert style 111 turns dates
        /// into yyyy/mm/dd text, so an agreement ending today at 08:00 still matches until
        /// midnight.
        /// </summary>
        public DataTable ObtenerConvenios(string oficina)
        {
            DataTable dt = new DataTable("tbl_consulta");
            String strSQL = @"with tbl_conv as ( select c.*,fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion,  t.nombre,t.porcentaje_comision , t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , '' oficina, tipo_idemisor, numero_idemisor,'ACTIVO' as estadoOficina,cli.cli_logica_convenios   from  EasyGestionEmpresarial.dbo.tbl_formapago fp (nolock)  left outer join EasyGestionEmpresarial.dbo.tbl_tarjetas t (nolock) on (fp.forma_pago = t.forma_pago) left outer join EasyGestionEmpresarial.dbo.CONVENIO_FAC c (nolock) on ((t.FORMA_PAGO = c.forma_pago and t.tarjeta = c.tarjeta ) or (fp.FORMA_PAGO = c.forma_pago and abreviatura = 'CTA')) and c.todas_oficina='S' and c.estado='A' left outer join EasyGestionEmpresarial.dbo.tbl_clientes cli on cli.numero_idcliente=c.id_institucion and (cli.cli_logica_convenios<>'' or cli.cli_logica_convenios<>null) and c.conv_emision_factura=cli.cli_logica_convenios where  (((ES_INDEFINIDO  = 'S')  or (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111)))  or (c.FORMA_PAGO is NULL))  and vistaFormaPagoConvenio = 'S'  UNION ALL  select c.*,fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion, t.nombre,t.porcentaje_comision , t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , co.oficina, tipo_idemisor, numero_idemisor,co.estado as estadoOficina,cli.cli_logica_convenios from  EasyGestionEmpresarial.dbo.tbl_formapago fp (nolock)  left outer join EasyGestionEmpresarial.dbo.tbl_tarjetas t (nolock) on (fp.forma_pago = t.forma_pago) left outer join EasyGestionEmpresarial.dbo.CONVENIO_FAC c (nolock) on (t.FORMA_PAGO = c.forma_pago and t.tarjeta = c.tarjeta ) or (fp.FORMA_PAGO = c.forma_pago and abreviatura = 'CTA') and c.todas_oficina='N' and c.estado='A' left outer join EasyGestionEmpresarial.dbo.tbl_clientes cli on cli.numero_idcliente=c.id_institucion and (cli.cli_logica_convenios<>'' or cli.cli_logica_convenios<>null) and c.conv_emision_factura=cli.cli_logica_convenios inner join EasyGestionEmpresarial.dbo.CONVENIO_OFICINA co (nolock) on c.id_convenio = co.id_convenio  AND co.oficina = '"+Escapar(oficina)+"' where    (((ES_INDEFINIDO  = 'S')  or (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111)))  or (c.FORMA_PAGO is NULL)) and vistaFormaPagoConvenio = 'S' ) select distinct * from tbl_conv with (nolock)";

            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }

        /// <summary>
        /// Active segments (estado ACTIVO) of one agreement; the long id is written into the SQL as
        /// a plain number, so it needs no quoting.
        /// </summary>
        public DataTable ObtenerConvenioSegmentos(long idconvenio)
        {
            DataTable dt = new DataTable();
            String strSQL = @"SELECT * FROM EasyGestionEmpresarial.dbo.CONVENIO_SEGMENTOS (nolock) where estado='ACTIVO' and id_convenio = " + idconvenio;
            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        public DataTable ObtenerTblNiveles()
        {
            DataTable dt = new DataTable();
            String strSQL = @"SELECT * FROM EasyGestionEmpresarial.dbo.tbl_niveles AS tn WITH(NOLOCK)";
            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// TOP 0 returns no rows, so the table only carries the tbl_niveles column layout and can
        /// serve as an empty template to fill before saving.
        /// </summary>
        public DataTable ObtenerTblNivelesTopO()
        {
            DataTable dt = new DataTable();
            String strSQL = @"SELECT top 0 * FROM EasyGestionEmpresarial.dbo.tbl_niveles AS tn WITH(NOLOCK)";
            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// Joins agreements, their payment forms and their office links for one office. Any
        /// exception is swallowed and returned as null, so callers must tell null apart from an
        /// empty table.
        /// </summary>
        public DataTable ObtenerConvenioFormasPago(string Oficina)
        {
            try
            {
                DataTable dt = new DataTable("tbl_FormasPago");
                String strSQL = @"SELECT * FROM EasyGestionEmpresarial.dbo.CONVENIO_FAC AS cf WITH (nolock) INNER JOIN EasyGestionEmpresarial.dbo.CONVENIO_FORMAPAGO AS cfp WITH (nolock) ON cf.ID_CONVENIO = cfp.ID_CONVENIO INNER JOIN EasyGestionEmpresarial.dbo.CONVENIO_OFICINA AS CO WITH (nolock) ON cfp.ID_CONVENIO = CO.ID_CONVENIO WHERE CO.OFICINA='"+Escapar(Oficina)+"'";
                this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
                this.Recuperar(dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Distinct deferral terms (cdf_plazo, returned as Meses) whose minimum amount is at most
        /// montoMin. For example, minimums 100 and 500 with montoMin 300 give only the first term.
        /// A null montoMin is sent as DBNull, which makes the comparison unknown and returns no
        /// rows.
        /// </summary>
        public DataTable ObtenerDiferidosConvenios(long idconvenio, string montoMin)
        {
            DataTable dt = new DataTable("tbl_FormasPago");
            String strSQL = "select distinct cdf_plazo AS Meses from EasyGestionEmpresarial.dbo.CON_Diferidos (nolock) where id_convenio=" + idconvenio + " and cdf_monto_minimo <= @montoMin";

            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.ComandoSelect.Parameters.Add(new SqlParameter("@montoMin", (object)montoMin ?? DBNull.Value));
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// The next five readers share one pattern: Where is raw SQL appended after where when it
        /// is not empty. An empty string returns the whole table, and a null Where throws on Equals
        /// before any query runs.
        /// </summary>
        public DataTable ObtenerConvenioPromociones(string Where)
        {
            string sql = "select * from EasyGestionEmpresarial.dbo.CONVENIO_PROMOCION (nolock) ";
            if (!Where.Equals("")) sql += " where " + Where;
            DataTable dt = new DataTable("CONVENIO_PROMOCION");
            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        public DataTable ObtenerConvenioFormaPago(string Where)
        {
            string sql = "select * from EasyGestionEmpresarial.dbo.CONVENIO_FORMAPAGO (nolock) ";
            if (!Where.Equals("")) sql += " where " + Where;
            DataTable dt = new DataTable("CONVENIO_FORMAPAGO");
            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        public DataTable ObtenerConvenioOficinas(string Where)
        {
            string sql = "select * from EasyGestionEmpresarial.dbo.CONVENIO_OFICINA (nolock) ";
            if (!Where.Equals("")) sql += " where " + Where;
            DataTable dt = new DataTable("CONVENIO_OFICINA");
            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        public DataTable ObtenerConvenioMF(string Where)
        {
            string sql = "select * from EasyGestionEmpresarial.dbo.CONVENIO_MF (nolock) ";
            if (!Where.Equals("")) sql += " where " + Where;
            DataTable dt = new DataTable("CONVENIO_MF");
            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// The inner join to tbl_articulos on the article code adds es_generico and leaves out
        /// agreement articles that have no matching article row.
        /// </summary>
        public DataTable ObtenerConvenioART(string Where)
        {
            string sql = @"select ca.*, a.es_generico from EasyGestionEmpresarial.dbo.CONVENIO_ARTICULOS (nolock) as ca
            inner join" + "[EasyGestionEmpresarial].[dbo].tbl_articulos as a on ca.COD_ARTICULOS=a.codigo ";
            if (!Where.Equals("")) sql += " where " + Where;
            DataTable dt = new DataTable("CONVENIO_ARTICULOS");
            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// Overload for active article lines with level data. top is placed right after select,
        /// e.g. "top 20" or "". Where is ANDed onto estado='ACTIVO' instead of opening a where
        /// clause, and rows are ordered by nombre_articulo. The inner joins drop lines whose
        /// article or level row is missing.
        /// </summary>
        public DataTable ObtenerConvenioART(string Where, string top)
        {
            string sql = "select " + top + @" c.*,a.cod_nivel,principio_activo,n.descripcion nombrePrincipio from EasyGestionEmpresarial.dbo.CONVENIO_ARTICULOS c (nolock) ";
            sql += " inner join EasyGestionEmpresarial.[dbo].[tbl_articulos] a (nolock) " +
                @" on c.cod_articulos = a.codigo INNER JOIN EasyGestionEmpresarial.[dbo].tbl_nivel n on a.cod_nivel=n.cod_nivel " +
                @" where estado='ACTIVO' ";
            if (!Where.Equals("")) sql += " and " + Where;
            sql += " order by nombre_articulo ";
            DataTable dt = new DataTable("CONVENIO_ARTICULOS");
            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// TOP is joined straight to the asterisk, so it must be empty or end with a space: "top 1
        /// " gives select top 1 * from ...
        /// </summary>
        public DataTable ObtenerConvenio(string Where, string TOP)
        {
            string sql = "select " + TOP + "* from EasyGestionEmpresarial.dbo.CONVENIO_FAC (nolock) ";
            if (!Where.Equals("")) sql += " where " + Where;
            DataTable dt = new DataTable("CONVENIO_FAC");
            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// Saves a whole agreement edit in one transaction. dsConvenio must hold at least ten
        /// tables in the fixed order read below, and an eleventh table is optional. Returns "OK"
        /// after commit or the exception message after rollback, so callers check the string rather
        /// than catch.
        /// </summary>
        public string GrabarConvenio(DataSet dsConvenio)
        {
            // CrearTransaccion runs before the try, so an error opening the transaction reaches
            // the caller as an exception, not as a message.
            IDbTransaction dbTran = this.CrearTransaccion();
            try
            {
                // Copy keeps the rows and their row states, so only copies reach Grabar and the
                // caller's tables are not passed on.
                DataTable dtConvenios = dsConvenio.Tables[0].Copy();
                DataTable dtConvenioOficinas = dsConvenio.Tables[1].Copy();
                DataTable dtConvenioArticulos = dsConvenio.Tables[2].Copy();
                DataTable dtConvenioLaboratorio = dsConvenio.Tables[3].Copy();
                DataTable dtConvenioMF = dsConvenio.Tables[4].Copy();
                DataTable dtConvenioPromocion = dsConvenio.Tables[5].Copy();
                DataTable dtConvenioFormasPago = dsConvenio.Tables[6].Copy();
                DataTable dtConvenioRecargos = dsConvenio.Tables[7].Copy();
                DataTable dtConvenioSegmentos = dsConvenio.Tables[8].Copy();
                DataTable dtConvenioNivelesDif = dsConvenio.Tables[9].Copy();
                DataTable dtConvenioPagoAdicional = new DataTable("dtConvenioPagoAdicional");
                // A missing eleventh table throws here and is swallowed, so the empty placeholder
                // stays and its save is skipped. A missing table among the first ten is not caught
                // locally and ends in rollback.
                try {dtConvenioPagoAdicional = dsConvenio.Tables[10].Copy();} catch (Exception) {}

                // Empty tables are skipped, and the rest are saved in index order with the
                // agreement table first.
                if (dtConvenios.Rows.Count > 0)
                    this.Grabar(dtConvenios);
                if (dtConvenioOficinas.Rows.Count > 0)
                    this.Grabar(dtConvenioOficinas);
                if (dtConvenioArticulos.Rows.Count > 0)
                    this.Grabar(dtConvenioArticulos);
                if (dtConvenioLaboratorio.Rows.Count > 0)
                    this.Grabar(dtConvenioLaboratorio);
                if (dtConvenioMF.Rows.Count > 0)
                    this.Grabar(dtConvenioMF);
                if (dtConvenioPromocion.Rows.Count > 0)
                    this.Grabar(dtConvenioPromocion);
                if (dtConvenioFormasPago.Rows.Count > 0)
                    this.Grabar(dtConvenioFormasPago);
                if (dtConvenioRecargos.Rows.Count > 0)
                    this.Grabar(dtConvenioRecargos);
                if (dtConvenioSegmentos.Rows.Count > 0)
                    this.Grabar(dtConvenioSegmentos);
                if (dtConvenioNivelesDif.Rows.Count > 0)
                    this.Grabar(dtConvenioNivelesDif);
                if(dtConvenioPagoAdicional.Rows.Count > 0)
                    this.Grabar(dtConvenioPagoAdicional);

                dbTran.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                // If CrearTransaccion returned null, Commit throws and this check keeps Rollback
                // from throwing again, so the message still comes back.
                if (dbTran != null)
                    dbTran.Rollback();
                return ex.Message;
            }
        }

        /// <summary>
        /// Same save protocol as GrabarConvenio for a single table. Only ds.Tables[0] is copied and
        /// saved, and a DataSet with no tables ends in rollback with the index error's message.
        /// </summary>
        public string GrabarBarrasDescuento(DataSet ds)
        {
            IDbTransaction dbTran = this.CrearTransaccion();
            try
            {
                DataTable dt = ds.Tables[0].Copy();
                if (dt.Rows.Count > 0)
                    this.Grabar(dt);
                dbTran.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                if (dbTran != null)
                    dbTran.Rollback();
                return ex.Message;
            }

        }

        /// <summary>
        /// Runs PA_PV_ModificarPedidoCalravexMatriz with both values as parameters, null becoming
        /// DBNull, and compares the EjecutarEscalar result with estadoPedido. An equal result maps
        /// to "OK" and any other value is returned as text: requesting "X" and getting "Y" returns
        /// "Y". A null result makes ToString throw, and that message is returned like any other
        /// failure.
        /// </summary>
        public string ModificarEstadoPedidoCalravex(string numeroPedido, string estadoPedido)
        {
            string queryExecute = "execute PA_PV_ModificarPedidoCalravexMatriz @numeroPedido,@estadoPedido";
            try
            {
                this.ComandoSelect = this.CrearComando(queryExecute, CommandType.Text);
                this.ComandoSelect.Parameters.Add(new SqlParameter("@numeroPedido", (object)numeroPedido ?? DBNull.Value));
                this.ComandoSelect.Parameters.Add(new SqlParameter("@estadoPedido", (object)estadoPedido ?? DBNull.Value));
                object objResultado = this.EjecutarEscalar(ComandoSelect);
                if (objResultado.ToString().Equals(estadoPedido))
                    return "OK";
                else
                    return objResultado.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// The where argument is a client id (numero_idcliente), not a clause. Clients are matched
        /// to agreements through numeroid_grupo = id_institucion, skipping blank groups.
        /// cupo_disponible is authorized minus used plus overdraft, e.g. 1000 - 300 + 50 = 750.
        /// </summary>
        public DataTable ObtenerConvenioBeneficioCliente(string where)
        {
            DataTable dt = new DataTable("tbl_consulta");
            String strSQL = @"select NOMBRE_CONVENIO, c.id_cliente,nombre_razon,Monto_Autorizado, monto_utilizado, (cp.Monto_Autorizado-cp.Monto_Utilizado+ cp.monto_sobregiro) as cupo_disponible , cp.cct_monto_autorizado_efectivo, cp.cct_monto_utilizado_efectivo from EasyGestionEmpresarial.dbo.CONVENIO_FAC cv with (nolock) inner join EasyGestionEmpresarial.dbo.tbl_clientes with (nolock) c on cv.id_institucion=c.numeroid_grupo INNER JOIN EasyGestionEmpresarial.dbo.tbl_clientes_cupos_totales cp with (nolock) on cp.id_cliente=c.id_cliente where numeroid_grupo <> '' and numero_idcliente='" + Escapar(where) + "'";
            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        #region Convenio Diagnostico
        /// <summary>
        /// Lists up to 100 distinct diagnoses for one agreement. Each non-empty filter goes into
        /// condicion without quotes, so text filters must arrive as SQL literals:
        /// diag_nombre_diagnostico "'%ABC%'" yields like '%ABC%'. A null filter throws on Equals.
        /// </summary>
        public DataTable ObtenerDiagnosticosConvenios(long idConvenio, string diag_codigo, string diag_nombre_diagnostico, string diag_estado, string diag_grupo)
        {
            string condicion="";
            // Only filters after the first get an and prefix, so codigo and estado give
            // diag_codigo=X and diag_estado=Y.
            if (!diag_codigo.Equals(""))
            {
                if (!condicion.Equals(""))
                {
                    condicion += " and ";
                }
                condicion += " diag_codigo=" + diag_codigo; 
            }
            if (!diag_nombre_diagnostico.Equals(""))
            {
                if (!condicion.Equals(""))
                {
                    condicion += " and ";
                }
                condicion += " diag_nombre_diagnostico like " + diag_nombre_diagnostico; 
            }
            if (!diag_estado.Equals(""))
            {
                if (!condicion.Equals(""))
                {
                    condicion += " and ";
                }
                condicion += " diag_estado=" + diag_estado; 
            }
            if (!diag_grupo.Equals(""))
            {
                if (!condicion.Equals(""))
                {
                    condicion += " and ";
                }
                condicion += " diag_grupo=" + diag_grupo;
            }


            if(!condicion.Equals("")) condicion = " where " + condicion;
            DataTable dt = new DataTable("tbl_diagnosticoConv");
            
                // The first half covers agreements that accept every diagnosis by pairing them
                // with all diagnosis rows, with cod_estado blank. The second covers agreements
                // with their own list and keeps only links with cod_estado A. Both require
                // conv_solicita_diagnostico S, and condicion filters the union before TOP(100)
                // cuts it.
                String strSQL = @"with tbl_conv as (
                        select d.*,c.ID_CONVENIO,'' cod_estado,c.nombre_convenio,conv_solicita_diagnostico,conv_todos_diagnosticos 
                        from EasyGestionEmpresarial..CONVENIO_FAC c  with (nolock)
                        CROSS join EasyGestionEmpresarial.[par].[tbl_Diagnostico] d  with (nolock)
                        WHERE c.conv_solicita_diagnostico='S' and conv_todos_diagnosticos='S' and c.id_convenio=" + idConvenio + "UNION ALL " +
                    @" select d.*,cd.id_convenio,cod_estado,c.nombre_convenio,conv_solicita_diagnostico,conv_todos_diagnosticos 
                        from EasyGestionEmpresarial.[par].[tbl_Diagnostico] d  with (nolock)
                        inner join EasyGestionEmpresarial.[par].[tbl_ConvenioDiagnostico] cd  with (nolock)
                        on cd.diag_codigo=d.diag_codigo and cod_estado='A'
                        inner join EasyGestionEmpresarial..CONVENIO_FAC c  with (nolock)
                        on cd.id_convenio=c.id_convenio 
                        WHERE c.conv_solicita_diagnostico='S' and conv_todos_diagnosticos='N' and c.id_convenio=" + idConvenio + ") select distinct top(100) * from tbl_conv " + condicion;

            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }

        #endregion

        /// <summary>
        /// Returns one row whose PrecioPVP column holds FN_CON_PrecioArticuloConvenio's result for
        /// the escaped article code.
        /// </summary>
        public DataTable obtenerPrecioArticuloConvenio(string codigoArticulo)
        {
            
            DataTable dt = new DataTable("PrecioArticuloConvenio");
            String strSQL = @"select  EasyGestionEmpresarial.dbo.FN_CON_PrecioArticuloConvenio ('" + Escapar(codigoArticulo) + @"') as PrecioPVP ";
            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        #endregion
        #region Formas Pagos
        /// <summary>
        /// Payment-form rows of agreements active for this server's branch and office, read through
        /// the matriz-prefixed names, with sucursal and oficina taken from pv_ipservidor.
        /// Agreements must be estado A and either indefinite or not yet ended, and office links
        /// must be ACTIVO. Only CONVENIO_FORMAPAGO columns come back, and any exception yields null
        /// instead of a table.
        /// </summary>
        public DataTable ObtenerConvenioFormasPagoMatriz()
        {
            try
            {
                DataTable dt = new DataTable("tbl_FormasPago");
                //leer el iplocal y mirar lo que hay en lugar master
                String strSQL = @"declare @sucursal varchar(5), @oficina varchar(5);
                set @sucursal = (select sucursal from EasyGestionEmpresarial.dbo.pv_ipservidor(nolock));
                set @oficina = (select oficina from EasyGestionEmpresarial.dbo.pv_ipservidor(nolock));

                select c.ID_CONVENIO,TODAS_FORMAPAGO into #tmpconvenio   from matriz.EasyGestionEmpresarial.dbo.CONVENIO_FAC c (nolock)
                where c.estado = 'A' and(ES_INDEFINIDO = 'S' or FECHA_FIN_CONVENIO > getdate());

                select ID_CONVENIO into #tmpConvenioOficina  from matriz.EasyGestionEmpresarial.dbo.CONVENIO_OFICINA co (nolock)
                where sucursal = @sucursal and oficina = @oficina and estado = 'ACTIVO';

                SELECT cfp.* FROM #tmpconvenio AS cf WITH (nolock) 
			    INNER JOIN matriz.EasyGestionEmpresarial.dbo.CONVENIO_FORMAPAGO AS cfp WITH (nolock)ON
                cf.ID_CONVENIO = cfp.ID_CONVENIO
                INNER JOIN #tmpConvenioOficina AS CO WITH (nolock) ON 
                cfp.ID_CONVENIO = CO.ID_CONVENIO ";

                this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
                this.Recuperar(dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }
        #endregion
        #region ConvenioServicioSeguro
        /// <summary>
        /// Collects invoice rows paid with forma_pago 5 whose valija state is PENDIENTE or
        /// REVERSADO, under labelled columns. Unqualified names resolve in the connection's current
        /// database. The order number falls back from num_receta to AUTORIZACIONCONVENIO, and Ruc
        /// shows S/A when no agreement row matches. An invoice with several matching payment lines
        /// appears once per line.
        /// </summary>
        public DataTable ConsumirConvenioSeguro()
        {
            DataTable dt = new DataTable("convenio_facturas");
            String strSQL = @"select cf.serie_factura as 'Factura', cf.nombre_convenio as 'Aseguradora', dc.valor,mf.UserId as 'Usuario', mf.FechaRegistro as 'FechaEmision' ,
                            cf.NUMERO_IDPACIENTE as 'Id Paciente',cf.NOMBRE_PACIENTE as 'Nombre Paciente',isnull(num_receta,AUTORIZACIONCONVENIO) as 'No Orden-Receta',
							isnull(c.ID_INSTITUCION,'S/A') as 'Ruc'
						    from convenio_facturas cf with(nolock)                          
                            inner join tbl_maestrofact mf with(nolock) on
                            cf.serie_factura= mf.Serie_Factura 
							inner join tbl_desglosecanc dc with(nolock) on
							mf.serie_Factura = dc.serie_Factura
							and mf.oficina = dc.oficina
							and mf.sucursal = dc.sucursal		
							inner join pv_reimpr_cabecera rc with(nolock) on
							mf.serie_Factura = rc.serie_Factura
							left join [dbo].[PV_RecetaElectronica_Cab] re with(nolock) on
							mf.serie_Factura = re.serie_Factura			
							left join convenio_fac c with(nolock) on
							cf.id_convenio = c.id_convenio		
							where dc.forma_pago = 5 and  cnf_estado_valija in ('PENDIENTE','REVERSADO')";
            this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        /// <summary>
        /// Marks the given invoices PROCESADO when tipo is P and REVERSADO for any other value.
        /// numerosFactura goes inside IN (...) as given, so it must be a list of quoted literals
        /// such as '001-1','001-2'. An empty list makes invalid SQL, and its message is returned.
        /// </summary>
        public string ProcesoConvenioSeguro(string numerosFactura, string tipo)
        {
            try
            {
                string strTipo = "";
                if (tipo.Equals("P")) strTipo = "PROCESADO"; else strTipo = "REVERSADO";
                DataTable dt = new DataTable("dbo.CONVENIO_FACTURAS");
                String strSQL = "select * from [EasyGestionEmpresarial].[dbo].[CONVENIO_FACTURAS] with(nolock) where serie_factura in (" + numerosFactura + ")";
                this.ComandoSelect = this.CrearComando(strSQL, CommandType.Text);
                this.Recuperar(dt);
                // If two loaded rows share the same id_convenio and serie_factura, setting this
                // key throws and the outer catch returns the message before anything is saved.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["id_convenio"], dt.Columns["serie_factura"] };
                foreach (DataRow dr in dt.Rows) dr["cnf_estado_valija"] = strTipo;
                // The transaction starts only after the read. The inner catch rolls back save
                // failures, while the outer catch only reports read or key errors.
                IDbTransaction dbTran = this.CrearTransaccion();
                try
                {
                    DataTable dtConvenioFacturas = dt.Copy();
                    if (dtConvenioFacturas.Rows.Count > 0)
                        this.Grabar(dtConvenioFacturas);
                    dbTran.Commit();
                    return "OK";
                }
                catch (Exception ex)
                {
                    if (dbTran != null)
                        dbTran.Rollback();
                    return ex.Message;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region Consulta a matriz
        /// <summary>
        /// Runs whatever SQL text is passed in, exactly as given, and returns the result in a table
        /// named dtdatos.
        /// </summary>
        public DataTable EjecutarConsultaMatriz(string sql)
        {
            DataTable dt = new DataTable("dtdatos");

            this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
            this.Recuperar(dt);
            return dt;
        }
        #endregion

    }
}
