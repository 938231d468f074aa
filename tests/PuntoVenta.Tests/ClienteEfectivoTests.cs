/*
 * Drives the cash-payment dialog frmClienteEfectivo through Pantalla, which builds it from the
 * same arguments the program's start receives: the cédula, then article and quantity pairs. The
 * tests then type into its boxes and press its keys. xUnit runs the constructor before every test,
 * and it writes the shared customers, articles, branch prices and consumer-final bases again; each
 * test adds only the rows its case needs. The checks read what the dialog hands back to the
 * invoice screen (dtFormasPago, dtConvenioFact, dtFacturasCupoEfectivo, dtarticuloscanje), the
 * messages and dialogs it showed, or rows it wrote. The BaseDatos collection keeps these tests
 * from running in parallel with other classes that touch the same rows.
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
    /// 016's cash-payment dialog, opened as the start opens it (PuntoVenta ClienteEfectivo cliente articulo cantidad ...)
    /// and driven by its keys, each job on rows of its own; what is checked is what the dialog hands back to the invoice
    /// screen (its payment tables) or writes.
    /// </summary>
    [Collection("BaseDatos")]
    public class ClienteEfectivoTests
    {
        /// <summary>
        /// Database name handed to every BaseDatos call in this class.
        /// </summary>
        const string Bdd = "EasyGestionEmpresarial";
        /// <summary>
        /// The customer's cédula. Every Pantalla here except the quotation one gets it as its first
        /// argument, ahead of the article and quantity pairs.
        /// </summary>
        const string Cliente = "1715151518";

        /// <summary>
        /// xUnit builds a new instance for every test, so these rows are written again each time. A
        /// test that changes them, such as lowering bcf_base_sri, does not carry the change into
        /// the next test.
        /// </summary>
        public ClienteEfectivoTests()
        {
            // Fila pairs the comma-separated column names with the trailing values in order, so
            // the two lists must keep the same length and order.
            Fila("tbl_direcciones", "numero_idcliente", Cliente, "tipo_idcliente, id_direccion, direccion, num_fono1, num_fono2", "C", 1, "AV. AMAZONAS 100", "022555555", "");
            // id_cliente 71515 is the key the discount-card test uses for this customer's
            // cash-quota row in tbl_clientes_cupos_totales.
            Fila("tbl_clientes", "numero_idcliente", Cliente, "compania, tipo_idcliente, nombre_razon, tipo_cliente, estatus, esempleado, email, cve_id_estado_validacion, cli_id_lugar_referencia, id_cliente",
                "002", "C", "PEREZ EFECTIVO ANA", "1", 1, "N", "ana@correo.ec", 2, 1, 71515);
            // The consumer-final identity 9999999999999, seeded with address and customer rows
            // like any other customer. The two consumer-final tests type it as the cédula.
            Fila("tbl_direcciones", "numero_idcliente", "9999999999999", "tipo_idcliente, id_direccion, direccion, num_fono1, num_fono2", "R", 1, "S/N", "", "");
            Fila("tbl_clientes", "numero_idcliente", "9999999999999", "compania, tipo_idcliente, nombre_razon, tipo_cliente, estatus, esempleado, cve_id_estado_validacion, id_cliente",
                "002", "R", "CONSUMIDOR FINAL", "0", 1, "N", 2, 9999);
            // Unit of measure and class shared by both CE articles, so Articulo can refer to them
            // by code.
            Fila("tbl_unidadmedida", "idunidadmedida", "CEU", "unidadmedida, abreviatura", "UNIDAD", "UN");
            Fila("tbl_clases", "clase", "CE", "descripcion", "PRUEBAS EFECTIVO");
            // CE01 without VAT, 10 units a box at 2.50 the box; CE02 with VAT at 12.00.
            Articulo("CE01", "ANALGESICO CE X 10", 10, "N", 2.50m);
            // iva S is why CE02's 12.00 appears as 13.44 in the totals asserted below. CE01
            // carries N and adds no VAT.
            Articulo("CE02", "CREMA CE 50G", 1, "S", 12.00m);
            // These are the two thresholds the consumer-final tests cross. 134.40 is above 100
            // once bcf_base_sri is lowered but below 200, and 67.20 is above bcf_base_torrarex 50.
            BaseDatos.Ejecutar(Bdd, "UPDATE PV_BaseConsumidorFinal SET bcf_base_sri = 200, bcf_base_torrarex = 50");
            // Clears office 001's per-payment-type caps. Only LimiteDelEfectivoEnLaOficina adds
            // one back, so no other test meets a cash cap.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_PAR_ValorFormasPagoOficina WHERE oficina = '001'");
        }

        /// <summary>
        /// Every seed row goes to the same database through BaseDatos.FilaEn, keyed by the column
        /// clave and its value valorClave.
        /// </summary>
        static void Fila(string tabla, string clave, object valorClave, string columnas, params object[] valores)
        {
            BaseDatos.FilaEn(Bdd, tabla, clave, valorClave, columnas, valores);
        }

        /// <summary>
        /// valorPos is the units per box and the price is per box. The price row is written for
        /// company 002 and branch 003 with factor 1 and no applied discount.
        /// </summary>
        static void Articulo(string codigo, string descripcion, int valorPos, string iva, decimal precio)
        {
            Fila("tbl_articulos", "codigo", codigo, "descripcion, clase, linea, UNIDAD_POS, valor_POS, iva, es_psicotropico, compania",
                descripcion, "CE", 91, "CEU", valorPos, iva, "N", "002");
            Fila("TBL_PRECIOS_SUCURSALES", "COD_ARTICULO", codigo, "COMPANIA, SUCURSAL, PRECIO_ACT, PRECIO_FACTOR, DSC_APLICADO, ENVIO_POS",
                "002", "003", precio, 1, 0, "S");
        }

        [Fact]
        public void Cedula_ElClienteYSuPagoEnEfectivo()
        {
            // Worked total: CE01 2 × 2.50 = 5.00, CE02 12.00 × 1.12 = 13.44, together 18.44. The
            // using disposes the dialog when the test ends.
            using (Pantalla p = new Pantalla(Cliente, "CE01", "2", "CE02", "1"))
            {
                // 2 boxes of CE01 (5.00, no VAT) and one CE02 (12.00 + 12 %).
                Assert.Equal("18.44", p.Texto("txtTotalFactura"));
                p.Escribir("txtcedula", Cliente);
                // Writing the cédula only fills the box. The Enter makes the dialog look the
                // customer up and fill name and address.
                p.Enter("txtcedula");
                Assert.Equal("PEREZ EFECTIVO ANA", p.Texto("txtnombres"));
                Assert.Equal("AV. AMAZONAS 100", p.Texto("txtdireccion"));
                // The change is already shown right after the amount is written: 20 − 18.44 =
                // 1.56.
                p.Escribir("txtPago", "20");
                Assert.Equal("1.56", p.Texto("txtVuelto"));
                // F5 accepts the payment and sets Aceptado.
                p.Tecla(Keys.F5);

                Assert.True(p.Form.Aceptado);
                // Row 0 of dtFormasPago is the cash row. It records the amount applied, 18.44, not
                // the 20 handed over, and the 1.56 change beside it.
                DataRow efectivo = p.Form.dtFormasPago.Rows[0];
                Assert.Equal("EFE", efectivo["TipoPago"]);
                Assert.Equal("18.44", efectivo["valor_pagado"].ToString());
                Assert.Equal("1.56", efectivo["vuelto"].ToString());
            }
        }

        [Fact]
        public void DesdeElInicio_ElPagoConCentavosTecleadoConPunto()
        {
            // The cashier types the cash handed over, 20.50, key by key, in the culture that the start gives the screen.
            string escrito = Ventana<frmClienteEfectivo>.DesdeElInicio(null, p =>
            {
                TextBox pago = p.Control<TextBox>("txtPago");
                // Selecting all first makes the typed keys replace whatever the box held.
                pago.SelectAll();
                // Pulsar sends each character as a key press, so the box's own key handling
                // decides how the dot is read under the start's culture.
                foreach (char tecla in "20.50")
                    ProgramaTests.Pulsar(pago, tecla);
                // Lets pending window messages run so the change box is updated before it is read.
                p.Esperar();
                // 20.50 − 18.44 = 2.06, which only comes out if the dot was taken as the decimal
                // separator.
                Assert.Equal("2.06", p.Texto("txtVuelto"));
                p.Tecla(Keys.F5);
            }, "ClienteEfectivo", Cliente, "CE01", "2", "CE02", "1");

            // The written line is tab-separated: FORMAS_PAGO, the type EFE, the amount 18.44, the
            // change 2.06, then further fields.
            Assert.Contains("FORMAS_PAGO\tEFE\t18.44\t2.06\t", escrito);
        }

        [Fact]
        public void Cedula_ConDigitoVerificadorErrado_SeRechaza()
        {
            using (Pantalla p = new Pantalla(Cliente, "CE01", "1"))
            {
                // A ten-digit number the dialog refuses at Enter. It shows the message and empties
                // both the cédula and the name.
                p.Escribir("txtcedula", "1710034066");
                p.Enter("txtcedula");
                Assert.Contains(p.Mensajes, m => m.Contains("Cédula de Identidad es incorrecto"));
                Assert.Equal("", p.Texto("txtcedula"));
                Assert.Equal("", p.Texto("txtnombres"));
            }
        }

        [Fact]
        public void Cedula_SinCliente_SeCreaConSuDireccion()
        {
            const string nuevo = "0916161615";
            // Both rows for the new cédula are deleted first, so the lookup finds no customer and
            // opens the customer card.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM tbl_direcciones WHERE numero_idcliente = @p0", nuevo);
            BaseDatos.Ejecutar(Bdd, "DELETE FROM tbl_clientes WHERE numero_idcliente = @p0", nuevo);
            using (Pantalla p = new Pantalla(Cliente, "CE01", "1"))
            {
                // The customer's card: the cashier enters the new customer and saves it (F5).
                p.Dialogo = dialogo =>
                {
                    // The handler is called for each dialog the screen opens. Only the customer
                    // card is filled; any other dialog is left alone.
                    if (!(dialogo is modClientes.frm_clientes))
                        return;
                    Escribir(dialogo, "txtNombre", "Torres Nuevo Luis");
                    Escribir(dialogo, "txtDireccion", "Calle 9 de Octubre 200");
                    Escribir(dialogo, "txtTelefono1", "042333444");
                    Escribir(dialogo, "txtCorreo", "luis@correo.ec");
                    // F5 on the card saves the new customer, and control returns to the cash
                    // dialog.
                    Pantalla.Tecla(dialogo, Keys.F5);
                };
                p.Escribir("txtcedula", nuevo);
                p.Enter("txtcedula");

                Assert.Contains("frm_clientes", p.Dialogos);
                // Name and address come back upper-cased from the text typed on the card.
                Assert.Equal("TORRES NUEVO LUIS", p.Texto("txtnombres"));
                Assert.Equal("CALLE 9 DE OCTUBRE 200", p.Texto("txtdireccion"));
                // Reads the saved customer joined to its address, to check what the card wrote,
                // not just what the dialog shows.
                DataTable cliente = BaseDatos.Consultar(Bdd, "SELECT c.tipo_idcliente, c.email, d.num_fono1 FROM tbl_clientes c INNER JOIN tbl_direcciones d ON d.numero_idcliente = c.numero_idcliente WHERE c.numero_idcliente = @p0", nuevo);
                // The ten-digit number was stored as identification type C.
                Assert.Equal("C", cliente.Rows[0]["tipo_idcliente"]);
                Assert.Equal("luis@correo.ec", cliente.Rows[0]["email"]);
                Assert.Equal("042333444", cliente.Rows[0]["num_fono1"]);
            }
        }

        [Fact]
        public void Cedula_SinCliente_SalirDelAltaSinGrabar_LimpiaLaCedula()
        {
            const string nuevo = "0916161615";
            BaseDatos.Ejecutar(Bdd, "DELETE FROM tbl_direcciones WHERE numero_idcliente = @p0", nuevo);
            BaseDatos.Ejecutar(Bdd, "DELETE FROM tbl_clientes WHERE numero_idcliente = @p0", nuevo);
            using (Pantalla p = new Pantalla(Cliente, "CE01", "1"))
            {
                // The cashier leaves the customer's card with Escape: nothing is saved, and the dialog asks for an ID again.
                p.Dialogo = dialogo => { if (dialogo is modClientes.frm_clientes) Pantalla.Tecla(dialogo, Keys.Escape); };
                // Same new cédula as the previous test; its rows were deleted above, so the card
                // opens again.
                p.Escribir("txtcedula", nuevo);
                p.Enter("txtcedula");

                Assert.Contains("frm_clientes", p.Dialogos);
                // Leaving the card with Escape does not close the cash dialog.
                Assert.True(p.Form.Visible);
                Assert.Equal("", p.Texto("txtcedula"));
                Assert.Equal("", p.Texto("txtnombres"));
            }
        }

        [Fact]
        public void ConsumidorFinal_SobreLaBaseDelSri_NoSeFactura()
        {
            // 10 creams: 134.40, above a base of 100 (and under the total from which an invoice needs a customer, 200).
            BaseDatos.Ejecutar(Bdd, "UPDATE PV_BaseConsumidorFinal SET bcf_base_sri = 100");
            using (Pantalla p = new Pantalla(Cliente, "CE02", "10"))
            {
                p.Escribir("txtcedula", "9999999999999");
                p.Enter("txtcedula");
                Assert.Equal("CONSUMIDOR FINAL", p.Texto("txtnombres"));
                // 150 covers the 134.40 total, so the refusal comes from the consumer-final base
                // and not from a short payment.
                p.Escribir("txtPago", "150");
                p.Tecla(Keys.F5);

                Assert.Contains(p.Mensajes, m => m.Contains("No se permite facturar a consumidor final"));
                // Not accepted, and the cédula is emptied so another identity can be entered.
                Assert.False(p.Form.Aceptado);
                Assert.Equal("", p.Texto("txtcedula"));
            }
        }

        [Fact]
        public void ConsumidorFinal_SobreLaBaseDeAutorizacion_SinSupervisorNoSigue()
        {
            // 5 creams: 67.20, above the base of 50 that needs a supervisor; nobody signs in.
            using (Pantalla p = new Pantalla(Cliente, "CE02", "5"))
            {
                p.Escribir("txtcedula", "9999999999999");
                p.Enter("txtcedula");
                // With no supervisor signing in, the consumer-final identity is undone at the
                // Enter itself, before any payment is typed.
                Assert.Equal("", p.Texto("txtcedula"));
                Assert.Equal("", p.Texto("txtnombres"));
                // The consumer-final dialog is never reached.
                Assert.DoesNotContain("frm_ConsumidorFinal", p.Dialogos);
            }
        }

        [Fact]
        public void CodigoDeBarrasDeDescuento_SeAplicaYSeEntrega()
        {
            // Barcode rule 901 at 10 %, with valida_empleado false and state ACTIVO.
            Fila("CONVENIO_FAC_COD_BARRA", "id_conv_barra", 901, "cod_barra, descripcion, porc_desc, valida_empleado, estado", "CEDESC10", "DESCUENTO CE 10%", 10, false, "ACTIVO");
            // The rule's dates run from yesterday to tomorrow for office 001 and branch 003, so
            // today always falls inside.
            Fila("CONVENIOS_COD_BARRA_OFICINAS", "ID_CONV_BARRA", 901, "OFICINA, SUCURSAL, FECHA_INICIO, FECHA_FIN", "001", "003", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
            // Four boxes of CE01: 4 × 2.50 = 10.00.
            using (Pantalla p = new Pantalla(Cliente, "CE01", "4"))
            {
                p.Escribir("txtcedula", Cliente);
                p.Enter("txtcedula");
                p.Escribir("txtBarrasDesc", "CEDESC10");
                // Enter on the barcode box applies the rule and shows its description as a
                // message.
                p.Enter("txtBarrasDesc");
                Assert.Contains(p.Mensajes, m => m.Contains("DESCUENTO CE 10%"));
                // 10.00 less 10 %.
                Assert.Equal("9.00", p.Texto("txtTotalFactura"));
                p.Escribir("txtPago", "10");
                p.Tecla(Keys.F5);

                Assert.True(p.Form.Aceptado);
                // The cash row carries the discounted 9.00, and 10 was handed over.
                Assert.Equal("9.00", p.Form.dtFormasPago.Rows[0]["valor_pagado"].ToString());
                // dtConvenioFact hands the applied code and its percentage back to the invoice
                // screen.
                DataRow convenio = p.Form.dtConvenioFact.Rows[0];
                Assert.Equal("CEDESC10", convenio["cod_barra"]);
                Assert.Equal(10m, Convert.ToDecimal(convenio["por_desc_barra"]));
            }
            // Removes the rule's office row after the checks.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM CONVENIOS_COD_BARRA_OFICINAS WHERE ID_CONV_BARRA = 901");
        }

        [Fact]
        public void TarjetaDeDescuentoEnEfectivo_DescuentaYRegistraElCupo()
        {
            // The customer's card, active, with 5 % off in cash at this office until tomorrow, and 100.00 of 500.00 used.
            Fila("PV_DatosTarjetas", "dt_codigo", "CE-TARJETA-1", "dt_idcliente, dt_numero_idcliente, dt_estado", Cliente, Cliente, "ACTIVA");
            // Discount 901's header holds the 5 %. The rows below tie it to dates up to tomorrow,
            // branch 003 and office 001, and this customer of type C.
            Fila("ge_par_descuentoefectivo_cab", "dec_codigo_descuento", 901, "dec_porcentaje_descuento", 5);
            Fila("ge_par_descuentoefectivofecha_det", "dec_codigo_descuento", 901, "def_estado_descuento, def_fecha_hasta_descuento, def_aplica_sucursal_descuento", "ENTRE FECHAS", DateTime.Today.AddDays(1), "S");
            Fila("ge_par_descuentoefectivooficina_det", "dec_codigo_descuento", 901, "deo_sucursal_descuento, deo_oficina_descuento", "003", "001");
            Fila("ge_clientesdescuentoefectivo", "dec_codigo_descuento", 901, "tipo_idcliente, numero_idcliente", "C", Cliente);
            // Quota row keyed by the customer's id_cliente 71515: 500.00 authorised, 100.00 used.
            Fila("tbl_clientes_cupos_totales", "id_cliente", 71515, "cct_monto_autorizado_efectivo, cct_monto_utilizado_efectivo", 500m, 100m);
            using (Pantalla p = new Pantalla(Cliente, "CE01", "4"))
            {
                // The card as its reader types it: the customer's ID and the mark TDE, coded.
                string tarjeta = new frmTarjetaEfectivo("LOCAL", null, "001").getMdHash(Cliente + "TDE1");
                p.Escribir("txtcedula", tarjeta);
                p.Enter("txtcedula");
                // After the Enter, the box holds the plain cédula, not the coded text.
                Assert.Equal(Cliente, p.Texto("txtcedula"));
                Assert.Contains(p.Mensajes, m => m.Contains("Descuento de Pago por Efectivo"));
                // Four boxes of CE01 are 10.00, and 5 % off leaves 9.50.
                Assert.Equal("9.50", p.Texto("txtTotalFactura"));
                p.Escribir("txtPago", "10");
                p.Tecla(Keys.F5);

                Assert.True(p.Form.Aceptado);
                Assert.Equal("DESCUENTO TARJETA", p.Form.dtConvenioFact.Rows[0]["nombre_convenio"]);
                // dtFacturasCupoEfectivo charges the 9.50 to this customer's cash quota.
                DataRow cupo = p.Form.dtFacturasCupoEfectivo.Rows[0];
                Assert.Equal(Cliente, cupo["numero_idcliente"]);
                Assert.Equal(9.50m, Convert.ToDecimal(cupo["fce_valor_cupo"]));
            }
        }

        [Fact]
        public void Retencion_ElectronicaSeRestaDelEfectivo()
        {
            // 1 % of the goods, the only rule in force (every rule in force applies).
            BaseDatos.Ejecutar(Bdd, "DELETE FROM GE_PAR_ComprobantesRetencion");
            Fila("GE_PAR_ComprobantesRetencion", "pcr_codigo", "CEF", "pcr_tipo, pcr_impuesto, pcr_porcentaje, pcr_cuenta_contable, pcr_aplica_pos, pcr_exportador, pcr_contribuyente_especial",
                "Bien", "Fuente", 1, "1.1.3.01", "S", false, false);
            // Forty boxes of CE01: 40 × 2.50 = 100.00, and 1 % of it is 1.00.
            using (Pantalla p = new Pantalla(Cliente, "CE01", "40"))
            {
                p.Escribir("txtcedula", Cliente);
                p.Enter("txtcedula");
                // The withholding receipt, electronic, accepted (F5).
                p.Dialogo = dialogo =>
                {
                    if (!(dialogo is frm_retencion))
                        return;
                    Control<CheckBox>(dialogo, "chxElectronica").Checked = true;
                    Pantalla.Tecla(dialogo, Keys.F5);
                };
                // The handler above is set before the box is ticked, because ticking chbRetencion
                // opens the withholding dialog straight away, as the next assertion shows.
                p.Control<CheckBox>("chbRetencion").Checked = true;
                Assert.Contains("frm_retencion", p.Dialogos);
                // 100.00 less 1.00 withheld.
                Assert.Equal("99.00", p.Texto("txtTotalFactura"));
                p.Escribir("txtPago", "99");
                p.Tecla(Keys.F5);

                Assert.True(p.Form.Aceptado);
                // Select picks each row by its type, so the checks do not depend on row order in
                // dtFormasPago.
                Assert.Equal("99.00", p.Form.dtFormasPago.Select("TipoPago = 'EFE'")[0]["valor_pagado"].ToString());
                Assert.Equal("1.00", p.Form.dtFormasPago.Select("TipoPago = 'RETENCION'")[0]["valor_pagado"].ToString());
                // dtDatosFP records the withholding under the abbreviation RET.
                Assert.Equal("RET", p.Form.dtDatosFP.Rows[0]["ABREVIATURA"]);
            }
            // The CEF rule would apply to every later sale, so it is removed after the checks.
            BaseDatos.Ejecutar(Bdd, "DELETE FROM GE_PAR_ComprobantesRetencion WHERE pcr_codigo = 'CEF'");
        }

        [Fact]
        public void Proforma_ConSuDescuentoInicial_SeRecalcula()
        {
            // proforma=10 comes before the cédula and gives the sale its 10 % starting discount.
            // Four boxes of CE01 are 10.00.
            using (Pantalla p = new Pantalla("proforma=10", Cliente, "CE01", "4"))
            {
                // 10.00 less the quotation's 10 %.
                Assert.Equal("9.00", p.Texto("txtTotalFactura"));
                // The first grid line's vDescuento cell holds the same 9.00 as the total.
                Assert.Equal(9.00m, Convert.ToDecimal(p.Control<DataGridView>("dgDetalle").Rows[0].Cells["vDescuento"].Value));
                p.Tecla(Keys.F5);
                // F5 leaves bancerrarCE true.
                Assert.True(p.Form.bancerrarCE);
            }
        }

        [Fact]
        public void LimiteDelEfectivoEnLaOficina_NoSeAcepta()
        {
            // Rule 901, state A with es_indefinida 1, and a window from yesterday to tomorrow.
            Fila("PV_PAR_ValorFormasPago", "vfp_id", 901, "vfp_estado, vfp_es_indefinida, vfp_fecha_Hora_Inicio, vfp_fecha_Hora_Fin", "A", 1, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
            // Caps payment type 1 at office 001 at 15, below the 18.44 sale.
            Fila("PV_PAR_ValorFormasPagoOficina", "vfp_id", 901, "oficina, forma_pago, vfpo_valor", "001", 1, 15m);
            using (Pantalla p = new Pantalla(Cliente, "CE01", "2", "CE02", "1"))
            {
                p.Escribir("txtcedula", Cliente);
                p.Enter("txtcedula");
                p.Escribir("txtPago", "20");
                p.Tecla(Keys.F5);

                Assert.Contains(p.Mensajes, m => m.Contains("Valor máximo en esta forma de pago 15"));
                Assert.False(p.Form.Aceptado);
                // After the refusal no payment row is kept, so nothing goes back to the invoice
                // screen.
                Assert.Equal(0, p.Form.dtFormasPago.Rows.Count);
            }
            BaseDatos.Ejecutar(Bdd, "DELETE FROM PV_PAR_ValorFormasPagoOficina WHERE vfp_id = 901");
        }

        [Fact]
        public void RucDeInstitucionPublica_SinIva_YOtroComprador_LoDevuelve()
        {
            // A public body's RUC, whose invoices here carry no VAT, and a company's.
            const string publico = "1768000030001", empresa = "1790000001001";
            // Both RUCs get an address and a customer of type R. Only the name and id_cliente
            // (71516 or 71517) differ.
            foreach (string ruc in new[] { publico, empresa })
            {
                Fila("tbl_direcciones", "numero_idcliente", ruc, "tipo_idcliente, id_direccion, direccion, num_fono1, num_fono2", "R", 1, "AV. PATRIA 1", "022666666", "");
                Fila("tbl_clientes", "numero_idcliente", ruc, "compania, tipo_idcliente, nombre_razon, tipo_cliente, estatus, esempleado, email, cve_id_estado_validacion, cli_id_lugar_referencia, id_cliente",
                    "002", "R", ruc == publico ? "MINISTERIO CE" : "EMPRESA CE S.A.", "1", 1, "N", "ruc@correo.ec", 2, 1, ruc == publico ? 71516 : 71517);
            }
            using (Pantalla p = new Pantalla(Cliente, "CE02", "1"))
            {
                // tieneIvaInsPublica is set to N on the open dialog before any cédula is typed.
                p.Form.tieneIvaInsPublica = "N";
                // The cashier enters the public body, then corrects the buyer: a person by cédula, and later a company.
                foreach (string comprador in new[] { Cliente, empresa })
                {
                    p.Escribir("txtcedula", publico);
                    p.Enter("txtcedula");
                    // With the public body as buyer, CE02 is shown at 12.00 with no VAT.
                    Assert.Equal("12.00", p.Texto("txttotal"));
                    p.Escribir("txtcedula", comprador);
                    p.Enter("txtcedula");
                    // Another buyer brings the 12 % back: 12.00 × 1.12 = 13.44. The loop checks
                    // this once for a cédula and once for a company RUC.
                    Assert.Equal("13.44", p.Texto("txttotal"));
                }
            }
        }

        [Fact]
        public void CanjeDelFabricante_ConLosArticulosDeLaFactura()
        {
            // An article the maker knows by its numeric code, 10 in stock, sold with another; the maker grants 1 box for 1 bought.
            Articulo("9036015", "ANTIGRIPAL CE X 1", 1, "N", 3.00m);
            using (Pantalla p = new Pantalla(Cliente, "CE01", "1", "9036015", "1"))
            {
                // Stock for the article is set straight in dtArticulosFacturacion's existenciak,
                // to 10.
                p.Form.dtArticulosFacturacion.Select("codigo = '9036015'")[0]["existenciak"] = 10;
                // The maker's reply is built by hand: table 0 holds a single quotation id, and
                // table 1 holds one SKU row granting 1 benefit for 1 bought.
                DataSet respuesta = new DataSet();
                DataTable cotizacion = respuesta.Tables.Add();
                cotizacion.Columns.Add("CotizacionId");
                cotizacion.Rows.Add("COT-CE1");
                DataTable productos = respuesta.Tables.Add();
                productos.Columns.Add("SKU");
                productos.Columns.Add("Beneficios", typeof(int));
                productos.Columns.Add("Compras", typeof(int));
                productos.Rows.Add("9036015", 1, 1);
                p.Form.dsProductosPfizer = respuesta;
                // CanjePfizer is private, so it is called by reflection on the open dialog. Any
                // exception comes back wrapped in TargetInvocationException.
                typeof(frmClienteEfectivo).GetMethod("CanjePfizer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p.Form, null);

                // The granted box is added to dtarticuloscanje with quantity 1 and payment type
                // CPMF.
                DataRow canje = p.Form.dtarticuloscanje.Rows[0];
                Assert.Equal("9036015", canje["codigo"]);
                Assert.Equal("1", canje["cantidad"].ToString());
                Assert.Equal("CPMF", canje["forma_pago"]);
            }
        }

        /// <summary>
        /// Reads a dialog's control field by name through reflection, public or not. A name with no
        /// field gives a null FieldInfo, and then a NullReferenceException.
        /// </summary>
        static T Control<T>(Form dialogo, string nombre)
        {
            return (T)dialogo.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(dialogo);
        }

        /// <summary>
        /// Sets Text directly, so no key events reach the control.
        /// </summary>
        static void Escribir(Form dialogo, string nombre, string texto)
        {
            Control<Control>(dialogo, nombre).Text = texto;
        }

        /// <summary>The cash dialog as the start builds it (Ventana).</summary>
        sealed class Pantalla : Ventana<frmClienteEfectivo>
        {
            /// <summary>
            /// Fixes the screen name to ClienteEfectivo. The remaining arguments go to Ventana as
            /// the start's arguments.
            /// </summary>
            public Pantalla(params string[] argumentos) : base("ClienteEfectivo", argumentos) { }
        }
    }
}
