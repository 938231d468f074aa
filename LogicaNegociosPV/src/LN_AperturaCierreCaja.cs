using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class of the opening and closing of the tills: each call is handed on to LD_AperturaCierreCaja.
    /// </summary>
    public class LN_AperturaCierreCaja
    {
        public DataTable ObtenerCierresCaja(string fechaTransaccion, string usuario)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerCierresCaja(fechaTransaccion, usuario);
        }

        public DataTable ObtenerAperturaCaja(string Id_Log)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerAperturaCaja(Id_Log);
        }

        public DataTable ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina, string Marcado)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerAvancesEfectivo(fechaDesde, FechaHasta, usuario, codTransaccion, sucursal, oficina, Marcado);
        }

        public DataTable ObtenerApertutaCaja(string fechaDesde, string FechaHasta, string sucursal, string oficina)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerApertutaCaja(fechaDesde, FechaHasta, sucursal, oficina);
        }

        public DataTable ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerTodosCierresCaja(id_logs, fechaDesde, fechaHasta);
        }

        public DataTable ObtenerTodosDsctosCaja(string fechaHasta)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerTodosDsctosCaja(fechaHasta);
        }

        public DataTable ObtenerAperturaAnterior(string userID, string fechaFactura)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerAperturaAnterior(userID, fechaFactura);
        }

        public DataTable ObtenerCierreCajaSiguiente(string Id_Log)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerCierreCajaSiguiente(Id_Log);
        }

        public DataTable ObtenerMovAnular(string SerieFactura)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "CONPVEASY").ObtenerMovAnular(SerieFactura);
        }
    }
}
