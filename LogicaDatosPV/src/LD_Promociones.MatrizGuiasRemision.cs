/*
 * Moves point-of-sale data toward a central store, and builds dispatch guide rows and inventory
 * movement rows in memory. GeneraXMLNotasFacruras turns credit-note and invoice DataSets into
 * documents and posts them through a billing service, retrying once on error. grabarAjustesMatriz
 * and ActualizarClientesMatriz write tables inside transactions and close their connections in
 * finally blocks. The two guide builders follow one flow: read and consume the next number of the
 * active 'M' sequence, read office, environment and carrier data, then append a header row and one
 * detail row per item to tables passed by ref. ingresarjardexRecElect fills fresh inventory
 * movement tables without touching the database.
 */
using System;
using System.Collections.Generic;
using EasySoft.LogicaDatos;
using System.Data;
using EasySoft.Excepciones;
using CALRIRO.LogicaNegocios;
using EasySoft.Util;



namespace LogicaDatos_PV
{
    public partial class LD_Promociones : ADGenerico
    {

        /// <summary>
        /// Guarda los datos en mastro
        /// </summary>
        /// <param name="dsNotasCredito"></param>
        /// <param name="dsFactura"></param>
        /// <param name="stripServer"></param>
        /// <param name="ip_cliente"></param>
        /// <returns></returns>
        public bool GeneraXMLNotasFacruras(DataSet dsNotasCredito, DataSet dsFactura, string stripServer,string ip_cliente)
        {
            // Builds both documents, sends them and reads the reply, returning true only when the
            // reply's first '|' field is "0001". Any exception triggers one full retry from the
            // same tables. A second failure is logged and yields false, so callers see only a bool
            // from inside the try. Example: reply "0001|abc" gives true, while "0002|abc" or an
            // empty reply gives false.
            System.Diagnostics.EventLog logErroresPuntoVenta = new System.Diagnostics.EventLog();
            LogicaNegociosSchema.LN_Facturacion lnFacturacionSchema = new LogicaNegociosSchema.LN_Facturacion();
           
            string documento = "";
            string documentoFact = "";

            // This source check runs outside the try. If it throws, the exception reaches the
            // caller instead of becoming false.
            if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
            logErroresPuntoVenta.Source = "PUNTOVENTA";
            
            //guardados desde el Web Service Schema
            try
            {
                // Only tables 1 to 3 of each DataSet feed the document, and table 0 is not read.
                // Copy() hands the schema call separate tables, so the caller's DataSet is not the
                // one passed on. A DataSet with fewer than four tables makes Tables[3] throw,
                // which lands in the retry path.
                documento = lnFacturacionSchema.SchemaUNAMaestroFactura(dsNotasCredito.Tables[1].Copy(), dsNotasCredito.Tables[2].Copy(), dsNotasCredito.Tables[3].Copy());
                documentoFact = lnFacturacionSchema.SchemaUNAMaestroFactura(dsFactura.Tables[1].Copy(), dsFactura.Tables[2].Copy(), dsFactura.Tables[3].Copy());
                // The credit-note document goes first and the invoice document second, followed by
                // the server and the client IP exactly as received.
                string valor = lnFacturacionSchema.GrabarNotaCreditoFactura(documento, documentoFact,stripServer,ip_cliente);
                logErroresPuntoVenta.WriteEntry("Valor Factura: " + valor, System.Diagnostics.EventLogEntryType.Warning);
                // A reply without '|' still splits into one element, so resp[0] is the whole
                // reply. A null reply throws here and is handled by the retry.
                string[] resp = valor.Split('|');
                if (resp[0].Equals("0001"))
                    return true;
                else
                    return false;
            }
            catch (Exception ws)
            {
                // The retry repeats the whole sequence instead of reusing the first documents,
                // because the failure may have come from either document build or from the send.
                logErroresPuntoVenta.WriteEntry("Error UNO: " + ws.Message + " Stack:" + ws.StackTrace, System.Diagnostics.EventLogEntryType.Warning);
                try
                {
                    documento = lnFacturacionSchema.SchemaUNAMaestroFactura(dsNotasCredito.Tables[1].Copy(), dsNotasCredito.Tables[2].Copy(), dsNotasCredito.Tables[3].Copy());
                    documentoFact = lnFacturacionSchema.SchemaUNAMaestroFactura(dsFactura.Tables[1].Copy(), dsFactura.Tables[2].Copy(), dsFactura.Tables[3].Copy());
                    string valor = lnFacturacionSchema.GrabarNotaCreditoFactura(documento, documentoFact,stripServer,ip_cliente);
                    logErroresPuntoVenta.WriteEntry("Valor Factura: " + valor, System.Diagnostics.EventLogEntryType.Warning);
                    string[] resp = valor.Split('|');
                    if (resp[0].Equals("0001"))
                        return true;
                    else
                        return false;
                }
                catch (Exception ws2)
                {
                    // After the second failure the error is only logged, so the false return
                    // cannot tell a rejected reply from an exception.
                    logErroresPuntoVenta.WriteEntry("Error2: " + ws2.Message + " Stack:" + ws2.StackTrace, System.Diagnostics.EventLogEntryType.Warning);
                    return false;
                }
            }
           
          
        }

        /// <summary>
        /// retorna true or false si logra guardar los datos de la tabla Kardex en la matriz
        /// </summary>
        /// <param name="dsKardex"></param>
        /// <returns></returns>
        public bool grabarAjustesMatriz(DataSet dsKardex)
        {
            // Saves every table of the DataSet through base.Grabar inside one transaction from
            // base.CrearTransaccion, then commits. On success it returns true. On failure it rolls
            // back and throws EasyExcepcion, so it never returns false. A null DataSet saves
            // nothing, but the method still commits and returns true.
            System.Diagnostics.EventLog logEstacion = new System.Diagnostics.EventLog();

            IDbTransaction tran = base.CrearTransaccion();
            if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
            logEstacion.Source = "PUNTOVENTA";
            try
            {


                logEstacion.WriteEntry("antes de grabar kardex ", System.Diagnostics.EventLogEntryType.Warning);

                if (dsKardex != null)
                {
                    // Tables are saved in their index order inside the DataSet. Null entries are
                    // skipped, and each saved table is logged by its TableName.
                    for (int i = 0; i < dsKardex.Tables.Count; i++)
                    {
                        if (dsKardex.Tables[i] != null)
                        {
                            base.Grabar(dsKardex.Tables[i]);
                            logEstacion.WriteEntry("tabla Grabada " + dsKardex.Tables[i].TableName, System.Diagnostics.EventLogEntryType.Warning);
                        }
                    }
                }




                // Commit runs only after every table has been saved. Any Grabar failure before it
                // jumps to the catch, which rolls the transaction back.
                tran.Commit();



                logEstacion.WriteEntry("despues de grabar kardex ", System.Diagnostics.EventLogEntryType.Warning);
                return true;
            }
            catch (Exception ex)
            {
                // The original exception becomes the inner exception of EasyExcepcion, so its
                // details reach the caller.
                if (tran != null)
                    tran.Rollback();
                throw new EasyExcepcion("Error al Guardar los Ajustes", ex);
            }
            finally
            {
                // Runs on both success and failure. The connection is closed only while the
                // transaction still holds one.
                if (tran != null)
                {
                    if (tran.Connection != null)
                        tran.Connection.Close();
                    tran = null;
                }
            }
        }
        /// <summary>
        /// retorna true or false si logra actualizar los clientes y sus direcciones en la matriz
        /// </summary>
        /// <param name="dsClientesDirecciones"></param>
        /// <returns></returns>
        public bool ActualizarClientesMatriz(DataSet dsClientesDirecciones)
        {
            // Sends clients (table 0) and their addresses (table 1) through two separate ADM_MF
            // instances. Each call returns a transaction or null, and a local transaction also
            // comes from base.CrearTransaccion. All three are committed only when both sends
            // return a transaction. A null return yields false after rolling back what is open. An
            // exception rolls back the transactions not yet finished and is rethrown as
            // EasyExcepcion.
            IDbTransaction tranEMPRESARIAL = null;
            IDbTransaction tranMastroFact = null;
            IDbTransaction tran = base.CrearTransaccion();
            try
            {

                // The copies let the tables be renamed without changing the caller's DataSet. A
                // DataSet with fewer than two tables throws here and ends in the catch.
                DataTable dtClientes = dsClientesDirecciones.Tables[0].Copy();
                DataTable dtDirecciones = dsClientesDirecciones.Tables[1].Copy();
                // The TableName is set to the three-part name of the target table before the table
                // is handed to Guarda_Facturas_MastroFactAuxiliar.
                dtClientes.TableName = "EasyGestionEmpresarial.dbo.tbl_clientes";
                tranEMPRESARIAL = new ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtClientes);
                // When the client send returns null, only the local transaction exists, so only it
                // is rolled back. The finally block still closes its connection.
                if (tranEMPRESARIAL == null)
                {
                    tran.Rollback();
                    return false;
                }
                dtDirecciones.TableName = "EasyGestionEmpresarial.dbo.tbl_direcciones";
                tranMastroFact = new ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtDirecciones);
                // If the address send returns null, the client transaction opened just before is
                // rolled back as well, so neither clients nor addresses are committed.
                if (tranMastroFact == null)
                {
                    if (tranEMPRESARIAL != null)
                        tranEMPRESARIAL.Rollback();
                    if (tran != null)
                        tran.Rollback();
                    return false;
                }


                // The commits run in this order. A commit that has already completed is not undone
                // by the rollbacks in the catch block, which skip it (its Connection is null).
                tranEMPRESARIAL.Commit();
                tranMastroFact.Commit();
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The Connection check skips a transaction that has already been committed or
                // rolled back, so Rollback is not called on it a second time.
                if (tran != null && tran.Connection != null)
                    tran.Rollback();
                if (tranEMPRESARIAL != null && tranEMPRESARIAL.Connection != null)
                    tranEMPRESARIAL.Rollback();
                if (tranMastroFact != null && tranMastroFact.Connection != null)
                    tranMastroFact.Rollback();
                throw new EasyExcepcion("Error al Actualizar clientes", ex);
            }
            finally
            {
                // Each of the three connections is closed separately. This covers runs where only
                // some of the transactions were created.
                if (tran != null)
                {
                    if (tran.Connection != null)
                        tran.Connection.Close();
                    tran = null;
                }
                if (tranEMPRESARIAL != null)
                {
                    if (tranEMPRESARIAL.Connection != null)
                        tranEMPRESARIAL.Connection.Close();
                    tranEMPRESARIAL = null;
                }
                if (tranMastroFact != null)
                {
                    if (tranMastroFact.Connection != null)
                        tranMastroFact.Connection.Close();
                    tranMastroFact = null;
                }
            }
        }

        private void AgregarParametro(IDbCommand comando, string nombre, string valor)
        {
            IDbDataParameter parametro = comando.CreateParameter();
            parametro.ParameterName = nombre;
            parametro.Value = valor ?? "";
            comando.Parameters.Add(parametro);
        }

        /// <summary>
        /// Builds one dispatch guide header and its item rows in dtCabGR and dtDetGR, with Motivo
        /// "D" and fixed destination branch and office. It reserves the next number of the active
        /// 'M' sequence by writing that number back, then fills the header from office, environment
        /// and carrier data. When no active sequence matches, no update runs, no rows are added and
        /// the method returns without error. Rows are only added in memory, and saving them is left
        /// to the caller.
        /// </summary>
        private void ingresarGuiaRemision(string serie_factura, DataTable dtdet, ref DataTable dtCabGR, ref DataTable dtDetGR, string compania, string sucursal, string oficina,
                                                 string idbodega, string numMovimiento, string devolucion, decimal TOTALFACT, DateTime fech, int codCajaRegistrador,
                                                 string usuario, string numero_idcliente, string tipo_idcliente, string nombre_razon, string tipoDocumento,
                                                 string idbodegadestino, int cajas, int pacas, int fundas, string causa, DataTable movdet, string rucempresa)
        {
            try
            {
                //SE OBTIENE DATA DE LA SECUENCIA
                string sql = "";
                // The sequence row must match branch, office, register number (NumeroSerieOficina
                // compared as an integer) and type 'M', and be active in both status columns.
                // Today's date, compared as yyyyMMdd text (style 112), must fall between
                // FechaInicioSistema and FechaFinSistema. The query returns Numero_Doc + 1 and the
                // end date as yyyyMMdd text. Example: Numero_Doc 41 gives secuencia 42.
                sql = " select  Numero_Doc + 1 as secuencia, convert(nvarchar(8),FechaFinSistema,112) fechafin from secuencia s with(nolock) where s.sucursal = @sucursal and s.oficina = @oficina and convert(int, s.NumeroSerieOficina) = " + codCajaRegistrador.ToString() + " and tipo_doc = 'M' and estado_autorizacion = 'Activa' and estado_secuencia = 'Activa'  and convert(nvarchar(8),getdate(),112)>= convert(nvarchar(8), FechaInicioSistema, 112) and convert(nvarchar(8),getdate(),112) <= convert(nvarchar(8), FechaFinSistema, 112)";
                DataTable dtSecuencia = new DataTable();
                base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                AgregarParametro(base.ComandoSelect, "@sucursal", sucursal);
                AgregarParametro(base.ComandoSelect, "@oficina", oficina);
                // Recuperar runs whatever sits in base.ComandoSelect, so the parameters are added
                // first, and the next query replaces the command.
                base.Recuperar(dtSecuencia);
                //SE OBTIENE EL ESTABLECIMIENTO_SRI
                DataTable dtEstablecimiento = new DataTable();
                // Rows[0] of this result is read later without a row check, so an office missing
                // here throws once a sequence has been found.
                sql = "select establecimiento_sri,direccion1 from oficina with(nolock) where oficina=@oficina";
                base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                AgregarParametro(base.ComandoSelect, "@oficina", oficina);
                base.Recuperar(dtEstablecimiento);


                //OBTENER TRANSPORTISTA CONFIGURADO
                sql = "select * from EasyGestionEmpresarial.[dbo].[PV_TransportistaGuiaRemision] with(nolock)";
                // Only the first carrier row is used. An empty table leaves the header's carrier
                // fields at the empty values set below.
                DataTable dttransportista = new DataTable();
                base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                base.Recuperar(dttransportista);

                // Without a matching sequence row, nothing further is read or written.
                if (dtSecuencia != null && dtSecuencia.Rows.Count > 0)
                {
                    DataRow drCabGR = dtCabGR.NewRow();
                    // Writes the number just read back into the sequence, so this guide owns it.
                    // This runs before the header is filled in. If any later step throws, the
                    // error reaches the caller, whose rollback also undoes this update.
                    sql = "update s set Numero_Doc = " + long.Parse(dtSecuencia.Rows[0]["secuencia"].ToString()).ToString() + " from secuencia s where s.sucursal = @sucursal and s.oficina = @oficina and convert(int, s.NumeroSerieOficina) = " + codCajaRegistrador.ToString() + " and tipo_doc = 'M' and estado_autorizacion = 'Activa' and estado_secuencia = 'Activa' ";
                    base.ComandoUpdate = base.CrearComando(sql, CommandType.Text);
                    AgregarParametro(base.ComandoUpdate, "@sucursal", sucursal);
                    AgregarParametro(base.ComandoUpdate, "@oficina", oficina);
                    base.EjecutarNoQuery(base.ComandoUpdate);

                    DataTable dtAmbiente = new DataTable();
                    // The join pairs every environment row with office '001', and only the first
                    // resulting row is read: company name, its address and the arrival point.
                    sql = "select nombre_compania,direccionempresa1,direccion1,* from EasyGestionEmpresarial.dbo.tbl_ambiente a (nolock) inner join EasyGestionEmpresarial.dbo.oFICINA o (nolock) on o.Oficina = '001'";
                    base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                    base.Recuperar(dtAmbiente);

                    // numerodoc is the number just reserved. It becomes the guide number in the
                    // header and in every detail row.
                    string numerodoc = dtSecuencia.Rows[0]["secuencia"].ToString();
                    // The series joins the fixed "002M" prefix, the establishment code, the
                    // register number padded to 3 digits and the guide number padded to 9.
                    // Example: establishment "001", register 5 and numerodoc "42" give
                    // "002M001005000000042".
                    string serie = "002M" + dtEstablecimiento.Rows[0]["establecimiento_sri"].ToString() + codCajaRegistrador.ToString().PadLeft(3, '0') + numerodoc.ToString().PadLeft(9, '0');

                    drCabGR["Compania"] = compania;
                    drCabGR["Sucursal"] = sucursal;
                    drCabGR["Oficina"] = oficina;
                    drCabGR["NumeroGuiaRemision"] = numerodoc;
                    drCabGR["Fecha_Emision"] = fech.ToString("yyyy/MM/dd HH:mm:ss");
                    drCabGR["tipo_mov"] = "M";
                    drCabGR["num_mov"] = numMovimiento;
                    drCabGR["codigo_vendedor"] = usuario;
                    drCabGR["IdBodega"] = idbodega;
                    drCabGR["FechaInicioTraslado"] = fech.ToString("yyyy/MM/dd HH:mm:ss");
                    // Dates are stored as text in yyyy/MM/dd HH:mm:ss, and the transfer end is
                    // always two days after fech at the same time of day.
                    drCabGR["FechaFinTraslado"] = fech.AddDays(2).ToString("yyyy/MM/dd HH:mm:ss");
                    drCabGR["Motivo"] = "D";
                    drCabGR["NombreDestinatario"] = dtAmbiente.Rows[0]["nombre_compania"].ToString();
                    drCabGR["NombreDestinatario2"] = dtEstablecimiento.Rows[0]["direccion1"].ToString();
                    drCabGR["TipoIdDestinatario"] = "R";
                    drCabGR["NumeroIdDestinatario"] = rucempresa;
                    drCabGR["PuntoLLegada"] = dtAmbiente.Rows[0]["direccion1"].ToString();
                    drCabGR["PuntoLLegada2"] = "";
                    drCabGR["NombreTransporte"] = ""; // nombre y apellido
                    drCabGR["IdTransporte"] = ""; // cedula o RUC con T
                    drCabGR["Comentario"] = causa;
                    drCabGR["Comentario2"] = sucursal + oficina + numerodoc;
                    drCabGR["NumBultos"] = 0;
                    drCabGR["UnidadMedidaBultos"] = "";
                    drCabGR["IdBodegaDestino"] = idbodegadestino;
                    drCabGR["estado_ingreso"] = "";
                    // observacion joins the establishment code and the padded register number, a
                    // fixed literal, and the sequence end date, with '|' between the last three
                    // parts.
                    drCabGR["observacion"] = dtEstablecimiento.Rows[0]["establecimiento_sri"].ToString() + codCajaRegistrador.ToString().PadLeft(3, '0') + "|9999999990|" + dtSecuencia.Rows[0]["fechafin"].ToString();
                    drCabGR["serie_factura"] = serie;
                    drCabGR["TotalGuia"] = TOTALFACT;
                    drCabGR["Tipo_idcliente"] = tipo_idcliente;
                    drCabGR["Numero_idcliente"] = numero_idcliente;
                    drCabGR["Cajas"] = cajas;
                    drCabGR["Fundas"] = fundas;
                    drCabGR["Pacas"] = pacas;
                    // Destination branch and office are fixed literals here. The transfer builder
                    // reads them from the destination office instead.
                    drCabGR["SucursalDestino"] = "004";
                    drCabGR["OficinaDestino"] = "001";
                    drCabGR["placa"] = "";
                    drCabGR["userid"] = usuario;
                    drCabGR["Direccion_Matriz"] = dtAmbiente.Rows[0]["direccionempresa1"].ToString();
                    drCabGR["Telefono_Matriz"] = "5550100";
                    drCabGR["impreso"] = 0;
                    drCabGR["contribuyente_especial"] = "0677";
                    drCabGR["razon_social"] = dtAmbiente.Rows[0]["nombre_compania"].ToString();
                    drCabGR["mtg_tipo_id_transportista"] = "";
                    // Carrier data is optional. An error while copying it, such as a missing
                    // column, is swallowed. Fields already copied keep their values and the rest
                    // keep the empty values set above.
                    try
                    {
                        if (dttransportista != null && dttransportista.Rows.Count > 0)
                        {
                            drCabGR["NombreTransporte"] = dttransportista.Rows[0]["tgr_nombre_transportista"];
                            drCabGR["IdTransporte"] = dttransportista.Rows[0]["tgr_numero_idtransportista"];
                            drCabGR["placa"] = dttransportista.Rows[0]["tgr_placa"];
                            drCabGR["mtg_tipo_id_transportista"] = dttransportista.Rows[0]["tgr_tipo_idtransportista"];
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // The header is added before any detail lookup, so it is already in dtCabGR if
                    // a later item lookup throws.
                    dtCabGR.Rows.Add(drCabGR);

                    // Each item reads CODIGO_PRODUCTO, ENTEROS, UNIDADES and DESCRIPCION_PRODUCTO
                    // from dtdet. ENTEROS becomes cantidad and UNIDADES becomes fraccion.
                    foreach (DataRow dr in dtdet.Rows)
                    {
                        decimal pvf;
                        pvf = 0;
                        DataTable dtPrecios = new DataTable();
                        sql = "select PVF,PVP from tbl_articulos with(nolock) where codigo=@codigo";
                        base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                        AgregarParametro(base.ComandoSelect, "@codigo", dr["CODIGO_PRODUCTO"].ToString());
                        // The price table is queried once per item. An unknown code keeps PVF at
                        // 0. A null PVF becomes empty text and makes decimal.Parse throw.
                        base.Recuperar(dtPrecios);
                        if (dtPrecios != null && dtPrecios.Rows.Count > 0)
                            pvf = decimal.Parse(dtPrecios.Rows[0]["PVF"].ToString());
                        DataRow drDetGR = dtDetGR.NewRow();
                        drDetGR["Compania"] = compania;
                        drDetGR["Sucursal"] = sucursal;
                        drDetGR["Oficina"] = oficina;
                        drDetGR["NumeroGuiaRemision"] = numerodoc;
                        drDetGR["codigo_producto"] = dr["CODIGO_PRODUCTO"];
                        drDetGR["cantidad"] = dr["ENTEROS"];
                        // Num_Serial is "D" plus branch, office and guide number, so every item of
                        // one guide shares it. Example: branch "002", office "001" and number "42"
                        // give "D00200142".
                        drDetGR["Num_Serial"] = "D" + sucursal + oficina + numerodoc;
                        drDetGR["serie_factura"] = serie;
                        // PVP, PPP and Bonificacion are always zero, and only PVF carries a price.
                        drDetGR["PVP"] = 0.0;
                        drDetGR["PVF"] = pvf;
                        drDetGR["PPP"] = 0.0;
                        drDetGR["Bonificacion"] = 0.00;
                        drDetGR["descripcion"] = dr["DESCRIPCION_PRODUCTO"];
                        drDetGR["fraccion"] = dr["UNIDADES"];

                        dtDetGR.Rows.Add(drDetGR);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged, keeping its stack trace.
                throw;
            }

        }
        /// <summary>
        /// Follows the same sequence reservation, lookups and row layout as ingresarGuiaRemision,
        /// but for a guide with Motivo "TA". It also reads the destination office and takes the
        /// arrival point from the first row of dtcab. SucursalDestino comes from that office row,
        /// OficinaDestino is idbodegadestino itself, and Num_Serial starts with "TA". As in the
        /// other builder, nothing is added when no active sequence matches.
        /// </summary>
        private void ingresarGuiaRemisionTransferencia(string serie_factura, DataTable dtdet, DataTable dtcab, ref DataTable dtCabGR, ref DataTable dtDetGR, string compania, string sucursal, string oficina,
                                        string idbodega, string numMovimiento, string devolucion, decimal TOTALFACT, DateTime fech, int codCajaRegistrador,
                                                 string usuario, string numero_idcliente, string tipo_idcliente, string nombre_razon, string tipoDocumento,
                                                 string idbodegadestino, int cajas, int pacas, int fundas, string causa, DataTable movdet, string rucempresa)
        {
            try
            {
                //SE OBTIENE DATA DE LA SECUENCIA
                string sql = "";
                sql = " select  Numero_Doc + 1 as secuencia, convert(nvarchar(8),FechaFinSistema,112) fechafin from secuencia s with(nolock) where s.sucursal = @sucursal and s.oficina = @oficina and convert(int, s.NumeroSerieOficina) = " + codCajaRegistrador.ToString() + " and tipo_doc = 'M' and estado_autorizacion = 'Activa' and estado_secuencia = 'Activa'  and convert(nvarchar(8),getdate(),112)>= convert(nvarchar(8), FechaInicioSistema, 112) and convert(nvarchar(8),getdate(),112) <= convert(nvarchar(8), FechaFinSistema, 112)";
                DataTable dtSecuencia = new DataTable();
                base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                AgregarParametro(base.ComandoSelect, "@sucursal", sucursal);
                AgregarParametro(base.ComandoSelect, "@oficina", oficina);
                base.Recuperar(dtSecuencia);
                //SE OBTIENE EL ESTABLECIMIENTO_SRI
                DataTable dtEstablecimiento = new DataTable();
                sql = "select establecimiento_sri,direccion1 from oficina with(nolock) where oficina=@oficina";
                base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                AgregarParametro(base.ComandoSelect, "@oficina", oficina);
                base.Recuperar(dtEstablecimiento);


                //OBTENER TRANSPORTISTA CONFIGURADO
                sql = "select * from EasyGestionEmpresarial.[dbo].[PV_TransportistaGuiaRemision] with(nolock)";
                DataTable dttransportista = new DataTable();
                base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                base.Recuperar(dttransportista);
                if (dtSecuencia != null && dtSecuencia.Rows.Count > 0)
                {
                    DataRow drCabGR = dtCabGR.NewRow();
                    sql = "update s set Numero_Doc = " + long.Parse(dtSecuencia.Rows[0]["secuencia"].ToString()).ToString() + " from secuencia s where s.sucursal = @sucursal and s.oficina = @oficina and convert(int, s.NumeroSerieOficina) = " + codCajaRegistrador.ToString() + " and tipo_doc = 'M' and estado_autorizacion = 'Activa' and estado_secuencia = 'Activa' ";
                    base.ComandoUpdate = base.CrearComando(sql, CommandType.Text);
                    AgregarParametro(base.ComandoUpdate, "@sucursal", sucursal);
                    AgregarParametro(base.ComandoUpdate, "@oficina", oficina);
                    base.EjecutarNoQuery(base.ComandoUpdate);
                    // The destination is found by matching idbodegadestino against the oficina
                    // column. If no row matches, dtOficina.Rows[0] below throws after the sequence
                    // update has already run.
                    sql = "select oficina,sucursal from oficina with(nolock) where oficina=@idbodegadestino";
                    DataTable dtOficina = new DataTable();
                    base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                    AgregarParametro(base.ComandoSelect, "@idbodegadestino", idbodegadestino);
                    base.Recuperar(dtOficina);
                    DataTable dtAmbiente = new DataTable();
                    sql = "select nombre_compania,direccionempresa1,direccion1,* from EasyGestionEmpresarial.dbo.tbl_ambiente a (nolock) inner join EasyGestionEmpresarial.dbo.oFICINA o (nolock) on o.Oficina = '001'";
                    base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                    base.Recuperar(dtAmbiente);

                    string numerodoc = dtSecuencia.Rows[0]["secuencia"].ToString();
                    string serie = "002M" + dtEstablecimiento.Rows[0]["establecimiento_sri"].ToString() + codCajaRegistrador.ToString().PadLeft(3, '0') + numerodoc.ToString().PadLeft(9, '0');

                    drCabGR["Compania"] = compania;
                    drCabGR["Sucursal"] = sucursal;
                    drCabGR["Oficina"] = oficina;
                    drCabGR["NumeroGuiaRemision"] = numerodoc;
                    drCabGR["Fecha_Emision"] = fech.ToString("yyyy/MM/dd HH:mm:ss");
                    drCabGR["tipo_mov"] = "M";
                    drCabGR["num_mov"] = numMovimiento;
                    drCabGR["codigo_vendedor"] = usuario;
                    drCabGR["IdBodega"] = idbodega;
                    drCabGR["FechaInicioTraslado"] = fech.ToString("yyyy/MM/dd HH:mm:ss");
                    drCabGR["FechaFinTraslado"] = fech.AddDays(2).ToString("yyyy/MM/dd HH:mm:ss");
                    drCabGR["Motivo"] = "TA";
                    drCabGR["NombreDestinatario"] = dtAmbiente.Rows[0]["nombre_compania"].ToString();
                    drCabGR["NombreDestinatario2"] = dtEstablecimiento.Rows[0]["direccion1"].ToString();
                    drCabGR["TipoIdDestinatario"] = "R";
                    drCabGR["NumeroIdDestinatario"] = rucempresa;
                    // TR_DIRBODH of the first dtcab row becomes the arrival point, so dtcab needs
                    // at least one row.
                    drCabGR["PuntoLLegada"] = dtcab.Rows[0]["TR_DIRBODH"].ToString();
                    drCabGR["PuntoLLegada2"] = "";
                    drCabGR["NombreTransporte"] = ""; // nombre y apellido
                    drCabGR["IdTransporte"] = ""; // cedula o RUC con T
                    drCabGR["Comentario"] = causa;
                    drCabGR["Comentario2"] = sucursal + oficina + numerodoc;
                    drCabGR["NumBultos"] = 0;
                    drCabGR["UnidadMedidaBultos"] = "";
                    drCabGR["IdBodegaDestino"] = idbodegadestino;
                    drCabGR["estado_ingreso"] = "";
                    drCabGR["observacion"] = dtEstablecimiento.Rows[0]["establecimiento_sri"].ToString() + codCajaRegistrador.ToString().PadLeft(3, '0') + "|9999999990|" + dtSecuencia.Rows[0]["fechafin"].ToString();
                    drCabGR["serie_factura"] = serie;
                    drCabGR["TotalGuia"] = TOTALFACT;
                    drCabGR["Tipo_idcliente"] = tipo_idcliente;
                    drCabGR["Numero_idcliente"] = numero_idcliente;
                    drCabGR["Cajas"] = cajas;
                    drCabGR["Fundas"] = fundas;
                    drCabGR["Pacas"] = pacas;
                    // The destination branch comes from the office row looked up above, and the
                    // destination office is the passed idbodegadestino.
                    drCabGR["SucursalDestino"] = dtOficina.Rows[0]["sucursal"];
                    drCabGR["OficinaDestino"] = idbodegadestino;
                    drCabGR["placa"] = "";
                    drCabGR["userid"] = usuario;
                    drCabGR["Direccion_Matriz"] = dtAmbiente.Rows[0]["direccionempresa1"].ToString();
                    drCabGR["Telefono_Matriz"] = "5550100";
                    drCabGR["impreso"] = 0;
                    drCabGR["contribuyente_especial"] = "0677";
                    drCabGR["razon_social"] = dtAmbiente.Rows[0]["nombre_compania"].ToString();
                    drCabGR["mtg_tipo_id_transportista"] = "";
                    try
                    {
                        if (dttransportista != null && dttransportista.Rows.Count > 0)
                        {
                            drCabGR["NombreTransporte"] = dttransportista.Rows[0]["tgr_nombre_transportista"];
                            drCabGR["IdTransporte"] = dttransportista.Rows[0]["tgr_numero_idtransportista"];
                            drCabGR["placa"] = dttransportista.Rows[0]["tgr_placa"];
                            drCabGR["mtg_tipo_id_transportista"] = dttransportista.Rows[0]["tgr_tipo_idtransportista"];
                        }
                    }
                    catch (Exception)
                    {
                    }
                    dtCabGR.Rows.Add(drCabGR);

                    foreach (DataRow dr in dtdet.Rows)
                    {
                        decimal pvf;
                        pvf = 0;
                        DataTable dtPrecios = new DataTable();
                        sql = "select PVF,PVP from tbl_articulos with(nolock) where codigo=@codigo";
                        base.ComandoSelect = base.CrearComando(sql, CommandType.Text);
                        AgregarParametro(base.ComandoSelect, "@codigo", dr["CODIGO_PRODUCTO"].ToString());
                        base.Recuperar(dtPrecios);
                        if (dtPrecios != null && dtPrecios.Rows.Count > 0)
                            pvf = decimal.Parse(dtPrecios.Rows[0]["PVF"].ToString());
                        DataRow drDetGR = dtDetGR.NewRow();
                        drDetGR["Compania"] = compania;
                        drDetGR["Sucursal"] = sucursal;
                        drDetGR["Oficina"] = oficina;
                        drDetGR["NumeroGuiaRemision"] = numerodoc;
                        drDetGR["codigo_producto"] = dr["CODIGO_PRODUCTO"];
                        drDetGR["cantidad"] = dr["ENTEROS"];
                        // Same pattern as the other builder with the "TA" prefix. Example: branch
                        // "002", office "001" and number "42" give "TA00200142".
                        drDetGR["Num_Serial"] = "TA" + sucursal + oficina + numerodoc;
                        drDetGR["serie_factura"] = serie;
                        drDetGR["PVP"] = 0.0;
                        drDetGR["PVF"] = pvf;
                        drDetGR["PPP"] = 0.0;
                        drDetGR["Bonificacion"] = 0.00;
                        drDetGR["descripcion"] = dr["DESCRIPCION_PRODUCTO"];
                        drDetGR["fraccion"] = dr["UNIDADES"];
                        dtDetGR.Rows.Add(drDetGR);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged, keeping its stack trace.
                throw;
            }

        }


        /// <summary>
        /// Builds an inventory movement in memory: one header row, plus one detail row per dtdet
        /// row. The rows go into fresh tables from krdex.crearCabeceraK and krdex.crearDetalleK,
        /// which replace the tables the caller passed by ref. No query runs here, so saving is the
        /// caller's job. Example: three dtdet rows give one header and details with secuencial 0, 1
        /// and 2.
        /// </summary>
        private void ingresarjardexRecElect(string serie_factura, DataTable dtdet, ref DataTable dtCabMovInv, ref DataTable dtDetMovInv, string compania, string sucursal, string oficina,
                                                 string idbodega, string numMovimiento, decimal TOTALFACT, DateTime fech, int codCajaRegistrador,
                                                 string moneda, string centro_costo, string usuario, string numero_idcliente, string tipo_idcliente, string nombre_razon, string tipo_mov, string tipoDocumento,
                                                 string TipoCausa, string textoReferencia, string numDocOficina, string observaciones, string idbodegadestino, string serie_mov_oe)
        {
            dtCabMovInv = krdex.crearCabeceraK();
            dtDetMovInv = krdex.crearDetalleK();

            DataRow dr1 = dtCabMovInv.NewRow();
            dr1["compania"] = compania;
            dr1["sucursal"] = sucursal;
            dr1["oficina"] = oficina;
            dr1["tipo_mov"] = tipo_mov;
            dr1["num_mov"] = numMovimiento;
            dr1["fecha_mov"] = fech;
            // The reference text joins the name, textoReferencia and serie_factura with single
            // spaces, and each detail row repeats it. Example: "Ana", "Ajuste" and "S1" give "Ana
            // Ajuste S1".
            dr1["tx_referencia"] = nombre_razon + " " + textoReferencia + " " + serie_factura;
            dr1["tipo_idcliente"] = tipo_idcliente;
            dr1["numero_idcliente"] = numero_idcliente;
            dr1["tipo_documento"] = tipoDocumento;
            // num_documento repeats the movement number. The serie_factura column takes
            // serie_mov_oe, so the serie_factura parameter only appears in the reference text.
            dr1["num_documento"] = numMovimiento;
            dr1["monto"] = TOTALFACT;
            dr1["idbodega"] = idbodega;
            dr1["contabilizado"] = null;
            dr1["fechacontabilizacion"] = DBNull.Value;
            dr1["tipocomprobante"] = null;
            dr1["numerocomprobante"] = DBNull.Value;
            // estacionid holds the register number, the same number the guide builders use in the
            // series.
            dr1["estacionid"] = codCajaRegistrador;
            dr1["userid"] = usuario;
            dr1["fecharegistro"] = fech;
            dr1["fecha_ingreso_aduana"] = DBNull.Value;
            dr1["dui"] = null;
            dr1["orden_compra"] = "";
            dr1["factura_exterior"] = "";
            dr1["numero_referencia"] = null;
            dr1["fecha_vencimiento_pago"] = DBNull.Value;
            dr1["fecha_pago"] = DBNull.Value;
            dr1["idbodegadestino"] = idbodegadestino;
            dr1["tipo_mov_prod"] = null;
            dr1["num_mov_prod"] = DBNull.Value;
            dr1["excedente"] = DBNull.Value;
            dr1["tipo_mov_exc"] = null;
            dr1["num_mov_exc"] = DBNull.Value;
            dr1["ctcosto"] = centro_costo;
            dr1["cuenta_motivo"] = null;
            dr1["estado"] = "A";
            dr1["seriefactura"] = "";
            dr1["noautorizacionsri"] = "";
            dr1["tipo_doc_inv"] = "";
            dr1["numero_doc_inv"] = numDocOficina;
            dr1["tipo_doc_exterior"] = "";
            dr1["serie_factura"] = serie_mov_oe;
            dr1["tipo_causa"] = TipoCausa;
            dr1["sucursalasiento"] = sucursal;
            dr1["oficinaasiento"] = oficina;
            dr1["ctcostoasiento"] = centro_costo;
            dr1["observaciones"] = observaciones;

            dtCabMovInv.Rows.Add(dr1);



            // Detail rows are numbered from 0 by their position in dtdet.
            for (int i = 0; i < dtdet.Rows.Count; i++)
            {



                dr1 = dtDetMovInv.NewRow();
                dr1["compania"] = compania;
                dr1["sucursal"] = sucursal;
                dr1["oficina"] = oficina;
                dr1["tipo_mov"] = tipo_mov;
                dr1["num_mov"] = numMovimiento;
                // Detail rows read rod_codigo, rod_cantidad and rod_pvp, unlike the guide
                // builders, which read CODIGO_PRODUCTO, ENTEROS and UNIDADES.
                dr1["codigo_producto"] = dtdet.Rows[i]["rod_codigo"];
                dr1["secuencial"] = i;
                dr1["fecha_mov"] = fech;
                // cantidad is parsed as a whole number, so a fractional or empty rod_cantidad
                // throws and stops the build. precio is converted from the text of rod_pvp using
                // the current culture.
                dr1["cantidad"] = long.Parse(dtdet.Rows[i]["rod_cantidad"].ToString());
                dr1["precio"] = System.Convert.ToDecimal(dtdet.Rows[i]["rod_pvp"].ToString());
                dr1["tx_referencia"] = nombre_razon + " " + textoReferencia + " " + serie_factura;
                dr1["moneda"] = moneda;
                dr1["idbodega"] = idbodega;
                dr1["estacionid"] = codCajaRegistrador;
                dr1["userid"] = usuario;
                dr1["fechaingreso"] = fech;
                dr1["fob"] = DBNull.Value;
                dr1["flete"] = DBNull.Value;
                dr1["otros_costos_importacion"] = DBNull.Value;
                dr1["costo_importacion_unitario"] = DBNull.Value;
                // The header carries idbodegadestino, but each detail row sets it to null.
                dr1["idbodegadestino"] = null;
                dr1["saldoexistencias"] = DBNull.Value;
                // Costs, totals, entero and fraccion start at zero, and estado is "ACTIVO", while
                // the header uses "A".
                dr1["costopromedio"] = 0;
                dr1["otros_gastos_nacionalizacion"] = DBNull.Value;
                dr1["numerosecuencialmovimiento"] = 0;
                dr1["iva_unitario"] = 0;
                dr1["tbl_movinvent"] = 0;
                dr1["cantidad_total"] = 0;
                dr1["estado"] = "ACTIVO";
                dr1["ice_unitario"] = 0;
                dr1["serie_factura"] = serie_mov_oe;
                dr1["tipo_causa"] = TipoCausa;
                dr1["entero"] = 0;
                dr1["fraccion"] = 0;
                dr1["costo_inv"] = 0;
                dr1["costo_total"] = 0;
                dr1["costo_unitario"] = 0;
                dtDetMovInv.Rows.Add(dr1);

            }

        }
    }


}
