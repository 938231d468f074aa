/*
 * Every call makes a new LD_ReimprimirFacturas("PUNTOVENTA", "CONPVEASY") and returns its
 * DataTable unchanged; no state is kept and no exception is caught. Five reads are keyed by the
 * same serieFactura string, each for one part of an invoice, while ObtenerEstrPorFechas takes a
 * date range instead.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_ReimprimirFacturas of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_ReimprimirFacturas
    {
        public DataTable ObtenerEstrCabeceraFact(string serieFactura)
        {
            return new LD_ReimprimirFacturas("PUNTOVENTA", "CONPVEASY").ObtenerEstrCabeceraFact(serieFactura);
        }

        public DataTable ObtenerEstrDescuentos(string serieFactura)
        {
            return new LD_ReimprimirFacturas("PUNTOVENTA", "CONPVEASY").ObtenerEstrDescuentos(serieFactura);
        }

        public DataTable ObtenerEstrDetallesFact(string serieFactura)
        {
            return new LD_ReimprimirFacturas("PUNTOVENTA", "CONPVEASY").ObtenerEstrDetallesFact(serieFactura);
        }

        public DataTable ObtenerEstrFormaPago(string serieFactura)
        {
            return new LD_ReimprimirFacturas("PUNTOVENTA", "CONPVEASY").ObtenerEstrFormaPago(serieFactura);
        }

        public DataTable ObtenerEstrMedicacionFrecuente(string serieFactura)
        {
            return new LD_ReimprimirFacturas("PUNTOVENTA", "CONPVEASY").ObtenerEstrMedicacionFrecuente(serieFactura);
        }

        /// <summary>
        /// Both dates are strings passed on unchanged, so their format is the caller's choice.
        /// </summary>
        public DataTable ObtenerEstrPorFechas(string fechaDesde, string fechaHasta)
        {
            return new LD_ReimprimirFacturas("PUNTOVENTA", "CONPVEASY").ObtenerEstrPorFechas(fechaDesde, fechaHasta);
        }
    }
}
