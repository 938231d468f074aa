/*
 * Saves stock returns and transfers together with their kardex inventory movements in one
 * transaction, and hands invoice XML to a billing procedure or service. GuardarDevoluciones and
 * GuardarDevolucionesTR share one path: copy the input tables, read header values from row 0 of
 * table 2, fill kardex tables through ingresarjardex, get the kardex DataSet from the krdex proxy,
 * optionally add a remission guide, refuse negative stock, plan TRASPASOS moves, then save and
 * commit. Both use class-level state: krdex, dtArticulosPlanificacion and the dtPlan tables that
 * cargarDatosPlan fills. generaXML picks its route from a PV_IPSERVIDOR row, and retornarXmls
 * returns invoice arguments.
 */
namespace LogicaDatos_PV
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using EasySoft.LogicaDatos;
    using EasySoft.Excepciones;

public partial class LD_Promociones : ADGenerico
{
    /// <summary>
    /// Saves a return, its kardex movement and whichever optional tables are present. Tables 0 to 3
    /// are read by position. It returns an empty table named dtDatos on success and the
    /// negative-stock rows when stock would drop below zero (except for COMPDIR). It returns null
    /// when the kardex DataSet is empty, planning fails or the matrix save gives no transaction.
    /// Any other exception rolls back and is rethrown wrapped in EasyExcepcion.
    /// </summary>
    public DataTable GuardarDevoluciones(DataSet Tablas, bool gr)
    {
        EventLog eventApp = new EventLog();
        // The transaction is opened before any other work, so every return path below either
        // commits or rolls it back, and the finally block closes its connection.
        IDbTransaction tran = base.CrearTransaccion();
        // Holds the second transaction that the matrix invoice save returns; it stays null unless
        // dtExtra has rows.
        System.Data.IDbTransaction trans = null;
        // Registers the PUNTOVENTA source in the Application log when it is missing, so every
        // WriteEntry call in this method has a source to write to.
        if (!EventLog.SourceExists("PUNTOVENTA"))
            EventLog.CreateEventSource("PUNTOVENTA", "Application");
        eventApp.Source = "PUNTOVENTA";

        try
        {
            // The tables are copied, so later edits such as the guide number written into dt do
            // not touch the caller's DataSet. A DataSet with fewer than four tables throws here,
            // which rolls back and raises EasyExcepcion.
            DataTable dt = Tablas.Tables[0].Copy();
            DataTable dtDetalle = Tablas.Tables[1].Copy();
            DataTable dtKardexCAb = Tablas.Tables[2].Copy();
            DataTable dtExtra = Tablas.Tables[3].Copy(); //Solo para la facturacion de matriz
            DataTable dtMovAlquiler = new DataTable();
            DataTable dtDatosCAbDevoluciones = new DataTable();
            DataTable dtDatosDetDevoluciones = new DataTable();
                DataTable dtPeticionesTransferencia = new DataTable(); //Solo para la transferencias de inventario
                DataTable dtTransferenciaPeticiones_Det = new DataTable(); //Solo para la transferencias de inventario
                DataTable dtTransferenciaPeticiones_ArtReservados = new DataTable(); //Solo para la transferencias de inventario
                DataTable dtTransferenciasCab = new DataTable(); // TABLA transferencias cab

                // These event log entries are written as warnings even though they only trace
                // progress.
                eventApp.WriteEntry("numero tablas " + Tablas.Tables.Count.ToString(), EventLogEntryType.Warning);
                eventApp.WriteEntry("Verificar tablas temporales de devoluciones.", EventLogEntryType.Warning);
                // Only one optional group is loaded, checked in this order: the transfer header;
                // the requests with their optional detail and reserved articles; the temporary
                // return header and detail; and finally table 4 by position as alquiler movements.
                // For example, a DataSet with five unnamed tables loads table 4 into
                // dtMovAlquiler.
                if (Tablas.Tables.Contains("TRANSF_TRANSFERENCIASCAB"))
                {
                    dtTransferenciasCab = Tablas.Tables["TRANSF_TRANSFERENCIASCAB"].Copy();
                }
                else
                {
                    if (Tablas.Tables.Contains("TRANSF_PETICIONES"))
                    {
                        dtPeticionesTransferencia = Tablas.Tables["TRANSF_PETICIONES"].Copy();
                        if (Tablas.Tables.Contains("PV_TransferenciaPeticiones_Det"))
                            dtTransferenciaPeticiones_Det = Tablas.Tables["PV_TransferenciaPeticiones_Det"].Copy();
                        if (Tablas.Tables.Contains("PV_articulos_reservados"))
                            dtTransferenciaPeticiones_ArtReservados = Tablas.Tables["PV_articulos_reservados"].Copy();
                    }
                    else
                    {
                        //Tablas temporales de devoluciones
                        if (Tablas.Tables.Contains("GEN_MovTraspasosDevoluciones_Cab"))
                        {
                            dtDatosCAbDevoluciones = Tablas.Tables["GEN_MovTraspasosDevoluciones_Cab"].Copy();
                            // The detail table must be present whenever the header table is,
                            // because Copy on a missing table throws and the whole save is rolled
                            // back.
                            dtDatosDetDevoluciones = Tablas.Tables["GEN_MovTraspasosDevoluciones_Det"].Copy();
                        }
                        else
                        {
                            // Table 4 is used only when no named group matched, so a named table
                            // at position 4 is never taken as alquiler movements.
                            if (Tablas.Tables.Count > 4)
                                dtMovAlquiler = Tablas.Tables[4].Copy();
                        }
                    }
                }



            eventApp.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
            // krdex is a class field that is replaced on every call; this method and
            // GuardarDevolucionesTR both overwrite it.
            krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");
            //otenemos las estructuras de las tablas kardes
            DataTable dtKardexM = krdex.crearCabeceraK();
            DataTable dtKardexD = krdex.crearDetalleK();
            //SOLO PARA ENVIO DE ARTICULOS DEMO POR TRANSFERENCIAS DE BODEGA
            DataTable dtGuiaRemision = new DataTable();
            DataTable dtGuiaRemisionDet = new DataTable();
            // The top 0 queries return no rows and only give the guide tables their columns. A
            // failure is ignored and leaves both tables without columns.
            try
            {
                string sqlgr = "";
                sqlgr = "select top 0 * from [EasyGestionEmpresarial].dbo.tbl_maestroguiaremision with(nolock)";

                base.ComandoSelect = base.CrearComando(sqlgr, CommandType.Text);
                base.Recuperar(dtGuiaRemision);
                sqlgr = "select top 0 * from [EasyGestionEmpresarial].dbo.tbl_detalleguiaremision with(nolock)";

                base.ComandoSelect = base.CrearComando(sqlgr, CommandType.Text);
                base.Recuperar(dtGuiaRemisionDet);
            }
            catch { }

            // Every header value comes from row 0 of table 2, so that table needs at least one row
            // and all of these columns, or the save fails and is rolled back.
            string oficina = dtKardexCAb.Rows[0]["oficina"].ToString();
            string idBodega = dtKardexCAb.Rows[0]["idbodega"].ToString();
            string companiaFac = dtKardexCAb.Rows[0]["compania"].ToString();
            string sucursal = dtKardexCAb.Rows[0]["sucursal"].ToString();
            // Convert.ToInt32 throws on a DBNull or non-numeric register code, which aborts the
            // whole save.
            int codCajaReg = Convert.ToInt32(dtKardexCAb.Rows[0]["codCajaRegistrador"]);
            string moneda = dtKardexCAb.Rows[0]["moneda"].ToString().Trim();
            string centroCosto = dtKardexCAb.Rows[0]["centrodecosto"].ToString().Trim();
            string usuario = dtKardexCAb.Rows[0]["userId"].ToString().Trim();
            string num_id_cliente = dtKardexCAb.Rows[0]["numero_idcliente"].ToString().Trim();
            string tipo_id_cliente = dtKardexCAb.Rows[0]["tipo_idcliente"].ToString().Trim();
            string nombre = dtKardexCAb.Rows[0]["nombrerazon"].ToString().Trim();
            // The movement date is the server clock at the moment of the call, not a value sent by
            // the caller.
            DateTime fecha = DateTime.Now;
            string Valorado = "A";

            string Tipo_Mov = dtKardexCAb.Rows[0]["Tipo_Mov"].ToString().Trim();
            string Tipo_Causa = dtKardexCAb.Rows[0]["Tipo_Causa"].ToString().Trim();
            string Texto_Referencia = dtKardexCAb.Rows[0]["Texto_Referencia"].ToString().Trim();
            // Builds the kardex document number from header fields plus the return id padded to
            // seven digits. For example, compania "01", Tipo_Mov "DEV", sucursal "02", oficina
            // "003" and id "45" give "01DEV020030000045".
            string strNumFactura = companiaFac + Tipo_Mov + sucursal + oficina + dt.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(7, '0');
            string numDocOficina = dtKardexCAb.Rows[0]["numDocOficina"].ToString();
            // Asks the kardex proxy for the movement number for this company, branch, office,
            // warehouse and movement type; it is passed on as a string to the kardex and the
            // guide.
            long numMov = krdex.SacarNumMaestroMovInvent(companiaFac, sucursal, oficina, idBodega, Tipo_Mov);


            string obs = dtKardexCAb.Rows[0]["observaciones"].ToString();
            string empresa = "";
            // Only STRASPASOS reads rucempresa, so other movement types do not need that column;
            // empresa stays empty for them.
            if (Tipo_Mov == "STRASPASOS")
                empresa = dtKardexCAb.Rows[0]["rucempresa"].ToString();

            // The rename happens on a copy, so dtDetalle keeps valor_convertido when it is saved in its
            // own schema further down.
            DataTable dtDetalleCantidad = dtDetalle.Copy();
            // Throws if the detail has no valor_convertido column. Both ingresarjardex and
            // ingresarGuiaRemision receive this renamed copy.
            dtDetalleCantidad.Columns["valor_convertido"].ColumnName = "cantidad";
            eventApp.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);
            // Fills dtKardexM and dtKardexD by reference from the detail quantities; the cost
            // argument passed is zero.
            ingresarjardex(strNumFactura, dtDetalleCantidad, ref dtKardexM, ref dtKardexD, companiaFac, sucursal, oficina,
            idBodega, Convert.ToString(numMov), decimal.Zero, fecha, codCajaReg, moneda, centroCosto,
            usuario, num_id_cliente, tipo_id_cliente, nombre, Tipo_Mov, 
            Valorado, Tipo_Causa, Texto_Referencia, 
            numDocOficina, obs, "");

                eventApp.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                //retornamos el dataset de tablas del kardex
                //true retorna las tablas del kardex sin grabarlas
            DataSet dsTablasKardexModelo = krdex.TablasKardex(dtKardexM.Copy(), dtKardexD.Copy(), false, oficina, idBodega, companiaFac, sucursal, true);

                // A remission guide is built only for STRASPASOS. The return id is padded to nine
                // digits for the guide number and seven for the document, and the amount is the
                // Monto of kardex master row 0.
                if (Tipo_Mov == "STRASPASOS")
                {
                    // Int16.Parse throws on empty or non-numeric CAJAS, PACAS or BULTOS and on
                    // values above 32767, which rolls back the save.
                    ingresarGuiaRemision(dt.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(9, '0'), dtDetalleCantidad, ref dtGuiaRemision, ref dtGuiaRemisionDet, companiaFac, sucursal,
                    oficina, idBodega, Convert.ToString(numMov), dt.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(7, '0'), Decimal.Parse(dsTablasKardexModelo.Tables[0].Rows[0]["Monto"].ToString()), fecha, codCajaReg,
                    usuario, num_id_cliente, tipo_id_cliente, nombre, Valorado, "001",
                    Int16.Parse(dt.Rows[0]["CAJAS"].ToString()), Int16.Parse(dt.Rows[0]["PACAS"].ToString()), Int16.Parse(dt.Rows[0]["BULTOS"].ToString()), dt.Rows[0]["CAUSA"].ToString(), dtKardexD.Copy(), empresa);
                    // Only a guide that actually produced rows is linked: its number and series
                    // are written into return header row 0 before dt is saved further down.
                    if (dtGuiaRemision != null && dtGuiaRemision.Rows.Count > 0)
                    {
                        dt.Rows[0]["devf_guia_remision"] = dtGuiaRemision.Rows[0]["NumeroGuiaRemision"];
                        dt.Rows[0]["devf_serie_guia_remision"] = dtGuiaRemision.Rows[0]["serie_factura"];

                        // Keys and three-part table names are set on the guide tables before they
                        // join the kardex DataSet, whose tables are each handed to base.Grabar in
                        // the save loop below.
                        dtGuiaRemision.PrimaryKey = new DataColumn[] { dtGuiaRemision.Columns["Compania"], dtGuiaRemision.Columns["Sucursal"], dtGuiaRemision.Columns["Oficina"], dtGuiaRemision.Columns["NumeroGuiaRemision"], dtGuiaRemision.Columns["serie_factura"] };
                        dtGuiaRemision.TableName = "EasygestionEmpresarial.dbo.tbl_maestroguiaremision";
                        dtGuiaRemisionDet.PrimaryKey = new DataColumn[] { dtGuiaRemisionDet.Columns["Compania"], dtGuiaRemisionDet.Columns["Sucursal"], dtGuiaRemisionDet.Columns["Oficina"], dtGuiaRemisionDet.Columns["NumeroGuiaRemision"], dtGuiaRemisionDet.Columns["codigo_producto"], dtGuiaRemisionDet.Columns["serie_factura"] };
                        dtGuiaRemisionDet.TableName = "EasygestionEmpresarial.dbo.tbl_detalleguiaremision";
                        // Lets the guide detail number its secuencial column itself for rows added
                        // after this point.
                        dtGuiaRemisionDet.Columns["secuencial"].AutoIncrement = true;
                            //tenemos esta en el Ds para grabar atodo por factura original
                            dsTablasKardexModelo.Tables.Add(dtGuiaRemision);
                            // Because they are appended to the kardex DataSet, the guide tables
                            // are saved in the same loop and under the same negative-stock check
                            // as the kardex.
                            dsTablasKardexModelo.Tables.Add(dtGuiaRemisionDet);
                        }
                }

                eventApp.WriteEntry("Objeto Kardex" + dsTablasKardexModelo.Tables.Count.ToString(), EventLogEntryType.Warning);
                // Starts empty, so planning below is skipped unless the kardex DataSet supplies a
                // table at index 2.
                DataTable dtPlanificarUND = new DataTable("dtExistencias");

                //Completamos el detalle de devoluciones con los datos del kardex
                if (dtDatosCAbDevoluciones.Rows.Count > 0)
                {
                    // Enriches the temporary return rows with kardex data. The detail is keyed by
                    // codigo_producto and the articles by codigo; a duplicate code makes the key
                    // assignment throw.
                    DataTable dtKardexDetalle = dsTablasKardexModelo.Tables[1].Copy();
                    dtKardexDetalle.PrimaryKey = new DataColumn[] { dtKardexDetalle.Columns["codigo_producto"] };
                    DataTable dtmaestro = dsTablasKardexModelo.Tables[0].Copy();
                    DataTable dtArticulos = dsTablasKardexModelo.Tables[2].Copy();
                    dtArticulos.PrimaryKey = new DataColumn[] { dtArticulos.Columns["codigo"] };
                    // The return header gets the kardex document number and the total cost taken
                    // from kardex master row 0, the cost stored as text.
                    dtDatosCAbDevoluciones.Rows[0]["mtc_num_mov_kardex"] = dtmaestro.Rows[0]["num_documento"];
                    dtDatosCAbDevoluciones.Rows[0]["mtc_costo_total"] = dtmaestro.Rows[0]["Monto"].ToString();
                    for (int i = 0; i < dtDatosDetDevoluciones.Rows.Count; i++)
                    {
                        // A row is filled only when its article code is found in both the kardex
                        // detail and the article table; other rows keep their values.
                        if (dtKardexDetalle.Rows.Find(dtDatosDetDevoluciones.Rows[i]["mtd_codigo_articulo"].ToString()) != null
                            && dtArticulos.Rows.Find(dtDatosDetDevoluciones.Rows[i]["mtd_codigo_articulo"].ToString()) != null
                            )
                        {
                            dtDatosDetDevoluciones.Rows[i]["mtd_nombre_articulo"] = dtArticulos.Rows.Find(dtDatosDetDevoluciones.Rows[i]["mtd_codigo_articulo"].ToString())["descripcion"];
                            dtDatosDetDevoluciones.Rows[i]["mtd_valor_pos"] = dtArticulos.Rows.Find(dtDatosDetDevoluciones.Rows[i]["mtd_codigo_articulo"].ToString())["Valor_pos"];
                            // Unit cost comes from the kardex detail precio and the line total
                            // from its costo_inv, so these reflect the kardex valuation and not
                            // the caller's values.
                            dtDatosDetDevoluciones.Rows[i]["mtd_costo_unitario"] = dtKardexDetalle.Rows.Find(dtDatosDetDevoluciones.Rows[i]["mtd_codigo_articulo"].ToString())["precio"];
                            dtDatosDetDevoluciones.Rows[i]["mtd_costo_total"] = dtKardexDetalle.Rows.Find(dtDatosDetDevoluciones.Rows[i]["mtd_codigo_articulo"].ToString())["costo_inv"];

                        }
                    }
                }

                // An empty kardex DataSet returns null after rollback; a populated one must first
                // pass the negative-stock check.
                if (dsTablasKardexModelo != null)
                {
                    if (dsTablasKardexModelo.Tables.Count > 0)
                    {
                        DataTable dtconsolidado = new DataTable("dtExistencias");
                        DataTable dtNegativos;
                        //Recorremos las tablas de DataSet previo a la grabacion
                        for (int i = 0; i < dsTablasKardexModelo.Tables.Count; i++)
                        {
                            // Index 2 feeds planning and index 3 is the summary checked for
                            // negatives. The filter below needs a table at index 3 with an
                            // existencias column.
                            if (i == 2) //Tabla de Existencias Nuevo PROC
                                dtPlanificarUND = dsTablasKardexModelo.Tables[i].Copy();

                            if (i == 3) //Tabla resumen Nuevo PROC
                                dtconsolidado = dsTablasKardexModelo.Tables[i].Copy();
                        }
                        eventApp.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);
                        // Keeps only the summary rows that would go below zero; for example, rows
                        // with existencias 5, -2 and 0 leave just the -2 row in dtNegativos.
                        dtconsolidado.DefaultView.RowFilter = "existencias < 0";
                        dtNegativos = dtconsolidado.DefaultView.ToTable();

                        //Validacion sólo para transferencia Inm
                        eventApp.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex" + dsTablasKardexModelo.Tables.Count.ToString(), EventLogEntryType.Warning);
                        // COMPDIR movements are saved even when stock goes negative; every other
                        // movement type is stopped by any negative row.
                        string procesaNega = "N";
                        try
                        {
                            if (Tipo_Mov.Equals("COMPDIR"))
                                procesaNega = "S";
                        }
                        catch { }
                        
                        // Every table in the kardex DataSet is saved in index order, the guide
                        // tables included, each through a copy.
                        if (dtNegativos.Rows.Count == 0 || procesaNega == "S")
                        {

                            for (int i = 0; i < dsTablasKardexModelo.Tables.Count; i++)
                            {
                                if (dsTablasKardexModelo.Tables[i] != null)
                                {
                                    eventApp.WriteEntry(i.ToString(), EventLogEntryType.Warning);
                                    base.Grabar(dsTablasKardexModelo.Tables[i].Copy());
                                }
                            }
                            eventApp.WriteEntry("despues de grabar kardex ", EventLogEntryType.Warning);
                        }
                        else
                        {
                            //rollback
                            eventApp.WriteEntry("Tiene Negativos", EventLogEntryType.Warning);
                            // Negative stock rolls back and hands the negative rows to the caller,
                            // so a non-empty table returned here means nothing was committed.
                            if (tran != null) tran.Rollback();
                            return dtNegativos;
                        }
                    }
                    else
                    {
                        eventApp.WriteEntry("Error, al obtener información de TablasKardex", EventLogEntryType.Error);
                        // An empty kardex DataSet is treated as a failure: rollback and null.
                        if (tran != null) tran.Rollback();
                        return null;
                    }
                }

                // Stays OK unless the TRASPASOS planning step below returns another status.
                string PlanifU = "OK";
                //**************************************************************************
                //  * Con lo que retorna la funcion Kardex, verificamos si la 
                //  * tabla de negativos viene vacia para planificar UND
                //  * Si tine valores ponemos en TRUE la bandera para generar devolucion
                //  * de articulos,  de lo contrario continuamos con la facturación
                //  **************************************************************************

                if (Tipo_Mov.Equals("TRASPASOS"))
                {
                    // Planning runs only for TRASPASOS (not STRASPASOS) and only when kardex table
                    // 2 has rows; those rows are handed to cargarDatosPlan through the
                    // dtArticulosPlanificacion field.
                    if (dtPlanificarUND != null && dtPlanificarUND.Rows.Count != 0)
                    {
                        DataTable dtFinal = dtPlanificarUND.Copy();
                        if (dtFinal.Rows.Count > 0) //articulos devueltos
                        {
                            //Creamos las planificaciones de devolucion de mercaderias y guardamos la data
                            dtArticulosPlanificacion = dtFinal.Copy();
                            // cargarDatosPlan returns the status text and fills the dtPlan fields;
                            // any value other than OK makes the method roll back and return null
                            // below.
                            PlanifU = cargarDatosPlan(usuario, fecha, oficina, sucursal, idBodega);
                            eventApp.WriteEntry("Antes de Guardar Planificaciones", EventLogEntryType.Warning);
                            // The four plan tables are saved only when inventory and article plans
                            // both have rows; otherwise none are saved and the status alone
                            // decides whether the save goes on.
                            if (dtPlanInventario.Rows.Count > 0 && dtPlanArticulos.Rows.Count > 0)
                            {
                                if (dtPlanInventario.Rows.Count > 0) base.Grabar(dtPlanInventario);
                                if (dtPlanArticulos.Rows.Count > 0) base.Grabar(dtPlanArticulos);
                                if (dtPlanOficinas.Rows.Count > 0) base.Grabar(dtPlanOficinas);
                                if (dtPlanFacturacion.Rows.Count > 0) base.Grabar(dtPlanFacturacion);
                            }
                            eventApp.WriteEntry("Despues de Guardar Planificaciones por Transferencias", EventLogEntryType.Warning);
                        }
                    }
                }

                if (PlanifU.Equals("OK"))
                {
                    // The return header, its detail, the alquiler movements, the temporary
                    // returns, the requests, their detail, the reserved articles and the transfer header are
                    // saved in that order, all inside tran.
                    if (dt.Rows.Count > 0) base.Grabar(dt);
                    // The return detail is saved with its valor_convertido column, since the
                    // renaming was done on dtDetalleCantidad.
                    if (dtDetalle.Rows.Count > 0) base.Grabar(dtDetalle);
                    // Has rows only when table 4 was taken by position above.
                    if (dtMovAlquiler.Rows.Count > 0)
                    {
                        eventApp.WriteEntry("entro a grabar Movimientos Alquiler", EventLogEntryType.Warning);
                        base.Grabar(dtMovAlquiler);
                    }
                    else
                        eventApp.WriteEntry("No entro a grabar Movimientos Alquiler", EventLogEntryType.Warning);

                    if (dtDatosCAbDevoluciones.Rows.Count > 0)
                    {
                        eventApp.WriteEntry("entró a grabar las tablas temporales de devoluciones dtGEN_MovTraspasosDevoluciones_Cab", EventLogEntryType.Warning);
                        base.Grabar(dtDatosCAbDevoluciones);
                        base.Grabar(dtDatosDetDevoluciones);
                    }
                    else
                        eventApp.WriteEntry("No entró a grabar las tablas temporales de devoluciones.", EventLogEntryType.Warning);

                    if (dtPeticionesTransferencia.Rows.Count > 0)
                    {
                        // Reads seriefactura from the first request row only for the log, so the
                        // requests table must have that column.
                        eventApp.WriteEntry("Datos: " + dtPeticionesTransferencia.Rows[0]["seriefactura"].ToString()+"  "+ dtPeticionesTransferencia.Rows.Count.ToString(), EventLogEntryType.Warning);
                        base.Grabar(dtPeticionesTransferencia);
                    }
                    //Tablas transferencias Inventario
                    if (dtTransferenciaPeticiones_Det.Rows.Count > 0)
                    {
                        base.Grabar(dtTransferenciaPeticiones_Det);
                    }
                    if (dtTransferenciaPeticiones_ArtReservados.Rows.Count > 0)
                    {
                        base.Grabar(dtTransferenciaPeticiones_ArtReservados);
                    }
                    if (dtTransferenciasCab.Rows.Count > 0)
                    {
                        eventApp.WriteEntry("entró a grabar las tabla de TransferenciasCab", EventLogEntryType.Warning);
                        base.Grabar(dtTransferenciasCab);
                    }

                    //  SOlo para facturacion automatica MATRIZ
                    if (dtExtra.Rows.Count > 0)
                    {
                        eventApp.WriteEntry("entra grabar Conexion a Matriz", EventLogEntryType.Warning);
                        // The matrix invoice is saved through ADM_MF, which returns its own
                        // transaction. A null result rolls back the main transaction and returns
                        // null; otherwise that transaction is committed before the main one.
                        trans = new CALRIRO.LogicaNegocios.ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtExtra);
                        if (trans == null)
                        {
                            if (tran != null) tran.Rollback();
                            return null;
                        }
                        else
                            trans.Commit();
                    }

                    // Commits after every save succeeded and returns an empty table named dtDatos
                    // to signal success.
                    tran.Commit();
                    return new DataTable("dtDatos");
                }
                else
                {
                    // Planning failed: both transactions are rolled back, the status is logged and
                    // null is returned.
                    eventApp.WriteEntry("Error, crear Planificaciones " + PlanifU, EventLogEntryType.Error);
                    if (tran != null)
                        tran.Rollback();
                    if (trans != null)
                        trans.Rollback();
                    return null;
                }
        }
        catch (Exception ex)
        {
            // Any exception rolls back both transactions, logs the message, and is rethrown
            // wrapped in EasyExcepcion with the original as inner exception.
            if (tran != null) tran.Rollback();
            if (trans != null) trans.Rollback();
            eventApp.WriteEntry("Error: " + ex.Message, EventLogEntryType.Warning);
            throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
        }
        finally
        {
            // Runs after every return and throw, closing the connection of each transaction that
            // is still set.
            if (tran != null)
            {
                if (tran.Connection != null)
                    tran.Connection.Close();
                tran = null;

            }
            if (trans != null)
            {
                if (trans.Connection != null)
                    trans.Connection.Close();
                trans = null;
            }
        }
    }
    /// <summary>
    /// Transfer version of GuardarDevoluciones. Tables 0 to 7 are required by position. dt and dtDetalle
    /// feed only the kardex and the guide, and this method does not save them. Its return values
    /// follow the same rules as GuardarDevoluciones.
    /// </summary>
    public DataTable GuardarDevolucionesTR(DataSet Tablas)
    {
        // Same setup as GuardarDevoluciones: event log source, main transaction, and a second
        // transaction variable.
        EventLog eventApp = new EventLog();
        IDbTransaction tran = base.CrearTransaccion();
        System.Data.IDbTransaction trans = null;
        if (!EventLog.SourceExists("PUNTOVENTA"))
            EventLog.CreateEventSource("PUNTOVENTA", "Application");
        eventApp.Source = "PUNTOVENTA";

        try
        {
            DataTable dt = Tablas.Tables[0].Copy();
            DataTable dtDetalle = Tablas.Tables[1].Copy();
            DataTable dtKardexCAb = Tablas.Tables[2].Copy();
            // The transfer header and detail, their observations, and the visual header and detail
            // are the tables this method saves after the kardex.
            DataTable dtTransferenciasCab = Tablas.Tables[3].Copy();
            DataTable dtTransferenciasDet = Tablas.Tables[4].Copy();
            DataTable dtTransferencias_Obs = Tablas.Tables[5].Copy();
            DataTable dtTransferenciasCab_Visual = Tablas.Tables[6].Copy();
            DataTable dtTransferenciasDet_Visual = Tablas.Tables[7].Copy();


                eventApp.WriteEntry("numero tablas " + Tablas.Tables.Count.ToString(), EventLogEntryType.Warning);

                eventApp.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
                // Replaces the shared krdex field, the same as GuardarDevoluciones.
                krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");
            //otenemos las estructuras de las tablas kardes
            DataTable dtKardexM = krdex.crearCabeceraK();
            DataTable dtKardexD = krdex.crearDetalleK();
            //SOLO PARA ENVIO DE ARTICULOS DEMO POR TRANSFERENCIAS DE BODEGA
            DataTable dtGuiaRemision = new DataTable();
            DataTable dtGuiaRemisionDet = new DataTable();
            try
            {
                string sqlgr = "";
                sqlgr = "select top 0 * from [EasyGestionEmpresarial].dbo.tbl_maestroguiaremision with(nolock)";

                base.ComandoSelect = base.CrearComando(sqlgr, CommandType.Text);
                base.Recuperar(dtGuiaRemision);
                sqlgr = "select top 0 * from [EasyGestionEmpresarial].dbo.tbl_detalleguiaremision with(nolock)";

                base.ComandoSelect = base.CrearComando(sqlgr, CommandType.Text);
                base.Recuperar(dtGuiaRemisionDet);
            }
            catch { }

            // All header values come from row 0 of table 2, exactly as in GuardarDevoluciones.
            string oficina = dtKardexCAb.Rows[0]["oficina"].ToString();
            string idBodega = dtKardexCAb.Rows[0]["idbodega"].ToString();
            string companiaFac = dtKardexCAb.Rows[0]["compania"].ToString();
            string sucursal = dtKardexCAb.Rows[0]["sucursal"].ToString();
            int codCajaReg = Convert.ToInt32(dtKardexCAb.Rows[0]["codCajaRegistrador"]);
            string moneda = dtKardexCAb.Rows[0]["moneda"].ToString().Trim();
            string centroCosto = dtKardexCAb.Rows[0]["centrodecosto"].ToString().Trim();
            string usuario = dtKardexCAb.Rows[0]["userId"].ToString().Trim();
            string num_id_cliente = dtKardexCAb.Rows[0]["numero_idcliente"].ToString().Trim();
            string tipo_id_cliente = dtKardexCAb.Rows[0]["tipo_idcliente"].ToString().Trim();
            string nombre = dtKardexCAb.Rows[0]["nombrerazon"].ToString().Trim();
            DateTime fecha = DateTime.Now;
            string Valorado = "A";

            string Tipo_Mov = dtKardexCAb.Rows[0]["Tipo_Mov"].ToString().Trim();
            string Tipo_Causa = dtKardexCAb.Rows[0]["Tipo_Causa"].ToString().Trim();
            string Texto_Referencia = dtKardexCAb.Rows[0]["Texto_Referencia"].ToString().Trim();
            // Same document number layout: company, movement type, branch, office and the return
            // id padded to seven digits.
            string strNumFactura = companiaFac + Tipo_Mov + sucursal + oficina + dt.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(7, '0');
            string numDocOficina = dtKardexCAb.Rows[0]["numDocOficina"].ToString();
            long numMov = krdex.SacarNumMaestroMovInvent(companiaFac, sucursal, oficina, idBodega, Tipo_Mov);


                string obs = dtKardexCAb.Rows[0]["observaciones"].ToString();
            string empresa = "";
            if (Tipo_Mov == "STRASPASOS")
                empresa = dtKardexCAb.Rows[0]["rucempresa"].ToString();

            // Renamed on a copy; the guide and kardex read quantities from cantidad.
            DataTable dtDetalleCantidad = dtDetalle.Copy();
            dtDetalleCantidad.Columns["valor_convertido"].ColumnName = "cantidad";
                eventApp.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);
                ingresarjardex(strNumFactura, dtDetalleCantidad, ref dtKardexM, ref dtKardexD, companiaFac, sucursal, oficina,
            idBodega, Convert.ToString(numMov), decimal.Zero, fecha, codCajaReg, moneda, centroCosto,
            usuario, num_id_cliente, tipo_id_cliente, nombre, Tipo_Mov,
            Valorado, Tipo_Causa, Texto_Referencia,
            numDocOficina, obs, "");

                eventApp.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                //retornamos el dataset de tablas del kardex
                //true retorna las tablas del kardex sin grabarlas
                DataSet dsTablasKardexModelo = krdex.TablasKardex(dtKardexM.Copy(), dtKardexD.Copy(), false, oficina, idBodega, companiaFac, sucursal, true);

                if (Tipo_Mov == "STRASPASOS")
                {
                    // Unlike GuardarDevoluciones, the guide is built from the visual transfer
                    // header and takes its warehouse from that header's ID_BODEGA in row 0 instead
                    // of a fixed value.
                    ingresarGuiaRemisionTransferencia(dt.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(9, '0'), dtDetalleCantidad, dtTransferenciasCab_Visual, ref dtGuiaRemision, ref dtGuiaRemisionDet, companiaFac, sucursal,
                    oficina, idBodega, Convert.ToString(numMov), dt.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(7, '0'), Decimal.Parse(dsTablasKardexModelo.Tables[0].Rows[0]["Monto"].ToString()), fecha, codCajaReg,
                    usuario, num_id_cliente, tipo_id_cliente, nombre, Valorado, dtTransferenciasCab_Visual.Rows[0]["ID_BODEGA"].ToString(),
                    Int16.Parse(dt.Rows[0]["CAJAS"].ToString()), Int16.Parse(dt.Rows[0]["PACAS"].ToString()), Int16.Parse(dt.Rows[0]["BULTOS"].ToString()), 
                    dt.Rows[0]["CAUSA"].ToString(),dtKardexD.Copy(), empresa);
                    if (dtGuiaRemision != null && dtGuiaRemision.Rows.Count > 0)
                    {
                        // The guide number and series go into the transfer header, and the series
                        // also into the visual header's NO_GUIA, so both saved headers refer to
                        // the guide.
                        dtTransferenciasCab.Rows[0]["tmc_guia_remision"] = dtGuiaRemision.Rows[0]["NumeroGuiaRemision"];
                        dtTransferenciasCab.Rows[0]["tmc_serie_guia_remision"] = dtGuiaRemision.Rows[0]["serie_factura"];
                        dtTransferenciasCab_Visual.Rows[0]["NO_GUIA"] = dtGuiaRemision.Rows[0]["serie_factura"];
                        dtGuiaRemision.PrimaryKey = new DataColumn[] { dtGuiaRemision.Columns["Compania"], dtGuiaRemision.Columns["Sucursal"], dtGuiaRemision.Columns["Oficina"], dtGuiaRemision.Columns["NumeroGuiaRemision"], dtGuiaRemision.Columns["serie_factura"] };
                        dtGuiaRemision.TableName = "EasygestionEmpresarial.dbo.tbl_maestroguiaremision";
                        dtGuiaRemisionDet.PrimaryKey = new DataColumn[] { dtGuiaRemisionDet.Columns["Compania"], dtGuiaRemisionDet.Columns["Sucursal"], dtGuiaRemisionDet.Columns["Oficina"], dtGuiaRemisionDet.Columns["NumeroGuiaRemision"], dtGuiaRemisionDet.Columns["codigo_producto"], dtGuiaRemisionDet.Columns["serie_factura"] };
                        dtGuiaRemisionDet.TableName = "EasygestionEmpresarial.dbo.tbl_detalleguiaremision";
                        dtGuiaRemisionDet.Columns["secuencial"].AutoIncrement = true;
                        //tenemos esta en el Ds para grabar atodo por factura original
                        dsTablasKardexModelo.Tables.Add(dtGuiaRemision);
                        dsTablasKardexModelo.Tables.Add(dtGuiaRemisionDet);
                    }
                }

                eventApp.WriteEntry("Objeto Kardex" + dsTablasKardexModelo.Tables.Count.ToString(), EventLogEntryType.Warning);
                DataTable dtPlanificarUND = new DataTable("dtExistencias");


                if (dsTablasKardexModelo != null)
                {
                    if (dsTablasKardexModelo.Tables.Count > 0)
                    {
                        DataTable dtconsolidado = new DataTable("dtExistencias");
                        DataTable dtNegativos;
                        //Recorremos las tablas de DataSet previo a la grabacion
                        for (int i = 0; i < dsTablasKardexModelo.Tables.Count; i++)
                        {
                            // Same table roles as in GuardarDevoluciones: index 2 for planning and
                            // index 3 for the negative-stock check.
                            if (i == 2) //Tabla de Existencias Nuevo PROC
                                dtPlanificarUND = dsTablasKardexModelo.Tables[i].Copy();

                            if (i == 3) //Tabla resumen Nuevo PROC
                                dtconsolidado = dsTablasKardexModelo.Tables[i].Copy();
                        }
                        eventApp.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);
                        // Keeps only the summary rows with existencias below zero.
                        dtconsolidado.DefaultView.RowFilter = "existencias < 0";
                        dtNegativos = dtconsolidado.DefaultView.ToTable();

                        //Validacion sólo para transferencia Inm
                        eventApp.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex" + dsTablasKardexModelo.Tables.Count.ToString(), EventLogEntryType.Warning);
                        string procesaNega = "N";
                        try
                        {
                            // COMPDIR movements are saved even with negative stock.
                            if (Tipo_Mov.Equals("COMPDIR"))
                                procesaNega = "S";
                        }
                        catch { }

                        // Every kardex table, guide tables included, is saved in order through a
                        // copy.
                        if (dtNegativos.Rows.Count == 0 || procesaNega == "S")
                        {

                            for (int i = 0; i < dsTablasKardexModelo.Tables.Count; i++)
                            {
                                if (dsTablasKardexModelo.Tables[i] != null)
                                {
                                    eventApp.WriteEntry(i.ToString(), EventLogEntryType.Warning);
                                    base.Grabar(dsTablasKardexModelo.Tables[i].Copy());
                                }
                            }
                            eventApp.WriteEntry("despues de grabar kardex ", EventLogEntryType.Warning);
                        }
                        else
                        {
                            //rollback
                            eventApp.WriteEntry("Tiene Negativos", EventLogEntryType.Warning);
                            // Negative stock rolls back and returns the negative rows to the
                            // caller.
                            if (tran != null) tran.Rollback();
                            return dtNegativos;
                        }
                    }
                    else
                    {
                        eventApp.WriteEntry("Error, al obtener información de TablasKardex", EventLogEntryType.Error);
                        if (tran != null) tran.Rollback();
                        return null;
                    }
                }

                string PlanifU = "OK";
                //**************************************************************************
                //  * Con lo que retorna la funcion Kardex, verificamos si la 
                //  * tabla de negativos viene vacia para planificar UND
                //  * Si tine valores ponemos en TRUE la bandera para generar devolucion
                //  * de articulos,  de lo contrario continuamos con la facturación
                //  **************************************************************************

                if (Tipo_Mov.Equals("TRASPASOS"))
                {
                    // Planning runs only for TRASPASOS and only when kardex table 2 has rows,
                    // through the shared dtArticulosPlanificacion and dtPlan fields.
                    if (dtPlanificarUND != null && dtPlanificarUND.Rows.Count != 0)
                    {
                        DataTable dtFinal = dtPlanificarUND.Copy();
                        if (dtFinal.Rows.Count > 0) //articulos devueltos
                        {
                            //Creamos las planificaciones de devolucion de mercaderias y guardamos la data
                            dtArticulosPlanificacion = dtFinal.Copy();
                            PlanifU = cargarDatosPlan(usuario, fecha, oficina, sucursal, idBodega);
                            eventApp.WriteEntry("Antes de Guardar Planificaciones", EventLogEntryType.Warning);
                            // All four plan tables are saved only when inventory and article plans
                            // both have rows.
                            if (dtPlanInventario.Rows.Count > 0 && dtPlanArticulos.Rows.Count > 0)
                            {
                                if (dtPlanInventario.Rows.Count > 0) base.Grabar(dtPlanInventario);
                                if (dtPlanArticulos.Rows.Count > 0) base.Grabar(dtPlanArticulos);
                                if (dtPlanOficinas.Rows.Count > 0) base.Grabar(dtPlanOficinas);
                                if (dtPlanFacturacion.Rows.Count > 0) base.Grabar(dtPlanFacturacion);
                            }
                            eventApp.WriteEntry("Despues de Guardar Planificaciones por Transferencias", EventLogEntryType.Warning);
                        }
                    }
                }

                if (PlanifU.Equals("OK"))
                {
                    // Transfer header, detail, observations and visual tables are saved in that
                    // order, after the kardex.
                    if (dtTransferenciasCab.Rows.Count > 0) base.Grabar(dtTransferenciasCab);
                    if (dtTransferenciasDet.Rows.Count > 0)
                    {
                        base.Grabar(dtTransferenciasDet);
                    }
                    if (dtTransferencias_Obs.Rows.Count > 0)
                    {
                        eventApp.WriteEntry("entro a grabar obs de transferencias", EventLogEntryType.Warning);
                        base.Grabar(dtTransferencias_Obs);
                    }
                    else
                        eventApp.WriteEntry("No entro a grabar obs de trnasferencias", EventLogEntryType.Warning);
                    
                    // The visual detail is saved only when the visual header has rows.
                    if (dtTransferenciasCab_Visual.Rows.Count > 0)
                    {
                        eventApp.WriteEntry("entró a grabar las tablas visrtraspasocab y det", EventLogEntryType.Warning);
                        base.Grabar(dtTransferenciasCab_Visual);
                        base.Grabar(dtTransferenciasDet_Visual);
                    }
                    else
                        eventApp.WriteEntry("No entró a grabar las tablas virt.", EventLogEntryType.Warning);

                    // Commits and returns the empty dtDatos table as the success signal.
                    tran.Commit();
                    return new DataTable("dtDatos");
                }
                else
                {
                    // Planning failed: roll back and return null.
                    eventApp.WriteEntry("Error, crear Planificaciones " + PlanifU, EventLogEntryType.Error);
                    if (tran != null)
                        tran.Rollback();
                    if (trans != null)
                        trans.Rollback();
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back, logs and rethrows as EasyExcepcion.
                if (tran != null) tran.Rollback();
                if (trans != null) trans.Rollback();
                eventApp.WriteEntry("Error: " + ex.Message, EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
            }
            finally
            {
                // Closes the connection of each transaction still set, after every return or
                // throw.
                if (tran != null)
                {
                    if (tran.Connection != null)
                        tran.Connection.Close();
                    tran = null;

                }
                if (trans != null)
                {
                    if (trans.Connection != null)
                        trans.Connection.Close();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Builds invoice XML from the header, detail and payment tables and sends it along the
        /// route configured for stripServer in PV_IPSERVIDOR. Returns true when the route answers
        /// OK, or when the header's serie_factura is already in tbl_maestrofact. Returns false when
        /// no component is configured, when the procedure call throws, or on any other exception.
        /// </summary>
        public bool generaXML(DataTable dtCabeceraXML, DataTable dtDetalles, DataTable dtFormasPagoXML, string stripServer, string notacred, string ip_cliente)
        {
            EventLog eventApp = new EventLog();
            LogicaNegociosSchema.LN_Facturacion objLNFac = new LogicaNegociosSchema.LN_Facturacion();
            if (!EventLog.SourceExists("PUNTOVENTA"))
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            eventApp.Source = "PUNTOVENTA";

            try
            {
                // Drops zero-value payments except those of type OTR; for example ("0","EFE") is
                // dropped, while ("0","OTR") and ("12.50","TAR") stay. The caller's table keeps
                // this RowFilter on its DefaultView.
                dtFormasPagoXML.DefaultView.RowFilter = "ValorDocumento <>'0' or TipoPago='OTR'";
                dtFormasPagoXML = dtFormasPagoXML.DefaultView.ToTable();
                // The XML comes from LN_Facturacion using the filtered payment table.
                string nuevoXml = objLNFac.SchemaUNAMaestroFactura(dtCabeceraXML, dtDetalles, dtFormasPagoXML);
                // The XML is written only when that file already exists; the code never creates
                // it.
                if (System.IO.File.Exists(@"C:\prueba.txt"))
                    System.IO.File.WriteAllText(@"C:\prueba.txt", nuevoXml);
                LD_CLIENTE ldCliente = new LD_CLIENTE("PUNTOVENTA", "CONPVEASY");
                // Single quotes in the server name are doubled so it stays one literal, and a null
                // name becomes empty. A missing guide-remission flag reads as 0.
                DataTable dtIpServidor = ldCliente.EjecutarConsulta("SELECT ipServidor,ipcomponente,isnull(ips_genera_guia_remision,0) as ips_genera_guia_remision  FROM dbo.PV_IPSERVIDOR WITH(NOLOCK) WHERE ipServidor='" + (stripServer ?? "").Replace("'", "''") + "'");

                // The new route needs a server row with a non-blank ipcomponente; otherwise the
                // method logs and returns false.
                if (dtIpServidor != null && dtIpServidor.Rows.Count != 0 && !dtIpServidor.Rows[0]["ipcomponente"].ToString().Trim().Equals(""))
                {
                    // nuevoComponente is a class field: set true here and reset to false on the
                    // procedure route.
                    nuevoComponente = true;
                    bool genera_guia_remision = Convert.ToBoolean(dtIpServidor.Rows[0]["ips_genera_guia_remision"]);
                    //Nuevo servicio de Facturacion
                    string[] Result = null;
                    string respuestaServicio;
                    string resultado = "";
                    string strNuevoComp = dtIpServidor.Rows[0]["ipcomponente"].ToString().Trim();
                    // The literal value PROCEDURE selects the stored procedure; any other
                    // ipcomponente value is passed to the billing service as its component
                    // address.
                    if (strNuevoComp.Trim().Equals("PROCEDURE"))
                    {
                        try
                        {
                            eventApp.WriteEntry("Entro a guardar por Procedimiento", EventLogEntryType.Warning);
                            nuevoComponente = false;
                            DataTable dtFactura = new DataTable("FACTURA");

                            // The XML is embedded as a text literal with its single quotes
                            // doubled, so quotes inside the XML do not end the literal.
                            this.ComandoSelect = base.CrearComando("execute pv.pa_GenerarFactura '" + (nuevoXml ?? "").Replace("'", "''") + "'", CommandType.Text);
                            base.Recuperar(dtFactura);

                            // The first Result value is the answer; no rows gives an error text,
                            // which is not OK and leads to the tbl_maestrofact check below.
                            if (dtFactura != null && dtFactura.Rows.Count > 0)
                                resultado = dtFactura.Rows[0]["Result"].ToString().Trim();
                            else
                                resultado = "ERROR AL GENERAR LA FACTURA, NO SE OBTUVO RESULTADO DEL PROCEDIMIENTO";

                            eventApp.WriteEntry(resultado, EventLogEntryType.Warning);
                        }
                        catch (Exception epr)
                        {
                            resultado = "ERROR: " + epr.Message;
                            eventApp.WriteEntry("Error Grabar Procedure: " + epr.Message, EventLogEntryType.Warning);
                            // An exception here returns false at once and skips the
                            // tbl_maestrofact check.
                            return false;
                        }
                    }
                    else
                    {
                        eventApp.WriteEntry("Entro a guardar por Servicio", EventLogEntryType.Warning);
                        Farma_Facturacion.FarmaFacturacion farFactura = new Farma_Facturacion.FarmaFacturacion();
                        eventApp.WriteEntry("genera_guia_remision: " + genera_guia_remision, EventLogEntryType.Warning);
                        eventApp.WriteEntry("servidorcomp: " + strNuevoComp, EventLogEntryType.Warning);
                        eventApp.WriteEntry("farfactura: " + farFactura, EventLogEntryType.Warning);
                        // The service receives the XML, the guide flag read from PV_IPSERVIDOR and
                        // the component address.
                        respuestaServicio = farFactura.Facturacion(nuevoXml, false, genera_guia_remision,strNuevoComp);
                        eventApp.WriteEntry("Respuesta Servicio: " + respuestaServicio, EventLogEntryType.Warning);
                        // Only the text before the first pipe counts: "OK|123" gives "OK", and a
                        // response without a pipe is used whole.
                        Result = respuestaServicio.Split('|');
                        resultado = Result[0];
                    }
                    if (resultado.Equals("OK"))
                    {
                        eventApp.WriteEntry("Respuesta Nuevo Comp.:" + resultado, EventLogEntryType.Warning);
                        return true;
                    }
                    else
                    {
                        // A non-OK answer still yields true when the header's serie_factura
                        // (quotes doubled) is already stored in tbl_maestrofact; header row 0 must
                        // exist.
                        DataTable auxVerificarFactElectronica = ldCliente.EjecutarConsulta("SELECT serie_factura  FROM dbo.tbl_maestrofact with(nolock) WHERE serie_factura='" + dtCabeceraXML.Rows[0]["serie_factura"].ToString().Replace("'", "''") + "'");
                        if (auxVerificarFactElectronica != null && auxVerificarFactElectronica.Rows.Count > 0)
                        {
                            eventApp.WriteEntry("Respuesta Nuevo Comp.: Verificación tbl_maestrofact" + resultado, EventLogEntryType.Warning);
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    eventApp.WriteEntry("Error: No existe la Ip del componente de facturacion, factura en antiguo", EventLogEntryType.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any other exception, including failed lookups or a null service response, is
                // logged with its stack trace and yields false.
                eventApp.WriteEntry("Error2: " + ex.Message + " Stack:" + ex.StackTrace, EventLogEntryType.Warning);
                return false;
            }
        }

        /// <summary>
        /// Only tables 1 to 3 of the DataSet are read, and copies are passed; a DataSet with fewer
        /// than four tables throws, because this method has no catch.
        /// </summary>
        public object[] retornarXmls(DataSet dsDatosTablas)
        {
            LogicaNegociosSchema.LN_Facturacion objLNFac = new LogicaNegociosSchema.LN_Facturacion();
            return objLNFac.ObtenerArgumentosFactura(dsDatosTablas.Tables[1].Copy(), dsDatosTablas.Tables[2].Copy(), dsDatosTablas.Tables[3].Copy());
        }
    }
}
