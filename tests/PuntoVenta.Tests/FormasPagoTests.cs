/*
 * These are xUnit tests of the payment screen frmFormasPago, in the "BaseDatos" collection so
 * xUnit runs them one at a time with the other tests of that collection. The constructor runs
 * before every test and writes the shared customer, the two articles, the bank, the card and its
 * credit type into EasyGestionEmpresarial. A few tests then add rows of their own. Each test opens
 * the screen through Pantalla with a customer and code/quantity pairs, then presses function keys,
 * types into named controls and answers dialogs. It checks the screen's texts, its flags, the
 * payment tables it keeps, and rows read back with BaseDatos.Consultar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FormasPago;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 016's payment screen, opened as the start opens it (PuntoVenta FormasPago cliente articulo cantidad ...) and
    /// driven by its keys, each job on rows of its own; what is checked is what the screen hands back to the invoice
    /// screen (its payment tables) or writes.
    /// </summary>
    [Collection("BaseDatos")]
    public class FormasPagoTests
    {
        /// <summary>
        /// Database that Fila writes to and most direct queries read from.
        /// </summary>
        const string Bdd = "EasyGestionEmpresarial";
        /// <summary>
        /// Customer of most sales. It is an ordinary taxpayer ("N" in contribuyente_especial), and
        /// its RUC is what the withholding box starts with.
        /// </summary>
        const string Cliente = "1790077777001";

        /// <summary>
        /// xUnit builds a new instance for every test, so these rows are rewritten before each test
        /// runs.
        /// </summary>
        public FormasPagoTests()
        {
            // For every Fila, the key column and its value come first, then the other columns as
            // one comma-separated string and their values in the same order.
            Fila("tbl_clientes", "numero_idcliente", Cliente, "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                "002", "R", "DISTRIBUIDORA DE PRUEBA S.A.", 1, "", "N");
            // Unit that Articulo gives every test article in UNIDAD_POS.
            Fila("tbl_unidadmedida", "idunidadmedida", "FPU", "unidadmedida, abreviatura", "UNIDAD", "UN");
            // Class "FP" that Articulo writes into each article's clase column.
            Fila("tbl_clases", "clase", "FP", "descripcion", "PRUEBAS");
            // FP01 without VAT, 10 units a box at 2.50 the box; FP02 with VAT at 12.00.
            Articulo("FP01", "ANALGESICO FP X 10", 10, "N", 2.50m);
            // 12.00 with VAT at 12 % gives the 1.44 of VAT that appears in every total of these
            // tests.
            Articulo("FP02", "CREMA FP 50G", 1, "S", 12.00m);
            // The bank of cheques and the one that issues the FP card, in current credit.
            Fila("BCO_BANCO", "banco", "FP9", "descripcion", "BANCO EMISOR FP");
            // The same bank is written in EasyContabilidad too, with the lower-case table name
            // that database uses.
            BaseDatos.FilaEn("EasyContabilidad", "bco_banco", "banco", "FP9", "descripcion", "BANCO EMISOR FP");
            // Card FPV is written with forma_pago 3, no commission and no due term. Its
            // codigo_alterno is FPV as well.
            Fila("tbl_tarjetas", "tarjeta", "FPV", "nombre, forma_pago, porcentaje_comision, codigo_alterno, plazo_vencimiento", "TARJETA FP", 3, 0, "FPV", 0);
            // Its codigo_medianet "00" is the one the issuer row below carries, and the card test
            // expects F1 as TIPOCREDITO.
            Fila("VTC_TipoCredito", "tipo_credito", "F1", "descripcion, codigo_medianet", "CORRIENTE FP", "00");
            // Issuer row tying bank FP9 to financing code FPV with MediaNet code "00", state "A".
            Fila("VTC_Frecuencia_Pago", "Banco_Emisor", "FP9", "Financiadora, Codigo_MediaNet, codigo_Financiadora, Inicio, Limite, Peridocidad, Estado",
                "FPV", "00", "FPV", 0, 0, 0, "A");
        }

        /// <summary>
        /// Shorthand for BaseDatos.FilaEn on the Bdd database, with the same argument order.
        /// </summary>
        static void Fila(string tabla, string clave, object valorClave, string columnas, params object[] valores)
        {
            // Every row the tests seed through Fila lands in Bdd. Only the EasyContabilidad bank
            // above goes elsewhere.
            BaseDatos.FilaEn(Bdd, tabla, clave, valorClave, columnas, valores);
        }


        /// <summary>
        /// Writes an article and its price at branch "003" for company "002". valorPos is units per
        /// box, so the unit price is precio / valorPos: 2.50 / 10 = 0.25 for FP01, the pvf the
        /// proforma test checks.
        /// </summary>
        static void Articulo(string codigo, string descripcion, int valorPos, string iva, decimal precio)
        {
            Fila("tbl_articulos", "codigo", codigo, "descripcion, clase, linea, UNIDAD_POS, valor_POS, iva, es_psicotropico, compania",
                descripcion, "FP", 91, "FPU", valorPos, iva, "N", "002");
            // PRECIO_FACTOR 1 and DSC_APLICADO 0, so the price of a box is precio as given.
            Fila("TBL_PRECIOS_SUCURSALES", "COD_ARTICULO", codigo, "COMPANIA, SUCURSAL, PRECIO_ACT, PRECIO_FACTOR, DSC_APLICADO, ENVIO_POS",
                "002", "003", precio, 1, 0, "S");
        }

        /// <summary>
        /// The arithmetic: 2 × 2.50 = 5.00 and 12.00 + 1.44 = 13.44, so the total is 18.44.
        /// </summary>
        [Fact]
        public void Abrir_LaVentaConSusTotales()
        {
            // Pantalla's arguments are the customer, then pairs of article code and quantity.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "2", "FP02", "1"))
            {
                // 2 boxes of FP01 (5.00, no VAT) and one FP02 (12.00 + 12 %).
                Assert.Equal("18.44", p.Texto("txtTotalFactura"));
                // Until some payment is entered, the whole total stands as cash.
                Assert.Equal("18.44", p.Texto("txtEfectivo"));
                // The withholding's RUC box starts with the sale's own customer.
                Assert.Equal(Cliente, p.Texto("txtRucRet"));
            }
        }

        /// <summary>
        /// Accepting with nothing paid must give a message and leave the screen open.
        /// </summary>
        [Fact]
        public void Aceptar_SinFormaDePago_NoCierra()
        {
            // One box of FP01, 2.50, with no payment entered at all.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "1"))
            {
                // F5 is the accept key used by every test that closes the screen.
                p.Tecla(Keys.F5);
                Assert.Contains("No ha ingresado ninguna forma de pago", p.Mensajes);
                // bancerrar is the flag the other tests read as "the screen accepted the
                // payments"; here it stays false.
                Assert.False(p.Form.bancerrar);
                // The form is still shown after the refused accept.
                Assert.True(p.Form.Visible);
            }
        }

        /// <summary>
        /// A RUC typed in the withholding box and confirmed with Enter is looked up directly when
        /// it matches a single customer.
        /// </summary>
        [Fact]
        public void Retencion_DeOtroContribuyente_SeBuscaPorSuRuc()
        {
            // A second customer, seeded only for this test, whose RUC is typed as the withholding
            // agent.
            Fila("tbl_clientes", "numero_idcliente", "1790055555001", "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                "002", "R", "AGENTE RETENEDOR FP", 1, "", "N");
            // The sale itself is still for the shared Cliente.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "1"))
            {
                // Escribir sets the box's text. Enter below fires the lookup.
                p.Escribir("txtRucRet", "1790055555001");
                // Enter in the RUC box starts the lookup of the withholding agent.
                p.Enter("txtRucRet");
                // The agent's name comes back from tbl_clientes.
                Assert.Equal("AGENTE RETENEDOR FP", p.Texto("txtNomRet"));
                // The chooser dialog's name must not show up among the recorded messages, since
                // one match needs no chooser.
                Assert.DoesNotContain("frm_buscarcliente", p.Mensajes);
            }
        }

        /// <summary>
        /// Here the lookup matches more than one row, so the chooser opens and the dialog handler
        /// picks the other customer.
        /// </summary>
        [Fact]
        public void Retencion_OtroRucElegidoEnElBuscador_LlegaConSuNombre()
        {
            // A company with two addresses (Enter in the withholding's box finds it twice and opens the chooser), and the
            // other taxpayer whose withholding it is, found there by name.
            const string ruc = "1219812011001", otro = "1219812029001";
            // The sale's customer, with two addresses below.
            Fila("tbl_clientes", "numero_idcliente", ruc, "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                "002", "R", "HDOSCLIENTE ALFA CIA", 1, "", "N");
            // First address, id_direccion 1.
            Fila("tbl_direcciones", "numero_idcliente", ruc, "tipo_idcliente, id_direccion, direccion, num_fono1, num_fono2", "R", 1, "MATRIZ H2", "022000002", "");
            // The second address shares numero_idcliente, the only key Fila is given, so it is
            // added with its own INSERT and id_direccion 2.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_direcciones (numero_idcliente, tipo_idcliente, id_direccion, direccion, num_fono1, num_fono2) VALUES (@p0, 'R', 2, 'SUCURSAL H2', '022000004', '')", ruc);
            // The customer picked in the chooser. Both names start with HDOSCLIENTE, so one search
            // finds both.
            Fila("tbl_clientes", "numero_idcliente", otro, "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                "002", "R", "HDOSCLIENTE BETA CIA", 1, "", "N");
            // The sale is for ruc, the customer with two addresses, whose RUC starts in the
            // withholding box.
            using (Pantalla p = new Pantalla(ruc, "FP01", "1"))
            {
                // In the chooser the cashier looks the two up by name (Enter), sorts them by name, Z to A, and takes the other (Enter).
                p.Dialogo = dialogo =>
                {
                    // The handler is called for every dialog the screen opens; all but the
                    // customer chooser are left as they are.
                    if (!(dialogo is modClientes.frm_buscarcliente))
                        return;
                    // The search box and the grid are private fields of the chooser, so they are
                    // read through reflection by name.
                    TextBox buscar = (TextBox)typeof(modClientes.frm_buscarcliente).GetField("txtBuscar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogo);
                    // Grid of matches; its columns nombre_razon and numero_idcliente are used
                    // below.
                    DataGridView clientes = (DataGridView)typeof(modClientes.frm_buscarcliente).GetField("dgClientes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogo);
                    // The common prefix of both seeded names, so the search returns both.
                    buscar.Text = "HDOSCLIENTE";
                    // Enter in the search box runs the search and fills the grid.
                    Ventana<Form>.Tecla(buscar, Keys.Enter);
                    // Descending by name puts BETA before ALFA.
                    clientes.Sort(clientes.Columns["nombre_razon"], System.ComponentModel.ListSortDirection.Descending);
                    // The loop moves the current cell to the row whose id is otro.
                    // string.Equals(object) is false when the cell's value is not a string.
                    foreach (DataGridViewRow fila in clientes.Rows)
                        if (otro.Equals(fila.Cells["numero_idcliente"].Value))
                            clientes.CurrentCell = fila.Cells[0];
                    // Enter on the grid confirms the current row and closes the chooser.
                    Ventana<Form>.Tecla(clientes, Keys.Enter);
                };
                // F1 is pressed before the withholding box is checked, as in the withholding tests
                // further down.
                p.Tecla(Keys.F1);
                // With the box checked, Enter in the RUC box runs the lookup that opens the
                // chooser.
                p.Control<CheckBox>("chbRetencion").Checked = true;
                // The RUC in the box is ruc itself, which now matches two rows and so brings up
                // the chooser.
                p.Enter("txtRucRet");

                // Dialogos records the dialogs that were opened, by name.
                Assert.Contains("frm_buscarcliente", p.Dialogos);
                // The chosen customer replaces the RUC in the box.
                Assert.Equal(otro, p.Texto("txtRucRet"));
                // The chosen customer's name comes with it.
                Assert.Equal("HDOSCLIENTE BETA CIA", p.Texto("txtNomRet"));
            }
        }

        /// <summary>
        /// A cheque of 10.00 with a manual authorisation: 18.44 − 10.00 leaves 8.44 to pay in cash.
        /// </summary>
        [Fact]
        public void Cheque_ManualYElRestoEnEfectivo()
        {
            // Clears any log row left by an earlier run, so the count of exactly one at the end
            // belongs to this run.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_AUTORIZACION_SALUD WHERE numero_idcliente = @p0 AND Autorizacion = @p1", Cliente, "A-77");
            // Same sale as in the opening test, total 18.44.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "2", "FP02", "1"))
            {
                // F4 opens the cheque payment.
                p.Tecla(Keys.F4);
                // The bank seeded in the constructor.
                p.Control<ComboBox>("cboBancoChq").SelectedValue = "FP9";
                p.Escribir("txtValorChq", "10");
                p.Escribir("txtNoChq", "000123");
                p.Escribir("txtcuentaChq", "2200456789");
                p.Escribir("txtTelefonoChq", "022555555");
                p.Escribir("txtAutorizacionChq", "A-77");
                // Second document type. Unlike the birth-year test, no RUC or birth year is typed.
                p.Control<ComboBox>("cboTipoDoc").SelectedIndex = 1;
                // First entry of the cheque holder's gender list.
                p.Control<ComboBox>("cboGenerocheque").SelectedIndex = 0;
                // F9 adds the filled-in payment to the list; each payment test uses it before F5.
                p.Tecla(Keys.F9);
                // The cash left is 18.44 − 10.00.
                Assert.Equal("8.44", p.Texto("txtEfectivo"));

                // With the cheque added, accept now closes.
                p.Tecla(Keys.F5);
                Assert.True(p.Form.bancerrar);
                // dtDatosFP holds one row per payment, told apart by ABREVIATURA.
                DataRow[] cheques = p.Form.dtDatosFP.Select("ABREVIATURA = 'CHQ'");
                // Exactly one cheque row.
                Assert.Single(cheques);
                // The cheque number, bank and authorisation are copied from the boxes unchanged.
                Assert.Equal("000123", cheques[0]["NOCHEQUE"]);
                Assert.Equal("FP9", cheques[0]["CODIGOBANCO"]);
                Assert.Equal("A-77", cheques[0]["AUTORIZACION"]);
                // The rest of the sale, 8.44, is taken as cash.
                Assert.Equal("8.44", p.Form.dtFormasPago.Select("TipoPago = 'EFE'")[0]["valor_pagado"].ToString());
                // On closing, the cheque authorised by hand is logged.
                Assert.Equal(1, BaseDatos.Consultar(Bdd, "SELECT * FROM PV_AUTORIZACION_SALUD WHERE numero_idcliente = @p0 AND Autorizacion = @p1", Cliente, "A-77").Rows.Count);
            }
        }
        /// <summary>
        /// An amount that does not parse as a number leaves the cheque's pay button disabled.
        /// </summary>
        [Fact]
        public void Cheque_ValorQueNoEsNumero_NoSePaga()
        {
            // Same sale of 18.44.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "2", "FP02", "1"))
            {
                // F4 opens the cheque payment.
                p.Tecla(Keys.F4);
                // A letter O typed for a zero, then Enter: the amount is refused and the cheque can't be paid.
                p.Escribir("txtValorChq", "1O");
                // Return is sent straight to the amount box, so the box's own key handling runs on
                // the bad text.
                Ventana<Form>.Tecla(p.Control<Control>("txtValorChq"), Keys.Return);
                // Waits after the key, before the button's state is read.
                p.Esperar();
                // The pay button stays off, so F9 could not add this cheque.
                Assert.False(p.Control<Control>("btnPagarChq").Enabled);
            }
        }

        /// <summary>
        /// A year with a letter in it is refused with the message for years not above 1910, and no
        /// cheque row is added.
        /// </summary>
        [Fact]
        public void Cheque_AnioDeNacimientoQueNoEsNumero_NoSePaga()
        {
            // Same sale of 18.44.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "2", "FP02", "1"))
            {
                // F4 opens the cheque payment.
                p.Tecla(Keys.F4);
                p.Control<ComboBox>("cboBancoChq").SelectedValue = "FP9";
                // Amount, number, account, phone and authorisation are all valid, so only the year
                // can stop the cheque.
                p.Escribir("txtValorChq", "10");
                p.Escribir("txtNoChq", "000124");
                p.Escribir("txtcuentaChq", "2200456789");
                p.Escribir("txtTelefonoChq", "022555555");
                p.Escribir("txtAutorizacionChq", "A-78");
                // First document type, the one with the RUC and birth-year boxes filled in below.
                p.Control<ComboBox>("cboTipoDoc").SelectedIndex = 0;
                // The customer's RUC without its last three digits.
                p.Escribir("txtRucChq", "1790077777");
                // The year pasted with a letter O for a zero: it is refused as a year, and the cheque is not paid.
                p.Escribir("txtaniocheque", "19O0");
                // First entry of the gender list.
                p.Control<ComboBox>("cboGenerocheque").SelectedIndex = 0;
                // F9 tries to add the cheque, and the year check refuses it.
                p.Tecla(Keys.F9);
                // The text refers to 1910 even though the typed value fails as a number.
                Assert.Contains("La fecha de Nacimiento debe ser mayor a 1910", p.Mensajes);
                // Cash is still the whole 18.44, so nothing was paid.
                Assert.Equal("18.44", p.Texto("txtEfectivo"));
                // No cheque row was added.
                Assert.Empty(p.Form.dtDatosFP.Select("ABREVIATURA = 'CHQ'"));
            }
        }

        /// <summary>A special taxpayer of its own, and the withholding rules for special taxpayers that don't export (no
        /// other test's: the rules in force all apply): 1 % of the goods, 30 % of their VAT.</summary>
        static string ContribuyenteEspecial()
        {
            // Its own RUC, so its rows do not mix with another test's customers.
            const string especial = "1790044444001";
            // contribuyente_especial is "1" here, while every other customer in these tests has
            // "N".
            Fila("tbl_clientes", "numero_idcliente", especial, "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                "002", "R", "CONTRIBUYENTE ESPECIAL FP", 1, "", "1");
            // Goods withholding on the income tax ("Fuente") at 1 %, shown at the point of sale
            // ("S"), for non-exporters and for special taxpayers.
            Fila("GE_PAR_ComprobantesRetencion", "pcr_codigo", "FPF", "pcr_tipo, pcr_impuesto, pcr_porcentaje, pcr_cuenta_contable, pcr_aplica_pos, pcr_exportador, pcr_contribuyente_especial",
                "Bien", "Fuente", 1, "1.1.3.01", "S", false, true);
            // Goods withholding on the VAT at 30 %, with the same flags.
            Fila("GE_PAR_ComprobantesRetencion", "pcr_codigo", "FPI", "pcr_tipo, pcr_impuesto, pcr_porcentaje, pcr_cuenta_contable, pcr_aplica_pos, pcr_exportador, pcr_contribuyente_especial",
                "Bien", "IVA", 30, "1.1.3.02", "S", false, true);
            // The caller opens the sale for this RUC.
            return especial;
        }

        /// <summary>
        /// 0.17 on the 17.00 of goods plus 0.432 on the 1.44 of VAT is 0.602, shown as 0.60. Cash
        /// is 18.44 − 0.60 = 17.84.
        /// </summary>
        [Fact]
        public void Retencion_ElectronicaSobreBienesYSuIva()
        {
            // Seeds the special taxpayer and both withholding rules.
            string especial = ContribuyenteEspecial();
            // The same sale, billed to the special taxpayer.
            using (Pantalla p = new Pantalla(especial, "FP01", "2", "FP02", "1"))
            {
                // F1, then the withholding box, then the electronic box.
                p.Tecla(Keys.F1);
                p.Control<CheckBox>("chbRetencion").Checked = true;
                // Electronic withholding, which the last assertion reads as "E".
                p.Control<CheckBox>("chxElectronica").Checked = true;
                // Waits after the last check, before the computed amount is read.
                p.Esperar();
                // 1 % of 17.00 and 30 % of 1.44.
                Assert.Equal("0.60", p.Texto("txtValorRet"));
                // F9 adds the withholding as a payment.
                p.Tecla(Keys.F9);
                // F5 accepts, with the rest left as cash.
                p.Tecla(Keys.F5);

                // The screen accepted the payments.
                Assert.True(p.Form.bancerrar);
                // VALOR holds the rounded text "0.60".
                Assert.Equal("0.60", p.Form.dtDatosFP.Select("ABREVIATURA = 'RET'")[0]["VALOR"]);
                // 18.44 − 0.60.
                Assert.Equal("17.84", p.Form.dtFormasPago.Select("TipoPago = 'EFE'")[0]["valor_pagado"].ToString());
                // dtDatosRetencion holds one row per rule applied.
                DataTable retencion = p.Form.dtDatosRetencion;
                // One row for each of the two seeded rules.
                Assert.Equal(2, retencion.Rows.Count);
                // The detail keeps the unrounded amounts: 1 % of 17.00.
                Assert.Equal(0.17m, Convert.ToDecimal(retencion.Select("pcr_codigo = 'FPF'")[0]["dr_valor_retencion"]));
                // 30 % of 1.44, kept to three places.
                Assert.Equal(0.432m, Convert.ToDecimal(retencion.Select("pcr_codigo = 'FPI'")[0]["dr_valor_retencion"]));
                // Only the first row's type is checked.
                Assert.Equal("E", retencion.Rows[0]["dr_tipo_comprobante"]);
            }
        }

        /// <summary>
        /// The change is worked on what remains after the withholding, whichever of the two is
        /// entered first.
        /// </summary>
        [Fact]
        public void Retencion_ElEfectivoEntregadoDaElVueltoSobreLoQueQueda()
        {
            // 0.60 withheld of 18.44.
            string especial = ContribuyenteEspecial();
            // The customer hands over 20.00 before the withholding is entered (F9), and after it: the change is 2.16 both
            // ways, and 17.84 is taken as cash.
            foreach (bool retencionPrimero in new[] { false, true })
                using (Pantalla p = new Pantalla(especial, "FP01", "2", "FP02", "1"))
                {
                    // F1 and the two checks, as in the previous test.
                    p.Tecla(Keys.F1);
                    p.Control<CheckBox>("chbRetencion").Checked = true;
                    p.Control<CheckBox>("chxElectronica").Checked = true;
                    // Waits before the order under test begins.
                    p.Esperar();
                    // On the second pass the withholding is added before the cash is typed.
                    if (retencionPrimero)
                        p.Tecla(Keys.F9);
                    // 20.00 handed over against 17.84 due.
                    p.Escribir("txtPago", "20");
                    // 20.00 − 17.84 = 2.16, on both passes.
                    Assert.Equal(2.16m, Convert.ToDecimal(p.Texto("txtVuelto")));
                    // On the first pass the withholding is added after the cash is typed.
                    if (!retencionPrimero)
                        p.Tecla(Keys.F9);
                    // F5 accepts.
                    p.Tecla(Keys.F5);

                    // The screen accepted the payments on both passes.
                    Assert.True(p.Form.bancerrar);
                    // The withholding is the same 0.60 whichever order was used.
                    Assert.Equal("0.60", p.Form.dtDatosFP.Select("ABREVIATURA = 'RET'")[0]["VALOR"]);
                    // Cash taken is 17.84, not the 20.00 handed over.
                    Assert.Equal(17.84m, Convert.ToDecimal(p.Form.dtFormasPago.Select("TipoPago = 'EFE'")[0]["valor_pagado"]));
                }
        }
        /// <summary>
        /// A credit note of 5.00 pays part of the sale: 18.44 − 5.00 leaves 13.44 in cash.
        /// </summary>
        [Fact]
        public void NotaCredito_DelClienteEnVigencia()
        {
            // Credit note 0010010000123 of this customer, for 5.00, issued today and not yet applied.
            string serie = "002R0010010000123D0000123";
            // The note's header. tipo_documento "D", branch "003", and the customer is the sale's
            // own.
            Fila("tbl_maestrofact", "Serie_Factura", serie, "tipo_documento, Sucursal, idbodega, tipo_idcliente, numero_idcliente, numero_factura",
                "D", "003", "001", "R", Cliente, "0010010000100");
            // 5.00 to apply, nothing applied yet, state "P", dated today.
            Fila("tbl_cxpagar", "Serie_Factura", serie, "tipo_documento, valor_apagar, valor_pagado, estado, fecha_documento", "R", 5.00m, 0m, "P", DateTime.Today);
            // A frequent-medication promotion in force: the head office is asked for the note as it is, not for these.
            Fila("TBL_ARTICULOS_PROMOCIONES", "ID_ARTICULOS_PROMOCION", 901, "CODIGO, FECHA_INICIO, FECHA_FIN, ESTADO", "FP01", DateTime.Today, DateTime.Today.AddDays(30), "ACTIVO");
            // Same sale of 18.44.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "2", "FP02", "1"))
            {
                // F10 opens the credit-note payment.
                p.Tecla(Keys.F10);
                // Only the note's number is typed, while the screen hands back the full series
                // below.
                p.Escribir("txtNotaCredito", "0010010000123");
                // F3 looks the note up.
                p.Tecla(Keys.F3);
                // The balance shows as "5", with no decimals.
                Assert.Equal("5", p.Texto("txtSaldoaPagarNC"));
                // F9 adds the note as a payment.
                p.Tecla(Keys.F9);
                // 18.44 − 5.00 = 13.44.
                Assert.Equal("13.44", p.Texto("txtEfectivo"));
                // F5 accepts.
                p.Tecla(Keys.F5);

                // The screen accepted the payments.
                Assert.True(p.Form.bancerrar);
                // The full series is handed back in Notascredito_pago.
                Assert.Equal(serie, p.Form.Notascredito_pago);
                // The note's row in the payment list.
                DataRow nota = p.Form.dtDatosFP.Select("ABREVIATURA = 'NCR'")[0];
                // Its AUTORIZACION holds the same full series.
                Assert.Equal(serie, nota["AUTORIZACION"]);
                // VALOR holds "5", as the balance box showed it.
                Assert.Equal("5", nota["VALOR"]);
                // The rows of dtDatosFP and dtFormasPago are joined by IDFILA.
                DataRow fila = p.Form.dtFormasPago.Select("IDFILA = '" + nota["IDFILA"] + "'")[0];
                // Paying with the note gives no change.
                Assert.Equal("0", fila["vuelto"].ToString());
            }
        }
        /// <summary>
        /// The agreement's COPAGO of 10 leaves the insurer 90 % of the 17.00 before VAT, which is
        /// 15.30. The customer pays 1.70 + 1.44 = 3.14 in cash.
        /// </summary>
        [Fact]
        public void Convenio_DelGrupoDelCliente()
        {
            // An insurer's agreement (forma de pago CONV through its card code FPC) for the customers of the group 1790088888001.
            const string afiliado = "1790066666001";
            // The customer's numeroid_grupo equals the agreement's ID_INSTITUCION below.
            Fila("tbl_clientes", "numero_idcliente", afiliado, "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                "002", "R", "AFILIADO DE PRUEBA", 1, "1790088888001", "N");
            // Card FPC with forma_pago 5, the same forma pago as the agreement.
            Fila("tbl_tarjetas", "tarjeta", "FPC", "nombre, forma_pago, porcentaje_comision, codigo_alterno, plazo_vencimiento", "SEGURO FP", 5, 0, "FPC", 0);
            // Read in column order: CUBRE_IVA "S", TODAS_OFICINA "N", DEDUCIBLE 0, COPAGO 10 and
            // MONTO_MAX_FACTURA 1000.
            Fila("CONVENIO_FAC", "ID_CONVENIO", 901, "NOMBRE_CONVENIO, ID_INSTITUCION, tipoConvenio, tipo, TIPO_FACTURACION, FORMA_PAGO, tarjeta, estado, ES_INDEFINIDO, "
                + "NOMBRE_RECARGO_ADICIONAL, DESCUENTO_TARJETA, PORC_VALIDA_PLAZO, CUBRE_IVA, TODAS_FORMAPAGO, TODAS_MF, TODAS_OFICINA, TODAS_PROMO, PORC_COMISION, "
                + "ID_LISTAPRECIO, DEDUCIBLE, COPAGO, MONTO_RECARGO_ADICIONAL, MONTO_MAX_FACTURA, MONTO_MIN_FACTURA, INCREMENTO_ADICIONAL, DESCUENTO_ADICIONAL, NO_COPIAS, LEYENDA",
                "SEGURO FP", "1790088888001", "CONVENIOS", "FORMA PAGO", "INSTITUCION", 5, "FPC", "A", "S", "", "N", "N", "S", "S", "S", "N", "S", 0,
                "PRI", 0m, 10m, 0m, 1000m, 0m, 0m, 0m, 1, "");
            // Since TODAS_OFICINA is "N", office 001 is listed for the agreement here.
            Fila("CONVENIO_OFICINA", "ID_CONVENIO", 901, "OFICINA, ESTADO", "001", "ACTIVO");
            // Forma pago 5 with the abbreviation CONV, the one the payment row carries.
            Fila("CONVENIO_FORMAPAGO", "ID_CONVENIO", 901, "FORMA_PAGO, abreviatura", 5, "CONV");
            // Same sale of 18.44, billed to the group member.
            using (Pantalla p = new Pantalla(afiliado, "FP01", "2", "FP02", "1"))
            {
                // F7 opens the agreement payment.
                p.Tecla(Keys.F7);
                // Choosing the agreement fills in its value.
                p.Control<ComboBox>("cboConvenios").SelectedValue = 901;
                // The insurer covers 90 % of the sale before VAT; the customer pays the rest and the VAT: (17.00 * 10 %) + 1.44.
                Assert.Equal("15.30", p.Texto("txtValorConv"));
                // The insurer's authorisation and the head office's are typed into their own
                // boxes.
                p.Escribir("txtAutConvenio", "SEG-4411");
                p.Escribir("txtAutMatriz", "M-1");
                // Deductible 0, so it takes nothing off the 15.30.
                p.Escribir("txtDeducible", "0");
                // Waits after the last box is set, before F9.
                p.Esperar();
                // F9 adds the agreement payment.
                p.Tecla(Keys.F9);
                // F5 accepts.
                p.Tecla(Keys.F5);
                // The screen accepted the payments.
                Assert.True(p.Form.bancerrar);
                // The agreement's row, found by the abbreviation seeded above.
                DataRow convenio = p.Form.dtDatosFP.Select("ABREVIATURA = 'CONV'")[0];
                // The insurer's share, 17.00 × 90 %.
                Assert.Equal("15.30", convenio["VALOR"]);
                // The typed authorisations are copied into AUTORIZACION and AUTMATRIZ.
                Assert.Equal("SEG-4411", convenio["AUTORIZACION"]);
                Assert.Equal("M-1", convenio["AUTMATRIZ"]);
                // 18.44 − 15.30.
                Assert.Equal("3.14", p.Form.dtFormasPago.Select("TipoPago = 'EFE'")[0]["valor_pagado"].ToString());
            }
        }

        /// <summary>
        /// The company and its employee in the corporate-credit tests.
        /// </summary>
        const string Empresa = "1790099999001", Empleado = "1790099999002";

        /// <summary>
        /// The company Empresa (limit 500.00, 100.00 used, 30 days of credit, nothing overdue) gives credit to its employees
        /// through its corporate agreement (forma de pago 6, CTA), billed to it.
        /// </summary>
        static void EmpresaCorporativa()
        {
            // Clears both quota rows so the INSERT below starts from known amounts on every run.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM tbl_clientes_cupos_totales WHERE id_cliente IN (9801, 9802)");
            // Removes earlier authorisations, so the tests can read the company's first row as
            // this run's.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM tbl_autorizaciones WHERE numero_idcliente = @p0", Empresa);
            // Limit 500, balance 100, state "PENDIENTE", 30 days of credit and no extension.
            Fila("tbl_clientes", "numero_idcliente", Empresa, "id_cliente, compania, tipo_idcliente, nombre_razon, estatus, tipo_idgrupo, numeroid_grupo, contribuyente_especial, cupo_credito, saldo_actual, estado_cartera, plazo_credito, extension_dias_cartera",
                9801, "002", "R", "EMPRESA CORPORATIVA FP", 0, "", "", "N", 500m, 100m, "PENDIENTE", 30, 0);
            // The employee's tipo_idgrupo "R" and numeroid_grupo Empresa tie it to the company.
            Fila("tbl_clientes", "numero_idcliente", Empleado, "id_cliente, compania, tipo_idcliente, nombre_razon, estatus, tipo_idgrupo, numeroid_grupo, contribuyente_especial, cupo_credito, saldo_actual, estado_cartera",
                9802, "002", "R", "EMPLEADO CORPORATIVO FP", 0, "R", Empresa, "N", 0m, 0m, "PENDIENTE");
            // The company's quota: 500 authorised, 100 used, so 400 available. The employee's
            // quota is all zeros.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_clientes_cupos_totales (id_cliente, monto_autorizado, monto_utilizado, monto_sobregiro, monto_utilizado_relacionado) VALUES (9801, 500, 100, 0, 0), (9802, 0, 0, 0, 0)");
            // Another company's corporate credit is listed before it: paying the employee's must leave that one alone.
            foreach (object[] convenio in new[] { new object[] { 902, "CORPORATIVO FP", Empresa }, new object[] { 903, "CORPORATIVO A FP", "1790099998001" } })
            {
                // Both agreements use forma pago 6 and differ only in id, name and institution.
                // 903 belongs to a RUC no customer here has.
                Fila("CONVENIO_FAC", "ID_CONVENIO", convenio[0], "NOMBRE_CONVENIO, ID_INSTITUCION, tipoConvenio, tipo, TIPO_FACTURACION, FORMA_PAGO, estado, ES_INDEFINIDO, "
                    + "NOMBRE_RECARGO_ADICIONAL, DESCUENTO_TARJETA, PORC_VALIDA_PLAZO, CUBRE_IVA, TODAS_FORMAPAGO, TODAS_MF, TODAS_OFICINA, TODAS_PROMO, PORC_COMISION, "
                    + "ID_LISTAPRECIO, DEDUCIBLE, COPAGO, MONTO_RECARGO_ADICIONAL, MONTO_MAX_FACTURA, MONTO_MIN_FACTURA, INCREMENTO_ADICIONAL, DESCUENTO_ADICIONAL, NO_COPIAS, LEYENDA",
                    convenio[1], convenio[2], "CORPORATIVO", "FORMA PAGO", "INSTITUCION", 6, "A", "S", "", "N", "N", "S", "S", "S", "N", "S", 0,
                    "PRI", 0m, 0m, 0m, 1000m, 0m, 0m, 0m, 1, "");
                // Office 001 is listed for both agreements.
                Fila("CONVENIO_OFICINA", "ID_CONVENIO", convenio[0], "OFICINA, ESTADO", "001", "ACTIVO");
                // Forma pago 6 with the abbreviation CTA for both.
                Fila("CONVENIO_FORMAPAGO", "ID_CONVENIO", convenio[0], "FORMA_PAGO, abreviatura", 6, "CTA");
            }
        }

        /// <summary>
        /// The 17.00 before VAT goes on the company's credit, and the 1.44 of VAT is paid in cash.
        /// </summary>
        [Fact]
        public void Corporativo_CreditoDeLaEmpresaAutorizadoPorWSCredito()
        {
            // Seeds the company, the employee and both corporate agreements.
            EmpresaCorporativa();
            // Same sale of 18.44, billed to the employee.
            using (Pantalla p = new Pantalla(Empleado, "FP01", "2", "FP02", "1"))
            {
                // The employee's group's credit is chosen on opening, its balance asked of WS_Credito: 500 - 100.
                p.Tecla(Keys.F8);
                // The employee's company's agreement is the one selected, not 903.
                Assert.Equal("CORPORATIVO FP", p.Texto("cboCorporativo"));
                // 500 authorised − 100 used.
                Assert.Equal(400m, Convert.ToDecimal(p.Texto("txtSaldo")));
                // The credit's authorisation box, with deductible and copay both 0.
                p.Escribir("txtAutCredito", "CRED-1");
                p.Escribir("txtDeducibleCorp", "0");
                p.Escribir("txtCopagoCorp", "0");
                // F9 adds the credit as a payment.
                p.Tecla(Keys.F9);
                // F5 accepts.
                p.Tecla(Keys.F5);

                // On failure, the recorded messages are joined into the assertion's text.
                Assert.True(p.Form.bancerrar, string.Join(" | ", p.Mensajes));
                // The 17.00 before VAT goes on the company's credit, under the authorisation WS_Credito gave.
                DataRow aut = BaseDatos.Consultar(Bdd, "SELECT numero_autorizacion, valor FROM tbl_autorizaciones WHERE numero_idcliente = @p0", Empresa).Rows[0];
                // Only the 17.00 before VAT is authorised.
                Assert.Equal(17m, Convert.ToDecimal(aut["valor"]));
                // The screen keeps the number stored with the authorisation.
                Assert.Equal(aut["numero_autorizacion"].ToString(), p.Form.numautorizacion);
                // 100 used before plus 17.00 gives 117.
                Assert.Equal(117m, Convert.ToDecimal(BaseDatos.Consultar(Bdd, "SELECT monto_utilizado FROM tbl_clientes_cupos_totales WHERE id_cliente = 9801").Rows[0][0]));
                // Exactly one credit row in the payment list.
                Assert.Single(p.Form.dtDatosFP.Select("ABREVIATURA = 'CTA'"));
                // The VAT, 1.44, is left to cash.
                Assert.Equal("1.44", p.Form.dtFormasPago.Select("TipoPago = 'EFE'")[0]["valor_pagado"].ToString());
            }
        }

        /// <summary>
        /// The pay button follows whether the box's text is a number.
        /// </summary>
        [Fact]
        public void Corporativo_ValorQueEmpiezaPorElPunto_DeshabilitaElPagoHastaSerNumero()
        {
            // The cashier types ".50" key by key: the first key leaves "." in the box, which is not yet a number.
            EmpresaCorporativa();
            // Same sale of 18.44, billed to the employee.
            using (Pantalla p = new Pantalla(Empleado, "FP01", "2", "FP02", "1"))
            {
                // F8 opens the corporate credit.
                p.Tecla(Keys.F8);
                // "." alone is not a number, so the button goes off.
                p.Escribir("txtValorCorporativo", ".");
                Assert.False(p.Control<Control>("btnPagarCorporativo").Enabled);
                // ".50" parses, so the button comes back on.
                p.Escribir("txtValorCorporativo", ".50");
                Assert.True(p.Control<Control>("btnPagarCorporativo").Enabled);
            }
        }

        /// <summary>
        /// Picking a credit that is already among the payments gives a message and clears the
        /// selection.
        /// </summary>
        [Fact]
        public void Corporativo_ElMismoCreditoOtraVez_SeQuitaDeLaSeleccion()
        {
            // Seeds the company, the employee and both corporate agreements.
            EmpresaCorporativa();
            // Same sale of 18.44, billed to the employee.
            using (Pantalla p = new Pantalla(Empleado, "FP01", "2", "FP02", "1"))
            {
                // F8 opens the corporate credit.
                p.Tecla(Keys.F8);
                // Authorisation, deductible 0 and copay 0, as in the first corporate test.
                p.Escribir("txtAutCredito", "CRED-3");
                p.Escribir("txtDeducibleCorp", "0");
                p.Escribir("txtCopagoCorp", "0");
                // F9 adds the credit as a payment.
                p.Tecla(Keys.F9);
                // The credit is in the list once.
                Assert.Single(p.Form.dtDatosFP.Select("ABREVIATURA = 'CTA'"));

                // The company's credit, already among the payments, chosen again.
                ComboBox corporativo = p.Control<ComboBox>("cboCorporativo");
                // Setting SelectedIndex raises the combo's selection change as a user's choice
                // would.
                corporativo.SelectedIndex = corporativo.FindStringExact("CORPORATIVO FP");
                // Waits after the selection, before the messages are read.
                p.Esperar();
                // The duplicate is reported.
                Assert.Contains("Este Crédito Corporativo ya se Encuentra Ingresado", p.Mensajes);
                // The selection is cleared.
                Assert.Equal(-1, corporativo.SelectedIndex);
                // The duplicate is reported as such, not as a customer who does not belong to the
                // corporate credit.
                Assert.DoesNotContain(p.Mensajes, m => m.StartsWith("El Cliente no está asociado a este Corporativo"));
            }
        }

        /// <summary>
        /// 408.00 against 399.50 available: the credit is refused and no authorisation is written.
        /// </summary>
        [Fact]
        public void Corporativo_DesdeElInicio_SobreElSaldoDisponibleSeRechaza()
        {
            // 34 FP02 (408.00 before VAT) on the company's credit, with 399.50 available, in the culture that the start gives.
            EmpresaCorporativa();
            // 500 − 100.50 = 399.50 available.
            BaseDatos.Ejecutar(Bdd, "UPDATE tbl_clientes_cupos_totales SET monto_utilizado = 100.50 WHERE id_cliente = 9801");
            // Assigned inside the callback and read after DesdeElInicio returns.
            List<string> mensajes = null;
            // The screen is opened as the start opens it, with "FormasPago", the employee and 34
            // of FP02 as arguments, and is driven inside the callback.
            Ventana<frmFormasPago>.DesdeElInicio(null, p =>
            {
                // Keeps the list of messages so the assertions can use it after the call.
                mensajes = p.Mensajes;
                // F8, authorisation, deductible 0 and copay 0, then F9 tries to add the credit.
                p.Tecla(Keys.F8);
                p.Escribir("txtAutCredito", "CRED-2");
                p.Escribir("txtDeducibleCorp", "0");
                p.Escribir("txtCopagoCorp", "0");
                p.Tecla(Keys.F9);
            }, "FormasPago", Empleado, "FP02", "34");

            // The expected text starts with a newline.
            Assert.Contains("\nEl Cupo Solicitado supera el Saldo disponible y no puede Sobregirarse", mensajes);
            // No authorisation row was written for the company.
            Assert.Empty(BaseDatos.Consultar(Bdd, "SELECT valor FROM tbl_autorizaciones WHERE numero_idcliente = @p0", Empresa).Rows);
        }

        /// <summary>
        /// With a 10 % rule for forma pago 3, a quotation paid by cheque is priced at 2.75 a box of
        /// FP01 and 13.20 for FP02.
        /// </summary>
        [Fact]
        public void Proforma_PreciosDeLaFormaDePagoElegida()
        {
            // Cards and cheques pay 10 % over the branch's list.
            Fila("PV_Lista_FormasPago", "lista_precio", "003", "forma_pago, porcentaje, estado", "3", 10m, "ACTIVO");
            // The first argument "proforma" opens the screen for a quotation.
            using (Pantalla p = new Pantalla("proforma", Cliente, "FP01", "2", "FP02", "1"))
            {
                // F4 chooses the cheque, and F5 closes at once with no cheque details typed.
                p.Tecla(Keys.F4);
                p.Tecla(Keys.F5);
                // In this mode the flag read is bancerrarFP.
                Assert.True(p.Form.bancerrarFP);
                // The chosen forma de pago is handed back by its abbreviation.
                Assert.Equal("CHQ", p.Form.FormaPagoProforma);
                // The quotation's lines, which the quotation screen keeps, with the cheque's prices beside the list's: 2.75 a box of
                // FP01 (0.275 a unit) and 13.20 FP02.
                DataGridView detalle = p.Control<DataGridView>("dgDetalle");
                // 2.50 × 1.10 = 2.75 a box, divided by the 10 units of a box.
                Assert.Equal(0.275m, Convert.ToDecimal(detalle.Rows[0].Cells["pvfAux"].Value));
                // 12.00 × 1.10.
                Assert.Equal(13.2m, Convert.ToDecimal(detalle.Rows[1].Cells["pvfAux"].Value));
                // pvf keeps the list price per unit, 2.50 / 10.
                Assert.Equal(0.25m, Convert.ToDecimal(detalle.Rows[0].Cells["pvf"].Value));
            }
            // Removes the 10 % rule so later tests price at the list again.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_Lista_FormasPago WHERE lista_precio = '003'");
        }
        /// <summary>
        /// A manual voucher covers the whole 18.44, so no cash is left.
        /// </summary>
        [Fact]
        public void Tarjeta_VoucherManualPorTodaLaVenta()
        {
            // Same sale of 18.44.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "2", "FP02", "1"))
            {
                // F6 opens the card payment, and the amount is confirmed with Enter.
                p.Tecla(Keys.F6);
                p.Escribir("txtvalortarjeta", "18.44");
                p.Enter("txtvalortarjeta");
                // Manual voucher, with the card number, voucher, authorisation, batch and phone
                // typed in by hand.
                p.Control<CheckBox>("chVoucherManual").Checked = true;
                p.Esperar();
                // The bank is set before the card, each followed by a wait.
                p.Control<ComboBox>("cboBancoTar").SelectedValue = "FP9";
                p.Esperar();
                // The card seeded in the constructor.
                p.Control<ComboBox>("cboTarjeta").SelectedValue = "FPV";
                p.Esperar();
                // Voucher number.
                p.Escribir("txtNoVoucher", "000456");
                // Card number typed by hand.
                p.Escribir("txtTarjetaManual", "4111111111111111");
                // Authorisation.
                p.Escribir("txtAutorizacionTar", "AUT-9");
                // Batch.
                p.Escribir("txtLoteTar", "12");
                // Phone.
                p.Escribir("txtTelefonoTar", "022555555");
                // F9 adds the card as a payment.
                p.Tecla(Keys.F9);
                // 18.44 − 18.44 leaves no cash.
                Assert.Equal(0m, Convert.ToDecimal(p.Texto("txtEfectivo")));
                // F5 accepts.
                p.Tecla(Keys.F5);

                // The screen accepted the payments.
                Assert.True(p.Form.bancerrar);
                // The card's row in the payment list.
                DataRow tarjeta = p.Form.dtDatosFP.Select("ABREVIATURA = 'TAR'")[0];
                // The whole sale on the card.
                Assert.Equal("18.44", tarjeta["VALOR"]);
                // Voucher number and authorisation are copied from the boxes.
                Assert.Equal("000456", tarjeta["NOVOUCHER"]);
                Assert.Equal("AUT-9", tarjeta["AUTORIZACION"]);
                // The bank chosen in the combo.
                Assert.Equal("FP9", tarjeta["CODIGOBANCO"]);
                // F1 is the credit type whose MediaNet code "00" the issuer row for FP9 carries.
                Assert.Equal("F1", tarjeta["TIPOCREDITO"]);
            }
        }
        /// <summary>
        /// 6.00 of a 10.00 voucher pays part of the sale, and the voucher keeps the 4.00 left.
        /// </summary>
        [Fact]
        public void Bono_ParteDelSaldoYElRestoEnEfectivo()
        {
            // Same sale of 18.44.
            using (Pantalla p = new Pantalla(Cliente, "FP01", "2", "FP02", "1"))
            {
                // Pays 6.00 with the voucher of campaign FPB.
                PagarBono(p, "FPB");
                // 18.44 − 6.00.
                Assert.Equal("12.44", p.Texto("txtEfectivo"));
                // F5 accepts.
                p.Tecla(Keys.F5);

                // The screen accepted the payments.
                Assert.True(p.Form.bancerrar);
                // The voucher's code, as read without its first character, is its authorisation.
                Assert.Equal("FPB-0001", p.Form.dtDatosFP.Select("ABREVIATURA = 'BON'")[0]["AUTORIZACION"]);
                // The rest, 12.44, is taken as cash.
                Assert.Equal("12.44", p.Form.dtFormasPago.Select("TipoPago = 'EFE'")[0]["valor_pagado"].ToString());
            }
            // On closing, the voucher is charged what it paid.
            Assert.Equal(4m, Convert.ToDecimal(BaseDatos.Consultar(Bdd, "SELECT saldo_bono FROM bon_detalle WHERE cod_bono_cab = 'FPB'").Rows[0][0]));
        }

        /// <summary>Pays 6.00 with the gift voucher 0001 of the campaign given, in force, worth 10.00 and managing its balance.</summary>
        static void PagarBono(Pantalla p, string campana)
        {
            // Clears the campaign's movements so each run starts with none.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM bon_kardex_bono WHERE cod_bono_cab = @p0", campana);
            // In force from yesterday to thirty days ahead, with maneja_saldo true.
            Fila("bon_cabecera", "cod_bono_cab", campana, "descripcion, nombre_bono, estado, fecha_desde, fecha_hasta, maneja_saldo",
                "BONOS FP", "BONO REGALO FP", "ACTIVO", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(30), true);
            // Voucher 0001, worth 10.00, its whole value still as balance.
            Fila("bon_detalle", "cod_bono_cab", campana, "cod_bono, valor_bono, saldo_bono, estado", "0001", 10m, 10m, "ACTIVO");
            // F11 opens the voucher payment.
            p.Tecla(Keys.F11);
            // The reader's code, its first character dropped.
            p.Escribir("txtCodBono", "%" + campana + "-0001");
            // Enter on the code loads the voucher.
            p.Enter("txtCodBono");
            // 6.00 of its balance is used.
            p.Escribir("txtValorBonoPagar", "6");
            // F9 adds the voucher as a payment.
            p.Tecla(Keys.F9);
        }
        /// <summary>
        /// Whatever is left as cash for a discount-card customer is charged to the cash quota.
        /// </summary>
        [Fact]
        public void CupoEfectivo_ElRestoEnEfectivoSeCargaAlCupo()
        {
            // A customer with the discount card: 50.00 of cash quota, 20.00 of it used.
            const string conTarjeta = "1790033333001";
            // id_cliente 9901 joins the customer to its quota row.
            Fila("tbl_clientes", "numero_idcliente", conTarjeta, "compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial, id_cliente",
                "002", "R", "CLIENTE CON TARJETA FP", 1, "", "N", 9901);
            // 50.00 authorised, 20.00 used.
            Fila("tbl_clientes_cupos_totales", "id_cliente", 9901, "cct_monto_autorizado_efectivo, cct_monto_utilizado_efectivo", 50m, 20m);
            // The first argument "tarjeta" opens the screen for a discount-card sale.
            using (Pantalla p = new Pantalla("tarjeta", conTarjeta, "FP01", "2", "FP02", "1"))
            {
                // 50.00 − 20.00.
                Assert.Equal("30.00", p.Texto("txtSaldoEfectivo"));
                // The voucher comes from its own campaign FPE, so the FPB voucher test's balance
                // is not touched.
                PagarBono(p, "FPE");
                // F5 accepts.
                p.Tecla(Keys.F5);

                // The rest, 12.44, is taken as cash and charged to the quota.
                Assert.True(p.Form.bancerrar);
                // dtFacturasCupoEfectivo holds the charge to the quota.
                DataRow cargo = p.Form.dtFacturasCupoEfectivo.Rows[0];
                // The charge is made to the discount-card customer.
                Assert.Equal(conTarjeta, cargo["numero_idcliente"]);
                // 18.44 − 6.00 of voucher.
                Assert.Equal(12.44m, Convert.ToDecimal(cargo["fce_valor_cupo"]));
            }
        }
        /// <summary>The payment screen as the start builds it (Ventana).</summary>
        sealed class Pantalla : Ventana<frmFormasPago>
        {
            /// <summary>
            /// Prepends "FormasPago" to the given arguments. An optional mode word comes first,
            /// then the customer and the code/quantity pairs.
            /// </summary>
            public Pantalla(params string[] argumentos) : base("FormasPago", argumentos) { }
        }
    }
}
