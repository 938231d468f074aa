using System;
using System.Data;
using LogicaNegociosDataFast;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>032 over 022: the card terminal's settings and the log of its frames (DF_* tables).</summary>
    [Collection("BaseDatos")]
    public class DataFastTests
    {
        const string Easy = "EasyGestionEmpresarial";

        [Fact]
        public void Terminal_CajasTidYMidVigente()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_PARAMETROSCAJA WHERE oficina='T22'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_PARAMETROSCOMPANIA WHERE oficina IN ('T22','T23')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_PARAMETROSCAJA (oficina, caja, tid) VALUES ('T22','001','TID22001'), ('T22','002','TID22002')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_PARAMETROSCOMPANIA (Compania, oficina, mid, fecha_vigencia) VALUES ('002','T22','MID22',@p0), ('002','T23','MID23',@p1)",
                DateTime.Now.AddDays(30), DateTime.Now.AddDays(-1));

            ADM_DataFast adm = new ADM_DataFast();
            Assert.Equal("TID22002", adm.ParametrosCaja("T22", "002").Rows[0]["tid"].ToString().Trim());
            Assert.Equal(2, adm.Cajas("T22").Rows.Count);
            Assert.Equal("MID22", adm.MID("002", "T22").Trim());
            Assert.Null(adm.MID("002", "T23"));
            Assert.InRange(adm.ObtenerFecha(), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
        }

        [Fact]
        public void Tramas_GrabarBuscarLoteYAuditoria()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_TRAMAS WHERE terminal_id='TID22999'");
            BaseDatos.Ejecutar(Easy, "DELETE FROM DF_RESPUESTAS WHERE codigo_respuesta='Z1'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO DF_RESPUESTAS (codigo_respuesta, mensaje) VALUES ('Z1','TARJETA BLOQUEADA')");
            ADM_DataFast adm = new ADM_DataFast();
            DataTable tramas = adm.Trama("", "");
            tramas.Rows.Add(Trama(tramas, "1", "A22001", "922001", "00"));
            tramas.Rows.Add(Trama(tramas, "3", "A22001", "922002", "00"));
            tramas.Rows.Add(Trama(tramas, "1", "000000", "922003", "05"));

            Assert.True(adm.Grabar(tramas));
            Assert.Equal(1, adm.Trama("A22001", "922002").Rows.Count);
            Assert.Equal("000777", adm.Lote("0315", "TID22999"));
            DataTable aprobadas = adm.TramasFecha("0315", "TID22999");
            Assert.Equal("922001", aprobadas.Rows[0]["numero_auditoria"].ToString().Trim());
            Assert.Equal(1, aprobadas.Rows.Count);
            Assert.True(int.Parse(adm.NumeroAuditoria()) > 922003);
            Assert.Equal("TARJETA BLOQUEADA", adm.Respuesta("Z1").Rows[0]["mensaje"].ToString().Trim());
        }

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
