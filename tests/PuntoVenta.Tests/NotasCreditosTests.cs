/*
 * Opens the NotasCreditos inventory screens, mostly through Program.CrearPantalla, and drives them
 * by control name with Dialogos.Buscar. The screens are initial load, movement summary, kardex and
 * kit builder. Modal dialogs are answered by Dialogos.Cuando handlers, which must be registered
 * before the click that opens them. Message boxes are collected in dialogos.Mensajes for the
 * assertions. Each test seeds its own office of company 042 (942 to 947) or articles of company
 * 002 in warehouse 001. After the screen is disposed, the test reads back the headers, kardex
 * lines and stock the screen wrote.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NotasCreditos;
using PuntoVenta.Controles;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 042: the inventory screens as the start opens them (head office "001", which works on every
    /// office), each on an office of company 042 with its warehouse and articles. Their reads go
    /// through the ws_pventa replacement.
    /// </summary>
    [Collection("BaseDatos")]
    public class NotasCreditosTests
    {
        const string Bdd = "EasyGestionEmpresarial";
        /// <summary>An office of company 042 with its warehouse of the same code.</summary>
        static void Oficina(string oficina)
        {
            // The warehouse gets the office's own code, so the warehouse combo value Elegir builds
            // is 042|042|office|office.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO oficina (compania, sucursal, oficina, nombre, estado) VALUES ('042', '042', @p0, @p1, 'A')", oficina, "FARMACIA " + oficina);
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_bodegas (Compania, Sucursal, Oficina, idbodega, nombre) VALUES ('042', '042', @p0, @p0, @p1)", oficina, "BODEGA " + oficina);
        }

        /// <summary>Picks the office and its warehouse in the screen.</summary>
        static void Elegir(Form pantalla, string oficina)
        {
            // The warehouse value joins with '|' the four key values of the tbl_bodegas row that
            // Oficina inserts: company, branch, office and idbodega, in that order.
            Dialogos.Buscar<ComboBox>(pantalla, "cbOficinas").SelectedValue = oficina;
            Dialogos.Buscar<ComboBox>(pantalla, "cbBodega").SelectedValue = "042|042|" + oficina + "|" + oficina;
        }
        static void Articulo(string codigo, string descripcion, int valorPos, decimal ppp, long existencias, string compania = "042")
        {
            // Every seeded article is in linea 1, not a kit, not part of one and not restricted.
            // The company defaults to 042, while the kit tests pass 002; @p5 is the company,
            // placed last in the arguments.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_articulos (codigo, compania, descripcion, linea, valor_POS, PPP, existencias, es_kit, pertenece_kit, RESTRINGIDO_INVENTARIO) VALUES (@p0, @p5, @p1, 1, @p2, @p3, @p4, 'N', 'N', 'N')",
                codigo, descripcion, valorPos, ppp, existencias, compania);
        }

        static Form Abrir(string pantalla, params string[] argumentos)
        {
            // Show raises the form's Load, and DoEvents drains the queued window messages, so the
            // controls are filled before the test reads or sets them.
            Form form = Program.CrearPantalla(pantalla, argumentos);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void CargaInicial_SubeLasExistenciasDeLaHojaALaBodegaYListaLosCodigosQueNoEstan()
        {
            Oficina("942");
            Articulo("T42A", "PARACETAMOL 500MG", 10, 12.5m, 0);
            Articulo("T42B", "IBUPROFENO 400MG", 1, 3.2m, 0);
            // Only T42A has a warehouse row, at 0; T42B has none before the upload.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados, estado) VALUES ('042', '042', '942', '942', 'T42A', 0, 0, 'A')");
            // The header's ctcosto is expected to match this row, CC942.
            BaseDatos.Ejecutar("EasyContabilidad", "INSERT INTO CTCOSTO (compania, sucursal, oficina, ctcosto) VALUES ('042', '042', '942', 'CC942')");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("CargaInicial"))
            {
                CargarHoja(dialogos, pantalla, "942", "CargaInicial.xlsx");
                // The sheet's row for another warehouse stays out.
                Assert.Equal("Total Artículos a Subir: 3", Dialogos.Buscar<Label>(pantalla, "lblTotalArticulo").Text);
                Assert.Equal("Total Artículos que no se Subirán: 1", Dialogos.Buscar<Label>(pantalla, "lblTotalArticuloNO").Text);

                DataTable errores = null;
                // The handler must be waiting before btnSubir, whose click ends up opening the
                // error detail. It keeps the grid's table and closes the form so the upload can go
                // on.
                dialogos.Cuando<DetalleError>(detalle =>
                {
                    errores = (DataTable)Dialogos.Buscar<DataGridView>(detalle, "dgErrores").DataSource;
                    detalle.Close();
                });
                Dialogos.Buscar<Button>(pantalla, "btnSubir").PerformClick();

                // Three messages come in order: the offer to see the errors, the count of articles
                // left out, and the success notice. The error grid lists T42X, a code never seeded
                // in tbl_articulos.
                Assert.Equal(new[] { "Existe Errores\nDesea ver los Detalles", "Existe 1 Artículos que no se Actualizarán", "\nSe Subió Correctamente el Archivo" }, dialogos.Mensajes);
                Assert.Equal("T42X", errores.Rows.Cast<DataRow>().Single()["Codigo"]);
            }
            DataRow cabecera = BaseDatos.Consultar(Bdd, "SELECT num_mov, monto, ctcosto, serie_factura, userid FROM tbl_maestromovinvent WHERE compania = '042' AND oficina = '942' AND tipo_mov = 'I'").Rows.Cast<DataRow>().Single();
            // Worked example, matching cost per unit = PPP / valor_POS. T42A's 25 units at 12.5/10
            // = 1.25 come to 31.25, and 25 in packs of 10 is 2 whole and 5 fraction. T42B's 12
            // units at 3.2/1 come to 38.4, all whole. The header amount is 31.25 + 38.4 = 69.65.
            Assert.Equal(69.65m, Convert.ToDecimal(cabecera["monto"]));
            Assert.Equal("CC942", cabecera["ctcosto"]);
            // The series is company, movement type, branch and office run together, followed by
            // the movement number: the same shape the Movimiento and Linea helpers build.
            Assert.Equal("042I042942" + cabecera["num_mov"], cabecera["serie_factura"]);
            Assert.Equal("usuario_demo", cabecera["userid"]);
            DataTable lineas = BaseDatos.Consultar(Bdd, "SELECT codigo_producto, cantidad, entero, fraccion, costo_total FROM tbl_movinvent WHERE compania = '042' AND oficina = '942' AND tipo_mov = 'I' ORDER BY codigo_producto");
            Assert.Equal("T42A", lineas.Rows[0]["codigo_producto"]);
            Assert.Equal(new[] { 25, 2, 5 }, new[] { lineas.Rows[0]["cantidad"], lineas.Rows[0]["entero"], lineas.Rows[0]["fraccion"] }.Select(Convert.ToInt32));
            Assert.Equal(31.25m, Convert.ToDecimal(lineas.Rows[0]["costo_total"]));
            Assert.Equal("T42B", lineas.Rows[1]["codigo_producto"]);
            Assert.Equal(new[] { 12, 12, 0 }, new[] { lineas.Rows[1]["cantidad"], lineas.Rows[1]["entero"], lineas.Rows[1]["fraccion"] }.Select(Convert.ToInt32));
            Assert.Equal(38.4m, Convert.ToDecimal(lineas.Rows[1]["costo_total"]));
            // The upload raises T42A's warehouse stock from 0 to the 25 loaded.
            Assert.Equal(25L, Convert.ToInt64(BaseDatos.Consultar(Bdd, "SELECT existencias FROM tbl_bodegaproducto WHERE idbodega = '942' AND codigo = 'T42A'").Rows[0][0]));
        }

        /// <summary>Chooses the office and loads the test sheet datos/archivo through the screen's file dialog.</summary>
        static void CargarHoja(Dialogos dialogos, Form pantalla, string oficina, string archivo)
        {
            // The sheet sits in datos, two directories above the test binaries' base directory.
            string hoja = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "datos", archivo));
            Elegir(pantalla, oficina);
            // Mono's file dialog: the file name box is the empty one.
            dialogos.Cuando("DialogForm", dialogo =>
            {
                dialogo.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = hoja;
                dialogo.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            // The file dialog only opens on this click, so the Cuando handler above is already
            // waiting for it.
            Dialogos.Buscar<Button>(pantalla, "btnCargar").PerformClick();
        }

        [Fact]
        public void CargaInicial_UnArticuloSinValorPosAvisaElErrorYNoSubeNada()
        {
            Oficina("946");
            // T42D is seeded with valor_POS 0, the case this test is about.
            Articulo("T42D", "JARABE PRUEBA", 0, 1m, 0);
            BaseDatos.Ejecutar("EasyContabilidad", "INSERT INTO CTCOSTO (compania, sucursal, oficina, ctcosto) VALUES ('042', '042', '946', 'CC946')");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("CargaInicial"))
            {
                CargarHoja(dialogos, pantalla, "946", "CargaInicialSinValorPos.xlsx");
                // The save's error comes back to the screen, which keeps the sheet for another try.
                Dialogos.Buscar<Button>(pantalla, "btnSubir").PerformClick();
                // The single message starts with the error text and the upload button stays
                // enabled. Afterwards no header exists for office 946.
                Assert.StartsWith("\nError al Subir el Archivo\n", dialogos.Mensajes.Single());
                Assert.True(Dialogos.Buscar<Button>(pantalla, "btnSubir").Enabled);
            }
            Assert.Empty(BaseDatos.Consultar(Bdd, "SELECT * FROM tbl_maestromovinvent WHERE compania = '042' AND oficina = '946'").Rows);
        }

        static void Movimiento(string oficina, long numMov, decimal monto)
        {
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_maestromovinvent (compania, sucursal, oficina, tipo_mov, num_mov, fecha_mov, tx_referencia, numero_idcliente, monto, idbodega, userid, estado, serie_factura, tipo_causa) VALUES ('042', '042', @p0, 'I', @p1, @p2, 'REF. CARGA INI.', '', @p3, @p0, 'usuario_demo', 'A', @p4, 'I')",
                oficina, numMov, DateTime.Today, monto, "042I042" + oficina + numMov);
        }

        [Fact]
        public void ResumenMovimiento_ListaLasCabecerasDeLaBodegaPorTipoYDocumento()
        {
            Oficina("943");
            Movimiento("943", 901, 10m);
            Movimiento("943", 902, 20m);

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("ResumenMovimiento"))
            {
                Elegir(pantalla, "943");
                // The movement type is checked in the drop-down list.
                ctrComboBox movimientos = (ctrComboBox)Dialogos.Buscar<Control>(pantalla, "cbMovimientos");
                movimientos.Controls.OfType<Button>().Single().PerformClick();
                movimientos.dgDatos.Rows.Cast<DataGridViewRow>().Single(r => ((DataRowView)r.DataBoundItem)["tipo_mov"].ToString() == "I").Cells[0].Value = true;
                Dialogos.Buscar<Button>(pantalla, "btnVisualizar").PerformClick();
                DataGridView grid = Dialogos.Buscar<DataGridView>(pantalla, "dgKardex");
                // Both headers of warehouse 943 are listed in number order, and having rows
                // enables export.
                Assert.Equal(new[] { "042I042943901", "042I042943902" }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["Serie_Factura"].ToString()).ToArray());
                Assert.True(Dialogos.Buscar<Button>(pantalla, "btnExportar").Enabled);

                // A document that is not there: nothing to list, nothing to export.
                Dialogos.Buscar<TextBox>(pantalla, "txtNumDoc").Text = "042I042943999";
                Dialogos.Buscar<Button>(pantalla, "btnVisualizar").PerformClick();
                Assert.Equal(0, ((DataTable)grid.DataSource).Rows.Count);
                Assert.False(Dialogos.Buscar<Button>(pantalla, "btnExportar").Enabled);
                Assert.Empty(dialogos.Mensajes);
            }
        }

        [Fact]
        public void ResumenMovimiento_LaFarmaciaAbreSinLaOficina001YElijeLaSuya()
        {
            Oficina("947");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = new ResumenMovimiento("042", "042", "947", true))
            {
                // The screen is built directly with "042", "042", "947" and true instead of
                // through Abrir, so it is shown and pumped here; office 947's warehouse must still
                // be selectable.
                pantalla.Show();
                Application.DoEvents();
                Elegir(pantalla, "947");
                Assert.Equal("042|042|947|947", Dialogos.Buscar<ComboBox>(pantalla, "cbBodega").SelectedValue);
            }
        }

        static void Linea(string oficina, string codigo, long numMov, DateTime fecha, int cantidad, int entero, int fraccion)
        {
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_maestromovinvent (compania, sucursal, oficina, tipo_mov, num_mov, fecha_mov, monto, idbodega, userid, estado, serie_factura, tipo_causa) VALUES ('042', '042', @p3, 'I', @p0, @p1, 0, @p3, 'usuario_demo', 'A', @p2, 'I')",
                numMov, fecha, "042I042" + oficina + numMov, oficina);
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_movinvent (compania, sucursal, oficina, tipo_mov, num_mov, codigo_producto, secuencial, fecha_mov, cantidad, precio, idbodega, userid, fechaingreso, CANTIDAD_TOTAL, Estado, serie_factura, tipo_causa, entero, fraccion) VALUES ('042', '042', @p6, 'I', @p0, @p7, 0, @p1, @p2, 0.5, @p6, 'usuario_demo', @p1, @p2, 'ACTIVO', @p3, 'I', @p4, @p5)",
                numMov, fecha, cantidad, "042I042" + oficina + numMov, entero, fraccion, oficina, codigo);
        }

        [Fact]
        public void MovimientosKardex_PideElArticuloYMuestraSuKardexConElSaldo()
        {
            Oficina("944");
            Articulo("T42M", "AMOXICILINA 500MG PRUEBA", 10, 5m, 23);
            // Its first movement, before the report's dates, and one within them.
            Linea("944", "T42M", 1, DateTime.Today.AddDays(-40), 20, 2, 0);
            Linea("944", "T42M", 2, DateTime.Today, 3, 2, 3);

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("MovimientosKardex", "articulo"))
            {
                Elegir(pantalla, "944");
                // The kardex by article asks for the article first.
                Dialogos.Buscar<Button>(pantalla, "btnVisualizar").PerformClick();
                // Before an article is chosen, Visualizar only warns; that warning is the one
                // message counted at the end.
                Assert.Equal(new[] { "No Tiene ningún Artículo Seleccionado" }, dialogos.Mensajes);

                dialogos.Cuando<BuscarArticulos>(buscar =>
                {
                    Dialogos.Buscar<TextBox>(buscar, "txtCodigo").Text = "T42M";
                    Dialogos.Buscar<Button>(buscar, "btnBuscar").PerformClick();
                    Dialogos.Buscar<Button>(buscar, "btnAceptar").PerformClick();
                });
                // The search dialog opens from btnBuscarArt, and the handler registered just
                // before types the code, searches and accepts.
                Dialogos.Buscar<Button>(pantalla, "btnBuscarArt").PerformClick();
                Assert.Equal("AMOXICILINA 500MG PRUEBA", Dialogos.Buscar<TextBox>(pantalla, "lblArticulo").Text);
                Dialogos.Buscar<Button>(pantalla, "btnVisualizar").PerformClick();

                DataTable kardex = (DataTable)Dialogos.Buscar<DataGridView>(pantalla, "dgKardex").DataSource;
                Assert.Equal("042I0429442", kardex.Rows.Cast<DataRow>().Single()["serie_factura"]);
                // Worked example: the stock is 20 + 3 = 23 units, matching the article's
                // existencias. With 10 per pack that is 2 whole and 3 fraction, the values the
                // balance labels show, while the grid lists only today's movement 2.
                Assert.Equal("2", Dialogos.Buscar<Label>(pantalla, "lblEntero").Text);
                Assert.Equal("3", Dialogos.Buscar<Label>(pantalla, "lblFraccion").Text);
                Assert.Single(dialogos.Mensajes);
            }
        }
    
        [Fact]
        public void MovimientosKardex_SinArticuloNiTipoListaLaBodegaConSuHistoria_YElDobleClicAbreSuMovimiento()
        {
            Oficina("945");
            Articulo("T42N", "IBUPROFENO 600MG PRUEBA", 1, 2m, 7);
            Linea("945", "T42N", 1, DateTime.Today, 7, 7, 0);

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("MovimientosKardex"))
            {
                Elegir(pantalla, "945");
                // With no article or movement type chosen, the whole warehouse's history is
                // listed, here the single T42N line.
                Dialogos.Buscar<Button>(pantalla, "btnVisualizar").PerformClick();
                DataTable kardex = (DataTable)Dialogos.Buscar<DataGridView>(pantalla, "dgKardex").DataSource;
                Assert.Equal("T42N", kardex.Rows.Cast<DataRow>().Single()["codigo_producto"]);
                Assert.Empty(dialogos.Mensajes);

                // A double click on the row opens its movement: the mouse on the row (its first click made it the current
                // one), and the grid's double click as the host raises it.
                string movimiento = null;
                dialogos.Cuando<MovimientoVer>(ver => { movimiento = Dialogos.Buscar<Label>(ver, "lblMovimiento").Text; ver.Close(); });
                DataGridView grid = Dialogos.Buscar<DataGridView>(pantalla, "dgKardex");
                // CurrentCell must be a visible cell, so the first visible one of row 0 is used;
                // the cursor is then placed at that cell's centre in screen coordinates.
                grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                Rectangle celda = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, 0, false);
                Cursor.Position = grid.PointToScreen(new Point(celda.X + celda.Width / 2, celda.Y + celda.Height / 2));
                // OnDoubleClick is protected, so reflection raises the grid's DoubleClick as the
                // window would. The MovimientoVer that opens shows the series of movement 1.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
                Assert.EndsWith("Serie: 042I0429451", movimiento);
            }
        }

        /// <summary>
        /// This overload only registers the answer for the article search, so it must be called
        /// before the click that opens BuscarArticulos.
        /// </summary>
        static void Elegir(Dialogos dialogos, string codigo)
        {
            dialogos.Cuando<BuscarArticulos>(buscar =>
            {
                Dialogos.Buscar<TextBox>(buscar, "txtCodigo").Text = codigo;
                Dialogos.Buscar<Button>(buscar, "btnBuscar").PerformClick();
                Dialogos.Buscar<Button>(buscar, "btnAceptar").PerformClick();
            });
        }

        [Fact]
        public void CrearKit_TomaElArticuloSinStockComoKitYLeAnadeSusComponentes()
        {
            // The start's company (settings: 002).
            Articulo("T42K", "KIT BOTIQUIN PRUEBA", 1, 0m, 0, "002");
            // T42C is the component, with 30 in stock at 0.4.
            Articulo("T42C", "GASA ESTERIL PRUEBA", 1, 0.4m, 30, "002");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("CrearKit"))
            {
                // The answer is registered first; the btnNuevo click that follows opens the
                // search, and T42K becomes the kit being built.
                Elegir(dialogos, "T42K");
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnNuevo")).PerformClick();
                Assert.Equal("T42K", Dialogos.Buscar<TextBox>(pantalla, "txtcodigo").Text);
                Assert.Equal("KIT BOTIQUIN PRUEBA", Dialogos.Buscar<TextBox>(pantalla, "lblArticulo").Text);

                // The kit itself is not one of its components.
                Elegir(dialogos, "T42K");
                // Adding the kit as its own component is refused with a message, so only T42C
                // enters the grid, showing its 30 in stock.
                Dialogos.Buscar<Button>(pantalla, "btnAnadir").PerformClick();
                Elegir(dialogos, "T42C");
                Dialogos.Buscar<Button>(pantalla, "btnAnadir").PerformClick();
                DataTable componentes = (DataTable)Dialogos.Buscar<DataGridView>(pantalla, "dgArticulosKit").DataSource;
                DataRow componente = componentes.Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "T42K", "T42C", "GASA ESTERIL PRUEBA" }, new[] { componente["cod_kit"], componente["codigo"], componente["descripcion"] });
                Assert.Equal(30, Convert.ToInt32(componente["stock"]));

                // A component without its quantity is not saved.
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnArmar")).PerformClick();
                // With no quantity in the component row, btnArmar stops with the second message.
                Assert.Equal(new[] { "\nEste Artículo es el Kit a Crear o Modificar", "\nExiste la Cantidad del Artículo en cero o vacio" }, dialogos.Mensajes);
            }
        }

        /// <summary>An article of the start's company with its stock in the start's warehouse (001).</summary>
        static void ArticuloEnBodega(string codigo, string descripcion, int valorPos, decimal ppp, long existencias, string esKit, string perteneceKit)
        {
            // The article's own existencias and its warehouse 001 row (company 002, branch 003)
            // start equal; es_kit and pertenece_kit are then set as given.
            Articulo(codigo, descripcion, valorPos, ppp, existencias, "002");
            BaseDatos.Ejecutar(Bdd, "UPDATE tbl_articulos SET es_kit = @p1, pertenece_kit = @p2 WHERE codigo = @p0", codigo, esKit, perteneceKit);
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados, estado) VALUES ('002', '003', '001', '001', @p0, @p1, 0, 'A')", codigo, existencias);
        }

        /// <summary>For each code: its stock in the articles and in the warehouse, whether it is a kit or in one, then its kardex
        /// lines (type, quantity, fraction, cost) each with its header's amount.</summary>
        static string[] Estado(params string[] codigos)
        {
            // For each code this builds "article stock, warehouse stock, es_kit, pertenece_kit",
            // then " | type quantity fraction cost amount" for each kardex line in office 001. The
            // header join is LEFT, so a line without a matching header still shows, with an empty
            // amount.
            return codigos.Select(c => string.Join(" ", BaseDatos.Consultar(Bdd, "SELECT a.existencias, b.existencias, a.es_kit, a.pertenece_kit FROM tbl_articulos a JOIN tbl_bodegaproducto b ON b.codigo = a.codigo AND b.idbodega = '001' WHERE a.codigo = @p0", c).Rows[0].ItemArray)
                + string.Concat(BaseDatos.Consultar(Bdd, "SELECT k.tipo_mov, k.cantidad, k.fraccion, k.costo_inv, m.monto FROM tbl_movinvent k LEFT JOIN tbl_maestromovinvent m ON m.compania = k.compania AND m.oficina = k.oficina AND m.tipo_mov = k.tipo_mov AND m.num_mov = k.num_mov AND m.serie_factura = k.serie_factura AND m.tipo_causa = k.tipo_causa AND m.idbodega = '001' WHERE k.codigo_producto = @p0 AND k.oficina = '001'", c)
                    .Rows.Cast<DataRow>().Select(r => " | " + string.Join(" ", r.ItemArray)))).ToArray();
        }

        [Fact]
        public void CrearKit_ArmaDosKitsSacandoSusComponentesDeLaBodega()
        {
            ArticuloEnBodega("T42P", "KIT PRIMEROS AUXILIOS PRUEBA", 1, 5m, 0, "N", "N");
            ArticuloEnBodega("T42Q", "ALCOHOL PRUEBA", 1, 1.5m, 10, "N", "N");
            ArticuloEnBodega("T42R", "CURITAS PRUEBA", 1, 0.2m, 20, "N", "N");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("CrearKit"))
            {
                Elegir(dialogos, "T42P");
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnNuevo")).PerformClick();
                foreach (string componente in new[] { "T42Q", "T42R" })
                {
                    Elegir(dialogos, componente);
                    Dialogos.Buscar<Button>(pantalla, "btnAnadir").PerformClick();
                }
                DataTable componentes = (DataTable)Dialogos.Buscar<DataGridView>(pantalla, "dgArticulosKit").DataSource;
                // Quantities are set straight in the bound table: 1 of T42Q and 3 of T42R per kit,
                // with 2 kits to build.
                componentes.Rows[0]["cantidad"] = 1;
                componentes.Rows[1]["cantidad"] = 3;
                Dialogos.Buscar<Control>(pantalla, "txtCantidadKit").Text = "2";
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnArmar")).PerformClick();
                Assert.Equal(new[] { "\nSe Grabó el Kit Correctamente" }, dialogos.Mensajes);
            }
            // Worked example: T42Q loses 2 × 1 = 2 (10 to 8) at 1.5, which is 3.0; T42R loses 2 ×
            // 3 = 6 (20 to 14) at 0.2, which is 1.2. Their shared SALKIT header sums 4.2. The kit
            // enters 2 units at 10.0, twice its PPP of 5. It becomes es_kit S, while both
            // components become pertenece_kit S.
            Assert.Equal(new[] { "2 2 S N | ENTKIT 2 0 10.0000 10.0000", "8 8 N S | SALKIT 2 0 3.0000 4.2000", "14 14 N S | SALKIT 6 0 1.2000 4.2000" },
                Estado("T42P", "T42Q", "T42R"));
            Assert.Equal(new[] { "T42Q 1", "T42R 3" }, BaseDatos.Consultar(Bdd, "SELECT codigo, cantidad FROM tbl_articulo_kit WHERE cod_kit = 'T42P' ORDER BY codigo").Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        [Fact]
        public void CrearKit_DesarmaElKitDevolviendoSusComponentesALaBodega()
        {
            ArticuloEnBodega("T42U", "KIT CURACION PRUEBA", 1, 4m, 2, "S", "N");
            // Packs of 10 at 10.00: the kardex counts units, at 1.00 each.
            ArticuloEnBodega("T42V", "VENDA PRUEBA", 10, 10m, 5, "N", "S");
            // T42U is already a kit of 2 T42V each, with 2 kits in stock.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_articulo_kit (Compania, cod_kit, codigo, cantidad) VALUES ('002', 'T42U', 'T42V', 2)");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("CrearKit"))
            {
                Elegir(dialogos, "T42U");
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnBuscarKit")).PerformClick();
                // The kit's own stock is what is taken apart.
                Assert.Equal("2", Dialogos.Buscar<Control>(pantalla, "txtCantidadKit").Text);
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnDesarmar")).PerformClick();
                Assert.Equal(new[] { "\nSe Desarmó el Kit Correctamente" }, dialogos.Mensajes);
            }
            // Worked example: taking 2 kits apart writes SALKIT 2 at 2 × 4 = 8.0, leaving 0. T42V
            // gets 2 × 2 = 4 units back, under one pack so fraction 4, at 10/10 = 1.0 each for
            // 4.0, going from 5 to 9. Both flags drop to N and the kit's component rows are
            // deleted.
            Assert.Equal(new[] { "0 0 N N | SALKIT 2 0 8.0000 8.0000", "9 9 N N | ENTKIT 4 4 4.0000 4.0000" }, Estado("T42U", "T42V"));
            Assert.Empty(BaseDatos.Consultar(Bdd, "SELECT * FROM tbl_articulo_kit WHERE cod_kit = 'T42U'").Rows);
        }

        [Fact]
        public void CrearKit_ElKitBuscadoRestaSuCantidadDelStockDeSusComponentes()
        {
            ArticuloEnBodega("T42W", "KIT VIAJE PRUEBA", 1, 4m, 2, "S", "N");
            ArticuloEnBodega("T42Y", "SUERO PRUEBA", 1, 1m, 5, "N", "S");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_articulo_kit (Compania, cod_kit, codigo, cantidad) VALUES ('002', 'T42W', 'T42Y', 2)");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("CrearKit"))
            {
                Elegir(dialogos, "T42W");
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnBuscarKit")).PerformClick();
                // A key in the kit quantity (2 kits of 2 each): the component's stock shows what is left of its 5.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Dialogos.Buscar<Control>(pantalla, "txtCantidadKit"), new object[] { new KeyEventArgs(Keys.Tab) });
                DataTable componentes = (DataTable)Dialogos.Buscar<DataGridView>(pantalla, "dgArticulosKit").DataSource;
                Assert.Equal(1, Convert.ToInt32(componentes.Rows[0]["stock"]));
                Assert.Empty(dialogos.Mensajes);
            }
        }
    }
}
