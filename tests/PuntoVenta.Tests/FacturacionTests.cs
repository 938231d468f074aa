/*
 * Tests the invoice documents through LN_Facturacion and LD_Facturacion: turning an invoice's
 * tables into XML or arguments, saving it, and reading back office, client and line data. Factura
 * builds the sale's header, single line and payment tables from the schemas LN_Facturacion
 * exposes, and FormasDePago makes sure the cash and card payment forms exist. Tests that save
 * invoices call FormasDePago first, because payments name their form by abbreviation. Every test
 * uses its own office code (F51 to F61) so the rows it writes do not mix with those of other
 * tests. Results are checked by querying the tables directly.
 */
using System;
using System.Data;
using System.Linq;
using LogicaDatos_PV;
using LogicaDatosSchema;
using LogicaNegociosSchema;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// The invoice documents: LogicaNegociosSchema.LN_Facturacion (XML of an invoice, saving it and a credit
    /// note from it) over 025, 025's own lookups and saving of a table, and 021's credit note with its replacement invoice.
    /// </summary>
    [Collection("BaseDatos")]
    public class FacturacionTests
    {
        /// <summary>
        /// Database name used by every BaseDatos query here.
        /// </summary>
        const string Db = "EasyGestionEmpresarial";

        /// <summary>An invoice of the office as the sale's tables carry it: header, one line, payments (abbreviation, value).</summary>
        internal static DataSet Factura(string oficina, long numero, string serie, string codigo, params object[] pagos)
        {
            // The schemas come from an LN_Facturacion instance, so the rows below have that
            // class's column set.
            LN_Facturacion ln = new LN_Facturacion();
            DataTable cab = ln.SchemaCabeceraFactura, det = ln.SchemaDetalleFactura, fp = ln.SchemaFormaPagoFactura;
            DataRow c = cab.NewRow();
            c["Compania"] = "01"; c["Sucursal"] = "02"; c["Oficina"] = oficina; c["idbodega"] = "B1"; c["tipo_documento"] = "F";
            c["numero_factura"] = numero; c["Serie_Factura"] = serie; c["tipo_idcliente"] = "C"; c["numero_idcliente"] = "1710034065";
            c["fecha_factura"] = "2024-05-02 10:30:00"; c["totalfactura"] = "11.20"; c["subtotal"] = "10.00"; c["iva"] = "1.20";
            // NombreRazon holds three pipe-separated parts, with the client name last.
            c["EstacionId"] = "3"; c["UserId"] = "cajero1"; c["moneda"] = "USD"; c["CentrodeCosto"] = "CC1"; c["NombreRazon"] = "X|Y|ANA PEREZ";
            c["NumeroBultos"] = "0"; c["estatus"] = "A";
            cab.Rows.Add(c);
            // Detail values are given in the schema's column order: 4 units at 2.50, discount 0,
            // total 10.00.
            det.Rows.Add(new object[] { "01", "02", oficina, "F", numero, serie, codigo, "1", "4", "2.50", "0", "10.00" });
            // pagos is read in pairs of abbreviation and value. With EFE, 5.00, TAR, 6.20, index 0
            // gives transaction 1 and index 2 gives transaction 2. An odd count fails when reading
            // the missing value.
            for (int i = 0; i < pagos.Length; i += 2)
            {
                DataRow p = fp.NewRow();
                p["NumeroTransaccion"] = i / 2 + 1; p["TipoPago"] = pagos[i]; p["ValorDocumento"] = pagos[i + 1]; p["Serie_Factura"] = serie;
                fp.Rows.Add(p);
            }
            DataSet ds = new DataSet();
            // An empty first table shifts header, detail and payments to indexes 1, 2 and 3, where
            // every caller reads them.
            ds.Tables.Add(new DataTable("ignorada"));
            ds.Tables.Add(cab);
            ds.Tables.Add(det);
            ds.Tables.Add(fp);
            return ds;
        }

        /// <summary>The cash and card forms of payment; the code of cash.</summary>
        internal static int FormasDePago()
        {
            // Each pair is a form code and abbreviation. It is inserted only when no row with that
            // abbreviation exists, so an existing EFE or TAR row is kept as it is.
            foreach (var f in new[] { new object[] { 951, "EFE" }, new object[] { 953, "TAR" } })
                if (BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_formapago WHERE abreviatura = @p0", f[1]).Rows.Count == 0)
                    BaseDatos.Ejecutar(Db, "INSERT INTO tbl_formapago (forma_pago, descripcion, abreviatura, estado, vistaFacturacion) VALUES (@p0, @p1, @p1, 'ACTIVO', 'S')", f);
            // Returns whatever code EFE has in the table, which is not 951 if EFE was already
            // there.
            return Convert.ToInt32(BaseDatos.Consultar(Db, "SELECT forma_pago FROM tbl_formapago WHERE abreviatura = 'EFE'").Rows[0][0]);
        }

        [Fact]
        public void GrabarFacturaDesdeSuXml_GuardaFacturaLineasYPagosYMueveLaSecuencia()
        {
            int efectivo = FormasDePago();
            // The office F51 sequence starts at 40, so invoice 41 is the next number.
            BaseDatos.Ejecutar(Db, "INSERT INTO Secuencia (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc, numero_doc, estado_secuencia) VALUES ('01', '02', 'F51', '051', '003', 'F', 'B1', 'AUT1', 40, 'ACTIVA')");
            DataSet ds = Factura("F51", 41, "051003000000041", "ART51", "EFE", "5.00", "TAR", "6.20");
            LN_Facturacion ln = new LN_Facturacion();

            // The XML is built from the header, lines and payments of the DataSet.
            string xml = ln.SchemaUNAMaestroFactura(ds.Tables[1], ds.Tables[2], ds.Tables[3]);
            // The flag passed here is "S", and success is reported as "OK|" followed by the
            // serial.
            string resultado = new LN_Facturacion().GrabarFactura(xml, "pos51", "S", "10.0.0.51");

            Assert.Equal("OK|051003000000041", resultado);
            DataTable maestro = BaseDatos.Consultar(Db, "SELECT totalfactura, centrocosto, envio_pos FROM tbl_maestrofact WHERE Serie_Factura = '051003000000041'");
            Assert.Equal(11.20m, maestro.Rows[0]["totalfactura"]);
            Assert.Equal("CC1", maestro.Rows[0]["centrocosto"]);
            DataTable linea = BaseDatos.Consultar(Db, "SELECT cantidad, precio_total FROM tbl_detallefact WHERE Serie_Factura = '051003000000041' AND codigo_producto = 'ART51'");
            Assert.Equal(4, linea.Rows[0]["cantidad"]);
            DataTable pagos = BaseDatos.Consultar(Db, "SELECT forma_pago, Valor, num_transcanc, tip_transcanc, numero_documento FROM tbl_desglosecanc WHERE Serie_Factura = '051003000000041' ORDER BY secuencial");
            Assert.Equal(2, pagos.Rows.Count);
            // Payments are ordered by secuencial, so the first row is the cash payment and must
            // carry the code FormasDePago returned.
            Assert.Equal(efectivo, pagos.Rows[0]["forma_pago"]);
            Assert.Equal(6.20m, pagos.Rows[1]["Valor"]);
            // Both payments of the same invoice share one transaction number.
            Assert.Equal(pagos.Rows[0]["num_transcanc"], pagos.Rows[1]["num_transcanc"]);
            Assert.Equal(41L, pagos.Rows[0]["numero_documento"]);
            // Saving the invoice moves the office sequence from 40 to 41.
            Assert.Equal(41L, BaseDatos.Consultar(Db, "SELECT numero_doc FROM Secuencia WHERE Oficina = 'F51'").Rows[0][0]);

            // 025 reads it back among the office's invoices not yet sent to the head office.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_clientes (tipo_idcliente, numero_idcliente, nombre_razon) VALUES ('C', '1710034065', 'ANA PEREZ')");
            // The client row is added before the header is read back.
            LD_Facturacion ld = new LD_Facturacion("PUNTOVENTA", "CONPVEASY");
            Assert.Single(ld.ObtenerCabeceraXML("02", "F51").Rows);
            Assert.Single(ld.ObtenerDetalleXML("F51").Rows);
            // The payment value comes back as text with four decimals, hence the '6.2000' filter.
            Assert.Equal("TAR", ld.ObtenerFormPagoXML("F51").Select("ValorDocumento = '6.2000'")[0]["TipoPago"]);
        }

        [Fact]
        public void GrabarFactura_ConUnaFormaDePagoQueNoExisteNoGuardaNada()
        {
            FormasDePago();
            DataSet ds = Factura("F52", 7, "052003000000007", "ART52", "EFE", "5.00", "XYZ", "6.20");
            // This time the invoice is saved from an argument array built from the tables, instead
            // of from XML.
            object[] argumentos = new LN_Facturacion().ObtenerArgumentosFactura(ds.Tables[1], ds.Tables[2], ds.Tables[3]);

            string resultado = new LN_Facturacion().GrabarFactura(argumentos, "pos52");

            // The unknown form XYZ produces an "ERROR|" message that names it, and the header
            // table gets no row for F52, even though the cash payment was valid.
            Assert.StartsWith("ERROR|", resultado);
            Assert.Contains("XYZ", resultado);
            Assert.Empty(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestrofact WHERE Oficina = 'F52'").Rows);
        }

        [Fact]
        public void NotaDeCreditoConSuFacturaDeReemplazo_SeGuardanJuntas()
        {
            FormasDePago();
            DataSet nota = Factura("F53", 5, "053003000000005", "ART53", "EFE", "11.20");
            // The header and line are switched to document type "N" so this DataSet is the credit
            // note. The second DataSet keeps type "F".
            nota.Tables[1].Rows[0]["tipo_documento"] = "N";
            nota.Tables[2].Rows[0]["tipo_documento"] = "N";
            DataSet factura = Factura("F53", 6, "053003000000006", "ART53", "EFE", "11.20");

            // Both documents go in one call and are saved together. The result is true on success.
            bool grabada = new LD_Promociones("PUNTOVENTA", "CONPVEASY").GeneraXMLNotasFacruras(nota, factura, "pos53", "10.0.0.53");

            Assert.True(grabada);
            DataTable documentos = BaseDatos.Consultar(Db, "SELECT tipo_documento FROM tbl_maestrofact WHERE Oficina = 'F53' ORDER BY numero_factura");
            // Ordered by number, the credit note 5 comes before the replacement invoice 6.
            Assert.Equal(new object[] { "N", "F" }, new[] { documentos.Rows[0][0], documentos.Rows[1][0] });
            DataTable pagos = BaseDatos.Consultar(Db, "SELECT num_transcanc FROM tbl_desglosecanc WHERE Oficina = 'F53' ORDER BY numero_documento");
            // Unlike two payments of one invoice, the two documents get different transaction
            // numbers.
            Assert.NotEqual(pagos.Rows[0][0], pagos.Rows[1][0]);
        }

        [Fact]
        public void GrabarUnaTabla_TodasSusFilasOEnUnErrorNinguna()
        {
            LD_Facturacion ld = new LD_Facturacion("PUNTOVENTA", "CONPVEASY");
            // The table name "Oficina" is the database table the rows are written to.
            DataTable oficinas = new DataTable("Oficina");
            oficinas.Columns.Add("Oficina");
            oficinas.Columns.Add("Nombre");
            oficinas.Rows.Add("F54", "FARMACIA F54");
            Assert.Equal("OK", ld.GrabarUnaTabla(oficinas));

            // The second save has F54, a new F55 and F54 again. F54 appears twice in the table and
            // is already stored.
            oficinas.Rows.Add("F55", "FARMACIA F55");
            oficinas.Rows.Add("F54", "REPETIDA");
            Assert.NotEqual("OK", ld.GrabarUnaTabla(oficinas));
            // After the failed save F55 is absent, and F54 still has its first name rather than
            // 'REPETIDA'.
            DataTable guardadas = BaseDatos.Consultar(Db, "SELECT Nombre FROM Oficina WHERE Oficina IN ('F54', 'F55')");
            Assert.Equal("FARMACIA F54", guardadas.Rows.Cast<DataRow>().Single()["Nombre"]);
        }

        [Fact]
        public void ObtenerDatosOficina_OficinasTarjetasYSecuencias()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, tipo_idFranquiciado, numero_idFranquiciado, establecimiento_SRI) VALUES ('01', '02', 'F56', 'FARMACIA F56', 'R', '1790000000001', '056')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tarjetas (tarjeta, nombre, codigo_alterno, plazo_vencimiento) VALUES ('F56', 'TARJETA F56', 'A56', 30)");
            BaseDatos.Ejecutar(Db, "INSERT INTO Secuencia (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc, Rango_inicial, Rango_final) VALUES ('01', '02', 'F56', '056', '001', 'F', 'B1', 'AUT56', 1, 500)");

            // Returns a DataSet whose tables are named Oficina, tbl_tarjetas and Secuencia.
            DataSet datos = new LD_Facturacion("PUNTOVENTA", "CONPVEASY").ObtenerDatosOficina();

            Assert.Equal("1790000000001", datos.Tables["Oficina"].Select("Oficina = 'F56'").Single()["numero_idFranquiciado"]);
            Assert.Equal("TARJETA F56", datos.Tables["tbl_tarjetas"].Select("codigo_alterno = 'A56'").Single()["nombre"]);
            // Rango_final comes back as the string "500".
            Assert.Equal("500", datos.Tables["Secuencia"].Select("Oficina = 'F56'").Single()["Rango_final"]);
        }

        [Fact]
        public void VerificarOficina_SeConsultaMasDeUnaVez()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO Secuencia (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc, Rango_inicial, Rango_final) VALUES ('01', '02', 'F60', '060', '001', 'F', 'B1', 'AUT60', 1, 500)");
            LN_Facturacion ln = new LN_Facturacion();

            // The same instance answers twice: "1" for an office with a sequence row, "0" for one
            // without.
            Assert.Equal("1", ln.VerificarOficina("F60"));
            Assert.Equal("0", ln.VerificarOficina("F6X"));
        }

        [Fact]
        public void ObtenerDetalleXML_LosRangosDeLaLinea()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact (compania, Sucursal, Oficina, tipo_documento, numero_factura, Serie_Factura, estatus, envio_pos) VALUES ('01', '02', 'F61', 'F', '611', 'F611', 'A', 'N')");
            // The line carries both range columns, R61 and REF61, on invoice 611 of office F61.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_detallefact (Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, Serie_Factura, rangos, Rangos_Referencia) VALUES ('01', '02', 'F61', 'F', '611', 'ART61', 0, 1, 'F611', 'R61', 'REF61')");

            DataRow linea = new LD_Facturacion("PUNTOVENTA", "CONPVEASY").ObtenerDetalleXML("F61").Rows.Cast<DataRow>().Single();

            Assert.Equal("R61", linea["rangos"]);
            // The reference ranges come back under the lower-case column name rangos_referencia.
            Assert.Equal("REF61", linea["rangos_referencia"]);
        }

        [Fact]
        public void ObtenerCliente_PorSuNumeroDeIdentificacion()
        {
            // Two clients are inserted, so the lookup must pick one by its number.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_clientes (tipo_idcliente, numero_idcliente, nombre_razon) VALUES ('C', '0957000001', 'LUIS F57'), ('C', '0957000002', 'EVA F57')");

            DataTable cliente = new LD_Facturacion("PUNTOVENTA", "CONPVEASY").ObtenerCliente("0957000002");

            Assert.Equal("EVA F57", cliente.Rows.Cast<DataRow>().Single()["nombre_razon"]);
        }

        [Fact]
        public void ObtenerOficinas_ElEstablecimientoSriDeLaOficina()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, establecimiento_SRI) VALUES ('01', '02', 'F58', 'FARMACIA F58', '058'), ('01', '02', 'F59', 'FARMACIA F59', '059')");

            // Reads office F58, one of two offices inserted together.
            DataTable oficina = new LD_Facturacion("PUNTOVENTA", "CONPVEASY").ObtenerOficinas("F58");

            Assert.Equal("058", oficina.Rows.Cast<DataRow>().Single()["establecimiento_SRI"]);
        }
    }
}
