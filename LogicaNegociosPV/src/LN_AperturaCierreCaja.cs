/*
 * Exposes the till opening and closing queries to callers above the data layer. Each method builds
 * a new LD_AperturaCierreCaja with the fixed application "PUNTOVENTA" and key "BDDEASYPAGOS". It
 * makes one call and returns that DataTable unchanged. No state is shared between calls, so they
 * can be made in any order. Nothing is checked, caught or converted here, so argument values (null
 * or empty included) reach the data layer as given, and any exception from it reaches the caller.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class of the opening and closing of the tills (the EasyPagos cash desk): each call is handed on to
    /// LD_AperturaCierreCaja.
    /// </summary>
    public class LN_AperturaCierreCaja
    {
        public DataTable ObtenerCierresCaja(string fechaTransaccion, string usuario)
        {
            // Every constructor call in this class passes "BDDEASYPAGOS" as the key, where the
            // other business classes shown pass "CONPVEASY"; changing the key means editing each
            // method.
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerCierresCaja(fechaTransaccion, usuario);
        }

        public DataTable ObtenerAperturaCaja(string Id_Log)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerAperturaCaja(Id_Log);
        }

        public DataTable ObtenerAvancesEfectivo(string fechaDesde, string FechaHasta, string usuario, string codTransaccion, string sucursal, string oficina, string Marcado)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerAvancesEfectivo(fechaDesde, FechaHasta, usuario, codTransaccion, sucursal, oficina, Marcado);
        }

        /// <summary>
        /// ObtenerApertutaCaja (dates, branch and office) is a separate member from
        /// ObtenerAperturaCaja, which takes a single Id_Log; they are not overloads, so callers
        /// must pick by name.
        /// </summary>
        public DataTable ObtenerApertutaCaja(string fechaDesde, string FechaHasta, string sucursal, string oficina)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerApertutaCaja(fechaDesde, FechaHasta, sucursal, oficina);
        }

        public DataTable ObtenerTodosCierresCaja(string id_logs, string fechaDesde, string fechaHasta)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerTodosCierresCaja(id_logs, fechaDesde, fechaHasta);
        }

        public DataTable ObtenerTodosDsctosCaja(string fechaHasta)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerTodosDsctosCaja(fechaHasta);
        }

        public DataTable ObtenerUsuarios(string fechaTransaccion, string sucursal, string Oficina)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerUsuarios(fechaTransaccion, sucursal, Oficina);
        }

        public DataTable ObtenerAperturaAnterior(string userID, string fechaFactura)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerAperturaAnterior(userID, fechaFactura);
        }

        /// <summary>
        /// Takes the same Id_Log argument as ObtenerAperturaCaja but hands it to a different
        /// LD_AperturaCierreCaja member.
        /// </summary>
        public DataTable ObtenerCierreCajaSiguiente(string Id_Log)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerCierreCajaSiguiente(Id_Log);
        }

        public DataTable ObtenerMovAnular(string SerieFactura)
        {
            return new LD_AperturaCierreCaja("PUNTOVENTA", "BDDEASYPAGOS").ObtenerMovAnular(SerieFactura);
        }
    }
}
