/*
 * Every call builds a new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY") and returns its result
 * unchanged; nothing is shared between calls and no exception is caught.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_TarjetaRegalo of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_TarjetaRegalo
    {
        /// <summary>
        /// Takes the same seven values, in the same order, as CrearCupoCaducidad. Only ctr_valor is
        /// typed, as a decimal, and the rest go on as strings.
        /// </summary>
        public string ActualizarCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido, string ctr_usuario, string ctr_estado)
        {
            return new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY").ActualizarCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
        }

        public DataTable BuscarCodigosCabTarjetaRegalo(string codigo, string descripcion, string fecha_inicio, string fecha_fin)
        {
            return new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY").BuscarCodigosCabTarjetaRegalo(codigo, descripcion, fecha_inicio, fecha_fin);
        }

        public DataTable BuscarCodigosDetTarjetaRegalo(string codigoCab)
        {
            return new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY").BuscarCodigosDetTarjetaRegalo(codigoCab);
        }

        public string CrearCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido, string ctr_usuario, string ctr_estado)
        {
            return new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY").CrearCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
        }

        public string GrabarDataSet(DataSet ds)
        {
            return new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY").GrabarDataSet(ds);
        }

        public DataTable ObtenerTarjetaRegaloTipo()
        {
            return new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY").ObtenerTarjetaRegaloTipo();
        }

        public string SecuencialCodigoTarjetasRegalo()
        {
            return new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY").SecuencialCodigoTarjetasRegalo();
        }

        /// <summary>
        /// result is set to empty before the call because an out parameter must be assigned before
        /// it can go on by ref. The data-layer method is grabarAperturaCajaTR, and only the tables
        /// and the kardex set are sent, with no invoicing flag, server or client ip.
        /// </summary>
        public bool guardarAperturaCaja(DataSet Tablas, DataSet dsKardex, out string result)
        {
            result = "";
            return new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY").grabarAperturaCajaTR(Tablas, dsKardex, ref result);
        }
    }
}
