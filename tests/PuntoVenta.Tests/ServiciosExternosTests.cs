using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using LogicaNegociosPV.Proxy;
using LogicaNegociosRecepcionProxy;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>The jobs that reach the devices and partners' services, each at its stand-in on this machine (stubs/,
    /// started by scripts/test) through the address that the settings or the database give it.</summary>
    [Collection("BaseDatos")]
    public class ServiciosExternosTests
    {
        /// <summary>The message that the mail server's stand-in received with this subject, as it keeps it.</summary>
        static string CorreoRecibido(string asunto)
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "Correo");
            return Directory.GetFiles(carpeta, "*.eml").Select(File.ReadAllText).SingleOrDefault(m => m.Contains(asunto));
        }

        [Fact]
        public void Correo_NovedadesDelPedidoConSuArchivo()
        {
            string asunto = "Novedades " + Guid.NewGuid().ToString("N");
            string archivo = Path.Combine(Path.GetTempPath(), "NovedadesPedido" + asunto.Substring(10) + ".xls");
            File.WriteAllText(archivo, "<table><tr><td>0001</td></tr></table>");

            string respuesta = new global::ADEnvioCorreo().EnviarCorreo("bodega@cliente.example", "farmacia115@cliente.example", "jefe@cliente.example;", asunto, "<b>Revisar</b>", archivo);

            Assert.Equal("OK", respuesta);
            string mensaje = CorreoRecibido(asunto);
            Assert.Contains("X-Destinatario: farmacia115@cliente.example", mensaje);
            Assert.Contains("X-Destinatario: jefe@cliente.example", mensaje);
            Assert.Contains(Path.GetFileName(archivo), mensaje);
        }

        [Fact]
        public void Correo_AvisoDelPlanDeMercadeo()
        {
            string asunto = "Plan " + Guid.NewGuid().ToString("N");

            string respuesta = new LogicaNegocios.ADMEnvioCorreo().EnviarCorreo(EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "SERVIDORCORREO"),
                "mercadeo@cliente.example", "laboratorio@proveedor.example", "", asunto, "Presupuesto aprobado");

            Assert.Equal("OK", respuesta);
            Assert.Contains("X-Destinatario: laboratorio@proveedor.example", CorreoRecibido(asunto));
        }

        /// <summary>A class of the ERP's database (tbl_clases) to save with a receipt.</summary>
        static DataSet Clase(string clase)
        {
            DataTable t = new DataTable("tbl_clases");
            t.Columns.Add("clase");
            t.Columns.Add("descripcion");
            t.Rows.Add(clase, "Compra recibida");
            DataSet ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }

        [Fact]
        public void Recepcion_LaCuentaPorPagarDelErpConfirmaLaGrabacionOLaDeshace()
        {
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "DELETE FROM tbl_clases WHERE clase IN ('X151', 'X152')");
            ADMRecepcionProxy recepcion = new ADMRecepcionProxy();

            Assert.True(recepcion.grabarconTRCDP(Clase("X151"), new DataSet(), new[] { "<factura numero='001-001-151'/>", "<detalle/>", "0991234567001", "001-001-151" }, "127.0.0.1"));
            Assert.False(recepcion.grabarconTRCDP(Clase("X152"), new DataSet(), new[] { "<factura numero='001-001-152'>", "<detalle/>", "0991234567001", "001-001-152" }, "127.0.0.1"));

            Assert.Single(BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT clase FROM tbl_clases WHERE clase = 'X151'").Rows);
            Assert.Empty(BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT clase FROM tbl_clases WHERE clase = 'X152'").Rows);
        }

        [Fact]
        public void DataFast_AutorizaElPagoConTarjetaLoAnulaYRechazaUnaTarjetaVencida()
        {
            string oficina = ConfigurationManager.AppSettings["Oficina"], carpeta = ConfigurationManager.AppSettings["CarpetaDataFast"];
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "DELETE FROM DF_PARAMETROSCAJA WHERE oficina = @p0 AND caja = '015'", oficina);
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO DF_PARAMETROSCAJA (oficina, caja, tid) VALUES (@p0, '015', 'TID00015')", oficina);
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "DELETE FROM DF_RESPUESTAS WHERE codigo_respuesta = '54'");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO DF_RESPUESTAS (codigo_respuesta, mensaje) VALUES ('54', 'TARJETA VENCIDA')");
            FacturacionPV facturaPV = new FacturacionPV("LOCAL", null);

            DataRow pago = facturaPV.Requerimiento_autorizacion(oficina, "015", carpeta,
                new[] { "%B4111111111111111^PEREZ/JUAN^2912101000000000?", ";4111111111111111=29121010000?", "" }, "12.50", "00", "0", "1.34", "123").Rows[0];
            Assert.Equal("411111XXXXXX1111", pago["numero_tarjeta"]);
            Assert.Equal(12.50m, Convert.ToDecimal(pago["total"]));
            Assert.Matches("^[1-9][0-9]{5}$", pago["numero_autorizacion"].ToString());

            DataRow anulacion = facturaPV.Requerimiento_anulazion(oficina, "015", carpeta, pago["numero_auditoria"].ToString(), pago["numero_autorizacion"].ToString()).Rows[0];
            Assert.Equal(pago["numero_autorizacion"], anulacion["numero_autorizacion"]);
            Assert.StartsWith("ANULACION APROBADA", anulacion["mensaje"].ToString());

            DataTable vencida = facturaPV.Requerimiento_autorizacion(oficina, "015", carpeta,
                new[] { "%B4111111111111111^PEREZ/JUAN^2001101000000000?", ";4111111111111111=20011010000?", "" }, "3.00", "00", "0", "0.32", "123");
            Assert.Equal("TARJETA VENCIDA", vencida.Rows[0]["error"]);
        }

        [Fact]
        public void PantallaDelCliente_SeConectaALaDireccionDeLaTablaYLaAvisa()
        {
            ProcesosMonitor monitor = new ProcesosMonitor("LOCAL", null);

            Assert.True(monitor.verificarExisteConexion());
            monitor.enviarArchivoJSON();
        }
    }
}
