/*
 * Checks the in-memory aggregation helpers over a small four-row payments table. Operaciones
 * evaluates one aggregate expression over the rows that pass a filter and returns a single value.
 * GroupBy does the same per distinct key combination and returns a table whose first column,
 * RESULTADO, holds the result. Every expected value is worked out by hand from Pagos, and the
 * tests also cover unknown functions or columns, a null key and a filter that keeps nothing.
 */
using System;
using System.Data;
using Xunit;
using Operaciones = DataTableOperaciones.DataTable;

namespace PuntoVenta.Tests
{
    /// <summary>003: the in-memory aggregation that the payment screen uses over its grids.</summary>
    public class DataTableOperacionesTests
    {
        /// <summary>
        /// Two cash rows (10 and 3) and two card rows from banks B1 and B2 (5 and 7); every
        /// expected value below is computed from these four rows.
        /// </summary>
        static System.Data.DataTable Pagos()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("FORMA", typeof(string));
            dt.Columns.Add("BANCO", typeof(string));
            dt.Columns.Add("VALOR", typeof(decimal));
            dt.Columns.Add("CANT", typeof(decimal));
            dt.Rows.Add("EFE", "", 10m, 2m);
            dt.Rows.Add("TAR", "B1", 5m, 1m);
            dt.Rows.Add("TAR", "B2", 7m, 3m);
            dt.Rows.Add("EFE", "", 3m, 1m);
            return dt;
        }

        [Fact]
        public void Operaciones_SumaMaximoMinimoYCuentaConFiltro()
        {
            var dt = Pagos();
            // Card rows only: 5 + 7 = 12.
            Assert.Equal(12m, Convert.ToDecimal(Operaciones.Operaciones(dt, "SUM(VALOR)", "FORMA = 'TAR'")));
            // Lower-case names and a product inside the sum are accepted: 10×2 + 5×1 + 7×3 + 3×1 =
            // 20 + 5 + 21 + 3, written here as 23 + 5 + 21.
            Assert.Equal(23m + 5m + 21m, Convert.ToDecimal(Operaciones.Operaciones(dt, "sum(valor*cant)", "")));
            Assert.Equal(10m, Convert.ToDecimal(Operaciones.Operaciones(dt, "MAX(VALOR)", "FORMA = 'EFE'")));
            // An empty filter takes all rows, and the smallest value is the cash 3.
            Assert.Equal(3m, Convert.ToDecimal(Operaciones.Operaciones(dt, "MIN(VALOR)", "")));
            Assert.Equal(2, Convert.ToInt32(Operaciones.Operaciones(dt, "COUNT(VALOR)", "FORMA = 'EFE'")));
        }

        [Fact]
        public void Operaciones_RechazaFuncionOColumnaDesconocida()
        {
            // Neither AVG nor an unknown column inside the expression is accepted, and both raise
            // a plain Exception, the exact type Assert.Throws requires.
            Assert.Throws<Exception>(() => Operaciones.Operaciones(Pagos(), "AVG(VALOR)", ""));
            Assert.Throws<Exception>(() => Operaciones.Operaciones(Pagos(), "SUM(VALOR*NOEXISTE)", ""));
        }

        [Fact]
        public void GroupBy_SumaPorGrupoConClaveVacia()
        {
            // Grouping on two columns gives three groups: cash with an empty bank (10 + 3 = 13),
            // B1 (5) and B2 (7).
            var res = Operaciones.GroupBy(Pagos(), "SUM(VALOR)", "", "FORMA,BANCO");
            Assert.Equal(3, res.Rows.Count);
            Assert.Equal("RESULTADO", res.Columns[0].ColumnName);
            Assert.Equal(13m, res.Select("FORMA = 'EFE'")[0]["RESULTADO"]);
            Assert.Equal(7m, res.Select("FORMA = 'TAR' AND BANCO = 'B2'")[0]["RESULTADO"]);

            // A card row with a null CANT makes the null a key of its own beside 2, 1 and 3,
            // giving four groups. Its sum, 4, comes out in the first row.
            var sinCantidad = Pagos();
            sinCantidad.Rows.Add("TAR", "B1", 4m, DBNull.Value);
            var porCantidad = Operaciones.GroupBy(sinCantidad, "SUM(VALOR)", "", "CANT");
            Assert.Equal(4, porCantidad.Rows.Count);
            Assert.Equal(4m, porCantidad.Rows[0]["RESULTADO"]);
        }

        [Fact]
        public void GroupBy_MaximoYCuentaPorGrupo()
        {
            var max = Operaciones.GroupBy(Pagos(), "MAX(VALOR)", "", "FORMA");
            Assert.Equal(7m, Convert.ToDecimal(max.Select("FORMA = 'TAR'")[0]["RESULTADO"]));
            // The filter runs before the grouping: VALOR > 4 keeps 5 and 7 among the cards and
            // only 10 among the cash rows.
            var cuenta = Operaciones.GroupBy(Pagos(), "COUNT(VALOR)", "VALOR > 4", "FORMA");
            Assert.Equal(2m, Convert.ToDecimal(cuenta.Select("FORMA = 'TAR'")[0]["RESULTADO"]));
            Assert.Equal(1m, Convert.ToDecimal(cuenta.Select("FORMA = 'EFE'")[0]["RESULTADO"]));
        }

        [Fact]
        public void GroupBy_FiltroSinFilasDevuelveElEsquemaOriginal()
        {
            // A filter that matches nothing returns a table with Pagos' columns and no rows, not
            // the RESULTADO layout.
            var res = Operaciones.GroupBy(Pagos(), "SUM(VALOR)", "FORMA = 'CHQ'", "FORMA");
            Assert.Equal(0, res.Rows.Count);
            Assert.True(res.Columns.Contains("VALOR"));
            Assert.False(res.Columns.Contains("RESULTADO"));
        }
    }
}
