/*
 * Checks the promotions' data layer against the test database by inserting the rows each case
 * needs and then calling ADM_MF, LN_MF or AD_MF directly. The helpers Factura and Promocion write
 * invoice lines and promotions with fixed company '02' and branch '03', and Columna flattens a
 * result column so that one assertion checks both the values and their order. Codes prefixed MZ or
 * O9x keep each test's rows apart from the others'. Joining the BaseDatos collection makes xUnit
 * run these tests one after another, after the fixture has checked that the database answers.
 */
using System;
using System.Data;
using System.Linq;
using CALRIRO.LogicaNegocios;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>039/040: the frequent-medication promotions' data (stock of an article, invoices copied to the head office,
    /// coupons, promotions, prizes, redemptions and their reversal), through ADM_MF (head office) and LN_MF (pharmacy).</summary>
    [Collection("BaseDatos")]
    public class CalriroTests
    {
        /// <summary>
        /// Catalog that every helper and every direct statement in these tests writes to and reads
        /// from.
        /// </summary>
        const string Db = "EasyGestionEmpresarial";

        [Fact]
        public void StockDeProducto_SoloCuandoAlcanzaParaLaCantidad()
        {
            // Gives article M91 the 12 units of stock that the first assertion reads back.
            RecepcionTests.Articulo("M91", "O91", 12);
            LN_MF ln = new LN_MF();

            // Asking for 10 when 12 are in stock returns the row with all 12; asking for 13
            // exceeds the stock, so no row comes back.
            Assert.Equal(12, Convert.ToInt32(ln.buscarStockProducto("M91", 10).Rows[0]["existencias"]));
            Assert.Empty(ln.buscarStockProducto("M91", 13).Rows);
        }

        [Fact]
        public void FacturasMastroFactAuxiliar_SeGuardanAlConfirmarLaTransaccion()
        {
            DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
            foreach (string c in new[] { "COMPANIA", "SUCURSAL", "OFICINA", "NUMERO_FACTURA", "CODIGO_ARTICULO", "NUMERO_IDCLIENTE", "CANTIDAD_ARTICULO", "ESTADO" })
                dt.Columns.Add(c);
            // Only invoice line for office O92, so the later query by office finds exactly this
            // row.
            dt.Rows.Add("01", "02", "O92", "F921", "M92", "1710034065", 2, "NOPROCESADA");
            ADM_MF adm = new ADM_MF();

            // The method hands back an open transaction: nothing is kept until the caller commits,
            // and the caller has to close the connection afterwards.
            IDbTransaction tx = adm.Guarda_Facturas_MastroFactAuxiliar(dt);
            // The connection is taken from the transaction before Commit so that it can still be
            // closed afterwards.
            IDbConnection conexion = tx.Connection;
            tx.Commit();
            conexion.Close();

            Assert.Equal("NOPROCESADA", adm.EjecutarConsulta("SELECT ESTADO FROM tbl_maestrofact_auxiliar WHERE OFICINA = 'O92'", "aux").Rows[0]["ESTADO"]);
        }

        [Fact]
        public void FacturasMastroFactAuxiliar_LaQueNoSeGuardaNoQuedaPendiente()
        {
            // F932 already exists, so saving the batch below fails on its second row.
            Factura("F932", "M93", "1710034065", "MZ ANA", 1, "O93", "2026-01-10");
            DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
            foreach (string c in new[] { "COMPANIA", "SUCURSAL", "OFICINA", "NUMERO_FACTURA", "CODIGO_ARTICULO", "ESTADO" })
                dt.Columns.Add(c);
            dt.Rows.Add("02", "03", "O93", "F931", "M93", "NOPROCESADA");
            dt.Rows.Add("02", "03", "O93", "F932", "M93", "NOPROCESADA");
            ADM_MF adm = new ADM_MF();

            // The failed batch returns null and leaves no trace of F931 either: either the whole
            // table is saved or none of it is.
            Assert.Null(adm.Guarda_Facturas_MastroFactAuxiliar(dt));
            Assert.Empty(adm.EjecutarConsulta("SELECT 1 FROM tbl_maestrofact_auxiliar WHERE NUMERO_FACTURA = 'F931'", "aux").Rows);
        }

        [Fact]
        public void FacturasDelClienteCanjeadas_EntreLasFechasEnLaCulturaDeLaFarmacia()
        {
            Factura("MZF131", "MZ13", "MZC13", "MZ IVAN", 1, "001", "2024-01-05", "PROCESADA");
            Factura("MZF132", "MZ13", "MZC13", "MZ IVAN", 1, "001", "2024-03-05", "PROCESADA");
            // Gives each invoice a redemption date equal to its invoice date, which is what the
            // date range below filters on.
            BaseDatos.Ejecutar(Db, "UPDATE tbl_maestrofact_auxiliar SET FECHA_CANGE = FECHA_FACTURA WHERE NUMERO_IDCLIENTE = 'MZC13'");
            System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The query runs under the program's culture; the finally block puts the previous
            // culture back so that later tests are not affected.
            System.Threading.Thread.CurrentThread.CurrentCulture = PuntoVenta.Program.Cultura();
            try
            {
                // The range 2024-01-02 to 2024-01-10 takes in MZF131 (2024-01-05) but not MZF132
                // (2024-03-05).
                DataTable dt = new CALRIRO.LogicaDatos.AD_MF("PUNTOVENTA", "CONEXIONWEBMF").Factura_Cliente_Canjes("MZC13", "MZ13", new DateTime(2024, 1, 2), new DateTime(2024, 1, 10));
                Assert.Equal("MZF131", Columna(dt, "NUMERO_FACTURA"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        /// <summary>A line of a customer's invoice that counts towards the promotions (a coupon while not redeemed).</summary>
        static void Factura(string factura, string articulo, string cliente, string nombre, int cantidad, string bodega, string fecha, string estado = "NOPROCESADA")
        {
            // @p5 fills both OFICINA and CODIGO_BODEGA, so each line's warehouse is also its
            // office; the authorisation starts at 0 and the type is always CUPON.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact_auxiliar (COMPANIA, SUCURSAL, OFICINA, NUMERO_FACTURA, CODIGO_ARTICULO, CODIGO_BODEGA, NOMBRE_CLIENTE, TIPO_ID_CIENTE, NUMERO_IDCLIENTE, CANTIDAD_ARTICULO, ESTADO, FECHA_FACTURA, NUMERO_AUTORIZACION, tipo_MF) "
                + "VALUES ('02', '03', @p5, @p0, @p1, @p5, @p3, 'C', @p2, @p4, @p6, @p7, 0, 'CUPON')", factura, articulo, cliente, nombre, cantidad, bodega, estado, DateTime.Parse(fecha));
        }

        /// <summary>
        /// Valid from 30 days ago until diasVigencia days from today, so a negative value gives a
        /// promotion that has already ended; the id also serves as CODIGO_PROMOCION.
        /// </summary>
        static void Promocion(int id, string articulo, int cantidad, int bonificacion, string acumulable, int diasVigencia = 30)
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO TBL_ARTICULOS_PROMOCIONES (ID_ARTICULOS_PROMOCION, CODIGO, FECHA_INICIO, FECHA_FIN, ESTADO, CANTIDAD, BONIFICACION, ES_ACUMULABLE, CODIGO_PROMOCION, DESCRIPCION) "
                + "VALUES (@p0, @p1, @p2, @p3, 'ACTIVO', @p4, @p5, @p6, @p0, 'Promocion')", id, articulo, DateTime.Today.AddDays(-30), DateTime.Today.AddDays(diasVigencia), cantidad, bonificacion, acumulable);
        }

        static string Columna(DataTable dt, string columna)
        {
            // Values are joined in the order the rows came back, so assertions on this string also
            // fix the order.
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(fila => fila[columna].ToString()));
        }

        [Fact]
        public void BuscarProducto_LosCuponesDelClienteConLoQueLeFaltaYLaBonificacion()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (codigo, descripcion, valor_POS) VALUES ('MZ1', 'Losartan 50', 30), ('MZ2', 'Enalapril 10', 20)");
            BaseDatos.Ejecutar(Db, "INSERT INTO VarticuloMF (CODIGO, FECHA_INICIO, FECHA_FIN, ESTADO, clase) VALUES ('MZ1', '2024-01-01', '2030-12-31', 'ACTIVO', 'C1'), ('MZ2', '2024-01-01', '2030-12-31', 'ACTIVO', 'C1')");
            Promocion(9101, "MZ1", 3, 1, "S");
            Factura("MZF11", "MZ1", "MZC1", "MZ ANA", 2, "001", "2026-01-10");
            Factura("MZF12", "MZ1", "MZC1", "MZ ANA", 2, "002", "2026-02-10");

            // The promotion is 3 paid plus 1 free; the two invoices of 2 units each add up to 4
            // bought, which is at least 3, so nothing is missing and 1 unit is the bonus.
            DataRow cupon = new ADM_MF().Buscar_Producto("C", "MZC1", null).Rows.Cast<DataRow>().Single();
            Assert.Equal("MZ1|base|3+1|4|0|1|9101", string.Join("|", new[] { "codigo_producto", "tipo", "promocion", "cantidad_comprada", "cantidad_faltante", "cantidad_bonificacion", "ID_ARTICULOS_PROMOCION" }.Select(c => cupon[c].ToString())));

            // the pharmacy's copy with this sale's virtual articles: only those, and without a promotion
            DataRow virtual_ = new LN_MF().Buscar_Producto("C", "MZC1", "MZ2").Rows.Cast<DataRow>().Single();
            // Asked about MZ2, the pharmacy's copy returns only that article, marked virtual with
            // CANTIDAD 100000.
            Assert.Equal("MZ2|virtual|100000", virtual_["codigo_producto"] + "|" + virtual_["tipo"] + "|" + virtual_["CANTIDAD"]);
        }

        [Fact]
        public void BuscarClientes_PorNombreYPorIdentificacion()
        {
            Factura("MZF21", "MZ2", "MZC21", "MZ ROSA PAEZ", 1, "001", "2026-01-10");
            Factura("MZF22", "MZ2", "MZC21", "MZ ROSA PAEZ", 1, "001", "2026-01-11");
            Factura("MZF23", "MZ2", "MZC22", "MZ ROSA LEON", 1, "001", "2026-01-12");
            Factura("MZF24", "MZ2", "MZC23", "MZ JUAN LEON", 1, "001", "2026-01-12");
            ADM_MF adm = new ADM_MF();

            // Searching by name alone returns MZC22 and then MZC21, one row per customer even
            // though MZC21 has two invoices; JUAN LEON does not match the name.
            Assert.Equal("MZC22,MZC21", Columna(adm.Buscar_Clientes("", "MZ ROSA"), "NUMERO_IDCLIENTE"));
            // When an identification is given, only that customer is returned, whatever the name.
            Assert.Equal("MZC21", Columna(adm.Buscar_Clientes("MZC21", "MZ ROSA"), "NUMERO_IDCLIENTE"));
        }

        [Fact]
        public void PromocionesDeUnArticulo_PorCantidadYPorLasBodegasDeLaPromocion()
        {
            Promocion(9201, "MZ3", 3, 1, "S");
            Promocion(9202, "MZ3", 2, 1, "N");
            Promocion(9203, "MZ3", 10, 5, "S");
            BaseDatos.Ejecutar(Db, "INSERT INTO TBL_PROMOCION_BODEGA (ID_ARTICULOS_PROMOCION, ID_BODEGA) VALUES (9202, '001'), (9202, '002')");
            ADM_MF adm = new ADM_MF();
            // Each call asks for the promotions of MZ3 at a quantity of 5, so 9203, which needs
            // 10, never appears.
            Func<string, string, string, string> promociones = (bodega, acumulable, oficinasFacturas) =>
                Columna(adm.Saca_Promociones_Codigo("MZ3", 5, bodega, acumulable, oficinasFacturas, 1), "ID_ARTICULOS_PROMOCION");

            // 9201 has no warehouse rows and applies anywhere; 9202 applies here because the sale
            // is at 001 and one invoice came from 002.
            Assert.Equal("9201,9202", promociones("001", "", "'003','002'"));
            // 9202 holds only in its warehouses: where none of the invoices was bought, or when redeemed elsewhere
            Assert.Equal("9201", promociones("001", "", "'003'"));
            Assert.Equal("9201", promociones("009", "", "'002'"));
            // With acumulable "N" only the non-accumulable 9202 is left; with "" neither kind is
            // filtered out.
            Assert.Equal("9202", promociones("002", "N", "'002'"));

            DataRow promocion = adm.Saca_Promociones(9202).Rows.Cast<DataRow>().Single();
            // The promotion text is built from CANTIDAD and BONIFICACION: 2 and 1 give "2+1".
            Assert.Equal("2+1|S", promocion["promocion"] + "|" + promocion["MARCADO"]);
        }

        [Fact]
        public void PremiosDeUnaPromocion_YSinPremioAlUnirlos()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO VPREMIOS (CODIGO, DESCRIPCION) VALUES ('MZP1', 'Tomatodo'), ('MZP2', 'Gorra')");
            // 9302's prize checks that the prizes of other promotions are left out.
            BaseDatos.Ejecutar(Db, "INSERT INTO VPROMOCION_PREMIOS (ID_ARTICULOS_PROMOCION, CODIGO, ESTADO) VALUES ('9301', 'MZP2', 'A'), ('9301', 'MZP1', 'A'), ('9302', 'MZP1', 'A')");
            ADM_MF adm = new ADM_MF();

            Assert.Equal("Tomatodo,Gorra", Columna(adm.Saca_Promocion_Premios("9301", ""), "DESCRIPCION"));
            // "unir" puts a "Sin premio" row in front of the promotion's prizes.
            Assert.Equal("Sin premio,Tomatodo,Gorra", Columna(adm.Saca_Promocion_Premios("9301", "unir"), "DESCRIPCION"));
        }

        [Fact]
        public void PromocionesFarmacias_LasVigentesQueAlcanzaLaCantidad()
        {
            Promocion(9401, "MZ4", 2, 1, "S");
            Promocion(9402, "MZ4", 6, 3, "S");
            Promocion(9403, "MZ4", 1, 1, "S", -1);

            // At 5 units, 9401 (needs 2) applies, 9402 (needs 6) is out of reach and 9403 ended
            // yesterday.
            Assert.Equal("9401", Columna(new LN_MF().Saca_PromocionesFarmacias("MZ4", 5), "ID_ARTICULOS_PROMOCION"));
        }

        [Fact]
        public void FacturasDelClientePorArticulo_LasPendientesDeLaBodegaPrimero()
        {
            Factura("MZF61", "MZ6", "MZC6", "MZ EVA", 1, "002", "2026-01-10");
            Factura("MZF62", "MZ6", "MZC6", "MZ EVA", 1, "001", "2026-02-10");
            Factura("MZF63", "MZ6", "MZC6", "MZ EVA", 1, "002", "2026-01-01", "PROCESADA");
            Factura("MZF64", "MZ7", "MZC6", "MZ EVA", 1, "001", "2026-01-01");

            // For warehouse 001, MZF62 comes before MZF61 from 002; MZF63 is already processed and
            // MZF64 is for another article, so neither is returned.
            Assert.Equal("MZF62,MZF61", Columna(new ADM_MF().Factura_Cliente_Producto("MZC6", "MZ6", "001", 0), "NUMERO_FACTURA"));
        }

        [Fact]
        public void Canje_CreaLaAutorizacionYElReversoLaAnula()
        {
            Factura("MZF71", "MZ7", "MZC7", "MZ LUIS", 2, "001", "2026-01-10");
            Factura("MZF72", "MZ7", "MZC7", "MZ LUIS", 2, "001", "2026-02-10");
            ADM_MF adm = new ADM_MF();
            DataTable facturas = adm.Factura_Cliente_Producto("MZC7", "MZ7", "001", 0);
            // Rows marked PROCESADA in memory are the ones that the redemption is to record.
            foreach (DataRow fila in facturas.Rows)
                fila["ESTADO"] = "PROCESADA";
            Func<string> estados = () => Columna(BaseDatos.Consultar(Db, "SELECT ESTADO + '|' + CAST(NUMERO_AUTORIZACION AS varchar(10)) AS e FROM tbl_maestrofact_auxiliar WHERE NUMERO_IDCLIENTE = 'MZC7' ORDER BY NUMERO_FACTURA"), "e");
            Func<int, string> autorizacion = n => Columna(BaseDatos.Consultar(Db, "SELECT ESTADO_PROCESADO + '|' + TIPO_IDCLIENTE + '|' + NUMERO_IDCLIENTE + '|' + COMENTARIO AS a FROM TBL_AUTORIZACION WHERE NUMERO = @p0", n), "a");

            // A non-zero return is the number of the authorisation that was created, and both
            // invoices are stamped with it.
            int numero = adm.Modificar_Facturas(facturas, "001", 2, 9201, 5);

            Assert.NotEqual(0, numero);
            Assert.Equal("PROCESADA|" + numero + ",PROCESADA|" + numero, estados());
            // The new authorisation has status N, the customer's id type and number, and an empty
            // comment.
            Assert.Equal("N|C|MZC7|", autorizacion(numero));

            Assert.True(adm.Reverso_Autorizacion(numero));
            Assert.Equal("NOPROCESADA|0,NOPROCESADA|0", estados());
            // The reversal sets the authorisation to A and empties its id fields, leaving "C|MZC7"
            // as the comment, and puts both invoices back to NOPROCESADA with authorisation 0.
            Assert.Equal("A|||C|MZC7", autorizacion(numero));
        }

        [Fact]
        public void IngresoDeFacturas_SoloLasQueNoEstanNiLasEmitioElSistema()
        {
            // The trailing spaces in the description check that the copy kept on the invoice line
            // is trimmed.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (codigo, descripcion, valor_POS) VALUES ('MZ8', 'Atorvastatina 20  ', 30)");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact (Serie_Factura, tipo_documento, numero_factura) VALUES ('002FMZF82', 'F', 'MZF82')");
            ADM_MF adm = new ADM_MF();
            Func<string, bool> ingresar = factura => adm.Guarda_Ingreso_Facturas("02", "03", "001", "001", "001", factura, "MZC8", "MZ ANA", "MZ8", 3, "usuario_demo", "C");

            Assert.True(ingresar("MZF81"));
            // A manually entered invoice is stored with ORIGEN INGRESO, waiting to be redeemed,
            // with the quantity it was given.
            Assert.Equal("INGRESO|Atorvastatina 20|NOPROCESADA|3", Columna(BaseDatos.Consultar(Db, "SELECT ORIGEN + '|' + DESCRIPCION_ARTICULO + '|' + ESTADO + '|' + CAST(CANTIDAD_ARTICULO AS varchar(10)) AS f FROM tbl_maestrofact_auxiliar WHERE NUMERO_FACTURA = 'MZF81'"), "f"));
            // A second entry of the same invoice is refused, and so is MZF82, which is already in
            // tbl_maestrofact; the refused invoice writes nothing.
            Assert.False(ingresar("MZF81"));
            Assert.False(ingresar("MZF82"));
            Assert.Empty(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestrofact_auxiliar WHERE NUMERO_FACTURA = 'MZF82'").Rows);
        }

        [Fact]
        public void ValidarIP_LaOficinaDelServidor()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('10.0.0.79', '10.0.0.79', '003', 'MZ9')");
            ADM_MF adm = new ADM_MF();

            // Spaces around the given value are ignored; the matching row's office is returned,
            // and "" when no row matches.
            Assert.Equal("MZ9", adm.ValidarIP(" 10.0.0.79 "));
            Assert.Equal("", adm.ValidarIP("10.0.0.80"));
        }

        [Fact]
        public void NotaCreditoDelCupon_LaQueDevuelveLaFacturaConElArticulo()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact (Serie_Factura, tipo_documento, numero_factura, numero_devolucion, numero_idcliente) VALUES ('002FMZ101', 'F', 'MZ101', NULL, 'MZC10'), ('002RMZ102', 'D', 'MZ102', 'MZ101', 'MZC10')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_detallefact (Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, Serie_Factura) VALUES ('02', '03', '001', 'D', 'MZ102', 'MZ10', 1, 1, '002RMZ102')");
            LN_MF ln = new LN_MF();

            // True only when a return document (type D) refers to the invoice, belongs to the same
            // customer and has a line for the asked article; MZ11 has no such line.
            Assert.True(ln.buscarNotaCreditoCupon("002FMZ101", "MZ10", "MZC10"));
            Assert.False(ln.buscarNotaCreditoCupon("002FMZ101", "MZ11", "MZC10"));
        }

        [Fact]
        public void EjecutarConsulta_ConElIdiomaDeLaSesion()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (codigo, descripcion, valor_POS) VALUES ('MZ12', 'Metformina 850', 30)");

            // The SET statement runs in the same batch as the SELECT, and the result table takes
            // the name that was passed in.
            DataTable dt = new LN_MF().EjecutarConsulta("set language 'english'; SELECT descripcion FROM tbl_articulos WHERE codigo = 'MZ12'", "articulos");

            Assert.Equal("articulos|Metformina 850", dt.TableName + "|" + dt.Rows[0]["descripcion"]);
        }
    }
}
