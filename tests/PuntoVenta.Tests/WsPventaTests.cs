/*
 * Integration tests that write seed rows with BaseDatos.Ejecutar into a named database, then call
 * a facade or business-logic class and check the DataTable it returns. Every test shares the
 * "BaseDatos" xUnit collection, so these tests never run in parallel with each other. Seed values
 * carry a T9 prefix, and each test adds decoy rows that the query must leave out.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using CALRIRO.LogicaNegocios.Proxy;
using IngresoKardex;
using LogicaNegociosAdmGrupos;
using LogicaNegociosPV.Proxy;
using LogicaNegociosRecepcion;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>The ws_pventa replacement (stubs/ws_pventa, started by scripts/test): the jobs that reach the
    /// database only through it, from the facades as the program makes them, over SOAP.</summary>
    [Collection("BaseDatos")]
    public class WsPventaTests
    {
        /// <summary>
        /// Builds the billing facade from the UbicacionLogicaNegocio app setting, so the tests
        /// reach whatever endpoint that setting names.
        /// </summary>
        static FacturacionPV Fachada()
        {
            return new FacturacionPV(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null);
        }

        [Fact]
        public void SqlGenerico_GrabaYBuscaLosUsuariosDeUnaPlanificacion()
        {
            FacturacionPV facturaPV = Fachada();

            Assert.True(facturaPV.IngresarUsuarioPlanificacion("T9P", "INV", "ana", "A"));

            DataTable dt = facturaPV.BuscarUsuarioPlanificacion("T9P", "INV", "A");
            // Single makes the test fail if the save produced zero rows or a duplicate for status
            // "A".
            Assert.Equal("ana", dt.Rows.Cast<DataRow>().Single()["USUARIO"]);
            // The same planning and module with status "I" must return nothing, which shows the
            // status takes part in the filter.
            Assert.Empty(facturaPV.BuscarUsuarioPlanificacion("T9P", "INV", "I").Rows);
        }

        [Fact]
        public void Facturacion_LasRecargasDeUnaFactura()
        {
            // Binds @p0 to series 001-001-T9R for two rows, while the third row belongs to T9S and
            // must not come back.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO PV_Recargas (rec_serie_factura, rec_cuenta, rec_valor, rec_autorizacion) VALUES (@p0, '0991', 5, 'A1'), (@p0, '0992', 3, 'A2'), ('001-001-T9S', '0993', 1, 'A3')", "001-001-T9R");

            DataTable dt = Fachada().TraerDatosRecargas("001-001-T9R");

            // Sorting both sides makes the check independent of the order of rows in the result.
            Assert.Equal(new[] { "0991", "0992" }, dt.Rows.Cast<DataRow>().Select(fila => fila["rec_cuenta"].ToString()).OrderBy(c => c));
        }

        [Fact]
        public void Caja_LosUsuariosQueAbrieronCajaEnLaOficinaEseDia()
        {
            // ANA opened the office twice, PEDRO only closed it, and EVA is in agency T92, so only
            // ANA and LUIS should come back, each once.
            BaseDatos.Ejecutar("EasyPagos", "INSERT INTO m_log (FechaTransaccion, CodigoTransaccion, Sucursal, Agencia, UserID) VALUES (@p0, 'APERTURA', 'T9', 'T91', 'ANA'), (@p0, 'APERTURA', 'T9', 'T91', 'ANA'), (@p0, 'APERTURA', 'T9', 'T91', 'LUIS'), (@p0, 'CIERRE', 'T9', 'T91', 'PEDRO'), (@p0, 'APERTURA', 'T9', 'T92', 'EVA')", new DateTime(2024, 3, 5));

            DataTable dt = Fachada().ObtenerUsuarios("2024/03/05", "T9", "T91");

            Assert.Equal(new[] { "ANA", "LUIS" }, dt.Rows.Cast<DataRow>().Select(fila => fila["UserID"].ToString()).OrderBy(u => u));
        }

        [Fact]
        public void Bodega_LosArticulosPedidosDeLaCompania()
        {
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO tbl_articulos (codigo, descripcion, compania) VALUES ('T9A', 'Gasa', 'T9'), ('T9B', 'Venda', 'T9'), ('T9C', 'Algodón', 'T8')");

            // The article list is passed as one quoted, comma-separated string; T9C belongs to
            // company T8, so only Gasa qualifies.
            DataTable dt = new ADMRecepcion().sacarArticulos("T9", "'T9A','T9C'");

            Assert.Equal("Gasa", dt.Rows.Cast<DataRow>().Single()["descripcion"]);
        }

        [Fact]
        public void Kardex_ElUltimoMovimientoDeCadaArticuloEnLaBodega()
        {
            string ins = "INSERT INTO tbl_movinvent (compania, sucursal, oficina, idbodega, tipo_mov, codigo_producto, fecha_mov, cantidad, saldoexistencias, Estado) VALUES ('T9', 'T9', 'T91', 'T9', 'EN', @p0, @p1, @p2, @p3, 'ACTIVO')";
            BaseDatos.Ejecutar("EasyGestionEmpresarial", ins, "T9K", new DateTime(2024, 3, 1), 10, 10);
            // A later movement for T9K takes the stock balance from 10 to 6, so the expected
            // result for T9K is this newer balance.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", ins, "T9K", new DateTime(2024, 3, 2), -4, 6);
            BaseDatos.Ejecutar("EasyGestionEmpresarial", ins, "T9L", new DateTime(2024, 3, 1), 7, 7);

            DataTable dt = new Kardex("RECEPCION").SacarKardexArt("'T9K','T9L'", "T91", "T9", "T9", "T9");

            Assert.Equal(new[] { "T9K:6", "T9L:7" }, dt.Rows.Cast<DataRow>().Select(fila => fila["codigo_producto"] + ":" + fila["saldoexistencias"]).OrderBy(s => s));
        }

        [Fact]
        public void Transferencias_LasAtribucionesHabilitadasDelUsuario()
        {
            BaseDatos.Ejecutar("EasySeguridad", "INSERT INTO Atribuciones (Aplicacion, NombreCorto, Transaccion, Habilitado) VALUES ('RM', 't9ana', 'TRANSFERIR', 1), ('RM', 't9ana', 'ANULAR', 0), ('PV', 't9ana', 'VENDER', 1)");

            DataTable dt = new TransferenciasN(BaseDatos.Cadena("EasyGestionEmpresarial")).sacarPrefilUsuario("t9ana");

            // Only the RM row that is enabled should survive; the disabled ANULAR row and the PV
            // row are excluded.
            Assert.Equal("TRANSFERIR", dt.Rows.Cast<DataRow>().Single()["Transaccion"]);
        }

        [Fact]
        public void Calriro_LosClientesDeMedicacionFrecuentePorNombre()
        {
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO tbl_maestrofact_auxiliar (COMPANIA, SUCURSAL, OFICINA, NUMERO_FACTURA, CODIGO_ARTICULO, TIPO_ID_CIENTE, NUMERO_IDCLIENTE, NOMBRE_CLIENTE) VALUES ('1', '1', '1', 'T91', 'T9', 'C', '1709', 'T9 PEREZ ANA'), ('1', '1', '1', 'T92', 'T9', 'C', '1709', 'T9 PEREZ ANA'), ('1', '1', '1', 'T93', 'T9', 'C', '1710', 'T9 PEREZ LUIS'), ('1', '1', '1', 'T94', 'T9', 'C', '1711', 'T9 GOMEZ EVA')");

            DataTable dt = new LN_MF().Buscar_Clientes("", "T9 PEREZ");

            // There is no sort here, so 1709 must come before 1710, and its two invoices must
            // collapse into one row; GOMEZ does not match the name prefix.
            Assert.Equal(new[] { "1709", "1710" }, dt.Rows.Cast<DataRow>().Select(fila => fila["NUMERO_IDCLIENTE"].ToString()));
        }
    }
}
