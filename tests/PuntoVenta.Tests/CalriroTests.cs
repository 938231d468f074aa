using System;
using System.Data;
using CALRIRO.LogicaNegocios;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>039/040: the frequent-medication promotions' data (stock of an article, invoices copied to the head office).</summary>
    [Collection("BaseDatos")]
    public class CalriroTests
    {
        const string Db = "EasyGestionEmpresarial";

        [Fact]
        public void StockDeProducto_SoloCuandoAlcanzaParaLaCantidad()
        {
            RecepcionTests.Articulo("M91", "O91", 12);
            LN_MF ln = new LN_MF();

            Assert.Equal(12, Convert.ToInt32(ln.buscarStockProducto("M91", 10).Rows[0]["existencias"]));
            Assert.Empty(ln.buscarStockProducto("M91", 13).Rows);
        }

        [Fact]
        public void FacturasMastroFactAuxiliar_SeGuardanAlConfirmarLaTransaccion()
        {
            DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
            foreach (string c in new[] { "COMPANIA", "SUCURSAL", "OFICINA", "NUMERO_FACTURA", "CODIGO_ARTICULO", "NUMERO_IDCLIENTE", "CANTIDAD_ARTICULO", "ESTADO" })
                dt.Columns.Add(c);
            dt.Rows.Add("01", "02", "O92", "F921", "M92", "1710034065", 2, "NOPROCESADA");
            ADM_MF adm = new ADM_MF();

            IDbTransaction tx = adm.Guarda_Facturas_MastroFactAuxiliar(dt);
            IDbConnection conexion = tx.Connection;
            tx.Commit();
            conexion.Close();

            Assert.Equal("NOPROCESADA", adm.EjecutarConsulta("SELECT ESTADO FROM tbl_maestrofact_auxiliar WHERE OFICINA = 'O92'", "aux").Rows[0]["ESTADO"]);
        }
    }
}
