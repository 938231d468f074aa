/*
 * Forwards sales queries to one ADVENTASPROMEDIO instance and returns its DataTable unchanged.
 * Every method takes the same leading arguments: desde and hasta as strings, a bodegas string and
 * an int numMeses. The variants differ only in the filter strings they add: clase, clase with
 * linea, all three with segmento, segmento alone, or articulos.
 */
using System;
using LogicaDatos;
using System.Data;

namespace LogicaNegocios
{
    public class ADMVENTASPROMEDIO
    {
        private ADVENTASPROMEDIO adVentasPromedio = new ADVENTASPROMEDIO("PlanMercadeo", "CONEXIONBDDPM");


        /// <summary>
        /// desde and hasta pass on as text, so their format is whatever ADVENTASPROMEDIO expects;
        /// numMeses is not checked against that range here.
        /// </summary>
        public DataTable SacarVENTAS_MENSUALESOFICINAS(String desde, string hasta, string bodegas, int numMeses)
        {
            return adVentasPromedio.SacarVENTAS_MENSUALESOFICINAS(desde, hasta, bodegas, numMeses);
        }

        public DataTable SacarTBL_VENTAS_CLASE(String desde, string hasta, string bodegas, int numMeses, string clase)
        {
            return adVentasPromedio.SacarTBL_VENTAS_CLASE(desde, hasta, bodegas, numMeses, clase);
        }

        public DataTable SacarTBL_VENTAS_CLASELINEA(String desde, string hasta, string bodegas, int numMeses, string clase, string linea)
        {
            return adVentasPromedio.SacarTBL_VENTAS_CLASELINEA(desde, hasta, bodegas, numMeses, clase, linea);
        }

        /// <summary>
        /// The most specific class-based variant: clase, linea and segmento are all forwarded in
        /// that order after the shared arguments.
        /// </summary>
        public DataTable SacarTBL_VENTAS_CLASELINEASEGMENTO(String desde, string hasta, string bodegas, int numMeses, string clase, string linea, string segmento)
        {
            return adVentasPromedio.SacarTBL_VENTAS_CLASELINEASEGMENTO(desde, hasta, bodegas, numMeses, clase, linea, segmento);
        }

        public DataTable SacarTBL_VENTAS_ARTICULO(String desde, string hasta, string bodegas, int numMeses, string articulos)
        {
            return adVentasPromedio.SacarTBL_VENTAS_ARTICULO(desde, hasta, bodegas, numMeses, articulos);
        }

        public DataTable SacarTBL_VENTAS_SEGMENTO(String desde, string hasta, string bodegas, int numMeses, string segmento)
        {
            return adVentasPromedio.SacarTBL_VENTAS_SEGMENTO(desde, hasta, bodegas, numMeses, segmento);
        }
    }
}
