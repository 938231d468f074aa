/*
 * Routes cash-opening, advance, return and sales-report requests either to the LogicaNegocios_PV
 * classes in this process or to the ws_pventa web service. Almost every method reads
 * UbicacionLogicaNegocio: the exact text "LOCAL" calls the business class directly. Any other
 * value, null included, makes a new ws_pventaSoapClient and calls the matching remote operation
 * with the same arguments. The save methods first copy the caller's tables into a new DataSet so
 * they travel as one unit. Some remote calls point the client at another host first, taken from
 * sd_ipServidorF or IPFarmacia.
 */
using System;
using System.Data;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Both paths get the same oficina; remotely the operation name carries the
        /// LN_PlanInventario_ prefix.
        /// </summary>
        public System.Data.DataTable ObtenerPlanificacionesXDia(string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerPlanificacionesXDia(oficina);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerPlanificacionesXDia(oficina);
        }
        /// <summary>
        /// oficina and id_plan are forwarded as strings on both paths.
        /// </summary>
        public System.Data.DataTable ObtenerPlanFacturacion(string oficina, string id_plan)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerPlanFacturacion(oficina, id_plan);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerPlanFacturacion(oficina, id_plan);
        }
        /// <summary>
        /// TOP comes before Where, as in LN_PlanInventario, on both paths.
        /// </summary>
        public System.Data.DataTable ObtenerValorDescuento(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PlanInventario().ObtenerValorDescuento(TOP, Where);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PlanInventario_ObtenerValorDescuento(TOP, Where);
        }
        /// <summary>
        /// The LN_Promociones_ prefix in the public name tells it apart from the ObtenerFormaPago
        /// methods below, which go to LN_PuntoVenta.
        /// </summary>
        public System.Data.DataTable LN_Promociones_ObtenerFormasPago()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Promociones().ObtenerFormasPago();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Promociones_ObtenerFormasPago();
        }
        /// <summary>
        /// Remotely this maps to LN_Promociones_GuardarDevoluciones, while the overload with GR
        /// below uses LN_Promociones_GuardarDevolucionesGR. Locally both reach overloads of the
        /// same LN_Promociones method.
        /// </summary>
        public System.Data.DataTable GuardarDevoluciones(DataSet dsTablas)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return  new LogicaNegocios_PV.LN_Promociones().GuardarDevoluciones(dsTablas);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Promociones_GuardarDevoluciones(dsTablas);
        }
        // Parametro GR para saber si las devoluciones son de Forma de Pago GR
        public System.Data.DataTable GuardarDevoluciones(DataSet dsTablas, bool GR)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Promociones().GuardarDevoluciones(dsTablas, GR);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Promociones_GuardarDevolucionesGR(dsTablas, GR);
        }
        #region TARJETA REGALO
        /// <summary>
        /// Locally this reaches LN_Promociones.GuardarDevolucionesTR and remotely
        /// LN_Promociones_GuardarDevolucionesTR. The set is passed as received, with no copy made
        /// here.
        /// </summary>
        public System.Data.DataTable GuardarDevolucionesTR(DataSet dsTablas)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Promociones().GuardarDevolucionesTR(dsTablas);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Promociones_GuardarDevolucionesTR(dsTablas);
        }
        #endregion Tarjeta Regalo
        /// <summary>
        /// Packs 22 tables into a new DataSet "tablas" and sends it with the kardex set, the
        /// invoicing flag, the server and note strings and ipCliente(). Unlike guardarAperturaCaja
        /// it returns only a bool, with no result text.
        /// </summary>
        public bool guardarCruces(DataTable dtTipoPromocion, DataTable dtPromocionDerivada, DataSet dsKardex, DataTable dtNumFact, DataTable dtClientesAuxiliar, bool esFacturacion, DataTable dtConveniosFacts, DataTable dtMedicosFacturas, DataTable dtSecuencial, DataTable dtCabeceraXML, DataTable dtDetalles, DataTable dtFormasPagoXML, string stripServer, string notacred, DataTable dtFacturasCanjeMF, DataTable dtReimprCab, DataTable dtReimprDet, DataTable dtReimprMF, DataTable dtReimprFPago, DataTable dtReimprDSCTOS, DataTable PlanInv, DataTable PlanArt, DataTable PlanOfic, DataTable dtPlanFacturas, DataTable dtSaldosFacturas, DataTable dtCabRecetas)
        {
            // Each table is added as a Copy because a DataTable can belong to only one DataSet,
            // and a caller's table already held in another set would make Add throw. The copy also
            // keeps the caller's tables apart from what later happens to the set. The names must
            // be distinct, or Add throws DuplicateNameException, and a null table fails on Copy.
            DataSet dsTablas = new DataSet("tablas");
            dsTablas.Tables.Add(dtTipoPromocion.Copy());
            dsTablas.Tables.Add(dtPromocionDerivada.Copy());
            dsTablas.Tables.Add(dtNumFact.Copy());
            // The name is set on the caller's own table before copying, so the copy carries it and
            // the caller's table keeps the new name after the call.
            dtClientesAuxiliar.TableName = "dtClientesAuxiliar";
            dsTablas.Tables.Add(dtClientesAuxiliar.Copy());
            dsTablas.Tables.Add(dtConveniosFacts.Copy());
            dsTablas.Tables.Add(dtMedicosFacturas.Copy());
            dsTablas.Tables.Add(dtSecuencial.Copy());
            dsTablas.Tables.Add(dtCabeceraXML.Copy());
            dsTablas.Tables.Add(dtDetalles.Copy());
            dsTablas.Tables.Add(dtFormasPagoXML.Copy());
            dsTablas.Tables.Add(dtFacturasCanjeMF.Copy());
            dsTablas.Tables.Add(dtReimprCab.Copy());
            dsTablas.Tables.Add(dtReimprDet.Copy());
            dsTablas.Tables.Add(dtReimprMF.Copy());
            dsTablas.Tables.Add(dtReimprFPago.Copy());
            dsTablas.Tables.Add(dtReimprDSCTOS.Copy());
            dsTablas.Tables.Add(PlanInv.Copy());
            dsTablas.Tables.Add(PlanArt.Copy());
            dsTablas.Tables.Add(PlanOfic.Copy());
            dsTablas.Tables.Add(dtPlanFacturas.Copy());
            dsTablas.Tables.Add(dtSaldosFacturas.Copy());
            dsTablas.Tables.Add(dtCabRecetas.Copy());
            // ipCliente() is evaluated on either path and sent as the client ip argument; the
            // kardex DataSet goes as received, not copied.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Promociones().guardarCruces(dsTablas, dsKardex, esFacturacion, stripServer, notacred, ipCliente());
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Promociones_guardarCruces(dsTablas, dsKardex, esFacturacion, stripServer, notacred, ipCliente());
        }
        /// <summary>
        /// Returns resultadorecarga, the text that the guardarAperturaCaja overloads fill through
        /// their out or ref argument, so read it after such a call.
        /// </summary>
        public string GetResultadoRecarga()
        { return this.resultadorecarga; }

        /// <summary>
        /// Packs the same 22 tables as guardarCruces plus 13 more, 35 in all, into DataSet
        /// "tablas", then saves them with the kardex set through LN_Promociones locally or
        /// LN_Promociones_guardarAperturaCaja remotely. Locally the LN wrapper clears
        /// resultadorecarga to empty before its data-layer call. Remotely the ref argument sends
        /// the field's current value out and takes back what the service returns for it.
        /// </summary>
        public bool guardarAperturaCaja(DataTable dtTipoPromocion, DataTable dtPromocionDerivada, DataSet dsKardex, DataTable dtNumFact, DataTable dtClientesAuxiliar, bool esFacturacion, DataTable dtConveniosFacts, DataTable dtMedicosFacturas, DataTable dtSecuencial, DataTable dtCabeceraXML, DataTable dtDetalles, DataTable dtFormasPagoXML, string stripServer, string notacred, DataTable dtFacturasCanjeMF, DataTable dtReimprCab, DataTable dtReimprDet, DataTable dtReimprMF, DataTable dtReimprFPago, DataTable dtReimprDSCTOS, DataTable PlanInv, DataTable PlanArt, DataTable PlanOfic, DataTable dtPlanFacturas, DataTable dtSaldosFacturas, DataTable dtCabRecetas, DataTable dtFacPsicotropicos, DataTable dtFacVendedores, DataTable dtAutorizacionSalud, DataTable dtVentasNovartis, DataTable dtPV_PROMOCIONES_MOVPREMIOS, DataTable PV_PROMOCIONES_FAC_SOLIDARIA, DataTable PV_FacturaRecetaElectronica, DataTable dtRecetaElectronicaDet, DataTable dtPV_PromocionesMovimientoBoletos, DataTable dtPV_PromocionesDescuentoPromocional, DataTable dtPV_PromocionesRecargasGanadas, DataTable dtPV_PAR_PromocionesPines, DataTable dtPV_PromocionesVentasCliente)
        {
            DataSet dsTablas = new DataSet("tablas");
            dsTablas.Tables.Add(dtTipoPromocion.Copy());
            dsTablas.Tables.Add(dtPromocionDerivada.Copy());
            dsTablas.Tables.Add(dtNumFact.Copy());
            // As in guardarCruces, the caller's own table is renamed, not just the copy.
            dtClientesAuxiliar.TableName = "dtClientesAuxiliar";
            dsTablas.Tables.Add(dtClientesAuxiliar.Copy());
            dsTablas.Tables.Add(dtConveniosFacts.Copy());
            dsTablas.Tables.Add(dtMedicosFacturas.Copy());
            dsTablas.Tables.Add(dtSecuencial.Copy());
            dsTablas.Tables.Add(dtCabeceraXML.Copy());
            dsTablas.Tables.Add(dtDetalles.Copy());
            dsTablas.Tables.Add(dtFormasPagoXML.Copy());
            dsTablas.Tables.Add(dtFacturasCanjeMF.Copy());
            dsTablas.Tables.Add(dtReimprCab.Copy());
            dsTablas.Tables.Add(dtReimprDet.Copy());
            dsTablas.Tables.Add(dtReimprMF.Copy());
            dsTablas.Tables.Add(dtReimprFPago.Copy());
            dsTablas.Tables.Add(dtReimprDSCTOS.Copy());
            dsTablas.Tables.Add(PlanInv.Copy());
            dsTablas.Tables.Add(PlanArt.Copy());
            dsTablas.Tables.Add(PlanOfic.Copy());
            dsTablas.Tables.Add(dtPlanFacturas.Copy());
            dsTablas.Tables.Add(dtSaldosFacturas.Copy());
            dsTablas.Tables.Add(dtCabRecetas.Copy());
            dsTablas.Tables.Add(dtFacPsicotropicos.Copy());
            dsTablas.Tables.Add(dtFacVendedores.Copy());
            dsTablas.Tables.Add(dtAutorizacionSalud.Copy());
            dsTablas.Tables.Add(dtVentasNovartis.Copy());
            dsTablas.Tables.Add(dtPV_PROMOCIONES_MOVPREMIOS.Copy());
            dsTablas.Tables.Add(PV_PROMOCIONES_FAC_SOLIDARIA.Copy());
            dsTablas.Tables.Add(PV_FacturaRecetaElectronica.Copy());
            dsTablas.Tables.Add(dtRecetaElectronicaDet.Copy());
            dsTablas.Tables.Add(dtPV_PromocionesMovimientoBoletos.Copy());
            dsTablas.Tables.Add(dtPV_PromocionesDescuentoPromocional.Copy());
            dsTablas.Tables.Add(dtPV_PromocionesRecargasGanadas.Copy());
            dsTablas.Tables.Add(dtPV_PAR_PromocionesPines.Copy());
            dsTablas.Tables.Add(dtPV_PromocionesVentasCliente.Copy());
            // resultadorecarga is passed by out locally and by ref remotely, so on both paths it
            // holds the text of this save once the call returns.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Promociones().guardarAperturaCaja(dsTablas, dsKardex, esFacturacion, stripServer, notacred, ipCliente(), out resultadorecarga);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Promociones_guardarAperturaCaja(dsTablas, dsKardex, esFacturacion, stripServer, notacred, ipCliente(), ref resultadorecarga);
        }

        /// <summary>
        /// Gathers the same 35 tables as the overload above in dsTablas1, followed by a copy of
        /// every table in the extra dsTablas set. The extra set also decides which save runs: a
        /// table named exactly "tbl_TarjetaRegaloSaldo" with at least one row selects the gift-card
        /// save, and otherwise the promotion save is used.
        /// </summary>
        public bool guardarAperturaCaja(DataTable dtTipoPromocion, DataTable dtPromocionDerivada, DataSet dsKardex, DataTable dtNumFact, DataTable dtClientesAuxiliar, bool esFacturacion, DataTable dtConveniosFacts, DataTable dtMedicosFacturas, DataTable dtSecuencial, DataTable dtCabeceraXML, DataTable dtDetalles, DataTable dtFormasPagoXML, string stripServer, string notacred, DataTable dtFacturasCanjeMF, DataTable dtReimprCab, DataTable dtReimprDet, DataTable dtReimprMF, DataTable dtReimprFPago, DataTable dtReimprDSCTOS, DataTable PlanInv, DataTable PlanArt, DataTable PlanOfic, DataTable dtPlanFacturas, DataTable dtSaldosFacturas, DataTable dtCabRecetas, DataTable dtFacPsicotropicos, DataTable dtFacVendedores, DataTable dtAutorizacionSalud, DataTable dtVentasNovartis, DataTable dtPV_PROMOCIONES_MOVPREMIOS, DataTable PV_PROMOCIONES_FAC_SOLIDARIA, DataTable PV_FacturaRecetaElectronica, DataTable dtRecetaElectronicaDet, DataTable dtPV_PromocionesMovimientoBoletos, DataTable dtPV_PromocionesDescuentoPromocional, DataTable dtPV_PromocionesRecargasGanadas, DataTable dtPV_PAR_PromocionesPines, DataTable dtPV_PromocionesVentasCliente, DataSet dsTablas)
        {
            // A second DataSet is needed because dsTablas belongs to the caller, and its tables
            // are appended here as copies next to the 35 fixed ones.
            DataSet dsTablas1 = new DataSet("tablas");
            dsTablas1.Tables.Add(dtTipoPromocion.Copy());
            dsTablas1.Tables.Add(dtPromocionDerivada.Copy());
            dsTablas1.Tables.Add(dtNumFact.Copy());
            dtClientesAuxiliar.TableName = "dtClientesAuxiliar";
            dsTablas1.Tables.Add(dtClientesAuxiliar.Copy());
            dsTablas1.Tables.Add(dtConveniosFacts.Copy());
            dsTablas1.Tables.Add(dtMedicosFacturas.Copy());
            dsTablas1.Tables.Add(dtSecuencial.Copy());
            dsTablas1.Tables.Add(dtCabeceraXML.Copy());
            dsTablas1.Tables.Add(dtDetalles.Copy());
            dsTablas1.Tables.Add(dtFormasPagoXML.Copy());
            dsTablas1.Tables.Add(dtFacturasCanjeMF.Copy());
            dsTablas1.Tables.Add(dtReimprCab.Copy());
            dsTablas1.Tables.Add(dtReimprDet.Copy());
            dsTablas1.Tables.Add(dtReimprMF.Copy());
            dsTablas1.Tables.Add(dtReimprFPago.Copy());
            dsTablas1.Tables.Add(dtReimprDSCTOS.Copy());
            dsTablas1.Tables.Add(PlanInv.Copy());
            dsTablas1.Tables.Add(PlanArt.Copy());
            dsTablas1.Tables.Add(PlanOfic.Copy());
            dsTablas1.Tables.Add(dtPlanFacturas.Copy());
            dsTablas1.Tables.Add(dtSaldosFacturas.Copy());
            dsTablas1.Tables.Add(dtCabRecetas.Copy());
            dsTablas1.Tables.Add(dtFacPsicotropicos.Copy());
            dsTablas1.Tables.Add(dtFacVendedores.Copy());
            dsTablas1.Tables.Add(dtAutorizacionSalud.Copy());
            dsTablas1.Tables.Add(dtVentasNovartis.Copy());
            dsTablas1.Tables.Add(dtPV_PROMOCIONES_MOVPREMIOS.Copy());
            dsTablas1.Tables.Add(PV_PROMOCIONES_FAC_SOLIDARIA.Copy());
            dsTablas1.Tables.Add(PV_FacturaRecetaElectronica.Copy());
            dsTablas1.Tables.Add(dtRecetaElectronicaDet.Copy());
            dsTablas1.Tables.Add(dtPV_PromocionesMovimientoBoletos.Copy());
            dsTablas1.Tables.Add(dtPV_PromocionesDescuentoPromocional.Copy());
            dsTablas1.Tables.Add(dtPV_PromocionesRecargasGanadas.Copy());
            dsTablas1.Tables.Add(dtPV_PAR_PromocionesPines.Copy());
            dsTablas1.Tables.Add(dtPV_PromocionesVentasCliente.Copy());

            // Starts false, so a set without that table, or with it but empty, takes the promotion
            // path. For example, tbl_TarjetaRegaloSaldo with 2 rows sets it true, while with 0
            // rows it stays false.
            bool hay_tarjetaregalo = false;
            foreach (DataTable dt in dsTablas.Tables)
            {
                // Equals compares ordinally and with case, so "TBL_TarjetaRegaloSaldo" would not
                // match and would be copied without setting the flag.
                if (dt.TableName.Equals("tbl_TarjetaRegaloSaldo"))
                {
                    if (dt != null && dt.Rows.Count > 0)
                        hay_tarjetaregalo = true;
                }
                // Every table of dsTablas is copied, the flag table included, so the save receives
                // it either way. A name that repeats one of the 35 fixed tables makes Add throw
                // DuplicateNameException.
                dsTablas1.Tables.Add(dt.Copy());
            }



            // On the gift-card branch only the tables, the kardex set and resultadorecarga are
            // sent. esFacturacion, stripServer and notacred are not passed, and ipCliente() is not
            // even called.
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                if (hay_tarjetaregalo)
                    return new LogicaNegocios_PV.LN_TarjetaRegalo().guardarAperturaCaja(dsTablas1, dsKardex, out resultadorecarga);
                else
                    return new LogicaNegocios_PV.LN_Promociones().guardarAperturaCaja(dsTablas1, dsKardex, esFacturacion, stripServer, notacred, ipCliente(), out resultadorecarga);
            }
            else
            {
                // Remotely the same choice is made between LN_TR_guardarAperturaCaja and
                // LN_Promociones_guardarAperturaCaja, with resultadorecarga passed by ref.
                if (hay_tarjetaregalo)
                    return new ws_pventa.ws_pventaSoapClient().LN_TR_guardarAperturaCaja(dsTablas1, dsKardex, ref resultadorecarga);
                else
                    return new ws_pventa.ws_pventaSoapClient().LN_Promociones_guardarAperturaCaja(dsTablas1, dsKardex, esFacturacion, stripServer, notacred, ipCliente(), ref resultadorecarga);
            }
        }


        /// <summary>
        /// Remote advance operations here carry the ADMPVP_RC_ prefix, while locally they reach
        /// LN_PuntoVenta; the remote name is spelled sacaravancesdet in lowercase.
        /// </summary>
        public System.Data.DataTable sacarAvancesdet(string idavance)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().sacarAvancesdet(idavance);
            else
                return new ws_pventa.ws_pventaSoapClient().ADMPVP_RC_sacaravancesdet(idavance);

        }
        /// <summary>
        /// Método para obtener los estados de los avances en punto de venta
        /// </summary>
        public System.Data.DataTable estados()
        {
            // Takes no argument; each call makes a new LN_PuntoVenta or a new client, so nothing
            // is cached.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().estados();
            else
                return new ws_pventa.ws_pventaSoapClient().ADMPVP_RC_estados();
        }

        /// <summary>
        /// Método para obtener el encabezado de los avances en punto de venta
        /// </summary>
        public System.Data.DataTable sacarAvancescab(string idAvance, string descripcion)
        {
            // The public name sacarAvancescab maps to LN_PuntoVenta.sacaravancescab locally and to
            // ADMPVP_RC_sacaravancescab remotely, with different capitals.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().sacaravancescab(idAvance, descripcion);
            else
                return new ws_pventa.ws_pventaSoapClient().ADMPVP_RC_sacaravancescab(idAvance, descripcion);
        }
        /// <summary>
        /// Método que trae las oficinas de cobro y pago
        /// </summary>
        public System.Data.DataTable sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo)
        {
            // All six filters go on unchanged and in the same order, locally and remotely.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().sacaroficinas(sucursal, oficina, descripcion, provincia, canton, tipo);
            else
                return new ws_pventa.ws_pventaSoapClient().ADMPVP_RC_sacaroficinas(sucursal, oficina, descripcion, provincia, canton, tipo);
        }
        /// <summary>
        /// Método que trae las oficinas de acuerdo a los filtros de de fecha inicio fecha final y oficina
        /// </summary>
        public System.Data.DataTable sacaroficinasavances(string fechainicio, string fechafin, string idavance)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().sacaroficinasavances(fechainicio, fechafin, idavance);
            else
                return new ws_pventa.ws_pventaSoapClient().ADMPVP_RC_sacaroficinasavances(fechainicio, fechafin, idavance);
        }
        /// <summary>
        /// The string reply is returned without conversion on either path.
        /// </summary>
        public string sacarultimoidavance()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().sacarultimoidavance();
            else
                return new ws_pventa.ws_pventaSoapClient().ADMPVP_RC_sacarultimoidavance();

        }
        /// <summary>
        /// The header and detail tables go on as the same objects; they are not copied into a
        /// DataSet as the apertura saves do.
        /// </summary>
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().grabar(dtTableCab, dtTableDet);
            else
                return new ws_pventa.ws_pventaSoapClient().ADMPVP_RC_grabar(dtTableCab, dtTableDet);

        }
        /// <summary>
        /// Obtiene los datos de denominaciones en caja
        /// </summary>
        public System.Data.DataTable ObtenerDenominacion()
        {
            // The remote name LN_PuntoVenta_ObtenerDenominacion follows the LN_PuntoVenta_ pattern
            // used by most operations below.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerDenominacion();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerDenominacion();
        }

        /// <summary>
        /// Returns the text from whichever side is used: this process's
        /// LN_PuntoVenta.ObtenerConexion, or the web service's LN_PuntoVenta_ObtenerConexion.
        /// </summary>
        public string LN_PuntoVenta_ObtenerConexion()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerConexion();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerConexion();
        }

        public System.Data.DataTable ObtenerEstructura(string TIPO, string oficina, string sucursal, string fecha, string usuario){
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerEstructura(TIPO,oficina,sucursal,fecha,usuario);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerEstructura(TIPO,oficina,sucursal,fecha,usuario);
        
        }
        public System.Data.DataTable ObtenerCabAvances(string fechaInic, string fechaFin, string sucursal, string oficina)
        { 
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerCabAvances(fechaInic, fechaFin, sucursal, oficina);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerCabAvances(fechaInic, fechaFin, sucursal, oficina);
        }
        public System.Data.DataTable ObtenerResumenDiarioVentas(string fechaInic, string fechaFin, string sucursal, string oficina)
        { 
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerResumenDiarioVentas(fechaInic,fechaFin, sucursal, oficina);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerResumenDiarioVentas(fechaInic,fechaFin, sucursal, oficina);
        }
        /// <summary>
        /// Both paths receive the same six string values: date range, branch, office, product list
        /// and user.
        /// </summary>
        public System.Data.DataTable ObtenerVentasPines(string fechaInic, string fechaFin, string sucursal, string oficina, string prods, string usuario,int codCajaReg)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerVentasPines(fechaInic, fechaFin, sucursal, oficina, prods, usuario);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerVentasPines(fechaInic, fechaFin, sucursal, oficina, prods,usuario);
        }
        public System.Data.DataTable ObtenerProdsPines()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerProdsPines();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerProdsPines();
        }

        /// <summary>
        /// Builds DataSet "AperturaCaja" from copies of the five tables, in the order header,
        /// detail, closing, details and invoice value, and sends it whole. The copies leave the
        /// caller's tables free to stay in their own sets, and the names must differ or Add throws
        /// DuplicateNameException.
        /// </summary>
        public bool guardarAperturaCaja(DataTable dtCabApertura, DataTable dtDetApertura, DataTable dtCierreCaja, DataTable dtDetalles, DataTable dtvalFactura) {
            DataSet dsTablas = new DataSet("AperturaCaja");
            dsTablas.Tables.Add(dtCabApertura.Copy());            
            dsTablas.Tables.Add(dtDetApertura.Copy());
            dsTablas.Tables.Add(dtCierreCaja.Copy());              
              dsTablas.Tables.Add(dtDetalles.Copy());
              dsTablas.Tables.Add(dtvalFactura.Copy());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().guardarAperturaCaja(dsTablas);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_guardarAperturaCaja(dsTablas);
        }

        /// <summary>
        /// Always uses the web service, whatever UbicacionLogicaNegocio holds. It builds an EXECUTE
        /// text for the stored procedure pa_RegularizarAperturaCaja and runs it through
        /// EjecutarConsultaNombreTabla, passing tbl_RegularizarAperturaCaja as the table name.
        /// </summary>
        public System.Data.DataTable CAJA_RegularizarAperturaCaja(string usuario, string oficina)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            // Each argument becomes a quoted literal: null turns into empty text, and every single
            // quote is doubled so it stays inside the literal. For example, usuario ab'c with
            // oficina 01 gives the arguments 'ab''c', '01'.
            string sql = "EXECUTE MovimientosBovedaCaja.mbc.pa_RegularizarAperturaCaja '" + (usuario ?? "").Replace("'", "''") + "', '" + (oficina ?? "").Replace("'", "''") + "'";
            return ws.EjecutarConsultaNombreTabla(sql, "tbl_RegularizarAperturaCaja");
        }

        /// <summary>
        /// Follows the same pattern as CAJA_RegularizarAperturaCaja, always remote, for
        /// pa_RegularizarUltimoAvance with the table name tbl_RegularizarUltimoAvance.
        /// </summary>
        public System.Data.DataTable CAJA_RegularizarUltimoAvance(string usuario, string oficina)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            // The same null-to-empty step and quote doubling are applied to both values before
            // they are placed in the EXECUTE text.
            string sql = "EXECUTE MovimientosBovedaCaja.mbc.pa_RegularizarUltimoAvance '" + (usuario ?? "").Replace("'", "''") + "', '" + (oficina ?? "").Replace("'", "''") + "'";
            return ws.EjecutarConsultaNombreTabla(sql, "tbl_RegularizarUltimoAvance");
        }

        /// <summary>
        /// Wraps a copy of the one detail table in DataSet "BORRAR_APERTURA", because both paths
        /// take a DataSet rather than a table.
        /// </summary>
        public bool borrarDetallesAperturaCaja(DataTable dtDetApertura)
        {
            DataSet dsTablas = new DataSet("BORRAR_APERTURA");
            dsTablas.Tables.Add(dtDetApertura.Copy());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().borrarDetallesAperturaCaja(dsTablas);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_borrarDetallesAperturaCaja(dsTablas);
        }

        /// <summary>
        /// The long comes back unconverted from either path.
        /// </summary>
        public long ObtenerCodigo() {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerCodigo();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerCodigo();
        }
        /// <summary>
        /// Takes the same five arguments as ObtenerAvances and forwards them in the same order on
        /// both paths.
        /// </summary>
        public System.Data.DataTable EstadoCaja(string oficina, string sucursal, string fecha, string usuario, int codCaja) {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().EstadoCaja(oficina, sucursal, fecha, usuario, codCaja);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_EstadoCaja(oficina, sucursal, fecha, usuario, codCaja);
        }
        public System.Data.DataTable ObtenerAvances(string oficina, string sucursal, string fecha, string usuario, int codCaja) {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerAvances(oficina, sucursal, fecha, usuario, codCaja);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerAvances(oficina, sucursal, fecha, usuario, codCaja);
        }
        /// <summary>
        /// The long id of a cash opening goes unchanged to both paths.
        /// </summary>
        public System.Data.DataTable ObtenerDetallesAvances(long IDAPERTURACAJA){
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerDetallesAvances(IDAPERTURACAJA);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerDetallesAvances(IDAPERTURACAJA);
        }


        /// <summary>
        /// Both paths get fechaInic, fechaFin, sucursal, oficina and usuario, in that order.
        /// </summary>
        public System.Data.DataTable ObtenerVentasDiarias(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerVentasDiarias(fechaInic, fechaFin, sucursal, oficina, usuario);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerVentasDiarias(fechaInic, fechaFin, sucursal, oficina, usuario);
        }

        #region FORMA PAGO 1
        /// <summary>
        /// Locally this reaches LN_PuntoVenta.ObtenerFormaPago(Where, Oficina); remotely the
        /// operation is LN_PuntoVenta_ObtenerFormaPago2.
        /// </summary>
        public System.Data.DataTable ObtenerFormaPago2(string Where, string Oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerFormaPago(Where, Oficina);
            else
            {
                // When SD_esPedido is true, the client is sent over http to the host in
                // sd_ipServidorF, with the fixed /ws_puntoventa/ws_pventa.asmx path; otherwise the
                // client's configured endpoint is used.
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
                    // The address is replaced before the call is made, so this request goes to
                    // that host. The client is new each time, so the change affects no other call.
                    obj.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return obj.LN_PuntoVenta_ObtenerFormaPago2(Where, Oficina);
                }
                else
                {
                    ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
                    return obj.LN_PuntoVenta_ObtenerFormaPago2(Where, Oficina);
                }
            }
        }
        #endregion Frorma Pago 1

        #region Grid Productos
        /// <summary>
        /// Unlike ObtenerBarrasDescSinCon and the ObtenerFormaPago methods, the remote call here
        /// always uses the configured endpoint, whatever SD_esPedido holds.
        /// </summary>
        public System.Data.DataTable ObtenerBarrasDesc(string Oficina, string Sucursal)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerBarrasDesc(Oficina, Sucursal);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerBarrasDesc(Oficina, Sucursal);
        }

        public System.Data.DataTable ObtenerBarrasDescSinCon(string oficina, string Sucursal)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerBarrasDescSinCon(oficina, Sucursal);
            else
            {
                // Uses the same host switch as ObtenerFormaPago2: sd_ipServidorF when SD_esPedido
                // is true, and the configured endpoint otherwise.
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
                    obj.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return obj.LN_PuntoVenta_ObtenerBarrasDescSinCon(oficina, Sucursal);
                }
                else
                {
                    ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
                    return obj.LN_PuntoVenta_ObtenerBarrasDescSinCon(oficina, Sucursal);
                }
            }
        }
        #endregion

        public System.Data.DataTable ObtenerFormaPago(string Oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerFormaPago(Oficina);
            else
            {
                // Uses the same host switch as ObtenerFormaPago2, for the one-argument remote
                // operation LN_PuntoVenta_ObtenerFormaPago.
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
                    obj.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return obj.LN_PuntoVenta_ObtenerFormaPago(Oficina);
                }
                else
                {
                    ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
                    return obj.LN_PuntoVenta_ObtenerFormaPago(Oficina);
                }
            }
                
        }
        /// <summary>
        /// Always remote, whatever UbicacionLogicaNegocio holds; this method and
        /// ObtenerVentasConvSeg choose the host from UbicacionSistema and IPFarmacia instead.
        /// </summary>
        public System.Data.DataTable ObtenerVentasTarjetas(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario) {

            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            // The endpoint moves to IPFarmacia only when UbicacionSistema is not exactly
            // "FARMACIA" and IPFarmacia is not empty. For example, UbicacionSistema "MATRIZ" with
            // IPFarmacia "srv01" calls host srv01, while "FARMACIA" keeps the configured endpoint.
            // A null UbicacionSistema makes Equals throw NullReferenceException.
            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                obj.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            return obj.LN_PuntoVenta_ObtenerVentasTarjetas(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }

        public System.Data.DataTable ObtenerVentasConvSeg(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario, string formapago) {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            // Applies the same host rule as ObtenerVentasTarjetas, with formapago added as the
            // last remote argument.
            if (!UbicacionSistema.Equals("FARMACIA") && IPFarmacia != "")
                obj.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            return obj.LN_PuntoVenta_ObtenerVentasConvSeg(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario, formapago);
        }
    }
}
