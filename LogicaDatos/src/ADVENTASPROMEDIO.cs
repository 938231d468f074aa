using System.Collections.Generic;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>
    /// Average monthly sales by warehouse, from the monthly sales tables (VENTAS_MENSUALESOFICINAS and
    /// TBL_VENTAS_*: one row per period 'yyyyMM', warehouse and class, line, segment or article): what was
    /// sold from period desde to hasta in the listed warehouses, and that divided by the number of months.
    /// </summary>
    public class ADVENTASPROMEDIO : ADGenerico
    {
        public ADVENTASPROMEDIO(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        public DataTable SacarVENTAS_MENSUALESOFICINAS(string desde, string hasta, string bodegas, int numMeses)
        {
            return Promedio("VENTAS_MENSUALESOFICINAS", desde, hasta, bodegas, numMeses, new string[0], new string[0]);
        }

        public DataTable SacarTBL_VENTAS_CLASE(string desde, string hasta, string bodegas, int numMeses, string clase)
        {
            return Promedio("TBL_VENTAS_CLASE", desde, hasta, bodegas, numMeses, new string[] { "clase" }, new string[] { clase });
        }

        public DataTable SacarTBL_VENTAS_CLASELINEA(string desde, string hasta, string bodegas, int numMeses, string clase, string linea)
        {
            return Promedio("TBL_VENTAS_CLASELINEA", desde, hasta, bodegas, numMeses, new string[] { "clase", "linea" }, new string[] { clase, linea });
        }

        public DataTable SacarTBL_VENTAS_CLASELINEASEGMENTO(string desde, string hasta, string bodegas, int numMeses, string clase, string linea, string segmento)
        {
            return Promedio("TBL_VENTAS_CLASELINEASEGMENTO", desde, hasta, bodegas, numMeses, new string[] { "clase", "linea", "segmento" }, new string[] { clase, linea, segmento });
        }

        /// <summary>By article, for the articles of the list ("a,b" or "a','b").</summary>
        public DataTable SacarTBL_VENTAS_ARTICULO(string desde, string hasta, string bodegas, int numMeses, string articulos)
        {
            return Promedio("TBL_VENTAS_ARTICULO", desde, hasta, bodegas, numMeses, new string[] { "codigo" }, new string[] { null }, articulos);
        }

        public DataTable SacarTBL_VENTAS_SEGMENTO(string desde, string hasta, string bodegas, int numMeses, string segmento)
        {
            return Promedio("TBL_VENTAS_SEGMENTO", desde, hasta, bodegas, numMeses, new string[] { "segmento" }, new string[] { segmento });
        }

        /// <summary>Sums by warehouse and the given columns, each equal to its value (or in the list when null).</summary>
        private DataTable Promedio(string tabla, string desde, string hasta, string bodegas, int numMeses, string[] columnas, string[] filtros, string lista = null)
        {
            List<object> valores = new List<object>();
            valores.Add(desde);
            valores.Add(hasta);
            valores.Add(numMeses);
            string agrupar = "idbodega";
            string sql = " FROM " + tabla + " WITH(NOLOCK) WHERE periodo>=@p0 AND periodo<=@p1 AND idbodega IN (" + ADParametros.Lista(valores, bodegas) + ")";
            for (int i = 0; i < columnas.Length; i++)
            {
                agrupar += ", " + columnas[i];
                if (filtros[i] == null)
                    sql += " AND " + columnas[i] + " IN (" + ADParametros.Lista(valores, lista) + ")";
                else
                {
                    sql += " AND " + columnas[i] + "=@p" + valores.Count;
                    valores.Add(filtros[i]);
                }
            }
            return ADParametros.Consultar(this, tabla, "SELECT " + agrupar + ", SUM(cantidad) AS cantidad, SUM(venta) AS venta, SUM(cantidad)/@p2 AS cantidad_promedio, SUM(venta)/@p2 AS venta_promedio" +
                sql + " GROUP BY " + agrupar + " ORDER BY " + agrupar, valores.ToArray());
        }
    }
}
