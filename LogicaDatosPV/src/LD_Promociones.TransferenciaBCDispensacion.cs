/*
 * Writes stock movements to the kardex inside one database transaction for two flows: an automatic
 * transfer built from a transfer header and grouped articles, and a medicine dispensation with its
 * promotion tables. Both public methods open the transaction and log progress to the PUNTOVENTA
 * event source. They fill empty kardex header and detail tables through the krdex proxy, then let
 * TablasKardex expand them into the tables to save. Each rejects a negative balance in the fourth
 * table TablasKardex returns, although the transfer lets COMPDIR movements through. Tables are
 * saved with Grabar and committed only at the end, while early exits roll back and the finally
 * blocks close the connection.
 */
using EasySoft.LogicaDatos;
using EasySoft.Excepciones;
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Linq;
using LogicaNegociosRecepcionProxy;

namespace LogicaDatos_PV
{
    public partial class LD_Promociones : ADGenerico
    {
        /// <summary>
        /// Saves an automatic transfer from Tablas, which needs at least five tables: grouped
        /// articles, articles per parent, transfer header, transfer series row and planning
        /// sequence row. The return value carries the outcome. An empty table named dtDatos means
        /// success, a table holding the rows with negative existencias means stock ran short, and
        /// null means TablasKardex gave no tables or planning failed. Any exception is rethrown as
        /// EasyExcepcion after rollback. fecha is used as the movement date.
        /// </summary>
        public DataTable GuardarTransferenciaAutomaticaBC(DataSet Tablas, DateTime fecha)
        {
            EventLog eventLog = new EventLog();
            // The transaction is opened first, and its Commit or Rollback brackets every Grabar
            // call below; its connection is closed in finally on every path.
            IDbTransaction trans = base.CrearTransaccion();
            // trSD is rolled back and closed alongside trans wherever it is not null.
            IDbTransaction trSD = null;
            // The PUNTOVENTA source is registered in the Application log on first use, and every
            // WriteEntry below goes there.
            if (!EventLog.SourceExists("PUNTOVENTA"))
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            eventLog.Source = "PUNTOVENTA";
            try
            {
                //En esta tabla están todos los artículos agrupados del DataSet
                DataTable dtarticulos =Tablas.Tables[0].Copy();
                //Todos los artuclos se agrupan por el ARTICULO_PADRE, se envía con el nombre valor_convertido y despues se cambia el nombre
                DataTable dtpadre = Tablas.Tables[1].Copy();
                //Tabla temporal con los datos de la cabecera de la transferencias
                DataTable dtCabTraspaso = Tablas.Tables[2].Copy();
                //Tabla donde se actualiza la serie del traspaso. Se recibe ya creada
                DataTable dtSecuencialTraspaso = Tablas.Tables[3];
                //Tabla que se graba junto con el traspaso. Se recibe ya creada
                DataTable dtSecuencialPlanificacion = Tablas.Tables[4];

                // These trace entries are written with the Warning level even though they only
                // mark progress.
                eventLog.WriteEntry("numero tablas " + Tablas.Tables.Count.ToString(), EventLogEntryType.Warning);

                  eventLog.WriteEntry("Verificar tablas temporales de devoluciones.", EventLogEntryType.Warning);
#region Kardex
                //Para el envío del traspaso al kardex
                eventLog.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
                // krdex is assigned on each call, and ingresarjardexDispensacion also reads it, so
                // that builder only works after one of the public methods has set it.
                krdex = new KardexProxy("PUNTOVENTA");
                // Empty header and detail tables with the kardex structure, which are filled
                // through ref by ingresarjardex.
                DataTable dtCabeceraKardex = krdex.crearCabeceraK();
                DataTable dtDetalleKardex = krdex.crearDetalleK();


                // Every header value comes from the first row of the transfer header, so an empty
                // header table throws here and ends in the catch block with a rollback.
                string oficina = dtCabTraspaso.Rows[0]["oficina"].ToString();
                string idbodega = dtCabTraspaso.Rows[0]["idbodega"].ToString();
                string compania = dtCabTraspaso.Rows[0]["compania"].ToString();
                string sucursal = dtCabTraspaso.Rows[0]["sucursal"].ToString();
                // Convert.ToInt32 throws on DBNull or non-numeric text, which also leads to the
                // catch block.
                int codCajaRegistrador = Convert.ToInt32(dtCabTraspaso.Rows[0]["codCajaRegistrador"]);
                string moneda = dtCabTraspaso.Rows[0]["moneda"].ToString().Trim();
                string centro_costo = dtCabTraspaso.Rows[0]["centrodecosto"].ToString().Trim();
                string usuario = dtCabTraspaso.Rows[0]["userId"].ToString().Trim();
                string numero_idcliente = dtCabTraspaso.Rows[0]["numero_idcliente"].ToString().Trim();
                string tipo_idcliente = dtCabTraspaso.Rows[0]["tipo_idcliente"].ToString().Trim();
                string nombre_razon = dtCabTraspaso.Rows[0]["nombrerazon"].ToString().Trim();

                DateTime fech = fecha;


                string estado = "A";
                string tipo_mov = dtCabTraspaso.Rows[0]["Tipo_Mov"].ToString().Trim();
                string TipoCausa = dtCabTraspaso.Rows[0]["Tipo_Causa"].ToString().Trim();
                string textoReferencia = dtCabTraspaso.Rows[0]["Texto_Referencia"].ToString().Trim();

                // The series is built from company, movement type, branch and office, plus the
                // first article's IDDEVOLUCIONES padded to seven digits. For example, "01" +
                // "TRASPASOS" + "02" + "03" + "0000045" for id 45. PadLeft only pads, so a longer
                // id is kept whole.
                string serie = compania + tipo_mov + sucursal + oficina + dtarticulos.Rows[0]["IDDEVOLUCIONES"].ToString().Trim().PadLeft(7, '0');
                string numDocOficina = dtCabTraspaso.Rows[0]["numDocOficina"].ToString();
                // The movement number is taken from the proxy for this company, branch, office,
                // warehouse and movement type, and is passed on as text.
                long idsecuencial = krdex.SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipo_mov);
                string observaciones = dtCabTraspaso.Rows[0]["observaciones"].ToString();
                // Only the copy is renamed, so the quantities appear under cantidad while dtpadre
                // keeps valor_convertido. A missing valor_convertido column throws here.
                DataTable dt = dtpadre.Copy();
                dt.Columns["valor_convertido"].ColumnName = "cantidad";
                eventLog.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);
                // The total amount argument is 0 for transfers, unlike the dispensation, which
                // passes the invoice total.
                ingresarjardex(serie, dt, ref dtCabeceraKardex, ref dtDetalleKardex, compania, sucursal, oficina, idbodega, idsecuencial.ToString(), 0, fech, codCajaRegistrador, moneda, centro_costo, usuario, numero_idcliente, tipo_idcliente, nombre_razon, tipo_mov, estado, TipoCausa, textoReferencia, numDocOficina, observaciones, "");

                eventLog.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                // TablasKardex receives copies, so the filled header and detail tables are not
                // handed over themselves. The returned DataSet is read by position: index 2 holds
                // existences used for planning and index 3 holds the balances to validate.
                DataSet ds = krdex.TablasKardex(dtCabeceraKardex.Copy(), dtDetalleKardex.Copy(), false, oficina, idbodega, compania, sucursal, true);

                //Se actualiza el numero de traspaso
                dtSecuencialTraspaso.Rows[0]["tbcc_serie_traspaso"] = serie;

                eventLog.WriteEntry("Objeto Kardex" + ds.Tables.Count.ToString(), EventLogEntryType.Warning);
                // Stays empty unless the returned DataSet has an index 2, in which case planning
                // finds no rows and is skipped.
                DataTable dtExistencias = new DataTable("dtExistencias");
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        DataTable dtExistenciasValidar = new DataTable("dtExistencias");
                        for (int i = 0; i < ds.Tables.Count; i++)
                        {
                            if (i == 2)
                                dtExistencias = ds.Tables[i].Copy();
                            if (i == 3)
                                dtExistenciasValidar = ds.Tables[i].Copy();

                        }
                        //Validacion de negativos en existencias.
                        eventLog.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);
                        // Keeps only balances below zero; ToTable copies just the filtered rows
                        // into a new table.
                        dtExistenciasValidar.DefaultView.RowFilter = "existencias < 0";
                        DataTable dtvalidarexist = dtExistenciasValidar.DefaultView.ToTable();
                        eventLog.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex" + ds.Tables.Count.ToString(), EventLogEntryType.Warning);
                        string devolucionVenta = "N";
                        try
                        {
                            // A COMPDIR movement sets the flag that lets the save proceed even
                            // with negative balances.
                            if (tipo_mov.Equals("COMPDIR"))
                                devolucionVenta = "S";
                        }
                        catch { }

                        // The save proceeds when there is no negative balance or the movement is
                        // COMPDIR. Every table TablasKardex returned is then saved in index order;
                        // otherwise the rows with negative balances are returned after rollback.
                        if (dtvalidarexist.Rows.Count == 0 || devolucionVenta == "S")
                        {
                            for (int i = 0; i < ds.Tables.Count; i++)
                            {
                                if (ds.Tables[i] != null)
                                {
                                    eventLog.WriteEntry(i.ToString(), EventLogEntryType.Warning);
                                    // A copy of each returned table is passed to Grabar.
                                    Grabar(ds.Tables[i].Copy());
                                }

                            }
                            eventLog.WriteEntry("despues de grabar kardex ", EventLogEntryType.Warning);
                        }
                        else
                        {
                            //NO alcanza para llenar planificaciones
                            eventLog.WriteEntry("Tiene Negativos", EventLogEntryType.Warning);
                            // Returning from inside try still runs finally, which closes the
                            // connection.
                            if (trans != null)
                                trans.Rollback();
                            //Muestro el resultado
                            return dtvalidarexist;
                        }
                    }
                    else
                    {
                        // A DataSet with no tables ends the transfer with a rollback and a null
                        // result.
                        eventLog.WriteEntry("Error, al obtener información de TablasKardex", EventLogEntryType.Error);
                        if (trans != null)
                            trans.Rollback();
                        return null;
                    }

                }
#endregion

                #region Planificaciones
                // For movement types other than TRASPASOS this stays OK, so those go straight to
                // saving the sequence tables and committing.
                string respuesta = "OK";
                if (tipo_mov.Equals("TRASPASOS"))//Si es traspasos hay que generar las planifiacaciones
                {
                    //Recorro la información del KARDEX y si no dio error
                    if (dtExistencias != null && dtExistencias.Rows.Count != 0)
                    {
                        DataTable dtKardex = dtExistencias.Copy();
                        if (dtKardex.Rows.Count > 0)
                        {
                            //Paso los datos del kardex y la información de las transferencias para grabar en las planificaciones correspondientes

                            //Artículos para facturar
                            dtArticulosPlanificacion = dtKardex.Copy();

                            // Any answer other than OK makes the method roll back everything saved
                            // so far, kardex included, and return null.
                            respuesta = cargarDatosPlan(usuario, fech, oficina, sucursal, idbodega);

                            eventLog.WriteEntry("Antes de Guardar Planificaciones", EventLogEntryType.Warning);
                            // The plan tables are saved only when both the inventory and articles
                            // plans have rows. Within that case, the office and billing plans are
                            // saved only when they are not empty.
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
                            eventLog.WriteEntry("Despues de Guardar Planificaciones por Transferencias", EventLogEntryType.Warning);

                        }
                    }
                }
                #endregion

                // The sequence tables are saved last, as received, just before Commit.
                if (respuesta.Equals("OK"))
                {
                    if (dtSecuencialTraspaso.Rows.Count > 0)
                        Grabar(dtSecuencialTraspaso);


                    if (dtSecuencialPlanificacion.Rows.Count > 0)
                        Grabar(dtSecuencialPlanificacion);

                    trans.Commit();
                    // An empty table named dtDatos signals success to the caller, distinct from
                    // the null and negative-rows results.
                    return new DataTable("dtDatos");
                }
                else
                {
                    eventLog.WriteEntry("Error, crear Planificaciones " + respuesta, EventLogEntryType.Error);
                    if (trans != null)
                        trans.Rollback();
                    if (trSD != null)
                        trSD.Rollback();
                    return null;

                }

            }
            catch (Exception ex)
            {

                if (trans != null)
                    trans.Rollback();
                if (trSD != null)
                    trSD.Rollback();

                eventLog.WriteEntry("Error: " + ex.Message, EventLogEntryType.Warning);

                // The original exception is kept as the inner exception of the EasyExcepcion.
                throw new EasyExcepcion("Error al Guardar el Tipo de Promoción", ex);
            }
            finally
            {
                // Runs after every return and after the rethrow, closing the connection of each
                // transaction still held.
                if (trans != null)
                {
                    if (trans.Connection != null)
                        trans.Connection.Close();
                    trans = null;
                }

                if (trSD != null)
                {
                    if (trSD.Connection != null)
                        trSD.Connection.Close();
                    trSD = null;
                }


            }
        }

        /// <summary>
        /// Saves a medicine dispensation in one transaction and returns true once committed. It
        /// returns false when TablasKardex gives no tables or any stock balance would go negative.
        /// Tablas needs at least six tables, and the promotion tables at indexes 6 and 7 are read
        /// only when there are eight or more. When the kardex table has rows, a STRASPASOS movement
        /// is built from its first row and from the approved articles at index 3.
        /// </summary>
        public bool guardarDispensacion(string id_mov_dispensacion, DataSet Tablas)
        {
            EventLog eventLog = new EventLog();
            IDbTransaction trans = base.CrearTransaccion();
            IDbTransaction trSD = null;
            if (!EventLog.SourceExists("PUNTOVENTA"))
                EventLog.CreateEventSource("PUNTOVENTA", "Application");
            eventLog.Source = "PUNTOVENTA";
            try
            {
                // These start empty so that the Grabar checks below skip them when Tablas does not
                // carry them.
                DataTable diezProductosGratis = new DataTable();
                DataTable productosgratisporperiodoDesc = new DataTable();
                DataTable dtMovInve = Tablas.Tables[0].Copy();
                DataTable dtMovInveDetalle = Tablas.Tables[1].Copy();
                DataTable dtKardex = Tablas.Tables[2].Copy();
                DataTable dtArticuloSolicitudAprob = Tablas.Tables[3].Copy();
                DataTable dtPromoDetalle = Tablas.Tables[4].Copy();
                DataTable dtPromoCab = Tablas.Tables[5].Copy();
                // Count > 7 means at least eight tables, so with exactly seven tables, table 6 is
                // ignored.
                if (Tablas.Tables.Count > 7)
                {
                    diezProductosGratis = Tablas.Tables[6].Copy();
                    productosgratisporperiodoDesc = Tablas.Tables[7].Copy();
                }

                // The save order is dispensation header, dispensation detail, the two promotion
                // tables, and then the kardex tables.
                eventLog.WriteEntry("Inicio grabar tabla tbl_DispensacionMedicinaCab", EventLogEntryType.Warning);
                if (dtMovInve != null && dtMovInve.Rows.Count > 0)
                    Grabar(dtMovInve);
                eventLog.WriteEntry("Fin grabar tabla tbl_DispensacionMedicinaCab", EventLogEntryType.Warning);

                eventLog.WriteEntry("Inicio grabar tabla tbl_DispensacionMedicinaDet", EventLogEntryType.Warning);
                if (dtMovInveDetalle != null && dtMovInveDetalle.Rows.Count > 0)
                    Grabar(dtMovInveDetalle);
                eventLog.WriteEntry("Fin grabar tabla tbl_DispensacionMedicinaDet", EventLogEntryType.Warning);

                eventLog.WriteEntry("Inicio grabar tabla promocion cabecera", EventLogEntryType.Warning);
                if (diezProductosGratis != null && diezProductosGratis.Rows.Count > 0)
                    Grabar(diezProductosGratis);

                eventLog.WriteEntry("Inicio grabar tabla Promocion Cupon", EventLogEntryType.Warning);
                if (productosgratisporperiodoDesc != null && productosgratisporperiodoDesc.Rows.Count > 0)
                    Grabar(productosgratisporperiodoDesc);

                // Without kardex rows the method commits right away, with only the dispensation
                // and promotion tables saved.
                if (dtKardex.Rows.Count > 0)
                {

                    #region Movimientos de Kardex

                    eventLog.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
                    krdex = new KardexProxy("PUNTOVENTA");
                    DataTable dtNuevaCabecera = krdex.crearCabeceraK();
                    DataTable dtNuevoDetalle = krdex.crearDetalleK();
                    eventLog.WriteEntry("Despues de optener Estructura Kardex", EventLogEntryType.Warning);

                    // Every kardex value comes from the first row of the kardex table.
                    string oficina = dtKardex.Rows[0]["oficina"].ToString();
                    string idbodega = dtKardex.Rows[0]["idbodega"].ToString();
                    string compania = dtKardex.Rows[0]["compania"].ToString();
                    string sucursal = dtKardex.Rows[0]["sucursal"].ToString();
                    // In this flow the register code is read from the estacionId column.
                    int codCajaRegistrador = Convert.ToInt32(dtKardex.Rows[0]["estacionId"]);
                    string moneda = dtKardex.Rows[0]["moneda"].ToString();
                    string centro_costo = dtKardex.Rows[0]["centrodecosto"].ToString();
                    string usuario = dtKardex.Rows[0]["userId"].ToString();
                    string numero_idcliente = dtKardex.Rows[0]["numero_idcliente"].ToString();
                    string tipo_idcliente = dtKardex.Rows[0]["tipo_idcliente"].ToString();
                    // Only the third piece of the pipe-separated name is used, so "X|Y|Z" gives
                    // "Z". A value with fewer than three pieces throws IndexOutOfRangeException,
                    // which rolls back in the catch block.
                    string[] NombreCompleto = dtKardex.Rows[0]["nombrerazon"].ToString().Split('|');
                    string nombre_razon = NombreCompleto[2];
                    // The invoice date goes through its text form, so parsing follows the current
                    // culture.
                    DateTime fech = Convert.ToDateTime(dtKardex.Rows[0]["fecha_factura"].ToString());
                    string estado = "A";

                    // Movement type and cause are fixed for dispensations and do not come from the
                    // input tables.
                    string tipo_mov = "STRASPASOS";
                    string TipoCausa = "STRASPASTF";
                    // The reference text includes the prescription code from the first
                    // dispensation header row, so that header must have a row whenever kardex rows
                    // exist.
                    string textoReferencia = "REF. SALIDA DISPENSACION " + id_mov_dispensacion + ": " + dtMovInve.Rows[0]["dmc_codigo_receta"].ToString();

                    eventLog.WriteEntry("Despues numDocOficina", EventLogEntryType.Warning);

                    // The invoice total is passed on as the movement amount.
                    decimal TOTALFACT = Convert.ToDecimal(dtKardex.Rows[0]["totalfactura"]);

                    LD_Devoluciones ldDev = new LD_Devoluciones("PUNTOVENTA", "CONPVEASY");
                    DataTable dtSerie = ldDev.ObtenerCodDevolucion();

                    //NUMERO SERIE
                    string serie_factura = id_mov_dispensacion;

                    //TABLA
                    string textoTabla = "tbl_DispensacionMedicinaCab";

                    // Unlike the transfer, the series here is padded from the movement number
                    // itself. For example, 123 gives compania + "STRASPASOS" + sucursal + oficina
                    // + "0000123".
                    long idsecuencial = krdex.SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipo_mov);
                    string serie = compania + tipo_mov + sucursal + oficina + idsecuencial.ToString().Trim().PadLeft(7, '0');

                    eventLog.WriteEntry("Antes de llamar funcion  ingresarjardex", EventLogEntryType.Warning);
                    // The approved articles from table 3 supply the detail lines, and the
                    // dispensation table name is passed in the observations position.
                    ingresarjardex(serie, dtArticuloSolicitudAprob, ref dtNuevaCabecera, ref dtNuevoDetalle, compania, sucursal, oficina, idbodega, idsecuencial.ToString(), TOTALFACT, fech, codCajaRegistrador, moneda, centro_costo, usuario, numero_idcliente, tipo_idcliente, nombre_razon, tipo_mov, estado, TipoCausa, textoReferencia, serie_factura, textoTabla, "");

                    eventLog.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                    //PARAMETRO: booActivo
                    DataSet ds = krdex.TablasKardex(dtNuevaCabecera.Copy(), dtNuevoDetalle.Copy(), false, oficina, idbodega, compania, sucursal, true);

                    eventLog.WriteEntry("Objeto Kardex" + ds.Tables.Count.ToString(), EventLogEntryType.Warning);
                    DataTable dtExistencias = new DataTable("dtExistencias");
                    // There is no COMPDIR exception here, so any negative balance aborts the whole
                    // dispensation.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataTable dtExistenciasValidar = new DataTable("dtExistencias");
                        for (int i = 0; i < ds.Tables.Count; i++)
                        {
                            if (i == 2)
                                dtExistencias = ds.Tables[i].Copy();
                            if (i == 3)
                                dtExistenciasValidar = ds.Tables[i].Copy();

                        }
                        //Validacion de negativos en existencias.
                        eventLog.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);
                        dtExistenciasValidar.DefaultView.RowFilter = "existencias < 0";
                        DataTable dtvalidarexist = dtExistenciasValidar.DefaultView.ToTable();
                        eventLog.WriteEntry("Después de asignar DataSet " + ds.Tables.Count.ToString(), EventLogEntryType.Warning);
                        if (dtvalidarexist.Rows.Count == 0)
                        {
                            for (int i = 0; i < ds.Tables.Count; i++)
                            {
                                if (ds.Tables[i] != null)
                                    Grabar(ds.Tables[i]);
                            }
                        }
                        else
                        {
                            //NO alcanza para llenar planificaciones
                            eventLog.WriteEntry("Tiene Negativos", EventLogEntryType.Warning);
                            if (trans != null)
                                trans.Rollback();
                            // The rollback also covers the dispensation and promotion tables
                            // already passed to Grabar above.
                            return false;
                        }
                    }
                    else
                    {
                        eventLog.WriteEntry("Error, TablasKardex con respuesta null", EventLogEntryType.Error);
                        if (trans != null)
                            trans.Rollback();
                        return false;
                    }
                    #endregion

                }

                // Reached only when there are no kardex rows or the kardex tables were all saved.
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                if (trSD != null)
                    trSD.Rollback();

                eventLog.WriteEntry("Error: " + ex.Message, EventLogEntryType.Warning);

                // The original exception is kept as the inner exception of the EasyExcepcion.
                throw new EasyExcepcion("Error al Guardar la receta: ", ex);
            }
            finally
            {
                if (trans != null)
                {
                    if (trans.Connection != null)
                        trans.Connection.Close();
                    trans = null;
                }

                if (trSD != null)
                {
                    if (trSD.Connection != null)
                        trSD.Connection.Close();
                    trSD = null;
                }


            }

        }

        #region Métodos

        /// <summary>
        /// Fills one kardex header row and one detail row per row of dtdet. Whatever tables the
        /// caller passes by ref are replaced with fresh empty structures from krdex, so krdex must
        /// already be set. Header and details share numMovimiento as num_mov and the same reference
        /// text. tipoDocumento is written to tipo_documento, while the header estado is always A
        /// and every detail estado is ACTIVO.
        /// </summary>
        public void ingresarjardexDispensacion(string serie_factura, DataTable dtdet, ref DataTable dtCabMovInv, ref DataTable dtDetMovInv, string compania, string sucursal, string oficina, string idbodega, string numMovimiento, decimal TOTALFACT, DateTime fech, int codCajaRegistrador, string moneda, string centro_costo, string usuario, string numero_idcliente, string tipo_idcliente, string nombre_razon, string tipo_mov, string tipoDocumento, string TipoCausa, string textoReferencia, string numDocOficina, string observaciones, string idbodegadestino)
        {
            dtCabMovInv = krdex.crearCabeceraK();
            dtDetMovInv = krdex.crearDetalleK();

            DataRow rdr_k = dtCabMovInv.NewRow();
            rdr_k["compania"] = compania;
            rdr_k["sucursal"] = sucursal;
            rdr_k["oficina"] = oficina;
            rdr_k["tipo_mov"] = tipo_mov;
            rdr_k["num_mov"] = numMovimiento;
            rdr_k["fecha_mov"] = fech;
            // The reference joins three values with spaces: nombre_razon "N", textoReferencia
            // "REF" and serie_factura "S1" give "N REF S1".
            rdr_k["tx_referencia"] = nombre_razon + " " + textoReferencia + " " + serie_factura;
            rdr_k["tipo_idcliente"] = tipo_idcliente;
            rdr_k["numero_idcliente"] = numero_idcliente;
            rdr_k["tipo_documento"] = tipoDocumento;
            // The document number repeats the movement number.
            rdr_k["num_documento"] = numMovimiento;
            rdr_k["monto"] = TOTALFACT;
            rdr_k["idbodega"] = idbodega;
            rdr_k["contabilizado"] = null;
            rdr_k["fechacontabilizacion"] = DBNull.Value;
            rdr_k["tipocomprobante"] = null;
            rdr_k["numerocomprobante"] = DBNull.Value;
            rdr_k["estacionid"] = codCajaRegistrador;
            rdr_k["userid"] = usuario;
            rdr_k["fecharegistro"] = fech;
            rdr_k["fecha_ingreso_aduana"] = DBNull.Value;
            rdr_k["dui"] = null;
            rdr_k["orden_compra"] = "";
            rdr_k["factura_exterior"] = "";
            rdr_k["numero_referencia"] = null;
            rdr_k["fecha_vencimiento_pago"] = DBNull.Value;
            rdr_k["fecha_pago"] = DBNull.Value;
            // The destination warehouse is set only on the header; each detail line gets null.
            rdr_k["idbodegadestino"] = idbodegadestino;
            rdr_k["tipo_mov_prod"] = null;
            rdr_k["num_mov_prod"] = DBNull.Value;
            rdr_k["excedente"] = DBNull.Value;
            rdr_k["tipo_mov_exc"] = null;
            rdr_k["num_mov_exc"] = DBNull.Value;
            rdr_k["ctcosto"] = centro_costo;
            rdr_k["cuenta_motivo"] = null;
            rdr_k["estado"] = "A";
            rdr_k["seriefactura"] = "";
            rdr_k["noautorizacionsri"] = "";
            rdr_k["tipo_doc_inv"] = "";
            // numDocOficina goes to numero_doc_inv, and serie_factura fills serie_factura while
            // seriefactura stays empty.
            rdr_k["numero_doc_inv"] = numDocOficina;
            rdr_k["tipo_doc_exterior"] = "";
            rdr_k["serie_factura"] = serie_factura;
            rdr_k["tipo_causa"] = TipoCausa;
            rdr_k["sucursalasiento"] = sucursal;
            rdr_k["oficinaasiento"] = oficina;
            rdr_k["ctcostoasiento"] = centro_costo;
            rdr_k["observaciones"] = observaciones;
            dtCabMovInv.Rows.Add(rdr_k);
            // Detail rows get consecutive numbers starting at this sequence value. With 500 and
            // three rows they get 500, 501 and 502, while secuencial runs 0, 1 and 2.
            long idsecuencial = krdex.SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
            long cant = 0, cantDev = 0;
            for (int i = 0; i < dtdet.Rows.Count; i++)
            {
                rdr_k = dtDetMovInv.NewRow();
                rdr_k["compania"] = compania;
                rdr_k["sucursal"] = sucursal;
                rdr_k["oficina"] = oficina;
                rdr_k["tipo_mov"] = tipo_mov;
                rdr_k["num_mov"] = numMovimiento;
                rdr_k["codigo_producto"] = dtdet.Rows[i]["codigo_producto"];
                rdr_k["secuencial"] = i;
                rdr_k["fecha_mov"] = fech;

                // When Observacion_det holds a '+', the whole number after the first '+' is added
                // to cantidad, so cantidad 10 with "BONO+2" gives 12. Text after the '+' that is
                // not a whole number throws FormatException.
                if (dtdet.Columns.Contains("Observacion_det") && dtdet.Rows[i]["Observacion_det"].ToString().Contains("+") && dtdet.Columns.Contains("cantidad"))
                {
                    int pos = dtdet.Rows[i]["Observacion_det"].ToString().IndexOf('+');
                    rdr_k["cantidad"] = long.Parse(dtdet.Rows[i]["cantidad"].ToString()) + long.Parse(dtdet.Rows[i]["Observacion_det"].ToString().Substring(pos + 1));
                }
                else if (dtdet.Columns.Contains("cantidad"))
                    rdr_k["cantidad"] = long.Parse(dtdet.Rows[i]["cantidad"].ToString());
                else
                {
                    //Temporal, NC para cuando no hay cantidad, no deben viajar mas el valor_convertido cuando se habla de NC
                    cant = long.Parse(dtdet.Rows[i]["VALOR_CONVERTIDO"].ToString());
                    // Both VALOR_CONVERTIDO and VALOR_CONVERTIDO_DEV must hold whole numbers.
                    cantDev = long.Parse(dtdet.Rows[i]["VALOR_CONVERTIDO_DEV"].ToString());
                    // This picks the larger of the two quantities: 5 and 2 give 5, 3 and 3 give 3,
                    // and 2 and 4 give 4.
                    if (cant - cantDev > 0)
                        rdr_k["cantidad"] = cant;
                    else
                        rdr_k["cantidad"] = cantDev;
                }

                // Without a precio column each line is priced at 0.01, and its costo_inv below is
                // 0.
                if (dtdet.Columns.Contains("precio"))
                    rdr_k["precio"] = Convert.ToDecimal(dtdet.Rows[i]["precio"].ToString());
                else
                    rdr_k["precio"] = 0.01;

                // Each line repeats the header's reference text.
                rdr_k["tx_referencia"] = nombre_razon + " " + textoReferencia + " " + serie_factura;
                rdr_k["moneda"] = moneda;
                rdr_k["idbodega"] = idbodega;
                rdr_k["estacionid"] = codCajaRegistrador;
                rdr_k["userid"] = usuario;
                rdr_k["fechaingreso"] = fech;
                rdr_k["fob"] = DBNull.Value;
                rdr_k["flete"] = DBNull.Value;
                rdr_k["otros_costos_importacion"] = DBNull.Value;
                rdr_k["costo_importacion_unitario"] = DBNull.Value;
                rdr_k["idbodegadestino"] = null;
                rdr_k["saldoexistencias"] = DBNull.Value;
                // The cost fields are set to zero here; only costo_inv below is derived from the
                // input.
                rdr_k["costopromedio"] = 0;
                rdr_k["otros_gastos_nacionalizacion"] = DBNull.Value;
                // This is the per-line value from the sequence obtained before the loop.
                rdr_k["numerosecuencialmovimiento"] = idsecuencial;
                rdr_k["iva_unitario"] = 0;
                rdr_k["tbl_movinvent"] = 0;
                rdr_k["cantidad_total"] = 0;
                rdr_k["estado"] = "ACTIVO";
                rdr_k["ice_unitario"] = 0;
                rdr_k["serie_factura"] = serie_factura;
                rdr_k["tipo_causa"] = TipoCausa;
                rdr_k["entero"] = 0;
                rdr_k["fraccion"] = 0;
                // costo_inv uses the raw cantidad column, not the quantity adjusted above. For
                // example cantidad 10, "+2" and precio 1.50 still give 15.00. Without a cantidad
                // column it uses the quantity chosen above.
                if (dtdet.Columns.Contains("precio"))
                    rdr_k["costo_inv"] = (dtdet.Columns.Contains("cantidad") ? long.Parse(dtdet.Rows[i]["cantidad"].ToString()) : Convert.ToInt64(rdr_k["cantidad"])) * Convert.ToDecimal(dtdet.Rows[i]["precio"].ToString());
                else
                    rdr_k["costo_inv"] = 0;

                // Total and unit cost stay zero regardless of precio.
                rdr_k["costo_total"] = 0;
                rdr_k["costo_unitario"] = 0;
                dtDetMovInv.Rows.Add(rdr_k);

                // Advances the sequence so the next line gets the following number.
                idsecuencial++;
            }
        }
        #endregion

    }


}
