/*
 * Exercises the card terminal at two levels: FacturacionPV in LOCAL mode for a payment, its void
 * and a refusal, and ADM_DataFast directly for what the day's close reads. The first test seeds
 * till 5 and a response-code message, then chains the void on the audit and authorization numbers
 * the payment returned. The second test writes frames through ADM_DataFast's own schema and
 * Grabar. It then checks the close's queries: the tills of an office, a MID only while it is
 * valid, and the batch and the approved frames of a date and terminal.
 */
using System;
using System.Configuration;
using System.Data;
using LogicaNegociosDataFast;
using LogicaNegociosPV.Proxy;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>The DataFast card terminal: 002's payment and void through FacturacionPV at the terminal's stand-in (stubs/DataFast,
    /// the folder CarpetaDataFast; a one-digit till, which the void's request carries from the stored frame), and what 032 over 022
    /// gives the day's close (DF_* tables).</summary>
    [Collection("BaseDatos")]
    public class DataFastTests
    {
        /// <summary>
        /// Catalogue holding the DF_ tables.
        /// </summary>
        const string Easy = "EasyGestionEmpresarial";

        [Fact]
        public void DataFast_AutorizaElPagoConTarjetaLoAnulaYRechazaUnaTarjetaVencida()
        {
            // Office and exchange folder come from configuration, so this test runs against
            // whatever office the suite is set up for.
            string oficina = ConfigurationManager.AppSettings["Oficina"], carpeta = ConfigurationManager.AppSettings["CarpetaDataFast"];
            // Only till 5 of that office is replaced; the office's other tills stay as they are.
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_PARAMETROSCAJA WHERE oficina = @p0 AND caja = '5'", oficina);
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_PARAMETROSCAJA (oficina, caja, tid) VALUES (@p0, '5', 'TID00005')", oficina);
            // Response 54 is mapped to the text that the expired-card check expects; deleting
            // first keeps the insert from duplicating it.
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_RESPUESTAS WHERE codigo_respuesta = '54'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_RESPUESTAS (codigo_respuesta, mensaje) VALUES ('54', 'TARJETA VENCIDA')");
            FacturacionPV facturaPV = new FacturacionPV("LOCAL", null);

            // Two card tracks and an empty third are passed as read from a swipe, and the amounts
            // and other codes are passed as strings.
            DataRow pago = facturaPV.Requerimiento_autorizacion(oficina, "5", carpeta,
                new[] { "%B4111111111111111^PEREZ/JUAN^2912101000000000?", ";4111111111111111=29121010000?", "" }, "12.50", "00", "0", "1.34", "123").Rows[0];
            // The stored card number keeps the first six and last four digits and masks the rest
            // with X.
            Assert.Equal("411111XXXXXX1111", pago["numero_tarjeta"]);
            Assert.Equal(12.50m, Convert.ToDecimal(pago["total"]));
            // The authorization must be six digits with a non-zero first digit, so a zeroed
            // authorization such as 000000 fails.
            Assert.Matches("^[1-9][0-9]{5}$", pago["numero_autorizacion"].ToString());

            // The void is keyed on the payment's audit and authorization numbers, taken straight
            // from the returned row.
            DataRow anulacion = facturaPV.Requerimiento_anulazion(oficina, "5", carpeta, pago["numero_auditoria"].ToString(), pago["numero_autorizacion"].ToString()).Rows[0];
            Assert.Equal(pago["numero_autorizacion"], anulacion["numero_autorizacion"]);
            Assert.StartsWith("ANULACION APROBADA", anulacion["mensaje"].ToString());

            // The same card with an expiry already past in both tracks. The result is kept as a
            // table because it carries an error column instead of a payment.
            DataTable vencida = facturaPV.Requerimiento_autorizacion(oficina, "5", carpeta,
                new[] { "%B4111111111111111^PEREZ/JUAN^2001101000000000?", ";4111111111111111=20011010000?", "" }, "3.00", "00", "0", "0.32", "123");
            // The error text is the DF_RESPUESTAS message seeded above for code 54.
            Assert.Equal("TARJETA VENCIDA", vencida.Rows[0]["error"]);
        }

        [Fact]
        public void Cierre_CajasMidVigenteLoteYTramasAprobadasDelDia()
        {
            // Cleaning up by office and by the frames' terminal keeps reruns from piling up rows.
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_PARAMETROSCAJA WHERE oficina='T22'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_PARAMETROSCOMPANIA WHERE oficina IN ('T22','T23')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_TRAMAS WHERE terminal_id='TID22999'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_PARAMETROSCAJA (oficina, caja, tid) VALUES ('T22','001','TID22001'), ('T22','002','TID22002')");
            // T22's MID stays valid for 30 more days, while T23's expired yesterday and must count
            // as none.
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_PARAMETROSCOMPANIA (Compania, oficina, mid, fecha_vigencia) VALUES ('002','T22','MID22',@p0), ('002','T23','MID23',@p1)",
                DateTime.Now.AddDays(30), DateTime.Now.AddDays(-1));
            ADM_DataFast adm = new ADM_DataFast();
            // Trama with empty arguments serves as the schema for new rows, so the rows the helper
            // builds match what Grabar saves.
            DataTable tramas = adm.Trama("", "");
            // An approved payment, the void of the same authorization and a refused payment, all
            // on the same date and terminal.
            tramas.Rows.Add(Trama(tramas, "1", "A22001", "922001", "00"));
            tramas.Rows.Add(Trama(tramas, "3", "A22001", "922002", "00"));
            tramas.Rows.Add(Trama(tramas, "1", "000000", "922003", "05"));
            Assert.True(adm.Grabar(tramas));

            // Both seeded tills of T22 come back.
            Assert.Equal(2, adm.Cajas("T22").Rows.Count);
            // Trim because the MID comes back padded.
            Assert.Equal("MID22", adm.MID("002", "T22").Trim());
            Assert.Null(adm.MID("002", "T23"));
            // The batch is taken from the frames of date 0315 on the terminal, here the 000777 the
            // helper writes.
            Assert.Equal("000777", adm.Lote("0315", "TID22999"));
            // Only the approved payment qualifies: the void (type 3) and the refused one (response
            // 05) are left out, leaving audit 922001.
            DataTable aprobadas = adm.TramasFecha("0315", "TID22999");
            Assert.Equal("922001", aprobadas.Rows[0]["numero_auditoria"].ToString().Trim());
            Assert.Equal(1, aprobadas.Rows.Count);
        }

        /// <summary>
        /// Fills the fields shared by every frame of the close test and leaves type, authorization,
        /// audit and response to the caller; the row is created but not added.
        /// </summary>
        static DataRow Trama(DataTable t, string transaccion, string autorizacion, string auditoria, string respuesta)
        {
            DataRow f = t.NewRow();
            f["transaccion"] = transaccion;
            f["numero_tarjeta"] = "4111111111111111";
            f["valor"] = "000000001250";
            f["fecha_transaccion"] = "0315";
            f["hora_transaccion"] = "101500";
            f["numero_autorizacion"] = autorizacion;
            f["numero_auditoria"] = auditoria;
            f["codigo_respuesta"] = respuesta;
            f["terminal_id"] = "TID22999";
            f["lote"] = "000777";
            return f;
        }
    }
}
