/*
 * Forwards point-of-sale operations either to in-process business logic classes or to a SOAP web
 * service client. These cover cash box movements, deferred orders, electronic invoicing lookups,
 * saving a whole invoice, mobile payments, document pouches and electronic money setup. Three
 * fields of the partial class steer the routing: UbicacionSistema decides whether the client's
 * endpoint is rewritten to the host in IPFarmacia, UbicacionLogicaNegocio equal to "LOCAL" sends
 * the call to a LogicaNegocios_PV class instead of the service, and SD_esPedido redirects the
 * payment calls to sd_ipServidorF. Every method builds a fresh client or logic object per call, so
 * no connection is reused between calls. The electronic money section builds SQL text here and
 * sends it through the service's EjecutarConsultaNombreTabla.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Data;
using RestSharp;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        #region Cajas_ObtenerMovimientosApertura

        /// <summary>
        /// Always goes through the SOAP service and has no "LOCAL" branch. The result is copied
        /// from the service's array into a new List, so an empty array gives an empty list. A null
        /// array makes the foreach throw NullReferenceException.
        /// </summary>
        public List<ws_pventa.BC_MovimientosCaja_Cab> Cajas_ObtenerMovimientosApertura(string estadoCaja, string sucursal, string oficina, DateTime fechaApertura, DateTime fechaCierre)
        {
            // A new client per call means the endpoint change below affects only this call and
            // leaves the configured default address of other clients untouched.
            var webservice = new ws_pventa.ws_pventaSoapClient();
            List<ws_pventa.BC_MovimientosCaja_Cab> listaCabecera = new List<ws_pventa.BC_MovimientosCaja_Cab>();
            // string.Equals here is ordinal and case-sensitive, so "farmacia" or "FARMACIA " also
            // counts as not equal and triggers the rewrite. A null UbicacionSistema throws
            // NullReferenceException before any service call.
            if (!UbicacionSistema.Equals("FARMACIA"))
                webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            // Arguments reach the service in the same order as this method's parameters: estado,
            // sucursal, oficina, then the opening and closing dates.
            ws_pventa.BC_MovimientosCaja_Cab[] cabecera = webservice.Cajas_ObtenerMovimientosApertura(estadoCaja, sucursal, oficina, fechaApertura, fechaCierre);

            // Copies item by item into listaCabecera, which keeps the order the service returned.
            foreach (ws_pventa.BC_MovimientosCaja_Cab item in cabecera)
            {
                listaCabecera.Add(item);
            }
            return listaCabecera;
        }
        #endregion

        #region Cajas_ObtenerVentasCierreCajaGeneral

        /// <summary>
        /// Uses the same endpoint rule as the movement query and returns the service's decimal
        /// unchanged, with no rounding or conversion here.
        /// </summary>
        public decimal Cajas_ObtenerVentasCierreCajaGeneral(DateTime fechaApertura, DateTime fechaCierre, string sucursal, string oficina, string formaPago, string visualizaResumenV)
        {
            var webservice = new ws_pventa.ws_pventaSoapClient();

            if (!UbicacionSistema.Equals("FARMACIA"))
                webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            return webservice.Cajas_ObtenerVentasCierreCajaGeneral(fechaApertura, fechaCierre, sucursal, oficina, formaPago, visualizaResumenV);
        }

        #endregion

        #region Cajas_GuardarListCaja


        /// <summary>
        /// Still routed by UbicacionSistema, not by UbicacionLogicaNegocio, so even a "LOCAL" setup
        /// saves through the service.
        /// </summary>
        public ws_pventa.Response Cajas_GuardarListCaja(List<ws_pventa.BC_Cajas> BC_Cajas)
        {
            var webservice = new ws_pventa.ws_pventaSoapClient();

            if (!UbicacionSistema.Equals("FARMACIA"))
                webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            // The proxy takes an array, hence ToArray. A null list throws NullReferenceException
            // here, after the endpoint is set but before any network call.
            return webservice.Cajas_GuardarListCaja(BC_Cajas.ToArray());
        }

        #endregion

        #region Cajas_ObtenerTipoProcesosMovimiento

        /// <summary>
        /// Takes no filter and returns every relation row the service sends, again copied into a
        /// List with the same endpoint rule.
        /// </summary>
        public List<ws_pventa.BC_REL_TipoProcesoMovimientos> Cajas_ObtenerTipoProcesosMovimiento()
        {
            var webservice = new ws_pventa.ws_pventaSoapClient();
            List<ws_pventa.BC_REL_TipoProcesoMovimientos> listaDetalles = new List<ws_pventa.BC_REL_TipoProcesoMovimientos>();
            if (!UbicacionSistema.Equals("FARMACIA"))
                webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            ws_pventa.BC_REL_TipoProcesoMovimientos[] detalles = webservice.Cajas_ObtenerTipoProcesosMovimiento();

            foreach (ws_pventa.BC_REL_TipoProcesoMovimientos item in detalles)
            {
                listaDetalles.Add(item);
            }
            return listaDetalles;
        }

        #endregion

        #region Caja_ObtenerCustodioOficina

        /// <summary>
        /// The wrapper is named Caja_ but calls the service operation Cajas_ObtenerCustodioOficina,
        /// so searches for one name will not find the other.
        /// </summary>
        public List<ws_pventa.BC_PAR_Custodios> Caja_ObtenerCustodioOficina(string sucursal, string oficina)
        {
            var webservice = new ws_pventa.ws_pventaSoapClient();
            List<ws_pventa.BC_PAR_Custodios> listausuarios = new List<ws_pventa.BC_PAR_Custodios>();
            if (!UbicacionSistema.Equals("FARMACIA"))
                webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            ws_pventa.BC_PAR_Custodios[] usuarios = webservice.Cajas_ObtenerCustodioOficina(sucursal, oficina);

            foreach (ws_pventa.BC_PAR_Custodios item in usuarios)
            {
                listausuarios.Add(item);
            }
            return listausuarios;
        }

        #endregion

        #region  Caja_ObtenerDepositosFecha

        /// <summary>
        /// Same Caja_ versus Cajas_ naming difference as the custodian query. Only the date is
        /// sent, with no sucursal or oficina filter.
        /// </summary>
        public List<ws_pventa.BC_MovimientosBoveda_Cab> Caja_ObtenerDepositosFecha(DateTime fechaMovimiento)
        {
            var webservice = new ws_pventa.ws_pventaSoapClient();
            List<ws_pventa.BC_MovimientosBoveda_Cab> listacabecera = new List<ws_pventa.BC_MovimientosBoveda_Cab>();
            if (!UbicacionSistema.Equals("FARMACIA"))
                webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");

            ws_pventa.BC_MovimientosBoveda_Cab[] cabecera = webservice.Cajas_ObtenerDepositosFecha(fechaMovimiento);

            foreach (ws_pventa.BC_MovimientosBoveda_Cab item in cabecera)
            {
                listacabecera.Add(item);
            }
            return listacabecera;
        }

        #endregion

        #region PedidosFarmaciasCalravex
        /// <summary>
        /// From here on the choice is made by UbicacionLogicaNegocio with ==, which is null-safe: a
        /// null value simply takes the service branch. These service calls keep the client's
        /// configured default endpoint and are never redirected to IPFarmacia.
        /// </summary>
        public string LN_Convenios_ModificarEstadoPedidoCalravex(string numeroPedido, string estadoPedido)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Convenios().ModificarEstadoPedidoCalravex(numeroPedido, estadoPedido);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Convenios_ModificarEstadoPedidoCalravex(numeroPedido, estadoPedido);
        }

        /// <summary>
        /// Returns whatever string the chosen side produces. No parsing or checking happens here.
        /// </summary>
        public string LN_PedidosDif_ObtenerConexion()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().ObtenerConexion();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_ObtenerConexion();
        }
        /// <summary>
        /// The SQL text and table name pass through unchanged to either side, so what runs and how
        /// it fails is decided entirely by the callee.
        /// </summary>
        public System.Data.DataTable LN_PedidosDif_EjecturaSQL(string SQLQUERY, string tabla)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().EjecturaSQL(SQLQUERY, tabla);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_EjecturaSQL(SQLQUERY, tabla);
        }
        /// <summary>
        /// filtro and order are forwarded verbatim. Each LN_PedidosDif_ lookup below has this same
        /// two-string shape and differs only in the target method on the local order class or the
        /// service.
        /// </summary>
        public System.Data.DataTable LN_PedidosDif_pedidocab(string filtro, string order)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().pedidocab(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_pedidocab(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_pedidodet(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().pedidodet(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_pedidodet(filtro, order);
        }
        /// <summary>
        /// Same pass-through shape, targeting the ambiente lookup on each side.
        /// </summary>
        public System.Data.DataTable LN_PedidosDif_ambiente(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().ambiente(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_ambiente(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_direcciones(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().direcciones(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_direcciones(filtro, order);
        }
        /// <summary>
        /// Same pass-through shape; Restricciones, Restriccion_Clientes and detalleRestriccion are
        /// three separate target methods.
        /// </summary>
        public System.Data.DataTable LN_PedidosDif_Restricciones(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().Restricciones(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_Restricciones(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_Restriccion_Clientes(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().Restriccion_Clientes(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_Restriccion_Clientes(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_detalleRestriccion(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().detalleRestriccion(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_detalleRestriccion(filtro, order);
        }
        /// <summary>
        /// detalle_Descuento, descuentos_cliente and descuentos are three separate targets on each
        /// side, each with the same filter and order pair.
        /// </summary>
        public System.Data.DataTable LN_PedidosDif_detalle_Descuento(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().detalle_Descuento(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_detalle_Descuento(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_descuentos_cliente(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().descuentos_cliente(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_descuentos_cliente(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_descuentos(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().descuentos(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_descuentos(filtro, order);
        }
        /// <summary>
        /// Same pass-through shape for clients; articulos, clases and bonificaciones below repeat
        /// it.
        /// </summary>
        public System.Data.DataTable LN_PedidosDif_clientes(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().clientes(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_clientes(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_articulos(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().articulos(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_articulos(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_clases(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().clases(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_clases(filtro, order);
        }
        public System.Data.DataTable LN_PedidosDif_bonificaciones(string filtro, string order)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().bonificaciones(filtro, order);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_bonificaciones(filtro, order);
        }
        /// <summary>
        /// The DataSet, the nuevos flag array and the order number are handed over as received. Any
        /// pairing between nuevos entries and tables is left to the callee.
        /// </summary>
        public string LN_PedidosDif_guardarvariastablas(System.Data.DataSet dstablas, bool[] nuevos, long pedido)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().guardarvariastablas(dstablas, nuevos, pedido);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_guardarvariastablas(dstablas, nuevos, pedido);
        }
        /// <summary>
        /// Alone in this group, this method first calls MetodoVerificarConeccionMatriz. When that
        /// returns false, nothing is sent to either side. The caller instead gets the literal text
        /// "Error|No existe conexión con matriz.", so results must be read as strings that may
        /// start with Error and a pipe.
        /// </summary>
        public string LN_PedidosDif_grabarpedido(System.Data.DataSet ds, string direccion, string codvendedor, string observacionaut, string obsevacionfact, decimal IVA, long numpedido, string ipservidor)
        {
            if (MetodoVerificarConeccionMatriz())
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LogicaNegocios_PV.LN_PedidosCalravex().grabarpedido(ds, direccion, codvendedor, observacionaut, obsevacionfact, IVA, numpedido, ipservidor);
                else
                    return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_grabarpedido(ds, direccion, codvendedor, observacionaut, obsevacionfact, IVA, numpedido, ipservidor);
            }
            else
                return "Error|No existe conexión con matriz.";
        }
        /// <summary>
        /// Takes no arguments and returns the order state table from the chosen side.
        /// </summary>
        public System.Data.DataTable LN_PedidosDif_estadopedidos()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().estadopedidos();
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_estadopedidos();
        }
        /// <summary>
        /// Sends only the state value. No order number is passed from here.
        /// </summary>
        public string LN_PedidosDif_cambiarestado(string estado)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PedidosCalravex().cambiarestado(estado);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PedidosDif_cambiarestado(estado);
        }
        #endregion
        #region FacturacionElectronica

        /// <summary>
        /// The local side uses LN_PuntoVenta for document codes and addresses, and LN_CLIENTE for
        /// customer data. The service side uses operations prefixed FE_.
        /// </summary>
        public System.Data.DataTable FE_ObtenerCodigoDocumento(string abreviatura)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerCodigoDocumento(abreviatura);
            else
                return new ws_pventa.ws_pventaSoapClient().FE_ObtenerCodigoDocumento(abreviatura);
        }
        /// <summary>
        /// Both the identification number and its type are passed as strings in that order, with no
        /// normalisation here.
        /// </summary>
        public System.Data.DataTable FE_ObtenerClientePortalFactElectronica(string numero_idcliente, string tipo_idcliente)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_CLIENTE().ObtenerClientePortalFactElectronica(numero_idcliente, tipo_idcliente);
            else
                return new ws_pventa.ws_pventaSoapClient().FE_ObtenerClientePortalFactElectronica(numero_idcliente, tipo_idcliente);
        }
        public System.Data.DataTable FE_ObtenerDireccionPortalFactElectronica(string sucursal)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerDireccionPortalFactElectronica(sucursal);
            else
                return new ws_pventa.ws_pventaSoapClient().FE_ObtenerDireccionPortalFactElectronica(sucursal);
        }

        /// <summary>
        /// Two overloads share this name. This two-argument one reads the header data, and TOP is
        /// passed as a string for the callee to use.
        /// </summary>
        public System.Data.DataTable ObtenerCreacionClientesCab(string Where, string TOP)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerCreacionClientesCab(Where, TOP);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerCreacionClientesCab(Where, TOP);
        }
        /// <summary>
        /// The one-argument overload calls ObtenerCreacionClientesDet on both sides. Whether a
        /// caller gets header or detail data depends only on how many arguments it passes.
        /// </summary>
        public System.Data.DataTable ObtenerCreacionClientesCab(string Where)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_PuntoVenta().ObtenerCreacionClientesDet(Where);
            else
            {
                return new ws_pventa.ws_pventaSoapClient().LN_PuntoVenta_ObtenerCreacionClientesDet(Where);
            }
        }


        #endregion


        #region ObtenerDatosSql

        /// <summary>
        /// On the service side the operation is LN_Empresas_ObtenerEmpresas. The filter string is
        /// forwarded unchanged.
        /// </summary>
        public System.Data.DataTable ObtenerEmpresas(string filtro)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Empresas().ObtenerEmpresas(filtro);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Empresas_ObtenerEmpresas(filtro);
        }

        #endregion

        #region ObtenerEmpresasIpServicios

        /// <summary>
        /// The three strings are forwarded in order. filtroAdicional adds to the company and
        /// database selection made by the callee.
        /// </summary>
        public DataTable ObtenerEmpresasIpServicios(string codigoEmpresa, string nombreBdd, string filtroAdicional)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Empresas().ObtenerEmpresasIpServicios(codigoEmpresa, nombreBdd, filtroAdicional);
            else
                return new ws_pventa.ws_pventaSoapClient().LN_Empresas_ObtenerEmpresasIpServicios(codigoEmpresa, nombreBdd, filtroAdicional);
        }


        #endregion

        #region EjecutarSQL

        /// <summary>
        /// Takes a full URL rather than a host, so the caller must supply scheme and path. There is
        /// no "LOCAL" branch. A malformed URL fails when the EndpointAddress is built, before any
        /// query is sent.
        /// </summary>
        public DataTable EjecutarSQL(string sql, string nombretabla, string url)
        {
            var webservice = new ws_pventa.ws_pventaSoapClient();
            webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress(url);
            return webservice.EjecutarConsultaNombreTabla(sql, nombretabla);

        }

        #endregion

        #region GUARDAR TODA LA FACTURACION
        /// <summary>
        /// Packs seventeen caller tables into one DataSet and sends it, together with dsKardex, in
        /// a single call to save the whole invoice. Every DataTable argument must be non-null,
        /// because Copy is called on each.
        /// </summary>
        public bool guardarAperturaCajaReceta(DataTable dtPromocionDerivada, DataSet dsKardex,
        DataTable dtClientesAuxiliar, bool esFacturacion, DataTable dtConveniosFacts, DataTable dtMedicosFacturas,
        DataTable dtSecuencial, DataTable dtCabeceraXML, DataTable dtDetalles, DataTable dtFormasPagoXML,
        string stripServer, string notacred, DataTable dtFacturasCanjeMF, DataTable dtReimprCab, DataTable dtReimprDet, DataTable dtReimprMF, DataTable dtReimprFPago, DataTable dtReimprDSCTOS,DataTable dtRecetaElectroOECab, DataTable dtRecetaElectronicaOEDet, DataTable dtAutorizacionSalud
        )
        {
            // The DataSet is named "tablas". It holds copies only: a DataTable can belong to just
            // one DataSet, and the caller's tables may already belong to one.
            var dstablasFacturacion = new DataSet("tablas");

            // Tables.Add throws DuplicateNameException if two copies share a TableName. Distinct
            // names in the caller's tables are therefore a precondition.
            dstablasFacturacion.Tables.Add(dtPromocionDerivada.Copy());

            // This renames the caller's own table, a side effect that persists after the call. It
            // is done before Copy so that the copy carries the name.
            dtClientesAuxiliar.TableName = "dtClientesAuxiliar";
            dstablasFacturacion.Tables.Add(dtClientesAuxiliar.Copy());

            dstablasFacturacion.Tables.Add(dtConveniosFacts.Copy());
            dstablasFacturacion.Tables.Add(dtMedicosFacturas.Copy());
            dstablasFacturacion.Tables.Add(dtSecuencial.Copy());
            dstablasFacturacion.Tables.Add(dtCabeceraXML.Copy());
            dstablasFacturacion.Tables.Add(dtDetalles.Copy());
            dstablasFacturacion.Tables.Add(dtFormasPagoXML.Copy());
            dstablasFacturacion.Tables.Add(dtFacturasCanjeMF.Copy());

            dstablasFacturacion.Tables.Add(dtReimprCab.Copy());
            dstablasFacturacion.Tables.Add(dtReimprDet.Copy());
            dstablasFacturacion.Tables.Add(dtReimprMF.Copy());
            dstablasFacturacion.Tables.Add(dtReimprFPago.Copy());
            dstablasFacturacion.Tables.Add(dtReimprDSCTOS.Copy());

            dstablasFacturacion.Tables.Add(dtRecetaElectroOECab.Copy());
            dstablasFacturacion.Tables.Add(dtRecetaElectronicaOEDet.Copy());

            dstablasFacturacion.Tables.Add(dtAutorizacionSalud.Copy());
           
            // dsKardex is passed as is, not copied. resultadorecarga is a field passed by ref, so
            // the callee can overwrite it. ipCliente() is evaluated at call time on both branches.
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Promociones().guardarAperturaCajaRecetaElect(dstablasFacturacion, dsKardex, esFacturacion, stripServer, notacred, ipCliente(), ref resultadorecarga);
            else
            {
                return new ws_pventa.ws_pventaSoapClient().LN_Promociones_guardarAperturaCajaRecetaElectr(dstablasFacturacion, dsKardex, esFacturacion, stripServer, notacred, ipCliente(), ref resultadorecarga);
            }
        }

        #endregion

        #region Pago

        #region PayPhone

        /// <summary>
        /// Payments never use the local logic classes. When SD_esPedido is true, the call goes to
        /// the host in sd_ipServidorF; otherwise the client's configured default address is used.
        /// The amounts and their split between subtotal and base pass through unchanged.
        /// </summary>
        public string ProcesarPayPhone(string numero_telefono, string codigo_pais, decimal Total,
            decimal SubtotalBase_12, decimal Subtotal, decimal Base_12, string oficina, string sucursal, string compania, string serie_factura)
        {
            if (SD_esPedido)
            {
                var webservice = new ws_pventa.ws_pventaSoapClient();
                // sd_ipServidorF is inserted between the scheme prefix and the fixed service path,
                // so it may carry a port.
                webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return webservice.ProcesarPayPhone(numero_telefono, codigo_pais, Total, SubtotalBase_12, Subtotal, Base_12, oficina, sucursal, compania, serie_factura);
            }
            else
            {


                return new ws_pventa.ws_pventaSoapClient().ProcesarPayPhone(numero_telefono, codigo_pais, Total, SubtotalBase_12, Subtotal, Base_12, oficina, sucursal, compania, serie_factura);
            }
        }

        #endregion

        #region AnularPayPhone

        /// <summary>
        /// Uses the same SD_esPedido switch as the payment processing method. With the flag and
        /// sd_ipServidorF unchanged, a cancellation goes to the same endpoint as the charge it
        /// refers to.
        /// </summary>
        public string AnularPayPhone(string id_transaccion, string oficina, string sucursal,
            string compania, decimal total, string telefono, string autorizacion)
        {
            if (SD_esPedido)
            {
                var webservice = new ws_pventa.ws_pventaSoapClient();
                webservice.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return webservice.AnularPayPhone(id_transaccion, oficina, sucursal, compania, total, telefono, autorizacion);
            }
            else
            {


                return new ws_pventa.ws_pventaSoapClient().AnularPayPhone(id_transaccion, oficina, sucursal, compania, total, telefono, autorizacion);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// The local side reads responsibles through LN_Empleados. The service operation has the
        /// same name as this method.
        /// </summary>
        public System.Data.DataTable ObtenerResponsable(string centrocosto, bool todos)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_Empleados().ObtenerResponsable(centrocosto, todos);
            else
                return new ws_pventa.ws_pventaSoapClient().ObtenerResponsable(centrocosto, todos);
        }

        public System.Data.DataTable ObtenerTipoDocumentoEnvioMatriz(bool todos)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerTipoDocumentoEnvioMatriz(todos);
            else
                return new ws_pventa.ws_pventaSoapClient().ObtenerTipoDocumentoEnvioMatriz(todos);

        }
        public System.Data.DataTable ObtenerDeparatamento(bool todos)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerDeparatamento(todos);
            else
                return new ws_pventa.ws_pventaSoapClient().ObtenerDeparatamento(todos);

        }
        public System.Data.DataTable ObtenerAreas(string oficina, bool todos)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerAreas(oficina, todos);
            else
                return new ws_pventa.ws_pventaSoapClient().ObtenerAreas(oficina, todos);

        }
        /// <summary>
        /// Six string filters are forwarded in the same order on both sides. Reordering parameters
        /// here would silently swap filters, since all six are strings.
        /// </summary>
        public System.Data.DataTable ObtenerDocumentosValijasParametrizados(string idtipoDocumento,
                                                                       string codigodepartamento,
                                                                       string codigoarea,
                                                                       string cedularesponsable,
                                                                       string nombreDocumento, string idDocumentoValija)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerDocumentosValijasParametrizados(
                      idtipoDocumento,
                       codigodepartamento,
                       codigoarea,
                       cedularesponsable, nombreDocumento, idDocumentoValija);
            else
                return new ws_pventa.ws_pventaSoapClient().ObtenerDocumentosValijasParametrizados(
                   idtipoDocumento,
                  codigodepartamento,
                  codigoarea,
                  cedularesponsable, nombreDocumento, idDocumentoValija);

        }
        /// <summary>
        /// Returns the int from the chosen side as is. Any sequencing happens in the callee.
        /// </summary>
        public int ObtenerCodigoDocumentoValija()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerCodigoDocumentoValija();
            else
                return new ws_pventa.ws_pventaSoapClient().ObtenerCodigoDocumentoValija();
        }
        /// <summary>
        /// top and id are forwarded unchanged to the pouch document query.
        /// </summary>
        public System.Data.DataTable ObtenerDocumentoValija(int top, string id)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_GENERAL().ObtenerDocumentoValija(top, id);
            else
                return new ws_pventa.ws_pventaSoapClient().ObtenerDocumentoValija(top, id);

        }
        #region DineroElectronico

        #region Metodos Dineero Electronico

        #region OBTENER PARAMETRIZACIÓN
        /// <summary>
        /// The int code is written into the SQL between quotes, so codigo 7 gives "where
        /// dine_codigo = '7'". Reads always go through the service's default endpoint, with no
        /// "LOCAL" branch.
        /// </summary>
        public DataTable ObtenerParametrizacionDE(int codigo)
        {
            var _sql = "SELECT dine_codigo,dine_descripcion,dine_fecheInicion,dine_fechaFin,dine_indefinido,dine_estado,dine_monto FROM [EasyGestionEmpresarial].[par].[tbl_par_dineroElectronico_cab] with(nolock) where dine_codigo = '" + codigo + "'";
            var webServices = new ws_pventa.ws_pventaSoapClient();
            return webServices.EjecutarConsultaNombreTabla(_sql, "tbl_par_dineroElectronico_cab");
        }
        #endregion

        #region OBTENER PARAMETRIZACIÓN
        /// <summary>
        /// Same column list as the single-code query but with no WHERE clause, so every header row
        /// is returned.
        /// </summary>
        public DataTable ObtenerParametrizacionDineroElectronico()
        {
            var _sql = "SELECT dine_codigo,dine_descripcion,dine_fecheInicion,dine_fechaFin,dine_indefinido,dine_estado,dine_monto FROM [EasyGestionEmpresarial].[par].[tbl_par_dineroElectronico_cab] with(nolock)";
            var webServices = new ws_pventa.ws_pventaSoapClient();
            return webServices.EjecutarConsultaNombreTabla(_sql, "tbl_par_dineroElectronico_cab");
        }
        #endregion

        #region OBTENER DETALLE PARAMETRIZACIÓN
        /// <summary>
        /// Returns the per-office rows linked to one header code, quoting the int the same way as
        /// the header query.
        /// </summary>
        public DataTable ObtenerDetalleDineroElectronico(int codigo)
        {
            var _sql = "select dino_codigo,dino_oficina,dino_sucursal,dino_compania,envio_pos,dino_estado from [EasyGestionEmpresarial].[par].[tbl_par_dineroElectronicoOficina] with(nolock) where dino_codigo = '" + codigo + "'";
            var webServices = new ws_pventa.ws_pventaSoapClient();
            return webServices.EjecutarConsultaNombreTabla(_sql, "tbl_par_dineroElectronicoOficina");
        }
        #endregion

        #region OBTENER SIGUIENTE SECUENCIA
        /// <summary>
        /// Computes the next header code on the client as the current maximum plus one. For
        /// example, a maximum of 41 returns 42.
        /// </summary>
        public int SecuenciaDineroElectronico()
        {
            int _resultado = 1;
            var webServices = new ws_pventa.ws_pventaSoapClient();
            string _sql = "select max(dine_codigo) as codigo from [EasyGestionEmpresarial].[par].[tbl_par_dineroElectronico_cab] with(nolock)";
            DataTable datatable = webServices.EjecutarConsultaNombreTabla(_sql, "tbl_par_dineroElectronico_cab");
            // The checks short-circuit in this order so Rows is never read on a null table and
            // Rows[0] never on an empty one. MAX over an empty table yields a row with NULL, and
            // that case also returns 1.
            if (datatable == null || datatable.Rows.Count == 0 || datatable.Rows[0]["codigo"] == DBNull.Value)
            {
                _resultado = 1;
            }
            else
            {

                // Goes through ToString and int.Parse, so the stored maximum must fit in an int.
                _resultado = int.Parse(datatable.Rows[0]["codigo"].ToString());
                _resultado++;
            }

            return _resultado;
        }
        #endregion

        #region OBTNER ESQUEMA DE DINERO ELECTRONICO DETALLES
        /// <summary>
        /// top(0) returns no rows but still carries the table's columns, giving the caller an empty
        /// DataTable to fill with office rows before saving.
        /// </summary>
        public DataTable ObtenerEsquemaDineroElectronicoOficina()
        {
            var webServices = new ws_pventa.ws_pventaSoapClient();
            return webServices.EjecutarConsultaNombreTabla("select top(0)* from [EasyGestionEmpresarial].[par].[tbl_par_dineroElectronicoOficina] with(nolock)", "[par].[tbl_par_dineroElectronicoOficina]");
        }
        #endregion

        #region OBTNER ESQUEMA DE DINERO ELECTRONICO PARAMETRIZACION CABECERA
        /// <summary>
        /// Same empty-shape query for the header table. The name argument here is the bracketed
        /// schema-qualified form, not the bare name passed by the read queries above.
        /// </summary>
        public DataTable ObtenerEsquemaDineroElectronico()
        {
            var webServices = new ws_pventa.ws_pventaSoapClient();
            return webServices.EjecutarConsultaNombreTabla("select top(0)* from [EasyGestionEmpresarial].[par].[tbl_par_dineroElectronico_cab] with(nolock)", "[par].[tbl_par_dineroElectronico_cab]");

        }
        #endregion

        #region GRABAR DATASET DINERO ELECTRONICO (PAR.Tbl_par_DineroElectronico Y PAR.tbl_par_dineroElectronicoOficina
        /// <summary>
        /// The service operation is WS_GrabarDataSet, not a name matching this method. The returned
        /// string comes from whichever side ran.
        /// </summary>
        public string GrabarDataSetDE(DataSet dsTable)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DineroElectronico().GrabarDataSetDE(dsTable);
            else
                return new ws_pventa.ws_pventaSoapClient().WS_GrabarDataSet(dsTable);
        }

        #endregion

        #region Obtener secuencial de tabla
        /// <summary>
        /// The sequence name is forwarded unchanged. Locally it is answered by
        /// LN_DineroElectronico.obtenerSecuencial.
        /// </summary>
        public long ObtenerAmbiente_Secuencial(string nombre_secuencia)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_DineroElectronico().obtenerSecuencial(nombre_secuencia);
            else
            {
                return new ws_pventa.ws_pventaSoapClient().ObtenerAmbiente_Secuencial(nombre_secuencia);
            }
        }
        #endregion
        
        #region Obtener Esquema BC_Movimientos_cab y BC_Movimientos_det
        /// <summary>
        /// Has no "LOCAL" branch and always asks the service for the movement schema table.
        /// </summary>
        public DataTable obtenerEsquemaC_Movimientos()
        {
            return new ws_pventa.ws_pventaSoapClient().obtenerEsquemaC_Movimientos();
        }
        #endregion
        #region ENVIAR CARGA y DESCARGA
        #region CARGA
        /// <summary>
        /// Always uses the service's default endpoint. The amount is a double here, unlike the
        /// decimal amounts used by the payment methods.
        /// </summary>
        public string DineroElectronicoCarga(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero)
        {
          
            var webServices = new ws_pventa.ws_pventaSoapClient();
            return webServices.DE_CargarCashIN(numeroIDCliente, numeroCelular, monto, sucursal, oficina, numCaja, cajero);
        }
        #endregion

        #region DESCARGA
        /// <summary>
        /// Calls the service's DE_DescargarCashOut_Pre operation with the same seven arguments, in
        /// the same order, as the load method.
        /// </summary>
        public string DineroElectronicoDescarga_OutPre(string numeroIDCliente, string numeroCelular, double monto, string sucursal, string oficina, string numCaja, string cajero)
        {
            
            return new ws_pventa.ws_pventaSoapClient().DE_DescargarCashOut_Pre(numeroIDCliente, numeroCelular, monto, sucursal, oficina, numCaja, cajero);
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
