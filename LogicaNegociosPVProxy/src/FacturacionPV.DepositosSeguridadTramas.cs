/*
 * Routes point-of-sale, invoice reprint, security and card-transaction requests either to business
 * classes running in this process or to the ws_pventa SOAP service. Most methods test
 * UbicacionLogicaNegocio: the exact value "LOCAL" creates a new LN_PuntoVenta,
 * LN_ReimprimirFacturas, LN_Seguridad or LN_DataFast and calls it directly. Any other value
 * creates a new ws_pventaSoapClient at its configured endpoint and calls the matching operation.
 * Some report methods always go remote and redirect the client to IPFarmacia, and some card
 * methods go to sd_ipServidorF whenever SD_esPedido is true, ahead of the "LOCAL" test. Some card
 * and order methods compose SQL text here, quote every string argument through EscaparSql, and run
 * the text with EjecutarConsultaNombreTabla; no state is kept between calls.
 */
using System;
using System.Linq;
using System.Data;
using LogicaNegocios_PV;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// The dispatch rule used throughout: only the exact, case-sensitive string "LOCAL" runs
        /// the query in this process. Any other value, including null, sends the same six arguments
        /// in the same order to the SOAP operation. A change to the parameter list therefore has to
        /// be made to the local class and to the service contract together.
        /// </summary>
        public DataTable ObtenerFacturasFPago(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerFacturasFPago(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
            else
            {
                // The parameterless constructor makes the client use the endpoint from the
                // application configuration; nothing in this method redirects it, unlike the
                // report methods further down.
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerFacturasFPago(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
            }
        }
        /// <summary>
        /// Takes no filter. The columns of the returned DataTable come entirely from whichever side
        /// answers; this method neither builds nor checks them.
        /// </summary>
        public DataTable ObtenerEstrDepositos()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerEstrDepositos();
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerEstrDepositos();
            }
        }
        /// <summary>
        /// Packs the four tables into one DataSet named "DEPOSITOS" so the whole save travels as a
        /// single argument, locally or over SOAP. It returns the bool reported by that side
        /// unchanged.
        /// </summary>
        public bool guardarDepositos(DataTable dtDepositos, DataTable dtTodosCab, DataTable dtTodosDet, DataTable dtvalorFact)
        {
            DataSet dsDepositos = new DataSet("DEPOSITOS");
            // Each table is copied because a DataTable can belong to only one DataSet; adding the
            // caller's instance would fail if it already sits in another set. Copying also leaves
            // the caller's tables outside this set. A null argument throws NullReferenceException
            // here, before any save is attempted.
            dsDepositos.Tables.Add(dtDepositos.Copy());
            dsDepositos.Tables.Add(dtTodosCab.Copy());
            dsDepositos.Tables.Add(dtTodosDet.Copy());
            // The add order fixes the positions: deposits at index 0, header at 1, detail at 2 and
            // invoice values at 3. Tables that share the same non-empty TableName make Add throw,
            // so the four must be named distinctly.
            dsDepositos.Tables.Add(dtvalorFact.Copy());

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().guardarDepositos(dsDepositos);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_guardarDepositos(dsDepositos);
            }

        }
        /// <summary>
        /// IDAPERTURACAJA is passed through as a long with no range check, so zero or negative
        /// values reach the query as given.
        /// </summary>
        public DataTable ObtenerCabecera(long IDAPERTURACAJA)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerCabecera(IDAPERTURACAJA);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerCabecera(IDAPERTURACAJA);
            }
        }
        /// <summary>
        /// fecha is forwarded as text, with no parsing or validation here. Its format is whatever
        /// the receiving side accepts.
        /// </summary>
        public DataTable ObtenerEstrDifCajas(string sucursal, string oficina, string fecha, string usuario, int codcaja)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerEstrDifCajas(sucursal, oficina, fecha, usuario, codcaja);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerEstrDifCajas(sucursal, oficina, fecha, usuario, codcaja);
            }
        }
        /// <summary>
        /// Same LOCAL/remote switch, filtered only by sucursal and oficina.
        /// </summary>
        public DataTable ObtenerMargenPorFarmacia(string sucursal, string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerMargenPorFarmacia(sucursal, oficina);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerMargenPorFarmacia(sucursal, oficina);
            }
        }
        /// <summary>
        /// Identical shape to ObtenerMargenPorFarmacia. Only the operation called differs, so the
        /// same two filters apply.
        /// </summary>
        public DataTable ObtenerReimprFacts(string sucursal, string oficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerReimprFacts(sucursal, oficina);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerReimprFacts(sucursal, oficina);
            }
        }
        /// <summary>
        /// Returns the string produced by esCajaAbierta on whichever side answers; the proxy passes
        /// it back without interpreting it.
        /// </summary>
        public string esCajaAbierta(string oficina, string fecha, int idCajaReg, string usuario)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().esCajaAbierta(oficina, fecha, idCajaReg, usuario);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_esCajaAbierta(oficina, fecha, idCajaReg, usuario);
            }
        }
        /// <summary>
        /// Returns the decimal computed by valEfectivo on whichever side answers, with the same
        /// four keys as esCajaAbierta.
        /// </summary>
        public decimal valEfectivo(string oficina, string fecha, int idCajaReg, string usuario)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().valEfectivo(oficina, fecha, idCajaReg, usuario);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_valEfectivo(oficina, fecha, idCajaReg, usuario);
            }
        }
        /// <summary>
        /// Watch the argument order: sucursal comes last here, after usuario, whereas
        /// ObtenerEstrDifCajas takes it first. Positional calls must follow each signature exactly.
        /// </summary>
        public DataTable obtenerTodosDetalles(string oficina, string fecha, int idCajaReg, string usuario, string sucursal)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().obtenerTodosDetalles(oficina, fecha, idCajaReg, usuario, sucursal);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_obtenerTodosDetalles(oficina, fecha, idCajaReg, usuario, sucursal);
            }
        }
        /// <summary>
        /// Same keys as obtenerTodosDetalles except fecha, again with sucursal last.
        /// </summary>
        public DataTable obtenerValorFactura(string oficina, int idCajaReg, string usuario, string sucursal)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().obtenerValorFactura(oficina, idCajaReg, usuario, sucursal);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_obtenerValorFactura(oficina, idCajaReg, usuario, sucursal);
            }
        }
        /// <summary>
        /// Filters by oficina and then sucursal. This is the reverse of the sucursal-first order
        /// used by ObtenerMargenPorFarmacia.
        /// </summary>
        public DataTable obtenerUsuariosOficina(string oficina, string sucursal)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().obtenerUsuariosOficina(oficina, sucursal);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_obtenerUsuariosOficina(oficina, sucursal);
            }
        }
        /// <summary>
        /// fechaOficina is forwarded as text, like every date in this class; no conversion happens
        /// here.
        /// </summary>
        public DataTable obtenerAvancesOficina(string oficina, string sucursal, string fechaOficina)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().obtenerAvancesOficina(oficina, sucursal, fechaOficina);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_obtenerAvancesOficina(oficina, sucursal, fechaOficina);
            }
        }
        /// <summary>
        /// Takes only an end date. Both sides receive the same string.
        /// </summary>
        public DataTable obtenerAvancesCaducados(string fechaFin)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().obtenerAvancesCaducados(fechaFin);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_obtenerAvancesCaducados(fechaFin);
            }
        }
        /// <summary>
        /// Takes no arguments, so the answering side decides which number is returned.
        /// </summary>
        public DataTable obtenerNumeroFactura()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().obtenerNumeroFactura();
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_obtenerNumeroFactura();
            }
        }
        /// <summary>
        /// Where is forwarded exactly as received and does not pass through EscaparSql. Any quoting
        /// inside it is the caller's responsibility; the same applies to every method below that
        /// takes a where string.
        /// </summary>
        public DataTable ObtenerFacturas(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerFacturas(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerFacturas(Where);
            }
        }
        /// <summary>
        /// fecha_factura travels as text, alongside usuario.
        /// </summary>
        public DataTable SacaCajasActivasUsuario(string usuario, string fecha_factura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().SacaCajasActivasUsuario(usuario, fecha_factura);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_SacaCajasActivasUsuario(usuario, fecha_factura);
            }
        }
        /// <summary>
        /// Companion to ObtenerFacturas, taking the same kind of unescaped Where string.
        /// </summary>
        public DataTable ObtenerDetalleFacturas(string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerDetalleFacturas(Where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerDetalleFacturas(Where);
            }
        }
        /// <summary>
        /// The public name carries the LN_PuntoVenta_ prefix, but the local branch calls
        /// ObtenerArticulos without it, while the remote operation keeps the prefix. codigos is one
        /// string forwarded as is.
        /// </summary>
        public DataTable LN_PuntoVenta_ObtenerArticulos(string codigos)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerArticulos(codigos);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerArticulos(codigos);
            }
        }
        /// <summary>
        /// Takes no arguments. The same switch applies.
        /// </summary>
        public DataTable ObtenerCODMedicos()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerCODMedicos();
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerCODMedicos();
            }
        }
        /// <summary>
        /// Takes no arguments. The same switch applies.
        /// </summary>
        public DataTable ObtenerEstrMedicos()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerEstrMedicos();
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerEstrMedicos();
            }
        }

        /// <summary>
        /// All six keys, estacionId included, are strings here, unlike ObtenerFacturasFPago where
        /// estacionID is an int. They are forwarded in this exact order.
        /// </summary>
        public DataTable ObtenerSecuencialFarm(string Compania, string Sucursal, string Oficina, string estacionId, string Fecha, string TipoDoc)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerSecuencialFarm(Compania, Sucursal, Oficina, estacionId, Fecha, TipoDoc);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerSecuencialFarm(Compania, Sucursal, Oficina, estacionId, Fecha, TipoDoc);
            }
        }

        /// <summary>
        /// Ignores UbicacionLogicaNegocio and always calls the web service. The client starts at
        /// its configured endpoint and moves only through the check below.
        /// </summary>
        public DataTable ObtenerFacturasPsicotropicos(string FechaDesde, string fechaHasta, string estacionId, string tipoMedico, string usuario)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            if ((UbicacionSistema.Equals("FARMACIA") == false))
                if (IPFarmacia != "")
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            // The address is assigned before the first call; once the client has opened its
            // channel, its endpoint can no longer be changed.
            return ws.LN_PuntoVenta_ObtenerFacturasPsicotropicos(FechaDesde, fechaHasta, estacionId, tipoMedico, usuario);
        }
        /// <summary>
        /// Same switch, keyed by sucursal and oficina.
        /// </summary>
        public DataTable ObtenerMaxCabeceraDcto(string sucursal, string oficina)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerMaxCabeceraDcto(sucursal, oficina);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerMaxCabeceraDcto(sucursal, oficina);
            }
        }
        /// <summary>
        /// Packs header, detail and cash-difference tables into a DataSet with the default name, in
        /// that order (indexes 0, 1, 2). They are copied for the same reason as in
        /// guardarDepositos. The string from guardarDescuentosCaja is returned unchanged.
        /// </summary>
        public string guardarDescuentosCaja(DataTable dtDescCab, DataTable dtDescDet, DataTable dtDifCaja)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(dtDescCab.Copy());
            ds.Tables.Add(dtDescDet.Copy());
            ds.Tables.Add(dtDifCaja.Copy());
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().guardarDescuentosCaja(ds);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_guardarDescuentosCaja(ds);
            }
        }
        /// <summary>
        /// Same always-remote routing and IPFarmacia redirect as ObtenerFacturasPsicotropicos,
        /// without the tipoMedico filter.
        /// </summary>
        public DataTable ObtenerFacturasPromociones(string FechaDesde, string fechaHasta, string estacionId, string usuario)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            if ((UbicacionSistema.Equals("FARMACIA") == false))
                if (IPFarmacia != "")
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            return ws.LN_PuntoVenta_ObtenerFacturasPromociones(FechaDesde, fechaHasta, estacionId, usuario);
        }

        /// <summary>
        /// where is forwarded without escaping.
        /// </summary>
        public DataTable ObtenerFPagoSinConvenios(string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerFPagoSinConvenios(where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerFPagoSinConvenios(where);
            }
        }
        /// <summary>
        /// where is forwarded without escaping, just as in ObtenerDetReceta below.
        /// </summary>
        public DataTable ObtenerCabReceta(string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerCabReceta(where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerCabReceta(where);
            }
        }
        /// <summary>
        /// Same shape as ObtenerCabReceta; only the operation differs.
        /// </summary>
        public DataTable ObtenerDetReceta(string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerDetReceta(where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerDetReceta(where);
            }
        }
        /// <summary>
        /// cedula, both dates and Articulo are forwarded in this order, all as text.
        /// </summary>
        public DataTable ObtenerArticulosReceta(string cedula, string fechaInic, string fechaFin, string Articulo)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerArticulosReceta(cedula, fechaInic, fechaFin, Articulo);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_PuntoVenta_ObtenerArticulosReceta(cedula, fechaInic, fechaFin, Articulo);
            }

        }
        /// <summary>
        /// Any exception from either branch, including a failed SOAP call, is caught, and null is
        /// returned. A null result therefore signals failure, not an empty list. The remote
        /// operation name has no LN_PuntoVenta_ prefix.
        /// </summary>
        public string[] archivossistemas(string rootCompleted)
        {
            try
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LN_PuntoVenta().archivossistemas(rootCompleted);
                else
                {
                    ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                    return ws.archivossistemas(rootCompleted);
                }
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// The remote operation is LN_Punto_ObtenerDatosRetencion, a different prefix from the
        /// LN_PuntoVenta_ operations above. top travels as a string and is not checked here.
        /// </summary>
        public DataTable ObtenerDatosRetencion(string where, string top)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().ObtenerDatosRetencion(where, top);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Punto_ObtenerDatosRetencion(where, top);
            }

        }
        /// <summary>
        /// The remote name is LN_Punto_ObtenerPARComprobantesRetencion, without the underscore
        /// after Obtener that the local method name has.
        /// </summary>
        public DataTable Obtener_PARComprobantesRetencion(string where, string top)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().Obtener_PARComprobantesRetencion(where, top);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Punto_ObtenerPARComprobantesRetencion(where, top);
            }
        }

        /// <summary>
        /// Always remote, with the same IPFarmacia redirect rule as the other report methods. It
        /// shares its signature with ObtenerVentasDiariasSD.
        /// </summary>
        public DataTable ObtenerVentasDiariasSinSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            if ((UbicacionSistema.Equals("FARMACIA") == false))
                if (IPFarmacia != "")
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            return ws.LN_PuntoVenta_ObtenerVentasDiariasSinSD(fechaInic, fechaFin, sucursal, oficina, usuario);
        }
        /// <summary>
        /// Identical routing to ObtenerVentasDiariasSinSD; only the operation called differs.
        /// </summary>
        public DataTable ObtenerVentasDiariasSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            if ((UbicacionSistema.Equals("FARMACIA") == false))
                if (IPFarmacia != "")
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            return ws.LN_PuntoVenta_ObtenerVentasDiariasSD(fechaInic, fechaFin, sucursal, oficina, usuario);
        }

        /// <summary>
        /// From here to ObtenerEstrPorFechas, the local branch uses LN_ReimprimirFacturas instead
        /// of LN_PuntoVenta. The remote operations carry the LN_ReimprimirFacturas_ prefix, and
        /// each method takes serieFactura as its only key.
        /// </summary>
        public DataTable ObtenerEstrMedicacionFrecuente(string serieFactura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_ReimprimirFacturas().ObtenerEstrMedicacionFrecuente(serieFactura);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente(serieFactura);
            }
        }
        /// <summary>
        /// Same serieFactura-keyed switch on LN_ReimprimirFacturas.
        /// </summary>
        public DataTable ObtenerEstrCabeceraFact(string serieFactura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_ReimprimirFacturas().ObtenerEstrCabeceraFact(serieFactura);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_ReimprimirFacturas_ObtenerEstrCabeceraFact(serieFactura);
            }
        }
        /// <summary>
        /// Same serieFactura-keyed switch on LN_ReimprimirFacturas.
        /// </summary>
        public DataTable ObtenerEstrDetallesFact(string serieFactura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_ReimprimirFacturas().ObtenerEstrDetallesFact(serieFactura);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_ReimprimirFacturas_ObtenerEstrDetallesFact(serieFactura);
            }
        }
        /// <summary>
        /// Same serieFactura-keyed switch on LN_ReimprimirFacturas.
        /// </summary>
        public DataTable ObtenerEstrFormaPago(string serieFactura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_ReimprimirFacturas().ObtenerEstrFormaPago(serieFactura);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_ReimprimirFacturas_ObtenerEstrFormaPago(serieFactura);
            }
        }
        /// <summary>
        /// Same serieFactura-keyed switch on LN_ReimprimirFacturas.
        /// </summary>
        public DataTable ObtenerEstrDescuentos(string serieFactura)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_ReimprimirFacturas().ObtenerEstrDescuentos(serieFactura);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_ReimprimirFacturas_ObtenerEstrDescuentos(serieFactura);
            }
        }
        /// <summary>
        /// The one reprint query keyed by a date range instead of serieFactura. Both dates are
        /// forwarded as text.
        /// </summary>
        public DataTable ObtenerEstrPorFechas(string fechaDesde, string fechaHasta)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_ReimprimirFacturas().ObtenerEstrPorFechas(fechaDesde, fechaHasta);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_ReimprimirFacturas_ObtenerEstrPorFechas(fechaDesde, fechaHasta);
            }
        }

        /// <summary>
        /// From here to LN_Seguridad_EjecutarSQL, the local side is LN_Seguridad and the remote
        /// operations carry the LN_Seguridad_ prefix. where is forwarded unescaped.
        /// </summary>
        public DataTable LN_Seguridad_ObtenerDatosOficina(string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Seguridad().ObtenerDatosOficina(where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Seguridad_ObtenerDatosOficina(where);
            }

        }
        /// <summary>
        /// Same LN_Seguridad switch with an unescaped where string.
        /// </summary>
        public DataTable ObtenerDatosCompania(string where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Seguridad().ObtenerDatosCompania(where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Seguridad_ObtenerDatosCompania(where);
            }
        }
        /// <summary>
        /// Returns the object[] from DatosBDD_LOGIN_PASSWORD exactly as produced; this layer does
        /// not read its elements.
        /// </summary>
        public object[] LN_Seguridad_DatosBDD_LOGIN_PASSWORD(string App, string Clave)
        {

            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Seguridad().DatosBDD_LOGIN_PASSWORD(App, Clave);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Seguridad_DatosBDD_LOGIN_PASSWORD(App, Clave);
            }
        }
        /// <summary>
        /// TOP and Where are both strings and are forwarded unchanged.
        /// </summary>
        public DataTable LN_Seguridad_ObtenerSucursales(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Seguridad().ObtenerSucursales(TOP, Where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Seguridad_ObtenerSucursales(TOP, Where);
            }
        }
        /// <summary>
        /// Same TOP/Where pair as LN_Seguridad_ObtenerSucursales.
        /// </summary>
        public DataTable LN_Seguridad_ObtenerOficinas(string TOP, string Where)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Seguridad().ObtenerOficinas(TOP, Where);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Seguridad_ObtenerOficinas(TOP, Where);
            }
        }
        /// <summary>
        /// Returns a whole DataSet instead of a single DataTable, as produced by ObtenerAccesos.
        /// </summary>
        public DataSet ObtenerAccesos(string Aplicacion, string usuario)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Seguridad().ObtenerAccesos(Aplicacion, usuario);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Seguridad_ObtenerAccesos(Aplicacion, usuario);
            }
        }
        /// <summary>
        /// sql is passed on exactly as given, with no EscaparSql, and run by EjecutarSQL on
        /// whichever side answers.
        /// </summary>
        public DataTable LN_Seguridad_EjecutarSQL(string sql)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_Seguridad().EjecutarSQL(sql);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.LN_Seguridad_EjecutarSQL(sql);
            }
        }

        /// <summary>
        /// Ignores UbicacionLogicaNegocio. When SD_esPedido is false it returns null without making
        /// any call; when it is true it always goes remote to sd_ipServidorF. Any exception also
        /// yields null, so the result alone cannot tell a skipped call from a failed one.
        /// </summary>
        public DataTable SD_AnularVoucherPedido(string codigoPedido, int codigoEstado)
        {
            try
            {
                if (SD_esPedido)
                {
                    ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    // Example: codigoEstado 4 and codigoPedido "P'17" give "update
                    // [ServicioDomicilio].[dbo].[SD_Pedidos_Cab] set esp_codigo=4 where
                    // pca_codigo='P''17';". The int is written unquoted because it cannot contain
                    // a quote; the text key is quoted after EscaparSql.
                    string SD_SQL = "update [ServicioDomicilio].[dbo].[SD_Pedidos_Cab] set esp_codigo=" + codigoEstado.ToString() + " where pca_codigo='" + EscaparSql(codigoPedido) + "';";

                    // The statement runs through EjecutarConsultaNombreTabla with the result table
                    // name "resp", and whatever comes back is returned unchanged.
                    return ws.EjecutarConsultaNombreTabla((SD_SQL), "resp");
                }
                return null;
            }
            catch
            {
                return null;
            }
        }



        /// <summary>
        /// In this card group, the local branch uses LN_DataFast and the remote operations have no
        /// class prefix.
        /// </summary>
        public DataTable TC_BuscarTransaccionesAprobadasTarjeta(string lote, string mid, string tid, string num_tarjeta)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_DataFast().BuscarTransaccionesAprobadasTarjeta(lote, mid, tid, num_tarjeta);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.BuscarTransaccionesAprobadasTarjeta(lote, mid, tid, num_tarjeta);
            }
        }

        /// <summary>
        /// The order of checks matters: SD_esPedido is tested first, so while it is true the call
        /// always goes to sd_ipServidorF, even when UbicacionLogicaNegocio is "LOCAL". Only when it
        /// is false does the usual LOCAL/remote switch apply.
        /// </summary>
        public string TC_BuscarTransaccionesAtada(string lote, string mid, string tid, string secuencial, string autorizacion, string num_tarjeta)
        {
            if (SD_esPedido)//Usa PUNTO DE SERV DOMICILIO, lo que me interesa es la comunicacion con el DaataFast
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                // Same URL pattern as the IPFarmacia redirects, built from sd_ipServidorF.
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws.BuscarTransaccionesAtada(lote, mid, tid, secuencial, autorizacion, num_tarjeta);
            }
            else
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LN_DataFast().BuscarTransaccionesAtada(lote, mid, tid, secuencial, autorizacion, num_tarjeta);
                else
                {
                    ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                    return ws.BuscarTransaccionesAtada(lote, mid, tid, secuencial, autorizacion, num_tarjeta);
                }
            }
        }
        /// <summary>
        /// Plain LOCAL/remote switch on LN_DataFast, keyed by lote, mid and tid. No SD_esPedido
        /// check is made.
        /// </summary>
        public DataTable TC_BuscarTramasPendiente(string lote, string mid, string tid)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_DataFast().BuscarTramasPendiente(lote, mid, tid);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.BuscarTramasPendiente(lote, mid, tid);
            }
        }

        /// <summary>
        /// Always remote at the configured endpoint, whatever UbicacionLogicaNegocio or SD_esPedido
        /// hold. The query text is built here.
        /// </summary>
        public DataTable TC_BuscarTramasDesgloseCan(string facturacion)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            // Example: facturacion "001-002-000123" gives "... where Serie_Factura =
            // '001-002-000123' and forma_pago=3". with(nolock) reads without taking shared locks,
            // so rows from uncommitted work can appear.
            string SQL = "select * from [EasyGestionEmpresarial].[dbo].[tbl_desglosecanc] with(nolock) where Serie_Factura = '" + EscaparSql(facturacion) + "' and forma_pago=3";
            return ws.EjecutarConsultaNombreTabla(SQL, "tbl_desglosecanc");

        }
        public DataTable TC_BuscarTramasPorRegularizar(string lote, string mid, string tid)
        {

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            // The parentheses make the OR apply only to the two status tests. A row qualifies when
            // it is PENDIENTE or has an empty codigo_respuesta, and it must also match lote,
            // terminal (from tid) and mid. Without them, any PENDIENTE row would match regardless
            // of lote, terminal and mid.
            string SQL = "SELECT * FROM md_tramas with(nolock) WHERE (tram_estado_anulado = 'PENDIENTE' or codigo_respuesta='') AND " +
                                 " lote = '" + EscaparSql(lote) + "' and terminal='" + EscaparSql(tid) + "' and mid='" + EscaparSql(mid) + "'";
            return ws.EjecutarConsultaNombreTabla(SQL, "md_tramas");

        }

        /// <summary>
        /// Executes the named stored procedure through EjecutarConsultaNombreTabla. The arguments
        /// go positionally as lote, mid, tid, monto, secuencial, so monto comes before secuencial
        /// even though the method's parameters list secuencial first. monto is sent as quoted text.
        /// </summary>
        public DataTable TC_BuscarTramaSwitch(string lote, string mid, string tid, string secuencial, string monto)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            string SQL = "exec [MATRIZ].[EasyGestionEmpresarial].[pv].[pa_RegularizarTransaccionTarjetaCredito] '" + EscaparSql(lote) +
            "','" + EscaparSql(mid) + "', '" + EscaparSql(tid) + "', '" + EscaparSql(monto) + "', '" + EscaparSql(secuencial) + "'";
            return ws.EjecutarConsultaNombreTabla(SQL, "md_tramas");
        }

        /// <summary>
        /// Keyed by lote, mid, tid and serieFactura; the string result of
        /// ModificarEstadoTramaFactura is returned unchanged.
        /// </summary>
        public string TC_ModificarEstadoTramaFactura(string lote, string mid, string tid, string serieFactura, string nuevoEstado)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_DataFast().ModificarEstadoTramaFactura(lote, mid, tid, serieFactura, nuevoEstado);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.ModificarEstadoTramaFactura(lote, mid, tid, serieFactura, nuevoEstado);
            }
        }
        /// <summary>
        /// Unlike TC_ModificarEstadoTramaFactura, this one locates the trama by autorizacion and
        /// secuencial, not by lote and serieFactura.
        /// </summary>
        public string TC_ModificarEstadoTrama(string autorizacion, string secuencial, string mid, string tid, string nuevoEstado)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_DataFast().ModificarEstadoTrama(autorizacion, secuencial, mid, tid, nuevoEstado);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.ModificarEstadoTrama(autorizacion, secuencial, mid, tid, nuevoEstado);
            }
        }

        /// <summary>
        /// Same precedence as TC_BuscarTransaccionesAtada: while SD_esPedido is true the table goes
        /// to sd_ipServidorF, even in LOCAL mode.
        /// </summary>
        public string TC_Grabar_md_Tramas(DataTable md_TRAMAS)
        {
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws.Grabar_md_Tramas(md_TRAMAS);
            }
            else
            {

                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LN_DataFast().Grabar_md_Tramas(md_TRAMAS);
                else
                {
                    ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                    return ws.Grabar_md_Tramas(md_TRAMAS);
                }
            }
        }
        /// <summary>
        /// Keyed by fecha, card number and authorization, all as text.
        /// </summary>
        public DataTable TC_ObtenerTramaPagoTarjeta(string fecha, string numero_tarjeta, string numero_autorizacion)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_DataFast().ObtenerTramaPagoTarjeta(fecha, numero_tarjeta, numero_autorizacion);
            else
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                return ws.ObtenerTramaPagoTarjeta(fecha, numero_tarjeta, numero_autorizacion);
            }
        }

        /// <summary>
        /// Matches one card payment on five exact values and returns only rows whose
        /// codigo_respuesta is '00'. Those rows are joined to VTC_TipoCredito where
        /// md_TRAMAS.tipo_credito equals Codigo_MediaNet. voucher is compared against the
        /// secuencial column.
        /// </summary>
        public DataTable TC_ObtenerTramaTarjetaManual(string lote, string tarjeta, string autorizacion, string voucher, string monto)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            // The "\r\n" inside the literal only breaks the SQL text across lines. SQL Server
            // treats it as whitespace, so the WHERE clause reads the same.
            string SQL = "SELECT * FROM dbo.md_TRAMAS with(nolock) inner join VTC_TipoCredito with(nolock) on md_TRAMAS.tipo_credito=Codigo_MediaNet WHERE\r\n" +
                             "lote='" + EscaparSql(lote) + "' AND numero_tarjeta='" + EscaparSql(tarjeta) + "' AND autorizacion='" + EscaparSql(autorizacion) + "' AND codigo_respuesta='00' " +
                             "AND secuencial='" + EscaparSql(voucher) + "' AND monto='" + EscaparSql(monto) + "'";

            return ws.EjecutarConsultaNombreTabla(SQL, "md_tramas");
        }

        /// <summary>
        /// Same SD_esPedido-first routing as TC_Grabar_md_Tramas, keyed by oficina.
        /// </summary>
        public DataTable TC_ObtenerParametrosCompania(string oficina)
        {
            if (SD_esPedido)
            {
                ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return ws.ObtenerParametrosCompania(oficina);
            }
            else
            {
                if (UbicacionLogicaNegocio == "LOCAL")
                    return new LN_DataFast().ObtenerParametrosCompania(oficina);
                else
                {
                    ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
                    return ws.ObtenerParametrosCompania(oficina);
                }
            }
        }


        /// <summary>
        /// Always remote at the configured endpoint. It returns at most one row: the
        /// DF_PARAMETROSCAJA row for oficina with the lowest caja, since ORDER BY sorts ascending
        /// by default. The result table is named "tbl_tablas".
        /// </summary>
        public DataTable TC_ObtenerParametrosCaja1800(string oficina, string caja)
        {
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            return ws.EjecutarConsultaNombreTabla("SELECT TOP (1) * FROM DF_PARAMETROSCAJA with(nolock) where oficina='" + EscaparSql(oficina) + "' order by caja ","tbl_tablas");
        }

        /// <summary>
        /// Quoting helper for every SQL string built in this class. It doubles each single quote so
        /// the value stays inside its '...' literal; for example, A'B becomes A''B. All other
        /// characters pass unchanged. A null input returns null, and because concatenating null in
        /// C# adds nothing, a null argument ends up as the empty literal '' in the statement.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            if (valor == null)
                return null;
            return valor.Replace("'", "''");
        }

    }
}
