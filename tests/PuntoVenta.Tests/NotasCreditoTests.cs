using System.Configuration;
using System.Data;
using LogicaNegocios_NC;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 029's LN_NotasCredito over 020, whose queries go through 034's FacturacionPV in LOCAL mode (the settings'
    /// UbicacionLogicaNegocio), against the SQL Server stand-in.
    /// </summary>
    [Collection("BaseDatos")]
    public class NotasCreditoTests
    {
        const string Db = "EasyGestionEmpresarial";

        static LN_NotasCredito NotasCredito()
        {
            return new LN_NotasCredito(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null);
        }

        [Fact]
        public void ParametrosDeLaNotaDeCredito()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_ambiente");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_ambiente (dias_vigencia_nc) VALUES (45)");
            BaseDatos.Ejecutar(Db, "DELETE FROM pv_articulodelivery WHERE ard_codigo LIKE 'D61%'");
            BaseDatos.Ejecutar(Db, "INSERT INTO pv_articulodelivery (ard_codigo, ard_descripcion, ard_estado) VALUES ('D61A', 'ENVIO', 'A'), ('D61B', 'ENVIO VIEJO', 'I'), ('D61C', 'RECARGO', 'A')");
            BaseDatos.Ejecutar(Db, "DELETE FROM RM_OFICINADEV WHERE bodegadev = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO RM_OFICINADEV (bodegadev, oficina, descripcion) VALUES ('T61', '002', 'NORTE'), ('T61', '001', 'CENTRO')");
            LN_NotasCredito notas = NotasCredito();

            Assert.Equal("45", notas.Obtener_DiasVigenciaNC());
            DataTable delivery = notas.Obtener_ArticulosDelivery("D61A,D61B");
            Assert.Single(delivery.Rows);
            Assert.Equal("D61A", delivery.Rows[0]["ard_codigo"]);
            DataTable oficinas = notas.Obtener_RMOficinaDev("T61");
            Assert.Equal(new[] { "CENTRO", "NORTE" }, new[] { oficinas.Rows[0]["descripcion"], oficinas.Rows[1]["descripcion"] });
        }

        [Fact]
        public void TablaDeImpresionesDeNotasYGarantias()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_tablas WHERE id_tabla = 'NUM_IMP'");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tablas (id_tabla, cx_argumento, tx_descripcion) VALUES ('NUM_IMP', 'NOTAS CREDITO', '2'), ('NUM_IMP', 'FACTURA', '1')");

            DataTable tablas = NotasCredito().Obtener_EasyGestionTblTablas();

            Assert.Single(tablas.Rows);
            Assert.Equal("2", tablas.Rows[0]["tx_descripcion"]);
        }
    }
}
