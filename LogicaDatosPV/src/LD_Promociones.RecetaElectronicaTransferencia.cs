/*
 * Saves a point-of-sale operation's tables inside a local transaction and, when needed, a second
 * transaction on the head-office database obtained through ADM_MF. guardarAperturaCajaRecetaElect
 * saves a dispensed prescription sale's tables and builds kardex header and detail rows through
 * the KardexProxy kept in krdex and ingresarjardexRecElect. It then saves the kardex tables and
 * any planning tables, calls generaXML, and commits. GuardarDevolucionesTransferenciaAutomatica
 * follows the same path for transfers and returns. When stock would go negative, it hands back the
 * negative-stock rows instead of saving. Both methods share the krdex and dtArticulosPlanificacion
 * fields and the dtPlan tables saved after cargarDatosPlan runs. VerificarConexionBDD probes the
 * head-office database with a query that returns no rows.
 */
using System;
using System.Linq;
using System.Data;
using EasySoft.LogicaDatos;
using EasySoft.Excepciones;
using System.Diagnostics;
using System.Net.Sockets;
using Farma_Facturacion;
using LogicaNegociosRecepcionProxy;
using CALRIRO.LogicaNegocios;

namespace LogicaDatos_PV
{
    public partial class LD_Promociones : ADGenerico
    {
        /// <summary>
        /// Guarda los datos de la tabla de secuencia
        /// </summary>
        /// <param name="Tablas">Tablas Maestro y Detalle</param>
        /// <param name="stripServer"></param>
        /// <returns></returns>
        public bool guardarAperturaCajaRecetaElect(DataSet Tablas, DataSet dsKardex, bool esFacturacion, string stripServer, string notacred, string ip_cliente, ref string result)
        {
            // Every progress and error message of this method goes to the Application event log
            // under source PUNTOVENTA. The source is created if missing and must be assigned
            // before the first WriteEntry call.
            EventLog Evento = new EventLog();

            // The local transaction is opened outside the try block. If CrearTransaccion itself
            // throws, the exception is not wrapped, and the finally block does not run for it.
            IDbTransaction dbTransaccion = base.CrearTransaccion();
            // Stays null unless the frequent-medication table has rows, which is why every later
            // commit, rollback and connection close checks it for null first.
            IDbTransaction dbTransaccionMF = null;
            if (!EventLog.SourceExists("PUNTOVENTA"))
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            Evento.Source = "PUNTOVENTA";

            try
            {
                // Tables are read by position, so the caller must send at least 17 tables in this
                // fixed order. Fewer tables throw an IndexOutOfRangeException, which the catch
                // block wraps. Each table is copied, so renaming a table or setting a row filter
                // here never touches the caller's DataSet.
                DataTable dtPromocionCamb = Tablas.Tables[0].Copy();
                DataTable dtPromocionesGanadores = Tablas.Tables[1].Copy();
                DataTable dtPromocionCabecera = Tablas.Tables[2].Copy();
                DataTable dtRetencionesCabecera = Tablas.Tables[3].Copy();
                DataTable dtSecuencia = Tablas.Tables[4].Copy();
                DataTable dtSistemaFacturacion = Tablas.Tables[5].Copy();
                DataTable dtFacturasMaestro_Auxiliar = Tablas.Tables[6].Copy();
                DataTable dtFacturasDetalle = Tablas.Tables[7].Copy();
                DataTable dtMedicacionFrecuente = Tablas.Tables[8].Copy();
                DataTable dtReimpresion = Tablas.Tables[9].Copy();
                DataTable dtSecuencia_Consumidor = Tablas.Tables[10].Copy();
                DataTable dtReimpresion_Consumidor = Tablas.Tables[11].Copy();
                DataTable pv_cliente_receta = Tablas.Tables[12].Copy();
                DataTable pv_ventas_novartis = Tablas.Tables[13].Copy();
                DataTable pv_receta_despachada = Tablas.Tables[14].Copy();
                DataTable bdds_imagenes_recetas = Tablas.Tables[15].Copy();
                DataTable pv_cliente = Tablas.Tables[16].Copy();
                DataTable dtGEN_FacturasCab = null;
                DataTable PV_FACTURAS_NOVARTIS = null;

                // This optional table is looked up by name. The string indexer returns null when
                // no table has that name, and the table then stays null and is skipped below.
                if (Tablas.Tables["PV_VENTAS_NOVARTIS"] != null)
                    PV_FACTURAS_NOVARTIS = Tablas.Tables["PV_VENTAS_NOVARTIS"].Copy();

                // From here, each table is saved in a fixed order, and a table with no rows is
                // skipped rather than saved empty.
                Evento.WriteEntry("Copiado Dataset empieza grabar ", EventLogEntryType.Warning);
                if (dtGEN_FacturasCab != null && dtGEN_FacturasCab.Rows.Count > 0)
                    Grabar(dtGEN_FacturasCab);

                if (PV_FACTURAS_NOVARTIS != null && PV_FACTURAS_NOVARTIS.Rows.Count > 0)
                    Grabar(PV_FACTURAS_NOVARTIS);

                if (pv_cliente.Rows.Count > 0)
                    Grabar(pv_cliente);

                // The consumer sequence, consumer reprint, prescription client and index-13 sales
                // tables are saved only when the reprint table has rows. Otherwise they are
                // skipped even if they hold rows. An empty reprint table also makes the billing
                // path below roll back and return false.
                if (dtReimpresion.Rows.Count > 0)
                {
                    if (dtReimpresion.Rows.Count > 0)
                        Grabar(dtReimpresion);
                    if (dtSecuencia_Consumidor.Rows.Count > 0)
                    {
                        Grabar(dtSecuencia_Consumidor);                        
                    }
                    if (dtReimpresion_Consumidor.Rows.Count > 0)
                        Grabar(dtReimpresion_Consumidor);
                    if (pv_cliente_receta.Rows.Count > 0)
                        Grabar(pv_cliente_receta);
                    if (pv_ventas_novartis.Rows.Count > 0)
                        Grabar(pv_ventas_novartis);
                }

                if (dtPromocionCamb.Rows.Count > 0)
                    Grabar(dtPromocionCamb);

                if (dtPromocionesGanadores.Rows.Count > 0)
                {
                    // The name is forced here, whatever name the caller gave the table, before it
                    // is passed to Grabar.
                    dtPromocionesGanadores.TableName = "TBL_PROMOCIONES_GANADORES";
                    Grabar(dtPromocionesGanadores);
                }
                if (dtPromocionCabecera.Rows.Count > 0)
                    Grabar(dtPromocionCabecera);

                if (dtRetencionesCabecera.Rows.Count > 0)
                    Grabar(dtRetencionesCabecera);

                if (pv_receta_despachada.Rows.Count > 0)
                    Grabar(pv_receta_despachada);

                if (bdds_imagenes_recetas.Rows.Count > 0)
                    Grabar(bdds_imagenes_recetas);
                
                Evento.WriteEntry("antes de entrar a grabar medicacion frecuente", EventLogEntryType.Warning);
                if (dtMedicacionFrecuente.Rows.Count > 0)
                {
                    Evento.WriteEntry("entra grabar medicacion", EventLogEntryType.Warning);
                    // A caller that leaves the placeholder name gets the table renamed to the
                    // head-office auxiliary-invoice table name before it is sent to ADM_MF.
                    if (dtMedicacionFrecuente.TableName.ToString().Equals("cambiar_nombre_tabla"))
                        dtMedicacionFrecuente.TableName = "EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar";
                    
                    // A non-null result is an open transaction on the head-office database. It
                    // stays open until it commits just before the local transaction, and both are
                    // rolled back together on any failure. Null means the head-office save failed, so the
                    // local work is undone and the sale returns false.
                    dbTransaccionMF = new ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtMedicacionFrecuente);
                    // The filter keeps only rows whose Oficina matches the first billing row. Only
                    // the filtered copy's row count is used, in the log entry below. An empty
                    // billing table throws here, and the catch block handles it.
                    dtMedicacionFrecuente.DefaultView.RowFilter = "Oficina='" + dtSistemaFacturacion.Rows[0]["Oficina"].ToString() + "'";
                    DataTable dt_cupones_farmacia = dtMedicacionFrecuente.DefaultView.ToTable();
                    dt_cupones_farmacia.TableName = "EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar";
                    Evento.WriteEntry("Actualizar cupones farmacia: " + dt_cupones_farmacia.Rows.Count.ToString() + "-" + dtSistemaFacturacion.Rows[0]["Oficina"].ToString(), EventLogEntryType.Warning);

                    // The null check runs only after the filter and the log entry. The method then
                    // returns false without throwing, and the finally block still closes the local
                    // connection.
                    if (dbTransaccionMF == null)
                    {
                        if (dbTransaccion != null)
                            dbTransaccion.Rollback();
                        return false;
                    }

                }

                // When no billing row exists, the whole kardex, planning and XML path is skipped,
                // and the local transaction commits at once with a true result.
                if (dtSistemaFacturacion.Rows.Count > 0)
                {
                    Evento.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);

                    /************ Actualización de Inventario ********************************/
                    krdex = new KardexProxy("PUNTOVENTA");
                    // Both tables come from the proxy with its own column layout. They are passed
                    // by reference to ingresarjardexRecElect, which fills them.
                    DataTable dtEncabezadoK = krdex.crearCabeceraK();
                    DataTable dtDetalleK = krdex.crearDetalleK();
                    Evento.WriteEntry("Despues de optener Estructura Kardex", EventLogEntryType.Warning);

                    // Every value comes from the first billing row, and any further rows in that
                    // table are ignored.
                    string oficina = dtSistemaFacturacion.Rows[0]["oficina"].ToString(),
                        idbodega = dtSistemaFacturacion.Rows[0]["idbodega"].ToString(), compania = dtSistemaFacturacion.Rows[0]["compania"].ToString(),
                        sucursal = dtSistemaFacturacion.Rows[0]["sucursal"].ToString(), numero_factura = dtSistemaFacturacion.Rows[0]["numero_factura"].ToString(),
                        moneda = dtSistemaFacturacion.Rows[0]["moneda"].ToString(), centrodecosto = dtSistemaFacturacion.Rows[0]["centrodecosto"].ToString(),
                        userId = dtSistemaFacturacion.Rows[0]["userId"].ToString(), numero_idcliente = dtSistemaFacturacion.Rows[0]["numero_idcliente"].ToString(),
                        tipo_idcliente = dtSistemaFacturacion.Rows[0]["tipo_idcliente"].ToString(),
                        nombre_razon = dtSistemaFacturacion.Rows[0]["nombrerazon"].ToString(), tipo_doc = string.Empty, texto_referencia = string.Empty,
                        tipo_mov = string.Empty, tipo_causa = string.Empty,
                        numDocOficina = string.Empty, texto = string.Empty,
                        serieRetencion = string.Empty;
                    // nombrerazon must hold at least three '|'-separated parts, and only the third
                    // is kept. For example, "X|Y|Z" becomes "Z". Fewer parts throw an
                    // IndexOutOfRangeException, which the catch block wraps.
                    var nombrerazon = nombre_razon.Split('|');
                    nombre_razon = nombrerazon[2];

                    // The date is parsed from its string form using the current culture's date
                    // format.
                    DateTime fechaok = Convert.ToDateTime(dtSistemaFacturacion.Rows[0]["fecha_factura"].ToString());
                    // estacionId is used as the station's three-digit office series. For example,
                    // 7 becomes "007" in the sequence lookup and in the document number.
                    int numSecuencial = Convert.ToInt32(dtSistemaFacturacion.Rows[0]["estacionId"]);
                    string numeroDoc = string.Empty;

                    tipo_doc = dtSistemaFacturacion.Rows[0]["tipo_documento"].ToString().Trim();
                    string serieE = string.Empty;
                    // Only the first three characters of serie_factura are kept. A series shorter
                    // than three characters throws an ArgumentOutOfRangeException.
                    serieE = dtSistemaFacturacion.Rows[0]["serie_factura"].ToString().Substring(0, 3);

                    Evento.WriteEntry("Despues numDocOficina", EventLogEntryType.Warning);
                    if (dtSistemaFacturacion.Rows[0]["tipo_documento"].ToString() == "D")
                    {
                        Evento.WriteEntry("entra a sql secuencia mejora", EventLogEntryType.Warning);
                        DataTable dtSecuenciaNota = new DataTable("secuencia");
                        // The query looks for an active 'R' sequence for the same company, branch,
                        // office and warehouse whose office series equals the padded station
                        // number. When a row is found, its branch series replaces serieE, and
                        // otherwise the three characters taken above are kept.
                        string cadena_sql = " select * from secuencia with(nolock) where compania=@compania and Sucursal=@sucursal and Oficina=@oficina  AND estado_autorizacion = 'ACTIVA' AND estado_secuencia = 'ACTIVA' and NumeroSerieOficina = @serieOficina  and tipo_doc='R' and IdBodega=@idbodega  ";
                        var comando = base.CrearComando(cadena_sql, CommandType.Text);
                        AgregarParametro(comando, "@compania", compania);
                        AgregarParametro(comando, "@sucursal", sucursal);
                        AgregarParametro(comando, "@oficina", oficina);
                        // PadLeft only pads and never truncates. A station number of 12 gives
                        // "012", and 1234 stays "1234".
                        AgregarParametro(comando, "@serieOficina", numSecuencial.ToString().Trim().PadLeft(3, '0'));
                        AgregarParametro(comando, "@idbodega", idbodega);
                        base.ComandoSelect = comando;
                        base.Recuperar(dtSecuenciaNota);
                        if (dtSecuenciaNota != null && dtSecuenciaNota.Rows.Count > 0)
                            serieE = dtSecuenciaNota.Rows[0]["NumeroSerieSucursal"].ToString();

                        // string.Format with width 7 right-aligns the value with spaces, which
                        // Replace then turns into zeros, and longer values are not cut. For
                        // example, compania "01", serieE "002", station 7 and invoice "123" give
                        // "01R0020070000123". The next line appends tipo_doc and the padded
                        // invoice again, giving "01R0020070000123D0000123".
                        numeroDoc = compania + "R" + serieE + string.Format("{0,3}", Convert.ToString(numSecuencial)).Replace(' ', '0') + string.Format("{0,7}", numero_factura).Replace(' ', '0');
                        numeroDoc = numeroDoc + tipo_doc + string.Format("{0,7}", numero_factura).Replace(' ', '0');
                        // tipo_mov falls back to "D" when the first kardex table is empty.
                        // dsKardex must still hold a second table with at least one row, or
                        // reading tipo_causa throws.
                        if (dsKardex.Tables[0].Rows.Count > 0)
                            tipo_mov = dsKardex.Tables[0].Rows[0]["tipo_mov"].ToString().Trim();
                        else
                            tipo_mov = "D";
                        tipo_causa = dsKardex.Tables[1].Rows[0]["tipo_causa"].ToString().Trim();
                        texto_referencia = "REF. NOTA D# ";
                    }
                    else
                    {
                        // For types F and N, the number is "002" plus the type plus the full
                        // invoice series. Any other type leaves numeroDoc empty.
                        if (tipo_doc.Equals("F"))
                        {
                            numeroDoc = "002F" + dtSistemaFacturacion.Rows[0]["serie_factura"].ToString();
                            tipo_mov = tipo_causa = "F";
                        }
                        else if (tipo_doc.Equals("N"))
                        {
                            numeroDoc = "002N" + dtSistemaFacturacion.Rows[0]["serie_factura"].ToString();
                            tipo_mov = tipo_causa = "N";
                        }
                        texto_referencia = "REF. FA#";
                    }

                    // The invoice total is passed to the kardex builder as the movement amount.
                    decimal monto = Convert.ToDecimal(dtSistemaFacturacion.Rows[0]["totalfactura"]);
                    string subMod = string.Empty;
                    // Whatever branch ran above, the movement type and cause sent to the kardex
                    // builder are both "OE".
                    tipo_mov = "OE";
                    tipo_causa = "OE";

                    // The kardex number and series come from the first dispensed-prescription row,
                    // so that table must have a row. For example, order "45" gives the series
                    // "002OE45".
                    numero_factura = pv_receta_despachada.Rows[0]["roe_id_orden"].ToString();
                    serieRetencion = "002OE" + pv_receta_despachada.Rows[0]["roe_orden_entrega"].ToString();

                    Evento.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);
                    // The prescription-image table is passed as a copy, so the builder cannot
                    // alter the rows already saved above. The header and detail tables come back
                    // filled through ref.
                    ingresarjardexRecElect(numeroDoc, bdds_imagenes_recetas.Copy(), ref dtEncabezadoK, ref dtDetalleK,
                        compania, sucursal, oficina, idbodega, numero_factura, monto, fechaok, numSecuencial, moneda, centrodecosto, userId,
                        numero_idcliente, tipo_idcliente, nombre_razon, tipo_mov, tipo_doc, tipo_causa, texto_referencia, numDocOficina, subMod, texto, 
                        serieRetencion);

                    Evento.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                    // Copies of the filled kardex tables are sent, so dtEncabezadoK and dtDetalleK
                    // stay as built. The resulting DataSet must hold at least four tables, because
                    // indexes 0 to 3 are read just below.
                    DataSet dsDatasetKardex = krdex.TablasKardex(dtEncabezadoK.Copy(), dtDetalleK.Copy(), false, oficina, idbodega, compania, sucursal, true);
                    object[] tablasKardex = null;
                    // tablasKardex stays null when the proxy returns no DataSet or an empty one.
                    // That case reaches the "respuesta null" branch and rolls back.
                    if (dsDatasetKardex != null && dsDatasetKardex.Tables.Count > 0)
                    {
                        tablasKardex = new object[] { dsDatasetKardex.Tables[0], dsDatasetKardex.Tables[1], dsDatasetKardex.Tables[2], dsDatasetKardex.Tables[3] };
                    }
                    
                    Evento.WriteEntry("Objeto Kardex" + tablasKardex.Length.ToString(), EventLogEntryType.Warning);
                    if (tablasKardex != null)
                    {
                        if (tablasKardex.Length != 1)
                        {
                            DataSet dsTablasKardex = null;
                            DataTable dtExitencias = new DataTable("dtExistencias");

                            if (tablasKardex.Length > 0)
                            {
                                dsTablasKardex = new DataSet("dsKardex");
                                for (int i = 0; i < tablasKardex.Length; i++)
                                {
                                    // Table index 2 holds stock levels per article and is copied
                                    // aside for the negative-stock filtering. All four tables are
                                    // also copied into dsTablasKardex for saving.
                                    if (i == 2) dtExitencias = ((DataTable)tablasKardex[i]).Copy();
                                    dsTablasKardex.Tables.Add(((DataTable)tablasKardex[i]).Copy());
                                }

                            }
                            Evento.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);
                            // For a sale that is not a credit note, only articles left with
                            // negative stock go on toward planning. With notacred "S", every stock
                            // row passes.
                            if (notacred != "S")
                                dtExitencias.DefaultView.RowFilter = "existencias < 0";
                            DataTable dt_temp = dtExitencias.DefaultView.ToTable();

                            //Solo para articúlos diferentes de psicotrópicos
                            dt_temp.DefaultView.RowFilter = "es_psicotropico<>'S'";
                            dt_temp = dt_temp.DefaultView.ToTable();

                            Evento.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex", EventLogEntryType.Warning);
                            if (dsTablasKardex != null)
                            {
                                // A billing call saves only the kardex header table. Any other
                                // call saves every kardex table the proxy returned.
                                if (esFacturacion)
                                    Grabar(dsTablasKardex.Tables[0]);
                                else
                                {
                                    for (int i = 0; i < dsTablasKardex.Tables.Count; i++)
                                    {
                                        if (dsTablasKardex.Tables[i] != null)
                                            Grabar(dsTablasKardex.Tables[i]);
                                    }
                                }
                            }

                            Evento.WriteEntry("despues de grabar kardex ", EventLogEntryType.Warning);

                            // resultado stays "OK" when no article survives the filters, so the
                            // sale proceeds without planning rows.
                            string resultado = "OK";

                            // Each filter is applied to the previous ToTable result, so the
                            // conditions add up. A row must have negative stock (unless notacred
                            // is "S"), must not be psychotropic, must not be virtual and must not
                            // be a service.
                            dt_temp.DefaultView.RowFilter = " ES_VIRTUAL='N'";
                            dt_temp = dt_temp.DefaultView.ToTable();

                            //No tomar en cuenta los que el producto es servicio (posible item de medicación frecuente)                       
                            dt_temp.DefaultView.RowFilter = " tipoproducto <>'S' or tipoproducto is null";
                            dt_temp = dt_temp.DefaultView.ToTable();

                            if (dt_temp.Rows.Count > 0)
                            {
                                // The shared field is assigned just before cargarDatosPlan runs,
                                // because that call takes no article table as an argument. A
                                // result other than "OK" leads to the rollback in the else branch
                                // below.
                                dtArticulosPlanificacion = dt_temp.Copy();
                                resultado = cargarDatosPlan(userId, fechaok, oficina, sucursal, idbodega);
                                Evento.WriteEntry("Antes de Guardar Planificaciones", EventLogEntryType.Warning);
                                if (dtPlanInventario.Rows.Count > 0 && dtPlanArticulos.Rows.Count > 0) //Realizar solo si tiene items en el detalle de la planificacion
                                {
                                    // The office and invoice planning tables are saved only inside
                                    // the outer check. If either the inventory or the article
                                    // planning table is empty, nothing is saved, even if those two
                                    // have rows.
                                    if (dtPlanInventario.Rows.Count > 0)
                                        Grabar(dtPlanInventario);
                                    if (dtPlanArticulos.Rows.Count > 0)
                                        Grabar(dtPlanArticulos);
                                    if (dtPlanOficinas.Rows.Count > 0)
                                        Grabar(dtPlanOficinas);
                                    if (dtPlanFacturacion.Rows.Count > 0)
                                        Grabar(dtPlanFacturacion);
                                }
                                Evento.WriteEntry("Despues de Guardar Planificaciones", EventLogEntryType.Warning);
                            }
                            /******************* fin de actualización de inventario ******************/
                            if (resultado.Equals("OK"))
                            {
                                dtSecuencia.PrimaryKey = new DataColumn[] { dtSecuencia.Columns["Compania"], dtSecuencia.Columns["Sucursal"], dtSecuencia.Columns["Oficina"], dtSecuencia.Columns["NumeroSerieSucursal"], dtSecuencia.Columns["NumeroSerieOficina"], dtSecuencia.Columns["tipo_doc"], dtSecuencia.Columns["IdBodega"], dtSecuencia.Columns["Numero_Autorizacion_Doc"] };
                                Evento.WriteEntry("antes de llamar al Método generaXML", EventLogEntryType.Warning);
                                // This check runs after the kardex and planning tables were
                                // already written. Those writes are undone by rolling back both
                                // transactions, and the method returns false.
                                if (dtReimpresion.Rows.Count == 0)
                                {
                                    Evento.WriteEntry("No existen datos en tablas de reimpresión.", EventLogEntryType.Warning);
                                    if (dbTransaccion != null)
                                        dbTransaccion.Rollback();
                                    if (dbTransaccionMF != null)
                                        dbTransaccionMF.Rollback();
                                    return false;
                                }

                                // generaXML receives the billing, auxiliary-invoice and detail
                                // tables together with the server, credit-note flag and client IP.
                                // A false result rolls back both transactions.
                                if (generaXML(dtSistemaFacturacion, dtFacturasMaestro_Auxiliar, dtFacturasDetalle, stripServer, notacred, ip_cliente))
                                {
                                    // The sequence is saved only when nuevoComponente is false,
                                    // and only its first row is logged and marked.
                                    if (nuevoComponente == false)
                                        if (dtSecuencia.Rows.Count > 0)
                                        {
                                            Evento.WriteEntry("numSecuencial=" + dtSecuencia.Rows[0]["numero_doc"].ToString() + " estado=" + dtSecuencia.Rows[0].RowState.ToString(), EventLogEntryType.Warning);

                                            // AcceptChanges first makes the row Unchanged, because
                                            // SetModified only works on an Unchanged row. Together
                                            // they turn, for example, an Added row into a Modified
                                            // one, so the row is saved as a change to an existing
                                            // sequence row.
                                            dtSecuencia.Rows[0].AcceptChanges();
                                            dtSecuencia.Rows[0].SetModified();
                                            Evento.WriteEntry("Nuevo estado: " + dtSecuencia.Rows[0].RowState.ToString(), EventLogEntryType.Warning);
                                            Grabar(dtSecuencia);
                                        }

                                    // The head-office transaction commits before the local one, so a
                                    // failed head-office commit still rolls the local sale back.
                                    if (dbTransaccionMF != null)
                                        dbTransaccionMF.Commit();
                                    // The local commit is the last step. Only after it does the
                                    // method reach the true return below.
                                    dbTransaccion.Commit();
                                }
                                else
                                {
                                    if (dbTransaccion != null)
                                        dbTransaccion.Rollback();
                                    if (dbTransaccionMF != null)
                                        dbTransaccionMF.Rollback();
                                    return false;
                                }
                            }
                            else
                            {
                                // A planning result other than "OK" is logged as an error together
                                // with that result text, and the local work is rolled back.
                                Evento.WriteEntry("Error, crear Planificaciones " + resultado, EventLogEntryType.Error);
                                if (dbTransaccion != null)
                                    dbTransaccion.Rollback();
                                return false;
                            }
                        }
                        else         // En caso de que la resupuesta de inventario es diferente a Ok
                        {
                            // This branch is reached only when the array built from the proxy's
                            // tables has exactly one element.
                            Evento.WriteEntry("Error, al obtener información de TablasKardex", EventLogEntryType.Error);
                            if (dbTransaccion != null)
                                dbTransaccion.Rollback();
                            return false;
                        }
                    }
                    else
                    {
                        Evento.WriteEntry("Error, TablasKardex con respuesta null", EventLogEntryType.Error);
                        if (dbTransaccion != null)
                            dbTransaccion.Rollback();
                        return false;
                    }
                }
                else
                    dbTransaccion.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // A transaction already finished (its Connection is null) is not rolled back, so
                // the error reported is the one that happened.
                if (dbTransaccion != null && dbTransaccion.Connection != null)
                    dbTransaccion.Rollback();
                if (dbTransaccionMF != null && dbTransaccionMF.Connection != null)
                    dbTransaccionMF.Rollback();
                // The inner message is logged, and the original exception stays available as the
                // inner exception of the EasyExcepcion thrown to the caller.
                Evento.WriteEntry("Error: " + ex.Message, EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
            }
            finally
            {
                // The finally block runs after every return and after the throw, and closes
                // whichever connection each transaction still holds.
                if (dbTransaccion != null)
                {
                    if (dbTransaccion.Connection != null)
                        dbTransaccion.Connection.Close();
                    dbTransaccion = null;
                }

                if (dbTransaccionMF != null)
                {
                    if (dbTransaccionMF.Connection != null)
                        dbTransaccionMF.Connection.Close();
                    dbTransaccionMF = null;
                }
            }
        }

        private static void AgregarParametro(IDbCommand comando, string nombre, object valor)
        {
            IDbDataParameter parametro = comando.CreateParameter();
            parametro.ParameterName = nombre;
            parametro.Value = valor ?? DBNull.Value;
            comando.Parameters.Add(parametro);
        }

        /// <summary>
        /// Verifica la conexión con la base de datos
        /// </summary>
        /// <returns></returns>
        public bool VerificarConexionBDD()
        {

            try
            {
                // top(0) returns the table's columns and no rows. Having columns proves the
                // head-office connection and the table are reachable.
                ADM_MF by_fact = new ADM_MF();
                string cadena_sql = "SELECT top(0) *  FROM [EasyGestionEmpresarial].[dbo].[PV_BaseConsumidorFinal] with (nolock)";
                DataTable tabla_resultado = by_fact.EjecutarConsulta(cadena_sql, "tbl_consulta");

                if (tabla_resultado == null || tabla_resultado.Columns.Count == 0)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                // Any exception, whether from connecting or from the query, becomes false, so this
                // method never throws to its caller.
                return false;
            }


        }

        /// <summary>
        /// Guarda los datos de la tabla de devoluciones seriec
        /// </summary>
        /// <param name="Tablas">Tablas Maestro y Detalle</param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public DataTable GuardarDevolucionesTransferenciaAutomatica(DataSet Tablas, DateTime fecha)
        {
            // The event source is set up the same way as in the sale method, so both methods log
            // under PUNTOVENTA.
            EventLog Evento = new EventLog();

            IDbTransaction dbTransaccion = base.CrearTransaccion();
            IDbTransaction dbTransaccionMF = null;
            if (!EventLog.SourceExists("PUNTOVENTA"))
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            Evento.Source = "PUNTOVENTA";

            try
            {
                // The operation counts as a return of dispensed medicine when the first
                // consolidation row's observaciones equals the dispensation table name. That
                // choice changes the document numbering, skips planning, and skips saving the
                // source tables.
                bool esDevolucion = false;
                // The first four tables are read by position, and the consolidation table must
                // have at least one row, because every header value below is read from its first
                // row.
                DataTable dtPromocionCabecera = Tablas.Tables[0].Copy();
                DataTable dtPromocionDetalle = Tablas.Tables[1].Copy();
                DataTable dt_CONSOLIDACION_PROCESO = Tablas.Tables[2].Copy();
                DataTable dtFacturasMaestro_Auxiliar = Tablas.Tables[3].Copy();

                // Empty tables stand in for the optional groups, so the later Rows.Count checks
                // work without null checks.
                DataTable dtSecuencia = new DataTable();
                DataTable dtGEN_MovTraspasosDevoluciones_Cab = new DataTable();
                DataTable dtGEN_MovTraspasosDevoluciones_Det = new DataTable();
                DataTable dtTRANSF_PETICIONES = new DataTable();
                DataTable pv_transferencia_peticiones_det = new DataTable();
                DataTable pv_articulos_reservados = new DataTable();
                DataTable dtTRANSF_TRANSFERENCIASCAB = new DataTable();
                DataTable dtTRANSF_TRANSFERENCIASDET = new DataTable();

                if (dt_CONSOLIDACION_PROCESO.Rows[0]["observaciones"].ToString() == "tbl_DispensacionMedicinaCab")
                    esDevolucion = true;

                Evento.WriteEntry("numero tablas " + Tablas.Tables.Count.ToString(), EventLogEntryType.Warning);
                Evento.WriteEntry("Verificar tablas temporales de devoluciones.", EventLogEntryType.Warning);

                // Only one optional group is loaded, in this order of precedence: transfers,
                // transfer petitions, returns, and finally the positional fifth table as the
                // sequence. A present transfer header with no transfer detail table would throw
                // when copied.
                if (Tablas.Tables.Contains("TRANSF_TRANSFERENCIASCAB"))
                {
                    dtTRANSF_TRANSFERENCIASCAB = Tablas.Tables["TRANSF_TRANSFERENCIASCAB"].Copy();
                    dtTRANSF_TRANSFERENCIASDET = Tablas.Tables["TRANSF_TRANSFERENCIASDET"].Copy();

                }
                else
                {
                    if (Tablas.Tables.Contains("TRANSF_PETICIONES"))
                    {
                        dtTRANSF_PETICIONES = Tablas.Tables["TRANSF_PETICIONES"].Copy();
                        if (Tablas.Tables.Contains("PV_TransferenciaPeticiones_Det"))
                            pv_transferencia_peticiones_det = Tablas.Tables["PV_TransferenciaPeticiones_Det"].Copy();
                        if (Tablas.Tables.Contains("PV_articulos_reservados"))
                            pv_articulos_reservados = Tablas.Tables["PV_articulos_reservados"].Copy();
                    }
                    else
                    {
                        if (Tablas.Tables.Contains("GEN_MovTraspasosDevoluciones_Cab"))
                        {
                            dtGEN_MovTraspasosDevoluciones_Cab = Tablas.Tables["GEN_MovTraspasosDevoluciones_Cab"].Copy();
                            dtGEN_MovTraspasosDevoluciones_Det = Tablas.Tables["GEN_MovTraspasosDevoluciones_Det"].Copy();
                        }
                        else
                        {
                            // The sequence table is taken only when more than four tables exist,
                            // and otherwise it stays empty and is skipped.
                            if (Tablas.Tables.Count > 4)
                                dtSecuencia = Tablas.Tables[4].Copy();
                        }
                    }

                }

                /************ Actualización de Inventario ********************************/
                Evento.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
                krdex = new KardexProxy("PUNTOVENTA");
                DataTable dtEncabezadoK = krdex.crearCabeceraK();
                DataTable dtDetalleK = krdex.crearDetalleK();
                string oficina = dt_CONSOLIDACION_PROCESO.Rows[0]["oficina"].ToString();
                string idbodega = dt_CONSOLIDACION_PROCESO.Rows[0]["idbodega"].ToString();
                string compania = dt_CONSOLIDACION_PROCESO.Rows[0]["compania"].ToString();
                string sucursal = dt_CONSOLIDACION_PROCESO.Rows[0]["sucursal"].ToString();
                // The register code plays the role the station number plays in the sale method.
                int numSecuencial = Convert.ToInt32(dt_CONSOLIDACION_PROCESO.Rows[0]["codCajaRegistrador"]);
                string moneda = dt_CONSOLIDACION_PROCESO.Rows[0]["moneda"].ToString().Trim();
                string centrodecosto = dt_CONSOLIDACION_PROCESO.Rows[0]["centrodecosto"].ToString().Trim();
                string userId = dt_CONSOLIDACION_PROCESO.Rows[0]["userId"].ToString().Trim();
                string numero_idcliente = dt_CONSOLIDACION_PROCESO.Rows[0]["numero_idcliente"].ToString().Trim();
                string tipo_idcliente = dt_CONSOLIDACION_PROCESO.Rows[0]["tipo_idcliente"].ToString().Trim();
                string nombre_razon = dt_CONSOLIDACION_PROCESO.Rows[0]["nombrerazon"].ToString().Trim();
                DateTime fechaok = fecha;

                // The origin document type is fixed to "A" for every transfer or return.
                string tipo_doc = "A"; //Doumento origen
                string tipo_mov = dt_CONSOLIDACION_PROCESO.Rows[0]["Tipo_Mov"].ToString().Trim();
                string tipo_causa = dt_CONSOLIDACION_PROCESO.Rows[0]["Tipo_Causa"].ToString().Trim();
                string texto_referencia = dt_CONSOLIDACION_PROCESO.Rows[0]["Texto_Referencia"].ToString().Trim();
                string numDocOficina = dt_CONSOLIDACION_PROCESO.Rows[0]["numDocOficina"].ToString();

                // The next movement number for this company, branch, office, warehouse and
                // movement type comes from the kardex proxy. It becomes the kardex number, and for
                // returns it is also part of the document number.
                long numero_factura = krdex.SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipo_mov);
                string texto = dt_CONSOLIDACION_PROCESO.Rows[0]["observaciones"].ToString();
                string numeroDoc = string.Empty;

                // For example, compania "01", tipo_mov "TRASPASOS", sucursal "02", oficina "003"
                // and IDDEVOLUCIONES "58" give "01TRASPASOS020030000058". A return uses the kardex
                // movement number in place of the return id.
                if (!esDevolucion)
                    numeroDoc = compania + tipo_mov + sucursal + oficina + dtPromocionCabecera.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(7, '0');
                else
                      numeroDoc = compania + tipo_mov + sucursal + oficina + numero_factura.ToString().Trim().PadLeft(7, '0');


                // Only the copy has its column renamed to "cantidad" for the kardex builder.
                // dtPromocionDetalle keeps valor_convertido when it is saved later.
                DataTable dtDetalle = dtPromocionDetalle.Copy();
                dtDetalle.Columns["valor_convertido"].ColumnName = "cantidad";

                string subMod = string.Empty;

                Evento.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);
                // The amount is passed as zero for transfers and returns.
                ingresarjardex(numeroDoc, dtDetalle, ref dtEncabezadoK, ref dtDetalleK,
                    compania, sucursal, oficina, idbodega, numero_factura.ToString(), decimal.Zero, fechaok, numSecuencial, moneda, centrodecosto, userId,
                    numero_idcliente, tipo_idcliente, nombre_razon, tipo_mov, tipo_doc, tipo_causa, texto_referencia, numDocOficina, texto, subMod);

                Evento.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                // Copies are sent, so the built header and detail tables stay unchanged. The
                // result's table 0 holds the header, table 1 the product costs, table 2 the
                // articles and stock, and table 3 the stock used for the negative check.
                DataSet dsKardex = krdex.TablasKardex(dtEncabezadoK.Copy(), dtDetalleK.Copy(), false, oficina, idbodega, compania, sucursal, true);

                Evento.WriteEntry("Objeto Kardex" + dsKardex.Tables.Count.ToString(), EventLogEntryType.Warning);
                DataTable dtExitencias = new DataTable("dtExistencias");
                // For returns, the return header gets the kardex document number and total cost.
                // Each detail row is filled from the product and article rows found by its article
                // code. A code missing from either table leaves that detail row unchanged.
                if (dtGEN_MovTraspasosDevoluciones_Cab.Rows.Count > 0)
                {
                    DataTable dtDatosProducto = dsKardex.Tables[1].Copy();
                    // The primary keys are set because Rows.Find requires one, and the lookups
                    // below match on the product code and the article code.
                    dtDatosProducto.PrimaryKey = new DataColumn[] { dtDatosProducto.Columns["codigo_producto"] };
                    DataTable dtEncabezadoKardex = dsKardex.Tables[0].Copy();
                    DataTable DatosArticulos = dsKardex.Tables[2].Copy();
                    DatosArticulos.PrimaryKey = new DataColumn[] { DatosArticulos.Columns["codigo"] };

                    dtGEN_MovTraspasosDevoluciones_Cab.Rows[0]["mtc_num_mov_kardex"] = dtEncabezadoKardex.Rows[0]["num_documento"];
                    dtGEN_MovTraspasosDevoluciones_Cab.Rows[0]["mtc_costo_total"] = dtEncabezadoKardex.Rows[0]["Monto"].ToString();

                    for (int i = 0; i < dtGEN_MovTraspasosDevoluciones_Det.Rows.Count; i++)
                    {
                        DataRow dr_prod = dtDatosProducto.Rows.Find(dtGEN_MovTraspasosDevoluciones_Det.Rows[i]["mtd_codigo_articulo"].ToString());
                        DataRow dr_art = DatosArticulos.Rows.Find(dtGEN_MovTraspasosDevoluciones_Det.Rows[i]["mtd_codigo_articulo"].ToString());
                        if (dr_prod != null && dr_art != null)
                        {
                            dtGEN_MovTraspasosDevoluciones_Det.Rows[i]["mtd_nombre_articulo"] = dr_art["descripcion"];
                            dtGEN_MovTraspasosDevoluciones_Det.Rows[i]["mtd_valor_pos"] = dr_art["Valor_pos"];
                            dtGEN_MovTraspasosDevoluciones_Det.Rows[i]["mtd_costo_unitario"] = dr_prod["precio"];
                            dtGEN_MovTraspasosDevoluciones_Det.Rows[i]["mtd_costo_total"] = dr_prod["costo_inv"];
                        }
                    }

                }



                if (dsKardex != null)
                    if (dsKardex.Tables.Count > 0)
                    {
                        DataTable dtExistenciasConStockNegativo = new DataTable("dtExistencias");
                        // Table 2 becomes the stock table used for transfer planning, and table 3
                        // is checked for negative stock.
                        for (int i = 0; i < dsKardex.Tables.Count; i++)
                        {
                            if (i == 2) dtExitencias = dsKardex.Tables[i].Copy();
                            if (i == 3) dtExistenciasConStockNegativo = dsKardex.Tables[i].Copy();
                        }
                        Evento.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);
                        dtExistenciasConStockNegativo.DefaultView.RowFilter = "existencias < 0";
                        DataTable dtNegativos = dtExistenciasConStockNegativo.DefaultView.ToTable();

                        Evento.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex" + dsKardex.Tables.Count.ToString(), EventLogEntryType.Warning);
                        // A COMPDIR movement is saved even when stock goes negative. For any other
                        // type, such as TRASPASOS with two negative rows, the method rolls back
                        // and returns those two rows.
                        string procesaNega = "N";

                        try
                        {
                            if (tipo_mov.Equals("COMPDIR"))
                                procesaNega = "S";
                        }
                        catch
                        {

                        }
                        // The return value tells the caller what happened. An empty table named
                        // dtDatos means success, a table with rows lists the negative-stock
                        // articles, null means the operation was rolled back for another reason,
                        // and an exception comes wrapped in EasyExcepcion.
                        if (dtNegativos.Rows.Count == 0 || procesaNega == "S")
                        {

                            for (int i = 0; i < dsKardex.Tables.Count; i++)
                            {
                                if (dsKardex.Tables[i] != null)
                                {
                                    Evento.WriteEntry(i.ToString(), EventLogEntryType.Warning);
                                    // Each kardex table is saved as a copy, leaving dsKardex
                                    // unchanged.
                                    Grabar(dsKardex.Tables[i].Copy());
                                }
                            }

                            Evento.WriteEntry("despues de grabar kardex ", EventLogEntryType.Warning);
                        }
                        else
                        {
                            Evento.WriteEntry("Tiene Negativos", EventLogEntryType.Warning);
                            if (dbTransaccion != null)
                                dbTransaccion.Rollback();
                            return dtNegativos;
                        }
                    }
                    else
                    {
                        Evento.WriteEntry("Error, al obtener información de TablasKardex", EventLogEntryType.Error);
                        if (dbTransaccion != null)
                            dbTransaccion.Rollback();
                        return null;
                    }
                string resultado = "OK";


                // Planning runs only for transfers that are not returns, and it uses every stock
                // row unfiltered, unlike the sale method's negative-stock filters.
                if (tipo_mov.Equals("TRASPASOS") && !esDevolucion)
                {
                    if (dtExitencias != null && dtExitencias.Rows.Count != 0)
                    {
                        DataTable dt_temp = dtExitencias.Copy();
                        if (dt_temp.Rows.Count > 0)
                        {
                            dtArticulosPlanificacion = dt_temp.Copy();
                            resultado = cargarDatosPlan(userId, fechaok, oficina, sucursal, idbodega);
                            Evento.WriteEntry("Antes de Guardar Planificaciones", EventLogEntryType.Warning);
                            // As in the sale method, the office and invoice planning tables are
                            // saved only when both the inventory and the article planning tables
                            // have rows.
                            if (dtPlanInventario.Rows.Count > 0 && dtPlanArticulos.Rows.Count > 0) //Realizar solo si tiene items en el detalle de la planificacion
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
                            Evento.WriteEntry("Despues de Guardar Planificaciones por Transferencias", EventLogEntryType.Warning);
                        }
                    }
                }




                if (resultado.Equals("OK"))
                {
                    // For returns, none of the source tables are saved and nothing is written to
                    // head office, so only the kardex tables reach the local commit.
                    if (!esDevolucion)
                    {
                        if (dtPromocionCabecera.Rows.Count > 0)
                            Grabar(dtPromocionCabecera);
                        if (dtPromocionDetalle.Rows.Count > 0)
                            Grabar(dtPromocionDetalle);
                        // dtSecuencia holds the positional fifth table, which is filled only when
                        // no transfer, petition or return group was present.
                        if (dtSecuencia.Rows.Count > 0)
                        {
                            Evento.WriteEntry("entro a grabar Movimientos Alquiler", EventLogEntryType.Warning);
                            Grabar(dtSecuencia);
                        }
                        else
                            Evento.WriteEntry("No entro a grabar Movimientos Alquiler", EventLogEntryType.Warning);

                        if (dtGEN_MovTraspasosDevoluciones_Cab.Rows.Count > 0)
                        {
                            Evento.WriteEntry("entró a grabar las tablas temporales de devoluciones dtGEN_MovTraspasosDevoluciones_Cab", EventLogEntryType.Warning);
                            Grabar(dtGEN_MovTraspasosDevoluciones_Cab);
                            Grabar(dtGEN_MovTraspasosDevoluciones_Det);
                        }
                        else
                            Evento.WriteEntry("No entró a grabar las tablas temporales de devoluciones.", EventLogEntryType.Warning);

                        // The petition header, its detail and the reserved articles are each saved
                        // only when they have rows. The header's first series is logged first.
                        if (dtTRANSF_PETICIONES.Rows.Count > 0)
                        {
                            Evento.WriteEntry("Datos: " + dtTRANSF_PETICIONES.Rows[0]["seriefactura"].ToString() + "  " + dtTRANSF_PETICIONES.Rows.Count.ToString(), EventLogEntryType.Warning);
                            Grabar(dtTRANSF_PETICIONES);
                        }
                        if (pv_transferencia_peticiones_det.Rows.Count > 0)
                        {
                            Grabar(pv_transferencia_peticiones_det);
                        }
                        if (pv_articulos_reservados.Rows.Count > 0)
                        {
                            Grabar(pv_articulos_reservados);
                        }
                        if (dtTRANSF_TRANSFERENCIASCAB.Rows.Count > 0)
                        {
                            Evento.WriteEntry("entró a grabar las tabla de TransferenciasCab", EventLogEntryType.Warning);
                            Grabar(dtTRANSF_TRANSFERENCIASCAB);
                        }
                        if (dtTRANSF_TRANSFERENCIASDET.Rows.Count > 0)
                        {
                            Evento.WriteEntry("entró a grabar las tabla de TransferenciasDet", EventLogEntryType.Warning);
                            Grabar(dtTRANSF_TRANSFERENCIASDET);
                        }

                        if (dtFacturasMaestro_Auxiliar.Rows.Count > 0)
                        {
                            Evento.WriteEntry("entra grabar Conexion a Matriz", EventLogEntryType.Warning);
                            // Here the head-office transaction commits right after its save and
                            // before the local commit. If it cannot be started, the local work is
                            // rolled back and null is returned.
                            dbTransaccionMF = new ADM_MF().Guarda_Facturas_MastroFactAuxiliar(dtFacturasMaestro_Auxiliar);
                            if (dbTransaccionMF == null)
                            {
                                if (dbTransaccion != null)
                                    dbTransaccion.Rollback();
                                return null;
                            }
                            else
                                dbTransaccionMF.Commit();
                        }
                    }

                    // Reaching this point means the kardex write and every source table were
                    // accepted. The empty dtDatos table tells the caller that nothing was left
                    // with negative stock.
                    dbTransaccion.Commit();
                    return new DataTable("dtDatos"); ;

                }
                else
                {
                    // A planning result other than "OK" is logged as an error, both transactions
                    // are rolled back, and null is returned.
                    Evento.WriteEntry("Error, crear Planificaciones " + resultado, EventLogEntryType.Error);
                    if (dbTransaccion != null)
                        dbTransaccion.Rollback();
                    if (dbTransaccionMF != null)
                        dbTransaccionMF.Rollback();
                    return null;
                }

            }
            catch (Exception ex)
            {
                // Any exception rolls back both transactions and is logged. It is then rethrown as
                // an EasyExcepcion with the same message the sale method uses.
                if (dbTransaccion != null)
                    dbTransaccion.Rollback();
                if (dbTransaccionMF != null)
                    dbTransaccionMF.Rollback();
                Evento.WriteEntry("Error: " + ex.Message, EventLogEntryType.Warning);
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
            }
            finally
            {
                // As in the sale method, both connections are closed and the references cleared
                // after every return or throw.
                if (dbTransaccion != null)
                {
                    if (dbTransaccion.Connection != null)
                        dbTransaccion.Connection.Close();
                    dbTransaccion = null;
                }

                if (dbTransaccionMF != null)
                {
                    if (dbTransaccionMF.Connection != null)
                        dbTransaccionMF.Connection.Close();
                    dbTransaccionMF = null;
                }
            }
        }

    }
}
