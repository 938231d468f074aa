/*
 * Drives the transfer screens of RecepcionTraspasos end to end. Each test seeds rows with
 * BaseDatos, builds a screen through Program.CrearPantalla with the arguments the start passes,
 * and then feeds it typed codes, keys and clicks through reflection on its private controls.
 * Message boxes and search dialogs are modal and block the test's call, so Mensajes and Busquedas
 * poll the open forms on a WinForms timer and answer them, keeping what they saw. The asserts then
 * check the screen's tables, the rows written to the databases, the text written on closing, and
 * the printed labels read back by Etiquetas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RecepcionTraspasos;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 043's transfer screens, opened as the start opens them and driven as a user would (under Xvfb):
    /// codes typed and Enter, keys and buttons pressed; the message boxes they show are read and accepted.
    /// The pharmacy's screens reach the warehouse's services (stubs/ws_bodega) as the settings give them.
    /// </summary>
    [Collection("BaseDatos")]
    public class RecepcionTraspasosTests
    {
        /// <summary>
        /// Instance members of any visibility, so the designer's private controls and the protected
        /// On... methods of Control can be reached; static members are not found with these flags.
        /// </summary>
        const BindingFlags Miembro = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Looks the field up on the object's runtime type only, so a private field declared on a
        /// base class is not found. GetField gives null for an unknown name, which surfaces as a
        /// NullReferenceException, and a wrong T gives an InvalidCastException.
        /// </summary>
        static T Campo<T>(object objeto, string nombre)
        {
            return (T)objeto.GetType().GetField(nombre, Miembro).GetValue(objeto);
        }

        /// <summary>Types texto in the box and presses Enter.</summary>
        static void Teclear(TextBox caja, string texto)
        {
            // The text is set before the key, so the KeyPress handlers already see the whole code
            // when Enter arrives.
            caja.Text = texto;
            // OnKeyPress is protected, hence the reflection call. Only KeyPress is raised with
            // '\r'; no KeyDown or KeyUp is raised, so this reaches just the handlers on KeyPress.
            typeof(Control).GetMethod("OnKeyPress", Miembro).Invoke(caja, new object[] { new KeyPressEventArgs('\r') });
        }

        /// <summary>While it lives, every message box that opens is read (Textos) and answered with its first button.</summary>
        sealed class Mensajes : IDisposable
        {
            /// <summary>
            /// Texts in the order the boxes were seen; tests compare the whole list or read its
            /// last entry.
            /// </summary>
            public readonly List<string> Textos = new List<string>();
            /// <summary>
            /// With System.Windows.Forms imported, this is the WinForms timer. Its Tick runs on the
            /// UI thread inside the loop a modal box runs while it blocks PerformClick or Teclear,
            /// which is what lets the box be answered during that call.
            /// </summary>
            readonly Timer reloj = new Timer { Interval = 50 };

            public Mensajes()
            {
                reloj.Tick += (s, e) =>
                {
                    // ToList copies the forms first, because clicking a button closes the box and
                    // changes Application.OpenForms while the loop is still running.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // The text is read from the box's private field before the click, while
                        // the form still holds it.
                        Textos.Add(Campo<string>(f, "msgbox_text"));
                        // Every box is answered with its first button, so any question gets
                        // whatever choice comes first.
                        Campo<Button[]>(f, "buttons")[0].PerformClick();
                    }
                };
                // Started in the constructor, so boxes raised by Show inside the using block are
                // already covered.
                reloj.Start();
            }

            public void Dispose()
            {
                // After this, a box that opens is no longer answered and keeps blocking the call
                // that showed it.
                reloj.Dispose();
            }
        }

        [Fact]
        public void VerificarMercaderia_ReconoceLosBultosDelTraspasoYRechazaLosAjenos()
        {
            // Removes a header left from an earlier run, so the screen finds exactly the header
            // inserted next.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "DELETE FROM VIRT_TRASPASOCAB WHERE TR_TIPOMOV = 'TF' AND TR_FOL = 9101");
            // The header's package counts are taken from @p0..@p2 in order: TR_CAJA 2, TR_FUNDA 1,
            // TR_PACA 0. The codes that belong are therefore TF9101C1, TF9101C2 and TF9101F1.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO VIRT_TRASPASOCAB (TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG, ID_BODEGA, TR_CAJA, TR_FUNDA, TR_PACA) " +
                "VALUES (9101, 'TF', '001', '168', @p0, @p1, @p2)", 2, 1, 0);
            // The arguments are the movement type and the folio, the same pair every package code
            // starts with.
            var pantalla = (frmVerificarMercaderia)Program.CrearPantalla("VerificarMercaderia", new[] { "TF", "9101" });
            string escrito;
            using (var mensajes = new Mensajes())
            {
                pantalla.Show();
                TextBox codigo = Campo<TextBox>(pantalla, "txtCajas");
                // C1 belongs and gives no message; TF9102C1 names another folio and gives the one
                // message; F1 is the bag.
                Teclear(codigo, "TF9101C1");
                Teclear(codigo, "TF9102C1");
                Teclear(codigo, "TF9101F1");
                // Exactly one message, which shows that the codes that belong are accepted
                // silently.
                Assert.Equal(new[] { "La mercadería TF9102C1 no pertenece a éste movimiento" }, mensajes.Textos);
                // The second box, after which all three packages are scanned.
                Teclear(codigo, "TF9101C2");
                // On closing, the start writes the verification's state and the packages scanned.
                escrito = ProgramaTests.Escrito(Campo<Button>(pantalla, "btnAceptar").PerformClick);
            }
            // OK only once every package of the header is verified: 2 boxes plus 1 bag, three
            // rows.
            Assert.Equal("OK", pantalla.estadoVerificacion);
            // Sorted so the order in which the screen adds rows does not matter. The letter after
            // the folio becomes tipoMercaderia: C for a box, F for a bag.
            Assert.Equal(new[] { "TF9101C1|VERIFICADO|C", "TF9101C2|VERIFICADO|C", "TF9101F1|VERIFICADO|F" },
                pantalla.dtMercaderia.Rows.Cast<DataRow>().Select(f => f["idMercaderiaVerificada"] + "|" + f["estado"] + "|" + f["tipoMercaderia"]).OrderBy(t => t));
            // The written text opens with the state line; each package line follows, with a tab
            // after its code.
            Assert.StartsWith("OK" + Environment.NewLine, escrito);
            Assert.Contains("TF9101F1\t", escrito);
        }

        [Fact]
        public void VerificarMercaderia_LaCajaUnoNoTocaLaDiezYUnaPendienteAnteriorQuedaVerificada()
        {
            // Twenty boxes, so codes such as TF9103C10 and TF9103C20 exist and begin with the text
            // of TF9103C1 and TF9103C2.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "DELETE FROM VIRT_TRASPASOCAB WHERE TR_TIPOMOV = 'TF' AND TR_FOL = 9103");
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO VIRT_TRASPASOCAB (TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG, ID_BODEGA, TR_CAJA, TR_FUNDA, TR_PACA) " +
                "VALUES (9103, 'TF', '001', '168', 20, 0, 0)");
            // The table is given columns and rows before Show, so the screen starts from an
            // earlier check instead of a new one.
            var pantalla = (frmVerificarMercaderia)Program.CrearPantalla("VerificarMercaderia", new[] { "TF", "9103" });
            // An earlier check of the twenty boxes: box 1 verified, box 2 left pending.
            foreach (string columna in new[] { "idMercaderiaVerificada", "fecha", "usuario", "estado", "tipoMercaderia" })
                pantalla.dtMercaderia.Columns.Add(columna);
            // Box 1 is already verified; any match by prefix would take C10 as this box.
            pantalla.dtMercaderia.Rows.Add("TF9103C1", "", "usuario_demo", "VERIFICADO", "C");
            // Box 2 is pending and is scanned again below.
            pantalla.dtMercaderia.Rows.Add("TF9103C2", "", "usuario_demo", "PENDIENTE", "C");
            using (var mensajes = new Mensajes())
            {
                pantalla.Show();
                // C2 is the pending box, while C10 and C20 share a prefix with C1 and C2; each
                // must be matched as its own box.
                foreach (string caja in new[] { "TF9103C2", "TF9103C10", "TF9103C20" })
                    Teclear(Campo<TextBox>(pantalla, "txtCajas"), caja);
                // No message: all three belong, and none of them is treated as box 1 or as already
                // scanned.
                Assert.Empty(mensajes.Textos);
                // Accepting closes the check; the written text is not used in this test.
                ProgramaTests.Escrito(Campo<Button>(pantalla, "btnAceptar").PerformClick);
            }
            // Single fails on zero or two rows, so the pending row of box 2 must be updated in
            // place rather than added again.
            Assert.Equal("VERIFICADO", pantalla.dtMercaderia.Select("idMercaderiaVerificada = 'TF9103C2'").Single()["estado"]);
        }

        /// <summary>
        /// While it lives, each search dialog of App_WinDevProv that opens is answered with the row whose idbodega or codigo is
        /// the next value of the list (Enter on it), and the rows that it showed are kept.
        /// </summary>
        sealed class Busquedas : IDisposable
        {
            /// <summary>
            /// One table per dialog answered, in the order the dialogs opened; a test reads index 1
            /// as its second search and index 2 as its third.
            /// </summary>
            public readonly List<DataTable> Resultados = new List<DataTable>();
            /// <summary>
            /// One value is taken per dialog, whether or not it matches.
            /// </summary>
            readonly Queue<string> elecciones;
            readonly Timer reloj = new Timer { Interval = 50 };

            public Busquedas(params string[] elecciones)
            {
                this.elecciones = new Queue<string>(elecciones);
                reloj.Tick += (s, e) =>
                {
                    // Only visible search dialogs are answered, and ToList copies them because
                    // answering closes the dialog.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is App_WinDevProv.frm_Buscar && f.Visible).ToList())
                    {
                        DataGridView grilla = Campo<DataGridView>(f, "dgResultados");
                        // The grid is bound to a DataTable; the cast throws if it is bound to
                        // anything else.
                        DataTable filas = (DataTable)grilla.DataSource;
                        Resultados.Add(filas);
                        // Warehouse searches carry an idbodega column and article searches a
                        // codigo column, so one list can answer both kinds.
                        string clave = filas.Columns.Contains("idbodega") ? "idbodega" : "codigo";
                        // Once the list is used up, an empty value is taken; it matches no row and
                        // closes the dialog with Escape.
                        string valor = this.elecciones.Count > 0 ? this.elecciones.Dequeue() : "";
                        // When no row matches, FirstOrDefault gives null and IndexOf gives -1.
                        int indice = filas.Rows.IndexOf(filas.Select(clave + " = '" + valor + "'").FirstOrDefault());
                        if (indice >= 0)
                            grilla.CurrentCell = grilla.Rows[indice].Cells[0];
                        // Enter accepts the current row. Escape leaves the dialog with no choice,
                        // as the origin's search is left in the last GenerarTraspasos test.
                        typeof(Control).GetMethod("OnKeyDown", Miembro).Invoke(f, new object[] { new KeyEventArgs(indice >= 0 ? Keys.Enter : Keys.Escape) });
                    }
                };
                reloj.Start();
            }

            public void Dispose()
            {
                reloj.Dispose();
            }
        }

        /// <summary>Presses the key on the screen, as its KeyPreview takes it.</summary>
        static void Tecla(Form pantalla, Keys tecla)
        {
            // OnKeyDown on the form itself, so it reaches the form's key handling without any
            // focused control.
            typeof(Control).GetMethod("OnKeyDown", Miembro).Invoke(pantalla, new object[] { new KeyEventArgs(tecla) });
        }

        [Fact]
        public void VerificMercaderia_LosBultosDeLasGuiasPendientesDeLaFarmacia()
        {
            // The warehouse's transfers to V14, through ws_bodega: one pending (two boxes and a bag), one already received.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO VIRT_TRASPASOCAB (TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG, ID_BODEGA, TR_FECEM, TR_CAJA, TR_FUNDA, TR_PACA, envio_pos) "
                + "VALUES (9141, 'TA', '001', 'V14', @p0, 2, 1, 0, NULL), (9140, 'TA', '001', 'V14', @p0, 1, 0, 0, 'R')", DateTime.Today);
            // The first argument is the office and the second the warehouse, both V14 here. The
            // list comes from the transfers whose destination is V14.
            var pantalla = (frmVerificMercaderia)Program.CrearPantalla("VerificMercaderia", new[] { "V14", "V14" });
            using (var mensajes = new Mensajes())
            {
                pantalla.Show();
                // Only TA9141 is listed: 9140 carries envio_pos 'R', a received guide, and is left
                // out.
                DataGridViewRow guia = Assert.Single(Campo<DataGridView>(pantalla, "dgArticulos").Rows.Cast<DataGridViewRow>());
                Assert.Equal("TA9141", guia.Cells["numTraspaso"].Value);
                // The pending list is the package codes, each followed by a comma: C1 and C2 for
                // the two boxes, F1 for the bag.
                Assert.Equal("TA9141C1,TA9141C2,TA9141F1,", guia.Cells["pendiente"].Value);
                TextBox codigo = Campo<TextBox>(pantalla, "txtCodigo");
                // A package of the listed guide, moved from pending to processed.
                Teclear(codigo, "TA9141C2");
                // Folio 9140 is not among the listed guides, so this code gives the first message.
                Teclear(codigo, "TA9140C1");
                Campo<Button>(pantalla, "btnAceptar").PerformClick();
                // The second message comes from accepting, after the progress is saved.
                Assert.Equal(new[] { "La mercadería no pertenece a la farmacia.", "La mercaderia fue registrada correctamente." }, mensajes.Textos);
            }
            // The saved row splits the list: C2 is processed, while C1 and F1 stay pending, with
            // the same trailing commas.
            DataRow guardada = BaseDatos.Consultar("EasyGestionEmpresarial", "SELECT procesado, pendiente FROM VIRT_TRASPASOVERIFMERCADERIA WHERE numTraspaso = 'TA9141'").Rows[0];
            Assert.Equal("TA9141C2,", guardada["procesado"]);
            Assert.Equal("TA9141C1,TA9141F1,", guardada["pendiente"]);
        }

        [Fact]
        public void VerificMercaderia_ListaLasGuiasDeLaBodegaConYSinAvanceGuardado()
        {
            // Office O15 keeps warehouse V15: two guides to V15 pending, only the first with progress saved.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO VIRT_TRASPASOCAB (TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG, ID_BODEGA, TR_FECEM, TR_CAJA, TR_FUNDA, TR_PACA) "
                + "VALUES (9151, 'TA', '001', 'V15', @p0, 2, 0, 0), (9152, 'TA', '001', 'V15', @p0, 1, 0, 0)", DateTime.Today);
            // Saved progress for TA9151 alone: box 1 processed, box 2 pending.
            BaseDatos.Ejecutar("EasyGestionEmpresarial", "INSERT INTO VIRT_TRASPASOVERIFMERCADERIA (numTraspaso, tipoMovimiento, procesado, pendiente, estado) "
                + "VALUES ('TA9151', 'TA', 'TA9151C1,', 'TA9151C2,', 'A')");
            // Office O15 and warehouse V15; the guides are found by the warehouse, not by the
            // office's name.
            var pantalla = (frmVerificMercaderia)Program.CrearPantalla("VerificMercaderia", new[] { "O15", "V15" });
            using (new Mensajes())
            {
                pantalla.Show();
                // With saved progress, a guide shows only its saved pending list, TA9151C2.
                // Without it, a guide shows every package of its header, here the one box of 9152.
                Assert.Equal(new[] { "TA9151|TA9151C2,", "TA9152|TA9152C1," }, Campo<DataGridView>(pantalla, "dgArticulos").Rows.Cast<DataGridViewRow>()
                    .Select(f => f.Cells["numTraspaso"].Value + "|" + f.Cells["pendiente"].Value).OrderBy(t => t));
            }
            pantalla.Close();
        }

        [Fact]
        public void RecepcionTraspaso_LaFarmaciaRecibeElTraspasoConSuKardex()
        {
            const string Db = "EasyGestionEmpresarial";
            RecepcionTests.TiposDeMovimiento();
            // R14A has 10 units a box (valor_POS) and a PVP of 6.50, the figures behind the total
            // and the stock below.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (compania, codigo, descripcion, clase, linea, valor_POS, ppp, PVF, PVP, existencias, es_psicotropico, es_virtual, "
                + "RESTRINGIDO_INVENTARIO, tipoproducto) VALUES ('002', 'R14A', 'GASA ESTERIL', 'C1', 1, 10, 5.00, 5.80, 6.50, 5, 'N', 'N', 'N', 'N')");
            // The pharmacy has 5 units, its last kardex line.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados, estado) VALUES ('002', '003', 'R14', 'R14', 'R14A', 5, 0, 'A')");
            // The last kardex line: 5 loose units at a unit cost of 0.5, total cost 2.5.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_movinvent (compania, sucursal, oficina, idbodega, tipo_mov, num_mov, codigo_producto, secuencial, fecha_mov, cantidad, Cantidad_Total, "
                + "entero, fraccion, costo_total, costo_unitario, Estado, serie_factura, tipo_causa) VALUES ('002', '003', 'R14', 'R14', 'AJUSMAS', 1, 'R14A', 0, "
                + "'2024-01-01', 5, 5, 0, 5, 2.5, 0.5, 'ACTIVO', 'INI', 'AJUSMAS')");
            // The guide to R14, with no envio_pos, so the combo lists it.
            BaseDatos.Ejecutar(Db, "INSERT INTO VIRT_TRASPASOCAB (TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG, ID_BODEGA, TR_FECEM, TR_NOMBODD, TR_NOMBODH, TR_OBS, TR_ESTCONF, TR_CAJA, "
                + "TR_FUNDA, TR_PACA) VALUES (9142, 'TA', '001', 'R14', @p0, 'BODEGA MATRIZ', 'FARMACIA R14', 'REPOSICION', 'D', 1, 0, 0)", DateTime.Today);
            // TRD_CANF 2 and TRD_CANFF 3: two whole boxes and three loose units of R14A.
            BaseDatos.Ejecutar(Db, "INSERT INTO VIRT_TRASPASODET (TRD_CODL, TR_FOL, TR_TIPOMOV, ID_BODEGA_ORG, PR_COD, TRD_CANF, TRD_CANFF, PVP, PVF) "
                + "VALUES (1, 9142, 'TA', '001', 'R14A', 2, 3, 6.50, 5.80)");
            var pantalla = (frm_RecepcionTraspaso)Program.CrearPantalla("RecepcionTraspaso", new[] { "R14", "R14" });
            using (var mensajes = new Mensajes())
            {
                pantalla.Show();
                ComboBox guias = Campo<ComboBox>(pantalla, "cboNoGuia");
                // The combo shows each guide as its type and folio.
                Assert.Equal(new object[] { "TA - 9142" }, guias.Items.Cast<object>());
                guias.SelectedIndex = 0;
                // F2 loads the selected guide's lines and total.
                Tecla(pantalla, Keys.F2);
                // Two boxes at 6.50 and three of ten units.
                Assert.Equal("14.95", Campo<TextBox>(pantalla, "txttotal").Text);
                // F3 receives the guide. The total checked just before is 2 × 6.50 = 13.00 for the
                // boxes plus 3 × 6.50 / 10 = 1.95 for the loose units, 14.95.
                Tecla(pantalla, Keys.F3);
                // StartsWith because the message goes on past this sentence.
                Assert.StartsWith("La recepción de la guía se ha realizado correctamente", mensajes.Textos.Last());
            }
            // Receiving sets envio_pos to 'R', the mark that keeps 9140 out of the verification
            // list above, and TR_USUD records the user.
            DataRow cabecera = BaseDatos.Consultar(Db, "SELECT envio_pos, TR_USUD FROM VIRT_TRASPASOCAB WHERE TR_FOL = 9142").Rows[0];
            Assert.Equal("R", cabecera["envio_pos"]);
            Assert.Equal("usuario_demo", cabecera["TR_USUD"]);
            // Stock is 5 held plus 2 boxes of 10 plus 3 loose, 5 + 20 + 3 = 28. The literal is a
            // long because the boxed cell is compared with Equals, which needs the same type.
            Assert.Equal(28L, BaseDatos.Consultar(Db, "SELECT existencias FROM tbl_bodegaproducto WHERE oficina = 'R14' AND codigo = 'R14A'").Rows[0][0]);
            // Exactly one master movement of type TRASPASOS for document 9142 at R14.
            Assert.Single(BaseDatos.Consultar(Db, "SELECT 1 FROM tbl_maestromovinvent WHERE oficina = 'R14' AND tipo_mov = 'TRASPASOS' AND num_documento = '9142'").Rows);
        }

        [Fact]
        public void GenerarTraspasos_BuscaLasBodegasYLosArticulosEnElServicioDeOrdenesDeConsumo()
        {
            const string Db = "EasyGestionEmpresarial";
            // G01 belongs to office 001; G02 and G03 are pharmacies at offices of their own.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_bodegas (idbodega, nombre, Oficina, Compania, Sucursal) VALUES ('G01', 'BODEGA G', '001', '002', '003'), "
                + "('G02', 'FARMACIA G2', 'G22', '002', '003'), ('G03', 'FARMACIA G3', 'G23', '002', '003')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_unidadmedida (idunidadmedida, unidadmedida, abreviatura) VALUES ('GUN', 'UNIDAD G', 'U')");
            // Both articles hold 10 units a box.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (compania, codigo, descripcion, UNIDAD_POS, valor_POS, PVP, PVF, ppp, iva) VALUES "
                + "('002', 'G14A', 'JARABE G 100ML', 'GUN', 10, 3.00, 2.50, 2.00, 'N'), ('002', 'G14B', 'JARABE G 200ML', 'GUN', 10, 5.00, 4.50, 4.00, 'N')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado) VALUES ('G14A', '786014001', 'S', 'A'), ('G14B', '786014002', 'S', 'A')");
            // Stock in G01 is kept in units: 12 of G14A and 25 of G14B.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados) VALUES "
                + "('002', '003', '001', 'G01', 'G14A', 12, 0), ('002', '003', '001', 'G01', 'G14B', 25, 0)");
            var pantalla = (frm_generartraspasos)Program.CrearPantalla("GenerarTraspasos", new string[0]);
            // The choices in order: origin G01, destination G02, then article G14B.
            using (var busquedas = new Busquedas("G01", "G02", "G14B"))
            {
                pantalla.Show();
                Campo<Button>(pantalla, "btnbuscarorigen").PerformClick();
                Campo<Button>(pantalla, "btnbuscardestino").PerformClick();
                // G14 matches both articles, so the article search opens and G14B is picked from
                // it.
                Teclear(Campo<TextBox>(pantalla, "txtcodigo"), "G14");

                Assert.Equal("G01 - BODEGA G", Campo<TextBox>(pantalla, "txtorigen").Text);
                Assert.Equal("G02 - FARMACIA G2", Campo<TextBox>(pantalla, "txtdestino").Text);
                // The destination search omits warehouses of office 001, so G01 cannot be chosen
                // as its own destination.
                Assert.DoesNotContain(busquedas.Resultados[1].Rows.Cast<DataRow>(), f => f["oficina"].ToString() == "001");
                DataRow articulo = busquedas.Resultados[2].Select("codigo = 'G14B'")[0];
                // 25 units at 10 a box give 2 whole and 5 loose, the split shown in the search.
                Assert.Equal(2, Convert.ToInt32(articulo["enteros"]));
                Assert.Equal(5, Convert.ToInt32(articulo["fracciones"]));
                Assert.Equal("JARABE G 200ML", Campo<TextBox>(pantalla, "txtdescripcion").Text);
                // The article's principal barcode, filled in along with the description.
                Assert.Equal("786014002", Campo<TextBox>(pantalla, "txtcodbarra").Text);
            }
            pantalla.Close();
        }

        /// <summary>The text of each label that the printer's stand-in kept since desde (gs reads it out of the PostScript).</summary>
        static List<string> Etiquetas(DateTime desde, string contiene, int cuantas)
        {
            List<string> textos = new List<string>();
            // Polls up to 100 times with a 300 ms pause after each try, about 30 seconds, until
            // cuantas labels match. It returns the last list even if it is shorter, so the caller
            // asserts the count.
            for (int i = 0; i < 100 && textos.Count < cuantas; i++, System.Threading.Thread.Sleep(300))
                textos = System.IO.Directory.GetFiles(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Etiquetas"), "*.ps")
                    .Where(f => System.IO.File.GetLastWriteTime(f) >= desde).Select(f =>
                    {
                        // gs with the txtwrite device writes the page text to standard output;
                        // -dBATCH and -dNOPAUSE let it run through without waiting for input.
                        var gs = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs", "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=txtwrite -sOutputFile=- " + f)
                            { UseShellExecute = false, RedirectStandardOutput = true });
                        // Output is read to the end before WaitForExit, so gs is never left
                        // waiting on a full pipe.
                        string texto = gs.StandardOutput.ReadToEnd();
                        gs.WaitForExit();
                        return texto;
                    }).Where(t => t.Contains(contiene)).ToList();
            return textos;
        }

        /// <summary>
        /// The head office's warehouse L01 and the pharmacy's L02 (office L22), the guides' numbering at the emission point,
        /// and the article L14A (10 units a box) with its stock in fractions in L01.
        /// </summary>
        static void Traspasable(string letra, string puntoEmision, int numeroDoc, string descripcion, int existencias)
        {
            const string Db = "EasyGestionEmpresarial";
            // With letra E this gives warehouse E01, article E14A and unit EUN; the pharmacy
            // becomes E02 at office E22.
            string bodega = letra + "01", articulo = letra + "14A", unidad = letra + "UN";
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_bodegas (idbodega, nombre, Oficina, Compania, Sucursal) VALUES (@p0, @p1, '001', '002', '003'), (@p2, @p3, @p4, '002', '003')",
                bodega, "BODEGA " + letra, letra + "02", "FARMACIA " + letra + "2", letra + "22");
            // The guide numbering of head office 001 at puntoEmision, whose current number is
            // numeroDoc, with 9 digits.
            BaseDatos.Ejecutar(Db, "INSERT INTO Secuencia (Compania, Sucursal, Oficina, NumeroSerieSucursal, NumeroSerieOficina, tipo_doc, IdBodega, Numero_Autorizacion_Doc, "
                + "numero_doc, estado_autorizacion, estado_secuencia, digitos_secuencia_SRI) VALUES ('002', '003', '001', '001', @p0, 'M', @p1, @p2, @p3, 'Activa', 'Activa', 9)",
                puntoEmision, bodega, "AUT" + letra, numeroDoc);
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_unidadmedida (idunidadmedida, unidadmedida, abreviatura) VALUES (@p0, @p1, 'U')", unidad, "UNIDAD " + letra);
            // The same stock is given to the article row and to the warehouse row below.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos (compania, codigo, descripcion, UNIDAD_POS, valor_POS, PVP, PVF, ppp, iva, existencias) "
                + "VALUES ('002', @p0, @p1, @p2, 10, 3.00, 2.50, 2.00, '0', @p3)", articulo, descripcion, unidad, existencias);
            // The principal barcode is 786, then the emission point, then 001.
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado) VALUES (@p0, @p1, 'S', 'A')", articulo, "786" + puntoEmision + "001");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_bodegaproducto (compania, sucursal, oficina, idbodega, codigo, existencias, reservados) VALUES ('002', '003', '001', @p0, @p1, @p2, 0)",
                bodega, articulo, existencias);
        }

        [Fact]
        public void GenerarTraspasos_GrabaElTraspasoEImprimeUnaEtiquetaPorBulto()
        {
            const string Db = "EasyGestionEmpresarial";
            RecepcionTests.TiposDeMovimiento();
            // The head office's guides at the emission point of the setting PuntoEmisionGuias (006).
            Traspasable("E", "006", 0, "VENDA E", 100);
            // Office E22 points to canton E22C, and tbl_ciudad names that canton CUENCA, the city
            // shown on the labels.
            BaseDatos.Ejecutar(Db, "INSERT INTO Oficina (Compania, Sucursal, Oficina, Nombre, estado, direccion1, canton) VALUES ('002', '003', 'E22', 'FARMACIA E2', 'A', 'AV. LOJA 22', 'E22C')");
            BaseDatos.Ejecutar(Db, "INSERT INTO tbl_ciudad (ciudad, descripcion) VALUES ('E22C', 'CUENCA')");
            // Zone ZE, named AUSTRO, is assigned to E02 in the other database; the labels show it
            // after the city.
            BaseDatos.Ejecutar("LorraRix", "INSERT INTO ZONA (ID_ZONA, Z_DESC) VALUES ('ZE', 'AUSTRO')");
            BaseDatos.Ejecutar("LorraRix", "INSERT INTO ASIGNACION_ZONA_TIENDA (AZT_OFICINA, AZT_ZONA) VALUES ('E02', 'ZE')");
            // One second back, so a label file written within the same second as the start still
            // counts as new.
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            var pantalla = (frm_generartraspasos)Program.CrearPantalla("GenerarTraspasos", new string[0]);
            using (var mensajes = new Mensajes())
            using (new Busquedas("E01", "E02"))
            {
                pantalla.Show();
                Campo<Button>(pantalla, "btnbuscarorigen").PerformClick();
                Campo<Button>(pantalla, "btnbuscardestino").PerformClick();
                // The article first, then 3 whole boxes and 5 loose units, each entered with
                // Enter: 3 × 10 + 5 = 35 units.
                Teclear(Campo<TextBox>(pantalla, "txtcodigo"), "E14A");
                Teclear(Campo<TextBox>(pantalla, "txtentero"), "3");
                Teclear(Campo<TextBox>(pantalla, "txtfraccion"), "5");
                // Package counts are set without Enter: 2 boxes and 1 bag, 3 packages in all, the
                // TOTAL CFP on each label.
                Campo<TextBox>(pantalla, "txtcajas").Text = "2";
                Campo<TextBox>(pantalla, "txtfundas").Text = "1";
                Campo<Button>(pantalla, "btnAceptar").PerformClick();
                Assert.Matches(@"^El traspaso se ha generado correctamente, el número del movimiento es \[\d+\]", mensajes.Textos.Last());
            }
            pantalla.Close();
            // The folio is read back from the other database's header, since only the message
            // gives it otherwise.
            string folio = BaseDatos.Consultar("LorraRix", "SELECT TR_FOL FROM TRASPASOCAB WHERE TR_TIPOMOV = 'TF' AND ID_BODEGA = 'E02'").Rows[0][0].ToString();
            // Two boxes and a bag: one label each, with the movement, the destination, its city and zone, the kind and its count.
            List<string> etiquetas = Etiquetas(inicio, "FARMACIA E2", 3);
            // Labels are filtered by the destination's name, so label files from other tests are
            // not counted.
            Assert.Equal(3, etiquetas.Count);
            Assert.All(etiquetas, t => Assert.Matches(@"Movimiento:\s+" + folio + @"\s", t));
            Assert.All(etiquetas, t => Assert.Matches(@"CUENCA\s+AUSTRO", t));
            // Sorted because the files come back in directory order. Each label names its kind,
            // the total 3, and its place within that kind.
            Assert.Equal(new[] { "CAJA 1 DE 2", "CAJA 2 DE 2", "FUNDA 1 DE 1" }, etiquetas.Select(t =>
                System.Text.RegularExpressions.Regex.Match(t, @"(CAJA|FUNDA|PACA)\s+TOTAL CFP: 3\s+(\d DE \d)")).Select(m => m.Groups[1] + " " + m.Groups[2]).OrderBy(t => t));
        }

        [Fact]
        public void GenerarTraspasos_UnaLineaDeFraccionesConApostrofoVaALaGuiaYLaSalidaLlevaSuDestino()
        {
            const string Db = "EasyGestionEmpresarial";
            RecepcionTests.TiposDeMovimiento();
            // Letter X at point 016, with guide numbers starting from 900. The description holds
            // an apostrophe and an ampersand, and only 8 loose units are in stock.
            Traspasable("X", "016", 900, "GASA D'ALTA & CIA", 8);
            var pantalla = (frm_generartraspasos)Program.CrearPantalla("GenerarTraspasos", new string[0]);
            // An emission point of its own, so its guide numbers stay apart from the other tests' guides.
            pantalla.dtPuntoEmisionUsuario.Rows[0]["puntoEmision"] = "016";
            // The third search choice is empty, so the origin's second search gets Escape.
            using (var mensajes = new Mensajes())
            using (new Busquedas("X01", "X02", ""))
            {
                pantalla.Show();
                Campo<Button>(pantalla, "btnbuscarorigen").PerformClick();
                Campo<Button>(pantalla, "btnbuscardestino").PerformClick();
                // Five of the eight fractions in stock, then five more of the same article: together over the stock.
                for (int i = 0; i < 2; i++)
                {
                    // The same article twice, 0 whole and 5 loose each time. The first 5 fit
                    // within the 8 in stock; the second brings the total to 10, which is over 8
                    // and is refused.
                    Teclear(Campo<TextBox>(pantalla, "txtcodigo"), "X14A");
                    Teclear(Campo<TextBox>(pantalla, "txtentero"), "0");
                    Teclear(Campo<TextBox>(pantalla, "txtfraccion"), "5");
                }
                // Last refers to the message given by the refused second entry.
                Assert.StartsWith("La cantidad ingresada supera el stock disponible", mensajes.Textos.Last());
                // The origin's search closed without a choice keeps the origin and the list.
                Campo<Button>(pantalla, "btnbuscarorigen").PerformClick();
                // One box, so the transfer has a package count when it is accepted.
                Campo<TextBox>(pantalla, "txtcajas").Text = "1";
                Campo<Button>(pantalla, "btnAceptar").PerformClick();
                Assert.StartsWith("El traspaso se ha generado correctamente", mensajes.Textos.Last());
            }
            pantalla.Close();
            // Single line: the refused entry added nothing, and the description came through with
            // its apostrophe and ampersand.
            DataRow linea = BaseDatos.Consultar(Db, "SELECT cantidad, fraccion, Descripcion FROM tbl_detalleguiaremision WHERE codigo_producto = 'X14A'").Rows.Cast<DataRow>().Single();
            // Compared as an object array with Equals, so cantidad and fraccion must come back as
            // int and the description as a string.
            Assert.Equal(new object[] { 0, 5, "GASA D'ALTA & CIA" }, linea.ItemArray);
            // The outgoing kardex line, of type STRASPASOS, records the destination warehouse X02.
            Assert.Equal("X02", BaseDatos.Consultar(Db, "SELECT idbodegadestino FROM tbl_movinvent WHERE tipo_mov = 'STRASPASOS' AND codigo_producto = 'X14A'").Rows[0][0]);
        }
    }
}
