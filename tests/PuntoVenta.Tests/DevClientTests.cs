/*
 * Checks the customer-return logic of LN_EASY against rows seeded in the current and the historic
 * catalogues. The static helpers delete the rows they write by key before inserting, so each test
 * builds its own invoices, lines and article, and reruns start from the same state. A return is
 * stored as an invoice of type D that points at its source through numero_nota and
 * NombreTransporte. The FacturaDet test relies on that link when it expects the returned quantity
 * to be taken off. The last test covers saving a table, saving a data set all or nothing, and
 * reading the server clock.
 */
using System;
using System.Data;
using DevClient.LogicaNegocios;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>005 over 004: customer returns (invoice look-ups, returnable lines, articles, saving).</summary>
    [Collection("BaseDatos")]
    public class DevClientTests
    {
        /// <summary>
        /// Both catalogues, and below them the customer id that every seeded invoice carries.
        /// </summary>
        const string Easy = "EasyGestionEmpresarial";
        const string Historico = "EasyGestionHistorico";
        const string Cliente = "0904040404";

        /// <summary>
        /// Writes an invoice header into tbl_maestrofact, or into tbl_maestrofact_1 when the
        /// historic catalogue is named, after deleting any row with the same series. For a return,
        /// nota and origen carry the source invoice's number and series.
        /// </summary>
        static void Factura(string catalogo, string serie, string tipo, string numero, string fecha, string nota, string origen)
        {
            string tabla = catalogo == Easy ? "tbl_maestrofact" : "tbl_maestrofact_1";
            BaseDatos.Ejecutar(catalogo, "DELETE FROM " + tabla + " WHERE Serie_Factura=@p0", serie);
            BaseDatos.Ejecutar(catalogo, "INSERT INTO " + tabla + " (Compania, Sucursal, Oficina, Serie_Factura, tipo_documento, numero_factura, numero_nota, estatus, tipo_idcliente, numero_idcliente, NombreTransporte, fecha_factura) "
                + "VALUES ('002','T04','T04',@p0,@p1,@p2,@p3,'A','C',@p4,@p5,@p6)", serie, tipo, numero, nota, Cliente, origen, DateTime.Parse(fecha));
        }

        /// <summary>
        /// Replaces all lines of the series with one line of article T04A, storing the observation
        /// text as given.
        /// </summary>
        static void Linea(string serie, string tipo, string numero, decimal cantidad, decimal total, string observacion)
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_detallefact WHERE Serie_Factura=@p0", serie);
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_detallefact (Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, precio, descuento, precio_total, valor_iva, Serie_Factura, Observacion_det) "
                + "VALUES ('002','T04','T04',@p0,@p1,'T04A',1,@p2,0,0,@p3,0,@p4,@p5)", tipo, numero, cantidad, total, serie, observacion);
        }

        /// <summary>
        /// Seeds article T04A with valor_pos 10 and pvf 20, a principal barcode, its two units, and
        /// a level-1 bonification of 2 from a minimum of 10. The expected prices and quantities in
        /// the tests are worked from these numbers.
        /// </summary>
        static void Articulo()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos WHERE codigo='T04A'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_articulos (codigo, compania, descripcion, valor_pos, unidad_POS, unidad_distribucion, pvp, pvf, iva, es_psicotropico) "
                + "VALUES ('T04A','002','PARACETAMOL T04',10,'T4U','T4C',2.5,20,0,'S')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_articulos_codigosbarra WHERE codigo='T04A'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado) VALUES ('T04A','7860000000041','S','A')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_unidadmedida WHERE idunidadmedida IN ('T4U','T4C')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_unidadmedida (idunidadmedida, unidadmedida, abreviatura) VALUES ('T4U','UNIDAD','UN'), ('T4C','CAJA','CJ')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM com_bonificaciones WHERE codigo='T04A'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO com_bonificaciones (codigo, nivel_bonificacion, cantidad_minima, bonificacion) VALUES ('T04A','1',10,2)");
        }

        [Fact]
        public void Catalogos_TiposDeDevolucionYCausa()
        {
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_tipodevclientes WHERE tipo IN ('T4A','T4B')");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_tipodevclientes (tipo, descripcion) VALUES ('T4A','ZZ CAMBIO'), ('T4B','ZZ CADUCADO')");
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_tipocausa WHERE tipo_causa='T4'");
            BaseDatos.Ejecutar(Easy, "INSERT INTO tbl_tipocausa (tipo_causa, abreviatura, descripcion, estado) VALUES ('T4','DVT4','DEVOLUCION CLIENTE','ACTIVO')");

            LN_EASY ln = new LN_EASY();
            // Looking up by type returns that type's description.
            Assert.Equal("ZZ CAMBIO", ln.SacaTipoDevClientes("T4A").Rows[0]["descripcion"]);
            // An empty type returns all types; the filter keeps the check to the two seeded ones,
            // since other types may exist.
            DataRow[] todos = ln.SacaTipoDevClientes("").Select("tipo IN ('T4A','T4B')");
            Assert.Equal(2, todos.Length);
            // The lookup is by abbreviation, and the code is trimmed because it comes back padded.
            Assert.Equal("T4", ln.SacaTipoCausa("DVT4").Rows[0]["tipo_causa"].ToString().Trim());
        }

        [Fact]
        public void Factura_CabeceraConHistoricoYUltimaDelCliente()
        {
            // Three current invoices of the customer, one of them the return D of 0000001, plus
            // one invoice in the historic catalogue.
            Factura(Easy, "002-T04-0000001", "F", "0000001", "2024-03-20", null, null);
            Factura(Easy, "002-T04-0000002", "D", "0000002", "2024-03-05", "0000001", "002-T04-0000001");
            Factura(Easy, "002-T04-0000003", "F", "0000003", "2024-03-10", null, null);
            Factura(Historico, "002-T04-0000009", "F", "0000009", "2023-01-10", null, null);

            LN_EASY ln = new LN_EASY();
            Assert.Single(ln.SacarFacturaCab("002-T04-0000001", "F", "C", Cliente).Rows);
            // The type must match: the same series asked for as type N finds nothing.
            Assert.Empty(ln.SacarFacturaCab("002-T04-0000001", "N", "C", Cliente).Rows);
            // A series found only in the historic table is still returned.
            Assert.Equal("0000009", ln.SacarFacturaCab("002-T04-0000009", "F", "C", Cliente).Rows[0]["numero_factura"].ToString().Trim());
            // The expected last invoice is 0000003 although 0000001 carries a later date, so the
            // choice is not made by date alone.
            Assert.Equal("0000003", ln.SacarUltimaFacturaCliente(Cliente).Rows[0]["numero_factura"].ToString().Trim());
        }

        [Fact]
        public void FacturaDet_LoQueQuedaPorDevolverEnEnterosYFracciones()
        {
            Articulo();
            Factura(Easy, "002-T04-0000011", "F", "0000011", "2023-04-01", null, null);
            // Sold 3 at a total of 75, with observation 3+1.
            Linea("002-T04-0000011", "F", "0000011", 3, 75, "3+1");
            Factura(Easy, "002-T04-0000012", "D", "0000012", "2023-04-02", "0000011", "002-T04-0000011");
            // A return of 5 against that invoice, linked through the D header above.
            Linea("002-T04-0000012", "D", "0000012", 5, 0, "0");

            DataTable lineas = new LN_EASY().SacarFacturaDet("002-T04-0000011");
            Assert.Single(lineas.Rows);
            DataRow l = lineas.Rows[0];
            // The expected figures agree with 3 × 10 = 30 units sold less 5 returned = 25, that is
            // 2 whole of 10 and 5 loose. Bonificacion 10 matches the 1 of 3+1 times 10, and precio
            // 1.875 = 75 / (30 + 10).
            Assert.Equal(25m, Convert.ToDecimal(l["cantidad"]));
            Assert.Equal(2, Convert.ToInt32(l["entero"]));
            Assert.Equal(5m, Convert.ToDecimal(l["fraccion"]));
            Assert.Equal(10m, Convert.ToDecimal(l["bonificacion"]));
            Assert.Equal(1.875m, Convert.ToDecimal(l["precio"]));
            Assert.Equal("7860000000041", l["codigo_barra"].ToString().Trim());
        }

        [Fact]
        public void Articulo_PrecioUnitarioYBonificacionDelNivel()
        {
            Articulo();
            LN_EASY ln = new LN_EASY();
            // The level is passed padded as " 1 " and still matches level 1.
            DataRow a = ln.SacarFacturaDetArticuloPsicotropico("T04A", " 1 ").Rows[0];
            // The expected unit price 2 equals pvf 20 over valor_pos 10.
            Assert.Equal(2m, Convert.ToDecimal(a["precio"]));
            Assert.Equal(16, Convert.ToInt32(a["porcentaje_bonificacion"]));
            // um is the abbreviation of the POS unit T4U.
            Assert.Equal("UN", a["um"].ToString().Trim());
            Assert.Equal("S", a["es_psicotropico"].ToString());
            // A level with no bonification row yields 0 rather than an empty result.
            Assert.Equal(0, Convert.ToInt32(ln.SacarFacturaDetArticulo("T04A", "9").Rows[0]["porcentaje_bonificacion"]));
            // Convertibility returns the level's minimum quantity, 10.
            Assert.Equal(10m, Convert.ToDecimal(ln.SacarArticuloConvertibilidad("T04A", "1").Rows[0]["cantidad_minima"]));
        }

        [Fact]
        public void Grabar_TablaYDataSetEnUnaTransaccion()
        {
            // Removes both types so that inserting T4C cannot collide with an earlier run.
            BaseDatos.Ejecutar(Easy, "DELETE FROM tbl_tipodevclientes WHERE tipo IN ('T4C','T4D')");
            LN_EASY ln = new LN_EASY();
            // WHERE 1=0 returns an empty table with the catalogue's columns and name, ready to
            // fill and save. Rows.Add relies on its two columns being tipo, then descripcion.
            DataTable tipos = ln.EjecutarConsultaNombreTabla("SELECT * FROM tbl_tipodevclientes WHERE 1=0", "tbl_tipodevclientes");
            tipos.Rows.Add("T4C", "ZZ GARANTIA");
            Assert.True(ln.GrabarUnaTabla(tipos));

            DataSet ds = new DataSet();
            DataTable otros = tipos.Clone();
            otros.Rows.Add("T4D", "ZZ OTRO");
            otros.Rows.Add("T4C", "ZZ REPETIDO");
            ds.Tables.Add(otros);
            // The data set holds a new T4D and a second T4C whose key already exists, so saving
            // fails.
            Assert.False(ln.GrabarDataSet(ds));
            // T4D is absent too, so nothing from the failed set was kept.
            Assert.Empty(ln.EjecutarConsultaNombreTabla("SELECT * FROM tbl_tipodevclientes WHERE tipo='T4D'", "x").Rows);
            // ObtenerFecha must fall within five minutes of the local clock.
            Assert.InRange(ln.ObtenerFecha(), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
        }
    }
}
