/*
 * Handles paying a sale with an agreement (convenio) or corporate credit on the payment form.
 * Picking an agreement in cboConvenios checks that the cart's articles belong to it, loads its
 * settings and shows warnings about documents, frequent-medication coupons and promotions. Typing
 * an amount only enables btnPagarCon when the text parses and passes ValidaValorFP. PagarCon then
 * checks the term, the amounts and the authorization fields, records one payment row in the grid,
 * dtFormasPago, dtCon and dtDatosFP, and lowers the remaining balance in txtEfectivo. Which
 * controls it reads depends on esCorporativo, which the selection handlers set. After a payment,
 * QuitarSeleccion clears the combo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ServiceModel;
namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        /// <summary>
        /// Runs on every selection change, including the ones this file makes itself when it sets
        /// SelectedIndex to -1. Those calls stop at the -1 check below, after the opening call to
        /// mostrarOcultarcontrolesConvenios.
        /// </summary>
        private void cboConvenios_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs before any check or early return, so it also happens when the selection is only
            // being cleared.
            mostrarOcultarcontrolesConvenios(false, "", "");

            // The bound row's type name appears as Text before the list's display value is in
            // place, so that text is not treated as a real choice. CreditoBuscado is only ever set
            // to true here, never back to false.
            if (!cboConvenios.Text.Equals("") && !cboConvenios.Text.Equals("System.Data.DataRowView") && !CreditoBuscado)
            {
                CreditoBuscado = true;
            }

            // A positive idConvCliente means the client belongs to one agreement. Any other
            // selected id is rejected: the combo is reset, which re-enters this handler with index
            // -1, and the agreement fields are cleared.
            if (idConvCliente > 0)
            {
                if (cboConvenios.SelectedIndex != -1)
                {
                    if (idConvCliente != int.Parse(cboConvenios.SelectedValue.ToString()))
                    {
                        MessageBox.Show("Debe seleccionar el convenio " + nombreConvCliente + " al cual pertenece el cliente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cboConvenios.SelectedIndex = -1;
                        borrarConvenio();
                        return;
                    }
                }
            }

            // The second test adds the cases of a null SelectedValue and of the type-name text,
            // both of which would make the id parse below fail.
            if (cboConvenios.SelectedIndex == -1) return;
            if (cboConvenios.SelectedValue == null || cboConvenios.SelectedIndex == -1 || cboConvenios.Text.Equals("System.Data.DataRowView"))
                return;

            try
            {
                // These flags route PagarCon to the agreement controls rather than the corporate
                // ones. They are already set if a later step throws and the catch returns.
                esCorporativo = false;
                esConvenio = true;
                long idconvenio;
                string estadoCarteraCliente = "";
                if (DtClientes.Rows.Count > 0) estadoCarteraCliente = DtClientes.Rows[0]["estado_cartera"].ToString();
                aplicret = false;

                // Clears the fields of any agreement chosen earlier before the new one's data is
                // loaded.
                borrarConvenio();

                if (dtCon != null)
                {
                    // dtCon is only assigned in PagarCon, so the duplicate check by combo text
                    // runs only once a payment attempt has been made.
                    if (convrep(cboConvenios.Text))
                    {
                        MessageBox.Show("Este Convenio ya se Encuentra Ingresado", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cboConvenios.SelectedIndex = -1;
                        return;
                    }
                }


                // SelectedValue is parsed from its text. A value that does not parse throws, and
                // the catch at the end ends the handler with no message.
                idconvenio = Convert.ToInt64(cboConvenios.SelectedValue.ToString());
                // Loads the agreement's articles, which validararticulosconvenio then compares
                // against the cart. When an article does not belong, the form is closed.
                cargararticulosconv(idconvenio);

                if (!validararticulosconvenio())
                {
                    MessageBox.Show("Existen Artículos que no Pertenecen a Este Convenio\nSe encuentran marcado de rojo", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ventanaCerrada = true;
                    // No return follows Close, so the lines after this if/else still run.
                    Close();
                }
                else
                {
                    // Passes the id as text, the same form PagarCon uses when it calls this again
                    // before recording.
                    ValidarDatosConvenio(idconvenio.ToString());

                    // Holds the frequent-medication articles outside this agreement. It is empty
                    // when there are none and is shown in the coupon and promotion messages below.
                    string artMFDiferentesConvenio = validararticulosmedicacionfrecuenteconvenio();

                    // None of the settings, warnings or promotion handling below runs while the
                    // credit panel is disabled.
                    if (pcredito.Enabled)
                    {
                        // The filter compares the id as a number here. It stays set on the shared
                        // DefaultView until PagarCon replaces it with a quoted filter.
                        dtConvenios.DefaultView.RowFilter = "id_Convenio = " + idconvenio;
                        if (dtConvenios.DefaultView.ToTable().Rows.Count > 0)
                        {
                            // When no row matches, aplicaCupon, requiereDocumentos and
                            // autorizacionDescuento keep whatever values they held from an earlier
                            // selection.
                            aplicaCupon = dtConvenios.DefaultView.ToTable().Rows[0]["todas_MF"].ToString();
                            requiereDocumentos = dtConvenios.DefaultView.ToTable().Rows[0]["documentosrequeridos"].ToString();
                            autorizacionDescuento = dtConvenios.DefaultView.ToTable().Rows[0]["autorizaciondescuento"].ToString();
                        }

                        // The document list is only shown outside proforma start-up, and only for
                        // card or proforma sales.
                        if (iniciarProforma == false)
                        {
                            if (esTarjeta == true || esProforma == true)
                            {
                                if (!requiereDocumentos.Equals(""))
                                {
                                    // Turns a newline-separated list into bullets. For example,
                                    // "A\nB" becomes "A\n* B", and with the "* " prefix in the
                                    // message it reads as "* A" and "* B" on two lines.
                                    requiereDocumentos = requiereDocumentos.Replace("\n", "\n* ");
                                    MessageBox.Show("Documentos que el cajero debe solicitar:\n\n* " + (requiereDocumentos), "Documentos Requeridos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        // "N" in todas_MF gives a general no-coupon warning. Otherwise a warning
                        // appears only when some frequent-medication articles fall outside the
                        // agreement.
                        if (aplicaCupon.Equals("N")) MessageBox.Show("No se emitirá el cupón de Medicación Frecuente de los siguientes artículos", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else if (artMFDiferentesConvenio != "")
                        {
                            MessageBox.Show("Existen Artículos de Medicación Frecuente  que no estan dentro de este Convenio\nNo se emitirá el cupón de Medicación Frecuente de los siguientes artículos\n" + artMFDiferentesConvenio, "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // Only "S" in convenioTP runs the promotion validation. Any other value
                        // stores "-1," in promocionesconvenio and warns that no promotion applies.
                        if (convenioTP.Equals("S")) validarpromocionesconvenio();
                        else
                        {
                            promocionesconvenio = "-1,";
                            MessageBox.Show("El Convenio no permite ninguna promoción\n" + artMFDiferentesConvenio, "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // Only while a proforma is being started is the agreement id kept for it,
                        // narrowed to int.
                        if (iniciarProforma) IdConvenioProforma = Convert.ToInt32(idconvenio);

                    }
                }
                string idconvenio1;
                if (esCorporativo) idconvenio1 = cboCorporativo.SelectedValue.ToString();
                else idconvenio1 = cboConvenios.SelectedValue.ToString();

                //Validacion para Proforma
                if (esProforma) chbRetencion.Checked = aplicaretencionProforma;
            }
            catch
            {

                // Any exception in the steps above ends the handler without a message. Fields
                // filled before the failure stay as they are.
                return;
            }

        }

        /// <summary>
        /// txtEfectivo holds the remaining balance that PagarCon lowers after each payment. This
        /// handler caps the agreement amount against it.
        /// </summary>
        private void txtValorConv_TextChanged(object sender, EventArgs e)
        {
            // Only agreements whose payment type is "CTA" are checked here. For other types the
            // button state is left as it is.
            if (tipopa.Equals("CTA"))
                if (!txtValorConv.Text.Trim().Equals(""))
                {
                    // Text that is not a number disables the pay button instead of being checked.
                    decimal valorConv;
                    if (decimal.TryParse(txtValorConv.Text, out valorConv) && ValidaValorFP(valorConv))
                    {
                        // Parsed a second time for the comparison. txtEfectivo must also hold a
                        // decimal, or the conversion throws inside this event.
                        decimal valorConvenio = Convert.ToDecimal(txtValorConv.Text);
                        decimal efectivo = Convert.ToDecimal(txtEfectivo.Text);

                        // In a proforma that applies retention, an amount above the balance is
                        // kept. Otherwise it is cleared; for example, with a balance of 40.00,
                        // typing 45.00 empties the box.
                        if (esProforma)
                        {
                            if (!aplicaretencionProforma)
                                if (valorConvenio > efectivo)
                                    txtValorConv.Clear();
                        }
                        else
                        {
                            // Clearing the box re-enters this handler with empty text, which does
                            // nothing. The outer call then goes on to enable the button.
                            if (valorConvenio > efectivo)
                                txtValorConv.Clear();
                        }
                        // Even after a clear, the button ends up enabled. PagarCon then returns at
                        // once because the value box is empty.
                        btnPagarCon.Enabled = true;
                    }
                    else
                        btnPagarCon.Enabled = false;
                }
        }

        /// <summary>
        /// Validates, records and applies one agreement or corporate payment. Each check that fails
        /// shows a message or marks a field and returns before anything is recorded. Rows are added
        /// only when every check passes.
        /// </summary>
        private void PagarCon()
        {
            // The same array feeds both the grid and dtFormasPago. Slot 0 holds the name, 1 the
            // amount, 2 the tab and 3 the row sequence. Slot 4 is left null.
            object[] row = new Object[5];
            decimal valorPago = 0;
            bool valida = true;
            // dtCon is reassigned at the start of each attempt, before any check. The selection
            // handler's duplicate test reads this table.
            dtCon = schemaCONVENIO();
            lblmsgcorporatvo.Visible = false;
            try
            {
                // A visible term combo must have a row chosen other than the "[Seleccionar]"
                // placeholder. A null selected item gets the same message.
                if(cmbPlazoC.Visible == true)
                {
                    var dataRowView = (DataRowView)cmbPlazoC.SelectedItem;

                   
                    if (dataRowView == null || dataRowView["Meses"].ToString() == "[Seleccionar]")
                    {
                        MessageBox.Show("Debe seleccionar el plazo de pago.", "Forma de Pago", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                }
                if(cmbPlazo.Visible == true)
                {
                    var dataRowView = (DataRowView)cmbPlazo.SelectedItem;

                    if (dataRowView == null || dataRowView["Meses"].ToString() == "[Seleccionar]")
                    {
                        MessageBox.Show("Debe seleccionar el plazo de pago.", "Forma de Pago", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                  

                // An empty amount in the active tab returns with no message.
                if (tabFormasPago.SelectedTab == tabCorporativo)
                {
                    if (txtValorCorporativo.Text == "")
                        return;
                }
                else
                {
                    if (txtValorConv.Text == "")
                        return;
                }

                // The term combo for the chosen kind is disabled from here on, even if a later
                // check returns without recording.
                if (esCorporativo)
                {
                    cmbPlazoC.Enabled = false;
                    // && binds tighter than ||, so this is true when either percent is nonzero
                    // text or either box is enabled. A copago above 100 is rejected and 100 itself
                    // passes. In the corporate branch the agreement data is revalidated only when
                    // copago has text.
                    if (txtDeducibleCorp.Text != "" && txtDeducibleCorp.Text != "0" ||
                        txtCopagoCorp.Text != "" && txtCopagoCorp.Text != "0" || txtDeducibleCorp.Enabled || txtCopagoCorp.Enabled)
                    {
                        if (txtCopagoCorp.Text != "")
                        {
                            if (Convert.ToDecimal(txtCopagoCorp.Text) > 100)
                            {
                                MessageBox.Show("El Valor Copago no puede ser el 100% del valor de la Factura");
                                txtCopagoCorp.Text = "";
                                txtCopagoCorp.Focus();
                                return;
                            }

                            ValidarDatosConvenio(cboCorporativo.SelectedValue.ToString());
                        }
                    }
                }
                else
                {
                    cmbPlazo.Enabled = false;
                    // Same test as the corporate one. Here, though, the agreement data is
                    // revalidated in every case that reaches this point.
                    if (txtDeducible.Text != "" && txtDeducible.Text != "0" ||
                        txtCopago.Text != "" && txtCopago.Text != "0" || txtDeducible.Enabled || txtCopago.Enabled)
                    {
                        if (txtCopago.Text != "")
                        {
                            if (Convert.ToDecimal(txtCopago.Text) > 100)
                            {
                                MessageBox.Show("El Valor Copago no puede ser el 100% del valor de la Factura");
                                txtCopago.Text = "";
                                txtCopago.Focus();
                                return;
                            }

                            ValidarDatosConvenio(cboConvenios.SelectedValue.ToString());
                        }
                    }
                    else
                    {
                        ValidarDatosConvenio(cboConvenios.SelectedValue.ToString());
                    }
                }


                // Subtracts the retention from the amount box itself, rounded to 2 places. For
                // example, 50.00 - 3.75 gives 46.25. EsProforma is a different member from the
                // esProforma field tested below.
                if (aplicaPromocion && chbRetencion.Checked)
                {
                    if (esCorporativo)
                    {
                        //Validacion Proforma
                        if (!EsProforma)
                            txtValorCorporativo.Text = Math.Round((Convert.ToDecimal(txtValorCorporativo.Text) - Convert.ToDecimal(txtValorRet.Text)), 2).ToString();
                    }
                    else
                    {
                        //Validacion Proforma
                        if (!EsProforma)
                            txtValorConv.Text = Math.Round((Convert.ToDecimal(txtValorConv.Text) - Convert.ToDecimal(txtValorRet.Text)), 2).ToString();
                    }
                }

                // Proforma sales that apply retention take the same subtraction, still subject to
                // !EsProforma.
                if (esProforma)
                {
                    if (aplicaretencionProforma)
                    {
                        if (esCorporativo)
                        {
                            if (!EsProforma)
                                txtValorCorporativo.Text = Math.Round((Convert.ToDecimal(txtValorCorporativo.Text) - Convert.ToDecimal(txtValorRet.Text)), 2).ToString();
                        }
                        else
                        {
                            //Validacion Proforma
                            if (!EsProforma)
                                txtValorConv.Text = Math.Round((Convert.ToDecimal(txtValorConv.Text) - Convert.ToDecimal(txtValorRet.Text)), 2).ToString();
                        }
                    }
                }

                // Checked again after the subtraction, since that may have rewritten the box.
                if (esCorporativo)
                {
                    if (txtValorCorporativo.Text.Trim().Equals(""))
                    {
                        MessageBox.Show("El valor a cancelar debe ser mayor que cero, verifique e intente nuevamente...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    valorPago = Convert.ToDecimal(txtValorCorporativo.Text);

                }
                else
                {
                    if (txtValorConv.Text.Trim().Equals(""))
                    {
                        MessageBox.Show("El valor a cancelar debe ser mayor que cero, verifique e intente nuevamente...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    valorPago = Convert.ToDecimal(txtValorConv.Text);
                }

                // Amounts of 1 or more always pass. Smaller amounts pass only when the invoice
                // total is at most 1. For example, 0.50 on a total of 10.00 is refused, but 0.50
                // on a total of 0.80 is accepted.
                if ((valorPago >= 1) || (Convert.ToDecimal(txtTotalFactura.Text) <= 1))
                {
                    // The required fields are checked in order. The first empty one gets an error
                    // mark and focus, and val stays false. With no combo selection, val stays
                    // false with no mark, and the method falls through to the message at the end.
                    bool val = false;
                    if (esCorporativo)
                    {
                        if (cboCorporativo.SelectedIndex != -1)
                        {
                            val = true;
                            if (!txtAutCredito.Text.Equals(""))
                            {
                                val = true;
                                if (!txtAutMatrizCorp.Text.Equals(""))
                                {
                                    val = true;
                                    if (!txtDeducibleCorp.Text.Equals(""))
                                    {
                                        val = true;
                                        if (!txtCopagoCorp.Text.Equals(""))
                                        {
                                            val = true;
                                            if (!txtRecargoCorp.Text.Equals(""))
                                            {
                                                val = true;
                                                if (!txtDscAdicionalCorp.Text.Equals(""))
                                                    val = true;
                                                else
                                                {
                                                    val = false;
                                                    error.SetError(txtDscAdicionalCorp, "Se requiere un valor");
                                                    txtDscAdicionalCorp.Focus();
                                                }
                                            }
                                            else
                                            {
                                                val = false;
                                                error.SetError(txtRecargoCorp, "Se requiere un valor");
                                                txtRecargoCorp.Focus();
                                            }
                                        }
                                        else
                                        {
                                            val = false;
                                            error.SetError(txtCopagoCorp, "Se requiere un valor");
                                            txtCopagoCorp.Focus();
                                        }
                                    }
                                    else
                                    {
                                        val = false;
                                        error.SetError(txtDeducibleCorp, "Se requiere un valor");
                                        txtDeducibleCorp.Focus();
                                    }
                                }
                                else
                                {
                                    val = false;
                                    error.SetError(txtAutMatrizCorp, "Se requiere un valor");
                                    txtAutMatrizCorp.Focus();
                                }
                            }
                            else
                            {
                                val = false;
                                error.SetError(txtAutCredito, "Se requiere un valor");
                                txtAutCredito.Focus();
                            }
                        }
                    }
                    else
                    {
                        if (cboConvenios.SelectedIndex != -1)
                        {
                            val = true;
                            if (!txtAutConvenio.Text.Equals(""))
                            {
                                val = true;
                                if (!txtAutMatriz.Text.Equals(""))
                                {
                                    val = true;
                                    if (!txtDeducible.Text.Equals(""))
                                    {
                                        val = true;
                                        if (!txtCopago.Text.Equals(""))
                                        {
                                            val = true;
                                            if (!txtRecargo.Text.Equals(""))
                                            {
                                                val = true;
                                                if (!txtDscAdicional.Text.Equals(""))
                                                    val = true;
                                                else
                                                {
                                                    val = false;
                                                    error.SetError(txtDscAdicional, "Se requiere un valor");
                                                    txtDscAdicional.Focus();
                                                }
                                            }
                                            else
                                            {
                                                val = false;
                                                error.SetError(txtRecargo, "Se requiere un valor");
                                                txtRecargo.Focus();
                                            }
                                        }
                                        else
                                        {
                                            val = false;
                                            error.SetError(txtCopago, "Se requiere un valor");
                                            txtCopago.Focus();
                                        }
                                    }
                                    else
                                    {
                                        val = false;
                                        error.SetError(txtDeducible, "Se requiere un valor");
                                        txtDeducible.Focus();
                                    }
                                }
                                else
                                {
                                    val = false;
                                    error.SetError(txtAutMatriz, "Se requiere un valor");
                                    txtAutMatriz.Focus();
                                }
                            }
                            else
                            {
                                val = false;
                                error.SetError(txtAutConvenio, "Se requiere un valor");
                                txtAutConvenio.Focus();
                            }
                        }
                    }
                    // For proformas, an extra value or active retention passes. So do a deducible
                    // or copago. Otherwise the amount must equal the remaining balance exactly;
                    // for example, 25.00 against 25.40 is refused.
                    if (val)
                    {
                        //Validacion para Proforma
                        if (esProforma)
                        {
                            if (valorExtra > 0 || (aplicaretencionProforma == true && pRetenciones.Enabled == true))
                            {
                                valida = true;
                            }
                            else
                            {
                                if (txtDeducible.Text != "" && txtDeducible.Text != "0" ||
                                    txtCopago.Text != "" && txtCopago.Text != "0" || txtCopago.Enabled ||
                                    (txtDeducibleCorp.Text != "" && txtCopagoCorp.Text != ""))
                                {
                                    valida = true;
                                }
                                else
                                {
                                    if (valorPago < Convert.ToDecimal(txtEfectivo.Text) || valorPago > Convert.ToDecimal(txtEfectivo.Text))
                                    {
                                        valida = false;
                                        MessageBox.Show("El valor a cancelar debe ser igual al valor restante [" + txtEfectivo.Text + "]...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                    else valida = true;
                                }
                            }
                        }
                        else
                        {
                            valida = true;
                        }


                        // The id is quoted in this filter. dtRows.Rows[0] below needs a match;
                        // with none, the index error reaches the outer catch and is shown as a
                        // message.
                        if (valida)
                        {
                            if (esCorporativo)
                                dtConvenios.DefaultView.RowFilter = "id_convenio = '" + cboCorporativo.SelectedValue.ToString() + "'";
                            else
                                dtConvenios.DefaultView.RowFilter = "id_convenio = '" + cboConvenios.SelectedValue.ToString() + "'";

                            DataTable dtRows = dtConvenios.DefaultView.ToTable();

                            // Non-"CTA" agreements are revalidated, and a failure there returns
                            // silently. "CTA" instead needs validarcredito to return exactly "OK";
                            // any other text is shown as the reason for refusing.
                            if (!dtRows.Rows[0]["abreviatura"].ToString().Equals("CTA"))
                            {
                                #region 'Valida Forma de Pago'
                                try
                                {
                                    if (esCorporativo)
                                        ValidarDatosConvenio(cboCorporativo.SelectedValue.ToString());
                                    else
                                        ValidarDatosConvenio(cboConvenios.SelectedValue.ToString());
                                }
                                catch
                                {
                                    return;
                                }
                                #endregion
                            }
                            else
                            {
                                string mensaje = validarcredito().ToString();
                                if (!mensaje.Equals("OK"))
                                {
                                    MessageBox.Show(mensaje, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                            if (esCorporativo)
                            {
                                #region "NUEVA VALIDACION PARA AUTORIZACION A CREDITO EN CALRAVEX"
                                // When the EsCalravex flag is set and the rounded value is above
                                // CreditoDisponible, the payment is not recorded. The user must
                                // instead ask for approval through btnpedirautorizacion. The same
                                // check is repeated for convenios below.
                                if (EsCalravex && Math.Round(Convert.ToDecimal(txtValorCorporativo.Text), 2) > CreditoDisponible)
                                {
                                    MessageBox.Show("Necesita autorización financiera, por favor enviar la notificación para su respectiva aprobación...", "CALRAVEX");
                                    lblmsgcorporatvo.Text = "NECESITA AUTORIZACION FINANCIERA";
                                    lblmsgcorporatvo.Visible = true;
                                    btnpedirautorizacion.Enabled = true;
                                    return;
                                }
                                #endregion
                                // A payment is recorded only while the panel for its kind is
                                // enabled. A disabled panel leads to the message at the end.
                                if (pCorporativo.Enabled) valida = true;
                                else valida = false;
                            }
                            else if(esConvenio)
                            {
                                #region "NUEVA VALIDACION PARA AUTORIZACION A CREDITO EN CALRAVEX CONVENIO"
                                // The same check as the corporate one above, applied to the
                                // agreement amount.
                                if (EsCalravex && Math.Round(Convert.ToDecimal(txtValorConv.Text), 2) > CreditoDisponible)
                                {
                                    MessageBox.Show("Necesita autorización financiera, por favor enviar la notificación para su respectiva aprobación...", "CALRAVEX");
                                    lblmsgcorporatvo.Text = "NECESITA AUTORIZACION FINANCIERA";
                                    lblmsgcorporatvo.Visible = true;
                                    btnpedirautorizacion.Enabled = true;
                                    return;
                                }
                                #endregion
                                if (pConvenio.Enabled) valida = true;
                                else valida = false;
                            }

                            if (valida)
                            {
                                // The first payment in the grid disables the panel of the other
                                // kind, so a sale holds only agreement or only corporate payments.
                                if (dgFormasPago.Rows.Count == 0)
                                {
                                    if (esCorporativo) pConvenio.Enabled = false;
                                    else pCorporativo.Enabled = false;
                                }
                                if (esCorporativo)
                                {
                                    row[0] = cboCorporativo.Text;
                                    row[1] = txtValorCorporativo.Text;
                                    row[2] = tabCorporativo;
                                }
                                else
                                {
                                    row[0] = cboConvenios.Text;
                                    row[1] = txtValorConv.Text;
                                    row[2] = tabConvenio;
                                }
                                // Continues the sequence from the last grid row's gvdatos cell.
                                // For example, a last value of 2 gives 3, and an empty grid gives
                                // 1. The value also goes to IDFILA below.
                                if (dgFormasPago.Rows.Count > 0) row[3] = Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1;
                                else row[3] = 1;

                                // Percent fields are read as numbers before anything is recorded.
                                Convert.ToDecimal(esCorporativo ? txtDeducibleCorp.Text : txtDeducible.Text);
                                // These two reads, with the deducible one above, only check the
                                // format. A non-numeric percent throws into the catch before any
                                // row is added.
                                Convert.ToDecimal(esCorporativo ? txtCopagoCorp.Text : txtCopago.Text);
                                Convert.ToDecimal(esCorporativo ? txtDscAdicionalCorp.Text : txtDscAdicional.Text);

                                // The grid gets the tab object in slot 2. Both Rows.Add calls take
                                // the values at the moment of the call, so slot 2 can be changed
                                // to 0 for dtFormasPago afterwards.
                                dgFormasPago.Rows.Add(row);

                                row[2] = 0;
                                dtFormasPago.Rows.Add(row);

                                // The remaining balance drops by the amount paid and is rounded to
                                // 2 places. For example, 80.00 - 50.00 leaves 30.00.
                                valorPago = Convert.ToDecimal(txtEfectivo.Text) - valorPago;
                                txtEfectivo.Text = Math.Round(valorPago, 2).ToString();

                                //ESTA TABLA PASA A UC_CAJA
                                DataRow rowCon = dtCon.NewRow();
                                // dtCon keeps the percent fields as typed text. dtDatosFP below
                                // stores deducible, copago and extra discount as computed amounts
                                // instead.
                                rowCon["valor"] = esCorporativo ? txtValorCorporativo.Text : txtValorConv.Text;
                                rowCon["convenio"] = esCorporativo ? cboCorporativo.Text : cboConvenios.Text;
                                rowCon["autorizacionmatriz"] = esCorporativo ? txtAutMatrizCorp.Text : txtAutMatriz.Text;
                                rowCon["deducible"] = esCorporativo ? txtDeducibleCorp.Text : txtDeducible.Text;
                                rowCon["autorizacionconvenio"] = esCorporativo ? txtAutCredito.Text : txtAutConvenio.Text;
                                rowCon["copago"] = esCorporativo ? txtCopagoCorp.Text : txtCopago.Text;
                                rowCon["recargo"] = esCorporativo ? txtRecargoCorp.Text : txtRecargo.Text;
                                rowCon["dscadicional"] = esCorporativo ? txtDscAdicionalCorp.Text : txtDscAdicional.Text;
                                // Card and payment-type details come from the agreement's row in
                                // dtConvenios, not from the combo's own row.
                                rowCon["idtarjeta"] = dtRows.Rows[0]["idtarjeta"].ToString();
                                rowCon["tarjeta"] = dtRows.Rows[0]["nombre"].ToString();
                                rowCon["idformapago"] = dtRows.Rows[0]["idformapago"].ToString();
                                rowCon["formapago"] = dtRows.Rows[0]["descripcion"].ToString();
                                rowCon["abreviatura"] = dtRows.Rows[0]["abreviatura"].ToString();

                                dtCon.Rows.Add(rowCon);

                                // ESTA TABLA SI SALE Y PASA A UC_CAJA Y ENVIA EL TRY EN FACTURACION
                                DataRow rowDatosFP = dtDatosFP.NewRow();
                                // Unlike the dtCon row above, these columns are read from the row
                                // behind the combo's selected item.
                                rowDatosFP["ABREVIATURA"] = esCorporativo ? ((DataRowView)cboCorporativo.SelectedItem).Row["abreviatura"].ToString() : ((DataRowView)cboConvenios.SelectedItem).Row["abreviatura"].ToString();
                                rowDatosFP["NOMBREFP"] = esCorporativo ? cboCorporativo.Text : cboConvenios.Text;
                                rowDatosFP["VALOR"] = esCorporativo ? txtValorCorporativo.Text : txtValorConv.Text;
                                rowDatosFP["NOVOUCHER"] = "";
                                rowDatosFP["VALIDEZ"] = "";
                                rowDatosFP["NOTARJETA"] = "";
                                rowDatosFP["AUTORIZACION"] = esCorporativo ? txtAutCredito.Text : txtAutConvenio.Text;
                                // The authorization is also kept in strautorizacion for use
                                // outside this method.
                                strautorizacion = esCorporativo ? txtAutCredito.Text : txtAutConvenio.Text;
                                rowDatosFP["TELEFONO"] = "";
                                rowDatosFP["LOTE"] = "";
                                rowDatosFP["NORETENCION"] = "";
                                rowDatosFP["TIPORETENCION"] = "";
                                rowDatosFP["NOCHEQUE"] = "";
                                rowDatosFP["CODIGOBANCO"] = "";
                                rowDatosFP["CUENTA"] = "";

                                rowDatosFP["AUTMATRIZ"] = esCorporativo ? txtAutMatrizCorp.Text : txtAutMatriz.Text;
                                decimal dDeducible;
                                // Turns the percent into an amount of the payment. For example,
                                // 50.00 with a deducible of 10 gives 5.00. Copago and extra
                                // discount are worked out the same way, while recargo is stored as
                                // typed.
                                dDeducible = esCorporativo ? Convert.ToDecimal(txtValorCorporativo.Text) * Convert.ToDecimal(txtDeducibleCorp.Text) / 100 : Convert.ToDecimal(txtValorConv.Text) * Convert.ToDecimal(txtDeducible.Text) / 100;
                                rowDatosFP["DEDUCIBLE"] = dDeducible;

                                dDeducible = esCorporativo ? Convert.ToDecimal(txtValorCorporativo.Text) * Convert.ToDecimal(txtCopagoCorp.Text) / 100 : Convert.ToDecimal(txtValorConv.Text) * Convert.ToDecimal(txtCopago.Text) / 100;
                                rowDatosFP["COPAGO"] = dDeducible;

                                rowDatosFP["RECARGO"] = esCorporativo ? txtRecargoCorp.Text : txtRecargo.Text;
                                dDeducible = esCorporativo ? Convert.ToDecimal(txtValorCorporativo.Text) * Convert.ToDecimal(txtDscAdicionalCorp.Text) / 100 : Convert.ToDecimal(txtValorConv.Text) * Convert.ToDecimal(txtDscAdicional.Text) / 100;
                                rowDatosFP["DSCADICIONAL"] = dDeducible;
                                rowDatosFP["NOMBRECORTO"] = esCorporativo ? ((DataRowView)cboCorporativo.SelectedItem).Row["codigo_alterno"].ToString() : ((DataRowView)cboConvenios.SelectedItem).Row["codigo_alterno"].ToString();
                                // Links this row to the grid row through the same sequence number.
                                rowDatosFP["IDFILA"] = row[3];
                                rowDatosFP["TARJETA"] = esCorporativo ? ((DataRowView)cboCorporativo.SelectedItem).Row["idtarjeta"].ToString() : ((DataRowView)cboConvenios.SelectedItem).Row["idtarjeta"].ToString();
                                rowDatosFP["IDEMISOR"] = esCorporativo ? ((DataRowView)cboCorporativo.SelectedItem).Row["tipo_idemisor"].ToString() : ((DataRowView)cboConvenios.SelectedItem).Row["tipo_idemisor"].ToString();
                                rowDatosFP["NOEMISOR"] = esCorporativo ? ((DataRowView)cboCorporativo.SelectedItem).Row["numero_idemisor"].ToString() : ((DataRowView)cboConvenios.SelectedItem).Row["numero_idemisor"].ToString();
                                //Agregar dias credito
                                rowDatosFP["PLAZOVENCIMIENTO"] = esCorporativo ? ((DataRowView)cboCorporativo.SelectedItem).Row["plazo_vencimiento"].ToString() : ((DataRowView)cboConvenios.SelectedItem).Row["plazo_vencimiento"].ToString();
                                
                                dtDatosFP.Rows.Add(rowDatosFP);
                                // Runs only after all four tables and the grid hold the new
                                // payment.
                                realizapagos();
                                // A checked retention box re-enables the retention panel once a
                                // payment exists.
                                if (chbRetencion.Checked)
                                    pRetenciones.Enabled = true;
                                if (esCorporativo)
                                {
                                    borrarCorporativo();
                                    // Clears the combo through the helper below, which leaves the
                                    // handler attached for the final -1 change.
                                    QuitarSeleccion(cboCorporativo, cboCorporativo_SelectedIndexChanged);
                                    btn1.Enabled = false;
                                }
                                else
                                {
                                    borrarConvenio();
                                    QuitarSeleccion(cboConvenios, cboConvenios_SelectedIndexChanged);
                                    btnPagarCon.Enabled = false;
                                }
                                listaprecio = true;
                                aceptaPago = false;
                                // Disabled for both kinds, so another agreement payment needs a
                                // new amount entry first.
                                btnPagarCon.Enabled = false;
                                return;
                                
                            }
                        }
                    }
                }
                else
                {
                    // Reloads the agreement list after refusing an amount under the limit.
                    MessageBox.Show("El valor a cancelar debe ser mayor que un dólar...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    LlenarConvenios();
                    return;
                }
                // Reached when a required field is empty, the combo has no selection or the kind's
                // panel is disabled.
                MessageBox.Show("Por favor ingrese todos los campos necesarios antes de proceder a cancelar...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Format errors from the amount and percent conversions above end here and show
                // their text.
                MessageBox.Show(ex.Message + "...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears an agreement combo's selection as .NET does: there (FormattingEnabled) the list's position stays where it
        /// is; Mono's moves it to the first row, which selects and validates that agreement in place of the one paid. The
        /// position goes to the first row first, with the handler off.
        /// </summary>
        private void QuitarSeleccion(ComboBox combo, EventHandler alCambiar)
        {
            // The caller passes the handler already attached, so moving to index 0 raises nothing.
            // An empty combo makes index 0 throw, and PagarCon's catch shows that error.
            combo.SelectedIndexChanged -= alCambiar;
            combo.SelectedIndex = 0;
            combo.SelectedIndexChanged += alCambiar;
            // With the handler back on, only this change raises it.
            // cboConvenios_SelectedIndexChanged then makes its opening call and returns at its -1
            // check.
            combo.SelectedIndex = -1;
        }
    }
}
