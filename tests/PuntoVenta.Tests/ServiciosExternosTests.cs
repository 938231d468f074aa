using System;
using System.IO;
using System.Linq;
using LogicaNegociosPV.Proxy;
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

        [Fact]
        public void PantallaDelCliente_SeConectaALaDireccionDeLaTablaYLaAvisa()
        {
            ProcesosMonitor monitor = new ProcesosMonitor("LOCAL", null);

            Assert.True(monitor.verificarExisteConexion());
            monitor.enviarArchivoJSON();
        }
    }
}
