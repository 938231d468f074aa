/*
 * Runs the point-of-sale classes that call outside services against endpoints on this machine,
 * found through settings or database rows: mail sending, a goods receipt whose payable is
 * confirmed remotely, card payments through a payment switch, the head office's cash quota, the
 * customer display and an electronic money client. Each fact first writes the rows it depends on
 * with BaseDatos, deleting any earlier copy so that reruns start alike. It then calls the
 * production class and checks both its return value and what it left in the database or in the
 * mail drop folder. Facts that change the thread's culture or a shared Tables row put the old
 * value back in a finally block. The "BaseDatos" collection keeps these facts from running in
 * parallel with the other database facts.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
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
            // The helper looks only in the Correo folder under the temp path, so a message saved
            // anywhere else is never found.
            string carpeta = Path.Combine(Path.GetTempPath(), "Correo");
            // SingleOrDefault gives null when no message contains the subject and throws when two
            // do, which is why each fact builds its subject from a fresh GUID.
            return Directory.GetFiles(carpeta, "*.eml").Select(File.ReadAllText).SingleOrDefault(m => m.Contains(asunto));
        }

        [Fact]
        public void Correo_NovedadesDelPedidoConSuArchivo()
        {
            string asunto = "Novedades " + Guid.NewGuid().ToString("N");
            // Substring(10) drops the ten characters of "Novedades ", so the file is named
            // "NovedadesPedido", then the same 32 hex digits of the GUID, then ".xls", which ties
            // the attachment to this run.
            string archivo = Path.Combine(Path.GetTempPath(), "NovedadesPedido" + asunto.Substring(10) + ".xls");
            // The attachment is an HTML table saved under an .xls name, and only its name is
            // checked in the message.
            File.WriteAllText(archivo, "<table><tr><td>0001</td></tr></table>");

            // The third address list ends with a semicolon, yet the assertions still expect the
            // second and third addresses as separate recipient headers; the last argument is the
            // attachment's full path.
            string respuesta = new global::ADEnvioCorreo().EnviarCorreo("bodega@cliente.example", "farmacia115@cliente.example", "jefe@cliente.example;", asunto, "<b>Revisar</b>", archivo);

            // EnviarCorreo reports success with the text "OK" rather than a flag.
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

            // This sender takes the mail server's name as its first argument, read from the
            // SERVIDORCORREO parameter of PUNTOVENTA; the empty fourth argument means no copy
            // addresses.
            string respuesta = new LogicaNegocios.ADMEnvioCorreo().EnviarCorreo(EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "SERVIDORCORREO"),
                "mercadeo@cliente.example", "laboratorio@proveedor.example", "", asunto, "Presupuesto aprobado");

            Assert.Equal("OK", respuesta);
            Assert.Contains("X-Destinatario: laboratorio@proveedor.example", CorreoRecibido(asunto));
        }

        /// <summary>A class of the ERP's database (tbl_clases) to save with a receipt.</summary>
        static DataSet Clase(string clase)
        {
            // The table is named tbl_clases and has only the clase and descripcion columns, the
            // shape in which grabarconTRCDP is given the class row it saves.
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
            // Both codes are deleted first, so the single row and the empty result at the end
            // reflect only this run.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "DELETE FROM tbl_clases WHERE clase IN ('X151', 'X152')");
            ADMRecepcionProxy recepcion = new ADMRecepcionProxy();

            // The four strings are the invoice XML, its detail XML, a taxpayer number and the
            // invoice number; here the invoice element is well formed and the call returns true.
            Assert.True(recepcion.grabarconTRCDP(Clase("X151"), new DataSet(), new[] { "<factura numero='001-001-151'/>", "<detalle/>", "0991234567001", "001-001-151" }, "127.0.0.1"));
            // Here the invoice element is never closed, and the call returns false.
            Assert.False(recepcion.grabarconTRCDP(Clase("X152"), new DataSet(), new[] { "<factura numero='001-001-152'>", "<detalle/>", "0991234567001", "001-001-152" }, "127.0.0.1"));

            // After the two calls X151 is kept once and X152 is absent, so a false result leaves
            // no class row behind.
            Assert.Single(BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT clase FROM tbl_clases WHERE clase = 'X151'").Rows);
            Assert.Empty(BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT clase FROM tbl_clases WHERE clase = 'X152'").Rows);
        }

        /// <summary>The office's Medianet switch (this machine's stand-in) and its till 007's terminal, with no frames yet.</summary>
        static void TerminalMedianet(string oficina, string terminal)
        {
            // Prepares the switch parameters for the office: merchant id "MID" plus the office
            // without its first letter (T24 gives MID24), valid for a year from now, port 8071 on
            // this machine, a 5000 timeout and both log flags off.
            const string Easy = "EasyGestionEmpresarial";
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_PARAMETROSCOMPANIA WHERE oficina = @p0", oficina);
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_PARAMETROSCOMPANIA (Compania, oficina, mid, fecha_vigencia, ipservidor, puerto, timeout, grabalogtransaccion, grabalogmsg) "
                + "VALUES ('002', @p0, @p1, @p2, '127.0.0.1', 8071, 5000, 0, 0)", oficina, "MID" + oficina.Substring(1), DateTime.Now.AddYears(1));
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_PARAMETROSCAJA WHERE oficina = @p0", oficina);
            // Till '007' of the office is bound to the given terminal id, which is what the
            // payment's tid must show.
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_PARAMETROSCAJA (oficina, caja, tid) VALUES (@p0, '007', @p1)", oficina, terminal);
            // Deleting the terminal's frames restarts its sequence, so the card fact can expect
            // exactly the numbers 1 and 2.
            BaseDatos.Ejecutar(Easy, "DELETE FROM md_TRAMAS WHERE terminal = @p0", terminal);
        }

        [Fact]
        public void Medianet_AutorizaElPagoConTarjetaDeslizadaYRechazaUnaVencida()
        {
            const string Easy = "EasyGestionEmpresarial";
            TerminalMedianet("T24", "TID24007");
            // The culture that the start gives: the card's expiry (YY/MM) is read day first.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture, culturaUI = Thread.CurrentThread.CurrentUICulture;
            // Both the culture and the UI culture are replaced by the one Program.Cultura returns
            // and are put back in the finally block, so other facts on this thread keep theirs.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = Program.Cultura();
            try
            {
                // The till is passed as "7" while its row holds '007'; the tid asserted below
                // shows that the two are matched.
                FormasPago.Clases.Medianet pago = new FormasPago.Clases.Medianet("LOCAL", null, "T24", "7");
                // Track 2 reads ;number=YYMM… and track 1 reads B number^name^YYMM…, both with
                // expiry 2912. The amounts are total 12.50, tax 1.34 and base 11.16 (11.16 + 1.34
                // = 12.50), and msg_error is shown if the call fails.
                Assert.True(pago.ProcesarTarjeta("00", 0, ";4111111111111111=29121010000?", "B4111111111111111^PEREZ/JUAN^2912101000000000", "123", 12.50m, 1.34m, 11.16m, 0m), pago.msg_error);
                DataRow aprobado = pago.dtrespuesta.Rows[0];
                // An approved authorization is six digits and never starts with zero.
                Assert.Matches("^[1-9][0-9]{5}$", aprobado["numero_autorizacion"].ToString());
                Assert.Equal("TID24007", aprobado["tid"]);
                Assert.Equal(12.50m, Convert.ToDecimal(aprobado["total"]));
                // The number handed to the till is the same one kept in the frame log under the
                // terminal's response code '00'.
                Assert.Equal(aprobado["numero_autorizacion"], BaseDatos.Consultar(Easy, "SELECT autorizacion FROM md_TRAMAS WHERE terminal = 'TID24007' AND codigo_respuesta = '00'").Rows[0][0]);

                FormasPago.Clases.Medianet vencida = new FormasPago.Clases.Medianet("LOCAL", null, "T24", "7");
                // Both tracks carry expiry 2001, long past, so the call returns false; the total
                // 3.00 is again base 2.68 plus tax 0.32.
                Assert.False(vencida.ProcesarTarjeta("00", 0, ";4111111111111111=20011010000?", "B4111111111111111^PEREZ/JUAN^2001101000000000", "123", 3.00m, 0.32m, 2.68m, 0m));
                // Trailing spaces are cut from the message before comparing.
                Assert.Equal("[Error TB] TARJETA EXPIRADA", vencida.msg_error.TrimEnd());
                // Each frame of the terminal takes the next number (its merchant id is kept padded to 15).
                Assert.Equal(new[] { 1, 2 }, BaseDatos.Consultar(Easy, "SELECT secuencial FROM md_TRAMAS WHERE terminal = 'TID24007' ORDER BY secuencial").Rows.Cast<DataRow>().Select(f => Convert.ToInt32(f[0])));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
                Thread.CurrentThread.CurrentUICulture = culturaUI;
            }
        }

        [Fact]
        public void Medianet_SinCaducidadEnElTrack1TomaLaTarjetaDelTrack2()
        {
            // A different office and terminal from the card fact keep each fact's frames and
            // sequence apart.
            TerminalMedianet("T26", "TID26007");
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture, culturaUI = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = Program.Cultura();
            try
            {
                // Track 1 read without its expiry: the card's number and expiry are taken from track 2.
                FormasPago.Clases.Medianet pago = new FormasPago.Clases.Medianet("LOCAL", null, "T26", "7");
                // Track 1 ends right after the name, so it gives no expiry.
                Assert.True(pago.ProcesarTarjeta("00", 0, ";4111111111111111=29121010000?", "B4111111111111111^PEREZ/JUAN^", "123", 12.50m, 1.34m, 11.16m, 0m), pago.msg_error);
                Assert.Equal("4111111111111111", pago.dtrespuesta.Rows[0]["numero_tarjeta"]);
                // The expiry is kept as YY/MM, so track 2's 2912 becomes 29/12.
                Assert.Equal("29/12", pago.dtrespuesta.Rows[0]["fecha_caducidad"]);

                // No track 1 at all: the same from track 2.
                FormasPago.Clases.Medianet sinTrack1 = new FormasPago.Clases.Medianet("LOCAL", null, "T26", "7");
                // An empty track 1 string takes the same path.
                Assert.True(sinTrack1.ProcesarTarjeta("00", 0, ";4111111111111111=29121010000?", "", "123", 3.00m, 0.32m, 2.68m, 0m), sinTrack1.msg_error);
                Assert.Equal("4111111111111111", sinTrack1.dtrespuesta.Rows[0]["numero_tarjeta"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
                Thread.CurrentThread.CurrentUICulture = culturaUI;
            }
        }

        [Fact]
        public void Matriz_ElCupoEnEfectivoSePideSoloSiLaMatrizRespondeAlPing()
        {
            const string Easy = "EasyGestionEmpresarial", Facturas = "EasyFacturas_Data";
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_clientes WHERE numero_idcliente = '1719191919'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_clientes (numero_idcliente, id_cliente, compania, tipo_idcliente, nombre_razon, estatus) VALUES ('1719191919', 9151, '002', 'C', 'CLIENTE MATRIZ', 1)");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_clientes_cupos_totales WHERE id_cliente = 9151");
            // Authorized cash of 80 minus used cash of 30 gives the 50.00 balance shown in the
            // window.
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_clientes_cupos_totales (id_cliente, cct_monto_autorizado_efectivo, cct_monto_utilizado_efectivo) VALUES (9151, 80, 30)");
            // The head office of Tablas IP_MATRIZ is this machine: it answers, and the customer's cash quota is asked for.
            using (var cupo = new Ventana<FormasPago.frmTarjetaEfectivo>("TarjetaEfectivo", "1719191919", "C"))
                Assert.Equal("50.00", cupo.Texto("txtSaldoEfectivo"));
            // Under a name that nothing answers to, the quota is not asked for and none is shown.
            object matriz = BaseDatos.Consultar(Facturas, "SELECT tabladescripcion FROM Tablas WHERE IDTabla = 'IP_MATRIZ'").Rows[0][0];
            // The old name is read just before and written back in finally; a host name in the
            // .invalid domain never resolves, so the head office does not answer.
            BaseDatos.Ejecutar(Facturas, "UPDATE Tablas SET tabladescripcion = 'matriz.invalid' WHERE IDTabla = 'IP_MATRIZ'");
            try
            {
                using (var cupo = new Ventana<FormasPago.frmTarjetaEfectivo>("TarjetaEfectivo", "1719191919", "C"))
                {
                    // Instead of asking for the quota, the window shows exactly one message, the
                    // connection error.
                    Assert.StartsWith("Conexión Credito: ", Assert.Single(cupo.Mensajes));
                    // All three quota boxes show 0 when the head office cannot be reached.
                    Assert.Equal(new[] { "0", "0", "0" }, new[] { cupo.Texto("txtCupoEfectivo"), cupo.Texto("txtUsadoEfectivo"), cupo.Texto("txtSaldoEfectivo") });
                }
            }
            finally
            {
                // Put back even if the window or an assertion throws, since the other facts read
                // the same Tables row.
                BaseDatos.Ejecutar(Facturas, "UPDATE Tablas SET tabladescripcion = @p0 WHERE IDTabla = 'IP_MATRIZ'", matriz);
            }
        }

        [Fact]
        public void PantallaDelCliente_SeConectaALaDireccionDeLaTablaYLaAvisa()
        {
            ProcesosMonitor monitor = new ProcesosMonitor("LOCAL", null);

            // The connection check must succeed before the file is sent.
            Assert.True(monitor.verificarExisteConexion());
            // No result is checked here; the fact fails only if the send throws.
            monitor.enviarArchivoJSON();
        }

        [Fact]
        public void DineroElectronico_ElEjemploDelLeemeDaLaVersionDelServicio()
        {
            // The README's example, at the endpoint of the settings.
            var cliente = new DineroElectronico.ws_DineroElectronico.MTSServicePortTypeClient("MTSServicePortType");
            // The client is built from the endpoint configuration named MTSServicePortType in the
            // application settings, and only the prefix of its answer is checked.
            string version = cliente.getVersionId();

            Assert.StartsWith("MTS (reemplazo) ", version);
        }
    }
}
