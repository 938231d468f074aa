// Part of the ws_pventa web service replacement (see ws_pventa.cs): the cash desk and the sales reports.
using System.Data;
using System.Web.Services;
using LogicaNegocios_PV;

namespace WsPventa
{
    // The cash desk and the sales reports: LN_PuntoVenta, LN_AperturaCierreCaja, LN_ReimprimirFacturas, as
    // the facade's LOCAL branch.
    public partial class ws_pventa
    {
        [WebMethod]
        public DataTable ADMPVP_RC_estados()
        {
            return new LN_PuntoVenta().estados();
        }

        [WebMethod]
        public bool ADMPVP_RC_grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            return new LN_PuntoVenta().grabar(dtTableCab, dtTableDet);
        }

        [WebMethod]
        public DataTable ADMPVP_RC_sacaravancescab(string idavance, string descripcion)
        {
            return new LN_PuntoVenta().sacaravancescab(idavance, descripcion);
        }

        [WebMethod]
        public DataTable ADMPVP_RC_sacaravancesdet(string idavance)
        {
            return new LN_PuntoVenta().sacarAvancesdet(idavance);
        }

        [WebMethod]
        public DataTable ADMPVP_RC_sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo)
        {
            return new LN_PuntoVenta().sacaroficinas(sucursal, oficina, descripcion, provincia, canton, tipo);
        }

        [WebMethod]
        public DataTable ADMPVP_RC_sacaroficinasavances(string fechainicio, string fechafin, string idavance)
        {
            return new LN_PuntoVenta().sacaroficinasavances(fechainicio, fechafin, idavance);
        }

        [WebMethod]
        public string ADMPVP_RC_sacarultimoidavance()
        {
            return new LN_PuntoVenta().sacarultimoidavance();
        }

        [WebMethod]
        public string AcualizarGrupoCliente(string op_select, DataTable dtGrupCli_Cab, DataTable dtGrupCli_Det)
        {
            return new LN_PuntoVenta().AcualizarGrupoCliente(op_select, dtGrupCli_Cab, dtGrupCli_Det);
        }

        [WebMethod]
        public DataTable FE_ObtenerCodigoDocumento(string abreviatura)
        {
            return new LN_PuntoVenta().ObtenerCodigoDocumento(abreviatura);
        }

        [WebMethod]
        public DataTable FE_ObtenerDireccionPortalFactElectronica(string sucursal)
        {
            return new LN_PuntoVenta().ObtenerDireccionPortalFactElectronica(sucursal);
        }

        [WebMethod]
        public string Guardar_Articulos_ARCSA(DataTable dt_Cab, DataTable dt_Det)
        {
            return new LN_PuntoVenta().Guardar_Articulos_ARCSA(dt_Cab, dt_Det);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerAperturaAnterior(string userID, string fechaFactura)
        {
            return new LN_AperturaCierreCaja().ObtenerAperturaAnterior(userID, fechaFactura);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerAperturaCaja(string Id_Log)
        {
            return new LN_AperturaCierreCaja().ObtenerAperturaCaja(Id_Log);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerAperturaCajas(string fechaDesde, string FechaHasta, string sucursal, string oficina)
        {
            return new LN_AperturaCierreCaja().ObtenerApertutaCaja(fechaDesde, FechaHasta, sucursal, oficina);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina, string Marcado)
        {
            return new LN_AperturaCierreCaja().ObtenerAvancesEfectivo(fechaDesde, FechaHasta, usuario, codTransaccion, sucursal, oficina, Marcado);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerCierreCajaSiguiente(string Id_Log)
        {
            return new LN_AperturaCierreCaja().ObtenerCierreCajaSiguiente(Id_Log);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerCierresCaja(string fechaTransaccion, string usuario)
        {
            return new LN_AperturaCierreCaja().ObtenerCierresCaja(fechaTransaccion, usuario);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerMovAnular(string SerieFactura)
        {
            return new LN_AperturaCierreCaja().ObtenerMovAnular(SerieFactura);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta)
        {
            return new LN_AperturaCierreCaja().ObtenerTodosCierresCaja(id_logs, fechaDesde, fechaHasta);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerTodosDsctosCaja(string fechaHasta)
        {
            return new LN_AperturaCierreCaja().ObtenerTodosDsctosCaja(fechaHasta);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_EstadoCaja(string oficina, string sucursal, string fecha, string usuario, int codCaja)
        {
            return new LN_PuntoVenta().EstadoCaja(oficina, sucursal, fecha, usuario, codCaja);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerArticulos(string codigos)
        {
            return new LN_PuntoVenta().ObtenerArticulos(codigos);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerArticulosReceta(string cedula, string fechaInic, string fechaFin, string Articulo)
        {
            return new LN_PuntoVenta().ObtenerArticulosReceta(cedula, fechaInic, fechaFin, Articulo);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerAvances(string oficina, string sucursal, string fecha, string usuario, int codCaja)
        {
            return new LN_PuntoVenta().ObtenerAvances(oficina, sucursal, fecha, usuario, codCaja);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerBarrasDesc(string Oficina, string Sucursal)
        {
            return new LN_PuntoVenta().ObtenerBarrasDesc(Oficina, Sucursal);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerBarrasDescSinCon(string oficina, string Sucursal)
        {
            return new LN_PuntoVenta().ObtenerBarrasDescSinCon(oficina, Sucursal);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerCODMedicos()
        {
            return new LN_PuntoVenta().ObtenerCODMedicos();
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerCabAvances(string fechaInic, string fechaFin, string sucursal, string oficina)
        {
            return new LN_PuntoVenta().ObtenerCabAvances(fechaInic, fechaFin, sucursal, oficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerCabReceta(string where)
        {
            return new LN_PuntoVenta().ObtenerCabReceta(where);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerCabecera(long IDAPERTURACAJA)
        {
            return new LN_PuntoVenta().ObtenerCabecera(IDAPERTURACAJA);
        }

        [WebMethod]
        public long LN_PuntoVenta_ObtenerCodigo()
        {
            return new LN_PuntoVenta().ObtenerCodigo();
        }

        [WebMethod]
        public string LN_PuntoVenta_ObtenerConexion()
        {
            return new LN_PuntoVenta().ObtenerConexion();
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerCreacionClientesCab(string Where, string TOP)
        {
            return new LN_PuntoVenta().ObtenerCreacionClientesCab(Where, TOP);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerCreacionClientesDet(string Where)
        {
            return new LN_PuntoVenta().ObtenerCreacionClientesDet(Where);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerDenominacion()
        {
            return new LN_PuntoVenta().ObtenerDenominacion();
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerDetReceta(string where)
        {
            return new LN_PuntoVenta().ObtenerDetReceta(where);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerDetalleFacturas(string Where)
        {
            return new LN_PuntoVenta().ObtenerDetalleFacturas(Where);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerDetallesAvances(long IDAPERTURACAJA)
        {
            return new LN_PuntoVenta().ObtenerDetallesAvances(IDAPERTURACAJA);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerEstrDepositos()
        {
            return new LN_PuntoVenta().ObtenerEstrDepositos();
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerEstrDifCajas(string sucursal, string oficina, string fecha, string usuario, int codcaja)
        {
            return new LN_PuntoVenta().ObtenerEstrDifCajas(sucursal, oficina, fecha, usuario, codcaja);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerEstrMedicos()
        {
            return new LN_PuntoVenta().ObtenerEstrMedicos();
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerEstructura(string TIPO, string oficina, string sucursal, string fecha, string usuario)
        {
            return new LN_PuntoVenta().ObtenerEstructura(TIPO, oficina, sucursal, fecha, usuario);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerFPagoSinConvenios(string where)
        {
            return new LN_PuntoVenta().ObtenerFPagoSinConvenios(where);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerFacturas(string Where)
        {
            return new LN_PuntoVenta().ObtenerFacturas(Where);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerFacturasFPago(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario)
        {
            return new LN_PuntoVenta().ObtenerFacturasFPago(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerFormaPago(string Oficina)
        {
            return new LN_PuntoVenta().ObtenerFormaPago(Oficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerFormaPago2(string Where, string Oficina)
        {
            return new LN_PuntoVenta().ObtenerFormaPago(Where, Oficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerMargenPorFarmacia(string sucursal, string oficina)
        {
            return new LN_PuntoVenta().ObtenerMargenPorFarmacia(sucursal, oficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerMaxCabeceraDcto(string sucursal, string oficina)
        {
            return new LN_PuntoVenta().ObtenerMaxCabeceraDcto(sucursal, oficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerProdsPines()
        {
            return new LN_PuntoVenta().ObtenerProdsPines();
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerReimprFacts(string sucursal, string oficina)
        {
            return new LN_PuntoVenta().ObtenerReimprFacts(sucursal, oficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerResumenDiarioVentas(string fechaInic, string fechaFin, string sucursal, string oficina)
        {
            return new LN_PuntoVenta().ObtenerResumenDiarioVentas(fechaInic, fechaFin, sucursal, oficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerSecuencialFarm(string Compania, string Sucursal, string Oficina, string estacionId, string Fecha, string TipoDoc)
        {
            return new LN_PuntoVenta().ObtenerSecuencialFarm(Compania, Sucursal, Oficina, estacionId, Fecha, TipoDoc);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerVentasDiarias(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            return new LN_PuntoVenta().ObtenerVentasDiarias(fechaInic, fechaFin, sucursal, oficina, usuario);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerVentasPines(string fechaInic, string fechaFin, string sucursal, string oficina, string prods, string usuario)
        {
            return new LN_PuntoVenta().ObtenerVentasPines(fechaInic, fechaFin, sucursal, oficina, prods, usuario);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_SacaCajasActivasUsuario(string usuario, string fecha_factura)
        {
            return new LN_PuntoVenta().SacaCajasActivasUsuario(usuario, fecha_factura);
        }

        [WebMethod]
        public bool LN_PuntoVenta_borrarDetallesAperturaCaja(DataSet dsDetApertura)
        {
            return new LN_PuntoVenta().borrarDetallesAperturaCaja(dsDetApertura);
        }

        [WebMethod]
        public string LN_PuntoVenta_esCajaAbierta(string oficina, string fecha, int idCajaReg, string usuario)
        {
            return new LN_PuntoVenta().esCajaAbierta(oficina, fecha, idCajaReg, usuario);
        }

        [WebMethod]
        public bool LN_PuntoVenta_guardarAperturaCaja(DataSet dsAperturaCaja)
        {
            return new LN_PuntoVenta().guardarAperturaCaja(dsAperturaCaja);
        }

        [WebMethod]
        public bool LN_PuntoVenta_guardarDepositos(DataSet dsDeposito)
        {
            return new LN_PuntoVenta().guardarDepositos(dsDeposito);
        }

        [WebMethod]
        public string LN_PuntoVenta_guardarDescuentosCaja(DataSet dsDescuentosCaja)
        {
            return new LN_PuntoVenta().guardarDescuentosCaja(dsDescuentosCaja);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_obtenerAvancesCaducados(string fechaFin)
        {
            return new LN_PuntoVenta().obtenerAvancesCaducados(fechaFin);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_obtenerAvancesOficina(string oficina, string sucursal, string fechaOficina)
        {
            return new LN_PuntoVenta().obtenerAvancesOficina(oficina, sucursal, fechaOficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_obtenerNumeroFactura()
        {
            return new LN_PuntoVenta().obtenerNumeroFactura();
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_obtenerTodosDetalles(string oficina, string fecha, int idCajaReg, string usuario, string sucursal)
        {
            return new LN_PuntoVenta().obtenerTodosDetalles(oficina, fecha, idCajaReg, usuario, sucursal);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_obtenerUsuariosOficina(string oficina, string sucursal)
        {
            return new LN_PuntoVenta().obtenerUsuariosOficina(oficina, sucursal);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_obtenerValorFactura(string oficina, int idCajaReg, string usuario, string sucursal)
        {
            return new LN_PuntoVenta().obtenerValorFactura(oficina, idCajaReg, usuario, sucursal);
        }

        [WebMethod]
        public decimal LN_PuntoVenta_valEfectivo(string oficina, string fecha, int idCajaReg, string usuario)
        {
            return new LN_PuntoVenta().valEfectivo(oficina, fecha, idCajaReg, usuario);
        }

        [WebMethod]
        public DataTable LN_Punto_ObtenerDatosRetencion(string where, string top)
        {
            return new LN_PuntoVenta().ObtenerDatosRetencion(where, top);
        }

        [WebMethod]
        public DataTable LN_Punto_ObtenerPARComprobantesRetencion(string where, string top)
        {
            return new LN_PuntoVenta().Obtener_PARComprobantesRetencion(where, top);
        }

        [WebMethod]
        public DataTable LN_ReimprimirFacturas_ObtenerEstrCabeceraFact(string serieFactura)
        {
            return new LN_ReimprimirFacturas().ObtenerEstrCabeceraFact(serieFactura);
        }

        [WebMethod]
        public DataTable LN_ReimprimirFacturas_ObtenerEstrDescuentos(string serieFactura)
        {
            return new LN_ReimprimirFacturas().ObtenerEstrDescuentos(serieFactura);
        }

        [WebMethod]
        public DataTable LN_ReimprimirFacturas_ObtenerEstrDetallesFact(string serieFactura)
        {
            return new LN_ReimprimirFacturas().ObtenerEstrDetallesFact(serieFactura);
        }

        [WebMethod]
        public DataTable LN_ReimprimirFacturas_ObtenerEstrFormaPago(string serieFactura)
        {
            return new LN_ReimprimirFacturas().ObtenerEstrFormaPago(serieFactura);
        }

        [WebMethod]
        public DataTable LN_ReimprimirFacturas_ObtenerEstrMedicacionFrecuente(string serieFactura)
        {
            return new LN_ReimprimirFacturas().ObtenerEstrMedicacionFrecuente(serieFactura);
        }

        [WebMethod]
        public DataTable LN_ReimprimirFacturas_ObtenerEstrPorFechas(string fechaDesde, string fechaHasta)
        {
            return new LN_ReimprimirFacturas().ObtenerEstrPorFechas(fechaDesde, fechaHasta);
        }

        [WebMethod]
        public string[] archivossistemas(string direccion)
        {
            return new LN_PuntoVenta().archivossistemas(direccion);
        }

        [WebMethod]
        public DataTable LN_ACCAJA_ObtenerUsuarios(string fechaTransaccion, string sucursal, string Oficina)
        {
            return new LN_AperturaCierreCaja().ObtenerUsuarios(fechaTransaccion, sucursal, Oficina);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerFacturasPromociones(string FechaDesde, string fechaHasta, string estacionId, string usuario)
        {
            return new LN_PuntoVenta().ObtenerFacturasPromociones(FechaDesde, fechaHasta, estacionId, usuario);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerFacturasPsicotropicos(string FechaDesde, string fechaHasta, string estacionId, string tipoMedico, string usuario)
        {
            return new LN_PuntoVenta().ObtenerFacturasPsicotropicos(FechaDesde, fechaHasta, estacionId, tipoMedico, usuario);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerVentasConvSeg(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario, string formapago)
        {
            return new LN_PuntoVenta().ObtenerVentasConvSeg(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario, formapago);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerVentasDiariasSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            return new LN_PuntoVenta().ObtenerVentasDiariasSD(fechaInic, fechaFin, sucursal, oficina, usuario);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerVentasDiariasSinSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            return new LN_PuntoVenta().ObtenerVentasDiariasSinSD(fechaInic, fechaFin, sucursal, oficina, usuario);
        }

        [WebMethod]
        public DataTable LN_PuntoVenta_ObtenerVentasTarjetas(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario)
        {
            return new LN_PuntoVenta().ObtenerVentasTarjetas(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }
    }
}
