using System;
using System.Data;
using System.IO;
using System.Linq;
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
            BaseDatos.Ejecutar(Bdd, "INSERT INTO oficina (compania, sucursal, oficina, nombre, estado) VALUES ('042', '042', @p0, @p1, 'A')", oficina, "FARMACIA " + oficina);
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_bodegas (Compania, Sucursal, Oficina, idbodega, nombre) VALUES ('042', '042', @p0, @p0, @p1)", oficina, "BODEGA " + oficina);
        }

        /// <summary>Picks the office and its warehouse in the screen.</summary>
        static void Elegir(Form pantalla, string oficina)
        {
            Dialogos.Buscar<ComboBox>(pantalla, "cbOficinas").SelectedValue = oficina;
            Dialogos.Buscar<ComboBox>(pantalla, "cbBodega").SelectedValue = "042|042|" + oficina + "|" + oficina;
        }
        static void Articulo(string codigo, string descripcion, int valorPos, decimal ppp, long existencias, string compania = "042")
        {
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_articulos (codigo, compania, descripcion, linea, valor_POS, PPP, existencias, es_kit, pertenece_kit, RESTRINGIDO_INVENTARIO) VALUES (@p0, @p5, @p1, 1, @p2, @p3, @p4, 'N', 'N', 'N')",
                codigo, descripcion, valorPos, ppp, existencias, compania);
        }

        static Form Abrir(string pantalla, params string[] argumentos)
        {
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
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados, estado) VALUES ('042', '042', '942', '942', 'T42A', 0, 0, 'A')");
            BaseDatos.Ejecutar("EasyContabilidad", "INSERT INTO CTCOSTO (compania, sucursal, oficina, ctcosto) VALUES ('042', '042', '942', 'CC942')");
            string hoja = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "datos", "CargaInicial.xlsx"));

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("CargaInicial"))
            {
                Elegir(pantalla, "942");
                // Mono's file dialog: the file name box is the empty one.
                dialogos.Cuando("DialogForm", archivo =>
                {
                    archivo.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = hoja;
                    archivo.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                });
                Dialogos.Buscar<Button>(pantalla, "btnCargar").PerformClick();
                // The sheet's row for another warehouse stays out.
                Assert.Equal("Total Artículos a Subir: 3", Dialogos.Buscar<Label>(pantalla, "lblTotalArticulo").Text);
                Assert.Equal("Total Artículos que no se Subirán: 1", Dialogos.Buscar<Label>(pantalla, "lblTotalArticuloNO").Text);

                DataTable errores = null;
                dialogos.Cuando<DetalleError>(detalle =>
                {
                    errores = (DataTable)Dialogos.Buscar<DataGridView>(detalle, "dgErrores").DataSource;
                    detalle.Close();
                });
                Dialogos.Buscar<Button>(pantalla, "btnSubir").PerformClick();

                Assert.Equal(new[] { "Existe Errores\nDesea ver los Detalles", "Existe 1 Artículos que no se Actualizarán", "\nSe Subió Correctamente el Archivo" }, dialogos.Mensajes);
                Assert.Equal("T42X", errores.Rows.Cast<DataRow>().Single()["Codigo"]);
            }
            DataRow cabecera = BaseDatos.Consultar(Bdd, "SELECT num_mov, monto, ctcosto, serie_factura, userid FROM tbl_maestromovinvent WHERE compania = '042' AND oficina = '942' AND tipo_mov = 'I'").Rows.Cast<DataRow>().Single();
            Assert.Equal(69.65m, Convert.ToDecimal(cabecera["monto"]));
            Assert.Equal("CC942", cabecera["ctcosto"]);
            Assert.Equal("042I042942" + cabecera["num_mov"], cabecera["serie_factura"]);
            Assert.Equal("usuario_demo", cabecera["userid"]);
            DataTable lineas = BaseDatos.Consultar(Bdd, "SELECT codigo_producto, cantidad, entero, fraccion, costo_total FROM tbl_movinvent WHERE compania = '042' AND oficina = '942' AND tipo_mov = 'I' ORDER BY codigo_producto");
            Assert.Equal("T42A", lineas.Rows[0]["codigo_producto"]);
            Assert.Equal(new[] { 25, 2, 5 }, new[] { lineas.Rows[0]["cantidad"], lineas.Rows[0]["entero"], lineas.Rows[0]["fraccion"] }.Select(Convert.ToInt32));
            Assert.Equal(31.25m, Convert.ToDecimal(lineas.Rows[0]["costo_total"]));
            Assert.Equal("T42B", lineas.Rows[1]["codigo_producto"]);
            Assert.Equal(new[] { 12, 12, 0 }, new[] { lineas.Rows[1]["cantidad"], lineas.Rows[1]["entero"], lineas.Rows[1]["fraccion"] }.Select(Convert.ToInt32));
            Assert.Equal(38.4m, Convert.ToDecimal(lineas.Rows[1]["costo_total"]));
            Assert.Equal(25L, Convert.ToInt64(BaseDatos.Consultar(Bdd, "SELECT existencias FROM tbl_bodegaproducto WHERE idbodega = '942' AND codigo = 'T42A'").Rows[0][0]));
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

        static void Linea(long numMov, DateTime fecha, int cantidad, int entero, int fraccion)
        {
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_maestromovinvent (compania, sucursal, oficina, tipo_mov, num_mov, fecha_mov, monto, idbodega, userid, estado, serie_factura, tipo_causa) VALUES ('042', '042', '944', 'I', @p0, @p1, 0, '944', 'usuario_demo', 'A', @p2, 'I')",
                numMov, fecha, "042I042944" + numMov);
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_movinvent (compania, sucursal, oficina, tipo_mov, num_mov, codigo_producto, secuencial, fecha_mov, cantidad, precio, idbodega, userid, fechaingreso, CANTIDAD_TOTAL, Estado, serie_factura, tipo_causa, entero, fraccion) VALUES ('042', '042', '944', 'I', @p0, 'T42M', 0, @p1, @p2, 0.5, '944', 'usuario_demo', @p1, @p2, 'ACTIVO', @p3, 'I', @p4, @p5)",
                numMov, fecha, cantidad, "042I042944" + numMov, entero, fraccion);
        }

        [Fact]
        public void MovimientosKardex_PideElArticuloYMuestraSuKardexConElSaldo()
        {
            Oficina("944");
            Articulo("T42M", "AMOXICILINA 500MG PRUEBA", 10, 5m, 23);
            // Its first movement, before the report's dates, and one within them.
            Linea(1, DateTime.Today.AddDays(-40), 20, 2, 0);
            Linea(2, DateTime.Today, 3, 2, 3);

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("MovimientosKardex", "articulo"))
            {
                Elegir(pantalla, "944");
                // The kardex by article asks for the article first.
                Dialogos.Buscar<Button>(pantalla, "btnVisualizar").PerformClick();
                Assert.Equal(new[] { "No Tiene ningún Artículo Seleccionado" }, dialogos.Mensajes);

                dialogos.Cuando<BuscarArticulos>(buscar =>
                {
                    Dialogos.Buscar<TextBox>(buscar, "txtCodigo").Text = "T42M";
                    Dialogos.Buscar<Button>(buscar, "btnBuscar").PerformClick();
                    Dialogos.Buscar<Button>(buscar, "btnAceptar").PerformClick();
                });
                Dialogos.Buscar<Button>(pantalla, "btnBuscarArt").PerformClick();
                Assert.Equal("AMOXICILINA 500MG PRUEBA", Dialogos.Buscar<TextBox>(pantalla, "lblArticulo").Text);
                Dialogos.Buscar<Button>(pantalla, "btnVisualizar").PerformClick();

                DataTable kardex = (DataTable)Dialogos.Buscar<DataGridView>(pantalla, "dgKardex").DataSource;
                Assert.Equal("042I0429442", kardex.Rows.Cast<DataRow>().Single()["serie_factura"]);
                Assert.Equal("2", Dialogos.Buscar<Label>(pantalla, "lblEntero").Text);
                Assert.Equal("3", Dialogos.Buscar<Label>(pantalla, "lblFraccion").Text);
                Assert.Single(dialogos.Mensajes);
            }
        }
    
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
            Articulo("T42C", "GASA ESTERIL PRUEBA", 1, 0.4m, 30, "002");

            using (Dialogos dialogos = new Dialogos())
            using (Form pantalla = Abrir("CrearKit"))
            {
                Elegir(dialogos, "T42K");
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnNuevo")).PerformClick();
                Assert.Equal("T42K", Dialogos.Buscar<TextBox>(pantalla, "txtcodigo").Text);
                Assert.Equal("KIT BOTIQUIN PRUEBA", Dialogos.Buscar<TextBox>(pantalla, "lblArticulo").Text);

                // The kit itself is not one of its components.
                Elegir(dialogos, "T42K");
                Dialogos.Buscar<Button>(pantalla, "btnAnadir").PerformClick();
                Elegir(dialogos, "T42C");
                Dialogos.Buscar<Button>(pantalla, "btnAnadir").PerformClick();
                DataTable componentes = (DataTable)Dialogos.Buscar<DataGridView>(pantalla, "dgArticulosKit").DataSource;
                DataRow componente = componentes.Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "T42K", "T42C", "GASA ESTERIL PRUEBA" }, new[] { componente["cod_kit"], componente["codigo"], componente["descripcion"] });
                Assert.Equal(30, Convert.ToInt32(componente["stock"]));

                // A component without its quantity is not saved.
                ((Button)Dialogos.Buscar<Control>(pantalla, "btnArmar")).PerformClick();
                Assert.Equal(new[] { "\nEste Artículo es el Kit a Crear o Modificar", "\nExiste la Cantidad del Artículo en cero o vacio" }, dialogos.Mensajes);
            }
        }
    }
}
