/*
 * Passes card-payment requests to LD_DataFast. These cover pending and approved tramas by lote,
 * mid and tid; trama state changes; control-process runs; next sequence values; cash desk and
 * pinpad data; bank, card and credit-type catalogs; and BIN lookups. Each call builds a new
 * LD_DataFast with "PUNTOVENTA" and "CONPVEASY", so nothing is cached and each call returns only
 * what the data layer gives at that moment. Return values (DataTable, string or bool) are handed
 * back uninterpreted. Exceptions propagate, since none is caught here.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_DataFast of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_DataFast
    {
        public DataTable BuscarTramasPendiente(string lote, string mid, string tid)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").BuscarTramasPendiente(lote, mid, tid);
        }

        public DataTable BuscarTransaccionesAprobadasTarjeta(string lote, string mid, string tid, string num_tarjeta)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").BuscarTransaccionesAprobadasTarjeta(lote, mid, tid, num_tarjeta);
        }

        /// <summary>
        /// The six identifying values are forwarded in declared order with lote first, and the
        /// string result from LD_DataFast is returned as is.
        /// </summary>
        public string BuscarTransaccionesAtada(string lote, string mid, string tid, string secuencial, string autorizacion, string num_tarjeta)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").BuscarTransaccionesAtada(lote, mid, tid, secuencial, autorizacion, num_tarjeta);
        }

        /// <summary>
        /// EjecutoProcesoControl and ObtenerSiguienteSecuenciaProcesoControl both take a terminales
        /// string; here lote and terminales pass through unchanged.
        /// </summary>
        public string EjecutoProcesoControl(string lote, string terminales)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").EjecutoProcesoControl(lote, terminales);
        }

        /// <summary>
        /// GrabarCambios is the only member in this class that returns bool; the dsMidTid reference
        /// is handed over as received.
        /// </summary>
        public bool GrabarCambios(DataSet dsMidTid)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").GrabarCambios(dsMidTid);
        }

        /// <summary>
        /// Takes a single DataTable rather than a DataSet, unlike GrabarCambios, and returns the
        /// string from LD_DataFast unchanged.
        /// </summary>
        public string Grabar_md_Tramas(DataTable md_TRAMAS)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").Grabar_md_Tramas(md_TRAMAS);
        }

        /// <summary>
        /// ModificarEstadoTrama selects by autorizacion, secuencial, mid and tid, while
        /// ModificarEstadoTramaFactura selects by lote, mid, tid and serieFactura; both pass
        /// nuevoEstado through unchecked.
        /// </summary>
        public string ModificarEstadoTrama(string autorizacion, string secuencial, string mid, string tid, string nuevoEstado)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ModificarEstadoTrama(autorizacion, secuencial, mid, tid, nuevoEstado);
        }

        public string ModificarEstadoTramaFactura(string lote, string mid, string tid, string serieFactura, string nuevoEstado)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ModificarEstadoTramaFactura(lote, mid, tid, serieFactura, nuevoEstado);
        }

        /// <summary>
        /// These names are spelled exactly as the LD_DataFast members they call, so renaming one
        /// side means renaming the other.
        /// </summary>
        public DataTable ObtenerBancosConFrecuencuenciaPago()
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerBancosConFrecuencuenciaPago();
        }

        public DataTable ObtenerCajasPinpad(string ipPinpad, string tid)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerCajasPinpad(ipPinpad, tid);
        }

        public DataTable ObtenerCajasporOficina(string compania, string sucursal, string oficina)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerCajasporOficina(compania, sucursal, oficina);
        }

        public DataTable ObtenerDatosMid(string compania, string oficina)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerDatosMid(compania, oficina);
        }

        public DataTable ObtenerDatosTid(string oficina)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerDatosTid(oficina);
        }

        public DataTable ObtenerDesglosecanDeTrama(string numeroTarjeta, string autorizacion)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerDesglosecanDeTrama(numeroTarjeta, autorizacion);
        }

        /// <summary>
        /// nombre_tabla is passed through as given; this class adds nothing to it.
        /// </summary>
        public DataTable ObtenerEstructuraTabla(string nombre_tabla)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerEstructuraTabla(nombre_tabla);
        }

        public DataTable ObtenerFrecienciaPagoPayphone(string codigo_financiadora, string codigo_medianet)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerFrecienciaPagoPayphone(codigo_financiadora, codigo_medianet);
        }

        public DataTable ObtenerParametrosCaja(string oficina, string caja)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerParametrosCaja(oficina, caja);
        }

        public DataTable ObtenerParametrosCompania(string oficina)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerParametrosCompania(oficina);
        }

        public DataTable ObtenerPlazoDeTipoCredito(string codigo_banco, string Financiadora, string tipoCredito)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerPlazoDeTipoCredito(codigo_banco, Financiadora, tipoCredito);
        }

        public DataTable ObtenerRespuestas()
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerRespuestas();
        }

        public string ObtenerSiguienteSecuenciaProcesoControl(string mid, string terminales)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerSiguienteSecuenciaProcesoControl(mid, terminales);
        }

        /// <summary>
        /// Both sequence methods return the value as a string; nothing here converts or increments
        /// it, so any arithmetic on it is left to the caller.
        /// </summary>
        public string ObtenerSiguienteSecuenciaTrama(string mid, string tid)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerSiguienteSecuenciaTrama(mid, tid);
        }

        public DataTable ObtenerTarjetasConFrecuencuenciaPago(string codigo_banco)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerTarjetasConFrecuencuenciaPago(codigo_banco);
        }

        public DataTable ObtenerTipoCreditoDeBin(string codigo_fiannciadora)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerTipoCreditoDeBin(codigo_fiannciadora);
        }

        public DataTable ObtenerTipoCreditoDeTarjeta(string codigo_banco, string Financiadora)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerTipoCreditoDeTarjeta(codigo_banco, Financiadora);
        }

        public DataTable ObtenerTramaPagoTarjeta(string fecha, string numero_tarjeta, string numero_autorizacion)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerTramaPagoTarjeta(fecha, numero_tarjeta, numero_autorizacion);
        }

        /// <summary>
        /// The order here is mid, tid, secuencial, autorizacion, lote, which differs from
        /// BuscarTransaccionesAtada, where lote comes first; callers must follow each signature.
        /// </summary>
        public DataTable ObtenerTramaParaAnulacion(string mid, string tid, string secuencial, string autorizacion, string lote)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerTramaParaAnulacion(mid, tid, secuencial, autorizacion, lote);
        }

        /// <summary>
        /// bin_tarjeta is forwarded unchanged, with no length or digit check made here.
        /// </summary>
        public DataTable ObtenerVTCBines(string bin_tarjeta)
        {
            return new LD_DataFast("PUNTOVENTA", "CONPVEASY").ObtenerVTCBines(bin_tarjeta);
        }
    }
}
