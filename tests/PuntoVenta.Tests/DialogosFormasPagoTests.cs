/*
 * Opens the payment-side dialogs and classes of FormasPago the way the start does: Dialogo or
 * Ventana gets a screen name and the sale's arguments. The tests check what each one hands back:
 * public fields, result tables, messages shown and dialogs opened. The constructor seeds two
 * customers and two articles before every test. Helpers add card plans, withholding rules, doctors
 * and saved prescriptions only where a test needs them, and the withholding rules are deleted in
 * finally blocks. A few classes are used without a dialog: the card terminal ProcesarTarjeta,
 * ConvenioWebs, clsDistrDescuentos, and frmMedico built directly from an order table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FormasPago;
using Xunit;

namespace PuntoVenta.Tests
{
    /// <summary>
    /// 016's other dialogs and libraries, each opened as the start opens it (PuntoVenta Retencion, Medico, DeslizarTarjeta,
    /// TarjetaEfectivo ... on the sale it builds) and driven by its keys, on rows of their own; what is checked is what the
    /// dialog hands back to its caller.
    /// </summary>
    [Collection("BaseDatos")]
    public class DialogosFormasPagoTests
    {
        /// <summary>
        /// Database name handed to every Fila and most BaseDatos calls here. The bank is also
        /// written to EasyContabilidad.
        /// </summary>
        const string Bdd = "EasyGestionEmpresarial";
        /// <summary>
        /// Cliente is a thirteen-digit company RUC and Persona a ten-digit cédula. Both are
        /// internal so other test classes can build the same sales.
        /// </summary>
        internal const string Cliente = "1790077777001", Persona = "1712345675";

        public DialogosFormasPagoTests()
        {
            // xUnit builds a new instance for each test, so the sale's rows are written again
            // every time.
            DatosDeLaVenta();
        }

        /// <summary>The customers and articles of the sales these tests build (PromocionesTests' too).</summary>
        internal static void DatosDeLaVenta()
        {
            // Company customer, id_cliente 9102, type R, not a special taxpayer, with an empty
            // group.
            Fila("tbl_clientes", "numero_idcliente", Cliente, "id_cliente, compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                9102, "002", "R", "DISTRIBUIDORA DIALOGO S.A.", 1, "", "N");
            // Person customer, id_cliente 9101, type C. The cash-quota test keys its row by this
            // id.
            Fila("tbl_clientes", "numero_idcliente", Persona, "id_cliente, compania, tipo_idcliente, nombre_razon, estatus, numeroid_grupo, contribuyente_especial",
                9101, "002", "C", "JUAN PEREZ DIALOGO", 1, "", "N");
            Fila("tbl_unidadmedida", "idunidadmedida", "DLU", "unidadmedida, abreviatura", "UNIDAD", "UN");
            Fila("tbl_clases", "clase", "DL", "descripcion", "DIALOGOS");
            // DL01 a controlled drug, 30 units a box at 15.00 the box, without VAT; DL02 at 10.00 with VAT.
            Articulo("DL01", "CLONAZEPAM DL X 30", 30, "N", "S", 15m);
            // DL02 carries iva S, so 10.00 becomes 11.20, the card amount typed in the Medianet
            // test.
            Articulo("DL02", "CREMA DL 50G", 1, "S", "N", 10m);
        }

        /// <summary>
        /// Every seed row goes to the sales database through BaseDatos.FilaEn, keyed by clave and
        /// valorClave, with the columns and values paired in order.
        /// </summary>
        static void Fila(string tabla, string clave, object valorClave, string columnas, params object[] valores)
        {
            BaseDatos.FilaEn(Bdd, tabla, clave, valorClave, columnas, valores);
        }


        /// <summary>
        /// Like the article helper of the cash tests, plus the psychotropic flag. Prices are per
        /// box for branch 003 and company 002.
        /// </summary>
        static void Articulo(string codigo, string descripcion, int valorPos, string iva, string psicotropico, decimal precio)
        {
            Fila("tbl_articulos", "codigo", codigo, "descripcion, clase, linea, UNIDAD_POS, valor_POS, iva, es_psicotropico, compania",
                descripcion, "DL", 91, "DLU", valorPos, iva, psicotropico, "002");
            Fila("TBL_PRECIOS_SUCURSALES", "COD_ARTICULO", codigo, "COMPANIA, SUCURSAL, PRECIO_ACT, PRECIO_FACTOR, DSC_APLICADO, ENVIO_POS",
                "002", "003", precio, 1, 0, "S");
        }

        [Fact]
        public void ClientesFacturacion_ElClienteDeSuCedula_YSinCedulaNoSeAcepta()
        {
            // Without a cédula the start hands in consumer final, as the invoice screen does: a mistyped cédula is refused.
            using (Dialogo d = new Dialogo("ClientesFacturacion"))
            {
                // A mistyped cédula is refused at Enter with a message.
                d.Escribir("txtcedula", "1710034066");
                d.Enter("txtcedula");
                Assert.Contains(d.Mensajes, m => m.Contains("Cédula ingresado es incorrecto"));
                // F5 still fails, now because the box holds no cédula.
                d.Tecla(Keys.F5);
                Assert.False(((frmClientesFacturacion)d.Form).Aceptar);
                Assert.Contains(d.Mensajes, m => m.Contains("Ingrese una Cédula"));
            }
            // With Persona passed in, the dialog opens already holding that customer, so F5 alone
            // accepts it.
            using (Dialogo d = new Dialogo("ClientesFacturacion", Persona))
            {
                d.Tecla(Keys.F5);
                frmClientesFacturacion clientes = (frmClientesFacturacion)d.Form;
                Assert.True(clientes.Aceptar);
                // dtClientes carries the accepted customer back to the caller.
                Assert.Equal("JUAN PEREZ DIALOGO", clientes.dtClientes.Rows[0]["nombre_razon"]);
            }
        }

        [Fact]
        public void ClientesFacturacion_EnterEnAceptarSinCedula_SigueAbiertoParaCorregir()
        {
            using (Dialogo d = new Dialogo("ClientesFacturacion"))
            {
                // Enter on the accept button with no cédula: the cashier is told, and the dialog stays to type it.
                Dialogo.Tecla(d.Control<Control>("btnAceptar"), Keys.Enter);
                d.Esperar();
                Assert.Contains(d.Mensajes, m => m.Contains("Ingrese una Cédula"));
                // The refusal neither disposed nor hid the form, so the cashier can still type the
                // cédula.
                Assert.False(d.Form.IsDisposed);
                Assert.True(d.Form.Visible);
                Assert.False(((frmClientesFacturacion)d.Form).Aceptar);
            }
        }

        // The bank DL9 issues the card DLV in current credit (one month) and deferred (3 to 12 months, every 3).
        static void PlanesTarjeta()
        {
            // The bank is written in both the sales and the accounting databases.
            Fila("BCO_BANCO", "banco", "DL9", "descripcion", "BANCO DIALOGO");
            BaseDatos.FilaEn("EasyContabilidad", "bco_banco", "banco", "DL9", "descripcion", "BANCO DIALOGO");
            // Card DLV with forma_pago 3, no commission and no expiry term.
            Fila("tbl_tarjetas", "tarjeta", "DLV", "nombre, forma_pago, porcentaje_comision, codigo_alterno, plazo_vencimiento", "TARJETA DIALOGO", 3, 0, "DLV", 0);
            Fila("VTC_TipoCredito", "tipo_credito", "D1", "descripcion, codigo_medianet", "CORRIENTE DL", "00");
            Fila("VTC_TipoCredito", "tipo_credito", "D2", "descripcion, codigo_medianet", "DIFERIDO DL", "02");
            // DL9's earlier plans are deleted first, so each call leaves exactly the two plans
            // below.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM VTC_Frecuencia_Pago WHERE Banco_Emisor = @p0", "DL9");
            // Each plan is Codigo_MediaNet, Inicio, Limite, Peridocidad. 00 runs from 1 to 1
            // month; 02 runs from 3 to 12 in steps of 3, offering 3, 6, 9 and 12.
            foreach (object[] plan in new[] { new object[] { "00", 1, 1, 1 }, new object[] { "02", 3, 12, 3 } })
                BaseDatos.Ejecutar(Bdd, "INSERT INTO VTC_Frecuencia_Pago (Banco_Emisor, Financiadora, Codigo_MediaNet, codigo_Financiadora, Inicio, Limite, Peridocidad, Estado)"
                    + " VALUES ('DL9', 'DLV', @p0, 'DLV', @p1, @p2, @p3, 'A')", plan);
        }

        /// <summary>
        /// Finds the row whose Codigo_MediaNet matches in the combo's bound table and selects that
        /// index. FindIndex gives −1 when none matches, which leaves nothing selected.
        /// </summary>
        static void ElegirCredito(Dialogo d, string codigoMedianet)
        {
            ComboBox tipos = d.Control<ComboBox>("cbotipocredito");
            tipos.SelectedIndex = Array.FindIndex(((DataTable)tipos.DataSource).Select(), t => t["Codigo_MediaNet"].ToString() == codigoMedianet);
            // Lets the selection's handlers run before the caller reads or sets cboplazo.
            d.Esperar();
        }

        [Fact]
        public void DeslizarTarjeta_DiferidoDelEmisorASeisMeses()
        {
            PlanesTarjeta();
            using (Dialogo d = new Dialogo("DeslizarTarjeta", "DLV"))
            {
                // Choosing 02 offers the deferred terms, and 6 is one of 3, 6, 9 and 12.
                ElegirCredito(d, "02");
                d.Control<ComboBox>("cboplazo").SelectedItem = 6;
                d.Tecla(Keys.F5);

                frmDeslizarTarjeta tarjeta = (frmDeslizarTarjeta)d.Form;
                // procesocorrecto and the public fields carry the bank, card, credit type and term
                // back to the caller. The term comes back as the string "6".
                Assert.True(tarjeta.procesocorrecto);
                Assert.Equal("DL9", tarjeta.banco);
                Assert.Equal("DLV", tarjeta.tarjeta);
                Assert.Equal("02", tarjeta.tipo_creditoswitch);
                Assert.Equal("6", tarjeta.plazoCredito);
            }
        }

        [Fact]
        public void DeslizarTarjeta_DiferidoSinPlazo_NoSeAcepta()
        {
            PlanesTarjeta();
            using (Dialogo d = new Dialogo("DeslizarTarjeta", "DLV"))
            {
                ElegirCredito(d, "02");
                // Clearing the term after choosing a deferred type makes F5 refuse.
                d.Control<ComboBox>("cboplazo").SelectedIndex = -1;
                d.Tecla(Keys.F5);

                Assert.False(((frmDeslizarTarjeta)d.Form).procesocorrecto);
                // The message list holds exactly "Escoja el Plazo".
                Assert.Contains("Escoja el Plazo", d.Mensajes);
            }
        }

        [Fact]
        public void DeslizarTarjeta_EmisorSinTiposDeCredito_SeCierraSinElegir()
        {
            // The card's issuer DLX has no credit types in force: the cashier is told and the dialog closes, choosing nothing.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM VTC_Frecuencia_Pago WHERE Financiadora = 'DLX'");
            string escrito = Ventana<Form>.DesdeElInicio(null, d => { }, "DeslizarTarjeta", "DLX");
            // The start writes nothing for this dialog, so the returned text is empty once
            // trimmed.
            Assert.Equal("", escrito.Trim());
        }

        [Fact]
        public void FormasPago_TarjetaDeslizadaAutorizadaPorMedianet()
        {
            // DLV's cards (BIN 411111) go through Medianet, the switch of this office and till.
            PlanesTarjeta();
            // BIN range 41111100 to 41111199 routes DLV cards to the switch named in the row.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM VTC_Bines WHERE CodigoFinanciadora = 'DLV'");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO VTC_Bines (BinDesde, BinHasta, CodigoFinanciadora, switch) VALUES (41111100, 41111199, 'DLV', 'MEDIANET')");
            BaseDatos.Ejecutar(Bdd, "DELETE FROM DF_PARAMETROSCOMPANIA WHERE oficina = '001'");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO DF_PARAMETROSCOMPANIA (Compania, oficina, mid, fecha_vigencia, ipservidor, puerto, timeout, grabalogtransaccion, grabalogmsg) "
                + "VALUES ('002', '001', 'MIDDL001', @p0, '127.0.0.1', 8071, 5000, 0, 0)", DateTime.Now.AddYears(1));
            BaseDatos.Ejecutar(Bdd, "DELETE FROM DF_PARAMETROSCAJA WHERE oficina = '001' AND caja = '001'");
            // Till 001 of office 001 gets terminal id TIDDL001, the terminal value queried below.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO DF_PARAMETROSCAJA (oficina, caja, tid) VALUES ('001', '001', 'TIDDL001')");
            // Earlier frames of this terminal are deleted, so the query below finds only this
            // payment's.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM md_TRAMAS WHERE terminal = 'TIDDL001'");
            // From the start, in the pharmacy's culture: the card's expiry (YY/MM) is read day first.
            frmFormasPago pago = null;
            List<string> dialogos = null;
            // The first delegate is given each dialog opened on the way and presses F5 on it;
            // frmDeslizarTarjeta is among them. The second delegate drives the payment screen.
            Ventana<frmFormasPago>.DesdeElInicio(f => Ventana<Form>.Tecla(f, Keys.F5), d =>
            {
                pago = d.Form;
                dialogos = d.Dialogos;
                // F6 chooses payment by card.
                d.Tecla(Keys.F6);
                // 11.20m.ToString() follows the current culture, so the amount is typed with that
                // culture's decimal separator.
                d.Escribir("txtvalortarjeta", 11.20m.ToString());
                d.Enter("txtvalortarjeta");
                // The card's two tracks are typed one after the other, each followed by Enter.
                d.Escribir("txtNoTarjeta", "%B4111111111111111^PEREZ/JUAN^2912101000000000?");
                d.Enter("txtNoTarjeta");
                d.Escribir("txtNoTarjeta", ";4111111111111111=29121010000?");
                d.Enter("txtNoTarjeta");
                // If the screen did not close, the failure shows every message it gave.
                Assert.True(pago.bancerrar, string.Join(" | ", d.Mensajes));
            }, "FormasPago", Persona, "DL02", "1");

            Assert.Contains("frmDeslizarTarjeta", dialogos);
            // Reads the approved frame, response code 00, of this terminal.
            DataRow trama = BaseDatos.Consultar(Bdd, "SELECT autorizacion, monto FROM md_TRAMAS WHERE terminal = 'TIDDL001' AND codigo_respuesta = '00'").Rows[0];
            // 11.20 is sent as 1120 cents padded to twelve digits.
            Assert.Equal("000000001120", trama["monto"].ToString());
            DataRow tarjeta = pago.dtDatosFP.Select("ABREVIATURA = 'TAR'")[0];
            // The payment row in dtDatosFP carries the same authorisation as the saved frame,
            // together with bank DL9 and the switch name.
            Assert.Equal(trama["autorizacion"], tarjeta["AUTORIZACION"]);
            Assert.Equal("DL9", tarjeta["CODIGOBANCO"]);
            Assert.Equal("MEDIANET", tarjeta["CUENTA"].ToString().Trim());
            Assert.Equal(11.20m, Convert.ToDecimal(pago.dtVoucher.Rows[0]["VALOR_COMPRA"]));
        }

        [Fact]
        public void ProcesarTarjeta_DataFastAutorizaPorLaCarpetaCompartida()
        {
            // Till 016 of this office at the DataFast terminal, through the folder shared with it.
            string oficina = System.Configuration.ConfigurationManager.AppSettings["Oficina"];
            // Till 016 of that office gets terminal id TID00016, and its earlier frames are
            // deleted.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM DF_PARAMETROSCAJA WHERE oficina = @p0 AND caja = '016'", oficina);
            BaseDatos.Ejecutar(Bdd, "INSERT INTO DF_PARAMETROSCAJA (oficina, caja, tid) VALUES (@p0, '016', 'TID00016')", oficina);
            BaseDatos.Ejecutar(Bdd, "DELETE FROM DF_TRAMAS WHERE terminal_id = 'TID00016'");
            FormasPago.Clases.ProcesarTarjeta terminal = new FormasPago.Clases.ProcesarTarjeta(oficina, "016",
                System.Configuration.ConfigurationManager.AppSettings["CarpetaDataFast"], "LOCAL", null);

            // The tracks go as a three-element array with the amount 12.50 and further fixed
            // arguments. Row 0 of the returned table is the authorisation.
            DataRow pago = terminal.Requerimiento_autorizacion(new[] { "%B4111111111111111^PEREZ/JUAN^2912101000000000?", ";4111111111111111=29121010000?", "" },
                "12.50", "00", "0", "1.34", "123").Rows[0];
            // A six-digit authorisation whose first digit is not zero.
            Assert.Matches("^[1-9][0-9]{5}$", pago["numero_autorizacion"].ToString());
            // The card number comes back masked, keeping the first six and the last four digits.
            Assert.Equal("411111XXXXXX1111", pago["numero_tarjeta"]);
            Assert.Equal(12.50m, Convert.ToDecimal(pago["total"]));
            // The request the terminal was sent, and its answer, are kept.
            DataTable tramas = BaseDatos.Consultar(Bdd, "SELECT valor, numero_autorizacion FROM DF_TRAMAS WHERE terminal_id = 'TID00016' ORDER BY numero_autorizacion");
            // 12.50 is kept as 1250 cents padded to twelve digits.
            Assert.Equal("000000001250", tramas.Rows[0]["valor"].ToString());
            // Sorted by authorisation number, the last frame holds the number that was returned.
            Assert.Equal(pago["numero_autorizacion"].ToString(), tramas.Rows[tramas.Rows.Count - 1]["numero_autorizacion"].ToString());
        }

        // The withholding rules for customers that neither export nor are special taxpayers: 1 % of the goods, 30 % of their VAT
        // (taken away after each test: they apply to every such customer, other tests' too).
        static void QuitarReglasRetencion()
        {
            // Removes only this class's two rules, so the retention tests leave no rule behind for
            // other tests.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM GE_PAR_ComprobantesRetencion WHERE pcr_codigo IN ('DLF', 'DLI')");
        }

        static void ReglasRetencion()
        {
            // The only rules in force (every rule in force applies).
            BaseDatos.Ejecutar(Bdd, "DELETE FROM GE_PAR_ComprobantesRetencion");
            // DLF withholds 1 % of the goods at source.
            Fila("GE_PAR_ComprobantesRetencion", "pcr_codigo", "DLF", "pcr_tipo, pcr_impuesto, pcr_porcentaje, pcr_cuenta_contable, pcr_aplica_pos, pcr_exportador, pcr_contribuyente_especial",
                "Bien", "Fuente", 1, "1.1.3.01", "S", false, false);
            // DLI withholds 30 % of the goods' VAT.
            Fila("GE_PAR_ComprobantesRetencion", "pcr_codigo", "DLI", "pcr_tipo, pcr_impuesto, pcr_porcentaje, pcr_cuenta_contable, pcr_aplica_pos, pcr_exportador, pcr_contribuyente_especial",
                "Bien", "IVA", 30, "1.1.3.02", "S", false, false);
        }

        [Fact]
        public void Retencion_FisicaSobreBienesYSuIva()
        {
            ReglasRetencion();
            // The finally removes the rules even when an assertion fails.
            try
            {
                // Two units of DL02: 20.00 of goods and 2.40 of VAT.
                using (Dialogo d = new Dialogo("Retencion", Cliente, "DL02", "2"))
                {
                    // 1 % of 20.00 and 30 % of its 2.40 of VAT.
                    Assert.Equal("0.92", d.Texto("txtValorRet"));
                    // Ticking chxFisica asks for a paper receipt's number and authorisation.
                    d.Control<CheckBox>("chxFisica").Checked = true;
                    // The paper receipt's number typed as it is printed: the box keeps its digits.
                    d.Teclear("txtNoRet", "001-002-000000123");
                    d.Escribir("txtautorizacionret", "1234567890");
                    d.Tecla(Keys.F5);

                    frm_retencion retencion = (frm_retencion)d.Form;
                    Assert.True(retencion.bien);
                    // numRetencion keeps only the last nine digits, 000000123.
                    Assert.Equal("000000123", retencion.numRetencion);
                    DataTable filas = retencion.dtDatosRetencion;
                    Assert.Equal(2, filas.Rows.Count);
                    Assert.Equal(0.20m, Convert.ToDecimal(filas.Select("pcr_codigo = 'DLF'")[0]["dr_valor_retencion"]));
                    Assert.Equal(0.72m, Convert.ToDecimal(filas.Select("pcr_codigo = 'DLI'")[0]["dr_valor_retencion"]));
                    // dr_numero_retencion joins the first two groups and keeps the dash before the
                    // sequence: 001002-000000123.
                    Assert.Equal("001002-000000123", filas.Rows[0]["dr_numero_retencion"]);
                    // F marks the receipt as physical.
                    Assert.Equal("F", filas.Rows[0]["dr_tipo_comprobante"]);
                }
            }
            finally
            {
                QuitarReglasRetencion();
            }
        }

        [Fact]
        public void Retencion_NumeroCorto_NoSeAcepta()
        {
            ReglasRetencion();
            try
            {
                using (Dialogo d = new Dialogo("Retencion", Cliente, "DL02", "2"))
                {
                    d.Control<CheckBox>("chxFisica").Checked = true;
                    // Eleven digits, written with no key events, are refused as too short.
                    d.Escribir("txtNoRet", "00100200012");
                    d.Escribir("txtautorizacionret", "1234567890");
                    d.Tecla(Keys.F5);

                    Assert.False(((frm_retencion)d.Form).bien);
                    Assert.Contains(d.Mensajes, m => m.StartsWith("Ingrese el Nro. Correcto de Retención"));
                    // The dialog stays open so the number can be corrected.
                    Assert.True(d.Form.Visible);
                }
            }
            finally
            {
                QuitarReglasRetencion();
            }
        }

        // A general practitioner of Quito.
        static void Medicos()
        {
            // Specialty 901, zone DZ and city DC, to which doctor M901 refers.
            Fila("pv_medicosespecialidad", "mesp_id", 901, "mesp_codigo", "MEDICINA GENERAL");
            Fila("tbl_zona", "zona", "DZ", "descripcion", "PICHINCHA");
            Fila("tbl_ciudad", "ciudad", "DC", "descripcion", "QUITO");
            Fila("pv_medicos", "med_codigo", "M901", "med_tipo_idmedico, med_numero_idmedico, med_nombres, mesp_id, zona, ciudad",
                "C", "1799999999", "DR. DIALOGO PRUEBA", 901, "DZ", "DC");
        }

        [Fact]
        public void Medico_GenericoBuscadoPorSuNombre()
        {
            Medicos();
            using (Dialogo d = new Dialogo("Medico", Persona, "DL02", "1"))
            {
                // Only part of the doctor's name is typed.
                d.Teclear("txtCod", "DIALOGO");
                d.Enter("txtCod");
                Assert.Equal("DR. DIALOGO PRUEBA", d.Texto("txtNombres"));
                d.Tecla(Keys.F5);

                frmMedico medico = (frmMedico)d.Form;
                Assert.True(medico.Aceptar);
                DataRow receta = medico.DtResultado.Rows[0];
                Assert.Equal("M901", receta["CODIGO_MEDICO"]);
                Assert.Equal("MEDICINA GENERAL", receta["ESPECIALIDAD"]);
                // Opened without the psicotropico argument, the prescription is recorded with
                // doctor type GENERICO.
                Assert.Equal("GENERICO", receta["TIPOMEDICO"]);
            }
        }

        [Fact]
        public void Medico_ElegidoEnLaListaConEnter()
        {
            // Two doctors whose names hold the text typed: the chooser lists them, and the cashier takes one with Enter, once.
            Medicos();
            // Two more doctors whose names contain the ELEGID typed below, so the lookup must open
            // the chooser.
            Fila("pv_medicos", "med_codigo", "M902", "med_tipo_idmedico, med_numero_idmedico, med_nombres, mesp_id, zona, ciudad",
                "C", "1799999998", "DRA. ELEGIDA PRIMERA", 901, "DZ", "DC");
            Fila("pv_medicos", "med_codigo", "M903", "med_tipo_idmedico, med_numero_idmedico, med_nombres, mesp_id, zona, ciudad",
                "C", "1799999997", "DR. ELEGIDO SEGUNDO", 901, "DZ", "DC");
            // Counts how many times the chooser shows again after the choice.
            int otraVez = 0;
            using (Dialogo d = new Dialogo("Medico", Persona, "DL02", "1"))
            {
                d.Dialogo = lista =>
                {
                    // If the list becomes visible again, the count goes up and BeginInvoke closes
                    // it after the current message, so the test is not left waiting on it.
                    lista.VisibleChanged += (s, e) => { if (lista.Visible) { otraVez++; lista.BeginInvoke((Action)lista.Close); } };
                    DataGridView medicos = lista.Controls.OfType<DataGridView>().Single();
                    // The row is picked by its med_codigo cell, so it does not depend on the order
                    // of the list.
                    medicos.CurrentCell = medicos.Rows.Cast<DataGridViewRow>().Single(f => f.Cells["med_codigo"].Value.ToString() == "M903").Cells[0];
                    ProgramaTests.Pulsar(medicos, Keys.Enter);
                    // Waits up to 50 rounds for the list to hide after the Enter.
                    for (int i = 0; i < 50 && lista.Visible; i++)
                        d.Esperar();
                };
                d.Teclear("txtCod", "ELEGID");
                d.Enter("txtCod");

                // Exactly one chooser was opened.
                Assert.Equal(new[] { "frmBuscarMedico" }, d.Dialogos);
                Assert.Equal("DR. ELEGIDO SEGUNDO", d.Texto("txtNombres"));
                // The chooser never showed again after the choice.
                Assert.Equal(0, otraVez);
            }
        }

        // Persona's saved prescription serie of M901, dated today: 3 boxes of DL01, 1 already invoiced, 2 left.
        static void RecetaGuardada(string serie)
        {
            // The header and detail rows are deleted before they are inserted, so the same serie
            // can be written again every test.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_CABECERA_SALDOS WHERE SERIE_RECETA = @p0", serie);
            BaseDatos.Ejecutar(Bdd, "INSERT INTO PV_CABECERA_SALDOS (SERIE_RECETA, NUMERO_IDCLIENTE, NOMBRE_MEDICO, CODIGO_MEDICO, ESPECIALIDAD, NUMERO_INH,"
                + " DIRECCION_MEDICO, TELEFONO_MEDICO, FECHA_RECETA) VALUES (@p0, @p1, 'DR. DIALOGO PRUEBA', 'M901', 'MEDICINA GENERAL', @p2, 'AV. DIALOGO 1', '022222222', @p3)",
                serie, Persona, "INH-" + serie, DateTime.Today);
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_SALDOS_RECETA WHERE SERIE_RECETA = @p0", serie);
            // ENTEROS_RECETA 3, ENTEROS_FACTURA 1 and ENTEROS_SALDOS 2, with VALOR_POS 30 units a
            // box.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO PV_SALDOS_RECETA (SERIE_RECETA, ITEM, CODIGO, DESCRIPCION, ENTEROS_RECETA, FRACCION_RECETA, ENTEROS_FACTURA, FRACCION_FACTURA,"
                + " ENTEROS_SALDOS, FRACCION_SALDOS, UNIDAD_POS, VALOR_POS, NUMERO_IDCLIENTE) VALUES (@p0, 1, 'DL01', 'CLONAZEPAM DL X 30', 3, 0, 1, 0, 2, 0, 'DLU', 30, @p1)", serie, Persona);
        }

        [Fact]
        public void Medico_RecetaGuardadaElegidaConF3_PasaASusSaldos()
        {
            // Two saved prescriptions; in the list, sorted by serie from Z to A, the cashier takes R-DL2 with Enter.
            Medicos();
            RecetaGuardada("R-DL2");
            RecetaGuardada("R-DL4");
            string serie = null, estado = null, saldo = null;
            bool recetadoBloqueado = false;
            // psicotropico goes ahead of the customer and the sale, which is one box of the
            // controlled DL01.
            using (Dialogo d = new Dialogo("Medico", "psicotropico", Persona, "DL01", "1"))
            {
                d.Dialogo = f =>
                {
                    // The first dialog is the saved-prescription chooser.
                    if (f is Generales.frmBuscarClientesRecetas)
                    {
                        DataGridView recetas = f.Controls.OfType<DataGridView>().Single();
                        // Sorted descending, R-DL4 comes before R-DL2, so the pick does not depend
                        // on the order the rows came in.
                        recetas.Sort(recetas.Columns["serie_receta"], System.ComponentModel.ListSortDirection.Descending);
                        recetas.CurrentCell = recetas.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["serie_receta"].Value.ToString() == "R-DL2").Cells[0];
                        Ventana<Form>.Tecla(recetas, Keys.Enter);
                    }
                    // The same handler then gets the balances form.
                    frmSaldosRecetas saldos = f as frmSaldosRecetas;
                    if (saldos == null)
                        return;
                    // Its balances, once loaded: a saved prescription's prescribed quantities are not to be changed.
                    PropertyInfo cargada = typeof(Form).GetProperty("IsLoaded", BindingFlags.NonPublic | BindingFlags.Instance);
                    for (int i = 0; i < 50 && !(bool)cargada.GetValue(saldos); i++)
                        d.Esperar();
                    serie = saldos.DtCabRecetas.Rows[0]["SERIE_RECETA"].ToString();
                    estado = saldos.Estado;
                    // Of the 2 boxes left, the 1 box of this sale leaves 1.
                    saldo = saldos.DtDetRecetas.Select("CODIGO = 'DL01'")[0]["ENTEROS_SALDOS"].ToString();
                    recetadoBloqueado = saldos.dgDetalle.Columns["cantidad"].ReadOnly;
                };
                // F3 opens the search for saved prescriptions.
                d.Tecla(Keys.F3);

                // The chooser comes first, then the balances form.
                Assert.Equal(new[] { "frmBuscarClientesRecetas", "frmSaldosRecetas" }, d.Dialogos);
                Assert.Equal("R-DL2", serie);
                Assert.Equal("MODIFICAR", estado);
                Assert.Equal("1", saldo);
                Assert.True(recetadoBloqueado);
            }
        }

        [Fact]
        public void Medico_RecetaGuardadaTecleadaConEnter_TraeSuMedico()
        {
            Medicos();
            RecetaGuardada("R-DL6");
            using (Dialogo d = new Dialogo("Medico", "psicotropico", Persona, "DL01", "1"))
            {
                // Typing the serie and pressing Enter loads the saved header into the form's
                // boxes.
                d.Escribir("txtNumReceta", "R-DL6");
                d.Enter("txtNumReceta");

                Assert.Equal("M901", d.Texto("txtCod"));
                Assert.Equal("DR. DIALOGO PRUEBA", d.Texto("txtNombres"));
                // The INH value is the one stored with that serie.
                Assert.Equal("INH-R-DL6", d.Texto("txtInh"));
                Assert.Equal("AV. DIALOGO 1", d.Texto("txtDireccion"));
            }
        }

        [Fact]
        public void Medico_PsicotropicoSinReceta_PideLosCampos()
        {
            Medicos();
            using (Dialogo d = new Dialogo("Medico", "psicotropico", Persona, "DL01", "1"))
            {
                d.Escribir("txtCod", "DIALOGO");
                d.Enter("txtCod");
                // A controlled drug with only the doctor filled is refused.
                d.Tecla(Keys.F5);

                Assert.False(((frmMedico)d.Form).Aceptar);
                Assert.Contains(d.Mensajes, m => m.StartsWith("Ingrese los campos Requeridos"));

                // All but the doctor's INH: still asked for.
                d.Escribir("txtNumReceta", "R-DL8");
                d.Escribir("txtTelefono", "022222222");
                d.Escribir("txtDireccion", "AV. DIALOGO 1");
                // The messages are cleared, so the next check sees only what the second F5 gave.
                d.Mensajes.Clear();
                d.Tecla(Keys.F5);

                Assert.False(((frmMedico)d.Form).Aceptar);
                // That F5 gives exactly one message.
                Assert.Equal(new[] { "Ingrese los campos Requeridos!!! " }, d.Mensajes);
            }
        }

        [Fact]
        public void Medico_PedidoConRecetaDeHaceCincoDias_AbreConSuFecha()
        {
            // An order's psychotropic prescription, dated before the three days that the date picker offers.
            DataTable pedido = new DataTable();
            // The order table's text columns; fecha_receta alone is typed DateTime.
            foreach (string columna in new[] { "codigo_medico", "nombre_medico", "especialidad", "TIPO_MEDICO", "direccion_medico", "telefono_medico", "numero_inh", "serie_receta" })
                pedido.Columns.Add(columna);
            pedido.Columns.Add("fecha_receta", typeof(DateTime));
            // Five days back from today.
            DateTime fecha = DateTime.Today.AddDays(-5);
            pedido.Rows.Add("M901", "DR. DIALOGO PRUEBA", "MEDICINA GENERAL", "PSICOTROPICO", "AV. DIALOGO 1", "022222222", "INH-1", "R-DL9", fecha);
            // The form is built directly with the order table, so the date comes from that row and
            // not from typing.
            using (frmMedico medico = new frmMedico(new DataTable(), new DataGridView(), null, pedido, null, "LOCAL", null, "FARMACIA", "usuario_demo",
                "001", "003", "", "", "002", "001", "", "1", "usuario_demo", "sa", "", "003", "USD", "127.0.0.1"))
            {
                // dtpFechaReceta is private and is read by reflection.
                DateTimePicker fechaReceta = (DateTimePicker)typeof(frmMedico).GetField("dtpFechaReceta", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(medico);
                Assert.Equal(fecha, fechaReceta.Value);
            }
        }

        [Fact]
        public void TarjetaEfectivo_CupoDelCliente()
        {
            // The customer may pay 300.00 in cash on credit and has used 120.00.
            Fila("tbl_clientes_cupos_totales", "id_cliente", 9101, "cct_monto_autorizado_efectivo, cct_monto_utilizado_efectivo", 300m, 120m);
            // The cédula and its type C go as the dialog's arguments.
            using (Dialogo d = new Dialogo("TarjetaEfectivo", Persona, "C"))
            {
                Assert.Equal("300.00", d.Texto("txtCupoEfectivo"));
                Assert.Equal("120.00", d.Texto("txtUsadoEfectivo"));
                // 300.00 − 120.00 = 180.00.
                Assert.Equal("180.00", d.Texto("txtSaldoEfectivo"));
            }
        }

        [Fact]
        public void SaldosRecetas_SaldoPendienteDeLaReceta()
        {
            // Prescription R-DL1 of the customer: 3 boxes of DL01, 1 already invoiced, 2 left.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_SALDOS_RECETA WHERE SERIE_RECETA = @p0", "R-DL1");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO PV_SALDOS_RECETA (SERIE_RECETA, ITEM, CODIGO, DESCRIPCION, ENTEROS_RECETA, FRACCION_RECETA, ENTEROS_FACTURA, FRACCION_FACTURA,"
                + " ENTEROS_SALDOS, FRACCION_SALDOS, UNIDAD_POS, VALOR_POS, NUMERO_IDCLIENTE) VALUES ('R-DL1', 1, 'DL01', 'CLONAZEPAM DL X 30', 3, 0, 1, 0, 2, 0, 'DLU', 30, @p0)", Persona);
            // The serie goes ahead of the customer and the sale of one DL01 box.
            using (Dialogo d = new Dialogo("SaldosRecetas", "R-DL1", Persona, "DL01", "1"))
            {
                DataGridView lineas = d.Control<DataGridView>("dgDetalle");
                Assert.Equal(1, lineas.Rows.Count);
                // The grid's first cell holds the article code.
                Assert.Equal("DL01", lineas.Rows[0].Cells[0].Value.ToString());
                d.Tecla(Keys.F5);

                frmSaldosRecetas saldos = (frmSaldosRecetas)d.Form;
                // After F5, MsgRecetas is CANCELAR and every controlled drug of the sale is marked
                // as entered.
                Assert.Equal("CANCELAR", saldos.MsgRecetas);
                Assert.True(saldos.sd_ingresa_todos_los_psico);
                DataRow linea = saldos.DtDetRecetas.Select("CODIGO = 'DL01'")[0];
                Assert.Equal("R-DL1", linea["SERIE_RECETA"].ToString());
                // The 2 boxes left less the 1 sold leaves 1.
                Assert.Equal(1, Convert.ToInt32(linea["ENTEROS_SALDOS"]));
            }
        }

        [Fact]
        public void SaldosRecetas_SaldoDeUnaUnidad_DejaLaFraccionDeLaRecetaEditable()
        {
            // Prescription R-DL5: 3 boxes and 1 unit of DL01 (30 units a box), 1 box already invoiced, 1 more in this sale:
            // 1 box and 1 unit left. Only an article sold by the unit (valor_pos 1) has its prescribed fraction locked.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_SALDOS_RECETA WHERE SERIE_RECETA = @p0", "R-DL5");
            // ENTEROS_SALDOS 2 and FRACCION_SALDOS 1, for an article of 30 units a box.
            BaseDatos.Ejecutar(Bdd, "INSERT INTO PV_SALDOS_RECETA (SERIE_RECETA, ITEM, CODIGO, DESCRIPCION, ENTEROS_RECETA, FRACCION_RECETA, ENTEROS_FACTURA, FRACCION_FACTURA,"
                + " ENTEROS_SALDOS, FRACCION_SALDOS, UNIDAD_POS, VALOR_POS, NUMERO_IDCLIENTE) VALUES ('R-DL5', 1, 'DL01', 'CLONAZEPAM DL X 30', 3, 1, 1, 0, 2, 1, 'DLU', 30, @p0)", Persona);
            using (Dialogo d = new Dialogo("SaldosRecetas", "R-DL5", Persona, "DL01", "1"))
            {
                DataGridView lineas = d.Control<DataGridView>("dgDetalle");
                Assert.Equal(1, lineas.Rows.Count);
                // UNIDADSALDOS shows "1".
                Assert.Equal("1", lineas.Rows[0].Cells["UNIDADSALDOS"].Value.ToString());
                // DL01 has VALOR_POS 30, so the fraction cell stays editable.
                Assert.False(lineas.Rows[0].Cells["fraccion"].ReadOnly);
            }
        }

        [Fact]
        public void SaldosRecetas_ArticuloElegidoPorNombreEnLaListaOrdenada()
        {
            // DLH3, controlled too, is found by the name it shares with DL01; the cashier sorts the chooser's list by name
            // (so that the rows no longer stand in the order they came) and double-clicks DLH3.
            Articulo("DLH3", "CLONAZEPAM DL GOTAS", 1, "N", "S", 8m);
            // DLH3 gets a principal, active barcode, whose earlier row is removed first.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM tbl_articulos_codigosbarra WHERE codigo = @p0", "DLH3");
            BaseDatos.Ejecutar(Bdd, "INSERT INTO tbl_articulos_codigosbarra (codigo, codigo_barra, es_principal, estado) VALUES ('DLH3', '7869813000035', 'S', 'A')");
            // No rows are left for serie R-DLH3, so the article has to be chosen in the form.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_SALDOS_RECETA WHERE SERIE_RECETA = @p0", "R-DLH3");
            using (Dialogo d = new Dialogo("SaldosRecetas", "R-DLH3", Persona, "DLH3", "2"))
            {
                d.Dialogo = elegir =>
                {
                    // The chooser's grid is the private dgArticulos field.
                    DataGridView lista = (DataGridView)elegir.GetType().GetField("dgArticulos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(elegir);
                    // Sorted so that DLH3 moves from where it came: last when it came first, first otherwise.
                    bool primeroDLH3 = ((DataTable)lista.DataSource).Rows[0]["codigo"].ToString() == "DLH3";
                    // Ascending by name puts CLONAZEPAM DL GOTAS before CLONAZEPAM DL X 30. If
                    // DLH3 came first, the descending sort moves it to the last row; otherwise the
                    // ascending sort moves it to row 0.
                    lista.Sort(lista.Columns["descripcion"], primeroDLH3 ? System.ComponentModel.ListSortDirection.Descending
                        : System.ComponentModel.ListSortDirection.Ascending);
                    int fila = primeroDLH3 ? lista.Rows.Count - 1 : 0;
                    lista.CurrentCell = lista.Rows[fila].Cells["descripcion"];
                    // The double click is raised with the grid's own column and row index, so it
                    // lands on DLH3 wherever the sort put it.
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(lista, new object[] { new DataGridViewCellEventArgs(lista.Columns["descripcion"].Index, fila) });
                };
                d.Escribir("txtCodigoBarra", "CLONAZEPAM DL");
                // The name is searched for at Enter, and the chooser opens.
                d.Enter("txtCodigoBarra");
                Assert.Contains("frm_BusqArt", d.Dialogos);
                Assert.Equal("CLONAZEPAM DL GOTAS", d.Texto("txtNombreArt"));
                // 2 whole boxes are prescribed.
                d.Escribir("txtEnteroReceta", "2");
                d.Enter("txtEnteroReceta");
                d.Tecla(Keys.F5);

                frmSaldosRecetas saldos = (frmSaldosRecetas)d.Form;
                Assert.Equal("CANCELAR", saldos.MsgRecetas);
                // The prescription's detail holds DLH3, the article picked in the sorted list.
                Assert.Equal("DLH3", saldos.DtDetRecetas.Rows[0]["CODIGO"].ToString());
            }
        }

        [Fact]
        public void ConvenioWebs_SaludRechazadaQuedaRegistrada()
        {
            // A company's RUC goes as the cédula in its first ten digits, which is none of the insurer's clients.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_AUTORIZACION_SALUD WHERE serie_factura = @p0", "001002-000000045");
            // Sends the company RUC with type R, together with user, office and invoice serie.
            string respuesta = new ConvenioWebs("LOCAL", null).validarClienteSalud(Cliente, "R", "1", "usuario_demo", "001", "001002-000000045");

            Assert.Equal("ERROR|La persona NO es cliente de Salud SA.", respuesta);
            DataTable registro = BaseDatos.Consultar(Bdd, "SELECT numero_idcliente, tipo_idcliente, estado, xml_enviado FROM PV_AUTORIZACION_SALUD WHERE serie_factura = @p0", "001002-000000045");
            Assert.Equal(1, registro.Rows.Count);
            // The log keeps the first ten digits of 1790077777001.
            Assert.Equal("1790077777", registro.Rows[0]["numero_idcliente"].ToString());
            // The type is logged as C, and the same ten digits are in the XML sent.
            Assert.Equal("C", registro.Rows[0]["tipo_idcliente"].ToString());
            Assert.Contains("<numero_idcliente>1790077777</numero_idcliente>", registro.Rows[0]["xml_enviado"].ToString());
        }

        [Fact]
        public void DistrDescuentos_DescuentoDeCabeceraPorLineas()
        {
            DataGridView detalle;
            // Persona's sale: DL02 20.00 with VAT and DL01 15.00 without, 35.00 in all.
            frmFormasPago pago = Pago(out detalle);
            // Only codes listed in this table take part in the distribution.
            DataTable cambiados = new DataTable();
            cambiados.Columns.Add("codigo");
            cambiados.Rows.Add("DL02");

            // 7.00 off the sale, DL02's share (20 of 35) taken from its line.
            FormasPago.Clases.clsDistrDescuentos distribucion = new FormasPago.Clases.clsDistrDescuentos();
            // 7 off the sale, with 12 passed as the last argument.
            distribucion.distValDesc(ref detalle, cambiados, 7m, 12m);

            // DL02's share is 7 × 20 / 35 = 4.
            Assert.Equal(4m, Convert.ToDecimal(detalle.Rows[0].Cells["vdescCab"].Value));
            // 20 − 4 = 16.
            Assert.Equal(16m, Convert.ToDecimal(detalle.Rows[0].Cells["vDescuento"].Value));
            Assert.Equal(4m, distribucion.TotalDescCabecera);
            Assert.Equal(16m, distribucion.SubtotalIva);
            // 16 × 1.12 + 15 = 17.92 + 15 = 32.92.
            Assert.Equal(32.92m, distribucion.ValorTotal);
            pago.Dispose();
        }

        /// <summary>The payment screen as the start opens it on Persona's sale, and its invoice grid as the screen got it:
        /// two boxes of DL02 (20.00 with VAT) and one of DL01 (15.00 without).</summary>
        internal static frmFormasPago Pago(out DataGridView detalle)
        {
            // Built through Program.CrearPantalla with the same arguments as the start.
            frmFormasPago pago = (frmFormasPago)Program.CrearPantalla("FormasPago", new[] { Persona, "DL02", "2", "DL01", "1" });
            // dgDetalle is private and is taken by reflection. The caller changes it by reference
            // through distValDesc.
            detalle = (DataGridView)typeof(frmFormasPago).GetField("dgDetalle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pago);
            return pago;
        }

        /// <summary>A dialog as the start builds it (Ventana).</summary>
        sealed class Dialogo : Ventana<Form>
        {
            /// <summary>
            /// Opens any screen by name. Form is the type parameter, so tests cast d.Form to the
            /// dialog they expect.
            /// </summary>
            public Dialogo(string pantalla, params string[] argumentos) : base(pantalla, argumentos) { }

            /// <summary>Types texto into the box key by key, as the keyboard does: each key goes through the box's KeyPress,
            /// and those that it does not drop are added.</summary>
            public void Teclear(string nombre, string texto)
            {
                TextBox caja = Control<TextBox>(nombre);
                foreach (char c in texto)
                {
                    KeyPressEventArgs tecla = new KeyPressEventArgs(c);
                    // OnKeyPress is protected, so it is called by reflection to raise the box's
                    // KeyPress handlers.
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(caja, new object[] { tecla });
                    // A handler that sets Handled drops the character.
                    if (!tecla.Handled)
                        caja.Text += c;
                }
                // Lets pending messages run before the caller reads the box or its neighbours.
                Esperar();
            }
        }
    }
}
