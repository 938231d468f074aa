/*
 * Tests of the point of sale's data layer, run against the test databases. Each test seeds rows
 * with BaseDatos.Ejecutar, calls one business class, and checks with BaseDatos.Consultar the rows
 * that the call left behind. The save methods read their DataSets by table index. The helpers
 * Venta, VentaRecetaElectronica, CompraMedicacionFrecuente and Devolucion build those DataSets
 * with each table at the position the method expects. SinMatrizAlConfirmar runs a save while a
 * second thread terminates a database connection partway through it. Each test filters its checks
 * by its own office, article or document codes. That way rows left in the shared databases by
 * other tests do not match.
 */
using System;
using System.Data;
using System.Linq;
using LogicaDatos_PV;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>021, the point of sale's data layer, as its business classes call it (application PUNTOVENTA, CONPVEASY).</summary>
    [Collection("BaseDatos")]
    public class LogicaDatosPVTests
    {
        /// <summary>
        /// Catalog name passed to BaseDatos for most seeds and checks. Other catalogs, EasyPagos
        /// and EasySeguridad, are named inline where a test reads or writes them.
        /// </summary>
        const string Db = "EasyGestionEmpresarial";

        /// <summary>The tables of a sale in the order guardarAperturaCaja reads them: sequence (6), invoice (7, 8, 9), reprint (11).</summary>
        internal static DataSet Venta(string oficina, long numero, string codigo, int cantidad, bool conReimpresion)
        {
            // Invoice series: "07", then the office without its first character, then "003", then
            // the number padded to nine digits. For office "O22" and number 9 this gives
            // "0722003000000009", the series that the saved-sale test looks up in tbl_maestrofact.
            string serie = "07" + oficina.Substring(1) + "003" + numero.ToString().PadLeft(9, '0');
            // FacturacionTests.Factura builds the invoice tables, with payment "EFE" and total
            // "11.20". Its tables 1 to 3 are copied into positions 7 to 9 of the sale below.
            DataSet factura = FacturacionTests.Factura(oficina, numero, serie, codigo, "EFE", "11.20");
            // Invoice table 2 becomes sale table 8. Its first row's quantity is the amount taken
            // from stock: with 4 units sold out of 20, the tests expect 16 left.
            factura.Tables[2].Rows[0]["cantidad"] = cantidad;
            DataSet ds = new DataSet();
            // The sale is 35 tables long, so that every index the save reads exists. The unused
            // positions are empty tables named "t" plus the index, because a DataSet refuses two
            // tables with the same name.
            for (int i = 0; i < 35; i++)
            {
                // The copies are needed because a DataTable can belong to only one DataSet, and
                // the invoice tables already belong to factura.
                ds.Tables.Add(i >= 7 && i <= 9 ? factura.Tables[i - 6].Copy() : new DataTable("t" + i));
            }
            // Position 6 is the document sequence. It gets a name and one row, whose columns
            // follow the Secuencia table's layout.
            DataTable sec = ds.Tables[6];
            sec.TableName = "Secuencia";
            foreach (string c in new[] { "Compania", "Sucursal", "Oficina", "NumeroSerieSucursal", "NumeroSerieOficina", "tipo_doc", "IdBodega", "Numero_Autorizacion_Doc", "numero_doc" })
                sec.Columns.Add(c);
            // NumeroSerieSucursal is the first three characters of the series, for example "072"
            // for office O22. numero_doc is the sale number itself.
            sec.Rows.Add("01", "02", oficina, serie.Substring(0, 3), "003", "F", "B1", "AUT", numero);
            // Position 11 is the reprint header. It has a row with the series only when
            // conReimpresion is true.
            DataTable reimpresion = ds.Tables[11];
            reimpresion.TableName = "PV_REIMPR_CABECERA";
            reimpresion.Columns.Add("SERIE_FACTURA");
            reimpresion.Columns.Add("fecha_Factura");
            // Without this row the table stays empty. The first sale test relies on that: with an
            // empty reprint table, the save must fail and undo its writes.
            if (conReimpresion)
                reimpresion.Rows.Add(serie, "2024-05-02");
            return ds;
        }

        /// <summary>
        /// With an empty reprint table the save returns false, and nothing it wrote stays.
        /// </summary>
        [Fact]
        public void Venta_SinDatosDeReimpresionSeDeshaceSinTocarElStock()
        {
            // Seeds the movement types and the article V21 with 20 units in office O21. The checks
            // below compare against those 20.
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("V21", "O21", 20);
            string resultado = "";

            // The save reports through its ref string. This test only looks at the returned flag
            // and at the rows.
            bool grabada = new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(Venta("O21", 8, "V21", 4, false), new DataSet(), false, "pos21", "N", "10.0.0.21", ref resultado);

            Assert.False(grabada);
            // The tbl_articulos count is converted before comparing. The warehouse count on the
            // next line is compared as a boxed long directly, so that column must come back as
            // Int64.
            Assert.Equal(20, Convert.ToInt64(BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_articulos WHERE codigo = 'V21'").Rows[0][0]));
            Assert.Equal(20L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'V21'").Rows[0][0]);
            // No movement header for the office: together with the unchanged stock, this shows the
            // save left no partial writes.
            Assert.Empty(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestromovinvent WHERE oficina = 'O21'").Rows);
        }
        /// <summary>
        /// A full sale with a reprint row: the invoice, its stock movement and both stock counts
        /// are saved.
        /// </summary>
        [Fact]
        public void Venta_ElServicioDeFacturacionLaGuardaConSuKardexYSuStock()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("V22", "O22", 20);
            FacturacionTests.FormasDePago();
            // Links the name "pos22", passed as the save's fourth argument, to an address, branch
            // and office.
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('pos22', '127.0.0.1:8082', '02', 'O22')");
            string resultado = "";

            bool grabada = new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(Venta("O22", 9, "V22", 4, true), new DataSet(), false, "pos22", "N", "10.0.0.22", ref resultado);

            // resultado is the assertion message, so a failed save shows the text the save put
            // into it.
            Assert.True(grabada, resultado);
            // 11.20 is the total given to FacturacionTests.Factura. The series is the one Venta
            // builds for O22 and 9.
            Assert.Equal(11.20m, Convert.ToDecimal(BaseDatos.Consultar(Db, "SELECT totalfactura FROM tbl_maestrofact WHERE Serie_Factura = '0722003000000009'").Rows[0][0]));
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestromovinvent WHERE oficina = 'O22' AND tipo_mov = 'F'").Rows);
            DataTable kardex = BaseDatos.Consultar(Db, "SELECT cantidad, Cantidad_Total FROM tbl_movinvent WHERE codigo_producto = 'V22' AND tipo_mov = 'F'");
            // The kardex row holds the 4 units moved and 16, the total left after the move (20 −
            // 4).
            Assert.Equal(new long[] { 4, 16 }, new[] { Convert.ToInt64(kardex.Rows[0][0]), Convert.ToInt64(kardex.Rows[0][1]) });
            Assert.Equal(16L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'V22'").Rows[0][0]);
            Assert.Equal(16, Convert.ToInt64(BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_articulos WHERE codigo = 'V22'").Rows[0][0]));
        }
        /// <summary>
        /// A sale that stops after table 31 is still saved.
        /// </summary>
        [Fact]
        public void Venta_SinLasTablasOpcionalesDelFinalSeGuarda()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("V23", "O23", 20);
            FacturacionTests.FormasDePago();
            // Removes any earlier pos23 row first, so the insert below cannot run into a row left
            // by an earlier run.
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_IPSERVIDOR WHERE ipServidor = 'pos23'");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('pos23', '127.0.0.1:8082', '02', 'O23')");
            DataSet venta = Venta("O23", 10, "V23", 4, true);
            // the seller's authorisation (31) comes, the optional tables 32 to 34 do not
            while (venta.Tables.Count > 32) venta.Tables.RemoveAt(32);
            string resultado = "";

            bool grabada = new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(venta, new DataSet(), false, "pos23", "N", "10.0.0.23", ref resultado);

            Assert.True(grabada, resultado);
            // The stock still drops from 20 to 16 without the optional tables.
            Assert.Equal(16L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'V23'").Rows[0][0]);
        }
        /// <summary>Makes t the sale's frequent-medication purchase, which the head office keeps (tbl_maestrofact_auxiliar).</summary>
        static void CompraMedicacionFrecuente(DataTable t, string oficina, string factura, string codigo)
        {
            // The table takes the columns of tbl_maestrofact_auxiliar, read with their types from
            // a zero-row select. Rows.Add then fills the first eight columns in that table's
            // order, so the listed values depend on that column order. ESTADO and FECHA_FACTURA
            // are set by name afterwards.
            t.TableName = "cambiar_nombre_tabla";
            foreach (DataColumn c in BaseDatos.Consultar(Db, "SELECT TOP 0 * FROM tbl_maestrofact_auxiliar").Columns)
                t.Columns.Add(c.ColumnName, c.DataType);
            DataRow compra = t.Rows.Add("01", "02", oficina, factura, codigo, "B1", "ANA PEREZ", "C");
            compra["ESTADO"] = "NOPROCESADA";
            compra["FECHA_FACTURA"] = new DateTime(2024, 5, 2);
        }

        /// <summary>An electronic prescription's sale with a frequent-medication purchase, in the order guardarAperturaCajaRecetaElect
        /// reads its tables: sequence (4), invoice (5, 6, 7), purchase (8), reprint (9), dispatch order (14) and its lines (15).</summary>
        static DataSet VentaRecetaElectronica(string oficina, long numero, string codigo)
        {
            // Adds the movement type OE only when it is missing, so repeated runs and other tests
            // do not insert the same key twice.
            if (BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_tipomov WHERE TIPO_MOV = 'OE'").Rows.Count == 0)
                BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tipomov (TIPO_MOV, DESCRIPCION, ESTADO, naturaleza, afecta_costo, tipo_costo) VALUES ('OE', 'Orden de entrega', 'ACTIVO', 'E', 'N', 'M')");
            // Builds the plain sale, then keeps 17 of its tables in this order. Position 4 takes
            // the old 6 (sequence), 5 to 7 take 7 to 9 (invoice), 8 takes 10, 9 takes 11
            // (reprint), 14 takes 16 and 15 takes 17. The Copy calls are needed because each table
            // already belongs to venta.
            DataSet venta = Venta(oficina, numero, codigo, 4, true), ds = new DataSet();
            foreach (int i in new[] { 0, 1, 2, 3, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 })
                ds.Tables.Add(venta.Tables[i].Copy());
            // The purchase row carries the invoice's own Serie_Factura, read from the first
            // invoice table at position 5.
            CompraMedicacionFrecuente(ds.Tables[8], oficina, ds.Tables[5].Rows[0]["Serie_Factura"].ToString(), codigo);
            DataTable orden = ds.Tables[14], lineas = ds.Tables[15];
            orden.Columns.Add("roe_id_orden"); orden.Columns.Add("roe_orden_entrega");
            // The dispatch order's id and its number are both the sale number. The next lines give
            // it one line of 4 units at 2.5 each.
            orden.Rows.Add(numero, numero);
            lineas.Columns.Add("rod_codigo"); lineas.Columns.Add("rod_cantidad"); lineas.Columns.Add("rod_pvp");
            lineas.Rows.Add(codigo, 4, 2.5m);
            // The dispatch order and its lines as they were read: the sale does not save them again.
            orden.AcceptChanges();
            // AcceptChanges on both tables turns their rows from Added to Unchanged. This is how
            // the sale sees them as already read and does not save them again.
            lineas.AcceptChanges();
            return ds;
        }

        /// <summary>Runs guardar while the head office's connection drops after it saved and before its commit.</summary>
        static void SinMatrizAlConfirmar(Action guardar)
        {
            // Shared with the watcher thread. It is read and written through Volatile so that the
            // thread sees the value change to false once guardar has finished.
            bool guardando = true;
            // The watcher polls every 10 ms. The query picks the newest transaction that holds a
            // RowExclusiveLock on tbl_maestrofact_auxiliar, using the PostgreSQL catalogs
            // pg_locks, pg_class and pg_stat_activity. It then ends that transaction's backend
            // with pg_terminate_backend. The loop stops as soon as such a backend is found, or
            // when the flag turns false.
            System.Threading.Thread corte = new System.Threading.Thread(() =>
            {
                // The head office's is the newest transaction that has written to tbl_maestrofact_auxiliar.
                while (System.Threading.Volatile.Read(ref guardando) && BaseDatos.Consultar(Db, "SELECT pg_terminate_backend(pid) FROM (SELECT TOP 1 l.pid FROM pg_locks l "
                    + "JOIN pg_class c ON c.oid = l.relation JOIN pg_stat_activity a ON a.pid = l.pid WHERE c.relname = 'tbl_maestrofact_auxiliar' "
                    + "AND l.mode = 'RowExclusiveLock' ORDER BY a.xact_start DESC) m").Rows.Count == 0)
                    System.Threading.Thread.Sleep(10);
            });
            // The watcher starts before the save, so it is already polling when the head office's
            // write takes its lock.
            corte.Start();
            // guardar runs on the test's own thread. The finally block stops the watcher even when
            // guardar's assertion fails.
            try { guardar(); }
            finally
            {
                System.Threading.Volatile.Write(ref guardando, false);
                // Joins the watcher so that it cannot outlive this test and terminate a connection
                // that belongs to a later test.
                corte.Join();
                // The sale does not close the dropped connection: it must not go back to the pool.
                System.Data.SqlClient.SqlConnection.ClearAllPools();
            }
        }

        /// <summary>
        /// The head office's connection drops before its commit: the save throws EasyExcepcion, and
        /// the local stock and movement are rolled back too.
        /// </summary>
        [Fact]
        public void Venta_SiLaMatrizNoConfirmaLaVentaNoQuedaYSeInformaSuError()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("V88", "O88", 20);
            FacturacionTests.FormasDePago();
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('pos88', '127.0.0.1:8082', '02', 'O88')");
            DataSet venta = Venta("O88", 12, "V88", 4, true);
            // Sale table 10 becomes the frequent-medication purchase. Its invoice series matches
            // the one Venta builds for O88 and 12.
            CompraMedicacionFrecuente(venta.Tables[10], "O88", "0788003000000012", "V88");
            string resultado = "";

            // The error is reported by a thrown EasyExcepcion, which Assert.Throws catches inside
            // the action passed to SinMatrizAlConfirmar.
            SinMatrizAlConfirmar(() => Assert.Throws<EasySoft.Excepciones.EasyExcepcion>(() =>
                new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCaja(venta, new DataSet(), false, "pos88", "N", "10.0.0.88", ref resultado)));

            // The stock is still the seeded 20, and there is no movement header, so nothing from
            // the local part of the sale stayed.
            Assert.Equal(20L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'V88'").Rows[0][0]);
            Assert.Empty(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestromovinvent WHERE oficina = 'O88'").Rows);
        }

        /// <summary>
        /// The same dropped commit, this time through the electronic-prescription save and its own
        /// table layout.
        /// </summary>
        [Fact]
        public void VentaConRecetaElectronica_SiLaMatrizNoConfirmaLaVentaNoQuedaYSeInformaSuError()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("V89", "O89", 20);
            FacturacionTests.FormasDePago();
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_IPSERVIDOR (ipServidor, ipcomponente, sucursal, oficina) VALUES ('pos89', '127.0.0.1:8082', '02', 'O89')");
            DataSet venta = VentaRecetaElectronica("O89", 13, "V89");
            string resultado = "";

            SinMatrizAlConfirmar(() => Assert.Throws<EasySoft.Excepciones.EasyExcepcion>(() =>
                new LD_Promociones("PUNTOVENTA", "CONPVEASY").guardarAperturaCajaRecetaElect(venta, new DataSet(), false, "pos89", "N", "10.0.0.89", ref resultado)));

            // As in the plain sale, the stock stays at 20 and no movement header is left for O89.
            Assert.Equal(20L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'V89'").Rows[0][0]);
            Assert.Empty(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestromovinvent WHERE oficina = 'O89'").Rows);
        }

        /// <summary>
        /// A query that works returns its rows; a failing query throws instead of returning an
        /// empty table.
        /// </summary>
        [Fact]
        public void PuntoVenta_LaConsultaQueFallaDaSuErrorYNoUnaTablaVacia()
        {
            // A payment form and a card that points to it. The filter below finds the card through
            // its alternate code.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_formapago (forma_pago, descripcion, estado, abreviatura) VALUES (983, 'Cupon 83', 'ACTIVO', 'CUP83')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tarjetas (tarjeta, nombre, forma_pago, codigo_alterno) VALUES ('T83', 'Cupon MF 83', 983, 'CPMF83')");
            LD_PuntoVenta pv = new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY");

            // The filter is passed as SQL text and uses the aliases FP and t, so the query it is
            // added to must give its payment-form and card tables those aliases.
            Assert.Equal("Cupon MF 83", pv.ObtenerFPagoSinConvenios("FP.abreviatura='CUP83' AND t.codigo_alterno='CPMF83'").Rows[0]["nombre"]);
            // This database has no PV_DENOMINACIONES, and no table has the filter's column: both queries fail.
            Assert.ThrowsAny<Exception>(() => pv.ObtenerDenominacion());
            Assert.ThrowsAny<Exception>(() => pv.ObtenerFPagoSinConvenios("fp.sin_columna = 1"));
        }

        /// <summary>
        /// A saved opening becomes the cashier's active register, and the code counter moves past
        /// it.
        /// </summary>
        [Fact]
        public void Caja_AperturaGuardadaQuedaActivaParaElCajero()
        {
            LD_PuntoVenta pv = new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY");
            // ObtenerEstructura with "C" and "D" returns the header and detail tables for the
            // office, branch and cashier. These tables become the first two of the DataSet passed
            // to the save.
            DataTable cab = pv.ObtenerEstructura("C", "O61", "02", "", "cajero61");
            DataTable det = pv.ObtenerEstructura("D", "O61", "02", "", "cajero61");
            long id = pv.ObtenerCodigo() + 60000;
            // An empty row is added first and then filled column by column by name, so that
            // columns not listed keep their defaults.
            cab.Rows.Add(cab.NewRow());
            foreach (var c in new (string, object)[] { ("IDAPERTURACAJA", id), ("SUCURSAL", "02"), ("OFICINA", "O61"), ("USUARIOCREACION", "cajero61"),
                ("CODCAJAREG", 1), ("TIPO", "APERTURA_CAJA"), ("ESTADO", "ACTIVO"), ("FECHAHORAAPERTURA", DateTime.Now), ("VALORAPERTURA", 50m) })
                cab.Rows[0][c.Item1] = c.Item2;
            DataSet ds = new DataSet();
            // Five tables: header, detail, two clones of the detail, and "precios". The clones
            // keep the detail's name.
            foreach (DataTable dt in new[] { cab, det, det.Clone(), det.Clone(), new DataTable("precios") })
            {
                // A name already present gets the current table count added to it. The first clone
                // becomes the detail's name plus "2" and the second the name plus "3", which keeps
                // the DataSet from rejecting them.
                if (ds.Tables.Contains(dt.TableName)) dt.TableName += ds.Tables.Count;
                ds.Tables.Add(dt);
            }

            Assert.True(pv.guardarAperturaCaja(ds));

            // EstadoCaja for the same office, branch, cashier and register 1 returns the opening
            // just saved.
            DataTable abierta = pv.EstadoCaja("O61", "02", "", "cajero61", 1);
            Assert.Equal(id, Convert.ToInt64(abierta.Rows[0]["IDAPERTURACAJA"]));
            Assert.Equal(id + 1, pv.ObtenerCodigo());
        }

        /// <summary>
        /// A discount plan and its cash movement are saved from one DataSet into two catalogs.
        /// </summary>
        [Fact]
        public void DescuentosDeCaja_ElPlanYSuMovimientoDeCajaSeGuardanJuntos()
        {
            DataTable cab = new DataTable("PLAN_DESCUENTOCAB"), det = new DataTable("PLAN_DESCUENTODET"), mov = new DataTable("C_MOVIMIENTOS");
            foreach (string c in new[] { "ID_PLAN", "SUCURSAL", "OFICINA", "usuario", "estado", "TOTALDSC", "TIPO" }) cab.Columns.Add(c);
            foreach (string c in new[] { "ID_PLAN", "ID_ITEM", "SUCURSAL", "OFICINA", "CEDULA", "VALDSC", "TIPO" }) det.Columns.Add(c);
            foreach (string c in new[] { "Agencia", "CodigoCaja", "NumeroDocumento", "Valor", "CodigoTransaccion", "Observacion" }) mov.Columns.Add(c);
            cab.Rows.Add(62, "02", "O62", "cajero62", "A", "3.50", "DC");
            det.Rows.Add(62, 1, "02", "O62", "1710034065", "3.50", "DC");
            mov.Rows.Add("O62", "C1", "DSC62", "3.50", "EGB", "descuento empleado");
            DataSet ds = new DataSet();
            ds.Tables.Add(cab); ds.Tables.Add(det); ds.Tables.Add(mov);

            // The save answers "OK" as a string rather than a flag.
            Assert.Equal("OK", new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").guardarDescuentosCaja(ds));

            Assert.Equal(3.50m, BaseDatos.Consultar(Db, "SELECT TOTALDSC FROM PLAN_DESCUENTOCAB WHERE OFICINA = 'O62'").Rows[0][0]);
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM PLAN_DESCUENTODET WHERE OFICINA = 'O62'").Rows);
            // The cash movement is read from the EasyPagos catalog, while the plan tables are read
            // from Db.
            Assert.Equal("EGB", BaseDatos.Consultar("EasyPagos", "SELECT CodigoTransaccion FROM C_MOVIMIENTOS WHERE NumeroDocumento = 'DSC62'").Rows[0][0]);
        }

        /// <summary>
        /// Only the cashier's invoices inside the date range are returned, each with its payments.
        /// </summary>
        [Fact]
        public void VentasDiarias_LasFacturasDelCajeroEnElRangoConSusPagos()
        {
            // FormasDePago returns the code of the cash payment form, which is used for the
            // payment row below.
            int efectivo = FacturacionTests.FormasDePago();
            // The four @p parameters are the invoice number, its series, the user and its date and
            // time.
            string ins = "INSERT INTO tbl_maestrofact (compania, sucursal, Oficina, tipo_documento, numero_factura, Serie_Factura, UserId, totalfactura, fechaHora_Factura) VALUES ('01', '02', 'O63', 'F', @p0, @p1, @p2, 10, @p3)";
            // Three invoices: F631 belongs to cajero63 and falls in the range, F632 is on the same
            // day but another user's, and F633 is cajero63's but on the next day. Only F631 should
            // come back.
            BaseDatos.Ejecutar(Db, ins, 1, "F631", "cajero63", new DateTime(2024, 5, 2, 9, 0, 0));
            BaseDatos.Ejecutar(Db, ins, 2, "F632", "otro", new DateTime(2024, 5, 2, 9, 30, 0));
            BaseDatos.Ejecutar(Db, ins, 3, "F633", "cajero63", new DateTime(2024, 5, 3, 9, 0, 0));
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_desglosecanc (Sucursal, Oficina, Serie_Factura, forma_pago, Valor) VALUES ('02', 'O63', 'F631', @p0, 10)", efectivo);

            // The range bounds are strings in year/month/day order, covering one whole day from
            // 00:00:00 to 23:59:59.
            DataTable dt = new LD_PuntoVenta("PUNTOVENTA", "CONPVEASY").ObtenerVentasDiarias("2024/05/02 00:00:00", "2024/05/02 23:59:59", "02", "O63", "cajero63");

            Assert.Single(dt.Rows);
            Assert.Equal(10m, Convert.ToDecimal(dt.Rows[0]["Valor"]));
        }

        /// <summary>
        /// An article's stock is read from its last movement minus the units reserved, then split
        /// into whole packs and loose units.
        /// </summary>
        [Fact]
        public void Articulo_ExistenciaDelUltimoMovimientoMenosReservadosEnEnterosYFracciones()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_clases (clase, descripcion) VALUES ('C64', 'Analgesicos')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_unidadmedida (idunidadmedida, unidadmedida) VALUES ('U64', 'Caja')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (compania, codigo, descripcion, clase, UNIDAD_POS, valor_POS, es_psicotropico) VALUES ('01', 'A64', 'Ibuprofeno', 'C64', 'U64', 10, 'N')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado) VALUES ('A64', '786064', 'S', 'A')");
            // Two movement rows for the same warehouse and article, with totals 40 and then 25.
            string mov = "INSERT INTO tbl_movinvent (idbodega, codigo_producto, Cantidad_Total, Estado) VALUES ('B64', 'A64', @p0, 'ACTIVO')";
            BaseDatos.Ejecutar(Db, mov, 40);
            BaseDatos.Ejecutar(Db, mov, 25);
            BaseDatos.Ejecutar(Db, "INSERT INTO pv_articulos_reservados (codigo, reservado) VALUES ('A64', 3)");

            DataTable dt = new LD_Articulos("PUNTOVENTA", "CONPVEASY").ObtenerArticulo("A64", "", "", "B64", "", "02", false);

            Assert.Equal("786064", dt.Rows[0]["codigo_barra"]);
            // 22 = 25 − 3: the count starts from the last movement's total (not 40, and not the
            // sum 65) and subtracts the 3 reserved units.
            Assert.Equal(22, Convert.ToInt32(dt.Rows[0]["existenciak"]));
            // With valor_POS at 10, the 22 units split as 22 / 10 = 2 whole and 22 % 10 = 2 loose.
            Assert.Equal(2, Convert.ToInt32(dt.Rows[0]["entero"]));
            Assert.Equal(2, Convert.ToInt32(dt.Rows[0]["fraccion"]));
        }

        /// <summary>
        /// A client saved together with its address can be found again by its number.
        /// </summary>
        [Fact]
        public void Cliente_SeGuardaConSuDireccionYSeBuscaPorSuNumero()
        {
            LD_CLIENTE ld = new LD_CLIENTE("PUNTOVENTA", "CONPVEASY");
            // The structures come from the class itself, so the rows have the columns the save
            // expects.
            DataTable cli = ld.SchemaClientes(), dir = ld.SchemaDirecciones();
            cli.TableName = "tbl_clientes"; dir.TableName = "tbl_direcciones";
            DataRow c = cli.NewRow();
            c["tipo_idcliente"] = "C"; c["numero_idcliente"] = "0912345665"; c["nombre_razon"] = "LUIS TORRES"; c["email"] = "luis@correo.example"; c["estatus"] = 1;
            cli.Rows.Add(c);
            DataRow d = dir.NewRow();
            d["tipo_idcliente"] = "C"; d["numero_idcliente"] = "0912345665"; d["id_direccion"] = 1; d["direccion"] = "Av. Quito 123";
            dir.Rows.Add(d);
            DataSet ds = new DataSet();
            ds.Tables.Add(cli); ds.Tables.Add(dir);

            Assert.Equal("OK", ld.GrabarCliente(ds));

            // The search value is one character shorter than the saved number and still finds the
            // client, together with its address column.
            DataTable encontrado = ld.ObtenerCliente("", "091234566", "");
            Assert.Equal("LUIS TORRES", encontrado.Rows[0]["nombre_razon"]);
            Assert.Equal("Av. Quito 123", encontrado.Rows[0]["direccion"]);
        }

        /// <summary>
        /// Saving a batch of gift cards moves the batch sequence forward by one.
        /// </summary>
        [Fact]
        public void TarjetasRegalo_UnLoteNuevoConSusTarjetas()
        {
            LD_TarjetaRegalo ld = new LD_TarjetaRegalo("PUNTOVENTA", "CONPVEASY");
            // The batch number is read before saving and written into the header and into every
            // card line.
            string lote = ld.SecuencialCodigoTarjetasRegalo();
            // The table names carry the schema prefix "par.". The save writes the rows to the
            // tables named this way.
            DataTable cab = new DataTable("par.tbl_par_CodigoTarjetaRegalo_cab"), det = new DataTable("par.tbl_par_CodigoTarjetaRegalo_det");
            foreach (string col in new[] { "ctr_id", "ctr_descripcion", "ctr_cantidad", "ctr_fecha", "ctr_usuario" }) cab.Columns.Add(col);
            foreach (string col in new[] { "ctrd_id", "ctrd_numero_tarjeta", "ctrd_trackI", "ctrd_trackII", "ctrd_estado" }) det.Columns.Add(col);
            cab.Rows.Add(lote, "Navidad", 2, "2024-12-01", "admin65");
            det.Rows.Add(lote, "6500001", "T1", "T2", "A");
            det.Rows.Add(lote, "6500002", "T1", "T2", "A");
            DataSet ds = new DataSet();
            ds.Tables.Add(cab); ds.Tables.Add(det);

            Assert.Equal("OK", ld.GrabarDataSet(ds));

            // After the save, the sequence returns the batch number plus one.
            Assert.Equal((long.Parse(lote) + 1).ToString(), ld.SecuencialCodigoTarjetasRegalo());
            DataTable tarjetas = ld.BuscarCodigosDetTarjetaRegalo(lote);
            Assert.Equal(2, tarjetas.Rows.Count);
            // The search returns the header's ctr_usuario as a column named Usuario.
            Assert.Equal("admin65", tarjetas.Rows[0]["Usuario"]);
        }

        /// <summary>
        /// The header lookup also finds invoices that exist only in the _1 tables.
        /// </summary>
        [Fact]
        public void Reimpresion_LaCabeceraDeUnaFacturaActivaOArchivada()
        {
            // F661 exists only in tbl_maestrofact and PV_REIMPR_CABECERA.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact (compania, sucursal, Oficina, tipo_documento, numero_factura, Serie_Factura, estatus) VALUES ('01', '02', 'O66', 'F', 1, 'F661', 'A')");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_REIMPR_CABECERA (SERIE_FACTURA, fecha_Factura) VALUES ('F661', '2024-05-02')");
            // F662 exists only in tbl_maestrofact_1 and PV_REIMPR_CABECERA_1. Both lookups return
            // one row, so ObtenerEstrCabeceraFact reads both sets of tables.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_maestrofact_1 (Serie_Factura, tipo_documento, estatus) VALUES ('F662', 'F', 'A')");
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_REIMPR_CABECERA_1 (SERIE_FACTURA, fecha_Factura) VALUES ('F662', '2023-05-02')");
            LD_ReimprimirFacturas ld = new LD_ReimprimirFacturas("PUNTOVENTA", "CONPVEASY");

            Assert.Single(ld.ObtenerEstrCabeceraFact("F661").Rows);
            Assert.Single(ld.ObtenerEstrCabeceraFact("F662").Rows);
        }

        /// <summary>
        /// A saved card frame moves the frame sequence of its MID/TID pair forward, and cancelling
        /// it records the given value.
        /// </summary>
        [Fact]
        public void DataFast_TramaGuardadaAvanzaLaSecuenciaYSeAnula()
        {
            LD_DataFast ld = new LD_DataFast("PUNTOVENTA", "CONPVEASY");
            DataTable trama = ld.ObtenerEstructuraTabla("md_TRAMAS");
            DataRow t = trama.NewRow();
            // The frame's sequence number is the next one for the MID67/TID67 pair, read just
            // before saving.
            t["secuencial"] = ld.ObtenerSiguienteSecuenciaTrama("MID67", "TID67"); t["terminal"] = "TID67"; t["tid"] = "TID67"; t["mid"] = "MID67"; t["tram_origen"] = 2;
            t["autorizacion"] = "AU67"; t["tipo_tx"] = "01"; t["tram_estado_anulado"] = "PENDIENTE";
            trama.Rows.Add(t);

            Assert.Equal("OK", ld.Grabar_md_Tramas(trama));
            // After one frame is saved, the next sequence for the pair is "2".
            Assert.Equal("2", ld.ObtenerSiguienteSecuenciaTrama("MID67", "TID67"));
            Assert.Equal("OK", ld.ModificarEstadoTrama("AU67", "1", "MID67", "TID67", "F671"));
            Assert.Equal("F671", BaseDatos.Consultar(Db, "SELECT tram_estado_anulado FROM md_TRAMAS WHERE mid = 'MID67'").Rows[0][0]);
        }

        /// <summary>
        /// Saving an electronic-money movement moves its named sequence from 680 to 681.
        /// </summary>
        [Fact]
        public void DineroElectronico_ElMovimientoAvanzaElSecuencial()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_Ambiente_Secuenciales (nombre_secuencia, secuencia) VALUES ('num_trans_DineroE', 680)");
            LD_DineroElectronico ld = new LD_DineroElectronico("PUNTOVENTA", "CONPVEASY");
            long numero = ld.obtenerSecuencial("num_trans_DineroE");
            DataTable mov = ld.obtenerEsquemaC_Movimientos();
            // The table name carries the catalog and schema, so the row is written into EasyPagos
            // even though the class is built for the point of sale's connection.
            mov.TableName = "EasyPagos.dbo.C_MOVIMIENTOS";
            DataRow m = mov.NewRow();
            m["NumeroDocumento"] = numero; m["Valor"] = 20m; m["CodigoTransaccion"] = "DE"; m["Agencia"] = "O68";
            mov.Rows.Add(m);
            DataSet ds = new DataSet();
            ds.Tables.Add(mov);

            Assert.Equal("OK", ld.GrabarDataSetDE(ds));

            // After the save, the same sequence name reads 681.
            Assert.Equal(681, ld.obtenerSecuencial("num_trans_DineroE"));
            Assert.Equal(20m, BaseDatos.Consultar("EasyPagos", "SELECT Valor FROM C_MOVIMIENTOS WHERE NumeroDocumento = '680'").Rows[0][0]);
        }

        /// <summary>
        /// The user's access rows, and the login details stored for an application and connection.
        /// </summary>
        [Fact]
        public void Seguridad_LosAccesosDelUsuarioYLosDatosDeUnaConexion()
        {
            BaseDatos.Ejecutar("EasySeguridad", "INSERT INTO Aplicaciones (aplicacion, descripcion) VALUES ('P69', 'Punto de venta')");
            // Two attributions in P69: one for ana69 and one for another user. Only ana69's should
            // come back.
            BaseDatos.Ejecutar("EasySeguridad", "INSERT INTO Atribuciones (Aplicacion, NombreCorto, Transaccion, Habilitado) VALUES ('P69', 'ana69', 'facturar', 1), ('P69', 'otro', 'anular', 1)");
            // The class is built with the "RECEPCION" application and the "CONSEG" connection, but
            // it is asked below about "PUNTOVENTA" and "CONPVEASY".
            LD_Seguridad ld = new LD_Seguridad("RECEPCION", "CONSEG");

            DataSet accesos = ld.ObtenerAccesos("P69", "ana69");
            // Of the returned array, the test checks index 1, the login, and index 3, the catalog
            // name.
            object[] datos = ld.DatosBDD_LOGIN_PASSWORD("PUNTOVENTA", "CONPVEASY");

            // The DataSet holds tables named Aplicaciones and Atribuciones, read by name.
            Assert.Single(accesos.Tables["Aplicaciones"].Rows);
            Assert.Equal("facturar", accesos.Tables["Atribuciones"].Rows[0]["Transaccion"]);
            Assert.Equal(new object[] { "sa", "EasyGestionEmpresarial" }, new[] { datos[1], datos[3] });
        }

        [Fact]
        public void LogDeImpresion_SeGuarda()
        {
            // The log's structure comes from ObtenerEstrLog. Its row is filled by name.
            LD_LOGS ld = new LD_LOGS("PUNTOVENTA", "CONPVEASY");
            DataTable log = ld.ObtenerEstrLog();
            DataRow r = log.NewRow();
            r["serie_factura"] = "F701"; r["usuario"] = "cajero70"; r["descripcion"] = "reimpresion";
            log.Rows.Add(r);
            DataSet ds = new DataSet();
            ds.Tables.Add(log);

            // GrabarLog returns a flag. The row it wrote is then read back from CM_LOG.
            Assert.True(ld.GrabarLog(ds));
            Assert.Equal("cajero70", BaseDatos.Consultar(Db, "SELECT usuario FROM CM_LOG WHERE serie_factura = 'F701'").Rows[0][0]);
        }

        /// <summary>
        /// A new order takes the next free number. Saving it again with that number replaces its
        /// lines.
        /// </summary>
        [Fact]
        public void PedidoCalravex_NuevoTomaElSiguienteNumeroYReemplazaSuDetalle()
        {
            DataTable cab = new DataTable("PV_PedidoCalravex_Cab"), det = new DataTable("PV_PedidoCalravex_Det");
            foreach (string c in new[] { "numero_pedido", "sucursal", "oficina", "idbodega", "estado_pedido", "usuario" }) cab.Columns.Add(c);
            foreach (string c in new[] { "numero_pedido", "codigo", "cantidad", "pvf", "total" }) det.Columns.Add(c);
            // Primary keys on the header and on the order-and-code of the lines.
            cab.PrimaryKey = new[] { cab.Columns["numero_pedido"] };
            det.PrimaryKey = new[] { det.Columns["numero_pedido"], det.Columns["codigo"] };
            cab.Rows.Add(0, "02", "O71", "B1", "P", "vend71");
            det.Rows.Add(0, "A71", 3, 2.00, 6.00);
            DataSet ds = new DataSet();
            ds.Tables.Add(cab); ds.Tables.Add(det);
            LD_PedidosCalravex ld = new LD_PedidosCalravex("PUNTOVENTA", "CONPVEASY");
            // The expected number is MAX(numero_pedido) + 1, read just before the save, or 1 when
            // the table is empty.
            long siguiente = Convert.ToInt64(BaseDatos.Consultar(Db, "SELECT ISNULL(MAX(numero_pedido), 0) + 1 FROM PV_PedidoCalravex_Cab").Rows[0][0]);

            // The flags { true, true } and number 0 create the order. The answer is "OK|" followed
            // by the number it took.
            Assert.Equal("OK|" + siguiente, ld.guardarvariastablas(ds, new[] { true, true }, 0));

            det.Rows[0]["cantidad"] = 5;
            // The flags { false, true } and the existing number save the changed quantity.
            // Afterwards the order has one line with 5, not a second line next to the old one with
            // 3.
            Assert.Equal("OK|" + siguiente, ld.guardarvariastablas(ds, new[] { false, true }, siguiente));
            DataTable lineas = BaseDatos.Consultar(Db, "SELECT cantidad FROM PV_PedidoCalravex_Det WHERE numero_pedido = @p0", siguiente);
            Assert.Single(lineas.Rows);
            Assert.Equal(5, Convert.ToInt32(lineas.Rows[0][0]));
        }

        /// <summary>
        /// Processing a list of invoices changes only the listed invoices.
        /// </summary>
        [Fact]
        public void ConvenioSeguro_LasFacturasProcesadasSalenDeLaValija()
        {
            BaseDatos.Ejecutar(Db, "INSERT INTO CONVENIO_FACTURAS (id_convenio, serie_factura, cnf_estado_valija, nombre_convenio) VALUES (72, 'F721', 'PENDIENTE', 'Seguros'), (72, 'F722', 'PENDIENTE', 'Seguros')");

            // The first argument is a quoted list as SQL text, here only 'F721'.
            Assert.Equal("OK", new LD_Convenios("PUNTOVENTA", "CONPVEASY").ProcesoConvenioSeguro("'F721'", "P"));

            DataTable dt = BaseDatos.Consultar(Db, "SELECT serie_factura, cnf_estado_valija FROM CONVENIO_FACTURAS WHERE id_convenio = 72 ORDER BY serie_factura");
            // F721 becomes PROCESADO, while F722, which was not in the list, stays PENDIENTE.
            Assert.Equal("PROCESADO", dt.Rows[0][1]);
            Assert.Equal("PENDIENTE", dt.Rows[1][1]);
        }

        /// <summary>
        /// Several tables are saved as one unit: a failure in any table leaves none of them saved.
        /// </summary>
        [Fact]
        public void General_GuardaVariasTablasEnUnaTransaccionYConsulta()
        {
            // tbl_bancos_x is the table that makes the first save fail, with tbl_bancos before it
            // in the same DataSet.
            DataTable a = new DataTable("tbl_bancos"), b = new DataTable("tbl_bancos_x");
            a.Columns.Add("banco"); a.Columns.Add("nombre"); a.Rows.Add("B73", "Banco 73");
            b.Columns.Add("banco"); b.Rows.Add("B74");
            DataSet malo = new DataSet();
            // A copy of the valid table goes into the failing DataSet, because a itself is added
            // later to the DataSet that succeeds.
            malo.Tables.Add(a.Copy()); malo.Tables.Add(b);
            LD_GENERAL ld = new LD_GENERAL("PUNTOVENTA", "CONPVEASY");

            // The failing save returns something other than "OK". B73 is then missing even though
            // its table came first, so its write was undone along with the rest.
            Assert.NotEqual("OK", ld.GrabarOficinas(malo));
            Assert.Empty(ld.EjecutarSQL("SELECT * FROM tbl_bancos WHERE banco = 'B73'", "tbl_bancos").Rows);

            DataSet bueno = new DataSet();
            bueno.Tables.Add(a);
            Assert.Equal("OK", ld.GrabarOficinas(bueno));
            Assert.Equal("Banco 73", ld.EjecutarSQL("SELECT * FROM tbl_bancos WHERE banco = 'B73'", "tbl_bancos").Rows[0]["nombre"]);
        }
        /// <summary>A pharmacy's movement of an article to or from the warehouse: return header and line, kardex data, no head-office rows.</summary>
        static DataSet Devolucion(string oficina, long id, string codigo, int unidades, string tipoMov)
        {
            // Three named tables: the return header, its line, and the data for the kardex
            // movement.
            DataTable cab = new DataTable("PV_CAB_DEVFARMACIAS"), det = new DataTable("PV_DET_DEVFARMACIAS"), kar = new DataTable("kardex");
            foreach (string c in new[] { "IDDEVOLUCIONES", "OFICINA", "SUCURSAL", "SECUENCIA", "IDBODEGA", "CAJAS", "PACAS", "BULTOS", "CAUSA", "devf_guia_remision", "devf_serie_guia_remision" })
                cab.Columns.Add(c);
            foreach (string c in new[] { "CODIGO_PRODUCTO", "IDDEVOLUCIONES", "SECUENCIA", "OFICINA", "SUCURSAL", "IDBODEGA", "DESCRIPCION_PRODUCTO", "ENTEROS", "UNIDADES", "valor_convertido" })
                det.Columns.Add(c);
            foreach (string c in new[] { "oficina", "idbodega", "compania", "sucursal", "codCajaRegistrador", "moneda", "centrodecosto", "userId", "numero_idcliente",
                "tipo_idcliente", "nombrerazon", "Tipo_Mov", "Tipo_Causa", "Texto_Referencia", "numDocOficina", "observaciones", "rucempresa" })
                kar.Columns.Add(c);
            // The header's guide columns start out null. The warehouse-return test expects the
            // save to fill devf_serie_guia_remision.
            cab.Rows.Add(id, oficina, "02", 1, "B1", 1, 0, 0, "Caducado", null, null);
            // The units are split into whole tens and the remainder, and the total goes in
            // valor_convertido. 4 units give 0 and 4, and 30 give 3 and 0.
            det.Rows.Add(codigo, id, 1, oficina, "02", "B1", "Paracetamol", unidades / 10, unidades % 10, unidades);
            // The movement type goes into both Tipo_Mov and Tipo_Causa. The tests pass
            // "STRASPASOS" to take stock out and "TRASPASOS" to bring it in.
            kar.Rows.Add(oficina, "B1", "01", "02", 3, "USD", "CC1", "bodega" + oficina, "1790016919001", "R", "EMPRESA", tipoMov, tipoMov, "DEVOLUCION", "", "", "1790016919001");
            DataSet ds = new DataSet();
            // A fourth empty table, "extra", placed after the kardex data. Tests that also send a
            // request append their tables after it.
            ds.Tables.Add(cab); ds.Tables.Add(det); ds.Tables.Add(kar); ds.Tables.Add(new DataTable("extra"));
            return ds;
        }

        /// <summary>
        /// A return to the warehouse takes stock out, records the movement, and issues a remission
        /// guide numbered from the office's sequence.
        /// </summary>
        [Fact]
        public void DevolucionABodega_SacaElStockYEmiteLaGuiaDeRemision()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("D75", "O75", 20);
            // The returning office, with its establishment code and address.
            BaseDatos.Ejecutar(Db, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, establecimiento_SRI, direccion1) VALUES ('01', '02', 'O75', 'Centro', '075', 'Calle 75')");
            // Office "001" is added only when missing. Its address, "Matriz 1", is what the guide
            // records as its arrival point.
            if (BaseDatos.Consultar(Db, "SELECT 1 FROM Oficina WHERE Oficina = '001'").Rows.Count == 0)
                BaseDatos.Ejecutar(Db, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, direccion1) VALUES ('01', '004', '001', 'Bodega', 'Matriz 1')");
            // A sequence of type M for O75, at number 41, valid from yesterday to 30 days ahead,
            // so that today falls inside it.
            BaseDatos.Ejecutar(Db, "INSERT INTO Secuencia (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc, numero_doc, estado_autorizacion, estado_secuencia, FechaInicioSistema, FechaFinSistema) VALUES ('01', '02', 'O75', '075', '003', 'M', 'B1', 'AUT75', 41, 'Activa', 'Activa', @p0, @p1)",
                DateTime.Today.AddDays(-1), DateTime.Today.AddDays(30));

            // The true flag takes the warehouse-return path. An empty result table means no
            // errors.
            DataTable resultado = new LD_Promociones("PUNTOVENTA", "CONPVEASY").GuardarDevoluciones(Devolucion("O75", 7501, "D75", 4, "STRASPASOS"), true);

            Assert.Empty(resultado.Rows);
            // 20 − 4 = 16 units left after the return.
            Assert.Equal(16L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'D75'").Rows[0][0]);
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestromovinvent WHERE oficina = 'O75' AND tipo_mov = 'STRASPASOS'").Rows);
            DataTable guia = BaseDatos.Consultar(Db, "SELECT serie_factura, PuntoLLegada FROM tbl_maestroguiaremision WHERE Oficina = 'O75'");
            // The guide's series ends with the sequence's fields 075 and 003 and the number 42
            // padded to nine digits, that is 41 + 1.
            Assert.Equal("002M075003000000042", guia.Rows[0]["serie_factura"]);
            Assert.Equal("Matriz 1", guia.Rows[0]["PuntoLLegada"]);
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_detalleguiaremision WHERE Oficina = 'O75' AND codigo_producto = 'D75'").Rows);
            Assert.Equal(42L, BaseDatos.Consultar(Db, "SELECT numero_doc FROM Secuencia WHERE Oficina = 'O75' AND tipo_doc = 'M'").Rows[0][0]);
            Assert.Equal("002M075003000000042", BaseDatos.Consultar(Db, "SELECT devf_serie_guia_remision FROM PV_CAB_DEVFARMACIAS WHERE IDDEVOLUCIONES = 7501").Rows[0][0]);
        }

        /// <summary>
        /// The next return number, and a search by cause that keeps only the given movement type.
        /// </summary>
        [Fact]
        public void DevolucionesDeLaFarmacia_SiguienteNumeroYBusquedaPorCausa()
        {
            // Three returns. 7702 has another cause, and 7703 has the same cause but another
            // movement type.
            BaseDatos.Ejecutar(Db, "INSERT INTO PV_CAB_DEVFARMACIAS (IDDEVOLUCIONES, OFICINA, SUCURSAL, SECUENCIA, IDBODEGA, COD_CAUSA, TIPO_MOVIMIENTO) VALUES "
                + "(7701, 'O77', '02', 1, 'B1', 'C77', 'STRASPASOS'), (7702, 'O77', '02', 1, 'B1', 'X77', 'STRASPASOS'), (7703, 'O77', '02', 1, 'B1', 'C77', 'TRASPASOS')");
            LD_Devoluciones ld = new LD_Devoluciones("PUNTOVENTA", "CONPVEASY");

            DataTable porCausa = ld.ObtenerDatosDevolucion("CAUSA", "", "", "", "C77", "STRASPASOS");

            // The next return code is greater than every id seeded here.
            Assert.True(Convert.ToInt64(ld.ObtenerCodDevolucion().Rows[0]["CODDEVOLUCION"]) > 7703);
            // Only 7701 matches both the cause C77 and the type STRASPASOS.
            Assert.Equal(7701L, porCausa.Rows.Cast<DataRow>().Single()["IDDEVOLUCIONES"]);
        }

        /// <summary>
        /// A received transfer adds stock and creates an inventory count plan for the office.
        /// </summary>
        [Fact]
        public void TraspasoRecibido_SumaElStockYPlanificaElConteoDelDia()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("T76", "O76", 20);
            // Adds the PLANINV cause only when missing, so repeated runs do not insert it twice.
            if (BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_tipocausa WHERE TIPO_CAUSA = 'PLANINV'").Rows.Count == 0)
                BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tipocausa (TIPO_CAUSA, DESCRIPCION, estado, DESCONTABLE) VALUES ('PLANINV', 'Planificacion', 'ACTIVO', 'N')");

            // The false flag with "TRASPASOS" takes the receiving path, which adds 30 units to the
            // seeded 20.
            DataTable resultado = new LD_Promociones("PUNTOVENTA", "CONPVEASY").GuardarDevoluciones(Devolucion("O76", 7601, "T76", 30, "TRASPASOS"), false);

            Assert.Empty(resultado.Rows);
            Assert.Equal(50L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE codigo = 'T76'").Rows[0][0]);
            // The plan is found by its office and the origin 'PIF'. It is in state CREADO, and its
            // id links the article, office and invoicing rows checked below.
            DataTable plan = BaseDatos.Consultar(Db, "SELECT ID_PLAN, ESTADO, DESCONTABLE FROM PLAN_INVENTARIO WHERE OFICINA = 'O76' AND ORIGEN = 'PIF'");
            Assert.Equal("CREADO", plan.Rows[0]["ESTADO"]);
            Assert.Equal("T76", BaseDatos.Consultar(Db, "SELECT COD_ARTICULO FROM PLAN_ARTICULOS WHERE ID_PLAN = @p0 AND OFICINA = 'O76'", plan.Rows[0]["ID_PLAN"]).Rows[0][0]);
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM PLAN_OFICINAS WHERE OFICINA = 'O76'").Rows);
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM PLAN_FACTURACION WHERE OFICINA = 'O76'").Rows);
        }

        /// <summary>
        /// A received transfer sent together with its request also saves the request and its lines.
        /// </summary>
        [Fact]
        public void TraspasoRecibidoConSuPeticion_GuardaLaPeticionYSusLineas()
        {
            RecepcionTests.TiposDeMovimiento();
            RecepcionTests.Articulo("T79", "O79", 20);
            if (BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_tipocausa WHERE TIPO_CAUSA = 'PLANINV'").Rows.Count == 0)
                BaseDatos.Ejecutar(Db, "INSERT INTO tbl_tipocausa (TIPO_CAUSA, DESCRIPCION, estado, DESCONTABLE) VALUES ('PLANINV', 'Planificacion', 'ACTIVO', 'N')");
            // Removes rows left by an earlier run, the lines first and then the request, so the
            // single-row checks below find only this run's rows.
            BaseDatos.Ejecutar(Db, "DELETE FROM PV_TransferenciaPeticiones_Det WHERE IDTRANSFERENCIA = 7901");
            BaseDatos.Ejecutar(Db, "DELETE FROM TRANSF_PETICIONES WHERE IDTRANSFERENCIA = 7901");
            DataSet ds = Devolucion("O79", 7901, "T79", 30, "TRASPASOS");
            DataTable peticion = new DataTable("TRANSF_PETICIONES"), lineas = new DataTable("PV_TransferenciaPeticiones_Det");
            foreach (string c in new[] { "IDTRANSFERENCIA", "SUCURSAL", "OFICINA", "ESTADO", "seriefactura" })
                peticion.Columns.Add(c);
            foreach (string c in new[] { "IDTRANSFERENCIA", "SUCURSAL", "OFICINA", "CODIGO_ARTICULO", "CANTIDAD_ENTERO", "CANTIDAD_UNIDAD", "ESTADO" })
                lineas.Columns.Add(c);
            peticion.Rows.Add(7901, "02", "O79", "RECIBIDA", "TR79");
            lineas.Rows.Add(7901, "02", "O79", "T79", 3, 0, "RECIBIDA");
            // The request tables are appended after Devolucion's four tables, at positions 4 and
            // 5.
            ds.Tables.Add(peticion); ds.Tables.Add(lineas);

            DataTable resultado = new LD_Promociones("PUNTOVENTA", "CONPVEASY").GuardarDevoluciones(ds, false);

            Assert.Empty(resultado.Rows);
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM TRANSF_PETICIONES WHERE IDTRANSFERENCIA = 7901 AND OFICINA = 'O79'").Rows);
            // The line keeps its 3 whole units.
            Assert.Equal(3, Convert.ToInt32(BaseDatos.Consultar(Db, "SELECT CANTIDAD_ENTERO FROM PV_TransferenciaPeticiones_Det WHERE IDTRANSFERENCIA = 7901 AND CODIGO_ARTICULO = 'T79'").Rows[0][0]));
        }

        /// <summary>
        /// Saving under the pharmacy's culture, a date and a boolean are inserted and then updated,
        /// and both read back unchanged.
        /// </summary>
        [Fact]
        public void PeticionGuardadaConVariasTablas_GuardaSuFechaYSuIndicadorEnLaCulturaDeLaFarmacia()
        {
            BaseDatos.Ejecutar(Db, "DELETE FROM TRANSF_PETICIONES WHERE IDTRANSFERENCIA = 7801");
            // The server, catalog, user and password for cls_conexion come from the test
            // connection string, through SqlConnectionStringBuilder.
            System.Data.SqlClient.SqlConnectionStringBuilder b = new System.Data.SqlClient.SqlConnectionStringBuilder(BaseDatos.Cadena(Db));
            cls_conexion con = new cls_conexion(b.DataSource, b.InitialCatalog, b.UserID, b.Password);
            DataTable peticion = new DataTable("TRANSF_PETICIONES");
            peticion.Columns.Add("IDTRANSFERENCIA", typeof(int));
            foreach (string c in new[] { "SUCURSAL", "OFICINA", "ESTADO" })
                peticion.Columns.Add(c);
            peticion.Columns.Add("FECHA", typeof(DateTime));
            peticion.Columns.Add("RETIRA_DESTINO", typeof(bool));
            // The key over id, branch and office identifies the row that the second save updates.
            peticion.PrimaryKey = new[] { peticion.Columns["IDTRANSFERENCIA"], peticion.Columns["SUCURSAL"], peticion.Columns["OFICINA"] };
            peticion.Rows.Add(7801, "02", "O78", "PENDIENTE", new DateTime(2024, 5, 13, 10, 30, 0), true);
            DataSet ds = new DataSet();
            ds.Tables.Add(peticion);
            // The thread's culture is switched to the application's one and restored in finally,
            // so that later tests run under the culture they started with.
            System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = PuntoVenta.Program.Cultura();
            try
            {
                // Each save gets a copy, so the original rows can be edited between the calls. The
                // flag true inserts the row.
                Assert.Equal("OK", con.guardarvariastablas(ds.Copy(), new[] { true }));
                Assert.True((bool)BaseDatos.Consultar(Db, "SELECT RETIRA_DESTINO FROM TRANSF_PETICIONES WHERE IDTRANSFERENCIA = 7801").Rows[0][0]);
                peticion.Rows[0]["ESTADO"] = "RECIBIDA";
                peticion.Rows[0]["FECHA"] = new DateTime(2024, 5, 14, 8, 0, 0);
                peticion.Rows[0]["RETIRA_DESTINO"] = false;
                // The flag false saves the same key again as an update, with the new state, date
                // and indicator.
                Assert.Equal("OK", con.guardarvariastablas(ds.Copy(), new[] { false }));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
            }

            DataRow fila = BaseDatos.Consultar(Db, "SELECT ESTADO, FECHA, RETIRA_DESTINO FROM TRANSF_PETICIONES WHERE IDTRANSFERENCIA = 7801").Rows[0];
            Assert.Equal("RECIBIDA", fila["ESTADO"].ToString().Trim());
            // The date and the false indicator read back exactly, so values written under the
            // application's culture keep their meaning.
            Assert.Equal(new DateTime(2024, 5, 14, 8, 0, 0), fila["FECHA"]);
            Assert.False((bool)fila["RETIRA_DESTINO"]);
        }
    }
}
