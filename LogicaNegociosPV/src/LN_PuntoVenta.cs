/*
 * Every method creates a fresh LD_PuntoVenta("PUNTOVENTA", "CONPVEASY"), makes one call on it and
 * returns the result untouched. There is therefore no shared state and no required call order.
 * There is no error handling either, so exceptions from the data layer reach the caller as they
 * are. Two methods do not go to the data layer: ObtenerConexion reads the two keys through
 * AccessPoint.GetParametro, and archivossistemas lists a folder on the machine running this code.
 */
using System;
using System.Data;
using LogicaDatos_PV;
using EasySoft.Util;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_PuntoVenta of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_PuntoVenta
    {
        /// <summary>
        /// op_select is passed on as plain text together with both tables; no value of it is
        /// checked here.
        /// </summary>
        public string AcualizarGrupoCliente(string op_select, DataTable dtGrupCli_Cab, DataTable dtGrupCli_Det)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").AcualizarGrupoCliente(op_select, dtGrupCli_Cab, dtGrupCli_Det);
        }

        /// <summary>
        /// Dates travel as strings throughout this class, as fecha does here, so the caller decides
        /// their format; only codCaja is typed, as an int.
        /// </summary>
        public DataTable EstadoCaja(string oficina, string sucursal, string fecha, string usuario, int codCaja)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").EstadoCaja(oficina, sucursal, fecha, usuario, codCaja);
        }

        /// <summary>
        /// The header and detail tables are forwarded as the same objects, in that order, and the
        /// data layer's string reply is returned.
        /// </summary>
        public string Guardar_Articulos_ARCSA(DataTable dt_Cab, DataTable dt_Det)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").Guardar_Articulos_ARCSA(dt_Cab, dt_Det);
        }

        /// <summary>
        /// codigos goes on as one string, with no splitting, trimming or quoting here.
        /// </summary>
        public DataTable ObtenerArticulos(string codigos)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerArticulos(codigos);
        }

        /// <summary>
        /// The date range is two strings, and Articulo is a fourth filter; all four go on in this
        /// order.
        /// </summary>
        public DataTable ObtenerArticulosReceta(string cedula, string fechaInic, string fechaFin, string Articulo)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerArticulosReceta(cedula, fechaInic, fechaFin, Articulo);
        }

        /// <summary>
        /// Takes the same five values as EstadoCaja, in the same order, so one set of arguments
        /// serves both calls.
        /// </summary>
        public DataTable ObtenerAvances(string oficina, string sucursal, string fecha, string usuario, int codCaja)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerAvances(oficina, sucursal, fecha, usuario, codCaja);
        }

        public DataTable ObtenerBarrasDesc(string Oficina, string Sucursal)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerBarrasDesc(Oficina, Sucursal);
        }

        /// <summary>
        /// ObtenerBarrasDesc and ObtenerBarrasDescSinCon take the same office and branch pair but
        /// reach different data-layer methods of the same names.
        /// </summary>
        public DataTable ObtenerBarrasDescSinCon(string oficina, string Sucursal)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerBarrasDescSinCon(oficina, Sucursal);
        }

        /// <summary>
        /// Needs no argument; each call makes a new data-layer object, so nothing is cached between
        /// calls.
        /// </summary>
        public DataTable ObtenerCODMedicos()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerCODMedicos();
        }

        public DataTable ObtenerCabAvances(string fechaInic, string fechaFin, string sucursal, string oficina)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerCabAvances(fechaInic, fechaFin, sucursal, oficina);
        }

        public DataTable ObtenerCabReceta(string where)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerCabReceta(where);
        }

        /// <summary>
        /// Keyed by the numeric cash-opening id, a long, unlike the string filters used by most
        /// reads here.
        /// </summary>
        public DataTable ObtenerCabecera(long IDAPERTURACAJA)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerCabecera(IDAPERTURACAJA);
        }

        /// <summary>
        /// Returns the long from the data layer directly; no fallback value is supplied here.
        /// </summary>
        public long ObtenerCodigo()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerCodigo();
        }

        public DataTable ObtenerCodigoDocumento(string abreviatura)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerCodigoDocumento(abreviatura);
        }

        /// <summary>
        /// Where comes before TOP here, as in ObtenerDatosRetencion and
        /// Obtener_PARComprobantesRetencion, while LN_PlanInventario and LN_Seguridad put TOP
        /// first. Swapping the two still compiles, since both are strings.
        /// </summary>
        public DataTable ObtenerCreacionClientesCab(string Where, string TOP)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerCreacionClientesCab(Where, TOP);
        }

        public DataTable ObtenerCreacionClientesDet(string Where)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerCreacionClientesDet(Where);
        }

        public DataTable ObtenerDatosRetencion(string where, string top)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerDatosRetencion(where, top);
        }

        public DataTable ObtenerDenominacion()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerDenominacion();
        }

        public DataTable ObtenerDetReceta(string where)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerDetReceta(where);
        }

        public DataTable ObtenerDetalleFacturas(string Where)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerDetalleFacturas(Where);
        }

        /// <summary>
        /// Uses the same long id as ObtenerCabecera, so the header and these detail rows can be
        /// read for one cash opening.
        /// </summary>
        public DataTable ObtenerDetallesAvances(long IDAPERTURACAJA)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerDetallesAvances(IDAPERTURACAJA);
        }

        public DataTable ObtenerDireccionPortalFactElectronica(string sucursal)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerDireccionPortalFactElectronica(sucursal);
        }

        public DataTable ObtenerEstrDepositos()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerEstrDepositos();
        }

        public DataTable ObtenerEstrDifCajas(string sucursal, string oficina, string fecha, string usuario, int codcaja)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerEstrDifCajas(sucursal, oficina, fecha, usuario, codcaja);
        }

        public DataTable ObtenerEstrMedicos()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerEstrMedicos();
        }

        public DataTable ObtenerEstructura(string TIPO, string oficina, string sucursal, string fecha, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerEstructura(TIPO, oficina, sucursal, fecha, usuario);
        }

        public DataTable ObtenerFPagoSinConvenios(string where)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerFPagoSinConvenios(where);
        }

        public DataTable ObtenerFacturas(string Where)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerFacturas(Where);
        }

        /// <summary>
        /// estacionID is an int here, while ObtenerSecuencialFarm takes estacionId as a string;
        /// each is passed in the type its own method declares.
        /// </summary>
        public DataTable ObtenerFacturasFPago(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerFacturasFPago(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }

        /// <summary>
        /// Both ObtenerFormaPago overloads forward to LD_PuntoVenta.ObtenerFormasPago, the plural
        /// name. C# picks the overload by argument count: one string for the office alone, or two
        /// for a where text plus the office.
        /// </summary>
        public DataTable ObtenerFormaPago(string Oficina)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerFormasPago(Oficina);
        }

        public DataTable ObtenerFormaPago(string Where, string Oficina)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerFormasPago(Where, Oficina);
        }

        public DataTable ObtenerMargenPorFarmacia(string sucursal, string oficina)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerMargenPorFarmacia(sucursal, oficina);
        }

        public DataTable ObtenerMaxCabeceraDcto(string sucursal, string oficina)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerMaxCabeceraDcto(sucursal, oficina);
        }

        public DataTable ObtenerProdsPines()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerProdsPines();
        }

        public DataTable ObtenerReimprFacts(string sucursal, string oficina)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerReimprFacts(sucursal, oficina);
        }

        public DataTable ObtenerResumenDiarioVentas(string fechaInic, string fechaFin, string sucursal, string oficina)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerResumenDiarioVentas(fechaInic, fechaFin, sucursal, oficina);
        }

        /// <summary>
        /// All six strings are forwarded in this order; Fecha and TipoDoc are text, so the caller
        /// sets their format.
        /// </summary>
        public DataTable ObtenerSecuencialFarm(string Compania, string Sucursal, string Oficina, string estacionId, string Fecha, string TipoDoc)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerSecuencialFarm(Compania, Sucursal, Oficina, estacionId, Fecha, TipoDoc);
        }

        /// <summary>
        /// ObtenerVentasDiarias, ObtenerVentasDiariasSD and ObtenerVentasDiariasSinSD share one
        /// signature and differ only in the data-layer method they reach.
        /// </summary>
        public DataTable ObtenerVentasDiarias(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerVentasDiarias(fechaInic, fechaFin, sucursal, oficina, usuario);
        }

        public DataTable ObtenerVentasDiariasSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerVentasDiariasSD(fechaInic, fechaFin, sucursal, oficina, usuario);
        }

        public DataTable ObtenerVentasDiariasSinSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerVentasDiariasSinSD(fechaInic, fechaFin, sucursal, oficina, usuario);
        }

        public DataTable ObtenerVentasTarjetas(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerVentasTarjetas(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario);
        }

        public DataTable ObtenerVentasConvSeg(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario, string formapago)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerVentasConvSeg(fechaInic, fechaFin, sucursal, oficina, estacionID, usuario, formapago);
        }

        /// <summary>
        /// FechaDesde and fechaHasta bound the range; estacionId and tipoMedico are strings and go
        /// on unchanged.
        /// </summary>
        public DataTable ObtenerFacturasPsicotropicos(string FechaDesde, string fechaHasta, string estacionId, string tipoMedico, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerFacturasPsicotropicos(FechaDesde, fechaHasta, estacionId, tipoMedico, usuario);
        }

        public DataTable ObtenerFacturasPromociones(string FechaDesde, string fechaHasta, string estacionId, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerFacturasPromociones(FechaDesde, fechaHasta, estacionId, usuario);
        }

        /// <summary>
        /// prods travels as a single string, alongside the date range, branch, office and user.
        /// </summary>
        public DataTable ObtenerVentasPines(string fechaInic, string fechaFin, string sucursal, string oficina, string prods, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerVentasPines(fechaInic, fechaFin, sucursal, oficina, prods, usuario);
        }

        public DataTable Obtener_PARComprobantesRetencion(string where, string top)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").Obtener_PARComprobantesRetencion(where, top);
        }

        /// <summary>
        /// Takes the user and the invoice date as strings and returns whatever table the data layer
        /// gives, even an empty one, without change.
        /// </summary>
        public DataTable SacaCajasActivasUsuario(string usuario, string fecha_factura)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").SacaCajasActivasUsuario(usuario, fecha_factura);
        }

        /// <summary>
        /// The DataSet is forwarded whole, and the bool reply comes straight from the data layer.
        /// </summary>
        public bool borrarDetallesAperturaCaja(DataSet ds)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").borrarDetallesAperturaCaja(ds);
        }

        /// <summary>
        /// Returns the data layer's string as is, not a bool.
        /// </summary>
        public string esCajaAbierta(string oficina, string fecha, int idCajaReg, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").esCajaAbierta(oficina, fecha, idCajaReg, usuario);
        }

        public DataTable estados()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").estados();
        }

        /// <summary>
        /// The header and detail tables go together in one call, and the data layer's bool is
        /// returned as is.
        /// </summary>
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").grabar(dtTableCab, dtTableDet);
        }

        /// <summary>
        /// Takes a single prepared DataSet; building it from separate tables is left to the caller.
        /// </summary>
        public bool guardarAperturaCaja(DataSet dsAperturaCaja)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(dsAperturaCaja);
        }

        public bool guardarDepositos(DataSet dsGuardaDepositos)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").guardarDepositos(dsGuardaDepositos);
        }

        /// <summary>
        /// Unlike guardarAperturaCaja and guardarDepositos, which return bool, this save returns
        /// the data layer's string.
        /// </summary>
        public string guardarDescuentosCaja(DataSet dsDescuentoCaja)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").guardarDescuentosCaja(dsDescuentoCaja);
        }

        /// <summary>
        /// Only an end date is given; no start of range is passed.
        /// </summary>
        public DataTable obtenerAvancesCaducados(string fechaFin)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").obtenerAvancesCaducados(fechaFin);
        }

        public DataTable obtenerAvancesOficina(string oficina, string sucursal, string fechaOficina)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").obtenerAvancesOficina(oficina, sucursal, fechaOficina);
        }

        public DataTable obtenerNumeroFactura()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").obtenerNumeroFactura();
        }

        /// <summary>
        /// The argument order differs from valEfectivo: sucursal comes last here, after the same
        /// four values.
        /// </summary>
        public DataTable obtenerTodosDetalles(string oficina, string fecha, int idCajaReg, string usuario, string sucursal)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").obtenerTodosDetalles(oficina, fecha, idCajaReg, usuario, sucursal);
        }

        public DataTable obtenerUsuariosOficina(string fechaDesde, string fechaHasta)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").obtenerUsuariosOficina(fechaDesde, fechaHasta);
        }

        /// <summary>
        /// Takes no date, unlike valEfectivo and obtenerTodosDetalles; only office, cash id, user
        /// and branch are passed.
        /// </summary>
        public DataTable obtenerValorFactura(string oficina, int idCajaReg, string usuario, string sucursal)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").obtenerValorFactura(oficina, idCajaReg, usuario, sucursal);
        }

        /// <summary>
        /// Forwards to sacarAvancesDet, which has a capital D in the data layer's name.
        /// </summary>
        public DataTable sacarAvancesdet(string idavance)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").sacarAvancesDet(idavance);
        }

        public DataTable sacaravancescab(string idavance, string descripcion)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").sacaravancescab(idavance, descripcion);
        }

        public DataTable sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").sacaroficinas(sucursal, oficina, descripcion, provincia, canton, tipo);
        }

        public DataTable sacaroficinasavances(string fechainicio, string fechafin, string idavance)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").sacaroficinasavances(fechainicio, fechafin, idavance);
        }

        /// <summary>
        /// Returns the data layer's string without conversion.
        /// </summary>
        public string sacarultimoidavance()
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").sacarultimoidavance();
        }

        /// <summary>
        /// The decimal comes straight from the data layer; nothing here rounds it.
        /// </summary>
        public decimal valEfectivo(string oficina, string fecha, int idCajaReg, string usuario)
        {
            return new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").valEfectivo(oficina, fecha, idCajaReg, usuario);
        }

        /// <summary>The connection string of the point-of-sale database.</summary>
        public string ObtenerConexion()
        {
            // Reads the same two keys that every LD_PuntoVenta in this class is built with.
            return AccessPoint.GetParametro("PUNTOVENTA", "CONPVEASY");
        }

        /// <summary>The files of the given folder (full paths).</summary>
        public string[] archivossistemas(string rootCompleted)
        {
            // Lists the top folder only, not subfolders. Each name is the given path joined with
            // the file name, so a relative path gives relative names. A missing folder throws
            // DirectoryNotFoundException, and the order of the names is not guaranteed.
            return System.IO.Directory.GetFiles(rootCompleted);
        }
    }
}
