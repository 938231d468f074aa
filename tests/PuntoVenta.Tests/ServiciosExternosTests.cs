using System;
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
        public void PantallaDelCliente_SeConectaALaDireccionDeLaTablaYLaAvisa()
        {
            ProcesosMonitor monitor = new ProcesosMonitor("LOCAL", null);

            Assert.True(monitor.verificarExisteConexion());
            monitor.enviarArchivoJSON();
        }
    }
}
