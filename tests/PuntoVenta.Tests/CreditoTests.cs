/*
 * Drives the close and the void of card payments end to end, against the terminal's exchange
 * folder and the DF_ tables. Each test first seeds its own office through Terminal, so the request
 * file and the frame log start empty. It then acts through the business facade or through the void
 * dialog, and reads back what landed in the folder and in DF_TRAMAS. The close test checks the
 * settlement file's layout field by field. The void test tries a wrong audit number before the
 * right one, so a failed lookup must leave the frame log untouched.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 002's card payments with the DataFast terminal (its stand-in stubs/DataFast watches the folder CarpetaDataFast):
    /// the close's settlement file through FacturacionPV in LOCAL mode as the start makes it, and the void from the
    /// Anulacion dialog as the start opens it (the payment and its void through FacturacionPV are in DataFastTests).
    /// </summary>
    [Collection("BaseDatos")]
    public class CreditoTests
    {
        /// <summary>
        /// Catalogue that every seed and read-back in this class uses.
        /// </summary>
        const string Db = "EasyGestionEmpresarial";
        /// <summary>
        /// Exchange folder shared by the close, the void dialog and the request file that Terminal
        /// resets, read once from the test configuration.
        /// </summary>
        static readonly string Carpeta = ConfigurationManager.AppSettings["CarpetaDataFast"];

        /// <summary>
        /// Builds a new facade on each call from the configured business-logic location, so no
        /// facade state carries over between the steps of a test.
        /// </summary>
        static FacturacionPV Fachada()
        {
            return new FacturacionPV(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null);
        }

        /// <summary>The office's till 101 with its terminal, no frames of the office, and its request file free.</summary>
        static void Terminal(string oficina, string tid)
        {
            // Deleting before inserting keeps a rerun from leaving two till rows for the office.
            BaseDatos.Ejecutar(Db, "DELETE FROM DF_PARAMETROSCAJA WHERE oficina = @p0", oficina);
            BaseDatos.Ejecutar(Db, "INSERT INTO DF_PARAMETROSCAJA (oficina, caja, tid) VALUES (@p0, '101', @p1)", oficina, tid);
            // Clearing the office's frames makes later counts, such as the single frame after a
            // failed void, depend only on what the test itself writes.
            BaseDatos.Ejecutar(Db, "DELETE FROM DF_TRAMAS WHERE codigo_local = @p0", oficina);
            // Resets Entra<office>.dat to a 501-character record that starts with an asterisk, the
            // state the summary above calls free.
            File.WriteAllText(Path.Combine(Carpeta, "Entra" + oficina + ".dat"), "*".PadRight(501, ' '));
        }

        /// <summary>
        /// Returns every logged frame of the office as an array, so tests can count the frames or
        /// pick single fields.
        /// </summary>
        static DataRow[] Tramas(string oficina)
        {
            return BaseDatos.Consultar(Db, "SELECT * FROM DF_TRAMAS WHERE codigo_local = @p0", oficina).Rows.Cast<DataRow>().ToArray();
        }

        [Fact]
        public void ArchivoDeLiquidacionDelCierreConLosPagosAprobadosDelDia()
        {
            // This terminal id must equal the terminal_id written into the frames below and the
            // one expected at the end of the header line.
            Terminal("T63", "TID63001");
            BaseDatos.Ejecutar(Db, "DELETE FROM DF_PARAMETROSCOMPANIA WHERE oficina = 'T63'");
            // A MID valid for a year from today; its value shows up in the header and batch lines.
            BaseDatos.Ejecutar(Db, "INSERT INTO DF_PARAMETROSCOMPANIA (Compania, oficina, mid, fecha_vigencia) VALUES ('002', 'T63', 'MID63', @p0)", DateTime.Today.AddYears(1));
            // hoy is the frame date as MMdd, and the file puts anio (yy) in front of it, giving
            // yyMMdd.
            string hoy = DateTime.Today.ToString("MMdd"), anio = DateTime.Today.ToString("yy");
            // Two approved payments; a request, a void and a refused payment that the file leaves out.
            foreach (string[] t in new[] { new[] { "1", "123456", "000101", "00" }, new[] { "1", "234567", "000102", "00" }, new[] { "1", "000000", "000103", "00" },
                new[] { "3", "345678", "000104", "00" }, new[] { "1", "000000", "000105", "05" } })
                BaseDatos.Ejecutar(Db, "INSERT INTO DF_TRAMAS (transaccion, numero_tarjeta, valor, fecha_transaccion, hora_transaccion, codigo_local, codigo_caja, tipo_credito, "
                    + "numero_meses, numero_autorizacion, numero_auditoria, codigo_respuesta, terminal_id, iva, lote, interes) VALUES "
                    + "(@p0, '411111XXXXXX1111', '000000001250', @p1, '101500', 'T63', '101', '00', '00', @p2, @p3, @p4, 'TID63001', '000000000134', '000042', '000000000000')",
                    t[0], hoy, t[1], t[2], t[3]);
            // The output goes to Enviados under the folder, named office_MMddyyyy.Far for today.
            string archivo = Path.Combine(Carpeta, "Enviados", "T63_" + DateTime.Today.ToString("MMddyyyy") + ".Far");
            // Removing any earlier file means the read below can only see what this run wrote.
            File.Delete(archivo);

            Fachada().GenerarResumenVentasAutomatico("T63", "101", Carpeta);

            string[] lineas = File.ReadAllLines(archivo);
            // Five lines: a header, one detail per approved payment, a batch line and a closing
            // line.
            Assert.Equal(5, lineas.Length);
            // Header: record type 1, the MID padded with zeros, the date, the batch 000042 with
            // one more leading zero, and the TID; TrimEnd drops the line's trailing padding.
            Assert.Equal("1MID630000000" + anio + hoy + "0000042TID63001", lineas[0].TrimEnd());
            // The authorization sits at offset 44 (1 + 19 + 6 + 6 + 6 + 6) of each detail line.
            // Sorting keeps the check independent of the order in which the two approved rows are
            // written.
            Assert.Equal(new[] { "123456", "234567" }, lineas.Skip(1).Take(2).Select(l => l.Substring(1 + 19 + 6 + 6 + 6 + 6, 6)).OrderBy(a => a));
            // Both details share the type 2 prefix, the masked card padded to 19 characters, the
            // date and the frame time 101500.
            Assert.All(lineas.Skip(1).Take(2), l => Assert.StartsWith("2411111XXXXXX1111   003000" + anio + hoy + "101500", l));
            // The batch line repeats the MID, the date and the batch, and ends in 000002, equal to
            // the two approved payments.
            Assert.Equal("3MID630000000" + anio + hoy + "0000042000002", lineas[3].TrimEnd());
            // The closing line ends in 000005, equal to the file's five lines.
            Assert.Equal("9" + anio + hoy + "000005", lineas[4].TrimEnd());

            // A day of last year summarised by hand carries that year.
            DateTime anterior = DateTime.Today.AddYears(-1);
            // The manual close takes an explicit day and is read back from the same path, so the
            // file name still follows today while its last line carries the chosen day.
            Fachada().GenerarResumenVentasManual("T63", "101", Carpeta, anterior);
            Assert.StartsWith("9" + anterior.ToString("yyMMdd"), File.ReadAllLines(archivo).Last());
        }

        [Fact]
        public void AnulacionDesdeElDialogoDespuesDeUnaAuditoriaEquivocada()
        {
            // A separate office from the close test keeps the two tests' frames apart.
            Terminal("T64", "TID64001");
            // One approved payment (type 1, response 00) with authorization 564738 and audit
            // 064001, the pair the dialog must match to void it.
            BaseDatos.Ejecutar(Db, "INSERT INTO DF_TRAMAS (transaccion, longitud, numero_tarjeta, fecha_caducidad, valor, fecha_transaccion, hora_transaccion, codigo_local, codigo_caja, "
                + "tipo_credito, numero_meses, numero_autorizacion, numero_auditoria, codigo_respuesta, terminal_id, longitud_trackII, trackII, iva, lote, interes, cvv, trackI) VALUES "
                + "('1', '16', '411111XXXXXX1111', '2812', '000000001250', '0305', '101500', 'T64', '101', '00', '00', '564738', '064001', '00', 'TID64001', '37', "
                + "'4111111111111111=28121010000000000000', '000000000134', '260305', '000000000000', '0123', 'B4111111111111111^PEREZ/JUAN^28121010000000000000')");
            // The dialog is created the way the program's start creates it, with office, till and
            // exchange folder as arguments.
            var dialogo = (Credito.Anulacion)Program.CrearPantalla("Anulacion", new[] { "T64", "101", Carpeta });
            // The inputs and the button are private fields, so they are reached by reflection; a
            // renamed field makes GetField return null and the test throw.
            const BindingFlags miembro = BindingFlags.NonPublic | BindingFlags.Instance;
            TextBox autorizacion = (TextBox)typeof(Credito.Anulacion).GetField("txtAutorizacion", miembro).GetValue(dialogo);
            TextBox auditoria = (TextBox)typeof(Credito.Anulacion).GetField("txtAuditoria", miembro).GetValue(dialogo);
            Button anular = (Button)typeof(Credito.Anulacion).GetField("btnAnular", miembro).GetValue(dialogo);
            // Showing the form is required because Button.PerformClick does nothing on a control
            // that cannot be selected, and the button of a hidden form cannot be.
            dialogo.Show();

            autorizacion.Text = "564738";
            // The right authorization with a wrong audit number.
            auditoria.Text = "064002";
            anular.PerformClick();
            // The failed lookup answers with a single row whose error column carries the message.
            Assert.Equal("No existe esa autorización", Assert.Single(dialogo.Dtrespuesta.Rows.Cast<DataRow>())["error"]);
            // Nothing is logged for the failed lookup, so the payment stays the only frame.
            Assert.Single(Tramas("T64"));

            // Retrying with the matching audit on the same dialog instance must succeed.
            auditoria.Text = "064001";
            anular.PerformClick();
            // On closing, the start writes the terminal's answer.
            string escrito = ProgramaTests.Escrito(dialogo.Close);

            // After the close, the answer table holds only the void's row and no longer the failed
            // attempt's.
            DataRow anulado = Assert.Single(dialogo.Dtrespuesta.Rows.Cast<DataRow>());
            Assert.Contains(anulado["mensaje"].ToString(), escrito);
            // The void returns the original authorization, and the stored amount 000000001250 is
            // read as 12.50.
            Assert.Equal("564738", anulado["numero_autorizacion"]);
            Assert.Equal(12.50m, Convert.ToDecimal(anulado["valor"]));
            Assert.StartsWith("ANULACION APROBADA", anulado["mensaje"].ToString());
            // The void's request and answer are logged beside the payment.
            Assert.Equal(new[] { "1", "3", "3" }, Tramas("T64").Select(t => t["transaccion"].ToString()).OrderBy(t => t));
        }
    }
}
