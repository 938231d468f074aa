/*
 * Records pharmacy returns inside a database transaction from CrearTransaccion, and logs each step
 * to the Application event log under the PUNTOVENTA source. GuardarDevolucionesFarmaciaSinKardex
 * walks the master rows and builds kardex header and detail tables for each one through the krdex
 * proxy and ingresarjardex. It only checks that TablasKardex returns tables, and does not save
 * them. It then marks a transfer/return header as TERMINADO and passes the movement tables to
 * Grabar. GuardarDevoluciones builds one kardex movement, saves it unless stock would go negative,
 * may build planning tables for TRASPASOS, saves the return tables and sends print rows through a
 * second billing transaction. Both roll back and close their connections on failure.
 */
using System;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data;
using EasySoft.LogicaDatos;
using EasySoft.Excepciones;
using System.Diagnostics;

namespace LogicaDatos_PV
{
    public partial class LD_Promociones : ADGenerico
    {
        /// <summary>
        /// Metodo Para Guardar las devoluciones desde Las Farmacias
        /// No Graba Kardex
        /// </summary>
        public DataTable GuardarDevolucionesFarmaciaSinKardex(DataSet Tablas)
        {

            // The PUNTOVENTA source is registered in the Application log when it is missing, and
            // MyLog.Source is set before any WriteEntry call; WriteEntry needs a source to write.
            EventLog MyLog = new EventLog();
            // The transaction is opened before the try block, so an exception from
            // CrearTransaccion reaches neither the catch nor the finally below.
            System.Data.IDbTransaction Transaccion = CrearTransaccion();
            if (!EventLog.SourceExists("PUNTOVENTA"))
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            MyLog.Source = "PUNTOVENTA";

            try
            {
                // The input tables are read by position: 0 is movements, 1 is inventory search, 2
                // holds the master rows with one row per return, and 3 and 4 are per-branch
                // variants. Each is copied, so the changes below leave the caller's DataSet as it
                // was.
                DataTable dtMovInv = Tablas.Tables[0].Copy();
                DataTable dtBucarInv = Tablas.Tables[1].Copy();
                DataTable dtMovMaestroInv = Tablas.Tables[2].Copy();

                DataTable dtBucarInvCtoXSucursal = Tablas.Tables[3].Copy();
                DataTable dtMovInvCtoXSucursal = Tablas.Tables[4].Copy();
                // The names are swapped crosswise. The branch search table takes the movement
                // table's name, and the branch movement table takes the search table's name.
                dtBucarInvCtoXSucursal.TableName = dtMovInv.TableName;
                dtMovInvCtoXSucursal.TableName = dtBucarInv.TableName;


                // An empty table stands in when the optional header is absent, so the later
                // Rows.Count test still works.
                DataTable dt_gen_mov_traspas_devoluciones_cab = new DataTable();
                if (Tablas.Tables.Contains("GEN_MovTraspasosDevoluciones_Cab"))
                    dt_gen_mov_traspas_devoluciones_cab = Tablas.Tables["GEN_MovTraspasosDevoluciones_Cab"].Copy();


                DataSet TablasDatosKardex = null;
                string idBodegaPrincipal = "";


                // Each master row gets a new proxy and fresh kardex header/detail tables, so
                // movements from one return do not pile onto the next.
                for (int i = 0; i < dtMovMaestroInv.Rows.Count; i++)
                {
                    MyLog.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
                    krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");

                    DataTable dtcabKardex_Movimientos_Insert = krdex.crearCabeceraK();
                    DataTable dtdetKardex_Movimientos_Insert = krdex.crearDetalleK();
                    string oficina = dtMovMaestroInv.Rows[i]["oficina"].ToString();
                    string bodegaInv = dtMovMaestroInv.Rows[i]["idbodega"].ToString();

                    // Rows for office "001" record their warehouse in idBodegaPrincipal. With
                    // several such rows, the last one wins.
                    if (oficina == "001")
                        idBodegaPrincipal = bodegaInv;

                    string compania = dtMovMaestroInv.Rows[i]["compania"].ToString();
                    string sucursal = dtMovMaestroInv.Rows[i]["sucursal"].ToString();
                    int CajaRegistrador = Convert.ToInt32(dtMovMaestroInv.Rows[i]["codCajaRegistrador"]);
                    string moneda = dtMovMaestroInv.Rows[i]["moneda"].ToString();
                    string CentroCosto = dtMovMaestroInv.Rows[i]["centrodecosto"].ToString();

                    string userID = dtMovMaestroInv.Rows[i]["userId"].ToString();
                    string Numero_IDCliente = dtMovMaestroInv.Rows[i]["numero_idcliente"].ToString();
                    string Tipo_IDCliente = dtMovMaestroInv.Rows[i]["tipo_idcliente"].ToString();
                    string NombreRazon = dtMovMaestroInv.Rows[i]["nombrerazon"].ToString();

                    // The current time is used when the fecha field is empty. DateTime.Parse uses
                    // the current culture, and text it cannot parse throws into the outer catch,
                    // which rolls back.
                    DateTime fecha = DateTime.Now;
                    if (!dtMovMaestroInv.Rows[i]["fecha"].ToString().Equals(""))
                        fecha = DateTime.Parse(dtMovMaestroInv.Rows[i]["fecha"].ToString());

                    string cEstado = "A";
                    string Tipo_Mov = dtMovMaestroInv.Rows[i]["Tipo_Mov"].ToString();
                    string Tipo_Causa = dtMovMaestroInv.Rows[i]["Tipo_Causa"].ToString();
                    string texto = dtMovMaestroInv.Rows[i]["Texto_Referencia"].ToString();

                    // Builds the movement relation key by joining compania, Tipo_Mov, sucursal and
                    // oficina, then the return id left-padded with zeros to seven characters. For
                    // example "01"+"DEV"+"02"+"003"+"45" gives "01DEV020030000045".
                    string numRelMovimiento = compania + Tipo_Mov + sucursal + oficina + dtMovMaestroInv.Rows[i]["iddevolucion"].ToString().Trim().PadLeft(7, '0');
                    string numDocumento = dtMovMaestroInv.Rows[i]["numDocOficina"].ToString();
                    // The proxy supplies the next master movement number for this company, branch,
                    // office, warehouse and movement type.
                    long numMovAutomaticoDesdeOficina = krdex.SacarNumMaestroMovInvent(compania, sucursal, oficina, bodegaInv, Tipo_Mov);

                    string autorizacion = "";

                    MyLog.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);
                    DataTable temDetalle;
                    // If the branch movement table has any row for this return id, the whole
                    // branch table becomes the detail source. Otherwise dtMovInv is used. The
                    // filtered view only decides the choice and is not itself passed on.
                    DataView Dv = new DataView(dtMovInvCtoXSucursal);
                    Dv.RowFilter = "iddevoluciones=" + dtMovMaestroInv.Rows[i]["iddevolucion"].ToString().Trim();
                    if (Dv.ToTable().Rows.Count > 0)
                        temDetalle = dtMovInvCtoXSucursal;
                    else
                        temDetalle = dtMovInv;

                    // Fills the two kardex tables by ref. The last argument is the warehouse from
                    // the first row of the branch search table, so an empty table throws and the
                    // catch rolls back.
                    ingresarjardex(numRelMovimiento, temDetalle, ref dtcabKardex_Movimientos_Insert, ref dtdetKardex_Movimientos_Insert, compania, sucursal, oficina, bodegaInv,
                        numMovAutomaticoDesdeOficina.ToString(),
                        decimal.Zero, fecha, CajaRegistrador, moneda, CentroCosto, userID, Numero_IDCliente, Tipo_IDCliente, NombreRazon, Tipo_Mov,
                        cEstado, Tipo_Causa, texto, numDocumento, autorizacion, dtBucarInvCtoXSucursal.Rows[0]["idbodega"].ToString());
                    MyLog.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);


                    // Copies are handed to TablasKardex. The returned DataSet is only checked here
                    // and never passed to Grabar, which is why this method records no kardex.
                    TablasDatosKardex = krdex.TablasKardex(dtcabKardex_Movimientos_Insert.Copy(), dtdetKardex_Movimientos_Insert.Copy(), false, oficina, bodegaInv, compania, sucursal, true);
                    MyLog.WriteEntry("Objeto Kardex" + TablasDatosKardex.Tables.Count.ToString(), EventLogEntryType.Warning);


                    // A null result lets the loop continue. A DataSet with no tables rolls back
                    // everything and returns null before any Grabar call.
                    if (TablasDatosKardex != null) {
                        if (TablasDatosKardex.Tables.Count > 0)
                        {
                            MyLog.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex" + TablasDatosKardex.Tables.Count.ToString(), EventLogEntryType.Warning);
                        }
                        else
                        {
                            MyLog.WriteEntry("Error, al obtener información de TablasKardex", EventLogEntryType.Error);
                            if (Transaccion != null) Transaccion.Rollback();
                            return null;
                        }
                    
                    
                    }
                }
                // Runs once after the loop and uses only the first header row. The number goes
                // through Int64 conversion, and single quotes in the office value are doubled
                // before being placed in the SQL text.
                if (dt_gen_mov_traspas_devoluciones_cab != null && dt_gen_mov_traspas_devoluciones_cab.Rows.Count > 0)
                {
                    MyLog.WriteEntry("entra actualizar GEN_MovTraspasosDevoluciones_Cab", EventLogEntryType.Warning);
                    string sSQL = "UPDATE dbo.GEN_MovTraspasosDevoluciones_Cab "
                                    + "SET mtc_estado='TERMINADO'  "
                                    + "WHERE mtc_numero_tras_dev=" + Convert.ToInt64(dt_gen_mov_traspas_devoluciones_cab.Rows[0]["mtc_numero_tras_dev"]).ToString() + " "
                                    + "AND mtc_oficina_origen='" + dt_gen_mov_traspas_devoluciones_cab.Rows[0]["mtc_oficina_origen"].ToString().Replace("'", "''") + "' ";

                    MyLog.WriteEntry(sSQL, EventLogEntryType.Warning);

                    // ComandoUpdate is a class field. The number of affected rows is only logged,
                    // so zero matching rows does not stop the save.
                    ComandoUpdate = CrearComando(sSQL, System.Data.CommandType.Text);
                    int result = EjecutarNoQuery(ComandoUpdate);
                    MyLog.WriteEntry("registros afectados " + result.ToString(), EventLogEntryType.Warning);



                }
                /***********************************************/
                /**************Grabar sin Kardex****************/
                /***********************************************/
                if (dtMovInv.Rows.Count > 0)
                    Grabar(dtMovInv);
                if (dtBucarInv.Rows.Count > 0)
                    Grabar(dtBucarInv);
                if (dtBucarInvCtoXSucursal.Rows.Count > 0)
                    Grabar(dtBucarInvCtoXSucursal);
                if (dtMovInvCtoXSucursal.Rows.Count > 0)
                {   
                    // The print copy is taken before Grabar, so it holds the branch movement rows
                    // as received, independent of whatever Grabar does to the original.
                    DataTable dtImpresionDev = dtMovInvCtoXSucursal.Copy();
                    Grabar(dtMovInvCtoXSucursal);

                    // Reads the first row of dtMovInv. The print table is written only when that
                    // row's warehouse is "001"; an empty dtMovInv throws here.
                    if (dtMovInv.Rows[0]["idbodega"].ToString().Trim() == "001")
                    {
                        MyLog.WriteEntry("antes de enviar a grabar impresion ", EventLogEntryType.Warning);
                        dtImpresionDev.TableName = "DEVCLI_IMPRESION";
                        // SetAdded is allowed only on rows in the Unchanged state. AcceptChanges
                        // first brings every row there, so each can then be marked Added and saved
                        // as a new DEVCLI_IMPRESION row.
                        dtImpresionDev.AcceptChanges();
                        foreach (DataRow item in dtImpresionDev.Rows)
                        {
                            item.SetAdded();
                        }
                        MyLog.WriteEntry("despues de cambiar al estado: aniadido en " + dtImpresionDev.Rows.Count.ToString(), EventLogEntryType.Warning);
                        Grabar(dtImpresionDev);
                    }

                }

                // Commits only after every save above has run without throwing.
                Transaccion.Commit();
                MyLog.WriteEntry("devoluciones de farmacias grabado ok", EventLogEntryType.Warning);
                // An empty table named dtDatos signals success; null signals the empty-kardex
                // failure.
                return new DataTable("dtDatos");
            }

            catch (Exception e)
            {
                // Rolls back, logs the message and rethrows wrapped in EasyExcepcion, keeping the
                // original as the inner exception.
                if (Transaccion != null) Transaccion.Rollback();
                MyLog.WriteEntry("Error: " + e.Message, EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", e);
            }
            finally
            {
                // Runs on every exit, including the early return null, and closes the connection
                // the transaction was using.
                if (Transaccion != null)
                {
                    if (Transaccion.Connection != null) Transaccion.Connection.Close();
                    Transaccion = null;
                }

            }
        }



        /// <summary>
        /// Metodo para Guardar las devoluciones de Las Farmacias
        /// </summary>
        public DataTable GuardarDevoluciones(DataSet Tablas)
        {
            
            EventLog MyLog = new EventLog();
            // Two transactions can be in play. TransaccionFacturacion stays null unless there are
            // print rows, which the rollback and cleanup code checks for.
            System.Data.IDbTransaction Transaccion = CrearTransaccion();
            IDbTransaction TransaccionFacturacion = null;
            if (!EventLog.SourceExists("PUNTOVENTA"))
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            MyLog.Source = "PUNTOVENTA";

            try
            {
                // By position: 0 is the return header (read for IDDEVOLUCIONES), 1 is movements, 2
                // is inventory search (source of all header values) and 3 is print rows for the
                // billing side.
                DataTable dtAlquilerCab = Tablas.Tables[0].Copy();
                DataTable dtMovInv = Tablas.Tables[1].Copy();
                DataTable dtBuscarInv = Tablas.Tables[2].Copy();
                DataTable dtImprimir = Tablas.Tables[3].Copy();
                DataTable dtMovAlquiler = new DataTable();
                DataTable dt_gen_mov_traspas_devoluciones_cab = new DataTable();
                DataTable dt_gen_mov_traspas_devoluciones_det = new DataTable();

                DataTable dt_transf_peticiones = new DataTable();

                DataTable dt_PV_transferenciaPeticiones_det = new DataTable();
                DataTable dt_PV_articulos_reservados = new DataTable();
                DataTable dt_transf_transferencias_cab = new DataTable();

                MyLog.WriteEntry("numero tablas " + Tablas.Tables.Count.ToString(), EventLogEntryType.Warning);
                MyLog.WriteEntry("Verificar tablas temporales de devoluciones.", EventLogEntryType.Warning);
                // Only one optional group is loaded, checked in this order: transfers header, then
                // requests (each with optional detail and reserved tables), then the return
                // header. The return detail is required along with its header, because a missing
                // name makes the indexer return null and Copy then throws.
                if (Tablas.Tables.Contains("TRANSF_TRANSFERENCIASCAB"))
                {
                    dt_transf_transferencias_cab = Tablas.Tables["TRANSF_TRANSFERENCIASCAB"].Copy();
                }
                else if (Tablas.Tables.Contains("TRANSF_PETICIONES"))
                {
                    dt_transf_peticiones = Tablas.Tables["TRANSF_PETICIONES"].Copy();

                    if (Tablas.Tables.Contains("PV_TransferenciaPeticiones_Det"))
                        dt_PV_transferenciaPeticiones_det = Tablas.Tables["PV_TransferenciaPeticiones_Det"].Copy();
                    if (Tablas.Tables.Contains("PV_articulos_reservados"))
                        dt_PV_articulos_reservados = Tablas.Tables["PV_articulos_reservados"].Copy();

                   

                }
                else if (Tablas.Tables.Contains("GEN_MovTraspasosDevoluciones_Cab"))
                {
                    dt_gen_mov_traspas_devoluciones_cab = Tablas.Tables["GEN_MovTraspasosDevoluciones_Cab"].Copy();
                    dt_gen_mov_traspas_devoluciones_det = Tablas.Tables["GEN_MovTraspasosDevoluciones_Det"].Copy();
                }
                else
                {
                    // The fifth table is treated as rental movements only when no named group
                    // matched and the DataSet has more than four tables.
                    if (Tablas.Tables.Count > 4)
                        dtMovAlquiler = Tablas.Tables[4].Copy();
                    
                }

                MyLog.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
                // A single proxy and one pair of kardex tables serve the whole call, since this
                // method records one movement.
                krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");

                DataTable dtcabKardex_Movimientos_Insert = krdex.crearCabeceraK();//ingresarjardex
                DataTable dtdetKardex_Movimientos_Insert = krdex.crearDetalleK();

                // Every header value comes from the first search row. Most are trimmed, but
                // oficina, idbodega, compania, sucursal, numDocOficina and observaciones are not,
                // and untrimmed values go into the relation key unchanged.
                string oficina = dtBuscarInv.Rows[0]["oficina"].ToString();
                string bodegaInv = dtBuscarInv.Rows[0]["idbodega"].ToString();
                string compania = dtBuscarInv.Rows[0]["compania"].ToString();
                string sucursal = dtBuscarInv.Rows[0]["sucursal"].ToString();
                int CajaRegistrador = Convert.ToInt32(dtBuscarInv.Rows[0]["codCajaRegistrador"]);
                string moneda = dtBuscarInv.Rows[0]["moneda"].ToString().Trim();
                string CentroCosto = dtBuscarInv.Rows[0]["centrodecosto"].ToString().Trim();

                string userID = dtBuscarInv.Rows[0]["userId"].ToString().Trim();
                string Numero_IDCliente = dtBuscarInv.Rows[0]["numero_idcliente"].ToString().Trim();
                string Tipo_IDCliente = dtBuscarInv.Rows[0]["tipo_idcliente"].ToString().Trim();
                string NombreRazon = dtBuscarInv.Rows[0]["nombrerazon"].ToString().Trim();

                DateTime fecha = DateTime.Now;
                string cEstado = "A";
                string Tipo_Mov = dtBuscarInv.Rows[0]["Tipo_Mov"].ToString().Trim();
                string Tipo_Causa = dtBuscarInv.Rows[0]["Tipo_Causa"].ToString().Trim();
                string texto = dtBuscarInv.Rows[0]["Texto_Referencia"].ToString().Trim();

                // Same key layout as the other method, but the return id comes from the header
                // table's IDDEVOLUCIONES column.
                string numRelMovimiento = compania + Tipo_Mov + sucursal + oficina + dtAlquilerCab.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(7, '0');
                string numDocumento = dtBuscarInv.Rows[0]["numDocOficina"].ToString();
                long numMovAutomaticoDesdeOficina = krdex.SacarNumMaestroMovInvent(compania, sucursal, oficina, bodegaInv, Tipo_Mov);
                string observaciones = dtBuscarInv.Rows[0]["observaciones"].ToString();

                // The kardex detail gets valor_convertido renamed to cantidad. The rename is done
                // on a copy, so dtMovInv keeps its own column names for Grabar later.
                System.Data.DataTable dtCopy = dtMovInv.Copy();
                dtCopy.Columns["valor_convertido"].ColumnName = "cantidad";
                
                MyLog.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);

                // observaciones goes in the position where the other method passes an empty
                // autorizacion, and the last warehouse argument is empty.
                ingresarjardex(numRelMovimiento, dtCopy, ref dtcabKardex_Movimientos_Insert, ref dtdetKardex_Movimientos_Insert, compania, sucursal, oficina, bodegaInv, numMovAutomaticoDesdeOficina.ToString(), decimal.Zero, fecha, CajaRegistrador, moneda, CentroCosto, userID, Numero_IDCliente, Tipo_IDCliente, NombreRazon, Tipo_Mov, cEstado, Tipo_Causa, texto, numDocumento, observaciones, "");
                MyLog.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                DataSet TablasDatosKardex = krdex.TablasKardex(dtcabKardex_Movimientos_Insert.Copy(), dtdetKardex_Movimientos_Insert.Copy(), false, oficina, bodegaInv, compania, sucursal, true);

                MyLog.WriteEntry("Objeto Kardex" + TablasDatosKardex.Tables.Count.ToString(), EventLogEntryType.Warning);
                
                DataTable dtExistenciasFaltantes = new DataTable("dtExistencias");

                // With a return header present, kardex result tables 0 (header), 1 (products keyed
                // by codigo_producto) and 2 (stock keyed by codigo) fill in its totals and detail.
                // Setting a PrimaryKey throws if the key column holds duplicates.
                if (dt_gen_mov_traspas_devoluciones_cab.Rows.Count > 0)
                {
                    DataTable TablasDatosKardex_dtDatosProducto = TablasDatosKardex.Tables[1].Copy();
                    TablasDatosKardex_dtDatosProducto.PrimaryKey = new DataColumn[] { TablasDatosKardex_dtDatosProducto.Columns["codigo_producto"] };

                    DataTable TablasDatosKardex_dtCabeceraKardex = TablasDatosKardex.Tables[0].Copy();

                    DataTable TablasDatosKardex_Existencias = TablasDatosKardex.Tables[2].Copy();
                    TablasDatosKardex_Existencias.PrimaryKey = new DataColumn[] { TablasDatosKardex_Existencias.Columns["codigo"] };



                    // The header stores the kardex document number, and Monto in its string form.
                    dt_gen_mov_traspas_devoluciones_cab.Rows[0]["mtc_num_mov_kardex"] = TablasDatosKardex_dtCabeceraKardex.Rows[0]["num_documento"];
                    dt_gen_mov_traspas_devoluciones_cab.Rows[0]["mtc_costo_total"] = TablasDatosKardex_dtCabeceraKardex.Rows[0]["Monto"].ToString();

                    for (int r = 0; r < dt_gen_mov_traspas_devoluciones_det.Rows.Count; r++)
                    {
                        // A detail row is updated only when its article code appears in both the
                        // product and stock tables. Otherwise its values stay as received.
                        System.Data.DataRow dr_prod = TablasDatosKardex_dtDatosProducto.Rows.Find( dt_gen_mov_traspas_devoluciones_det.Rows[r]["mtd_codigo_articulo"].ToString());
                        System.Data.DataRow dr_art = TablasDatosKardex_Existencias.Rows.Find( dt_gen_mov_traspas_devoluciones_det.Rows[r]["mtd_codigo_articulo"].ToString());
                        if (dr_prod != null && dr_art != null)
                        {
                            dt_gen_mov_traspas_devoluciones_det.Rows[r]["mtd_nombre_articulo"] = dr_art["descripcion"];
                            dt_gen_mov_traspas_devoluciones_det.Rows[r]["mtd_valor_pos"] = dr_art["Valor_pos"];
                            dt_gen_mov_traspas_devoluciones_det.Rows[r]["mtd_costo_unitario"] = dr_prod["precio"];
                            dt_gen_mov_traspas_devoluciones_det.Rows[r]["mtd_costo_total"] = dr_prod["costo_inv"];
                        }

                    }


                    

                }

                #region Envio de Datos

                #region "Envio Kardex"
                if (TablasDatosKardex != null)
                {
                    if (TablasDatosKardex.Tables.Count > 0)
                    {
                        DataTable dtExistenciasConStockNegativo = new DataTable("dtExistencias");;
                        // Takes table 2 as missing stock and table 3 as stock levels when they
                        // exist. If they are absent, the empty defaults stay.
                        for (int i = 0; i < TablasDatosKardex.Tables.Count; i++)
                        {
                            if (i == 2)
                                dtExistenciasFaltantes = TablasDatosKardex.Tables[i].Copy();
                            if (i == 3)
                                dtExistenciasConStockNegativo = TablasDatosKardex.Tables[i].Copy();
                        }
                        MyLog.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);
                        // Keeps only rows whose existencias value is below zero.
                        dtExistenciasConStockNegativo.DefaultView.RowFilter = "existencias < 0";
                        DataTable dtNegativos = dtExistenciasConStockNegativo.DefaultView.ToTable();
                        MyLog.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex" + TablasDatosKardex.Tables.Count.ToString(), EventLogEntryType.Warning);


                        string procesaNega = "N";
                        try
                        {
                            // Movement type COMPDIR is allowed to save even when stock goes
                            // negative.
                            if (Tipo_Mov.Equals("COMPDIR"))
                                procesaNega = "S";
                        }
                        catch { }

                        // For example, two negative rows with Tipo_Mov "TRASPASOS" take the else
                        // branch. With "COMPDIR", or with no negative rows, every non-null kardex
                        // table is copied and passed to Grabar.
                        if ((dtNegativos.Rows.Count == 0)||(procesaNega.Equals("S")))
                        {
                            for (int i = 0; i < TablasDatosKardex.Tables.Count; i++)
                                if (TablasDatosKardex.Tables[i] != null)
                                {
                                    MyLog.WriteEntry(i.ToString(), EventLogEntryType.Warning);
                                    Grabar(TablasDatosKardex.Tables[i].Copy());
                                }
                            MyLog.WriteEntry("despues de grabar kardex ", EventLogEntryType.Warning);
                        }
                        else
                        {
                            MyLog.WriteEntry("Tiene Negativos", EventLogEntryType.Warning);
                            if (Transaccion != null) Transaccion.Rollback();
                            // Returns the negative-stock rows, so the caller can tell this case
                            // from success (an empty dtDatos) and failure (null).
                            return dtNegativos;
                
                        }
                    }
                    else
                    {
                        MyLog.WriteEntry("Error, al obtener información de TablasKardex", EventLogEntryType.Error);
                        if (Transaccion != null) Transaccion.Rollback();
                        return null;
                    
                    
                    }
                }
                #endregion
                #endregion


                // Stays "OK" unless cargarDatosPlan returns something else, and that value decides
                // whether the remaining saves happen.
                string result = "OK";
                #region Guardado de Transferencia
                // For transfers with missing stock rows, those rows are copied into the
                // dtArticulosPlanificacion field before cargarDatosPlan runs. The plan fields are
                // saved only when both inventory and article plans have rows.
                if (Tipo_Mov.Equals("TRASPASOS"))
                {
                    if (dtExistenciasFaltantes != null && dtExistenciasFaltantes.Rows.Count != 0)
                    {
                        DataTable dtArticulos = dtExistenciasFaltantes.Copy();
                        if (dtArticulos.Rows.Count > 0)
                        {
                            dtArticulosPlanificacion = dtArticulos.Copy();
                            result = cargarDatosPlan(userID, fecha, oficina, sucursal, bodegaInv);

                            MyLog.WriteEntry("Antes de Guardar Planificaciones", EventLogEntryType.Warning);
                            if (dtPlanInventario.Rows.Count > 0 && dtPlanArticulos.Rows.Count > 0)
                            {
                                if (dtPlanInventario.Rows.Count > 0)
                                    Grabar(dtPlanInventario);
                                if (dtPlanArticulos.Rows.Count > 0)
                                    Grabar(dtPlanArticulos);
                                if (dtPlanOficinas.Rows.Count > 0)
                                    Grabar(dtPlanOficinas);
                                if (dtPlanFacturacion.Rows.Count > 0)
                                    Grabar(dtPlanFacturacion);
                            }
                            MyLog.WriteEntry("Despues de Guardar Planificaciones por Transferencias", EventLogEntryType.Warning);
                        }
                    }
                }
                #endregion

                // All remaining tables are saved only when planning succeeded or was not needed.
                // Otherwise execution falls to the rollback below.
                if (result.Equals("OK"))
                {
                    if (dtAlquilerCab.Rows.Count > 0)
                        Grabar(dtAlquilerCab);
                    if (dtMovInv.Rows.Count > 0)
                        Grabar(dtMovInv);

                    if (dtMovAlquiler.Rows.Count > 0)
                    {
                        MyLog.WriteEntry("entro a grabar Movimientos Alquiler", EventLogEntryType.Warning);
                        Grabar(dtMovAlquiler);
                    }
                    else
                        MyLog.WriteEntry("No entro a grabar Movimientos Alquiler", EventLogEntryType.Warning);

                    // Header and detail are written together, and the header now carries the
                    // kardex number and total filled in above.
                    if (dt_gen_mov_traspas_devoluciones_cab.Rows.Count > 0)
                    {
                        MyLog.WriteEntry("entró a grabar las tablas temporales de devoluciones dtGEN_MovTraspasosDevoluciones_Cab", EventLogEntryType.Warning);
                        Grabar(dt_gen_mov_traspas_devoluciones_cab);
                        Grabar(dt_gen_mov_traspas_devoluciones_det);
                    }
                    else
                        MyLog.WriteEntry("No entró a grabar las tablas temporales de devoluciones.", EventLogEntryType.Warning);




                    if (dt_transf_peticiones.Rows.Count > 0)
                    {
                        MyLog.WriteEntry("Datos: " + dt_transf_peticiones.Rows[0]["seriefactura"].ToString() + "  " + dt_transf_peticiones.Rows.Count.ToString(), EventLogEntryType.Warning);
                        Grabar(dt_transf_peticiones);
                    }

                    if (dt_PV_transferenciaPeticiones_det.Rows.Count > 0)
                    {
                        Grabar(dt_PV_transferenciaPeticiones_det);
                    }
                    if (dt_PV_articulos_reservados.Rows.Count > 0)
                    {
                        Grabar(dt_PV_articulos_reservados);
                    }

                if(dt_transf_transferencias_cab.Rows.Count > 0)
                {
                    MyLog.WriteEntry("entró a grabar las tabla de TransferenciasCab", EventLogEntryType.Warning);
                    Grabar(dt_transf_transferencias_cab);
                }
                   
                    #region conexion a la matriz con mastroFact
                    if (dtImprimir.Rows.Count > 0)
                    {
                        MyLog.WriteEntry("entra grabar Conexion a Matriz", EventLogEntryType.Warning);

                        // Print rows go to ADM_MF.Guarda_Facturas_MastroFactAuxiliar, which
                        // returns its own transaction. A null return rolls back the main
                        // transaction and returns null.
                        TransaccionFacturacion = new CALRIRO.LogicaNegocios.ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtImprimir);
                        if (TransaccionFacturacion == null)
                        {
                            if (Transaccion != null) Transaccion.Rollback();
                            return null;
                        }
                        // The billing transaction is committed before the main one.
                        TransaccionFacturacion.Commit();
                    }
                    #endregion

                    // Commits the main transaction after the kardex, return, transfer and billing
                    // steps all succeeded.
                    Transaccion.Commit();
                    return new DataTable("dtDatos");
                }


                // Reached only when cargarDatosPlan returned something other than "OK". Both
                // transactions are rolled back and null is returned.
                MyLog.WriteEntry("Error, crear Planificaciones " + result, EventLogEntryType.Error);
                if (Transaccion != null) Transaccion.Rollback();
                if (TransaccionFacturacion != null) TransaccionFacturacion.Rollback();
                
                return null;
            }
            catch (Exception e)
            {
                // Rolls back whichever transactions were opened, then rethrows wrapped in
                // EasyExcepcion.
                if (Transaccion != null) Transaccion.Rollback();
                if (TransaccionFacturacion != null) TransaccionFacturacion.Rollback();
                
                MyLog.WriteEntry("Error: " + e.Message, EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", e);
            }
            finally
            {
                // Closes the connections of both transactions on every exit path, including the
                // early returns.
                if (Transaccion != null)
                {
                    if (Transaccion.Connection != null) Transaccion.Connection.Close();
                    Transaccion = null;
                }
                if (TransaccionFacturacion != null)
                {
                    if (TransaccionFacturacion.Connection != null) TransaccionFacturacion.Connection.Close();
                    TransaccionFacturacion = null;
                }

            }

        }
    }
}
