/*
 * Drives LN_NotasCredito, built with the location named by the UbicacionLogicaNegocio setting,
 * through the reads a credit note needs. These cover parameters and lookup tables, and the
 * prescriptions, guarantees, promotion tickets and redemptions tied to an invoice. They also cover
 * invoice totals and lines net of the notes already issued against them, and a client's credit
 * limits. Each test deletes and reinserts rows under its own codes, such as T61, T62, D61 and
 * 6101, then checks that the method keeps only the rows its filters allow.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using LogicaNegocios_NC;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 029's LN_NotasCredito over 020, whose queries go through 034's FacturacionPV in LOCAL mode (the settings'
    /// UbicacionLogicaNegocio), against the SQL Server stand-in.
    /// </summary>
    [Collection("BaseDatos")]
    public class NotasCreditoTests
    {
        const string Db = "EasyGestionEmpresarial";

        static LN_NotasCredito NotasCredito()
        {
            return new LN_NotasCredito(ConfigurationManager.AppSettings["UbicacionLogicaNegocio"], null);
        }

        [Fact]
        public void ParametrosDeLaNotaDeCredito()
        {
            // tbl_ambiente is emptied entirely, so the single row inserted is the one the validity
            // days are read from; the value comes back as the string "45".
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_ambiente");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_ambiente (dias_vigencia_nc) VALUES (45)");
            BaseDatos.Ejecutar(Db, "DELETE FROM pv_articulodelivery WHERE ard_codigo LIKE 'D61%'");
            BaseDatos.Ejecutar(Db, "INSERT INTO pv_articulodelivery (ard_codigo, ard_descripcion, ard_estado) VALUES ('D61A', 'ENVIO', 'A'), ('D61B', 'ENVIO VIEJO', 'I'), ('D61C', 'RECARGO', 'A')");
            BaseDatos.Ejecutar(Db, "DELETE FROM RM_OFICINADEV WHERE bodegadev = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO RM_OFICINADEV (bodegadev, oficina, descripcion) VALUES ('T61', '002', 'NORTE'), ('T61', '001', 'CENTRO')");
            LN_NotasCredito notas = NotasCredito();

            Assert.Equal("45", notas.Obtener_DiasVigenciaNC());
            // Codes go in as a plain comma-separated list. D61B is requested but has state 'I',
            // and D61C is active but not requested, so only D61A returns.
            DataTable delivery = notas.Obtener_ArticulosDelivery("D61A,D61B");
            Assert.Single(delivery.Rows);
            Assert.Equal("D61A", delivery.Rows[0]["ard_codigo"]);
            DataTable oficinas = notas.Obtener_RMOficinaDev("T61");
            // Both returned offices belong to bodegadev T61. CENTRO before NORTE agrees both with
            // oficina 001 before 002 and with alphabetical description.
            Assert.Equal(new[] { "CENTRO", "NORTE" }, new[] { oficinas.Rows[0]["descripcion"], oficinas.Rows[1]["descripcion"] });
        }

        [Fact]
        public void TablaDeImpresionesDeNotasYGarantias()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_tablas WHERE id_tabla = 'NUM_IMP'");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tablas (id_tabla, cx_argumento, tx_descripcion) VALUES ('NUM_IMP', 'NOTAS CREDITO', '2'), ('NUM_IMP', 'FACTURA', '1')");

            // Of the two NUM_IMP rows only the NOTAS CREDITO argument is expected, with its
            // tx_descripcion "2".
            DataTable tablas = NotasCredito().Obtener_EasyGestionTblTablas();

            Assert.Single(tablas.Rows);
            Assert.Equal("2", tablas.Rows[0]["tx_descripcion"]);
        }

        [Fact]
        public void RecetaElectronicaDeLaFactura()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_RecetaElectronica_Cab WHERE serie_factura LIKE '001-T61%'");
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_RecetaElectronica_Det WHERE serie_factura LIKE '001-T61%'");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_RecetaElectronica_Cab (serie_factura, num_receta, estado_receta, cre_id) VALUES ('001-T61-1', 'R61', 'CONFIRMADA', 1), ('001-T61-2', 'R62', 'CONFIRMADA', 1)");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_RecetaElectronica_Det (serie_factura, principio, CODIGO_PRODUCTO, cantidad_facturada, valor) VALUES "
                + "('001-T61-1', 'PARACETAMOL', 'P61', 2, 1.5), ('001-T61-1', 'IBUPROFENO', 'I61', 1, 3), ('001-T61-2', 'PARACETAMOL', 'P61', 5, 4)");

            // The lines of 001-T61-1 come back with the num_receta of their header, and
            // 001-T61-2's PARACETAMOL line stays out. Sorting the code:receta pairs makes the
            // check independent of row order.
            DataTable receta = NotasCredito().Obtener_RecetaElectronicaFactura("001-T61-1");

            Assert.Equal(new[] { "I61:R61", "P61:R61" }, receta.Rows.Cast<DataRow>().Select(f => f["CODIGO_PRODUCTO"] + ":" + f["num_receta"]).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void GarantiaDelServicioFacturado()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_GARANTIAS_SERVICIOS WHERE numero_garantia LIKE '001-T61%'");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_GARANTIAS_SERVICIOS (numero_garantia, codigo_producto, forma_pago, valor, estado) VALUES ('001-T61-1', 'ALQ61', 1, 20, 'A'), ('001-T61-2', 'ALQ61', 1, 35, 'A')");

            // Two guarantees share product ALQ61; only the one whose numero_garantia is the
            // requested invoice, worth 20, is expected.
            DataTable garantia = NotasCredito().Obtener_GarantiasServicos("001-T61-1");

            Assert.Equal(20m, Convert.ToDecimal(garantia.Rows.Cast<DataRow>().Single()["valor"]));
        }

        [Fact]
        public void BoletosDePromocionDeLaFacturaConSuClave()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_PromocionesMovimientoBoletos WHERE pmb_id_cliente = '0961000002'");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_PromocionesMovimientoBoletos (pmb_compania, pmb_sucursal, pmb_oficina, pmb_codigo_premio, idpromociones, pmb_numero_caja, pmb_numero_boleto, pmb_id_cliente, pmb_estado, pmb_serie_factura) VALUES "
                + "('002', '003', '001', 'PR61', 61, '1', 1, '0961000002', 'A', '001-T61-1'), ('002', '003', '001', 'PR61', 61, '1', 2, '0961000002', 'I', '001-T61-1'), "
                + "('002', '003', '001', 'PR61', 61, '1', 3, '0961000002', 'A', '001-T61-2')");

            // Of the client's three tickets, number 2 is in state 'I' and number 3 belongs to
            // another invoice, so only ticket 1 remains. The test also pins the table's
            // capitalised name and its seven-column primary key.
            DataTable boletos = NotasCredito().Obtener_PromocionesMovBoletos("0961000002", "001-T61-1");

            Assert.Equal(1, Convert.ToInt32(boletos.Rows.Cast<DataRow>().Single()["pmb_numero_boleto"]));
            Assert.Equal("PV_PROMOCIONESMOVIMIENTOBOLETOS", boletos.TableName);
            Assert.Equal(7, boletos.PrimaryKey.Length);
        }

        [Fact]
        public void CanjeDeMedicacionFrecuenteDeLaFacturaEnLaFarmaciaYEnLaMatriz()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_maestrofact_auxiliar WHERE OFICINA = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact_auxiliar (COMPANIA, SUCURSAL, OFICINA, NUMERO_FACTURA, CODIGO_ARTICULO, tipo_MF, serie_factura, NUMERO_FACTURA_CANJE) VALUES "
                + "('002', '003', 'T61', '61', 'MF61', 'CANJE', '001-T61-1', '001-T61-9'), ('002', '003', 'T61', '61', 'MF62', 'CUPON', '001-T61-1', ''), "
                + "('002', '003', 'T61', '62', 'MF61', 'CANJE', '001-T61-2', '')");
            LN_NotasCredito notas = NotasCredito();

            // The local reading keeps only the invoice's CANJE rows, so MF62, a CUPON, is dropped
            // and MF61 remains. The matrix reading for the same invoice returns a single row, the
            // one whose NUMERO_FACTURA_CANJE is 001-T61-9.
            DataTable local = notas.Obtener_MaestroFactAuxiliarCanjeLocal("001-T61-1");
            DataTable matriz = notas.Obtener_MaestroFactAuxiliarCanjeMatriz("001-T61-1");

            Assert.Equal("MF61", local.Rows.Cast<DataRow>().Single()["CODIGO_ARTICULO"]);
            Assert.Equal("001-T61-9", matriz.Rows.Cast<DataRow>().Single()["NUMERO_FACTURA_CANJE"]);
        }
        [Fact]
        public void FacturaPorRevertirConLoQueYaDevolvieronSusNotas()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_maestrofact WHERE Oficina = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact (Serie_Factura, tipo_documento, Oficina, estatus, subtotal, subtotal_noiva, ValorIva, totalfactura, NombreTransporte) VALUES "
                + "('001-T61-3', 'F', 'T61', 'A', 100, 10, 12, 122, NULL), ('001-T61-4', 'N', 'T61', 'A', 30, 0, 3.6, 33.6, '001-T61-3'), "
                + "('001-T61-5', 'N', 'T61', 'A', 20, 10, 2.4, 32.4, '001-T61-3'), ('001-T61-6', 'F', 'T61', 'X', 50, 0, 6, 56, NULL)");
            LN_NotasCredito notas = NotasCredito();

            // 001-T61-6 has estatus 'X' and is not found, while the active invoice 001-T61-3 is.
            Assert.Single(notas.SacarFacturaCab("F", "001-T61-3").Rows);
            Assert.Empty(notas.SacarFacturaCab("F", "001-T61-6").Rows);
            // Worked example: the notes -4 and -5 point to -3 through NombreTransporte and are
            // subtracted from it. That gives subtotal 100-30-20=50, subtotal_noiva 10-0-10=0, iva
            // 12-3.6-2.4=6 and total 122-33.6-32.4=56.
            DataRow saldo = Assert.Single(notas.SacarTotalesFactura("001-T61-3").Rows.Cast<DataRow>());
            Assert.Equal(new[] { 50m, 0m, 6m, 56m }, new[] { "total12", "total0", "iva", "totalfactura" }.Select(c => Convert.ToDecimal(saldo[c])));

            // An invoice that is only in the archive (tbl_maestrofact_1), with its note there.
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_maestrofact_1 WHERE Oficina = 'T61'");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact_1 (Serie_Factura, tipo_documento, Oficina, estatus, subtotal, subtotal_noiva, ValorIva, totalfactura, NombreTransporte) VALUES "
                + "('001-T61-7', 'F', 'T61', 'A', 40, 5, 4.8, 49.8, NULL), ('001-T61-8', 'N', 'T61', 'A', 10, 5, 1.2, 16.2, '001-T61-7')");
            // The same subtraction applies to an invoice found only in tbl_maestrofact_1 with its
            // note: 40-10=30, 5-5=0, 4.8-1.2=3.6, 49.8-16.2=33.6.
            DataRow archivada = Assert.Single(notas.SacarTotalesFactura("001-T61-7").Rows.Cast<DataRow>());
            Assert.Equal(new[] { 30m, 0m, 3.6m, 33.6m }, new[] { "total12", "total0", "iva", "totalfactura" }.Select(c => Convert.ToDecimal(archivada[c])));
        }

        /// <summary>A line of an invoice or credit note of office T62.</summary>
        static void Linea(string catalogo, string tabla, string serie, int secuencial, string codigo, int cantidad, string observacion)
        {
            // The series goes in as both numero_factura and Serie_Factura (@p0 twice). Every line,
            // notes included, is stored with company 002, branch 003 and tipo_documento F.
            BaseDatos.Ejecutar(catalogo, "INSERT INTO " + tabla + " (Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, Serie_Factura, Observacion_det) "
                + "VALUES ('002', '003', 'T62', 'F', @p0, @p1, @p2, @p3, @p0, @p4)", serie, codigo, secuencial, cantidad, observacion);
        }

        [Fact]
        public void LineasDeLaFacturaConLoQueQuedaPorDevolverYSusCanjes()
        {
            // The archived invoice and its lines are seeded in this second catalog, not in Db.
            const string Historico = "EasyGestionHistorico";
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_maestrofact WHERE Oficina = 'T62'");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_detallefact WHERE Oficina = 'T62'");
            BaseDatos.Ejecutar(Historico, "DELETE FROM tbl_maestrofact_1 WHERE Oficina = 'T62'");
            BaseDatos.Ejecutar(Historico, "DELETE FROM tbl_detallefact_1 WHERE Oficina = 'T62'");
            // The invoice: 5 of A, 2 of B and a redemption; its credit note took back 1 of A and the 2 of B.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact (Serie_Factura, tipo_documento, Oficina, estatus, NombreTransporte) VALUES "
                + "('001-T62-1', 'F', 'T62', 'A', NULL), ('001-T62-2', 'N', 'T62', 'A', '001-T62-1'), ('001-T62-3', 'N', 'T62', 'X', '001-T62-1')");
            Linea(Db, "tbl_detallefact", "001-T62-1", 1, "A62", 5, "");
            Linea(Db, "tbl_detallefact", "001-T62-1", 2, "B62", 2, null);
            Linea(Db, "tbl_detallefact", "001-T62-1", 3, "MF62", 1, "CANJE");
            Linea(Db, "tbl_detallefact", "001-T62-2", 1, "A62", 1, "");
            Linea(Db, "tbl_detallefact", "001-T62-2", 2, "B62", 2, "");
            Linea(Db, "tbl_detallefact", "001-T62-3", 1, "A62", 4, "");
            // An archived invoice.
            BaseDatos.Ejecutar(Historico, "INSERT INTO tbl_maestrofact_1 (Serie_Factura, tipo_documento, Oficina, estatus) VALUES ('001-T62-9', 'F', 'T62', 'A')");
            Linea(Historico, "tbl_detallefact_1", "001-T62-9", 1, "C62", 3, "");
            LN_NotasCredito notas = NotasCredito();

            // Worked example: A62 was sold 5 and the active note -2 took 1, so cantidad_nc is 1
            // and 4 remain; note -3, with estatus 'X', and its 4 units do not count. B62's 2 were
            // all returned and MF62's CANJE line is left to the redemption query, so A62 is the
            // only line.
            DataRow linea = Assert.Single(notas.Obtener_DetalleFact("001-T62-1").Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "A62", 1m, 4m }, new object[] { linea["codigo_producto"], Convert.ToDecimal(linea["cantidad_nc"]), Convert.ToDecimal(linea["cantidad_por_devolver"]) });
            // The archived -9, seeded only in the historic catalog, is still found with its C62
            // line.
            Assert.Equal("C62", Assert.Single(notas.Obtener_DetalleFact("001-T62-9").Rows.Cast<DataRow>())["codigo_producto"]);
            // MF62, the line with observation CANJE, is the one redemption still to return.
            Assert.Equal("MF62", Assert.Single(notas.Obtener_DetalleFactCanjes("001-T62-1").Rows.Cast<DataRow>())["codigo_producto"]);

            // Once a credit note took the redemption back, there is none left to return.
            Linea(Db, "tbl_detallefact", "001-T62-2", 3, "MF62", 1, "CANJE");
            Assert.Empty(notas.Obtener_DetalleFactCanjes("001-T62-1").Rows);
        }
        [Fact]
        public void CuposDelClientePorCompaniaYTotales()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_clientes_cupos_compania WHERE id_cliente IN (6101, 6102)");
            BaseDatos.Ejecutar(Db, "DELETE FROM tbl_clientes_cupos_totales WHERE id_cliente IN (6101, 6102)");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_clientes_cupos_compania (id_cliente, linea, monto_autorizado, monto_utilizado) VALUES (6101, 1, 300, 120), (6101, 2, 200, 0), (6102, 1, 50, 50)");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_clientes_cupos_totales (id_cliente, monto_autorizado, monto_utilizado) VALUES (6101, 500, 120), (6102, 50, 50)");
            LN_NotasCredito notas = NotasCredito();

            Assert.Equal(new[] { 1, 2 }, notas.Obtener_ClientesCuposCompania("6101").Rows.Cast<DataRow>().Select(f => Convert.ToInt32(f["linea"])).OrderBy(l => l));
            Assert.Equal(120m, Convert.ToDecimal(Assert.Single(notas.Obtener_ClientesCuposTotales("6101").Rows.Cast<DataRow>())["monto_utilizado"]));
        }
    }
}
