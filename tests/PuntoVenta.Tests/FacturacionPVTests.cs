using System;
using System.Configuration;
using System.Data;
using System.IO;
using LogicaNegociosPV.Proxy;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 034's facade FacturacionPV as the start makes it (UbicacionLogicaNegocio from the settings: LOCAL),
    /// one job a group, through the LogicaNegocios_PV classes and 021 against the SQL Server stand-in.
    /// </summary>
    [Collection("BaseDatos")]
    public class FacturacionPVTests
    {
        const string Db = "EasyGestionEmpresarial";

        static FacturacionPV Fachada()
        {
            return new FacturacionPV(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null);
        }

        [Fact]
        public void CajaAbiertaYAvancesDeEfectivoDelDia()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_APERTURACAJA WHERE OFICINA = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_APERTURACAJA (IDAPERTURACAJA, SUCURSAL, OFICINA, CODCAJAREG, TIPO, ESTADO, USUARIOCREACION, FECHA_APERTURA, VALORAPERTURA) VALUES "
                + "(6101, '001', 'T61', 2, 'APERTURA_CAJA', 'ACTIVO', 'CAJERO1', @p0, 50), (6102, '001', 'T61', 2, 'AVANCE_EFECTIVO', 'ACTIVO', 'CAJERO1', @p0, 20.5), "
                + "(6103, '001', 'T61', 2, 'AVANCE_EFECTIVO', 'ACTIVO', 'CAJERO1', @p0, 9.5), (6104, '001', 'T61', 2, 'AVANCE_EFECTIVO', 'ACTIVO', 'CAJERO1', @p1, 100)",
                new DateTime(2024, 3, 5, 9, 0, 0), new DateTime(2024, 3, 4, 9, 0, 0));
            FacturacionPV fachada = Fachada();

            Assert.Equal("CAJA_ABIERTA", fachada.esCajaAbierta("T61", "2024/03/05", 2, "CAJERO1"));
            Assert.Equal("CAJA_CERRADA", fachada.esCajaAbierta("T61", "2024/03/05", 3, "CAJERO1"));
            Assert.Equal(30m, fachada.valEfectivo("T61", "2024/03/05", 2, "CAJERO1"));
        }

        [Fact]
        public void TramaAprobadaDelPagoConTarjeta()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM md_TRAMAS WHERE mid = 'MID61'");
            BaseDatos.Ejecutar(Db, "DELETE FROM VTC_TipoCredito WHERE tipo_credito = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO VTC_TipoCredito (tipo_credito, codigo_medianet, descripcion) VALUES ('T61', '61', 'CORRIENTE')");
            BaseDatos.Ejecutar(Db, "INSERT INTO md_TRAMAS (secuencial, mid, tid, lote, fecha_tx, numero_tarjeta, autorizacion, codigo_respuesta, tipo_credito) VALUES "
                + "('1', 'MID61', 'TID1', '7', '0305', '4111XXXX1111', 'A61', '00', '61'), ('2', 'MID61', 'TID1', '7', '0305', '4111XXXX1111', 'A62', '05', '61')");

            DataTable trama = Fachada().TC_ObtenerTramaPagoTarjeta("0305", "4111XXXX1111", "A61");
            DataTable negada = Fachada().TC_ObtenerTramaPagoTarjeta("0305", "4111XXXX1111", "A62");

            Assert.Single(trama.Rows);
            Assert.Equal("CORRIENTE", trama.Rows[0]["descripcion"]);
            Assert.Empty(negada.Rows);
        }

        [Fact]
        public void CodigosDeTarjetasDeRegaloPorDescripcion()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM par.tbl_par_CodigoTarjetaRegalo_cab WHERE ctr_id LIKE 'T61%'");
            BaseDatos.Ejecutar(Db, "INSERT INTO par.tbl_par_CodigoTarjetaRegalo_cab (ctr_id, ctr_descripcion, ctr_cantidad, ctr_fecha) VALUES "
                + "('T61A', 'NAVIDAD T61', 10, @p0), ('T61B', 'MADRES T61', 5, @p0)", new DateTime(2024, 3, 5));

            DataTable codigos = Fachada().TR_BuscarCodigosCabTarjetaRegalo("", "%NAVIDAD T61%", "", "");

            Assert.Single(codigos.Rows);
            Assert.Equal("T61A", codigos.Rows[0]["ctr_id"]);
            Assert.Equal(10, Convert.ToInt32(codigos.Rows[0]["ctr_cantidad"]));
        }

        [Fact]
        public void PedidosDelDistribuidorFiltradosYOrdenados()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_PedidoCalravex_Cab WHERE oficina = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_PedidoCalravex_Cab (numero_pedido, oficina, numero_idcliente, total, estado) VALUES "
                + "(6101, 'T61', '0911111111', 12, 'PENDIENTE'), (6102, 'T61', '0922222222', 30, 'PENDIENTE'), (6103, 'T61', '0933333333', 5, 'ENTREGADO')");

            DataTable pedidos = Fachada().LN_PedidosDif_pedidocab("oficina = 'T61' and estado = 'PENDIENTE'", "numero_pedido desc");

            Assert.Equal(2, pedidos.Rows.Count);
            Assert.Equal(6102L, Convert.ToInt64(pedidos.Rows[0]["numero_pedido"]));
        }

        [Fact]
        public void ConvenioPorSuCodigo()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_FAC WHERE ID_CONVENIO IN (6101, 6102)");
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_FAC (ID_CONVENIO, NOMBRE_CONVENIO, ESTADO, ES_INDEFINIDO) VALUES (6101, 'SEGURO T61', 'A', 'S'), (6102, 'OTRO T61', 'A', 'S')");

            DataTable convenio = Fachada().ObtenerConvenio("ID_CONVENIO = 6101", "top 1 ");

            Assert.Single(convenio.Rows);
            Assert.Equal("SEGURO T61", convenio.Rows[0]["NOMBRE_CONVENIO"]);
        }

        [Fact]
        public void ComprobanteDeDispensacionImpresoConSusCopias()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_tablas WHERE id_tabla = 'DISPENSA'");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tablas (id_tabla, cx_argumento, tx_descripcion) VALUES ('DISPENSA', 'num_copias', '2')");
            DataTable cabecera = new DataTable();
            foreach (string c in new[] { "dmc_id_convenio", "dmc_nombre_convenio", "dmc_codigo_receta", "dmc_id_dispensacion", "dmc_autorizacion_receta", "dmc_nombre_paciente",
                "dmc_apellido_paciente", "dmc_cedula_paciente", "dmc_nombre_acompaniante", "dmc_cedula_acompaniante", "dmc_fecha_receta", "dmc_fecha_dispensacion",
                "dmc_codigo_dispensacion", "dmc_total" })
                cabecera.Columns.Add(c);
            cabecera.Rows.Add("1", "MSP", "REC-T61", "61", "AUT-61", "ANA", "PEREZ", "0911111111", "LUIS", "0922222222", "2024/03/01", "2024/03/05", "61", "2.50");
            DataTable detalle = new DataTable();
            foreach (string c in new[] { "dmd_codigo_externo", "dmd_nombre_externo", "dmd_cantidad_vendida", "dmd_precio_total" })
                detalle.Columns.Add(c);
            detalle.Columns.Add("dmd_precio", typeof(decimal));
            detalle.Rows.Add("P61", "PARACETAMOL 500MG", "2", "1.00", 0.5m);
            detalle.Rows.Add("P61", "PARACETAMOL 500MG", "3", "1.50", 0.5m);
            string impresora = Path.Combine(Path.GetTempPath(), "EasyPrintDriver", "TM-H5000II Directo al Puerto.txt");
            if (File.Exists(impresora))
                File.Delete(impresora);

            string resultado = new EstructuraDispensacion.Impresion.Impresion(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null)
                .imprimirComprobanteReceta(cabecera, detalle, "N", "MSP");

            Assert.Equal("OK", resultado);
            string impreso = File.ReadAllText(impresora);
            Assert.Contains("RECETA:   REC-T61", impreso);
            Assert.Contains("1      5 ", impreso);
            Assert.Equal(2, impreso.Split(new[] { "RECETA:   REC-T61" }, StringSplitOptions.None).Length - 1);
        }
    }
}
