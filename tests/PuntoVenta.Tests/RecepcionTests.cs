/*
 * Integration tests that seed rows straight into several databases through BaseDatos, then drive
 * the warehouse proxies and two data-layer classes and check what they write or return. Articulo
 * and TiposDeMovimiento are the shared setup. A kardex test needs the movement types and an
 * article with matching article, warehouse-stock and last kardex rows before TablasKardex can
 * price a new line. Kardex tests fill the tables from crearCabeceraK and crearDetalleK, pass them
 * to TablasKardex, and then either read the returned DataSet or persist it with GrabarTablas. The
 * class is in the BaseDatos collection, and most tests use their own article, office and document
 * codes so leftover rows don't clash.
 */
using System;
using System.Data;
using LogicaNegociosRecepcionProxy;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>The warehouse data (024) through its business layer 036, and 036's kardex engine.</summary>
    [Collection("BaseDatos")]
    public class RecepcionTests
    {
        /// <summary>
        /// Main database name for BaseDatos; the other databases the tests touch are named inline
        /// at each call.
        /// </summary>
        const string Db = "EasyGestionEmpresarial";

        /// <summary>An article of 10 units a box at 5.00 a box, with stock and its last kardex line at the office's warehouse.</summary>
        internal static void Articulo(string codigo, string oficina, long existencias)
        {
            // ppp 5.00 is a price per box of valor_POS 10 units, so a unit costs 0.50; existencias
            // counts units, not boxes.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (compania, codigo, descripcion, clase, linea, valor_POS, ppp, PVF, existencias, es_psicotropico, es_virtual) VALUES ('01', @p0, 'Paracetamol', 'C1', 1, 10, 5.00, 6.50, @p1, 'N', 'N')", codigo, existencias);
            // Stock row in warehouse B1 for the given office with nothing reserved; the
            // transfer-stock tests raise reservados afterwards.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados, estado) VALUES ('01', '02', @p0, 'B1', @p1, @p2, 0, 'A')", oficina, codigo, existencias);
            // This seed line is the running balance TablasKardex builds on. Cantidad_Total is
            // existencias, entero is whole boxes by integer division (20 gives 2, -30 gives -3),
            // and costo_total is existencias × 0.5 (20 gives 10.00, -30 gives -15.00).
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_movinvent (compania, sucursal, oficina, idbodega, tipo_mov, num_mov, codigo_producto, secuencial, fecha_mov, cantidad, Cantidad_Total, entero, fraccion, costo_total, costo_unitario, Estado, serie_factura, tipo_causa) VALUES ('01', '02', @p0, 'B1', 'AJUSMAS', 1, @p1, 0, '2024-01-01', @p2, @p2, @p3, 0, @p4, 0.5, 'ACTIVO', 'INI', 'AJUSMAS')", oficina, codigo, existencias, existencias / 10, existencias * 0.5m);
        }

        internal static void TiposDeMovimiento()
        {
            if (BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_tipomov WHERE TIPO_MOV = 'AJUSMAS'").Rows.Count == 0)
                BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tipomov (TIPO_MOV, DESCRIPCION, ESTADO, naturaleza, afecta_costo, tipo_costo) VALUES ('AJUSMAS', 'Ajuste mas', 'ACTIVO', 'I', 'S', ''), ('F', 'Factura', 'ACTIVO', 'E', 'N', 'M'), ('STRASPASOS', 'Salida traspaso', 'ACTIVO', 'E', 'N', 'M'), ('TRASPASOS', 'Entrada traspaso', 'ACTIVO', 'I', 'N', 'M')");
        }

        [Fact]
        public void Kardex_UnIngresoSumaExistenciasYValoraElCosto()
        {
            TiposDeMovimiento();
            Articulo("K36", "O36", 20);
            KardexProxy kardex = new KardexProxy("PUNTOVENTA");
            DataTable cab = kardex.crearCabeceraK(), det = kardex.crearDetalleK();
            // The movement number is fetched once and put on both header and line, so the saved
            // master and its kardex line share one key.
            long numMov = kardex.SacarNumMaestroMovInvent("01", "02", "O36", "B1", "AJUSMAS");
            cab.Rows.Add(cab.NewRow());
            // The header row must already be in the table before these assignments, because the
            // loop writes through cab.Rows[0].
            foreach (var c in new (string, object)[] { ("compania", "01"), ("sucursal", "02"), ("oficina", "O36"), ("idbodega", "B1"), ("tipo_mov", "AJUSMAS"),
                ("num_mov", numMov), ("fecha_mov", DateTime.Now), ("serie_factura", "AJ36"), ("tipo_causa", "AJUSMAS"), ("estado", "A") })
                cab.Rows[0][c.Item1] = c.Item2;
            DataRow d = det.NewRow();
            // One line of 10 units costing 8.00 in all, which is 0.80 a unit as the precio shows;
            // cantidad is in units.
            foreach (var c in new (string, object)[] { ("compania", "01"), ("sucursal", "02"), ("oficina", "O36"), ("idbodega", "B1"), ("tipo_mov", "AJUSMAS"),
                ("num_mov", numMov), ("codigo_producto", "K36"), ("secuencial", 0), ("fecha_mov", DateTime.Now), ("cantidad", 10), ("precio", 0.8m),
                ("costo_inv", 8m), ("serie_factura", "AJ36"), ("tipo_causa", "AJUSMAS"), ("Estado", "ACTIVO") })
                d[c.Item1] = c.Item2;
            det.Rows.Add(d);

            // The returned DataSet holds every table GrabarTablas writes, so one call persists
            // article, stock, kardex and master together.
            DataSet ds = kardex.TablasKardex(cab, det, false, "O36", "B1", "01", "02", true);
            Assert.Equal("OK", new ADMRecepcionProxy().GrabarTablas(ds));

            DataTable articulo = BaseDatos.Consultar(Db, "SELECT existencias, ppp FROM tbl_articulos WHERE codigo = 'K36'");
            // 20 seeded units plus 10 received gives 30.
            Assert.Equal(30, Convert.ToInt64(articulo.Rows[0]["existencias"]));
            // 20 units at 0.50 and 10 at 0.80: 18.00 for 30 units, 0.60 a unit, 6.00 a box of 10.
            Assert.Equal(6m, Convert.ToDecimal(articulo.Rows[0]["ppp"]));
            // Compared as a boxed long, so this also needs the column to come back as Int64, not
            // int.
            Assert.Equal(30L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'K36'").Rows[0][0]);
            // Filtering by serie AJ36 picks the new line and skips the seed line, which has serie
            // INI.
            DataTable linea = BaseDatos.Consultar(Db, "SELECT Cantidad_Total, entero, fraccion, costo_total, costo_unitario FROM tbl_movinvent WHERE codigo_producto = 'K36' AND serie_factura = 'AJ36'");
            Assert.Equal(30, Convert.ToInt64(linea.Rows[0]["Cantidad_Total"]));
            // 30 units / 10 per box = 3 whole boxes, with no fraction left.
            Assert.Equal(3, Convert.ToInt64(linea.Rows[0]["entero"]));
            // The running cost is cumulative: the seed's 10.00 plus this line's 8.00 gives 18.00.
            Assert.Equal(18m, Convert.ToDecimal(linea.Rows[0]["costo_total"]));
            // The master's monto is only the movement's own cost (8.00), not the running total of
            // the line.
            Assert.Equal(8m, Convert.ToDecimal(BaseDatos.Consultar(Db, "SELECT monto FROM tbl_maestromovinvent WHERE serie_factura = 'AJ36'").Rows[0][0]));
        }
        [Fact]
        public void Kardex_UnIngresoQueSacaDelSaldoNegativoPromediaAmbosCostos()
        {
            TiposDeMovimiento();
            // A negative balance: the seed line carries -30 units, entero -3 and costo_total
            // -15.00.
            Articulo("K37", "O37", -30);
            KardexProxy kardex = new KardexProxy("PUNTOVENTA");
            DataTable cab = kardex.crearCabeceraK(), det = kardex.crearDetalleK();
            cab.Rows.Add(cab.NewRow());
            DataRow d = det.NewRow();
            // A chained assignment writes each key field to header and line at once; fecha_mov and
            // estado are left unset here, unlike in the first test.
            foreach (var c in new (string, object)[] { ("compania", "01"), ("sucursal", "02"), ("oficina", "O37"), ("idbodega", "B1"), ("tipo_mov", "AJUSMAS"),
                ("num_mov", 1), ("serie_factura", "AJ37"), ("tipo_causa", "AJUSMAS") })
                cab.Rows[0][c.Item1] = d[c.Item1] = c.Item2;
            // 70 units for 35.00, which is 0.50 a unit, the same unit cost as the seed.
            foreach (var c in new (string, object)[] { ("codigo_producto", "K37"), ("secuencial", 0), ("cantidad", 70), ("precio", 0.5m), ("costo_inv", 35m) })
                d[c.Item1] = c.Item2;
            det.Rows.Add(d);

            // Nothing is saved here; only the priced tables are read, and index 2 is the table
            // with the new ppp column.
            DataSet ds = kardex.TablasKardex(cab, det, false, "O37", "B1", "01", "02", true);

            // -30 units at 0.50 and 70 more at 0.50: still 0.50 a unit, 5.00 a box.
            Assert.Equal(5m, Convert.ToDecimal(ds.Tables[2].Rows[0]["ppp"]));
        }

        [Fact]
        public void Kardex_SinLineasDevuelveNull()
        {
            KardexProxy kardex = new KardexProxy("PUNTOVENTA");
            DataTable cab = kardex.crearCabeceraK();
            // Rows.Add with three values fills the header's first three columns by position and
            // leaves the rest null until set below.
            cab.Rows.Add("01", "02", "O38");
            foreach (string c in new[] { "tipo_mov", "serie_factura", "tipo_causa" })
                cab.Rows[0][c] = "AJUSMAS";
            cab.Rows[0]["num_mov"] = 1;
            // An empty detail table makes TablasKardex return null instead of a DataSet, so a
            // caller must check for null before passing the result on to GrabarTablas.
            Assert.Null(kardex.TablasKardex(cab, kardex.crearDetalleK(), false, "O38", "B1", "01", "02", true));
        }

        [Fact]
        public void Turno_LasOrdenesDelCamionEnElServidorDeTurnos()
        {
            // The turn tables live in their own database; the proxy reads them from there, not
            // from the main one.
            BaseDatos.Ejecutar("TurnosBodega", "INSERT INTO TBL_TURNOSBC (NUMERO_TURNO, HANGAR, ESTADO) VALUES ('T81', 'H1', 'ASIGNADO')");
            BaseDatos.Ejecutar("TurnosBodega", "INSERT INTO TBL_TURNODETALLE (NUMERO_TURNO, TIPO_DOCUMENTO, NUMERO_ORDEN_COMPRA, NOMBRE_PROVEEDOR, CANTIDAD_ARTICULOS, valor_total, ESTADO) VALUES ('T81', 'OC', '8101', 'LAB UNO', 12, 340.50, 'ASIGNADO'), ('T81', 'OC', '8102', 'LAB DOS', 3, 10, 'ASIGNADO')");

            DataTable dt = new ADMRecepcionProxy().Turno("T81");

            // Both orders of turn T81 come back, one row per detail line.
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("LAB UNO", dt.Select("numero_orden_compra = '8101'")[0]["nombre_proveedor"]);
        }

        [Fact]
        public void Turno_SinNumeroLasOrdenesDeTodosLosTurnos()
        {
            BaseDatos.Ejecutar("TurnosBodega", "INSERT INTO TBL_TURNOSBC (NUMERO_TURNO, HANGAR, ESTADO) VALUES ('T97', 'H1', 'ASIGNADO')");
            BaseDatos.Ejecutar("TurnosBodega", "INSERT INTO TBL_TURNODETALLE (NUMERO_TURNO, TIPO_DOCUMENTO, NUMERO_ORDEN_COMPRA, NOMBRE_PROVEEDOR, CANTIDAD_ARTICULOS, valor_total, ESTADO) VALUES ('T97', 'OC', '9701', 'LAB SIETE', 5, 20, 'ASIGNADO')");

            // An empty turn number lists the orders of every turn, so the test finds its row with
            // Select and does not count rows, since other tests' turns are present as well.
            DataTable dt = new ADMRecepcionProxy().Turno("");

            Assert.Equal("LAB SIETE", dt.Select("numero_orden_compra = '9701'")[0]["nombre_proveedor"]);
        }

        [Fact]
        public void RecepcionCabecera_SeLeePorSuId()
        {
            ADMRecepcionProxy adm = new ADMRecepcionProxy();
            // SacarUltimoidRecibirCabecera yields the next id to use (the save test sees it rise
            // by one after a save), so inserting with it gives a fresh header.
            int id = adm.SacarUltimoidRecibirCabecera();
            BaseDatos.Ejecutar(Db, "INSERT INTO RM_RECIBIR_CABECERA (IDRECIBIR, NUMERO_ORDEN_COMPRA, USUARIO, ESTADO) VALUES (@p0, '9801', 'bodeguero', 'RECIBIDO')", id);

            DataTable dt = adm.SacarRecibirCabecera(id.ToString());

            Assert.Equal("9801", dt.Rows[0]["NUMERO_ORDEN_COMPRA"]);
        }

        [Fact]
        public void Kardex_MasDeDoscientasLineasDeUnArticuloSeMuevenUnaSolaVez()
        {
            TiposDeMovimiento();
            Articulo("K99", "O99", 20);
            KardexProxy kardex = new KardexProxy("PUNTOVENTA");
            DataTable cab = kardex.crearCabeceraK(), det = kardex.crearDetalleK();
            long numMov = kardex.SacarNumMaestroMovInvent("01", "02", "O99", "B1", "AJUSMAS");
            cab.Rows.Add(cab.NewRow());
            foreach (var c in new (string, object)[] { ("compania", "01"), ("sucursal", "02"), ("oficina", "O99"), ("idbodega", "B1"), ("tipo_mov", "AJUSMAS"),
                ("num_mov", numMov), ("fecha_mov", DateTime.Now), ("serie_factura", "AJ99"), ("tipo_causa", "AJUSMAS"), ("estado", "A") })
                cab.Rows[0][c.Item1] = c.Item2;
            // 201 lines of the same article, one unit each at 0.50, numbered 0 to 200, which is
            // more than 200 lines in one movement.
            for (int i = 0; i < 201; i++)
            {
                DataRow d = det.NewRow();
                foreach (var c in new (string, object)[] { ("compania", "01"), ("sucursal", "02"), ("oficina", "O99"), ("idbodega", "B1"), ("tipo_mov", "AJUSMAS"),
                    ("num_mov", numMov), ("codigo_producto", "K99"), ("secuencial", i), ("fecha_mov", DateTime.Now), ("cantidad", 1), ("precio", 0.5m),
                    ("costo_inv", 0.5m), ("serie_factura", "AJ99"), ("tipo_causa", "AJUSMAS"), ("Estado", "ACTIVO") })
                    d[c.Item1] = c.Item2;
                det.Rows.Add(d);
            }

            // The same input goes through both the proxy and the data class directly, each on its
            // own Copy so that neither call sees rows or changes left by the other.
            foreach (DataSet ds in new[] { kardex.TablasKardex(cab.Copy(), det.Copy(), false, "O99", "B1", "01", "02", true),
                new LogicaDatosRecepcion.ADRecepcion("PUNTOVENTA", "CONEXIONBDDREC").TablasKardex(cab.Copy(), det.Copy(), false, "O99", "B1", "01", "02", true) })
            {
                // Every line is kept, and index 1 holds the detail lines.
                Assert.Equal(201, ds.Tables[1].Rows.Count);
                // 20 seeded + 201 × 1 = 221: the stock moves once by the full quantity, and index
                // 3 carries the stock row.
                Assert.Equal(221L, Convert.ToInt64(ds.Tables[3].Rows[0]["existencias"]));
            }
        }

        [Fact]
        public void OrdenDeCompra_CabeceraEnviadaYSusLineasConElStockDeMatriz()
        {
            // 250 units at the article's 10 units a box.
            Articulo("R82", "O82", 250);
            // Of the two orders, only the ENVIADA one is returned as a header below; the COMPLETA
            // one gives an empty table.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_mesacompras (numero_orden_compra, compania, tipo, numero_idproveedor, estado, total) VALUES (8201, '01', 'OC', '1790016919001', 'ENVIADA', 100), (8202, '01', 'OC', '1790016919001', 'COMPLETA', 50)");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_mesacompras_detalle (id_orden_compra_detalle, numero_orden_compra, compania, tipo, codigo_producto, cantidad_pedida) VALUES (1, 8201, '01', 'OC', 'R82', 40)");
            ADMRecepcionProxy adm = new ADMRecepcionProxy();

            Assert.Single(adm.sacarOrdenCompraCab("8201").Rows);
            Assert.Empty(adm.sacarOrdenCompraCab("8202").Rows);
            DataTable det = adm.sacarOrdenCompraDet("8201");
            // stock_matriz is in boxes: 250 units / 10 per box = 25.
            Assert.Equal(25m, Convert.ToDecimal(det.Rows[0]["stock_matriz"]));
        }

        [Fact]
        public void Recepcion_ConSuFacturaDeProveedorSeGuardaEnAmbasBases()
        {
            ADMRecepcionProxy adm = new ADMRecepcionProxy();
            int id = adm.SacarUltimoidRecibirCabecera();
            // Table names match the target tables, and every column added by name alone is typed
            // string.
            DataTable cab = new DataTable("RM_RECIBIR_CABECERA"), det = new DataTable("RM_RECIBIR_DETALLE"), cdp = new DataTable("Facturas_CDP");
            foreach (string c in new[] { "IDRECIBIR", "NUMERO_ORDEN_COMPRA", "NUMERO_IDPROVEEDOR", "USUARIO", "ESTADO" }) cab.Columns.Add(c);
            foreach (string c in new[] { "IDRECIBIR", "IDRECIBIRDETALLE", "CODIGO_PRODUCTO", "CANTIDAD" }) det.Columns.Add(c);
            foreach (string c in new[] { "numero_idproveedor", "numero_factura", "valor", "estado" }) cdp.Columns.Add(c);
            cab.Rows.Add(id, "8301", "1790016919001", "bodeguero", "RECIBIDO");
            det.Rows.Add(id, 1, "R83", 40);
            cdp.Rows.Add("1790016919001", "FAC-83", "120.00", "P");
            // easy goes to the main database and consumo to the one holding Facturas_CDP, which is
            // read back below from PlanMercadeo.
            DataSet easy = new DataSet(), consumo = new DataSet();
            easy.Tables.Add(cab); easy.Tables.Add(det); consumo.Tables.Add(cdp);

            Assert.True(adm.grabarconTRCDP(easy, consumo, null, ""));

            // The next header id moved on by one, so the header was written with id.
            Assert.Equal(id + 1, adm.SacarUltimoidRecibirCabecera());
            Assert.Single(adm.SacarRecibirDetalle(id.ToString()).Rows);
            // The string "120.00" is stored and read back as the decimal 120.
            Assert.Equal(120m, BaseDatos.Consultar("PlanMercadeo", "SELECT valor FROM Facturas_CDP WHERE numero_factura = 'FAC-83'").Rows[0][0]);
        }

        [Fact]
        public void Recepcion_SiLaFacturaDelProveedorFallaNoQuedaNadaGuardado()
        {
            ADMRecepcionProxy adm = new ADMRecepcionProxy();
            int id = adm.SacarUltimoidRecibirCabecera();
            DataTable cab = new DataTable("RM_RECIBIR_CABECERA"), cdp = new DataTable("Facturas_CDP");
            cab.Columns.Add("IDRECIBIR"); cab.Columns.Add("USUARIO");
            cdp.Columns.Add("numero_idproveedor"); cdp.Columns.Add("numero_factura");
            cab.Rows.Add(id, "bodeguero");
            // A null invoice number makes the supplier-invoice save fail.
            cdp.Rows.Add("1790016919001", null);
            DataSet easy = new DataSet(), consumo = new DataSet();
            easy.Tables.Add(cab); consumo.Tables.Add(cdp);

            // False is returned rather than an exception thrown.
            Assert.False(adm.grabarconTRCDP(easy, consumo, null, ""));

            // The next id has not moved, so the reception header was not kept either: both saves
            // stand or fall together.
            Assert.Equal(id, adm.SacarUltimoidRecibirCabecera());
        }

        [Fact]
        public void DevolucionDeCliente_LaFacturaActivaYLoQueQuedaPorDevolver()
        {
            Articulo("R84", "O84", 100);
            string mf = "INSERT INTO tbl_maestrofact (compania, Sucursal, Oficina, tipo_documento, numero_factura, Serie_Factura, numero_devolucion, estatus) VALUES ('01', '02', 'O84', @p0, @p1, @p2, @p3, 'A')";
            // F841 is the invoice; numero_factura travels as the string "841".
            BaseDatos.Ejecutar(Db, mf, "F", "841", "F841", null);
            // D842 is a return whose numero_devolucion points back at invoice 841.
            BaseDatos.Ejecutar(Db, mf, "D", "842", "D842", "841");
            string df = "INSERT INTO tbl_detallefact (Compania, Sucursal, Oficina, tipo_documento, numero_factura, codigo_producto, secuencial, cantidad, Serie_Factura) VALUES ('01', '02', 'O84', @p0, @p1, 'R84', 0, @p2, @p3)";
            BaseDatos.Ejecutar(Db, df, "F", 841, 25, "F841");
            // 25 units invoiced and 5 returned.
            BaseDatos.Ejecutar(Db, df, "D", 842, 5, "D842");
            ADMRecepcionProxy adm = new ADMRecepcionProxy();

            Assert.Single(adm.SacarFacturaCab("F841", "F").Rows);
            DataTable det = adm.SacarFacturaDet("F841");
            // What is still returnable: 25 - 5 = 20 units.
            Assert.Equal(20, Convert.ToInt32(det.Rows[0]["cantidad"]));
            // 20 units / 10 per box = 2 whole boxes.
            Assert.Equal(2, Convert.ToInt32(det.Rows[0]["entero"]));
        }

        [Fact]
        public void MovimientosKardex_DelArticuloEnElPeriodoConSusDescripciones()
        {
            TiposDeMovimiento();
            Articulo("R85", "O85", 30);
            // Inserted once, like the movement types, so that the query can join a description for
            // the cause.
            if (BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_tipocausa WHERE TIPO_CAUSA = 'AJUSMAS'").Rows.Count == 0)
                BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tipocausa (TIPO_CAUSA, DESCRIPCION, estado) VALUES ('AJUSMAS', 'Ajuste positivo', 'ACTIVO')");

            // The type filter is passed as an already-quoted SQL list, and the date range covers
            // the seed line that Articulo writes.
            DataTable dt = new ADMRecepcionProxy().SacarMovimentoKardex("01", "02", "O85", "B1", "'AJUSMAS'", "2024/01/01", "2024/12/31", "R85");

            Assert.Single(dt.Rows);
            // descripmov comes from tbl_tipomov and descripcau from tbl_tipocausa.
            Assert.Equal("Ajuste mas", dt.Rows[0]["descripmov"]);
            Assert.Equal("Ajuste positivo", dt.Rows[0]["descripcau"]);
        }

        [Fact]
        public void StockParaTransferir_DescuentaLoReservadoSoloEnBodegasMarcadas()
        {
            Articulo("R86", "O86", 30);
            Articulo("R87", "O87", 30);
            // Both articles have 8 units reserved.
            BaseDatos.Ejecutar(Db, "UPDATE tbl_bodegaproducto SET reservados = 8 WHERE codigo IN ('R86', 'R87')");
            // Only office O86's warehouse is marked active (A) for transfers; O87 is marked I.
            BaseDatos.Ejecutar(Db, "INSERT INTO PL_PAR_TransferenciasBodegas (ptb_id_bodega, ptb_id_oficina, pbt_estado) VALUES ('B1', 'O86', 'A'), ('B1', 'O87', 'I')");
            ADMRecepcionProxy adm = new ADMRecepcionProxy();

            // 30 - 8 reserved = 22 at the active office; the code list is quoted the same way as
            // the movement-type filter.
            Assert.Equal(22L, adm.stockProductos_Remoto("'R86'", "O86", "02", "B1").Rows[0]["existencias"]);
            // At the inactive office the reserve is not subtracted, so all 30 units show.
            Assert.Equal(30L, adm.stockProductos_Remoto("'R87'", "O87", "02", "B1").Rows[0]["existencias"]);
        }

        [Fact]
        public void Ubicaciones_ElGrupoDeUnaUbicacionYDondeEstaElArticulo()
        {
            BaseDatos.Ejecutar("LorraRix", "INSERT INTO UBGRUPOS (GR_ID, GR_INICIO, GR_FIN) VALUES ('G88', 'A-01', 'A-99')");
            BaseDatos.Ejecutar("LorraRix", "INSERT INTO UBICACION (PR_COD, UB_ID, UB_DETAL) VALUES ('R88', 'U1', 'A-12')");
            ADMTransporteProxy adm = new ADMTransporteProxy();

            // The test expects A-12 to match group G88, whose stored start and end bound A-01 to
            // A-99.
            Assert.Equal("G88", adm.sacargrupo("A-12").Rows[0]["GR_ID"]);
            Assert.Equal("A-12", adm.ubicacionART("R88").Rows[0]["UB_DETAL"]);
        }

        [Fact]
        public void PerfilDeUsuario_SoloLasAtribucionesHabilitadasDeRecepcion()
        {
            // Three rows, of which only one is both in application RM and enabled.
            BaseDatos.Ejecutar("EasySeguridad", "INSERT INTO Atribuciones (Aplicacion, NombreCorto, Transaccion, Habilitado) VALUES ('RM', 'bod89', 'recibir', 1), ('RM', 'bod89', 'anular', 0), ('PV', 'bod89', 'facturar', 1)");

            DataTable dt = new ADMUsuarioProxy().SacarPerfilUsuario("bod89");

            Assert.Single(dt.Rows);
            Assert.Equal("recibir", dt.Rows[0]["Transaccion"]);
        }

        [Fact]
        public void AvancesMinimos_SeGuardanConSusOficinasYSeConsultan()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, estado) VALUES ('01', '02', 'O90', 'Norte', 'A')");
            ADMPuntoVentaProxy adm = new ADMPuntoVentaProxy();
            // The next id comes back as a string, which the rows below reuse as is.
            string id = adm.sacarultimoidavance();
            DataTable cab = new DataTable("PV_MINAVANCESVALORES"), det = new DataTable("PV_MINAVANCESDETALLES");
            foreach (string c in new[] { "IDMINAVANCES", "descripcion", "VALOR", "FECHAINICIO", "FECHAFIN", "ESTADO" }) cab.Columns.Add(c);
            foreach (string c in new[] { "IDMINAVANCES", "COMPANIA", "SUCURSAL", "OFICINA", "VALOR", "descripcion" }) det.Columns.Add(c);
            cab.Rows.Add(id, "Fin de mes", 300, "2024-05-01", "2024-05-31", "ACTIVO");
            det.Rows.Add(id, "01", "02", "O90", 300, "Norte");

            Assert.True(adm.grabar(cab, det));

            // A successful save moves the next id on by one.
            Assert.Equal((long.Parse(id) + 1).ToString(), adm.sacarultimoidavance());
            // The second argument is left empty.
            Assert.Equal("Fin de mes", adm.sacaravancescab(id, "").Rows[0]["descripcion"]);
            Assert.Equal("Norte", adm.sacaravancesdet(id).Rows[0]["descripcion"]);
        }
        [Fact]
        public void TurnosDelProveedor_SeAsignanYSusOrdenesSeBuscanEnElErp()
        {
            // The server name of the main database, used below as the ERP service address.
            string servidor = new System.Data.SqlClient.SqlConnectionStringBuilder(BaseDatos.Cadena(Db)).DataSource;
            // The service row is added only if missing, so that BuscarOC's ERP lookup connects
            // back to this same server.
            if (BaseDatos.Consultar(Db, "SELECT 1 FROM VTA_GEN_DatosEmpresaServicios WHERE servicio = 'EasyGestionEmpresarial'").Rows.Count == 0)
                BaseDatos.Ejecutar(Db, "INSERT INTO VTA_GEN_DatosEmpresaServicios (servicio, ip, usuario, clave) VALUES ('EasyGestionEmpresarial', @p0, 'sa', 'PuntoVenta.1')", servidor);
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_proveedores (tipo_idproveedor, numero_idproveedor, nombre_comercial) VALUES ('R', '1790000093001', 'LAB 93')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_mesacompras (numero_orden_compra, compania, tipo, oficina_org, idbodega_org, numero_idproveedor, tipo_idproveedor, estado, total) VALUES (9301, '01', 'OC', '001', 'B1', '1790000093001', 'R', 'ENVIADA', 80)");
            // Two detail lines for order 9301, with no quantities set.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_mesacompras_detalle (id_orden_compra_detalle, numero_orden_compra, compania, tipo, oficina_org, idbodega_org, codigo_producto) VALUES (1, 9301, '01', 'OC', '001', 'B1', 'A'), (2, 9301, '01', 'OC', '001', 'B1', 'B')");
            DataTable cab = new DataTable("TBL_TURNOSBC"), det = new DataTable("TBL_TURNODETALLE");
            foreach (string c in new[] { "NUMERO_TURNO", "HANGAR", "ESTADO" }) cab.Columns.Add(c);
            foreach (string c in new[] { "NUMERO_TURNO", "NUMERO_ORDEN_COMPRA", "NOMBRE_PROVEEDOR", "ESTADO" }) det.Columns.Add(c);
            cab.Rows.Add("T93", "H2", "ASIGNADO");
            det.Rows.Add("T93", "9301", "LAB 93", "ASIGNADO");
            ADMTurnosProxy adm = new ADMTurnosProxy();

            // Header and detail of turn T93 are saved together.
            Assert.True(adm.grabar(cab, det));

            Assert.Equal("H2", adm.Turno("T93").Rows[0]["HANGAR"]);
            Assert.Single(adm.TurnoDetalle("T93").Rows);
            DataTable oc = adm.BuscarOC("1790000093001", "");
            Assert.Equal("LAB 93", oc.Rows[0]["nombre_comercial"]);
            // The order's two detail lines carry no quantities, so the figure 2 matches its line
            // count.
            Assert.Equal(2, Convert.ToInt32(oc.Rows[0]["cantidad"]));
        }

        [Fact]
        public void OrdenesDelErp_SiElServidorNoRespondeLaBusquedaFallaConSuError()
        {
            // Loopback port 1 with a 3-second timeout makes the ERP connection fail fast.
            System.Data.SqlClient.SqlConnectionStringBuilder erp = new System.Data.SqlClient.SqlConnectionStringBuilder(BaseDatos.Cadena(Db)) { DataSource = "127.0.0.1,1", ConnectTimeout = 3 };
            // The third argument is the ERP connection string that BuscarOC uses.
            LogicaDatosRecepcion.ADTurnos ad = new LogicaDatosRecepcion.ADTurnos("RECEPCION", "CONEXIONBDDTUR", erp.ConnectionString);

            // The connection failure reaches the caller as an exception, not as an empty table;
            // ThrowsAny accepts any exception type.
            Assert.ThrowsAny<Exception>(() => ad.BuscarOC("1790000093001", ""));
        }

        [Fact]
        public void Recepcion_UnErrorDeLaBaseLlegaAlQueConsultaEnVezDeUnaRespuestaVacia()
        {
            // The turn server's database has no offices, articles or movements: each of these queries fails there.
            LogicaDatosRecepcion.ADRecepcion ad = new LogicaDatosRecepcion.ADRecepcion("RECEPCION", "CONEXIONBDDTUR");

            // Each call must throw, not return an empty result.
            Assert.ThrowsAny<Exception>(() => ad.SacarOficinasTOD("%"));
            Assert.ThrowsAny<Exception>(() => ad.sacarArticulos("01", "'K1'"));
            Assert.ThrowsAny<Exception>(() => ad.SacarNumMaestroMovInvent("01", "02", "O1", "B1", "AJUSMAS"));
        }

        [Fact]
        public void CodigosDeBarra_DelArticuloSoloLosDeCaja()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado, es_caja) VALUES ('R94', '7861', 'S', 'A', 'N'), ('R94', '7862', 'N', 'A', 'S')");
            ADMRecepcionProxy adm = new ADMRecepcionProxy();

            // An empty filter returns both barcodes of the article.
            Assert.Equal(2, adm.CodigoBarrasArticulos("R94", "").Rows.Count);
            // "S" keeps only the box barcode (es_caja 'S').
            Assert.Equal("7862", adm.CodigoBarrasArticulos("R94", "S").Rows[0]["codigo_barra"]);
        }
        [Fact]
        public void TransferenciaEntreBodegas_NumeraLaDevolucionYMueveElStockDeAmbas()
        {
            TiposDeMovimiento();
            Articulo("R95", "O95", 30);
            // The destination warehouse B2 at office O96 starts with 5 units.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados) VALUES ('01', '02', 'O96', 'B2', 'R95', 5, 0)");
            BaseDatos.Ejecutar(Db, "INSERT INTO PL_PAR_TransferenciasBodegas (ptb_id_bodega, ptb_id_oficina, pbt_estado) VALUES ('B1', 'O95', 'A')");
            // The return counter starts at 100, so the next number is 101.
            BaseDatos.Ejecutar("LorraRix", "INSERT INTO CONTADORES (NombreTabla, Tipo, Contador) VALUES ('DEVOLUCIONES', 'DEVOLUCIONES', 100)");
            DataTable cab = new DataTable("DEVOLUCION_CAB"), det = new DataTable("DEVOLUCION_DET"), par = new DataTable("parametros"), pos = new DataTable("valorpos");
            // Every column is typed string; the values below are added as objects and converted to
            // text.
            foreach (string c in new[] { "DVC_COD", "GR_ID", "DVC_FEC", "DVC_NOART", "DVC_NOART_FRAC", "DVC_ESTADO", "DVC_USUDIGI", "DVC_bodega_origen", "DVC_bodega_destino" }) cab.Columns.Add(c);
            foreach (string c in new[] { "DVD_ITEM", "DVC_COD", "GR_ID", "PR_COD", "UB_ID", "CANTIDAD", "CANTIDADFRAC" }) det.Columns.Add(c);
            foreach (string c in new[] { "compania", "Usuario", "fecha_mov", "oficinaOrigen", "idBodegaOrigen", "sucursalOrigen", "centroCostoOrigen", "oficinaDestino", "idBodegaDestino", "sucursalDestino", "centroCostoDestino" }) par.Columns.Add(c);
            foreach (string c in new[] { "codigo", "VALOR_POS", "PPP" }) pos.Columns.Add(c);
            cab.Rows.Add(1, "G95", DateTime.Now, 2, 0, "P", "bod95", "B1", "B2");
            det.Rows.Add(1, 1, "G95", "R95", "U1", 2, 0);
            // fecha_mov is given as formatted text, not as a DateTime.
            par.Rows.Add("01", "bod95", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), "O95", "B1", "02", "CC1", "O96", "B2", "02", "CC2");
            pos.Rows.Add("R95", 10, 5.00);

            // The reply is a pipe-separated string beginning with OK and the new return number.
            string respuesta = new ADMTransporteProxy().guardarTransferenciaKardex_Easy(cab, det, par, pos, "", "");

            Assert.StartsWith("OK|101|", respuesta);
            // The return header moves from status P to K once it is saved in the kardex.
            Assert.Equal("K", BaseDatos.Consultar("LorraRix", "SELECT DVC_ESTADO FROM DEVOLUCION_CAB WHERE DVC_COD = 101").Rows[0][0]);
            Assert.Equal(101L, BaseDatos.Consultar("LorraRix", "SELECT Contador FROM CONTADORES WHERE NombreTabla = 'DEVOLUCIONES'").Rows[0][0]);
            // 2 boxes × 10 units = 20 units leave B1 (30 to 10) and reach B2 (5 to 25).
            Assert.Equal(10L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'R95' AND idbodega = 'B1'").Rows[0][0]);
            Assert.Equal(25L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'R95' AND idbodega = 'B2'").Rows[0][0]);
            // One master each for the outgoing (STRASPASOS) and incoming (TRASPASOS) movement.
            Assert.Equal(2, BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestromovinvent WHERE tipo_mov IN ('STRASPASOS', 'TRASPASOS') AND oficina IN ('O95', 'O96')").Rows.Count);
        }
    }
}
