/*
 * Forwards return (devolucion) queries to LD_Devoluciones, making a new instance with "PUNTOVENTA"
 * and "CONPVEASY" per call. Header, detail, codes, the per-invoice percentage and discount values
 * all come back as the DataTables it returns.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_Devoluciones of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_Devoluciones
    {
        public DataTable ObtenerCabDevolucion(string idDevolucion)
        {
            return new LD_Devoluciones("PUNTOVENTA", "CONPVEASY").ObtenerCabDevolucion(idDevolucion);
        }

        public DataTable ObtenerCodDevolucion()
        {
            return new LD_Devoluciones("PUNTOVENTA", "CONPVEASY").ObtenerCodDevolucion();
        }

        /// <summary>
        /// The six string filters are forwarded in declared order and none is parsed here, so date
        /// strings reach LD_Devoluciones in whatever format the caller uses.
        /// </summary>
        public DataTable ObtenerDatosDevolucion(string tipo, string numDocumento, string fechaInic, string fechaFin, string causa, string TipoMov)
        {
            return new LD_Devoluciones("PUNTOVENTA", "CONPVEASY").ObtenerDatosDevolucion(tipo, numDocumento, fechaInic, fechaFin, causa, TipoMov);
        }

        public DataTable ObtenerDetDevolucion(string idDevolucion)
        {
            return new LD_Devoluciones("PUNTOVENTA", "CONPVEASY").ObtenerDetDevolucion(idDevolucion);
        }

        public DataTable ObtenerPorcentajeFactura(string serie_factura)
        {
            return new LD_Devoluciones("PUNTOVENTA", "CONPVEASY").ObtenerPorcentajeFactura(serie_factura);
        }

        /// <summary>
        /// secuencia is the only int parameter in this class and is passed along with idDevolucion
        /// unchanged.
        /// </summary>
        public DataTable ObtenerValorDescuento(string idDevolucion, int secuencia)
        {
            return new LD_Devoluciones("PUNTOVENTA", "CONPVEASY").ObtenerValorDescuento(idDevolucion, secuencia);
        }
    }
}
