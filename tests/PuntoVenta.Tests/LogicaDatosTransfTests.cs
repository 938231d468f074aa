/*
 * Checks ADMGENERAL, built on the connection string BaseDatos.Cadena gives for a catalog. Its
 * general query method returns rows, throws on a bad statement and stays usable afterwards, and
 * returns null when it cannot connect. Its office, stock and user lookups return only the rows
 * that meet their filters. Each test seeds its own T27 or T7x rows just before the call.
 */
using System.Data;
using LogicaDatosTransf;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>027: ADMGENERAL, the transfers' data class, through System.Data.SqlClient against the SQL Server stand-in.</summary>
    [Collection("BaseDatos")]
    public class LogicaDatosTransfTests
    {
        [Fact]
        public void EjecutarSql_DevuelveLasFilasYFallaConElMensajeDelServidor()
        {
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO tbl_clases (clase, descripcion) VALUES ('T27', 'Clase 27')");
            ADMGENERAL adm = new ADMGENERAL(BaseDatos.Cadena("EasyGestionEmpresarial"));

            DataTable dt = adm.ejecutarSql("SELECT descripcion FROM tbl_clases WHERE clase = 'T27'");
            // A failing statement surfaces as exactly System.Exception, since Assert.Throws does
            // not accept derived types, and its message carries the server's text naming the
            // missing table.
            var e = Assert.Throws<System.Exception>(() => adm.ejecutarSql("SELECT * FROM tbl_no_existe"));

            Assert.Equal("Clase 27", dt.Rows[0]["descripcion"]);
            Assert.Contains("tbl_no_existe", e.Message);
            // the connection was closed after the failure: the object serves the next query
            Assert.Single(adm.ejecutarSql("SELECT clase FROM tbl_clases WHERE clase = 'T27'").Rows);
        }

        [Fact]
        public void EjecutarSql_SinConexionDevuelveNull()
        {
            // Unlike a bad statement on a good connection, a catalog that cannot be opened yields
            // null rather than an exception.
            Assert.Null(new ADMGENERAL(BaseDatos.Cadena("BaseQueNoExiste")).ejecutarSql("SELECT 1"));
        }

        [Fact]
        public void ObtenerOficinas_SoloLasMigradasConSuIp()
        {
            BaseDatos.Ejecutar("bdgeneral", "INSERT INTO OFICINAS (CODIGO_OFICINA, CODIGO_SUCURSAL, NOMBRE, migrada) VALUES ('T71', 'S01', 'Norte', 1), ('T72', 'S01', 'Sur', 0)");
            BaseDatos.Ejecutar("bdgeneral", "INSERT INTO OFICINA_IP_SERVER (oficina, ip_red) VALUES ('T71', '10.1.71.1'), ('T72', '10.1.72.1')");

            // Of the two seeded offices only T71, with migrada 1, is expected, carrying its ip_red
            // from OFICINA_IP_SERVER; T72, with migrada 0, is left out.
            DataTable dt = new ADMGENERAL(BaseDatos.Cadena("bdgeneral")).obtenerOficinas();

            DataRow[] filas = dt.Select("CODIGO_OFICINA LIKE 'T7%'");
            Assert.Single(filas);
            Assert.Equal("Norte", filas[0]["NOMBRE"]);
            Assert.Equal("10.1.71.1", filas[0]["ip_red"]);
        }

        [Fact]
        public void ObtenerStock_UltimoMovimientoActivoMenosReservadosEnEnterosYFracciones()
        {
            string ins = "INSERT INTO tbl_articulos (codigo, descripcion, clase, UNIDAD_POS, valor_POS) VALUES ('T27S', 'Tabletas', 'T27C', 'UN', 10)";
            BaseDatos.Ejecutar("EasyGestionEmpresarial", ins);
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO tbl_clases (clase, descripcion) VALUES ('T27C', 'Analgesicos')");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO tbl_unidadmedida (idunidadmedida, unidadmedida, abreviatura) VALUES ('UN', 'Unidad', 'U')");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado, es_caja) VALUES ('T27S', '7861', 'S', 'A', 'N')");
            // The quantity and state go in as @p0 and @p1, so the same statement seeds all three
            // movements.
            string mov = "INSERT INTO tbl_movinvent (idbodega, codigo_producto, Cantidad_Total, Estado) VALUES ('T27', 'T27S', @p0, @p1)";
            BaseDatos.Ejecutar("EasyGestionEmpresarial", mov, 90, "ACTIVO");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", mov, 127, "ACTIVO");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", mov, 500, "ANULADO");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO pv_articulos_reservados (codigo, reservado) VALUES ('T27S', 5)");

            // Worked example: the ANULADO 500 is skipped, and the last ACTIVO movement, 127 rather
            // than the earlier 90, less the 5 reserved gives existenciak 122. With valor_POS 10
            // that is 12 whole packs and a fraction of 2. The barcode and the class name come from
            // the joined tables.
            DataTable dt = new ADMGENERAL(BaseDatos.Cadena("EasyGestionEmpresarial")).obtenerStock("T27S", "S01", "T27");

            Assert.Single(dt.Rows);
            Assert.Equal("7861", dt.Rows[0]["codigo_barra"]);
            Assert.Equal("Analgesicos", dt.Rows[0]["nombreClase"]);
            Assert.Equal(122, dt.Rows[0]["existenciak"]);
            Assert.Equal(12, dt.Rows[0]["entero"]);
            Assert.Equal(2, dt.Rows[0]["fraccion"]);
        }

        [Fact]
        public void ObtenerUsuarios_ConectadosConPermisoDeRecibirTransferencias()
        {
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO TRANSF_REGISTRO_USUARIO (nombreUsuario, Ipcaja, Estado) VALUES ('T27A', '10.0.0.7', 'LOGON'), ('T27B', '10.0.0.8', 'LOGON'), ('T27C', '10.0.0.9', 'LOGOFF')");
            BaseDatos.Ejecutar("EasySeguridad", "INSERT INTO Usuarios (NombreCorto, Nombre, Apellido, cedula, perfil_Referencia) VALUES ('T27A', 'Ana', 'Vera', '0901', 'T27BOD'), ('T27B', 'Luis', 'Mora', '0902', 'T27CAJ'), ('T27C', 'Eva', 'Paz', '0903', 'T27BOD')");
            BaseDatos.Ejecutar("EasySeguridad", "INSERT INTO Atribuciones (Aplicacion, NombreCorto, Transaccion, Habilitado) VALUES ('PV', 'T27BOD', 'recibir_transferencias', 1), ('PV', 'T27CAJ', 'recibir_transferencias', 0)");

            DataTable dt = new ADMGENERAL(BaseDatos.Cadena("EasySeguridad")).obtenerUsuarios("10.0.0.1", "S01", "T27");

            DataRow[] filas = dt.Select("NombreCorto LIKE 'T27%'");
            Assert.Single(filas);
            Assert.Equal("T27A", filas[0]["NombreCorto"]);
            Assert.Equal("10.0.0.7", filas[0]["Direccion_IP"]);
            Assert.Equal("Ana", filas[0]["Nombre"]);
        }
    }
}
