/*
 * Passes article, price, inventory and catalog requests (classes, lines, brands, segments, units,
 * states) to LD_Articulos. A new LD_Articulos with application "PUNTOVENTA" and key "CONPVEASY" is
 * built for each call, so nothing carries over between calls. Filter strings such as Where, TOP
 * and andcondicion are forwarded exactly as received, so building their content is left to the
 * caller. Only ObtenerConexion skips LD_Articulos and reads the parameter store directly with the
 * same pair. Exceptions from the data layer reach the caller, since nothing is caught here.
 */
using System;
using System.Data;
using LogicaDatos_PV;
using EasySoft.Util;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_Articulos of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_Articulos
    {
        public DataTable ListaPreciosArticulos(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ListaPreciosArticulos(Where);
        }

        /// <summary>
        /// Returns the string from LD_Articulos unchanged; where, restringido and the
        /// dsPlanificacion reference are not checked here, so null or empty values reach it as
        /// given.
        /// </summary>
        public string ModificarArticulos(string where, string restringido, DataSet dsPlanificacion)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ModificarArticulos(where, restringido, dsPlanificacion);
        }

        public string ModificarRestringidoInventario(DataTable dtArt, string restringido)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ModificarRestringidoInventario(dtArt, restringido);
        }

        public DataTable ObtenArticulos(string tipo, string dato, string sucursal, string bodega)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenArticulos(tipo, dato, sucursal, bodega);
        }

        /// <summary>
        /// descontinuado is the only bool filter; the six string filters are forwarded in the same
        /// order as declared, so callers must match that order exactly.
        /// </summary>
        public DataTable ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string oficina, string esPsicotropico, string Sucursal, bool descontinuado)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerArticulo(cod_articulo, cod_barra, Nombre, oficina, esPsicotropico, Sucursal, descontinuado);
        }

        public DataTable ObtenerArticulos(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerArticulos(Where);
        }

        /// <summary>
        /// This overload adds the TOP string ahead of Where; like the one-argument form, it returns
        /// the LD_Articulos result unchanged.
        /// </summary>
        public DataTable ObtenerArticulos(string TOP, string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerArticulos(TOP, Where);
        }

        public DataTable ObtenerArticulosInventario(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerArticulosInventario(Where);
        }

        public DataTable ObtenerArticulosSinMF(string andcondicion)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerArticulosSinMF(andcondicion);
        }

        public DataTable ObtenerClases(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerClases(Where);
        }

        public DataTable ObtenerEstadosArticulos()
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerEstadosArticulos();
        }

        public DataTable ObtenerLineas(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerLineas(Where);
        }

        public DataTable ObtenerMarcas(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerMarcas(Where);
        }

        public DataTable ObtenerSegmentos(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerSegmentos(Where);
        }

        public DataTable ObtenerTodosArticulos(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerTodosArticulos(Where);
        }

        public DataTable ObtenerUnidadaMedida(string Where)
        {
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerUnidadaMedida(Where);
        }

        /// <summary>The connection string of the point-of-sale database.</summary>
        public string ObtenerConexion()
        {
            // Reads the value stored under the same application and key pair that every
            // LD_Articulos in this class is built with, returning it without going through the
            // data layer.
            return AccessPoint.GetParametro("PUNTOVENTA", "CONPVEASY");
        }

        public DataTable EjecutarConsulta(string sql)
        {
            // The table name "tbl_Consulta" is fixed here, so callers of this wrapper cannot
            // choose it, unlike LN_GENERAL.EjecutarSQL, which takes NameTable.
            return new LD_Articulos("PUNTOVENTA", "CONPVEASY").EjecutarConsulta(sql, "tbl_Consulta");
        }
    }
}
