// Part of the ws_pventa web service replacement (see ws_pventa.cs): the warehouse's operations (ADM*).
using System.Data;
using System.Web.Services;
using LogicaNegociosRecepcionProxy;

namespace WsPventa
{
    // The warehouse's operations (035's ADM* classes): each hands on to 036's class of the same part, ADMRP_*
    // to ADMRecepcionProxy, ADMTU_* to ADMTurnosProxy, ADMT_* to ADMTransporteProxy, ADMU_* to
    // ADMUsuarioProxy, ADMCPD_* to ADMCDPProxy, ADMPVP_* to ADMPuntoVentaProxy.
    public partial class ws_pventa
    {
        /// <summary>
        /// Each web method builds a new proxy object on every call and returns that proxy's result
        /// unchanged, with no checks, state or error handling of its own. The prefix picks the
        /// proxy, except that ADMRP_RC_BuscarOCT and ADMRP_RC_TodosLosTurnosT go to ADMTurnosProxy.
        /// Names ending in a digit or an extra letter (SacarArticulos5, CodigoBarrasArticulos2,
        /// grabar3, grabards) reach an overload of the proxy method with the shorter name, since
        /// each web method needs its own name.
        /// </summary>
        [WebMethod]
        public DataTable ADMCPD_RC_EjecutarSQL(string sentence, string tabla)
        {
            return new ADMCDPProxy().EjecutarSQL(sentence, tabla);
        }

        [WebMethod]
        public bool ADMCPD_RC_grabar(DataSet obj)
        {
            return new ADMCDPProxy().grabar(obj);
        }

        [WebMethod]
        public string ADMPVP_RC_ObtenerFecha()
        {
            return new ADMPuntoVentaProxy().ObtenerFecha();
        }

        [WebMethod]
        public DataTable ADMPVP_RC_sacarciudad()
        {
            return new ADMPuntoVentaProxy().sacarciudad();
        }

        [WebMethod]
        public DataTable ADMPVP_RC_sacarprovincias()
        {
            return new ADMPuntoVentaProxy().sacarprovincias();
        }

        [WebMethod]
        public DataTable ADMPVP_RC_tipos()
        {
            return new ADMPuntoVentaProxy().tipos();
        }

        [WebMethod]
        public DataTable ADMRP_EjecutarSQL(string sentence, string tabla)
        {
            return new ADMRecepcionProxy().EjecutarSQL(sentence, tabla);
        }

        [WebMethod]
        public DataTable ADMRP_RC_BuscarOC(string proveedor, string oc)
        {
            return new ADMRecepcionProxy().BuscarOC(proveedor, oc);
        }

        [WebMethod]
        public DataTable ADMRP_RC_BuscarOCEas(string proveedor, string oc)
        {
            return new ADMRecepcionProxy().BuscarOCEas(proveedor, oc);
        }

        [WebMethod]
        public DataTable ADMRP_RC_BuscarOCT(string proveedor, string oc)
        {
            return new ADMTurnosProxy().BuscarOC(proveedor, oc);
        }

        [WebMethod]
        public DataTable ADMRP_RC_Clases(string clase)
        {
            return new ADMRecepcionProxy().Clases(clase);
        }

        [WebMethod]
        public DataTable ADMRP_RC_CodigoBarrasArticulos(string codigobarra)
        {
            return new ADMRecepcionProxy().CodigoBarrasArticulos(codigobarra);
        }

        [WebMethod]
        public DataTable ADMRP_RC_CodigoBarrasArticulos2(string codigo, string caja)
        {
            return new ADMRecepcionProxy().CodigoBarrasArticulos(codigo, caja);
        }

        [WebMethod]
        public DataTable ADMRP_RC_Documetos(string t, string oc)
        {
            return new ADMRecepcionProxy().Documetos(t, oc);
        }

        [WebMethod]
        public DataTable ADMRP_RC_Hangar(string hangar, string todos, string estado)
        {
            return new ADMRecepcionProxy().Hangar(hangar, todos, estado);
        }

        [WebMethod]
        public DataTable ADMRP_RC_Lineas(string clase)
        {
            return new ADMRecepcionProxy().Lineas(clase);
        }

        [WebMethod]
        public DataTable ADMRP_RC_Proveedores()
        {
            return new ADMRecepcionProxy().Proveedores();
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarAmbiente()
        {
            return new ADMRecepcionProxy().SacarAmbiente();
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarArticulos5(string descrip, string codigo, string cla, string lin, bool kit)
        {
            return new ADMRecepcionProxy().SacarArticulos(descrip, codigo, cla, lin, kit);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarArticulosB(string compania)
        {
            return new ADMRecepcionProxy().SacarArticulosB(compania);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarBodegasTOD(string oficina)
        {
            return new ADMRecepcionProxy().SacarBodegasTOD(oficina);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarCliente(string cedula)
        {
            return new ADMRecepcionProxy().SacarCliente(cedula);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarDesglosecanc(string factura)
        {
            return new ADMRecepcionProxy().SacarDesglosecanc(factura);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarDetallecanc(string factura)
        {
            return new ADMRecepcionProxy().SacarDetallecanc(factura);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarFacturaCab(string factura, string tipoDocumento)
        {
            return new ADMRecepcionProxy().SacarFacturaCab(factura, tipoDocumento);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarFacturaDet(string factura)
        {
            return new ADMRecepcionProxy().SacarFacturaDet(factura);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarKardexCaus(string caus)
        {
            return new ADMRecepcionProxy().SacarKardexCaus(caus);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarKardexMov(string mov)
        {
            return new ADMRecepcionProxy().SacarKardexMov(mov);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarMovimentoKardex(string compania, string sucursal, string oficina, string id_bodega, string movimiento, string fechai, string fechaf, string articulo)
        {
            return new ADMRecepcionProxy().SacarMovimentoKardex(compania, sucursal, oficina, id_bodega, movimiento, fechai, fechaf, articulo);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarMovimientosChbox(string tipo_movimiento)
        {
            return new ADMRecepcionProxy().SacarMovimientosChbox(tipo_movimiento);
        }

        [WebMethod]
        public long ADMRP_RC_SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov)
        {
            return new ADMRecepcionProxy().SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega, tipomov);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarOficinas(string sucursal, string oficina, string idbodega)
        {
            return new ADMRecepcionProxy().SacarOficinas(sucursal, oficina, idbodega);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarOficinas4(string sucursal, string descripcion, string oficinas, string oficinano)
        {
            return new ADMRecepcionProxy().SacarOficinas(sucursal, descripcion, oficinas, oficinano);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarOficinasDev(string oficina)
        {
            return new ADMRecepcionProxy().SacarOficinasDev(oficina);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarOficinasTOD(string oficina)
        {
            return new ADMRecepcionProxy().SacarOficinasTOD(oficina);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarRecibirCabecera(string id)
        {
            return new ADMRecepcionProxy().SacarRecibirCabecera(id);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarRecibirDetalle(string id)
        {
            return new ADMRecepcionProxy().SacarRecibirDetalle(id);
        }

        [WebMethod]
        public long ADMRP_RC_SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega)
        {
            return new ADMRecepcionProxy().SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
        }

        [WebMethod]
        public string ADMRP_RC_SacarSiguienteidDesgCanc()
        {
            return new ADMRecepcionProxy().SacarSiguienteidDesgCanc();
        }

        [WebMethod]
        public string ADMRP_RC_SacarSiguienteidDev(string oficina, string compania, string sucursal, string idpunto, string idbodega)
        {
            return new ADMRecepcionProxy().SacarSiguienteidDev(oficina, compania, sucursal, idpunto, idbodega);
        }

        [WebMethod]
        public DataTable ADMRP_RC_SacarSucursales()
        {
            return new ADMRecepcionProxy().SacarSucursales();
        }

        [WebMethod]
        public int ADMRP_RC_SacarUltimoidRecibirCabecera()
        {
            return new ADMRecepcionProxy().SacarUltimoidRecibirCabecera();
        }

        [WebMethod]
        public DataTable ADMRP_RC_TipoID()
        {
            return new ADMRecepcionProxy().TipoID();
        }

        [WebMethod]
        public DataTable ADMRP_RC_TodosLosTurnos()
        {
            return new ADMRecepcionProxy().TodosLosTurnos();
        }

        [WebMethod]
        public DataTable ADMRP_RC_TodosLosTurnosT(string ocs)
        {
            return new ADMTurnosProxy().TodosLosTurnos(ocs);
        }

        [WebMethod]
        public DataTable ADMRP_RC_Turno(string proveedor, string documento, string codigo, string fecha, string fechaf, string hangar, string turno, string estado)
        {
            return new ADMRecepcionProxy().Turno(proveedor, documento, codigo, fecha, fechaf, hangar, turno, estado);
        }

        [WebMethod]
        public DataTable ADMRP_RC_Turno1(string turno)
        {
            return new ADMRecepcionProxy().Turno(turno);
        }

        [WebMethod]
        public DataTable ADMRP_RC_caja()
        {
            return new ADMRecepcionProxy().caja();
        }

        [WebMethod]
        public DataTable ADMRP_RC_estado()
        {
            return new ADMRecepcionProxy().estado();
        }

        [WebMethod]
        public DataTable ADMRP_RC_estados()
        {
            return new ADMRecepcionProxy().estados();
        }

        [WebMethod]
        public DataTable ADMRP_RC_formaspagos(string forma_pago)
        {
            return new ADMRecepcionProxy().formaspagos(forma_pago);
        }

        [WebMethod]
        public bool ADMRP_RC_grabar(DataTable dtTable)
        {
            return new ADMRecepcionProxy().grabar(dtTable);
        }

        [WebMethod]
        public bool ADMRP_RC_grabar3(DataTable dtTableCab, DataTable dtTableDet, DataSet obj)
        {
            return new ADMRecepcionProxy().grabar(dtTableCab, dtTableDet, obj);
        }

        [WebMethod]
        public bool ADMRP_RC_grabarconTRCDP(DataSet bddeasy, DataSet bddCDP, string[] xml, string ipserver)
        {
            return new ADMRecepcionProxy().grabarconTRCDP(bddeasy, bddCDP, xml, ipserver);
        }

        [WebMethod]
        public bool ADMRP_RC_grabarconTRCDPATR(DataSet bddeasy, DataSet bddCDP, DataTable dtarticulos, string[] xml, string ipserver)
        {
            return new ADMRecepcionProxy().grabarconTRCDP(bddeasy, bddCDP, dtarticulos, xml, ipserver);
        }

        [WebMethod]
        public bool ADMRP_RC_grabardev(DataTable dtTableCab, DataTable dtTableDet, DataTable dtUbicacion, DataSet obj)
        {
            return new ADMRecepcionProxy().grabardev(dtTableCab, dtTableDet, dtUbicacion, obj);
        }

        [WebMethod]
        public bool ADMRP_RC_grabards(DataSet obj)
        {
            return new ADMRecepcionProxy().grabar(obj);
        }

        [WebMethod]
        public bool ADMRP_RC_grabark(DataTable dtTable, DataSet obj)
        {
            return new ADMRecepcionProxy().grabark(dtTable, obj);
        }

        [WebMethod]
        public bool ADMRP_RC_grabars(DataTable dtTableCab, DataTable dtTableDet)
        {
            return new ADMRecepcionProxy().grabars(dtTableCab, dtTableDet);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarArticulos(string compania, string articulos)
        {
            return new ADMRecepcionProxy().sacarArticulos(compania, articulos);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarArticulosKit(string compania, string articulo)
        {
            return new ADMRecepcionProxy().sacarArticulosKit(compania, articulo);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarArticulosNoKit(string articulo)
        {
            return new ADMRecepcionProxy().sacarArticulosNoKit(articulo);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarBodegaProducto(string compania, string sucursal, string oficina, string idbodega, string articulos)
        {
            return new ADMRecepcionProxy().sacarBodegaProducto(compania, sucursal, oficina, idbodega, articulos);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarMotivomov(string causa)
        {
            return new ADMRecepcionProxy().sacarMotivomov(causa);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarMovimientos(string tipo_movimiento)
        {
            return new ADMRecepcionProxy().sacarMovimientos(tipo_movimiento);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarMovimientos2(string tipo_movimiento, string descripcion)
        {
            return new ADMRecepcionProxy().sacarMovimientos(tipo_movimiento, descripcion);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarOrdenCompraCab(string orden)
        {
            return new ADMRecepcionProxy().sacarOrdenCompraCab(orden);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarOrdenCompraDet(string orden)
        {
            return new ADMRecepcionProxy().sacarOrdenCompraDet(orden);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarcausas(string mov)
        {
            return new ADMRecepcionProxy().sacarcausas(mov);
        }

        [WebMethod]
        public DataTable ADMRP_RC_sacarcausas3(string cod_causa, string descripcion, string abrebviatura)
        {
            return new ADMRecepcionProxy().sacarcausas(cod_causa, descripcion, abrebviatura);
        }

        [WebMethod]
        public DataTable ADMRP_RC_tarjeta(string tarjeta)
        {
            return new ADMRecepcionProxy().tarjeta(tarjeta);
        }

        [WebMethod]
        public DataTable ADMTU_RC_Turno(string turno)
        {
            return new ADMTurnosProxy().Turno(turno);
        }

        [WebMethod]
        public DataTable ADMTU_RC_TurnoDetalle(string turno)
        {
            return new ADMTurnosProxy().TurnoDetalle(turno);
        }

        [WebMethod]
        public bool ADMTU_RC_grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            return new ADMTurnosProxy().grabar(dtTableCab, dtTableDet);
        }

        [WebMethod]
        public bool ADMTU_RC_grabar1(DataTable dtTable)
        {
            return new ADMTurnosProxy().grabar(dtTable);
        }

        [WebMethod]
        public long ADMT_RC_SacarIdIngresoCab(string usuario)
        {
            return new ADMTransporteProxy().SacarIdIngresoCab(usuario);
        }

        [WebMethod]
        public DataTable ADMT_RC_sacarIngreso_Cab(string coding, string usuario)
        {
            return new ADMTransporteProxy().sacarIngreso_Cab(coding, usuario);
        }

        [WebMethod]
        public DataTable ADMT_RC_sacarIngreso_Det(string coding, string usuario)
        {
            return new ADMTransporteProxy().sacarIngreso_Det(coding, usuario);
        }

        [WebMethod]
        public DataTable ADMT_RC_sacargrupo(string id)
        {
            return new ADMTransporteProxy().sacargrupo(id);
        }

        [WebMethod]
        public DataTable ADMT_RC_sacargrupos()
        {
            return new ADMTransporteProxy().sacargrupos();
        }

        [WebMethod]
        public DataTable ADMT_RC_sacarubicaciongrupos(string codigos)
        {
            return new ADMTransporteProxy().sacarubicaciongrupos(codigos);
        }

        [WebMethod]
        public DataTable ADMT_RC_ubicacionART(string codigo)
        {
            return new ADMTransporteProxy().ubicacionART(codigo);
        }

        [WebMethod]
        public DataTable ADMT_RC_ubicacionARTS(string codigos)
        {
            return new ADMTransporteProxy().ubicacionARTS(codigos);
        }

        [WebMethod]
        public DataTable ADMU_RC_Usuario(string cedula)
        {
            return new ADMUsuarioProxy().Usuario(cedula);
        }

        [WebMethod]
        public DataTable ADMU_RC_SacarPerfilUsuario(string usuario)
        {
            return new ADMUsuarioProxy().SacarPerfilUsuario(usuario);
        }
    }
}
