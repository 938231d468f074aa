/*
 * Integration tests drive the point-of-sale billing facade against a real SQL Server database, one
 * business job per test. Each test first deletes and reinserts its own rows, keyed by codes
 * containing T61 or by ids in the 61xx range, through the shared BaseDatos helper. It then calls
 * the facade and checks the returned DataTable, DataSet or string, and sometimes rereads the
 * tables it wrote. The BaseDatos collection runs these tests one at a time with other database
 * tests. The last three tests check files written to the program folder or the temp folder instead
 * of the database.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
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
        /// <summary>
        /// Name of the database that every BaseDatos call in this class connects to.
        /// </summary>
        const string Db = "EasyGestionEmpresarial";

        /// <summary>
        /// Builds a new facade on each call from the UbicacionLogicaNegocio app setting and a null
        /// second argument, so no test shares facade state with another.
        /// </summary>
        static FacturacionPV Fachada()
        {
            return new FacturacionPV(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null);
        }

        /// <summary>
        /// The caja has one APERTURA_CAJA row worth 50 and three cash advances: 20.5 and 9.5 on
        /// 2024-03-05 and 100 on 2024-03-04.
        /// </summary>
        [Fact]
        public void CajaAbiertaYAvancesDeEfectivoDelDia()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_APERTURACAJA WHERE OFICINA = 'T61'");
            // @p0 and @p1 are bound to the two trailing DateTime arguments, so the first three
            // rows fall on the queried day and the last row falls on the day before.
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_APERTURACAJA (IDAPERTURACAJA, SUCURSAL, OFICINA, CODCAJAREG, TIPO, ESTADO, USUARIOCREACION, FECHA_APERTURA, VALORAPERTURA) VALUES "
                + "(6101, '001', 'T61', 2, 'APERTURA_CAJA', 'ACTIVO', 'CAJERO1', @p0, 50), (6102, '001', 'T61', 2, 'AVANCE_EFECTIVO', 'ACTIVO', 'CAJERO1', @p0, 20.5), "
                + "(6103, '001', 'T61', 2, 'AVANCE_EFECTIVO', 'ACTIVO', 'CAJERO1', @p0, 9.5), (6104, '001', 'T61', 2, 'AVANCE_EFECTIVO', 'ACTIVO', 'CAJERO1', @p1, 100)",
                new DateTime(2024, 3, 5, 9, 0, 0), new DateTime(2024, 3, 4, 9, 0, 0));
            FacturacionPV fachada = Fachada();

            // Dates are passed as yyyy/MM/dd text, and the caja number and user pick out the
            // opening row.
            Assert.Equal("CAJA_ABIERTA", fachada.esCajaAbierta("T61", "2024/03/05", 2, "CAJERO1"));
            // Caja 3 has no rows at T61, so the same day and user report it as closed.
            Assert.Equal("CAJA_CERRADA", fachada.esCajaAbierta("T61", "2024/03/05", 3, "CAJERO1"));
            // Only same-day AVANCE_EFECTIVO rows count: 20.5 + 9.5 = 30. The opening value of 50
            // and the 100 from the previous day are left out.
            Assert.Equal(30m, fachada.valEfectivo("T61", "2024/03/05", 2, "CAJERO1"));
        }

        [Fact]
        public void TramaAprobadaDelPagoConTarjeta()
        {
            // Old trama rows for this merchant id and the credit type are removed first, so the
            // single-row assertion sees only what this test inserts.
            BaseDatos.Ejecutar(Db, "DELETE FROM md_TRAMAS WHERE mid = 'MID61'");
            BaseDatos.Ejecutar(Db, "DELETE FROM VTC_TipoCredito WHERE tipo_credito = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO VTC_TipoCredito (tipo_credito, codigo_medianet, descripcion) VALUES ('T61', '61', 'CORRIENTE')");
            // Both tramas share date, card and credit type and differ only in authorization and
            // response code ('00' against '05'), which isolates the response code as the filter.
            BaseDatos.Ejecutar(Db, "INSERT INTO md_TRAMAS (secuencial, mid, tid, terminal, tipo_tx, lote, fecha_tx, numero_tarjeta, autorizacion, codigo_respuesta, tipo_credito) VALUES "
                + "('1', 'MID61', 'TID1', 'TID1', '01', '7', '0305', '4111XXXX1111', 'A61', '00', '61'), ('2', 'MID61', 'TID1', 'TID1', '01', '7', '0305', '4111XXXX1111', 'A62', '05', '61')");

            // Lookup takes date, masked card number and authorization. The credit type code '61'
            // in the trama is expected to resolve to the VTC_TipoCredito description CORRIENTE.
            DataTable trama = Fachada().TC_ObtenerTramaPagoTarjeta("0305", "4111XXXX1111", "A61");
            DataTable negada = Fachada().TC_ObtenerTramaPagoTarjeta("0305", "4111XXXX1111", "A62");

            Assert.Single(trama.Rows);
            Assert.Equal("CORRIENTE", trama.Rows[0]["descripcion"]);
            // The authorization carrying response '05' is expected to return no rows.
            Assert.Empty(negada.Rows);
        }

        [Fact]
        public void CodigosDeTarjetasDeRegaloPorDescripcion()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM par.tbl_par_CodigoTarjetaRegalo_cab WHERE ctr_id IN (6101, 6102)");
            BaseDatos.Ejecutar(Db, "INSERT INTO par.tbl_par_CodigoTarjetaRegalo_cab (ctr_id, ctr_descripcion, ctr_cantidad, ctr_fecha) VALUES "
                + "(6101, 'NAVIDAD T61', 10, @p0), (6102, 'MADRES T61', 5, @p0)", new DateTime(2024, 3, 5));

            // The description filter is a LIKE pattern whose wildcards the caller supplies, and
            // the other three filters are passed empty. Only NAVIDAD T61 matches.
            DataTable codigos = Fachada().TR_BuscarCodigosCabTarjetaRegalo("", "%NAVIDAD T61%", "", "");

            Assert.Single(codigos.Rows);
            // The expected value is a boxed long, and Assert.Equal compares it as an object, so
            // this also requires ctr_id to come back as Int64.
            Assert.Equal(6101L, codigos.Rows[0]["ctr_id"]);
            Assert.Equal(10, Convert.ToInt32(codigos.Rows[0]["ctr_cantidad"]));
        }

        [Fact]
        public void PedidosDelDistribuidorFiltradosYOrdenados()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_PedidoCalravex_Cab WHERE oficina = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_PedidoCalravex_Cab (numero_pedido, oficina, numero_idcliente, total, estado) VALUES "
                + "(6101, 'T61', '0911111111', 12, 'PENDIENTE'), (6102, 'T61', '0922222222', 30, 'PENDIENTE'), (6103, 'T61', '0933333333', 5, 'ENTREGADO')");

            // The filter and the sort order are passed as raw SQL text. Two of the three T61
            // orders are PENDIENTE, and descending order puts 6102 first.
            DataTable pedidos = Fachada().LN_PedidosDif_pedidocab("oficina = 'T61' and estado = 'PENDIENTE'", "numero_pedido desc");

            Assert.Equal(2, pedidos.Rows.Count);
            Assert.Equal(6102L, Convert.ToInt64(pedidos.Rows[0]["numero_pedido"]));
        }

        [Fact]
        public void SecuencialDePedidoDistintoParaDosTerminalesALaVez()
        {
            // Sets the num_sec_ppf counter row to 40 before two sequence numbers are drawn.
            BaseDatos.FilaEn(Db, "tbl_Ambiente_Secuenciales", "nombre_secuencia", "num_sec_ppf", "secuencia", 40);
            long[] numeros;
            using (SqlConnection otra = new SqlConnection(BaseDatos.Cadena(Db)))
            {
                // a third terminal holds the row while two terminals ask for their number
                otra.Open();
                // The no-op UPDATE inside an open transaction takes an exclusive lock on the
                // counter row without changing its value, so both facade calls must wait for it.
                SqlTransaction bloqueo = otra.BeginTransaction();
                new SqlCommand("UPDATE tbl_Ambiente_Secuenciales SET secuencia = secuencia WHERE nombre_secuencia = 'num_sec_ppf'", otra, bloqueo).ExecuteNonQuery();
                // Each task builds its own facade so the two requests run on separate connections,
                // like two terminals.
                Task<DataTable>[] pedidos = { Task.Run(() => Fachada().ObtenerSecuencialPPM()), Task.Run(() => Fachada().ObtenerSecuencialPPM()) };
                // The 4-second pause gives both tasks time to reach the locked row before the lock
                // is released.
                Thread.Sleep(4000);
                // Commit releases the lock, and the two waiting calls then proceed one after the
                // other.
                bloqueo.Commit();
                // Reading Result blocks until each task finishes. The numbers are sorted because
                // either task may finish first.
                numeros = pedidos.Select(p => Convert.ToInt64(p.Result.Rows[0]["secuencia"])).OrderBy(n => n).ToArray();
            }

            // Starting at 40, the two terminals must get 41 and 42. Two reads of 40 without
            // serialization would both yield 41.
            Assert.Equal(new long[] { 41, 42 }, numeros);
            // The stored counter must end at 42, one increment per request.
            Assert.Equal(42L, BaseDatos.Consultar(Db, "SELECT secuencia FROM tbl_Ambiente_Secuenciales WHERE nombre_secuencia = 'num_sec_ppf'").Rows[0][0]);
        }

        [Fact]
        public void ConvenioPorSuCodigo()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_FAC WHERE ID_CONVENIO IN (6101, 6102)");
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_FAC (ID_CONVENIO, NOMBRE_CONVENIO, ESTADO, ES_INDEFINIDO) VALUES (6101, 'SEGURO T61', 'A', 'S'), (6102, 'OTRO T61', 'A', 'S')");

            // Both the WHERE condition and the "top 1 " prefix go in as SQL text. Two convenios
            // exist, but only 6101 matches the condition.
            DataTable convenio = Fachada().ObtenerConvenio("ID_CONVENIO = 6101", "top 1 ");

            Assert.Single(convenio.Rows);
            Assert.Equal("SEGURO T61", convenio.Rows[0]["NOMBRE_CONVENIO"]);
        }

        [Fact]
        public void FacturaGrabadaDesdeSuXml()
        {
            // Runs the shared setup from FacturacionTests before the invoice rows for office T61
            // are cleared.
            FacturacionTests.FormasDePago();
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_maestrofact WHERE Oficina = 'T61'");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_detallefact WHERE Oficina = 'T61'");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_desglosecanc WHERE Oficina = 'T61'");
            // The arguments are office, a number, the 15-digit invoice number, article code,
            // payment code EFE and total 11.20. Tables 1 to 3 of the returned set feed the XML
            // step.
            DataSet venta = FacturacionTests.Factura("T61", 61, "061001000000061", "T61ART", "EFE", "11.20");
            FacturacionPV fachada = Fachada();

            // The XML is built from the header, detail and payment tables and then saved with
            // user, flag and IP. The save must run after the build because it consumes its output.
            string xml = fachada.ObtenerXMLFactura(venta.Tables[1], venta.Tables[2], venta.Tables[3]);
            string resultado = fachada.GrabarFacturaXML(xml, "pos61", "N", "10.0.0.61");

            // On success the facade answers "OK|" followed by the saved invoice number.
            Assert.Equal("OK|061001000000061", resultado);
            // The total in the master row and the value in the payment breakdown must both equal
            // 11.20, and the detail row for T61ART must hold quantity 4.
            Assert.Equal(11.20m, BaseDatos.Consultar(Db, "SELECT totalfactura FROM tbl_maestrofact WHERE Oficina = 'T61'").Rows[0][0]);
            Assert.Equal(4, BaseDatos.Consultar(Db, "SELECT cantidad FROM tbl_detallefact WHERE Oficina = 'T61' AND codigo_producto = 'T61ART'").Rows[0][0]);
            Assert.Equal(11.20m, BaseDatos.Consultar(Db, "SELECT Valor FROM tbl_desglosecanc WHERE Oficina = 'T61'").Rows[0][0]);
        }

        [Fact]
        public void ClienteGrabadoConSuDireccionYBuscado()
        {
            // Addresses are deleted before the client, the reverse of the order in which they are
            // saved.
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_direcciones WHERE numero_idcliente = '0961000001'");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_clientes WHERE numero_idcliente = '0961000001'");
            FacturacionPV fachada = Fachada();
            // Rows are built on the schemas the facade returns. Each table is then renamed to its
            // target table before saving.
            DataTable cliente = fachada.SchemaClientes();
            cliente.TableName = "tbl_clientes";
            DataRow fila = cliente.NewRow();
            fila["compania"] = "002"; fila["tipo_idcliente"] = "C"; fila["numero_idcliente"] = "0961000001"; fila["nombre_razon"] = "PEREZ T61 ANA"; fila["estatus"] = 1;
            cliente.Rows.Add(fila);
            DataTable direccion = fachada.SchemaDirecciones();
            direccion.TableName = "tbl_direcciones";
            fila = direccion.NewRow();
            fila["tipo_idcliente"] = "C"; fila["numero_idcliente"] = "0961000001"; fila["id_direccion"] = 1; fila["direccion"] = "AV. T61"; fila["num_fono1"] = "042610000";
            direccion.Rows.Add(fila);

            // Client and address are saved in one call, which answers "OK" on success.
            Assert.Equal("OK", fachada.GrabarCliente(cliente, direccion));
            // Lookup by id number alone, with the other two filters empty. The returned row
            // carries both the client name and the address line.
            DataTable leido = fachada.ObtenerCliente("", "0961000001", "");

            Assert.Equal("PEREZ T61 ANA", leido.Rows[0]["nombre_razon"]);
            Assert.Equal("AV. T61", leido.Rows[0]["direccion"]);
        }

        [Fact]
        public void ArticuloConSuPrecioBarraYExistencia()
        {
            // Every table the article query reads is cleared for T61ART or T61, so class, unit,
            // barcode, price and stock come only from the rows below.
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_articulos WHERE codigo = 'T61ART'");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_articulos_codigosbarra WHERE codigo = 'T61ART'");
            BaseDatos.Ejecutar(Db, "DELETE FROM TBL_PRECIOS_SUCURSALES WHERE COD_ARTICULO = 'T61ART'");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_movinvent WHERE codigo_producto = 'T61ART'");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_clases WHERE clase = 'T61'");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_unidadmedida WHERE idunidadmedida = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_clases (clase, descripcion) VALUES ('T61', 'ANALGESICOS')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_unidadmedida (idunidadmedida, unidadmedida, abreviatura) VALUES ('T61', 'CAJA', 'CJ')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (codigo, descripcion, clase, UNIDAD_POS, valor_POS) VALUES ('T61ART', 'PARACETAMOL T61', 'T61', 'T61', 10)");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado) VALUES ('T61ART', '786100000001', 'S', 'A')");
            BaseDatos.Ejecutar(Db, "INSERT INTO TBL_PRECIOS_SUCURSALES (SUCURSAL, COD_ARTICULO, PRECIO_ACT, DSC_APLICADO) VALUES ('T61', 'T61ART', 2.35, 0)");
            // Two active stock movements (40 and 25) are recorded in warehouse T61 for the
            // article.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_movinvent (idbodega, codigo_producto, Cantidad_Total, Estado) VALUES ('T61', 'T61ART', 40, 'ACTIVO'), ('T61', 'T61ART', 25, 'ACTIVO')");

            // Code T61ART with warehouse and branch T61. The single row is expected to carry the
            // class description from tbl_clases and the principal barcode.
            DataTable articulo = Fachada().ObtenerArticulo("T61ART", "", "", "T61", "", "T61");

            Assert.Single(articulo.Rows);
            Assert.Equal("ANALGESICOS", articulo.Rows[0]["nombreClase"]);
            Assert.Equal("786100000001", articulo.Rows[0]["codigo_barra"]);
            // The entero and fraccion columns are converted to int before comparison, so the test
            // does not depend on their SQL type.
            Assert.Equal(new[] { 2, 5 }, new[] { Convert.ToInt32(articulo.Rows[0]["entero"]), Convert.ToInt32(articulo.Rows[0]["fraccion"]) });
        }

        [Fact]
        public void PromocionesDeLaProforma()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM promo.tbl_FacturaPromocionesProforma WHERE fpp_numero_proforma LIKE 'T61%'");
            // Proforma T61-2 also uses promotion P61A, which checks that results are filtered by
            // proforma number and not by promotion.
            BaseDatos.Ejecutar(Db, "INSERT INTO promo.tbl_FacturaPromocionesProforma (fpp_numero_proforma, fpp_codigo_promocion, fpp_valor) VALUES ('T61-1', 'P61A', 1.5), ('T61-1', 'P61B', 2), ('T61-2', 'P61A', 3)");

            DataTable promociones = Fachada().ObtenerFacturaPromocionesProforma("T61-1");

            // Row order is not fixed, so the codes are sorted before comparison.
            Assert.Equal(new[] { "P61A", "P61B" }, promociones.Rows.Cast<DataRow>().Select(f => f["fpp_codigo_promocion"].ToString()).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void ConveniosDeLaOficinaConSusFormasDePago()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_FAC WHERE ID_CONVENIO IN (6111, 6112)");
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_OFICINA WHERE ID_CONVENIO IN (6111, 6112)");
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_FORMAPAGO WHERE ID_CONVENIO IN (6111, 6112)");
            // Both convenios have TODAS_OFICINA = 'N', so only their CONVENIO_OFICINA rows decide
            // where they apply: 6111 at T61 and 6112 at T62.
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_FAC (ID_CONVENIO, NOMBRE_CONVENIO, FORMA_PAGO, estado, ES_INDEFINIDO, TODAS_OFICINA) VALUES "
                + "(6111, 'SEGURO T61', 6, 'A', 'S', 'N'), (6112, 'EMPRESA T61', 6, 'A', 'S', 'N')");
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_OFICINA (ID_CONVENIO, OFICINA, ESTADO) VALUES (6111, 'T61', 'ACTIVO'), (6112, 'T62', 'ACTIVO')");
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_FORMAPAGO (ID_CONVENIO, FORMA_PAGO, abreviatura) VALUES (6111, 6, 'CTA'), (6112, 6, 'CTA')");
            FacturacionPV fachada = Fachada();

            // Both queries take the office code. The EMPRESA T61 convenio, tied to T62, must not
            // appear in either result.
            DataTable convenios = fachada.ObtenerConveniosAll("T61");
            DataTable formas = fachada.ObtenerFormaPagoConvenios("T61");

            Assert.Equal(new object[] { "SEGURO T61" }, convenios.Select("oficina = 'T61'").Select(f => f["NOMBRE_CONVENIO"]).ToArray());
            Assert.Empty(convenios.Select("NOMBRE_CONVENIO = 'EMPRESA T61'"));
            // ID_CONVENIO is converted to int because the expected value is a boxed int, and boxed
            // values of different numeric types are not equal.
            Assert.Equal(new object[] { 6111 }, formas.Rows.Cast<DataRow>().Select(f => (object)Convert.ToInt32(f["ID_CONVENIO"])).ToArray());
        }

        [Fact]
        public void ConvenioDeTarjetaSoloEnSusOficinas()
        {
            // FilaEn is given a table, a key column and key value, then a column list and its
            // values. Here it seeds payment method 961 and card T61C, which uses that method.
            BaseDatos.FilaEn(Db, "tbl_formapago", "forma_pago", 961, "descripcion, estado, abreviatura, vistaFacturacion, vistaFormaPagoConvenio", "TARJETA T61", "ACTIVO", "TC", "S", "S");
            BaseDatos.FilaEn(Db, "tbl_tarjetas", "tarjeta", "T61C", "nombre, forma_pago", "TARJETA T61", 961);
            // Office links for 6113 are cleared before the convenio row is written, so exactly one
            // link, to T62, exists when the facade is queried.
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_OFICINA WHERE ID_CONVENIO = 6113");
            BaseDatos.FilaEn(Db, "CONVENIO_FAC", "ID_CONVENIO", 6113, "NOMBRE_CONVENIO, FORMA_PAGO, tarjeta, estado, ES_INDEFINIDO, TODAS_OFICINA", "TARJETA T62", 961, "T61C", "A", "S", "N");
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_OFICINA (ID_CONVENIO, OFICINA, ESTADO) VALUES (6113, 'T62', 'ACTIVO')");
            FacturacionPV fachada = Fachada();

            // the card agreement of office T62 only: not offered at T61, offered once at T62
            Assert.Empty(fachada.ObtenerConveniosAll("T61").Select("ID_CONVENIO = 6113"));
            // At T62 the convenio must appear exactly once, tagged with that office.
            Assert.Equal(new object[] { "T62" }, fachada.ObtenerConveniosAll("T62").Select("ID_CONVENIO = 6113").Select(f => f["oficina"]).ToArray());
        }

        [Fact]
        public void ArticulosDelCarritoFueraDelConvenio()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_articulos WHERE codigo IN ('T61A', 'T61B')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (codigo, descripcion) VALUES ('T61A', 'CREMA T61'), ('T61B', 'GOTAS T61')");
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_ARTICULOS WHERE ID_CONVENIO = 6121");
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_SEGMENTOS WHERE ID_CONVENIO = 6121");
            BaseDatos.Ejecutar(Db, "DELETE FROM CONVENIO_MF WHERE ID_CONVENIO = 6121");
            // T61A is active under plan ORO and T61B is inactive, so the basket has one allowed
            // article and one rejected article.
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_ARTICULOS (ID_CONVENIO, COD_ARTICULOS, ESTADO, cnva_tipo_plan) VALUES (6121, 'T61A', 'ACTIVO', 'ORO'), (6121, 'T61B', 'INACTIVO', '')");
            // Only T61A is listed in CONVENIO_MF. The _MF check is expected to report that listed
            // article as the error.
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_MF (ID_CONVENIO, COD_ARTICULOS) VALUES (6121, 'T61A')");
            // The basket table needs only a codarticulo column holding the article codes.
            DataTable carrito = new DataTable();
            carrito.Columns.Add("codarticulo");
            carrito.Rows.Add("T61A");
            carrito.Rows.Add("T61B");
            FacturacionPV fachada = Fachada();

            Farma_Convenio.ResultadoConvenio resultado = fachada.validarArticulosConvenioFarma(6121, carrito);
            Farma_Convenio.ResultadoConvenio mf = fachada.validarArticulosConvenioFarma_MF(6121, carrito);

            // Any rejected article makes the overall answer ERROR. The errors table names T61B,
            // and the plan table gives ORO for the accepted article.
            Assert.Equal("ERROR", resultado.strRespuesta);
            Assert.Equal("T61B", resultado.dtArticulosError.Rows.Cast<DataRow>().Single()["codigo"]);
            Assert.Equal("ORO", resultado.dtproductotipoPlan.Rows.Cast<DataRow>().Single()["codigoPlan"]);
            Assert.Equal("T61A", mf.dtArticulosError.Rows.Cast<DataRow>().Single()["codigo"]);
        }

        [Fact]
        public void PlazosDiferidosDelConvenioSegunElMonto()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM CON_Diferidos WHERE id_convenio = 6131");
            // Deferral terms with minimum amounts: 3 months from 50, 6 from 100, and 12 from 300.
            BaseDatos.Ejecutar(Db, "INSERT INTO CON_Diferidos (id_convenio, cdf_plazo, cdf_monto_minimo) VALUES (6131, 3, 50), (6131, 6, 100), (6131, 12, 300)");

            // The amount is passed as text. At 150 the 3- and 6-month terms qualify, and the
            // 12-month term, which needs 300, does not.
            DataTable plazos = Fachada().ObtenerDiferidosConvenios(6131, "150");

            Assert.Equal(new[] { 3, 6 }, plazos.Rows.Cast<DataRow>().Select(f => Convert.ToInt32(f["Meses"])).OrderBy(m => m).ToArray());
        }

        [Fact]
        public void MetodosDeLaPrestacionExternaDeSuReferencia()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM par.tbl_MetodoPrestacionExterna WHERE mpe_id_referencia = 61");
            BaseDatos.Ejecutar(Db, "INSERT INTO par.tbl_MetodoPrestacionExterna (mpe_id_referencia, mpe_id_metodo, mpe_nombre_metodo) VALUES (61, 1, 'CONSULTA T61'), (61, 2, 'PAGO T61')");

            // The reference id is passed as a string. The methods are read from the first table of
            // the returned set.
            DataSet informacion = Fachada().obtenerInformacionPrestacionExterna("61");

            Assert.Equal(new[] { "CONSULTA T61", "PAGO T61" }, informacion.Tables[0].Rows.Cast<DataRow>().Select(f => f["mpe_nombre_metodo"].ToString()).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void OficinasYCausasPorCodigosConApostrofoOEnLista()
        {
            // 'T''61' is SQL escaping, so the stored office code is T'61, with an apostrophe.
            BaseDatos.Ejecutar(Db, "DELETE FROM Oficina WHERE Oficina IN ('T''61', 'T62')");
            BaseDatos.Ejecutar(Db, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre) VALUES ('002', 'S61', 'T''61', 'FARMACIA T61'), ('002', 'S61', 'T62', 'FARMACIA T62')");
            // The cause abbreviation also contains an apostrophe.
            BaseDatos.FilaEn(Db, "tbl_tipocausa", "TIPO_CAUSA", "T61", "DESCRIPCION, estado, abreviatura", "CAUSA T61", "ACTIVO", "D'T61");
            FacturacionPV fachada = Fachada();

            // Codes can arrive already quoted ("'T62'") or bare with an embedded apostrophe
            // ("T'61"), and both forms must find their office.
            Assert.Equal("FARMACIA T62", fachada.RetornarOficinasParaGrid("'T62'", "'S61'").Rows[0]["NOMBRE"]);
            Assert.Equal("FARMACIA T61", fachada.RetornarOficinasParaGrid("T'61", "S61").Rows[0]["NOMBRE"]);
            Assert.Equal("CAUSA T61", fachada.obtenerCausasDev("D'T61").Rows[0]["DESCRIPCION"]);
            // The recipe lookup takes a comma-separated list. Rows 901 and 902 are not inserted
            // here, so the count depends on rows the database already holds.
            Assert.Equal(2, fachada.BuscarRecetaElectronica("901,902").Rows.Count);
        }

        [Fact]
        public void PantallaDelCliente_LeeLoQueSeLeEscribeJuntoAlPrograma()
        {
            // What the display is to show goes beside the program (PROCESOS_MONITOR), accion.txt names it, and the display is told.
            string carpeta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PROCESOS_MONITOR");
            // The display's signal log lives under the temp folder. Its line count before the call
            // marks where new signals start.
            string senales = Path.Combine(Path.GetTempPath(), "PantallaCliente", "senales.txt");
            int antes = File.Exists(senales) ? File.ReadAllLines(senales).Length : 0;
            DataTable procesos = new DataTable();
            procesos.Columns.Add("proceso");
            procesos.Rows.Add("FACTURA T61");
            ProcesosMonitor monitor = new ProcesosMonitor(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null);

            // The monitor must report a connection before it is asked to write anything.
            Assert.True(monitor.verificarExisteConexion());
            // Dialogos collects any messages shown while it is in scope. An empty list means the
            // JSON was written without raising a dialog.
            using (Dialogos dialogos = new Dialogos())
            {
                monitor.generarJsonProcesos(procesos, true);
                Assert.Empty(dialogos.Mensajes);
            }

            // accion.txt must hold exactly the full path of the JSON file, which is how the
            // display finds what to read.
            Assert.Equal(Path.Combine(carpeta, "monitorInformation.json"), File.ReadAllText(Path.Combine(carpeta, "accion.txt")));
            Assert.Contains("FACTURA T61", File.ReadAllText(Path.Combine(carpeta, "monitorInformation.json")));
            // Polls up to 50 times every 100 ms, about 5 seconds in all, until the signal file
            // exists and has grown past the earlier count.
            for (int i = 0; i < 50 && (!File.Exists(senales) || File.ReadAllLines(senales).Length == antes); i++)
                System.Threading.Thread.Sleep(100);
            // Only lines added during this test are checked, and one of them must end with a tab
            // followed by leer.
            Assert.Contains(File.ReadAllLines(senales).Skip(antes), senal => senal.EndsWith("\tleer"));
        }

        [Fact]
        public void ComprobanteDeDispensacionImpresoConSusCopias()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_tablas WHERE id_tabla = 'DISPENSA'");
            // num_copias for DISPENSA is set to 2, so the receipt must print twice.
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
            // dmd_precio is the only typed column, a decimal. The other columns hold text.
            detalle.Columns.Add("dmd_precio", typeof(decimal));
            // Both detail rows share code P61, with quantities 2 and 3.
            detalle.Rows.Add("P61", "PARACETAMOL 500MG", "2", "1.00", 0.5m);
            detalle.Rows.Add("P61", "PARACETAMOL 500MG", "3", "1.50", 0.5m);
            // The printer output goes to a file in the temp folder. It is deleted first so the
            // file holds only this print job.
            string impresora = Path.Combine(Path.GetTempPath(), "EasyPrintDriver", "TM-H5000II Directo al Puerto.txt");
            if (File.Exists(impresora))
                File.Delete(impresora);

            // Header, detail, a "N" flag and the convenio name MSP. The call answers "OK" when it
            // prints.
            string resultado = new EstructuraDispensacion.Impresion.Impresion(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null)
                .imprimirComprobanteReceta(cabecera, detalle, "N", "MSP");

            Assert.Equal("OK", resultado);
            string impreso = File.ReadAllText(impresora);
            Assert.Contains("RECETA:   REC-T61", impreso);
            // The two P61 rows are expected to print as a single line with quantity 5 (2 + 3).
            Assert.Contains("1      5 ", impreso);
            // Splitting on the receipt marker and subtracting one counts its occurrences, which
            // must equal the two configured copies.
            Assert.Equal(2, impreso.Split(new[] { "RECETA:   REC-T61" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void ComprobanteDeOtroConvenioConSuPrecioYCodigoDeBarrasEnCadaCopia()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_tablas WHERE id_tabla = 'DISPENSA'");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tablas (id_tabla, cx_argumento, tx_descripcion) VALUES ('DISPENSA', 'num_copias', '2')");
            DataTable cabecera = new DataTable();
            foreach (string c in new[] { "dmc_id_convenio", "dmc_nombre_convenio", "dmc_codigo_receta", "dmc_id_dispensacion", "dmc_nombre_paciente", "dmc_apellido_paciente",
                "dmc_cedula_paciente", "dmc_fecha_dispensacion", "dmc_codigo_dispensacion", "dmc_total" })
                cabecera.Columns.Add(c);
            // This header has an empty convenio name and receipt code, and its detail uses the
            // internal product name instead of the external code and name.
            cabecera.Rows.Add("2", "", "", "62", "ANA", "PEREZ", "0911111111", "2024/03/05", "DSP62", "1.00");
            DataTable detalle = new DataTable();
            foreach (string c in new[] { "dmd_nombre_interno", "dmd_cantidad_vendida", "dmd_precio_total", "dmd_precio" })
                detalle.Columns.Add(c);
            detalle.Rows.Add("PARACETAMOL 500MG", "2", "1.00", "0.50");
            string impresora = Path.Combine(Path.GetTempPath(), "EasyPrintDriver", "TM-H5000II Directo al Puerto.txt");
            if (File.Exists(impresora))
                File.Delete(impresora);

            // The "S" flag and a different convenio name lead to a layout with unit price, line
            // total and a barcode.
            string resultado = new EstructuraDispensacion.Impresion.Impresion(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null)
                .imprimirComprobanteReceta(cabecera, detalle, "S", "CONVENIO T62");

            Assert.Equal("OK", resultado);
            string impreso = File.ReadAllText(impresora);
            // The quantity 2, unit price 0.50 and total 1.00 must print with six decimals in a
            // fixed-width line.
            Assert.Contains("1      2      0.500000      1.000000   ", impreso);
            // The barcode image marker must appear once per copy, twice in total.
            Assert.Equal(2, impreso.Split(new[] { "@I@IMAGENBARRAS|" }, StringSplitOptions.None).Length - 1);
        }
    }
}
