/*
 * Saves one point-of-sale sale and its side records from a single DataSet of many tables, then
 * builds inventory movement records, calls the remote recharge service and commits. Tables are
 * found partly by fixed position and partly by name, copied where needed, and handed one by one to
 * the inherited Grabar in a fixed order. Up to three transactions are held: trn from
 * CrearTransaccion, plus two returned by ADM_MF saves for medication data and matrix movements.
 * Every return path either commits or rolls back trn, and the finally block handles the
 * connections afterwards. The method returns true after committing and false after a rollback,
 * sometimes leaving a message in result, and wraps any exception in EasyExcepcion.
 */
using System;
using System.Data;
using EasySoft.Excepciones;
using System.Diagnostics;
using CALRIRO.LogicaNegocios;

namespace LogicaDatos_PV
{
    public partial class LD_Promociones : EasySoft.LogicaDatos.ADGenerico
    {
        /// <summary>
        /// Tablas must hold at least 31 tables, because positions 0 through 30 are read directly,
        /// and may hold up to four more optional ones. dsKardex is read only for 'D' documents,
        /// where its table 1 must have a row. notacred 'S' keeps all existence rows instead of only
        /// the negative ones, and it is also passed on to generaXML together with stripServer and
        /// ip_cliente. result is set only by the recharge steps.
        /// </summary>
        public bool guardarAperturaCaja(DataSet Tablas, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result)
        {
            EventLog log = new EventLog();
            // trn is the main transaction. It is created before anything else so that every exit
            // path below can commit it or roll it back.
            IDbTransaction trn = base.CrearTransaccion();
            // trnMastroFact holds the transaction returned by the most recent ADM_MF save. It
            // stays null until one of those saves runs.
            IDbTransaction trnMastroFact = null;
            // trnMedicacion receives the medication save's transaction once trnMastroFact is
            // reused for the matrix movements. This lets both be committed or rolled back together
            // later.
            IDbTransaction trnMedicacion = null;
            // The progress messages below are written to the Application log under source
            // PUNTOVENTA. The source is created here when missing, outside the try, so a failure
            // at this point reaches the caller without being wrapped in EasyExcepcion.
            if (!EventLog.SourceExists("PUNTOVENTA"))
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            log.Source = "PUNTOVENTA";
            try
            {
                // Tables taken by position are copied, so the renaming, key setting and row-state
                // changes made below never touch the caller's DataSet. A DataSet with fewer than
                // 31 tables throws IndexOutOfRangeException on these reads, and the catch at the
                // end wraps that exception.
                DataTable dtEncabezadoPro = Tablas.Tables[0].Copy();
                DataTable dtImagenes = Tablas.Tables[1].Copy();
                DataTable dtGanadores = Tablas.Tables[2].Copy();
                DataTable dtPromocionGanadores = Tablas.Tables[3].Copy();
                DataTable dtIncentivos = Tablas.Tables[4].Copy();//agregado 08-01-2013
                DataTable dtProgramaFidelida = Tablas.Tables[5].Copy();//agregado 150113
                DataTable dtActualizarSec = Tablas.Tables[6].Copy();
                DataTable dtMaestroProd = Tablas.Tables[7].Copy();
                DataTable dtDetalle = Tablas.Tables[8].Copy();
                DataTable dtFormapago = Tablas.Tables[9].Copy();
                DataTable dtmedicacionfre = Tablas.Tables[10].Copy();
                DataTable dtreimprimir = Tablas.Tables[11].Copy();
                DataTable dtRecargas = Tablas.Tables[12].Copy();
                DataTable dtDiners = Tablas.Tables[13].Copy();
                DataTable dtTajaRoja = Tablas.Tables[14].Copy();
                DataTable dtTransSeguros = Tablas.Tables[15].Copy();
                DataTable dtFactAlquiler = Tablas.Tables[16].Copy();
                DataTable dtCuota = Tablas.Tables[17].Copy();
                // dtEnvioDocumento is written only in the rental branch of the kardex step. There
                // its first row is marked and given a document number.
                DataTable dtEnvioDocumento = Tablas.Tables[17].Copy();
                DataTable dtImpuestoRecarga = Tablas.Tables[19].Copy();
                DataTable dtPedido = Tablas.Tables[20].Copy();
                DataTable dtPedidoDetalle = Tablas.Tables[21].Copy();
                DataTable dtFact = Tablas.Tables[22].Copy();
                DataTable dtGarantia = Tablas.Tables[23].Copy();
                DataTable dtrefEaExterno = Tablas.Tables[28].Copy();
                DataTable dtRefEaExternoDet = Tablas.Tables[29].Copy();
                DataTable dtPosAutoriza = Tablas.Tables[30].Copy();
                // These tables start out empty, so the later Rows.Count checks still work when the
                // optional tables at positions 31 to 34 are absent.
                DataTable dtAutorizacionVendedor = new DataTable();
                DataTable dtPromocionCanasta = new DataTable();
                DataTable dtFidel = new DataTable();
                DataTable dtPromAcumuladoMes = new DataTable();
                DataTable dtCupoEfectivo = new DataTable();

                //*INGRESO DE CUPON*//
                DataTable dtCuponGaffa = Tablas.Tables[24].Copy();
                //*INGRESO DE CUPON*//

                if (Tablas.Tables.Count >= 32)
                {
                    // Position 31 always exists when this block runs. Each later optional table is
                    // read only when the count reaches it. For example, a DataSet of 33 tables
                    // fills dtAutorizacionVendedor and dtPromocionCanasta but leaves dtFidel and
                    // dtPromAcumuladoMes empty.
                    dtAutorizacionVendedor = Tablas.Tables[31].Copy();
                    if (Tablas.Tables.Count >= 33) dtPromocionCanasta = Tablas.Tables[32].Copy();
                    if (Tablas.Tables.Count >= 34) dtFidel = Tablas.Tables[33].Copy();
                    if (Tablas.Tables.Count >= 35) dtPromAcumuladoMes = Tablas.Tables[34].Copy();
                }

                // Each save is skipped for an empty table, so a sale without quota or recharge-tax
                // rows writes nothing for them.
                if (dtCuota != null && dtCuota.Rows.Count > 0) Grabar(dtCuota);
                if (dtImpuestoRecarga != null && dtImpuestoRecarga.Rows.Count > 0) Grabar(dtImpuestoRecarga);

                //Pago Requisado
                log.WriteEntry("Antes de copiar Dataset a tablas Pago Adicional", EventLogEntryType.Warning);
                
                // These placeholders receive tables found by name in the loop below. A placeholder
                // stays empty, and its save is skipped, when no table name matches.
                DataTable dtPedidosCab = new DataTable();
                DataTable dtPedidosDet = new DataTable();
                DataTable dtPedidosFactura = new DataTable();
                DataTable dtPromAcumulaPuntos = new DataTable();
                DataTable dtMaestroAuxiliar = new DataTable();
                DataTable dtFacturaBonificaciones = new DataTable();
                DataTable dtPagarCredito = new DataTable();
                DataTable dtRecetasElectronicas = new DataTable();
                DataTable dtDatosRetencion = new DataTable();
                DataTable dtLogFacturasPremios = new DataTable();
                DataTable dtArticuloPremioDetalle = new DataTable();

                // Tables are matched by a substring of TableName using case-sensitive Contains, so
                // the exact casing of each literal matters; the tbl_ArticuloPremioDetalle literal,
                // for one, uses its own lowercase spelling. Matches are assigned by reference, not
                // copied. When several tables match the same literal, the last one wins.
                foreach (DataTable dt in Tablas.Tables)
                {
                    if (dt.TableName.Contains("ServicioDomicilio.dbo.SD_Pedidos_Cab"))
                    {
                        log.WriteEntry("Copiando tabla 1 pedido cabecera", EventLogEntryType.Warning);
                        dtPedidosCab = dt;
                    }
                    if (dt.TableName.Contains("ServicioDomicilio.dbo.SD_Pedidos_Det"))
                    {
                        log.WriteEntry("Copiando tabla 2 pedido detalle", EventLogEntryType.Warning);
                        dtPedidosDet = dt;
                    }
                    if (dt.TableName.Contains("EasyGestionEmpresarial.dbo.SD_PedidoFactura"))
                    {
                        log.WriteEntry("Copiando tabla 3 pedido factura", EventLogEntryType.Warning);
                        dtPedidosFactura = dt; 
                    }
                    if (dt.TableName.Contains("EasyGestionEmpresarial.promo.tbl_PromocionAcumulaPuntos"))
                    {
                        log.WriteEntry("Copiando tabla 4 puntos", EventLogEntryType.Warning);
                        dtPromAcumulaPuntos = dt;
                    }
                    if (dt.TableName.Contains("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar"))
                    {
                        log.WriteEntry("Copiando tabla dtMaestroAuxiliar", EventLogEntryType.Warning);
                        dtMaestroAuxiliar = dt;
                    }
                    if (dt.TableName.Contains("EasyGestionEmpresarial.pv.tbl_FacturaBonificaciones"))
                    {
                        log.WriteEntry("Copiando tabla tbl_FacturaBonificaciones", EventLogEntryType.Warning);
                        dtFacturaBonificaciones = dt;
                    }
                    if (dt.TableName.Contains("EasyGestionEmpresarial.conve.tbl_PagarCredito"))
                    {
                        log.WriteEntry("Copiando tabla tbl_PagarCredito", EventLogEntryType.Warning);
                        dtPagarCredito = dt;
                    }
                    if (dt.TableName.Contains("EasyGestionEmpresarial.pv.tbl_RecetasElectronicasBelmetra"))
                    {
                        log.WriteEntry("Copiando tabla tbl_RecetasElectronicasBelmetra", EventLogEntryType.Warning);
                        dtRecetasElectronicas = dt;
                    }
                    if (dt.TableName.Contains("EasyGestionEmpresarial.dbo.PV_DatosRetencion"))
                    {
                        log.WriteEntry("Copiando tabla PV_DatosRetencion", EventLogEntryType.Warning);
                        dtDatosRetencion = dt;
                    }
                    if (dt.TableName.Contains("EasyGestionEmpresarial.promo.tbl_LogFacturasPremios"))
                    {
                        log.WriteEntry("Copiando tabla tbl_LogFacturasPremios", EventLogEntryType.Warning);
                        dtLogFacturasPremios = dt;
                    }
                    if (dt.TableName.Contains("Easygestionempresarial.par.tbl_ArticuloPremioDetalle"))
                    {
                        log.WriteEntry("Copiando tabla tbl_ArticuloPremioDetalle", EventLogEntryType.Warning);
                        dtArticuloPremioDetalle = dt;
                    }
                }

                log.WriteEntry("antes de grabar tablas Pago Adicional", EventLogEntryType.Warning);
                // The home-delivery order header, order detail and order-invoice tables are saved
                // in this order, ahead of the other side tables.
                if (dtPedidosCab != null && dtPedidosCab.Rows.Count > 0) Grabar(dtPedidosCab);
                if (dtPedidosDet != null && dtPedidosDet.Rows.Count > 0) Grabar(dtPedidosDet);
                if (dtPedidosFactura != null && dtPedidosFactura.Rows.Count > 0) Grabar(dtPedidosFactura);
                log.WriteEntry("fin grabar tablas Pago Adicional", EventLogEntryType.Warning);
                //Fin Pago Requisado

                foreach (DataTable dt in Tablas.Tables)
                {
                    if (dt.TableName.Contains("PV_FacturasCupoEfectivo"))
                    {
                        if (dt != null && dt.Rows.Count > 0)
                            dtCupoEfectivo = dt;
                        break;
                    }
                }

                DataTable dtAutorizacion = null;
                // The string indexer of DataTableCollection returns null when no table has that
                // name. Both tables are therefore optional and stay null when absent, and the
                // saves below check for null first.
                if (Tablas.Tables["PV_AUTORIZACION_SALUD"] != null)
                    dtAutorizacion = Tablas.Tables["PV_AUTORIZACION_SALUD"].Copy();

                DataTable dtVentasNovartis = null;
                if (Tablas.Tables["PV_VENTAS_NOVARTIS"] != null)
                    dtVentasNovartis = Tablas.Tables["PV_VENTAS_NOVARTIS"].Copy();

                log.WriteEntry("Copiado Dataset empieza grabar ", EventLogEntryType.Warning);

                if (dtAutorizacion != null && dtAutorizacion.Rows.Count > 0)
                    Grabar(dtAutorizacion);

                if (dtVentasNovartis != null && dtVentasNovartis.Rows.Count > 0)
                    Grabar(dtVentasNovartis);

                // Positions 27 and 26 are read here. Both copies are never null, which is why only
                // their row counts are checked later.
                DataTable dtCapacitaciones = Tablas.Tables[27].Copy();
                DataTable dtMovPremio = Tablas.Tables[26].Copy();
                DataTable dtMovPremioFarmacia = new DataTable();
                DataTable dtMovPremioCanasta = new DataTable();

                if (dtAutorizacionVendedor != null && dtAutorizacionVendedor.Rows.Count > 0) Grabar(dtAutorizacionVendedor);
                if (dtPromocionCanasta != null && dtPromocionCanasta.Rows.Count > 0)
                {
                    Grabar(dtPromocionCanasta);
                }
                // dtPosAutoriza comes from Copy and can never be null, so only its row count is
                // checked.
                if (dtPosAutoriza.Rows.Count > 0) Grabar(dtPosAutoriza);
                if (dtPromAcumulaPuntos != null && dtPromAcumulaPuntos.Rows.Count > 0) Grabar(dtPromAcumulaPuntos);
                if (dtFacturaBonificaciones != null && dtFacturaBonificaciones.Rows.Count > 0) Grabar(dtFacturaBonificaciones);
                if (dtPagarCredito != null && dtPagarCredito.Rows.Count > 0) Grabar(dtPagarCredito);
                if (dtRecetasElectronicas != null && dtRecetasElectronicas.Rows.Count > 0) Grabar(dtRecetasElectronicas);
                if (dtDatosRetencion != null && dtDatosRetencion.Rows.Count > 0) Grabar(dtDatosRetencion);
                if (dtLogFacturasPremios != null && dtLogFacturasPremios.Rows.Count > 0) Grabar(dtLogFacturasPremios);
                if (dtArticuloPremioDetalle != null && dtArticuloPremioDetalle.Rows.Count > 0) Grabar(dtArticuloPremioDetalle);

                // The name of the last column of dtMovPremio decides how promotional movements are
                // saved. If it is TIPO or Accion, the rows are split between the pharmacy and the
                // matrix; any other name means a plain local save. A table with no columns skips
                // both paths.
                int ultimaCol = dtMovPremio.Columns.Count;
                if (ultimaCol > 0)
                {
                    ultimaCol = ultimaCol - 1;
                    string columnName = dtMovPremio.Columns[ultimaCol].ColumnName;
                    if (columnName != "TIPO" && columnName != "Accion")
                    {
                        log.WriteEntry("No contiene Mov Matriz", EventLogEntryType.Warning);

                        #region Movimientos promocionales hacia la tabla PV_PROMOCIONES_MOVPREMIOS
                        if (dtMovPremio.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtMovPremio.Rows.Count; i++)
                            {
                                // Every movement is marked with envio_pos 'A' and ppm_estado_canje
                                // 'D' before it is saved.
                                dtMovPremio.Rows[i]["envio_pos"] = "A";
                                dtMovPremio.Rows[i]["ppm_estado_canje"] = "D";
                            }
                            // The table is renamed to its local target. Nine columns form its key,
                            // and NUMEROMOV auto-increments.
                            dtMovPremio.TableName = "PV_PROMOCIONES_MOVPREMIOS";
                            dtMovPremio.PrimaryKey = new DataColumn[] { dtMovPremio.Columns["COMPANIA"], dtMovPremio.Columns["SUCURSAL"], dtMovPremio.Columns["OFICINA"], dtMovPremio.Columns["IDCLIENTE"], dtMovPremio.Columns["IDPROMOCIONES"], dtMovPremio.Columns["CODIGOARTICULO"], dtMovPremio.Columns["TIPOARTICULO"], dtMovPremio.Columns["NUMEROMOV"], dtMovPremio.Columns["SERIE_FACTURA"] };
                            dtMovPremio.Columns["NUMEROMOV"].AutoIncrement = true;
                            Grabar(dtMovPremio);
                        }
                        #endregion
                    }
                    else
                    {
                        log.WriteEntry("Ingresa a separar Datos Farmacia Matriz", EventLogEntryType.Warning);
                        // The full copy is taken before filtering and becomes the matrix set,
                        // while the pharmacy set keeps only rows with TIPO 'MF'. A DefaultView
                        // filter removes no rows, so dtMovPremio itself still holds every row
                        // afterwards.
                        dtMovPremioCanasta = dtMovPremio.Copy();
                        //Datos que van a la farmacia
                        dtMovPremio.DefaultView.RowFilter = "TIPO='MF'";
                        dtMovPremioFarmacia = dtMovPremio.DefaultView.ToTable().Copy();
                        dtMovPremioFarmacia.TableName = "PV_PROMOCIONES_MOVPREMIOS";
                        //Datos que van a la matriz
                        dtMovPremioCanasta.TableName = "EasyGestionEmpresarial.dbo.PV_PROMOCIONES_MOVPREMIOS";

                        log.WriteEntry("antes for 1", EventLogEntryType.Warning);
                        // Both sets are marked with envio_pos 'PC'.
                        for (int i = 0; i < dtMovPremioFarmacia.Rows.Count; i++)
                        {
                            dtMovPremioFarmacia.Rows[i]["envio_pos"] = "PC";
                        }
                        log.WriteEntry("antes for 2", EventLogEntryType.Warning);
                        for (int i = 0; i < dtMovPremioCanasta.Rows.Count; i++)
                        {
                            dtMovPremioCanasta.Rows[i]["envio_pos"] = "PC";
                        }

                        log.WriteEntry("antes for 3", EventLogEntryType.Warning);
                        // AcceptChanges runs first so that every row is Unchanged.
                        // DataRow.SetAdded throws InvalidOperationException for a row in any other
                        // state. After this, each pharmacy row is saved as an insert.
                        dtMovPremioFarmacia.AcceptChanges();
                        for (int i = 0; i < dtMovPremioFarmacia.Rows.Count; i++)
                        {
                            dtMovPremioFarmacia.Rows[i].SetAdded();
                        }
                       
                        // The TIPO and Accion columns are dropped from the pharmacy set before it
                        // is saved.
                        if (dtMovPremioFarmacia.Columns.Contains("TIPO"))
                            dtMovPremioFarmacia.Columns.Remove("TIPO");
                        if (dtMovPremioFarmacia.Columns.Contains("Accion"))
                            dtMovPremioFarmacia.Columns.Remove("Accion");

                        int contador = 0;
                        log.WriteEntry("antes for 4", EventLogEntryType.Warning);
                        log.WriteEntry(dtMovPremioCanasta.Rows.Count.ToString(), EventLogEntryType.Warning);
                        // The key that Copy carried over is cleared first. Otherwise renumbering
                        // could raise a ConstraintException when two rows briefly share a key.
                        dtMovPremioCanasta.PrimaryKey = null;
                        for (int i = 0; i < dtMovPremioCanasta.Rows.Count; i++)
                        {
                            DataRow fila = dtMovPremioCanasta.Rows[i];
                            log.WriteEntry(contador.ToString(), EventLogEntryType.Warning);
                            log.WriteEntry(contador.ToString(), EventLogEntryType.Warning);
                            log.WriteEntry(fila["COMPANIA"].ToString() + "  " + fila["SUCURSAL"].ToString() + "  " + fila["OFICINA"].ToString() + "  " + fila["IDCLIENTE"].ToString() + "  " + fila["IDPROMOCIONES"].ToString() + "  " + fila["CODIGOARTICULO"].ToString() + "  " + fila["TIPOARTICULO"].ToString() + "  " + fila["NUMEROMOV"].ToString() + "  " + fila["SERIE_FACTURA"].ToString() + "  " + fila["TIPOMOV"].ToString() + "  " + fila["ppm_estado_canje"].ToString(), EventLogEntryType.Information);
                            if (fila["Accion"].ToString() == "I")
                            {
                                fila["NUMEROMOV"] = contador;
                                contador++;
                            }
                        }
                        // This second pass only logs each row after renumbering.
                        for (int i = 0; i < dtMovPremioCanasta.Rows.Count; i++)
                        {
                            DataRow fila = dtMovPremioCanasta.Rows[i];
                            log.WriteEntry(contador.ToString(), EventLogEntryType.Warning);
                            log.WriteEntry(fila["COMPANIA"].ToString() + "  " + fila["SUCURSAL"].ToString() + "  " + fila["OFICINA"].ToString() + "  " + fila["IDCLIENTE"].ToString() + "  " + fila["IDPROMOCIONES"].ToString() + "  " + fila["CODIGOARTICULO"].ToString() + "  " + fila["TIPOARTICULO"].ToString() + "  " + fila["NUMEROMOV"].ToString() + "  " + fila["SERIE_FACTURA"].ToString() + "  " + fila["TIPOMOV"].ToString() + "  " + fila["ppm_estado_canje"].ToString(), EventLogEntryType.Information);
                        }
                        log.WriteEntry("antes for 5", EventLogEntryType.Warning);
                        // AcceptChanges again comes before the state marking. Rows with Accion 'I'
                        // become Added and all others Modified, so new movements are inserted and
                        // existing ones updated.
                        dtMovPremioCanasta.AcceptChanges();
                        for (int i = 0; i < dtMovPremioCanasta.Rows.Count; i++)
                        {
                            if (dtMovPremioCanasta.Rows[i]["Accion"].ToString() == "I")
                                dtMovPremioCanasta.Rows[i].SetAdded();
                            else
                                dtMovPremioCanasta.Rows[i].SetModified();
                        }
                        // The routing columns are removed only after they have been used to set
                        // the row states.
                        if (dtMovPremioCanasta.Columns.Contains("TIPO"))
                            dtMovPremioCanasta.Columns.Remove("TIPO");
                        if (dtMovPremioCanasta.Columns.Contains("Accion"))
                            dtMovPremioCanasta.Columns.Remove("Accion");
                        log.WriteEntry("Antes de grabar Mov. promociones Farmacia", EventLogEntryType.Warning);

                        // The pharmacy set gets the same nine-column key as the plain branch, with
                        // NUMEROMOV auto-incrementing.
                        dtMovPremioFarmacia.TableName = "PV_PROMOCIONES_MOVPREMIOS";
                        dtMovPremioFarmacia.PrimaryKey = new DataColumn[] { dtMovPremioFarmacia.Columns["COMPANIA"], dtMovPremioFarmacia.Columns["SUCURSAL"], dtMovPremioFarmacia.Columns["OFICINA"], dtMovPremioFarmacia.Columns["IDCLIENTE"], dtMovPremioFarmacia.Columns["IDPROMOCIONES"], dtMovPremioFarmacia.Columns["CODIGOARTICULO"], dtMovPremioFarmacia.Columns["TIPOARTICULO"], dtMovPremioFarmacia.Columns["NUMEROMOV"], dtMovPremioFarmacia.Columns["SERIE_FACTURA"] };
                        dtMovPremioFarmacia.Columns["NUMEROMOV"].AutoIncrement = true;

                        Grabar(dtMovPremioFarmacia);
                        log.WriteEntry("Después de grabar Mov. promociones Farmacia", EventLogEntryType.Warning);
                    }
                }

                // dtFidel and dtPromAcumuladoMes are empty placeholders when their optional
                // positions are missing, so these saves are then skipped.
                if (dtFidel != null && dtFidel.Rows.Count > 0)
                {                    
                    Grabar(dtFidel);
                }
                if (dtPromAcumuladoMes != null && dtPromAcumuladoMes.Rows.Count > 0)
                {
                    Grabar(dtPromAcumuladoMes);
                }
                // dtCapacitaciones and the two external reference tables come from fixed positions
                // and are never null.
                if (dtCapacitaciones.Rows.Count > 0) Grabar(dtCapacitaciones);
                if (dtrefEaExterno.Rows.Count > 0) Grabar(dtrefEaExterno);
                if (dtRefEaExternoDet.Rows.Count > 0) Grabar(dtRefEaExternoDet);
                if (dtCuponGaffa != null && dtCuponGaffa.Rows.Count > 0)
                {
                    Grabar(dtCuponGaffa);
                }

                // Reprint data gates the recharge, card and insurance saves. When dtreimprimir is
                // empty, none of dtRecargas, dtDiners, dtTajaRoja or dtTransSeguros is written
                // here.
                if (dtreimprimir.Rows.Count > 0)
                {
                    if (dtreimprimir.Rows.Count > 0) Grabar(dtreimprimir);
                    if (dtRecargas.Rows.Count > 0)
                    {
                        //edicion 20102013, se lo hace solo cuando es recaudacion de agua
                        bool sinRecaudacion = true;
                        // The recarga column is pipe-separated. A row whose first field is 'S' and
                        // whose second field is '05' sets sinRecaudacion to false. When that
                        // happens, this block neither links recharges to the invoice nor saves
                        // dtRecargas. For example, 'S|05|…' clears the flag, while 'S|02|…' or a
                        // plain number leaves it true.
                        foreach (DataRow rec in dtRecargas.Rows)//edicion 20102013
                        {
                            if (rec["recarga"].ToString().Split('|')[0].Equals("S"))
                            {
                                if (rec["recarga"].ToString().Split('|')[1].Equals("05"))
                                {
                                    sinRecaudacion = false;
                                    break;
                                }
                            }
                        }
                        if (sinRecaudacion)
                        {
                            // Any failure in this linking step is only logged, including a missing
                            // tbl_recargas table. dtRecargas is saved after the try either way.
                            try
                            {
                                string secuenciales = "";
                                DataTable tablasRecargas = Tablas.Tables["tbl_recargas"];

                                string codigos = "";
                                // codigos becomes a quoted, comma-separated list for the IN
                                // filter. Codes A1 and B2 give 'A1','B2' once the trailing comma
                                // is cut. With no rows, Substring(0, -1) throws, and the catch
                                // below logs it.
                                for (int i = 0; i < tablasRecargas.Rows.Count; i++)
                                {
                                    codigos = codigos + "\'" + tablasRecargas.Rows[i]["codigo"].ToString() + "\',";
                                }
                                codigos = codigos.Substring(0, codigos.Length - 1);

                                // Linking goes on only if at least one recharge row has a
                                // CODIGO_PRODUCTO listed in tbl_recargas.
                                dtRecargas.DefaultView.RowFilter = "CODIGO_PRODUCTO in (" + codigos + ")";
                                DataTable dtOrigen = dtRecargas.DefaultView.ToTable();

                                if (dtOrigen.Rows.Count > 0)
                                {
                                    long secuencialNumerico;
                                    // Every row of dtRecargas is scanned here, not just the
                                    // filtered ones. A value whose first pipe field is not 'S' is
                                    // kept only when the whole value parses as a long. For
                                    // example, values 12 and 15 give secuenciales '12,15', while
                                    // 'N', empty and pipe-separated values are skipped.
                                    foreach (DataRow rec in dtRecargas.Rows)//edicion 20102013
                                    {
                                        //cuando es recaudacion de agua
                                        if (!rec["recarga"].ToString().Split('|')[0].Equals("S"))
                                        {
                                            if (rec["recarga"] != null && rec["recarga"].ToString() != "N" && rec["recarga"].ToString() != "" && long.TryParse(rec["recarga"].ToString(), out secuencialNumerico))
                                            {
                                                if (secuenciales == "")
                                                {
                                                    secuenciales = rec["recarga"].ToString();
                                                }
                                                else
                                                    secuenciales = secuenciales + "," + rec["recarga"]?.ToString();
                                            }
                                        }
                                    }
                                    if (secuenciales != "")
                                    {
                                        //cuando no es recarga de agua
                                        string strselect = "select * from PV_Recargas (nolock) where rec_secuencial in (" + secuenciales + ")";
                                        DataTable dtRec = new DataTable("PV_Recargas");
                                        ComandoSelect = CrearComando(strselect, CommandType.Text);
                                        Recuperar(dtRec);

                                        foreach (DataRow rec in dtRec.Rows)
                                        {
                                            // Every fetched recharge takes the first reprint row's
                                            // serie_factura as its auxiliary invoice.
                                            // AcceptChanges followed by SetModified then forces
                                            // the row to be written as an update.
                                            rec["rec_factura_auxiliar"] = dtreimprimir.Rows[0]["serie_factura"].ToString();
                                            rec.AcceptChanges();
                                            rec.SetModified();
                                        }
                                        // rec_secuencial becomes the single key column before the
                                        // table is saved.
                                        dtRec.Columns["rec_secuencial"].AutoIncrement = true;
                                        dtRec.PrimaryKey = new DataColumn[] { dtRec.Columns["rec_secuencial"] };
                                        Grabar(dtRec);
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                log.WriteEntry("el cath " + ex.Message, EventLogEntryType.Warning);
                            }
                            Grabar(dtRecargas);
                        }
                    }
                    // Card, insurance and the other transaction tables are saved only inside the
                    // reprint block.
                    if (dtDiners.Rows.Count > 0) Grabar(dtDiners);//********
                    if (dtTajaRoja.Rows.Count > 0) Grabar(dtTajaRoja);//********
                    if (dtTransSeguros.Rows.Count > 0) Grabar(dtTransSeguros);//********
                }

                log.WriteEntry("antes de entrar a grabar 1era tabla", EventLogEntryType.Warning);
                // Next come the main promotion header, images, winners, incentives, cash quota and
                // loyalty tables, saved in this order.
                if (dtEncabezadoPro.Rows.Count > 0) Grabar(dtEncabezadoPro);
                if (dtImagenes.Rows.Count > 0) Grabar(dtImagenes);
                //edicion 23012013
                if (dtPromocionGanadores.Rows.Count > 0)
                {
                    // The winners table is renamed before saving, so its target name does not
                    // depend on the name the caller gave it.
                    dtPromocionGanadores.TableName = "TBL_PROMOCIONES_GANADORES";//edicion 25012013
                    
                    Grabar(dtPromocionGanadores);
                }
                //fin edicion
                if (dtGanadores.Rows.Count > 0) Grabar(dtGanadores); 
                if (dtIncentivos.Rows.Count > 0) Grabar(dtIncentivos);
                if (dtCupoEfectivo.Rows.Count > 0) Grabar(dtCupoEfectivo); 
                if (dtProgramaFidelida.Rows.Count > 0) Grabar(dtProgramaFidelida);
                // Order tables are written only when the order header has rows. The detail is
                // saved first, then the header, then the invoice table.
                if (dtPedido.Rows.Count > 0)
                {
                    if (dtPedidoDetalle.Rows.Count > 0) Grabar(dtPedidoDetalle);
                    if (dtPedido.Rows.Count > 0) Grabar(dtPedido);
                    if (dtFact.Rows.Count > 0) Grabar(dtFact);
                }
                if (dtGarantia.Rows.Count > 0) Grabar(dtGarantia);

                log.WriteEntry("antes de entrar a grabar medicacion frecuente", EventLogEntryType.Warning);
                // Medication data is saved twice. The whole table goes to ADM_MF, whose returned
                // transaction is checked below, and the rows for this sale's office are saved as
                // local updates.
                if (dtmedicacionfre.Rows.Count > 0)
                {
                    log.WriteEntry("Entra grabar medicacion", EventLogEntryType.Warning);
                    // A table that still carries the placeholder name cambiar_nombre_tabla is
                    // renamed to the auxiliary master table before either save.
                    if(dtmedicacionfre.TableName.ToString().Equals("cambiar_nombre_tabla"))
                        dtmedicacionfre.TableName = "EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar";
                    // The same second-transaction rule applies as for the matrix movements. A null
                    // trnMastroFact rolls back trn and ends the sale with false.
                    trnMastroFact = new CALRIRO.LogicaNegocios.ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtmedicacionfre);
                    // The office comes from the first row of dtMaestroProd, so that table must
                    // have a row whenever medication rows exist.
                    dtmedicacionfre.DefaultView.RowFilter = "Oficina='" + dtMaestroProd.Rows[0]["Oficina"].ToString() +"'";
                    DataTable dt = (dtmedicacionfre.DefaultView).ToTable();
                    dt.TableName = "EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar";
                    // The ten key columns are taken by position: 0 through 7, then 15 and 18. The
                    // table therefore needs at least 19 columns.
                    DataColumn[] keys = new DataColumn[10];
                    keys[0] = dt.Columns[0];
                    keys[1] = dt.Columns[1];
                    keys[2] = dt.Columns[2];
                    keys[3] = dt.Columns[3];
                    keys[4] = dt.Columns[4];
                    keys[5] = dt.Columns[5];
                    keys[6] = dt.Columns[6];
                    keys[7] = dt.Columns[7];
                    keys[8] = dt.Columns[15];
                    keys[9] = dt.Columns[18];
                    dt.PrimaryKey = keys;
                    log.WriteEntry("Actualizar cupones farmacia: " + dt.Rows.Count.ToString() + "-" + dtMaestroProd.Rows[0]["Oficina"].ToString(), EventLogEntryType.Warning);
                    // DefaultView.ToTable yields Added rows. AcceptChanges followed by SetModified
                    // turns each of them into an update.
                    dt.AcceptChanges();
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            row.SetModified();
                        }
                        Grabar(dt);
                    }
                    // The check on the ADM_MF result runs only after the local save. On failure,
                    // trn is rolled back and the sale ends with false.
                    if (trnMastroFact == null)
                    {
                        if (trn != null) trn.Rollback();
                        return false;
                    }
                }
                //para que movimientos promocionales lleguen a matriz
                log.WriteEntry("Antes de grabar Mov. promociones Matriz", EventLogEntryType.Warning);
                // Whenever dtMovPremio has rows, dtMovPremioCanasta is rebuilt here from a full
                // copy of it with every row marked Added. This replaces any matrix set prepared in
                // the split branch above.
                if (dtMovPremio != null && dtMovPremio.Rows.Count > 0)
                {
                    dtMovPremioCanasta = dtMovPremio.Copy();
                    dtMovPremioCanasta.AcceptChanges();
                    foreach (DataRow row in dtMovPremioCanasta.Rows)
                        row.SetAdded();                           
                }
                //grabar en matriz
                if (dtMovPremioCanasta != null && dtMovPremioCanasta.Rows.Count > 0)
                {
                    log.WriteEntry("entra a grabar Mov. promociones Matriz", EventLogEntryType.Warning);
                    dtMovPremioCanasta.TableName = "EasyGestionEmpresarial.dbo.PV_PROMOCIONES_MOVPREMIOS";
                    dtMovPremioCanasta.PrimaryKey = new DataColumn[] { dtMovPremioCanasta.Columns["COMPANIA"], dtMovPremioCanasta.Columns["SUCURSAL"], dtMovPremioCanasta.Columns["OFICINA"], dtMovPremioCanasta.Columns["IDCLIENTE"], dtMovPremioCanasta.Columns["IDPROMOCIONES"], dtMovPremioCanasta.Columns["CODIGOARTICULO"], dtMovPremioCanasta.Columns["TIPOARTICULO"], dtMovPremioCanasta.Columns["NUMEROMOV"], dtMovPremioCanasta.Columns["SERIE_FACTURA"] };
                    // AutoIncrement is switched off so that the NUMEROMOV values already in the
                    // rows are sent unchanged.
                    dtMovPremioCanasta.Columns["NUMEROMOV"].AutoIncrement = false;
                    // This save goes through ADM_MF and returns its own transaction, kept in trnMastroFact.
                    // Null means failure, which is handled just below. trnMastroFact is committed or rolled
                    // back together with trn later.
                    trnMedicacion = trnMastroFact;
                    trnMastroFact = new CALRIRO.LogicaNegocios.ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtMovPremioCanasta);
                    try
                    {
                        // This is inside try because trnMastroFact may be null here; the null check
                        // follows.
                        log.WriteEntry(trnMastroFact.Connection.Database, EventLogEntryType.Warning);
                    }
                    catch { }
                    if (trnMastroFact == null)
                    {
                        if (trn != null) trn.Rollback();
                        return false;
                    }
                }
                // With a product header row, the kardex, planning, recharge and XML steps follow.
                // Without one, the else branch at the end simply commits.
                if (dtMaestroProd.Rows.Count > 0)
                {
                    //*************generar XML a la matriz*********
                    log.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
                    // krdex is an instance field. crearCabeceraK and crearDetalleK provide the
                    // empty header and detail structures that ingresarjardex fills through its ref
                    // parameters.
                    krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");
                    DataTable dtcabeceraxml = krdex.crearCabeceraK();
                    DataTable dtdetallexml = krdex.crearDetalleK();
                    log.WriteEntry("Despues de optener Estructura Kardex", EventLogEntryType.Warning);

                    // All document data is read from the first row of dtMaestroProd.
                    string oficina = dtMaestroProd.Rows[0]["oficina"].ToString();
                    string idbodega = dtMaestroProd.Rows[0]["idbodega"].ToString();
                    string compania = dtMaestroProd.Rows[0]["compania"].ToString();
                    string sucursal = dtMaestroProd.Rows[0]["sucursal"].ToString();
                    string numero_documento = dtMaestroProd.Rows[0]["numero_factura"].ToString();
                    int estacion = Convert.ToInt32(dtMaestroProd.Rows[0]["estacionId"]);
                    string moneda = dtMaestroProd.Rows[0]["moneda"].ToString();
                    
                    string centrodecosto = dtMaestroProd.Rows[0]["centrodecosto"].ToString();
                    string userid = dtMaestroProd.Rows[0]["userId"].ToString();
                    string idcliente = dtMaestroProd.Rows[0]["numero_idcliente"].ToString();
                    string tipo_documento_id = dtMaestroProd.Rows[0]["tipo_idcliente"].ToString();
                    // nombrerazon is pipe-separated and its third field is used as the customer
                    // name, so the value must contain at least two pipes.
                    string[] arrNomApe = dtMaestroProd.Rows[0]["nombrerazon"].ToString().Split('|');
                    string nomapecliente = arrNomApe[2];
                    DateTime fecha_factura = Convert.ToDateTime(dtMaestroProd.Rows[0]["fecha_factura"].ToString());
                    string numDocOficina = "";
                    string tipodoc = dtMaestroProd.Rows[0]["tipo_documento"].ToString().Trim();
                    string subtipotransaccion = "";
                    string causamov = "";
                    string refmodi = "";
                    // numero_serie defaults to the first three characters of serie_factura. Only a
                    // matching sequence row for a 'D' document replaces it.
                    string numero_serie = dtMaestroProd.Rows[0]["serie_factura"].ToString().Substring(0, 3);
                    string referenciag = "";
                    log.WriteEntry("Despues numDocOficina  Serie factura dtcabeceraxml" + dtMaestroProd.Rows[0]["serie_factura"].ToString(), EventLogEntryType.Warning);
                    // A 'D' document builds its office number from the sequence table and the
                    // kardex DataSet. 'F' and 'N' use a fixed prefix plus serie_factura. Any other
                    // type leaves numDocOficina, subtipotransaccion and causamov empty.
                    if (dtMaestroProd.Rows[0]["tipo_documento"].ToString() == "D")
                    {
                        log.WriteEntry("entra a sql secuencia mejora", EventLogEntryType.Warning);
                        //aumente tipo_doc = 'R' para que lea la secuencia ya que han cambiado la estructuta
                        DataTable dtSecuencia = new DataTable("secuencia");

                        // Single quotes in text values are doubled. The station is zero-padded to
                        // three digits, so station 7 matches NumeroSerieOficina '007'. Only active
                        // sequences of tipo_doc 'R' are read.
                        string sql = " select * from secuencia with(nolock)" +
                                    " where compania='" + compania.Replace("'", "''") + "'" +
                                    " and Sucursal='" + sucursal.Replace("'", "''") + "'" +
                                    " and Oficina='" + oficina.Replace("'", "''") + "' " +
                                    " AND estado_autorizacion = 'ACTIVA'" +
                                    " AND estado_secuencia = 'ACTIVA'" +
                                    " and NumeroSerieOficina = '" + estacion.ToString().Trim().PadLeft(3, '0') + "' " +
                                    " and tipo_doc='R' and IdBodega='" + idbodega.Replace("'", "''") + "' "
                                    ;


                        ComandoSelect = CrearComando(sql, CommandType.Text);
                        Recuperar(dtSecuencia);
                        if (dtSecuencia != null && dtSecuencia.Rows.Count > 0)
                        {
                            numero_serie = dtSecuencia.Rows[0]["NumeroSerieSucursal"].ToString();
                        }
                        // Worked example: compania 01, numero_serie 005, estacion 7,
                        // numero_documento 123 and tipodoc D give 01R0050070000123, then D0000123
                        // is appended. The {0,N} format pads on the left with spaces, and Replace
                        // turns those spaces into zeros.
                        numDocOficina = compania + "R" +  
                                        numero_serie +  
                                        string.Format("{0,3}", Convert.ToString(estacion)).Replace(' ', '0') +
                                        string.Format("{0,7}", numero_documento).Replace(' ', '0');
                        numDocOficina = numDocOficina + tipodoc + string.Format("{0,7}", numero_documento).Replace(' ', '0');

                        // The movement subtype comes from the first row of dsKardex table 0,
                        // falling back to 'D'. The cause is always read from table 1, which
                        // therefore needs a row.
                        if (dsKardex.Tables[0].Rows.Count > 0)
                            subtipotransaccion = dsKardex.Tables[0].Rows[0]["tipo_mov"].ToString().Trim();
                        else//error de tipo Ingreso o egreso
                            subtipotransaccion = "D";
                        causamov = dsKardex.Tables[1].Rows[0]["tipo_causa"].ToString().Trim();
                        refmodi = "REF. NOTA D# ";
                    }
                    else
                    {
                        if (tipodoc.Equals("F"))
                        {
                            // Example: serie_factura 001002000000123 gives 002F001002000000123.
                            numDocOficina = "002F" + dtMaestroProd.Rows[0]["serie_factura"]?.ToString();
                            subtipotransaccion = causamov = "F";
                        }
                        else if (tipodoc.Equals("N"))
                        {
                            numDocOficina = "002N" + dtMaestroProd.Rows[0]["serie_factura"]?.ToString();
                            subtipotransaccion = causamov = "N";
                        }
                        refmodi = "REF. FA#";
                    }

                    // totalfactura is converted to decimal and passed on to ingresarjardex as the
                    // amount of the document.
                    decimal total_valoramparar = System.Convert.ToDecimal(dtMaestroProd.Rows[0]["totalfactura"]);
                    string doc_ref = "";
                    log.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);
                    ingresarjardex(numDocOficina, dtDetalle, ref dtcabeceraxml, ref dtdetallexml, compania, sucursal, oficina, idbodega, numero_documento, total_valoramparar, fecha_factura, estacion, moneda, centrodecosto, userid, idcliente, tipo_documento_id, nomapecliente, subtipotransaccion, tipodoc, causamov, refmodi, referenciag, doc_ref, "");
                    log.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                    //realiza kardex de manera normal. variable false enviada en el tercer parámetro, solo cuado necesito generar mov batch y que queden las existencias iniciales

                    DataSet dsTablasKardex = krdex.TablasKardex(dtcabeceraxml.Copy(), dtdetallexml.Copy(), false, oficina, idbodega, compania, sucursal,true);

                    object[] arrayDataTablesKardex = null;
                    if (dsTablasKardex != null && dsTablasKardex.Tables.Count != 0)
                    {
                        // The first four tables of the result are taken, so a non-empty result
                        // must hold at least four tables.
                        arrayDataTablesKardex = new object[] { dsTablasKardex.Tables[0], dsTablasKardex.Tables[1], dsTablasKardex.Tables[2], dsTablasKardex.Tables[3] };
                    }
                    log.WriteEntry("Objeto Kardex" + (arrayDataTablesKardex != null ? arrayDataTablesKardex.Length.ToString() : "null"), EventLogEntryType.Warning);
                    if (arrayDataTablesKardex != null)
                    {
                        if (arrayDataTablesKardex.Length != 1)
                        {
                            #region "Inicio Kardex retornado desde el sproc en el componente"
                            DataSet dataTablesKardex = null;
                            DataTable dtExistencias = new DataTable("dtExistencias");
                            if (arrayDataTablesKardex.Length != 0)
                            {
                                dataTablesKardex = new DataSet("dsKardex");
                                for (int i = 0; i < arrayDataTablesKardex.Length; i++)
                                {
                                    // Position 2 is the existences table, which is used to find
                                    // stock that would go negative.
                                    if (i == 2)
                                        dtExistencias = ((DataTable)arrayDataTablesKardex[i]).Copy();//Necesito la dt EXISTENCIAS para colcoar los ceros a las existencias 
                                    dataTablesKardex.Tables.Add(((DataTable)arrayDataTablesKardex[i]).Copy());

                                }
                            }
                            #endregion

                            log.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);
                            // For a credit note (notacred 'S') no negative filter is applied, so
                            // every existence row goes on. Rows with es_psicotropico 'S' are
                            // dropped in both cases.
                            if (notacred != "S")//edicion 01022014
                                dtExistencias.DefaultView.RowFilter = "existencias < 0";
                            DataTable negativos = dtExistencias.DefaultView.ToTable();
                            negativos.DefaultView.RowFilter = "es_psicotropico<>'S'";
                            negativos = negativos.DefaultView.ToTable();
                            log.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex", EventLogEntryType.Warning);
                            //edicion 06102014,cuando es alquiler de sillas no se debe dar kardex*//
                            if (dtMaestroProd.Rows[0]["NumeroBultos"].ToString() != "1")
                            {
                            // When NumeroBultos is not '1', the kardex is written. With
                            // esFacturacion only the first table is saved; otherwise every table
                            // is saved in order.
                            if (dataTablesKardex != null)
                            {
                                if (esFacturacion) Grabar(dataTablesKardex.Tables[0]);//KardexResponsable
                                else
                                {
                                    for (int i = 0; i < dataTablesKardex.Tables.Count; i++)
                                    {
                                        if (dataTablesKardex.Tables[i] != null)
                                            Grabar(dataTablesKardex.Tables[i]);
                                    }
                                }
                            }
                                
                            }
                            else
                            {
                                    // When NumeroBultos is '1', no kardex is written. The rental
                                    // invoice and the document-sending row are saved instead.
                                    log.WriteEntry("No entro al Kardex porque es factura de alquiler", EventLogEntryType.Error);
                                    if (dtFactAlquiler.Rows.Count > 0)
                                    {
                                        Grabar(dtFactAlquiler);
                                    }
                                    if (dtEnvioDocumento.Rows.Count > 0)
                                    {
                                        dtEnvioDocumento.Rows[0]["Marcado"] = "S";
                                        // The number is numDocOficina with any 002F or 002R prefix
                                        // removed, cut to 15 characters. For example,
                                        // 002F001002000000123 gives 001002000000123. A remainder
                                        // shorter than 15 characters throws
                                        // ArgumentOutOfRangeException.
                                        string serieFactura = numDocOficina.Replace("002F", "");
                                        serieFactura = serieFactura.Replace("002R", "");
                                        serieFactura = serieFactura.Substring(0, 15);
                                        dtEnvioDocumento.Rows[0]["NumeroDocumento"] = serieFactura;
                                        Grabar(dtEnvioDocumento);
                                    }
                            }
                            log.WriteEntry("despues de grabar kardex ", EventLogEntryType.Warning);
                            // respuesta stays 'OK' unless planning or a recharge reports an error.
                            // Any other value leads to a rollback further down.
                            string respuesta = "OK";
                            // The negative-stock rows are narrowed further to non-virtual items
                            // whose tipoproducto is not 'S' or is null. Only the rows that remain
                            // go to planning.
                            negativos.DefaultView.RowFilter = " ES_VIRTUAL='N'";
                            negativos = negativos.DefaultView.ToTable();
                            negativos.DefaultView.RowFilter = " tipoproducto <>'S' or tipoproducto is null";// se omiten las medicinas que por planificación y que si e que es una venta anticipada 50%
                            negativos = negativos.DefaultView.ToTable();
                            if (negativos.Rows.Count > 0)
                            {
                                // cargarDatosPlan works from the field dtArticulosPlanificacion,
                                // and its return value replaces respuesta. The four plan tables
                                // are saved only when both the inventory and the article tables
                                // have rows.
                                dtArticulosPlanificacion = negativos.Copy();
                                respuesta = cargarDatosPlan(userid, fecha_factura, oficina, sucursal, idbodega);
                                log.WriteEntry("Antes de Guardar Planificaciones", EventLogEntryType.Warning);
                                if (dtPlanInventario.Rows.Count > 0 && dtPlanArticulos.Rows.Count > 0)
                                {
                                    if (dtPlanInventario.Rows.Count > 0) Grabar(dtPlanInventario);
                                    if (dtPlanArticulos.Rows.Count > 0) Grabar(dtPlanArticulos);
                                    if (dtPlanOficinas.Rows.Count > 0) Grabar(dtPlanOficinas);
                                    if (dtPlanFacturacion.Rows.Count > 0) Grabar(dtPlanFacturacion);
                                }
                                log.WriteEntry("Despues de Guardar Planificaciones", EventLogEntryType.Warning);
                            }

                            #region EdicionCLARO
                            // Only recharges whose first pipe field is 'S' call the remote
                            // service. The loop stops after the first successful one. Any failure
                            // rolls back trn and returns false.
                            foreach (DataRow rec in dtRecargas.Rows)//edicion 20102013
                            {
                                if (rec["recarga"].ToString().Split('|')[0].Equals("S"))//edicion 20102013
                                {
                                    System.Net.NetworkInformation.Ping objSocket = new System.Net.NetworkInformation.Ping();
                                    string strIP = EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "SERVIDORRECARGAS");
                                    // The server named by parameter SERVIDORRECARGAS is pinged
                                    // with a 1000 ms timeout. Any status other than Success ends
                                    // the sale with a rollback.
                                    System.Net.NetworkInformation.PingReply objPing = objSocket.Send(strIP, 1000);
                                    string strinfoRespuesta = objPing.Status.ToString();

                                    if (strinfoRespuesta.Equals("Success"))
                                    {
                                        //Respuesta para las recargas de CLARO
                                        String recarga = rec["recarga"].ToString();
                                        LogicaDatos_PV.wcfRecargas.Service1Client proxy = new LogicaDatos_PV.wcfRecargas.Service1Client();
                                        proxy.Open();
                                        string respuestaClaro = "";
                                        try
                                        {
                                            log.WriteEntry(proxy.ClientCredentials.Windows.ClientCredential.UserName, EventLogEntryType.Error);

                                            //edicion 04102013
                                            if (recarga.Split('|')[1].ToString().Equals("02"))
                                            {

                                                LD_GENERAL ldGeneral = new LD_GENERAL("PUNTOVENTA", "CONPVEASY");
                                                String email_cliente = ldGeneral.EjecutarSQL("select email from tbl_clientes with(nolock) where numero_idcliente='" + idcliente.Replace("'", "''") + "' and tipo_idcliente='" + tipo_documento_id.Replace("'", "''") + "'", "").Rows[0][0].ToString();
                                                if (email_cliente != null && email_cliente != "")
                                                {
                                                    respuestaClaro = proxy.RealizarRecargas(sucursal, oficina, estacion.ToString(), Convert.ToDouble(recarga.Split('|')[4]), recarga.Split('|')[8], numDocOficina, recarga.Split('|')[1], recarga.Split('|')[2], nomapecliente + "|" + email_cliente);
                                                }
                                                else
                                                {
                                                    // Without an email no remote call is made, and
                                                    // result and respuesta carry the message.
                                                    result = "Configure un email para el cliente.";
                                                    respuesta = "Error al comprar la licencia:" + result;
                                                }
                                            }
                                            else
                                            {
                                                respuestaClaro = proxy.RealizarRecargas(sucursal, oficina, estacion.ToString(), Convert.ToDouble(recarga.Split('|')[4]), recarga.Split('|')[8], numDocOficina, recarga.Split('|')[1], recarga.Split('|')[2], recarga.Split('|')[9]);
                                            }

                                            proxy.Close();
                                        }
                                        catch (Exception ex)
                                        {
                                            // When the call fails, the first proxy is aborted. A
                                            // new proxy then asks for the state of the same
                                            // transaction using numDocOficina, field 8, the
                                            // amount, the code and the office.
                                            proxy.Abort();
                                            log.WriteEntry(sucursal + " " + oficina + " " + estacion.ToString() + ex.Message + " ENTRANDO a VERIFICAR", EventLogEntryType.Error);
                                            LogicaDatos_PV.wcfRecargas.Service1Client proxyNuevo = new LogicaDatos_PV.wcfRecargas.Service1Client();
                                            try
                                            {
                                                proxyNuevo.Open();
                                                respuestaClaro = proxyNuevo.VerificarEstadoTransaccion(numDocOficina, recarga.Split('|')[8], Convert.ToDouble(recarga.Split('|')[4]), recarga.Split('|')[1], oficina);
                                                proxyNuevo.Close();
                                            }
                                            catch (Exception exe)
                                            {
                                                // If the state check fails too, respuestaClaro is
                                                // set to null and a record with status 'B' and the
                                                // error text is stored through GrabarOficinas. The
                                                // null then triggers the rollback below.
                                                log.WriteEntry(sucursal + " " + oficina + " " + estacion.ToString() + ex.Message + " EXCEPTION EN EL VERIFICAR", EventLogEntryType.Error);
                                                proxyNuevo.Abort();
                                                respuestaClaro = null;
                                                LD_GENERAL ldGeneral = new LD_GENERAL("PUNTOVENTA", "CONPVEASY");
                                                DataSet dsRec = new DataSet();
                                                dsRec.Tables.Add(CrearTabla(numDocOficina, recarga.Split('|')[8], Convert.ToDouble(recarga.Split('|')[4]), "", exe.Message + "DESPUES V", rec["CODIGO_PRODUCTO"].ToString(), "B"));
                                                ldGeneral.GrabarOficinas(dsRec.Copy());
                                                result = respuestaClaro;
                                            }

                                        }
                                        if (respuestaClaro == null)//es null cuando el proyecto web no esta activo y aun existe problemas para comunicacion
                                        {
                                            // The message left in result tells the caller to check
                                            // the recharge state, and trn is rolled back.
                                            result = " No se recibió respuesta del servidor matriz, consulte el estado de la recarga";
                                            respuesta = "Error al realizar recarga " + respuestaClaro;
                                            log.WriteEntry(sucursal + " " + oficina + " " + estacion.ToString() + respuesta, EventLogEntryType.Error);
                                            if (trn != null) trn.Rollback();
                                            return false;
                                        }

                                        // A reply that does not start with 'ok' is recorded
                                        // through GrabarOficinas with an empty authorisation and
                                        // placed in result. It then ends the sale with a rollback.
                                        if (respuestaClaro.Substring(0, 2) != "ok")
                                        {
                                            LD_GENERAL ldGeneral = new LD_GENERAL("PUNTOVENTA", "CONPVEASY");
                                            DataSet dsRec = new DataSet();
                                            dsRec.Tables.Add(CrearTabla(numDocOficina, recarga.Split('|')[8], Convert.ToDouble(recarga.Split('|')[4]), "", respuestaClaro, rec["CODIGO_PRODUCTO"].ToString(), "B"));
                                            ldGeneral.GrabarOficinas(dsRec.Copy());
                                            result = respuestaClaro;
                                            respuesta = "Error al realizar recarga " + respuestaClaro;
                                            log.WriteEntry(sucursal + " " + oficina + " " + estacion.ToString() + " NO se pudo realizar la recarga Claro Respuesta: " + respuesta, EventLogEntryType.Error);
                                            if (trn != null) trn.Rollback();
                                            return false;
                                        }
                                        else
                                        {
                                            //edicion reverso
                                            LD_GENERAL ldGeneral = new LD_GENERAL("PUNTOVENTA", "CONPVEASY");
                                            DataSet dsRec = new DataSet();
                                            // An 'ok' reply is recorded with everything after its
                                            // first three characters as the authorisation. The
                                            // last six characters of that part are appended to
                                            // recarga: authorisation 12345678 adds 345678, and a
                                            // shorter one is appended whole. dtRecargas is then
                                            // saved with the new value.
                                            dsRec.Tables.Add(CrearTabla(numDocOficina, recarga.Split('|')[8], Convert.ToDouble(recarga.Split('|')[4]), respuestaClaro.Substring(3), respuestaClaro, rec["CODIGO_PRODUCTO"].ToString(), "B"));
                                            ldGeneral.GrabarOficinas(dsRec.Copy());
                                            string currentSecuencial = respuestaClaro.Substring(3);
                                            rec["recarga"] = rec["recarga"]?.ToString() + (currentSecuencial.Length > 6 ? currentSecuencial.Substring(currentSecuencial.Length - 6) : currentSecuencial);

                                            result = respuestaClaro;
                                            log.WriteEntry(sucursal + " " + oficina + " " + estacion.ToString() + " Respuesta: " + result, EventLogEntryType.Error);
                                            Grabar(dtRecargas);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // The parameter is read again to name the unreachable
                                        // server in the message.
                                        result = "No hay enlace hacia el servidor " + EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "SERVIDORRECARGAS");
                                        respuesta = "Error al realizar recarga " + result;
                                        log.WriteEntry(sucursal + " " + oficina + " " + estacion.ToString() + respuesta, EventLogEntryType.Error);
                                        if (trn != null) trn.Rollback();
                                        return false;
                                    }
                                }
                            }
                            #endregion

                            if (respuesta.Equals("OK"))
                            {
                                // Eight columns form the key of the sequence table before it may
                                // be saved.
                                dtActualizarSec.PrimaryKey = new DataColumn[]{dtActualizarSec.Columns["Compania"],
                                                                            dtActualizarSec.Columns["Sucursal"],
                                                                            dtActualizarSec.Columns["Oficina"],
                                                                            dtActualizarSec.Columns["NumeroSerieSucursal"],
                                                                            dtActualizarSec.Columns["NumeroSerieOficina"],
                                                                            dtActualizarSec.Columns["tipo_doc"],
                                                                            dtActualizarSec.Columns["IdBodega"],
                                                                            dtActualizarSec.Columns["Numero_Autorizacion_Doc"]};
                                log.WriteEntry("antes de llamar al Método generaXML", EventLogEntryType.Warning);
                                // Without reprint rows, all three transactions are rolled back and
                                // the sale fails.
                                if (dtreimprimir.Rows.Count == 0)
                                {
                                    log.WriteEntry("No existen datos en tablas de reimpresión.", EventLogEntryType.Warning);//codigo por si ocurren errores en las otras impresoras
                                    if (trn != null) trn.Rollback();
                                    if (trnMastroFact != null) trnMastroFact.Rollback();
                                    if (trnMedicacion != null) trnMedicacion.Rollback();
                                    return false;
                                }
                                // The result of generaXML decides between commit and rollback. On
                                // success, the auxiliary master table is saved first.
                                if (generaXML(dtMaestroProd, dtDetalle, dtFormapago, stripServer, notacred, ip_cliente))
                                {
                                    if (dtMaestroAuxiliar != null && dtMaestroAuxiliar.Rows.Count > 0) Grabar(dtMaestroAuxiliar);

                                    if (nuevoComponente == false)
                                    {
                                        if (dtActualizarSec.Rows.Count > 0)
                                        {
                                            log.WriteEntry("numSecuencial=" + dtActualizarSec.Rows[0]["numero_doc"]?.ToString() + " estado=" + dtActualizarSec.Rows[0].RowState.ToString(), EventLogEntryType.Warning);
                                            // When nuevoComponente is false, the first sequence
                                            // row is forced from whatever state it had to Modified
                                            // and saved as an update.
                                            dtActualizarSec.Rows[0].AcceptChanges();
                                            dtActualizarSec.Rows[0].SetModified();
                                            log.WriteEntry("Nuevo estado: " + dtActualizarSec.Rows[0].RowState.ToString(), EventLogEntryType.Warning);
                                            Grabar(dtActualizarSec);
                                        }
                                    }
                                    // trnMastroFact and trnMedicacion are committed before trn, so a
                                    // failed head-office commit still rolls the sale back. Nothing
                                    // after this point rolls the sale back: promotion failures below
                                    // are only logged or swallowed.
                                    if (trnMastroFact != null) trnMastroFact.Commit();
                                    if (trnMedicacion != null) trnMedicacion.Commit();
                                    trn.Commit();

                                    #region EdicionRetail01102013
                                    try
                                    {
                                        // Basket-promotion recharges are sent only when the
                                        // recharge server answers a ping. The shared fields come
                                        // from the first row of dtPromocionCanasta.
                                        if (dtPromocionCanasta != null && dtPromocionCanasta.Rows.Count > 0)
                                        {
                                            System.Net.NetworkInformation.Ping objSocket = new System.Net.NetworkInformation.Ping();
                                            string strIP = EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "SERVIDORRECARGAS");
                                            System.Net.NetworkInformation.PingReply objPing = objSocket.Send(strIP, 1000);
                                            string strinfoRespuesta = objPing.Status.ToString();
                                            if (strinfoRespuesta.Equals("Success"))
                                            {
                                                string sucu = dtPromocionCanasta.Rows[0]["recg_sucursal"].ToString();
                                                string oficina_ = dtPromocionCanasta.Rows[0]["recg_oficina"].ToString();
                                                string caja = dtPromocionCanasta.Rows[0]["recg_numero_caja"].ToString();
                                                string celular = dtPromocionCanasta.Rows[0]["recg_numero_celular"].ToString();
                                                string operadora = dtPromocionCanasta.Rows[0]["recg_operadora"].ToString();
                                                string factura = dtPromocionCanasta.Rows[0]["recg_serie_factura"].ToString();
                                                string origen = dtPromocionCanasta.Rows[0]["recg_origen_recarga"].ToString();
                                                string valoresCuantos = "";
                                                // Each row's value is repeated recg_cantidad_recarga
                                                // times. For example, quantities 2 and 1 with values
                                                // 3 and 5 give '3,3,5', which is sent as three
                                                // values. A non-integer quantity throws, and the
                                                // outer empty catch swallows the exception.
                                                for (int i = 0; i < dtPromocionCanasta.Rows.Count; i++)
                                                {
                                                    int cuantos = int.Parse(dtPromocionCanasta.Rows[i]["recg_cantidad_recarga"].ToString());
                                                    for (int j = 0; j < cuantos; j++)
                                                    {
                                                        if (valoresCuantos == "")
                                                            valoresCuantos = valoresCuantos + dtPromocionCanasta.Rows[i]["recg_valor_recarga"].ToString();
                                                        else
                                                            valoresCuantos = valoresCuantos + "," + dtPromocionCanasta.Rows[i]["recg_valor_recarga"].ToString();

                                                    }
                                                }
                                                string[] valores = valoresCuantos.Split(',');
                                                // Errors from GuardarPromocion are written to the
                                                // event log and do not change the result.
                                                LogicaDatos_PV.wcfRecargas.Service1Client proxyPromo = new LogicaDatos_PV.wcfRecargas.Service1Client();
                                                try
                                                {
                                                    //guardo promocion
                                                    proxyPromo.GuardarPromocion(sucu, oficina_, caja, celular, factura, operadora, valores, origen);
                                                }
                                                catch (Exception ex)
                                                {
                                                    log.WriteEntry("[JO]Error al grabar la promoción de recargas en la matriz: " + ex.Message, EventLogEntryType.Error);

                                                }


                                            }
                                        }
                                    }
                                    catch
                                    {

                                    }
                                    #endregion
                                }
                                else
                                {
                                    // A failed generaXML rolls back all three transactions.
                                    if (trn != null) trn.Rollback();
                                    if (trnMastroFact != null) trnMastroFact.Rollback();
                                    if (trnMedicacion != null) trnMedicacion.Rollback();
                                    return false;
                                }
                            }
                            else
                            {
                                // A respuesta other than 'OK' rolls back trn and ends the sale
                                // with false.
                                log.WriteEntry("Error, crear Planificaciones " + respuesta, EventLogEntryType.Error);
                                if (trn != null) trn.Rollback();
                                return false;
                            }
                        }
                        else
                        {
                            log.WriteEntry("Error, al obtener información de TablasKardex", EventLogEntryType.Error);
                            if (trn != null) trn.Rollback();
                            return false;
                        }
                    }
                    else
                    {
                        // A null or empty result from TablasKardex ends the sale.
                        log.WriteEntry("Error, TablasKardex con respuesta null", EventLogEntryType.Error);
                        if (trn != null) trn.Rollback();
                        return false;
                    }
                }
                else
                {
                    // Without a product header row, no kardex, recharge or XML step runs. The
                    // transactions are committed directly, with the ADM_MF ones before trn.
                    if (trnMastroFact != null) trnMastroFact.Commit();
                    if (trnMedicacion != null) trnMedicacion.Commit();
                    trn.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                // All open transactions are rolled back before the error is wrapped, and the original
                // exception is kept as the inner one. One already finished (its Connection is null)
                // is not rolled back, so the error reported is the one that happened.
                if (trn != null && trn.Connection != null) trn.Rollback();
                if (trnMastroFact != null && trnMastroFact.Connection != null) trnMastroFact.Rollback();
                if (trnMedicacion != null && trnMedicacion.Connection != null) trnMedicacion.Rollback();
                log.WriteEntry("Error: " + ex.Message, EventLogEntryType.Warning);
                // The wrapped message is fixed. The specific cause is available in the inner
                // exception and in the event log entry above.
                throw new EasyExcepcion("G: Error al Guardar la Factura", ex);
            }
            finally
            {
                // This closes the open connections after every return, commit or rollback above.
                if (trn != null)
                {
                    if (trn.Connection != null)
                        trn.Connection.Close();
                    trn = null;
                }
                if (trnMastroFact != null)
                {
                    if (trnMastroFact.Connection != null)
                        trnMastroFact.Connection.Close();
                    trnMastroFact = null;
                }
                if (trnMedicacion != null)
                {
                    if (trnMedicacion.Connection != null)
                        trnMedicacion.Connection.Close();
                    trnMedicacion = null;
                }
            }
        }
    }
}
