// Part of the ws_pventa web service replacement (see ws_pventa.cs): card payments (DataFast).
using System;
using System.Data;
using System.Web.Services;
using LogicaNegocios_PV;

namespace WsPventa
{
    // Card payments: the DataFast frames and parameters (LN_DataFast) and 002's pinpad
    // (Credito.ProcesarTarjeta), as the facade's LOCAL branch.
    public partial class ws_pventa
    {
        [WebMethod]
        public DataTable BuscarTramasPendiente(string lote, string mid, string tid)
        {
            return new LN_DataFast().BuscarTramasPendiente(lote, mid, tid);
        }

        [WebMethod]
        public DataTable BuscarTransaccionesAprobadasTarjeta(string lote, string mid, string tid, string num_tarjeta)
        {
            return new LN_DataFast().BuscarTransaccionesAprobadasTarjeta(lote, mid, tid, num_tarjeta);
        }

        [WebMethod]
        public string BuscarTransaccionesAtada(string lote, string mid, string tid, string secuencial, string autorizacion, string num_tarjeta)
        {
            return new LN_DataFast().BuscarTransaccionesAtada(lote, mid, tid, secuencial, autorizacion, num_tarjeta);
        }

        [WebMethod]
        public void DF_GenerarResumenVentasAutomatico(string codigo_local, string numero_caja, string direccion_servidor)
        {
            new Credito.ProcesarTarjeta(codigo_local, numero_caja, direccion_servidor).GenerarResumenVentasAutomatico();
        }

        [WebMethod]
        public void DF_GenerarResumenVentasManual(string codigo_local, string numero_caja, string direccion_servidor, DateTime fecha)
        {
            new Credito.ProcesarTarjeta(codigo_local, numero_caja, direccion_servidor).GenerarResumenVentasManual(fecha);
        }

        [WebMethod]
        public bool DF_GrabarCambios(DataSet dsMidTid)
        {
            return new LN_DataFast().GrabarCambios(dsMidTid);
        }

        [WebMethod]
        public DataTable DF_ObtenerCajasporOficina(string compania, string sucursal, string oficina)
        {
            return new LN_DataFast().ObtenerCajasporOficina(compania, sucursal, oficina);
        }

        [WebMethod]
        public DataTable DF_ObtenerDatosMid(string compania, string oficina)
        {
            return new LN_DataFast().ObtenerDatosMid(compania, oficina);
        }

        [WebMethod]
        public DataTable DF_ObtenerDatosTid(string oficina)
        {
            return new LN_DataFast().ObtenerDatosTid(oficina);
        }

        [WebMethod]
        public DataTable DF_ObtenerRespuestas()
        {
            return new LN_DataFast().ObtenerRespuestas();
        }

        [WebMethod]
        public DataTable DF_Requerimiento_anulazion(string codigo_local, string numero_caja, string direccion_servidor, string numero_auditoria, string numero_autorizacion)
        {
            return new Credito.ProcesarTarjeta(codigo_local, numero_caja, direccion_servidor).Requerimiento_anulazion(numero_auditoria, numero_autorizacion);
        }

        [WebMethod]
        public DataTable DF_Requerimiento_autorizacion(string codigo_local, string numero_caja, string direccion_servidor, string[] trama, string total, string tipo_diferido, string numero_meses, string iva, string codigo_verificacion)
        {
            return new Credito.ProcesarTarjeta(codigo_local, numero_caja, direccion_servidor).Requerimiento_autorizacion(trama, total, tipo_diferido, numero_meses, iva, codigo_verificacion);
        }

        [WebMethod]
        public string EjecutoProcesoControl(string lote, string terminales)
        {
            return new LN_DataFast().EjecutoProcesoControl(lote, terminales);
        }

        [WebMethod]
        public string Grabar_md_Tramas(DataTable md_TRAMAS)
        {
            return new LN_DataFast().Grabar_md_Tramas(md_TRAMAS);
        }

        [WebMethod]
        public string ModificarEstadoTrama(string autorizacion, string secuencial, string mid, string tid, string nuevoEstado)
        {
            return new LN_DataFast().ModificarEstadoTrama(autorizacion, secuencial, mid, tid, nuevoEstado);
        }

        [WebMethod]
        public string ModificarEstadoTramaFactura(string lote, string mid, string tid, string serieFactura, string nuevoEstado)
        {
            return new LN_DataFast().ModificarEstadoTramaFactura(lote, mid, tid, serieFactura, nuevoEstado);
        }

        [WebMethod]
        public DataTable ObtenerBancosConFrecuencuenciaPago()
        {
            return new LN_DataFast().ObtenerBancosConFrecuencuenciaPago();
        }

        [WebMethod]
        public DataTable ObtenerCajasPinpad(string ipPinpad, string tid)
        {
            return new LN_DataFast().ObtenerCajasPinpad(ipPinpad, tid);
        }

        [WebMethod]
        public DataTable ObtenerDesglosecanDeTrama(string numeroTarjeta, string autorizacion)
        {
            return new LN_DataFast().ObtenerDesglosecanDeTrama(numeroTarjeta, autorizacion);
        }

        [WebMethod]
        public DataTable ObtenerEstructuraTabla(string nombre_tabla)
        {
            return new LN_DataFast().ObtenerEstructuraTabla(nombre_tabla);
        }

        [WebMethod]
        public DataTable ObtenerFrecienciaPagoPayphone(string codigo_financiadora, string codigo_medianet)
        {
            return new LN_DataFast().ObtenerFrecienciaPagoPayphone(codigo_financiadora, codigo_medianet);
        }

        [WebMethod]
        public DataTable ObtenerParametrosCaja(string oficina, string caja)
        {
            return new LN_DataFast().ObtenerParametrosCaja(oficina, caja);
        }

        [WebMethod]
        public DataTable ObtenerParametrosCompania(string oficina)
        {
            return new LN_DataFast().ObtenerParametrosCompania(oficina);
        }

        [WebMethod]
        public DataTable ObtenerPlazoDeTipoCredito(string codigo_banco, string Financiadora, string tipoCredito)
        {
            return new LN_DataFast().ObtenerPlazoDeTipoCredito(codigo_banco, Financiadora, tipoCredito);
        }

        [WebMethod]
        public string ObtenerSiguienteSecuenciaProcesoControl(string mid, string terminales)
        {
            return new LN_DataFast().ObtenerSiguienteSecuenciaProcesoControl(mid, terminales);
        }

        [WebMethod]
        public string ObtenerSiguienteSecuenciaTrama(string mid, string tid)
        {
            return new LN_DataFast().ObtenerSiguienteSecuenciaTrama(mid, tid);
        }

        [WebMethod]
        public DataTable ObtenerTarjetasConFrecuencuenciaPago(string codigo_banco)
        {
            return new LN_DataFast().ObtenerTarjetasConFrecuencuenciaPago(codigo_banco);
        }

        [WebMethod]
        public DataTable ObtenerTipoCreditoDeBin(string codigo_fiannciadora)
        {
            return new LN_DataFast().ObtenerTipoCreditoDeBin(codigo_fiannciadora);
        }

        [WebMethod]
        public DataTable ObtenerTipoCreditoDeTarjeta(string codigo_banco, string Financiadora)
        {
            return new LN_DataFast().ObtenerTipoCreditoDeTarjeta(codigo_banco, Financiadora);
        }

        [WebMethod]
        public DataTable ObtenerTramaPagoTarjeta(string fecha, string numero_tarjeta, string numero_autorizacion)
        {
            return new LN_DataFast().ObtenerTramaPagoTarjeta(fecha, numero_tarjeta, numero_autorizacion);
        }

        [WebMethod]
        public DataTable ObtenerTramaParaAnulacion(string mid, string tid, string secuencial, string autorizacion, string lote)
        {
            return new LN_DataFast().ObtenerTramaParaAnulacion(mid, tid, secuencial, autorizacion, lote);
        }

        [WebMethod]
        public DataTable ObtenerVTCBines(string bin_tarjeta)
        {
            return new LN_DataFast().ObtenerVTCBines(bin_tarjeta);
        }
    }
}
