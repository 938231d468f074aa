/*
 * Recomputes prices, discounts, totals and payment-screen controls each time the user switches to
 * another payment-method tab on this form. The tab handler runs only the block whose tab name
 * matches, and first loads that method's office parameters through consultasGenerales. Cheque and
 * card tabs recalculate retention and, for cards, a minimum amount split into taxed base, tax and
 * untaxed base. Agreement, corporate and credit-note tabs reprice the detail grid, redistribute
 * discounts or promotion prizes through clsDistrDesc, and rewrite the invoice and cash totals.
 * When iniciarProforma is set, each tab instead locks its input controls and copies a fixed amount
 * into its fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        /// <summary>
        /// Handles a tab change on the payment-method tab control; sender must be a TabControl,
        /// since every check casts it and any other type makes the cast throw InvalidCastException.
        /// </summary>
        private void tabFormasPago_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A fresh proforma helper is built on every tab change, replacing the previous one, so
            // it always starts from the form's current connection, price list, branch, tax rate
            // and detail grid; dgDetalle is passed by ref so the helper works on the form's own
            // grid.
            proforma = new FormasPago.Clases.clsProforma(
            strUbicacionLogicaNegocios, objConexion, ipOficina, listaPreciosCargada,
            sucursalPrecios, IVA1, ref dgDetalle, strSucursal, proformaRecuperada, porcentajeProformaInicial);
            // Set on every tab change, before any branch runs, so it holds true even when no tab
            // block matches.
            opcionTab = true;

            // SelectedTab is null when the control has no selected page; then nothing below runs
            // and only the proforma rebuild and flag above take effect.
            if (((TabControl)sender).SelectedTab != null)
            {
                // The tab blocks are separate ifs rather than else-ifs, but a page has one name,
                // so at most one block runs per event.
                if (((TabControl)sender).SelectedTab.Name.Equals("tabCheques"))
                {
                    // Loads the parameters for the cheque method ("CHQ") for this office;
                    // ValorFPPar and ExisteParamFP are read right after, so they reflect this call
                    // and must not be read before it.
                    consultasGenerales.DatosFormasPago(strOficina, "CHQ");

                    valorFPPar = consultasGenerales.ValorFPPar;

                    valorVPEncontrado = consultasGenerales.ExisteParamFP;

                    // Normal sale path; the else branch handles a proforma being started, where
                    // the amount is fixed and the inputs are locked.
                    if (!iniciarProforma)
                    {

                        #region SD

                        // For a pedido, cheques are forced to manual entry and automatic mode
                        // cannot be chosen.
                        if (sd_esPedido)
                        {
                            rbtManual.Checked = true;
                            rbtAutomatico.Enabled = false;

                        }
                        #endregion

                        // This test is the exact opposite of the one above, so a pedido skips all
                        // the recalculation and retention handling below.
                        if (!sd_esPedido)
                        {

                            permitePromociones = true;

                            // Cheque and retention values are recalculated only when no price list
                            // is flagged and the cheque panel is enabled; aplicret is cleared
                            // first so the two calls that follow start from a cleared retention
                            // flag.
                            if (!listaprecio)
                            {
                                if (pCheques.Enabled)
                                {
                                    aplicret = false;
                                    calcularchequetar();
                                    calcularretencion(true);
                                }
                            }

                            // For a rental invoice ("SI") retention is recalculated with true
                            // again, even if it already ran just above.
                            if ((es_factura_alquiler).Equals("SI"))
                            {
                                calcularretencion(true);
                            }

                            // Only clients whose tipo_idcliente is "R" keep the retention option;
                            // any other value unchecks and disables it. This reads row 0 of
                            // dtClientes, which must hold at least one row or the indexer throws.
                            if (!dtClientes.Rows[0]["tipo_idcliente"].ToString().Equals("R"))
                            {
                                chbRetencion.Checked = false;
                                chbRetencion.Enabled = false;
                            }

                        }
                    }
                    else
                    {
                        // The proforma records "CHQ" both on the form field and on the freshly
                        // built proforma helper.
                        formaPagoProforma = "CHQ";
                        proforma.FormaPagoProforma = formaPagoProforma;
                        permitePromociones = true;

                        if (!listaprecio)
                        {
                            if (pCheques.Enabled)
                            {
                                aplicret = false;
                                calcularchequetar();
                                calcularretencion(true);
                            }
                        }

                        if (!dtClientes.Rows[0]["tipo_idcliente"].ToString().Equals("R"))
                        {
                            chbRetencion.Checked = false;
                            chbRetencion.Enabled = false;
                        }

                        // Locks every cheque entry field so the proforma amount cannot be changed,
                        // then copies txtEfectivoAuxiliar into the cheque value, invoice total and
                        // cash boxes, so all three show the same text.
                        rbtAutomatico.Enabled = false;
                        rbtManual.Enabled = false;
                        txtNoChq.Enabled = false;
                        cboBancoChq.Enabled = false;
                        txtcuentaChq.Enabled = false;
                        txtTelefonoChq.Enabled = false;
                        txtAutorizacionChq.Enabled = false;
                        cboGenerocheque.Enabled = false;
                        txtRucChq.Enabled = false;
                        cboTipoDoc.Enabled = false;
                        txtaniocheque.Enabled = false;
                        btnPagarChq.Enabled = true;
                        txtValorChq.ReadOnly = true;
                        txtValorChq.Text = txtEfectivoAuxiliar;
                        txtTotalFactura.Text = txtEfectivoAuxiliar;
                        txtEfectivo.Text = txtEfectivoAuxiliar;
                        btnPagarChq.Enabled = false;
                    }
                }

                // Card tab: same parameter load with "TAR", followed by a minimum amount that must
                // be paid by card, made up of the taxed base plus its tax.
                if (((TabControl)sender).SelectedTab.Name.Equals("tabtarcredito"))
                {
                    consultasGenerales.DatosFormasPago(strOficina, "TAR");

                    valorFPPar = consultasGenerales.ValorFPPar;

                    valorVPEncontrado = consultasGenerales.ExisteParamFP;

                    if (!iniciarProforma)
                    {

                        #region SD
                        // For a pedido, voucher, authorization and lot are set to "0" and locked,
                        // manual voucher is forced, and the security-code label and field are
                        // shown.
                        if (sd_esPedido)
                        {
                            txtNoTarjeta.Enabled = false;
                            chVoucherManual.Checked = true;
                            chVoucherManual.Enabled = false;
                            txtNoVoucher.Enabled = false;
                            txtAutorizacionTar.Enabled = false;
                            txtLoteTar.Enabled = false;
                            txtNoVoucher.Text = "0";
                            txtAutorizacionTar.Text = "0";
                            txtLoteTar.Text = "0";
                            lblSD_Seguridad.Visible = true;
                            txt_SDSeguridad.Visible = true;
                            txtCodAutorizacion.Enabled = false;
                        }

                        #endregion

                        // Unlike the cheque tab, this path runs for pedidos as well, since there
                        // is no separate not-pedido test here.
                        permitePromociones = true;

                        // When no price list is flagged and the card panel is enabled, only the
                        // shared recalculations run and the minimum keeps the value it last held;
                        // otherwise the minimum is rebuilt below from the discount distributor's
                        // subtotals.
                        if (!listaprecio && pTarjetas.Enabled)
                        {
                            aplicret = false;
                            calcularchequetar();
                            calcularretencion(true);
                        }
                        else
                        {
                            // Service invoices skip this block and are handled by the
                            // esFacturacionServicios block further down, which always runs for
                            // them.
                            if (!esFacturacionServicios)
                            {
                                // Tax is the taxed subtotal times IVA1 percent; e.g. with IVA1 =
                                // 12 and SubtotalIva = 10.00 it gives 1.20.
                                ValorIva = clsDistrDesc.SubtotalIva * (IVA1 / 100);
                                ValorSubtotalIva = clsDistrDesc.SubtotalIva;

                                ValorIva_tarjetas = ValorIva;
                                ValorSubtotalIva_tarjetas = ValorSubtotalIva;

                                // The extra tax and the extra taxed base are added to the
                                // distributor's values and each result is rounded to two places,
                                // half away from zero.
                                ValorIva_tarjetas = System.Math.Round(ValorIva_tarjetas + valorExtraIva, 2, MidpointRounding.AwayFromZero);
                                ValorSubtotalIva_tarjetas = System.Math.Round(ValorSubtotalIva_tarjetas + base12, 2, System.MidpointRounding.AwayFromZero);

                                valorSubtotalNoIva_tarjetas = clsDistrDesc.SubtotalNoIva;
                                valorSubtotalNoIva_tarjetas = System.Math.Round(valorSubtotalNoIva_tarjetas + base0, 2, MidpointRounding.AwayFromZero);

                                // Card minimum = taxed base + tax; with base 10.00 and tax 1.20 it
                                // is 11.20.
                                valormontominimo_tarjeta = System.Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);

                                lblbase12.Text = System.Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                lbliva.Text = System.Math.Round(ValorIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();

                                // The untaxed base computed two lines up is overwritten with
                                // invoice total minus the minimum just shown, so base0 absorbs any
                                // gap; e.g. total 15.00 and minimum 11.20 give 3.80.
                                // txtTotalFactura must hold a number in the current culture or
                                // Convert.ToDecimal throws.
                                valorSubtotalNoIva_tarjetas = System.Math.Round(System.Convert.ToDecimal(txtTotalFactura.Text) - System.Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                                lblbase0.Text = System.Math.Round(valorSubtotalNoIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();

                                // If rounding pushed the minimum above the invoice total, the
                                // taxed base is lowered by one cent and the tax recomputed from
                                // it. Example at 12 %: total 11.19, base 10.00 and tax 1.20 give
                                // 11.20; base 9.99 gives tax round(1.1988) = 1.20 and minimum
                                // 11.19, so base0 becomes 0.00. Only one cent is taken off.
                                if (valormontominimo_tarjeta > System.Convert.ToDecimal(txtTotalFactura.Text))
                                {
                                    ValorSubtotalIva_tarjetas = ValorSubtotalIva_tarjetas - System.Convert.ToDecimal(0.01);
                                    ValorIva_tarjetas = System.Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, System.MidpointRounding.AwayFromZero);
                                    valormontominimo_tarjeta = System.Math.Round((ValorSubtotalIva_tarjetas + ValorIva_tarjetas), 2, System.MidpointRounding.AwayFromZero);
                                    lblbase12.Text = System.Math.Round(ValorSubtotalIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                    lbliva.Text = System.Math.Round(ValorIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                    lblminimotarjeta.Text = (valormontominimo_tarjeta).ToString();
                                    valorSubtotalNoIva_tarjetas = System.Math.Round(System.Convert.ToDecimal(txtTotalFactura.Text) - System.Convert.ToDecimal(lblminimotarjeta.Text), 2, System.MidpointRounding.AwayFromZero);
                                    lblbase0.Text = System.Math.Round(valorSubtotalNoIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                }
                                else if ((valormontominimo_tarjeta) != 0 && valormontominimo_tarjeta < System.Convert.ToDecimal(txtTotalFactura.Text))
                                {
                                    // Reached only when the minimum is nonzero and below the
                                    // total; the cent is added only if it leaves the tax
                                    // unchanged.
                                    decimal nuevoIVA = 0;

                                    // Example at 12 %: base 10.00 with tax 1.20 and total 11.21;
                                    // round(10.01 × 0.12 = 1.2012) = 1.20 equals the current tax,
                                    // so the base becomes 10.01, the minimum 11.21 and base0 0.00.
                                    // If the extra cent would change the tax, nothing is adjusted.
                                    nuevoIVA = System.Math.Round((ValorSubtotalIva_tarjetas + System.Convert.ToDecimal(0.01)) * (IVA1 / 100), 2, System.MidpointRounding.AwayFromZero);
                                    if (nuevoIVA == ValorIva_tarjetas)
                                    {
                                        ValorSubtotalIva_tarjetas = ValorSubtotalIva_tarjetas + System.Convert.ToDecimal(0.01);
                                        ValorIva_tarjetas = System.Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, System.MidpointRounding.AwayFromZero);
                                        valormontominimo_tarjeta = System.Math.Round((ValorSubtotalIva_tarjetas + ValorIva_tarjetas), 2, System.MidpointRounding.AwayFromZero);
                                        lblbase12.Text = System.Math.Round(ValorSubtotalIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                        lbliva.Text = System.Math.Round(ValorIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                        lblminimotarjeta.Text = (valormontominimo_tarjeta).ToString();
                                        valorSubtotalNoIva_tarjetas = System.Math.Round(System.Convert.ToDecimal(txtTotalFactura.Text) - System.Convert.ToDecimal(lblminimotarjeta.Text), 2, System.MidpointRounding.AwayFromZero);
                                        lblbase0.Text = System.Math.Round(valorSubtotalNoIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                    }
                                }
                            }
                        }

                        // Service invoices recalculate retention first, then rebuild the card
                        // minimum with the same steps as above, whatever the state of listaprecio
                        // and the card panel.
                        if (esFacturacionServicios)
                        {
                            calcularretencion(true);

                            ValorIva = clsDistrDesc.SubtotalIva * (IVA1 / 100);
                            ValorSubtotalIva = clsDistrDesc.SubtotalIva;

                            ValorIva_tarjetas = ValorIva;
                            ValorSubtotalIva_tarjetas = ValorSubtotalIva;

                            ValorIva_tarjetas = System.Math.Round(ValorIva_tarjetas + valorExtraIva, 2, MidpointRounding.AwayFromZero);
                            ValorSubtotalIva_tarjetas = System.Math.Round(ValorSubtotalIva_tarjetas + base12, 2, System.MidpointRounding.AwayFromZero);

                            valorSubtotalNoIva_tarjetas = clsDistrDesc.SubtotalNoIva;
                            valorSubtotalNoIva_tarjetas = System.Math.Round(valorSubtotalNoIva_tarjetas + base0, 2, MidpointRounding.AwayFromZero);

                            // Here the minimum is summed from the unrounded subtotal, unrounded
                            // tax, extra tax and extra base, then rounded once, instead of from
                            // the already rounded card values; the two can differ by a cent.
                            valormontominimo_tarjeta = System.Math.Round(ValorSubtotalIva + ValorIva + valorExtraIva + base12, 2, MidpointRounding.AwayFromZero);

                            lblbase12.Text = System.Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                            lbliva.Text = System.Math.Round(ValorIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                            lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();

                            // As in the non-service path, base0 is the invoice total minus the
                            // minimum read back from its label.
                            valorSubtotalNoIva_tarjetas = System.Math.Round(System.Convert.ToDecimal(txtTotalFactura.Text) - System.Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                            lblbase0.Text = System.Math.Round(valorSubtotalNoIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();

                            // Same one-cent correction as the non-service path, applied when the
                            // minimum exceeds the invoice total.
                            if (valormontominimo_tarjeta > System.Convert.ToDecimal(txtTotalFactura.Text))
                            {
                                ValorSubtotalIva_tarjetas = ValorSubtotalIva_tarjetas - System.Convert.ToDecimal(0.01);
                                ValorIva_tarjetas = System.Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, System.MidpointRounding.AwayFromZero);
                                valormontominimo_tarjeta = System.Math.Round((ValorSubtotalIva_tarjetas + ValorIva_tarjetas), 2, System.MidpointRounding.AwayFromZero);
                                lblbase12.Text = System.Math.Round(ValorSubtotalIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                lbliva.Text = System.Math.Round(ValorIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                lblminimotarjeta.Text = (valormontominimo_tarjeta).ToString();
                                valorSubtotalNoIva_tarjetas = System.Math.Round(System.Convert.ToDecimal(txtTotalFactura.Text) - System.Convert.ToDecimal(lblminimotarjeta.Text), 2, System.MidpointRounding.AwayFromZero);
                                lblbase0.Text = System.Math.Round(valorSubtotalNoIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                            }
                            else if ((valormontominimo_tarjeta) != 0 && valormontominimo_tarjeta < System.Convert.ToDecimal(txtTotalFactura.Text))
                            {
                                decimal nuevoIVA = 0;

                                // Same one-cent check as above: the base grows by a cent only when
                                // the tax stays the same.
                                nuevoIVA = System.Math.Round((ValorSubtotalIva_tarjetas + System.Convert.ToDecimal(0.01)) * (IVA1 / 100), 2, System.MidpointRounding.AwayFromZero);
                                if (nuevoIVA == ValorIva_tarjetas)
                                {
                                    ValorSubtotalIva_tarjetas = ValorSubtotalIva_tarjetas + System.Convert.ToDecimal(0.01);
                                    ValorIva_tarjetas = System.Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, System.MidpointRounding.AwayFromZero);
                                    valormontominimo_tarjeta = System.Math.Round((ValorSubtotalIva_tarjetas + ValorIva_tarjetas), 2, System.MidpointRounding.AwayFromZero);
                                    lblbase12.Text = System.Math.Round(ValorSubtotalIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                    lbliva.Text = System.Math.Round(ValorIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                    lblminimotarjeta.Text = (valormontominimo_tarjeta).ToString();
                                    valorSubtotalNoIva_tarjetas = System.Math.Round(System.Convert.ToDecimal(txtTotalFactura.Text) - System.Convert.ToDecimal(lblminimotarjeta.Text), 2, System.MidpointRounding.AwayFromZero);
                                    lblbase0.Text = System.Math.Round(valorSubtotalNoIva_tarjetas, 2, System.MidpointRounding.AwayFromZero).ToString();
                                }
                            }
                        }

                        // The card panel is enabled only while the minimum fits inside the current
                        // cash amount; otherwise it is disabled and the user is told the minimum
                        // card payment. txtEfectivo must hold a number or Convert.ToDecimal
                        // throws.
                        if (valormontominimo_tarjeta > System.Convert.ToDecimal(txtEfectivo.Text))
                        {
                            pTarjetas.Enabled = false;
                            MessageBox.Show("Con tarjeta Usted mínimo debe pagar " + (valormontominimo_tarjeta).ToString());
                        }
                        else
                            pTarjetas.Enabled = true;

                        // Same retention rule as the cheque tab: only tipo_idcliente "R" keeps the
                        // option enabled.
                        if (!dtClientes.Rows[0]["tipo_idcliente"].ToString().Equals("R"))
                        {
                            chbRetencion.Checked = false;
                            chbRetencion.Enabled = false;
                        }
                    }
                    else
                    {
                        // Proforma start on the card tab: the method is recorded as "TAR" on the
                        // form and on the proforma helper.
                        formaPagoProforma = "TAR";
                        proforma.FormaPagoProforma = formaPagoProforma;

                        permitePromociones = true;

                        if (!listaprecio)
                        {
                            if (pTarjetas.Enabled)
                            {
                                aplicret = false;
                                calcularchequetar();
                                calcularretencion(true);
                            }
                        }

                        if (!dtClientes.Rows[0]["tipo_idcliente"].ToString().Equals("R"))
                        {
                            chbRetencion.Checked = false;
                            chbRetencion.Enabled = false;
                        }

                        // All card entry fields and both pay-button settings are turned off, and
                        // the fixed proforma amount is copied into the card value, cash and
                        // invoice total boxes.
                        txtNoTarjeta.Enabled = false;
                        txtCodAutorizacion.Enabled = false;
                        chVoucherManual.Enabled = false;
                        cboBancoTar.Enabled = false;
                        cbotipocredito.Enabled = false;
                        cboplazo.Enabled = false;
                        txtTarjetaManual.Enabled = false;
                        txtNoVoucher.Enabled = false;
                        txtLoteTar.Enabled = false;
                        txtAutorizacionTar.Enabled = false;
                        dtValidezTar.Enabled = false;
                        txtTelefonoTar.Enabled = false;
                        btnPagarTar.Enabled = false;
                        txtvalortarjeta.ReadOnly = true;
                        txtvalortarjeta.Text = txtEfectivoAuxiliar;
                        txtEfectivo.Text = txtEfectivoAuxiliar;
                        txtTotalFactura.Text = txtEfectivoAuxiliar;
                        btnPagarTar.Enabled = false;
                    }

                }

                // Agreement tab: loads the "CTA" parameters, then reprices and redistributes
                // discounts only when the agreement panel is enabled.
                if (((TabControl)sender).SelectedTab.Name.Equals("tabConvenio"))
                {
                    consultasGenerales.DatosFormasPago(strOficina, "CTA");

                    valorFPPar = consultasGenerales.ValorFPPar;

                    valorVPEncontrado = consultasGenerales.ExisteParamFP;

                    if (!iniciarProforma)
                    {
                        // A disabled agreement panel leaves prices and totals untouched on this
                        // path.
                        if (pConvenio.Enabled)
                        {
                            if (esProforma)
                            {
                                // Repricing runs only before any payment has been added and before
                                // an agreement is picked, so a partially paid invoice is not
                                // repriced by a tab switch.
                                if (dgFormasPago.Rows.Count == 0 && cboConvenios.SelectedIndex == -1)
                                {
                                    // Builds the new price table for the articles using the loaded
                                    // agreement increment incrementoConvCargada; the other tabs
                                    // pass 0 here.
                                    DataTable dtArticulosNuevosPrecios = GenerarDTNuevosPreciosArticulosNuevos(dgDetalle, sucursalPrecios, incrementoConvCargada);

                                    // A proforma recovered as cash, agreement or corporate is
                                    // priced with ColocarNewPrecios; any other recovered method
                                    // uses ColocarNewPreciosProformas.
                                    if (FormaPagoRecuperadaProformaFact == "EFE" || FormaPagoRecuperadaProformaFact == "CONV" || FormaPagoRecuperadaProformaFact == "CORP")
                                        ColocarNewPrecios(dtArticulosNuevosPrecios);
                                    else
                                        ColocarNewPreciosProformas(dtArticulosNuevosPrecios);

                                    // Totals are recomputed from the repriced grid before
                                    // discounts are spread, so total first holds the undiscounted
                                    // value and is read again after distribution.
                                    clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                    total = clsDistrDesc.ValorTotal;

                                    // With promotions active and prizes present, the prizes are
                                    // grouped and loaded instead of the plain discount
                                    // distribution; in every other case distDescuentos runs with a
                                    // zero discount.
                                    if (aplicaPromocion)
                                    {
                                        if (dtPremios.Rows.Count > 0)
                                        {
                                            // Groups prize rows by the listed promotion and
                                            // article columns, summing Cantidad, so duplicate
                                            // prize rows become one row each.
                                            dtPremios = DataTableOperaciones.DataTable.GroupBy(dtPremios, "SUM(Cantidad)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION,LEYENDAPREMIO");
                                            // The grouping adds a "resultado" column that is
                                            // dropped before loading; DataColumnCollection.Remove
                                            // throws ArgumentException if that column is not
                                            // present.
                                            dtPremios.Columns.Remove("resultado");
                                            cargarPremiosDescuentos(dtPremios);
                                        }
                                        else
                                        {
                                            clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");
                                        }
                                    }
                                    else
                                        clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");

                                    // For a proforma recovered under agreement or corporate, the
                                    // stored agreement discount dsctoConvProforma is distributed
                                    // again on top, then the proforma's own discount is
                                    // calculated.
                                    if (EsProforma)
                                    {
                                        if (FormaPagoRecuperadaProformaFact == "CONV" || FormaPagoRecuperadaProformaFact == "CORP")
                                            clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, dsctoConvProforma, false, dtArticulosDesc, IVA1, "");

                                        CalcularDescuentoProforma();
                                    }

                                    total = clsDistrDesc.ValorTotal;
                                    // The invoice total is the distributed total plus valorExtra,
                                    // rounded to two places. The EsCalravex adjustment then
                                    // subtracts valorPorcentajeProformaDif and rounds to four
                                    // places, so the shown total can have more than two decimals.
                                    txtTotalFactura.Text = System.Math.Round((total + valorExtra), 2).ToString();
                                    if (EsCalravex)
                                        txtTotalFactura.Text = System.Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif), 4).ToString();
                                    txtEfectivo.Text = txtTotalFactura.Text;

                                    // aplicret is cleared right before the test, so the test
                                    // always passes and the retention recalculation with false
                                    // depends only on whether chbRetencion is checked.
                                    aplicret = false;

                                    if (!aplicret)
                                    {
                                        if (chbRetencion.Checked)
                                            calcularretencion(false);
                                    }
                                }
                            }
                            else
                            {
                                // Normal sale on the agreement tab: same repricing rule, no
                                // payments yet and no agreement selected.
                                if (dgFormasPago.Rows.Count == 0 && cboConvenios.SelectedIndex == -1)
                                {
                                    // Prices are regenerated with a zero increment, since no
                                    // agreement has been chosen yet.
                                    DataTable dtArticulosNuevosPrecios = GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);

                                    ColocarNewPrecios(dtArticulosNuevosPrecios);

                                    clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                    total = clsDistrDesc.ValorTotal;

                                    if (aplicaPromocion)
                                    {
                                        if (dtPremios.Rows.Count > 0)
                                        {
                                            dtPremios = DataTableOperaciones.DataTable.GroupBy(dtPremios, "SUM(Cantidad)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION,LEYENDAPREMIO");
                                            dtPremios.Columns.Remove("resultado");
                                            cargarPremiosDescuentos(dtPremios);
                                        }
                                        else
                                            clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");
                                    }
                                    else
                                        clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");

                                    // Discounts are recalculated here only when EsProforma is
                                    // true.
                                    if (EsProforma)
                                        CalcularDescuentos();

                                    total = clsDistrDesc.ValorTotal;
                                    // Math.Round without a mode rounds halves to even, unlike the
                                    // card figures that use AwayFromZero; a total of 10.125 shows
                                    // 10.12 here but would be 10.13 there.
                                    txtTotalFactura.Text = System.Math.Round((total + valorExtra), 2).ToString();
                                    if (EsCalravex)
                                        txtTotalFactura.Text = System.Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif), 4).ToString();
                                    txtEfectivo.Text = txtTotalFactura.Text;

                                    aplicret = false;

                                    if (!aplicret)
                                    {
                                        if (chbRetencion.Checked)
                                            calcularretencion(false);
                                    }
                                }
                                else
                                {
                                    // Once a payment exists or an agreement is chosen, the
                                    // agreement selection handler is re-run so totals follow that
                                    // agreement instead of being repriced from scratch.
                                    if (cboConvenios.SelectedIndex != -1)
                                        cboConvenios_SelectedIndexChanged(sender, e);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Proforma start on the agreement tab: the agreement fields and pay button
                        // are locked and the agreement value is made read-only before any
                        // repricing.
                        formaPagoProforma = "CONV";
                        txtAutMatriz.Enabled = false;
                        txtDeducible.Enabled = false;
                        txtAutConvenio.Enabled = false;
                        txtRecargo.Enabled = false;
                        txtCopago.Enabled = false;
                        txtDscAdicional.Enabled = false;
                        btnPagarCon.Enabled = false;
                        txtValorConv.ReadOnly = true;
                        btnPagarCon.Enabled = false;

                        if (pConvenio.Enabled)
                        {

                            if (dgFormasPago.Rows.Count == 0 && cboConvenios.SelectedIndex == -1)
                            {
                                // The proforma helper, not the form, builds and applies the new
                                // prices here, and no promotion prizes are applied, only the zero
                                // discount distribution.
                                DataTable dtArticulosNuevosPrecios = proforma.GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);

                                proforma.ColocarNewPrecios(dtArticulosNuevosPrecios);

                                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                total = clsDistrDesc.ValorTotal;

                                clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");
                                total = clsDistrDesc.ValorTotal;
                                txtTotalFactura.Text = System.Math.Round((total + valorExtra), 2).ToString();
                                if (EsCalravex)
                                    txtTotalFactura.Text = System.Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif), 4).ToString();
                                txtEfectivo.Text = txtTotalFactura.Text;
                            }
                            else
                            {
                                if (cboConvenios.SelectedIndex != -1)
                                    cboConvenios_SelectedIndexChanged(sender, e);
                            }
                        }
                    }
                }

                // Corporate tab: loads the same "CTA" parameters as the agreement tab.
                if (((TabControl)sender).SelectedTab.Name.Equals("tabCorporativo"))
                {
                    consultasGenerales.DatosFormasPago(strOficina, "CTA");

                    valorFPPar = consultasGenerales.ValorFPPar;

                    valorVPEncontrado = consultasGenerales.ExisteParamFP;

                    if (!iniciarProforma)
                    {
                        if (pCorporativo.Enabled)
                        {
                            if (esProforma)
                            {
                                // In the proforma case repricing runs unconditionally, without the
                                // payment-grid and selection check used elsewhere, with the branch
                                // passed as trimmed text.
                                DataTable dtArticulosNuevosPrecios = GenerarDTNuevosPreciosArticulosNuevos(dgDetalle, sucursalPrecios.ToString().Trim(), 0);

                                // Only a proforma recovered as cash uses ColocarNewPrecios here;
                                // agreement and corporate recoveries go through
                                // ColocarNewPreciosProformas.
                                if (FormaPagoRecuperadaProformaFact == "EFE")
                                    ColocarNewPrecios(dtArticulosNuevosPrecios);
                                else
                                    ColocarNewPreciosProformas(dtArticulosNuevosPrecios);

                                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                total = clsDistrDesc.ValorTotal;

                                if (aplicaPromocion)
                                {
                                    if (dtPremios.Rows.Count > 0)
                                    {
                                        dtPremios = DataTableOperaciones.DataTable.GroupBy(dtPremios, "SUM(Cantidad)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION,LEYENDAPREMIO");
                                        dtPremios.Columns.Remove("resultado");
                                        cargarPremiosDescuentos(dtPremios);
                                    }
                                    else
                                        clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");
                                }
                                else
                                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");

                                // Corporate proformas always recalculate discounts, whatever the
                                // EsProforma flag.
                                CalcularDescuentos();

                                total = clsDistrDesc.ValorTotal;
                                txtTotalFactura.Text = System.Math.Round((total + valorExtra), 2).ToString();
                                if (EsCalravex)
                                    txtTotalFactura.Text = System.Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif), 4).ToString();
                                txtEfectivo.Text = txtTotalFactura.Text;

                                aplicret = false;

                                if (!aplicret)
                                {
                                    if (chbRetencion.Checked)
                                        calcularretencion(false);
                                }

                                // After repricing, a chosen corporate account has its selection
                                // handler re-run so its own terms are applied to the new totals.
                                if (cboCorporativo.SelectedIndex != -1)
                                    cboCorporativo_SelectedIndexChanged(sender, e);
                            }
                            else
                            {
                                // Normal corporate sale: repricing only with no payments yet and
                                // no corporate account chosen.
                                if (dgFormasPago.Rows.Count == 0 && cboCorporativo.SelectedIndex == -1)
                                {
                                    DataTable dtArticulosNuevosPrecios = GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);

                                    ColocarNewPrecios(dtArticulosNuevosPrecios);

                                    // Called after new prices are set and before totals are taken
                                    // from the grid.
                                    RegresarTotalPCadena();

                                    clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                    total = clsDistrDesc.ValorTotal;

                                    if (aplicaPromocion)
                                    {
                                        if (dtPremios.Rows.Count > 0)
                                        {
                                            dtPremios = DataTableOperaciones.DataTable.GroupBy(dtPremios, "SUM(Cantidad)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION,LEYENDAPREMIO");
                                            dtPremios.Columns.Remove("resultado");
                                            cargarPremiosDescuentos(dtPremios);
                                        }
                                        else
                                            clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");
                                    }
                                    else
                                        clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");

                                    total = clsDistrDesc.ValorTotal;
                                    txtTotalFactura.Text = System.Math.Round((total + valorExtra), 2).ToString();
                                    if (EsCalravex)
                                        txtTotalFactura.Text = System.Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif), 4).ToString();
                                    txtEfectivo.Text = txtTotalFactura.Text;

                                    aplicret = false;

                                    if (!aplicret)
                                    {
                                        if (chbRetencion.Checked)
                                            calcularretencion(false);
                                    }
                                }
                                else
                                {
                                    // With a payment present or an account chosen, the corporate
                                    // selection handler is re-run instead of repricing.
                                    if (cboCorporativo.SelectedIndex != -1)
                                        cboCorporativo_SelectedIndexChanged(sender, e);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Proforma start on the corporate tab: method "CORP" is recorded and the
                        // corporate inputs and pay button are locked.
                        formaPagoProforma = "CORP";
                        proforma.FormaPagoProforma = formaPagoProforma;
                        txtAutMatrizCorp.Enabled = false;
                        txtDeducible.Enabled = false;
                        txtAutCredito.Enabled = false;
                        txtCopagoCorp.Enabled = false;
                        txtRecargoCorp.Enabled = false;
                        txtDscAdicionalCorp.Enabled = false;
                        btnPagarCorporativo.Enabled = false;


                        txtValorCorporativo.ReadOnly = true;
                        btnPagarCorporativo.Enabled = false;
                        if (pCorporativo.Enabled)
                        {
                            // A recovered proforma keeps its prices; repricing here happens only
                            // for a new one with no payments and no account chosen.
                            if (!proformaRecuperada)
                            {
                                if (dgFormasPago.Rows.Count == 0 && cboCorporativo.SelectedIndex == -1)
                                {
                                    DataTable dtArticulosNuevosPrecios = proforma.GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);

                                    // The helper's branch is set before it applies the new prices.
                                    proforma.SucursalPrecios = sucursalPrecios;
                                    proforma.ColocarNewPrecios(dtArticulosNuevosPrecios);

                                    proforma.RegresarTotalPCadena();
                                    clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                    total = clsDistrDesc.ValorTotal;

                                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");
                                    total = clsDistrDesc.ValorTotal;
                                    txtTotalFactura.Text = System.Math.Round((total + valorExtra), 2).ToString();
                                    if (EsCalravex)
                                        txtTotalFactura.Text = System.Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif), 4).ToString();
                                    txtEfectivo.Text = txtTotalFactura.Text;
                                }
                                else
                                {
                                    if (cboCorporativo.SelectedIndex != -1)
                                        cboCorporativo_SelectedIndexChanged(sender, e);
                                }
                            }
                        }
                    }
                }

                // Credit-note tab: loads "NCR" parameters and runs whether or not a proforma is
                // being started.
                if (((TabControl)sender).SelectedTab.Name.Equals("tabNotasCredito"))
                {
                    consultasGenerales.DatosFormasPago(strOficina, "NCR");

                    valorFPPar = consultasGenerales.ValorFPPar;

                    valorVPEncontrado = consultasGenerales.ExisteParamFP;

                    // Reprices only while the credit-note panel is enabled and no payment has been
                    // added yet.
                    if (pNotasCredito.Enabled)
                    {
                        permitePromociones = true;

                        if (dgFormasPago.Rows.Count == 0)
                        {
                            // A proforma recovered as cash uses ColocarNewPrecios; otherwise
                            // ColocarNewPreciosProformas. Non-proforma sales always use
                            // ColocarNewPrecios.
                            if (EsProforma)
                            {
                                DataTable dtArticulosNuevosPrecios = GenerarDTNuevosPreciosArticulosNuevos(dgDetalle, sucursalPrecios, 0);

                                if (FormaPagoRecuperadaProformaFact == "EFE")
                                    ColocarNewPrecios(dtArticulosNuevosPrecios);
                                else
                                    ColocarNewPreciosProformas(dtArticulosNuevosPrecios);
                            }
                            else
                            {
                                DataTable dtArticulosNuevosPrecios = GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);

                                ColocarNewPrecios(dtArticulosNuevosPrecios);
                            }

                            clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                            total = clsDistrDesc.ValorTotal;

                            if (aplicaPromocion)
                            {
                                if (dtPremios.Rows.Count > 0)
                                {
                                    dtPremios = DataTableOperaciones.DataTable.GroupBy(dtPremios, "SUM(Cantidad)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION,LEYENDAPREMIO");
                                    dtPremios.Columns.Remove("resultado");
                                    cargarPremiosDescuentos(dtPremios);
                                }
                                else
                                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");
                            }
                            else
                                clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");

                            // Discount recalculation runs only for proformas, after prizes or
                            // discounts have been distributed.
                            if (EsProforma)
                                CalcularDescuentos();

                            total = clsDistrDesc.ValorTotal;
                            txtTotalFactura.Text = System.Math.Round((total + valorExtra), 2).ToString();
                            if (EsCalravex)
                                txtTotalFactura.Text = System.Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif), 4).ToString();
                            txtEfectivo.Text = txtTotalFactura.Text;
                        }
                    }

                    // The retention rule is applied on this tab even when the panel is disabled or
                    // payments exist.
                    if (!dtClientes.Rows[0]["tipo_idcliente"].ToString().Equals("R"))
                    {
                        chbRetencion.Checked = false;
                        chbRetencion.Enabled = false;
                    }
                }

                // The bonus tab only loads the "BON" parameters; no prices, totals or controls
                // change.
                if (((TabControl)sender).SelectedTab.Name.Equals("tabBonos"))
                {
                    consultasGenerales.DatosFormasPago(strOficina, "BON");

                    valorFPPar = consultasGenerales.ValorFPPar;

                    valorVPEncontrado = consultasGenerales.ExisteParamFP;
                }
            }
        }
    }
}
