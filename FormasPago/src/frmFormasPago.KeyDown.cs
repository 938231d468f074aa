/*
 * Handles arrow-key and Return navigation across the form's payment panels: the Chq, Tar, Conv and
 * Corp groups, the NC group and a Bono code box. Each KeyDown handler maps a key to a Focus call
 * on a neighbouring field, so the keys walk a grid of fields instead of the tab order. Amount
 * boxes route through ValidarValorYAvanzar, or ValidarValorTarjeta for the Tar group. These decide
 * whether focus may leave the amount and whether the group's pay button is enabled. The Tar path
 * also reads the form fields sd_esPedido and iniciarProforma, which are set outside these
 * handlers, and no handler sets e.Handled.
 */
using System;
using System.Windows.Forms;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        // Moves the focus to the next field when the typed amount is empty or accepted,
        // and enables or disables the pay button accordingly.
        private void ValidarValorYAvanzar(Control txtValor, Control destino, Control btnPagar)
        {
            decimal valor;
            // Empty text counts as acceptance: focus moves on and the pay button is enabled, so a
            // group can be left without typing any amount.
            if (txtValor.Text.Equals(""))
            {
                destino.Focus();
                btnPagar.Enabled = true;
            }
            else if (decimal.TryParse(txtValor.Text, out valor) && ValidaValorFP(valor))
            {
                // Reached only when the text parses as a decimal under the current culture and
                // ValidaValorFP returns true; text such as "abc" fails the parse, so ValidaValorFP
                // is never called for it.
                destino.Focus();
                btnPagar.Enabled = true;
            }
            else
            {
                // Focus is not moved here, so the user stays in the amount box; the button stays
                // disabled until a later key press finds the amount empty or accepted.
                btnPagar.Enabled = false;
            }
        }

        /// <summary>
        /// All three keys validate the same amount and differ only in where focus goes. Any other
        /// key, Left included, does no validation and leaves the button as it is.
        /// </summary>
        private void txtValorChq_KeyDown(object sender, KeyEventArgs e)
        {
            // The ifs are separate rather than chained, but each tests a different key code, so at
            // most one branch runs per press.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
                ValidarValorYAvanzar(txtValorChq, txtNoChq, btnPagarChq);
            if (e.KeyCode == Keys.Down)
                ValidarValorYAvanzar(txtValorChq, cboBancoChq, btnPagarChq);
            if (e.KeyCode == Keys.Up)
                ValidarValorYAvanzar(txtValorChq, rbtAutomatico, btnPagarChq);
        }

        /// <summary>
        /// Left goes back to the amount without validating it again.
        /// </summary>
        private void txtNoChq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtValorChq.Focus();
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return) cboBancoChq.Focus();
        }

        /// <summary>
        /// Only Return is handled; arrow keys are left to the combo box's own item selection.
        /// </summary>
        private void cboBancoChq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) txtcuentaChq.Focus();
        }

        /// <summary>
        /// These handlers treat the fields as a two-column grid: txtcuentaChq|txtTelefonoChq,
        /// txtAutorizacionChq|cboGenerocheque, txtRucChq|cboTipoDoc, then txtaniocheque.
        /// Right/Return step across the grid, and Down drops one row in the same column.
        /// </summary>
        private void txtcuentaChq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) cboBancoChq.Focus();
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right) txtTelefonoChq.Focus();
            if (e.KeyCode == Keys.Down) txtAutorizacionChq.Focus();
        }

        private void txtTelefonoChq_KeyDown(object sender, KeyEventArgs e)
        {
            // Up skips the row partner and goes straight to cboBancoChq.
            if (e.KeyCode == Keys.Up) cboBancoChq.Focus();
            if (e.KeyCode == Keys.Return) txtAutorizacionChq.Focus();
            if (e.KeyCode == Keys.Down) cboGenerocheque.Focus();
            if (e.KeyCode == Keys.Left) txtcuentaChq.Focus();
        }

        private void txtAutorizacionChq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) txtcuentaChq.Focus();
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right) cboGenerocheque.Focus();
            if (e.KeyCode == Keys.Down) txtRucChq.Focus();
        }

        /// <summary>
        /// Up and Down are not handled, so they keep changing the combo box's selection.
        /// </summary>
        private void cboGenerocheque_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) txtRucChq.Focus();
            if (e.KeyCode == Keys.Left) txtAutorizacionChq.Focus();
        }

        private void txtRucChq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) txtAutorizacionChq.Focus();
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right) cboTipoDoc.Focus();
            if (e.KeyCode == Keys.Down) txtaniocheque.Focus();
        }

        private void cboTipoDoc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Control.Focus does nothing on a disabled control, so this check sends Return
                // straight to btnPagarChq whenever txtaniocheque is locked.
                if (txtaniocheque.Enabled)
                    txtaniocheque.Focus();
                else
                    btnPagarChq.Focus();
            }
            if (e.KeyCode == Keys.Left) txtRucChq.Focus();
        }

        private void txtaniocheque_KeyDown(object sender, KeyEventArgs e)
        {
            // This is the last field of the group: Right/Return go to the pay button, and Down and
            // Left do nothing.
            if (e.KeyCode == Keys.Up) txtRucChq.Focus();
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right) btnPagarChq.Focus();
        }

        private void rbtAutomatico_KeyDown(object sender, KeyEventArgs e)
        {
            // The two radio buttons sit above the amount; Down or Return leaves either one for
            // txtValorChq, and Right/Left switch between them.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down) txtValorChq.Focus();
            if (e.KeyCode == Keys.Right) rbtManual.Focus();
        }

        private void rbtManual_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down) txtValorChq.Focus();
            if (e.KeyCode == Keys.Left) rbtAutomatico.Focus();
        }

        // Card amount: for orders the voucher data is filled with zeros and locked,
        // otherwise the card fields are unlocked for entry.
        private void ValidarValorTarjeta(Control destinoPedido, Control destino)
        {
            // An empty amount reopens the card number and the manual-voucher tick. It leaves the
            // voucher fields and the tick's Checked state as they are, and it goes to destino
            // whatever sd_esPedido holds.
            if (txtvalortarjeta.Text.Equals(""))
            {
                destino.Focus();
                btnPagarTar.Enabled = true;
                chVoucherManual.Enabled = true;
                txtNoTarjeta.Enabled = true;
                return;
            }

            // A rejected amount locks the card entry fields and clears the manual-voucher tick,
            // and focus stays on the amount so it can be corrected. Text that is not a number
            // is rejected the same way.
            decimal valorTarjeta;
            if (!decimal.TryParse(txtvalortarjeta.Text, out valorTarjeta) || !ValidaValorFP(valorTarjeta))
            {
                btnPagarTar.Enabled = false;
                chVoucherManual.Enabled = false;
                txtNoTarjeta.Enabled = false;
                chVoucherManual.Checked = false;
                return;
            }

            // Example: an accepted amount with sd_esPedido true and Right pressed locks
            // txtNoTarjeta and ticks and locks chVoucherManual. It then disables txtNoVoucher,
            // txtAutorizacionTar and txtLoteTar, sets each of them to "0", enables the button and
            // focuses cboBancoTar.
            if (sd_esPedido)
            {
                txtNoTarjeta.Enabled = false;
                chVoucherManual.Checked = true;
                chVoucherManual.Enabled = false;
                Control[] datosVoucher = { txtNoVoucher, txtAutorizacionTar, txtLoteTar };
                foreach (Control dato in datosVoucher)
                    dato.Enabled = false;
                foreach (Control dato in datosVoucher)
                    dato.Text = "0";
                destinoPedido.Focus();
                btnPagarTar.Enabled = true;
            }
            else
            {
                // Outside orders, only the card number and the tick are unlocked; the three
                // voucher fields are not touched here.
                destino.Focus();
                btnPagarTar.Enabled = true;
                chVoucherManual.Enabled = true;
                txtNoTarjeta.Enabled = true;
            }
        }

        private void txtvalortarjeta_KeyDown(object sender, KeyEventArgs e)
        {
            // While iniciarProforma is true every key is ignored, so the amount is not validated,
            // focus stays put and the button state is unchanged.
            if (iniciarProforma)
                return;

            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
                ValidarValorTarjeta(cboBancoTar, txtNoTarjeta);
            // Down passes txtCodAutorizacion as both targets, so the order and non-order branches
            // land on the same field.
            if (e.KeyCode == Keys.Down)
                ValidarValorTarjeta(txtCodAutorizacion, txtCodAutorizacion);
        }

        private void txtCodAutorizacion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) chVoucherManual.Focus();
            if (e.KeyCode == Keys.Down) cboBancoTar.Focus();
            // Up returns to the amount without running ValidarValorTarjeta again.
            if (e.KeyCode == Keys.Up) txtvalortarjeta.Focus();
        }

        private void chVoucherManual_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtCodAutorizacion.Focus();
            if (e.KeyCode == Keys.Down) cboTarjeta.Focus();
            if (e.KeyCode == Keys.Return) cboBancoTar.Focus();
            // Up goes to txtNoTarjeta, which Focus cannot reach if the order branch left it
            // disabled.
            if (e.KeyCode == Keys.Up) txtNoTarjeta.Focus();
        }

        private void cboBancoTar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) cboTarjeta.Focus();
            if (e.KeyCode == Keys.Up) txtCodAutorizacion.Focus();
        }

        private void cboTarjeta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) cboBancoTar.Focus();
            if (e.KeyCode == Keys.Return) cbotipocredito.Focus();
        }

        private void cbotipocredito_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Right/Return are handled, so from here the keys can only move forward to
            // cboplazo.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) cboplazo.Focus();
        }

        private void cboplazo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) cbotipocredito.Focus();
            if (e.KeyCode == Keys.Return) txtTarjetaManual.Focus();
        }

        private void txtTarjetaManual_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
            {
                // After the order branch of ValidarValorTarjeta, txtNoVoucher is disabled and
                // could not take focus, so for orders Right/Return jump to txt_SDSeguridad
                // instead.
                if (sd_esPedido)
                    txt_SDSeguridad.Focus();
                else
                    txtNoVoucher.Focus();
            }
            if (e.KeyCode == Keys.Down) txtLoteTar.Focus();
            if (e.KeyCode == Keys.Up) cbotipocredito.Focus();
        }

        private void txtNoVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtTarjetaManual.Focus();
            if (e.KeyCode == Keys.Down) txtAutorizacionTar.Focus();
            if (e.KeyCode == Keys.Return) txtLoteTar.Focus();
            if (e.KeyCode == Keys.Up) cboplazo.Focus();
        }

        private void txtLoteTar_KeyDown(object sender, KeyEventArgs e)
        {
            // The voucher fields form a grid: txtTarjetaManual|txtNoVoucher,
            // txtLoteTar|txtAutorizacionTar, dtValidezTar|txtTelefonoTar. Right/Return move across
            // the grid, and Up/Down move within a column.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) txtAutorizacionTar.Focus();
            if (e.KeyCode == Keys.Down) dtValidezTar.Focus();
            if (e.KeyCode == Keys.Up) txtTarjetaManual.Focus();
        }

        private void txtAutorizacionTar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtLoteTar.Focus();
            if (e.KeyCode == Keys.Down) txtTelefonoTar.Focus();
            if (e.KeyCode == Keys.Return) dtValidezTar.Focus();
            if (e.KeyCode == Keys.Up) txtNoVoucher.Focus();
        }

        private void dtValidezTar_KeyDown(object sender, KeyEventArgs e)
        {
            // Left and Up are not handled, so those arrows stay with the date picker and change
            // its date parts.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) txtTelefonoTar.Focus();
        }

        private void txtTelefonoTar_KeyDown(object sender, KeyEventArgs e)
        {
            // This is the last field of the group: Return and Down do nothing here.
            if (e.KeyCode == Keys.Left) dtValidezTar.Focus();
            if (e.KeyCode == Keys.Up) txtAutorizacionTar.Focus();
        }

        private void cboConvenios_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return moves on, as in the other combo boxes that head a group.
            if (e.KeyCode == Keys.Return) txtValorConv.Focus();
        }

        private void txtValorConv_KeyDown(object sender, KeyEventArgs e)
        {
            // This uses the same validate-then-move pattern as the Chq amount. The amount must be
            // empty or accepted before focus leaves by Right/Return, Down, or Up back to
            // cboConvenios.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
                ValidarValorYAvanzar(txtValorConv, txtAutMatriz, btnPagarCon);
            if (e.KeyCode == Keys.Down)
                ValidarValorYAvanzar(txtValorConv, txtDeducible, btnPagarCon);
            if (e.KeyCode == Keys.Up)
                ValidarValorYAvanzar(txtValorConv, cboConvenios, btnPagarCon);
        }

        /// <summary>
        /// These handlers treat the fields as a grid: txtValorConv|txtAutMatriz,
        /// txtDeducible|txtAutConvenio, txtCopago|txtRecargo, then txtDscAdicional. Return from a
        /// right-hand field wraps to the start of the next row.
        /// </summary>
        private void txtAutMatriz_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtValorConv.Focus();
            if (e.KeyCode == Keys.Down) txtAutConvenio.Focus();
            if (e.KeyCode == Keys.Return) txtDeducible.Focus();
            if (e.KeyCode == Keys.Up) cboConvenios.Focus();
        }

        private void txtDeducible_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) txtAutConvenio.Focus();
            if (e.KeyCode == Keys.Down) txtCopago.Focus();
            // Up to the amount does not validate it; validation runs only when leaving the amount.
            if (e.KeyCode == Keys.Up) txtValorConv.Focus();
        }

        private void txtAutConvenio_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtDeducible.Focus();
            if (e.KeyCode == Keys.Down) txtRecargo.Focus();
            if (e.KeyCode == Keys.Return) txtCopago.Focus();
            if (e.KeyCode == Keys.Up) txtAutMatriz.Focus();
        }

        private void txtCopago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) txtRecargo.Focus();
            if (e.KeyCode == Keys.Down) txtDscAdicional.Focus();
            if (e.KeyCode == Keys.Up) txtDeducible.Focus();
        }

        private void txtRecargo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtCopago.Focus();
            // Down goes to the pay button, skipping txtDscAdicional, which is reached by Return
            // instead.
            if (e.KeyCode == Keys.Down) btnPagarCon.Focus();
            if (e.KeyCode == Keys.Return) txtDscAdicional.Focus();
            if (e.KeyCode == Keys.Up) txtAutConvenio.Focus();
        }

        private void txtDscAdicional_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Up is handled; Return here does not go on to the pay button.
            if (e.KeyCode == Keys.Up) txtCopago.Focus();
        }

        private void cboCorporativo_KeyDown(object sender, KeyEventArgs e)
        {
            // The Corp group mirrors the Conv layout field for field, with txtAutCredito in place
            // of txtAutConvenio.
            if (e.KeyCode == Keys.Return) txtValorCorporativo.Focus();
        }

        private void txtValorCorporativo_KeyDown(object sender, KeyEventArgs e)
        {
            // Every exit key validates, so a rejected amount keeps focus here whichever way the
            // user tries to leave.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
                ValidarValorYAvanzar(txtValorCorporativo, txtAutMatrizCorp, btnPagarCorporativo);
            if (e.KeyCode == Keys.Down)
                ValidarValorYAvanzar(txtValorCorporativo, txtDeducibleCorp, btnPagarCorporativo);
            if (e.KeyCode == Keys.Up)
                ValidarValorYAvanzar(txtValorCorporativo, cboCorporativo, btnPagarCorporativo);
        }

        private void txtAutMatrizCorp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtValorCorporativo.Focus();
            if (e.KeyCode == Keys.Down) txtAutCredito.Focus();
            if (e.KeyCode == Keys.Return) txtDeducibleCorp.Focus();
            if (e.KeyCode == Keys.Up) cboCorporativo.Focus();
        }

        private void txtDeducibleCorp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) txtAutCredito.Focus();
            if (e.KeyCode == Keys.Down) txtCopagoCorp.Focus();
            if (e.KeyCode == Keys.Up) txtValorCorporativo.Focus();
        }

        private void txtAutCredito_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtDeducibleCorp.Focus();
            if (e.KeyCode == Keys.Down) txtRecargoCorp.Focus();
            if (e.KeyCode == Keys.Return) txtCopagoCorp.Focus();
            if (e.KeyCode == Keys.Up) txtAutMatrizCorp.Focus();
        }

        private void txtCopagoCorp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return) txtRecargoCorp.Focus();
            if (e.KeyCode == Keys.Down) txtDscAdicionalCorp.Focus();
            if (e.KeyCode == Keys.Up) txtDeducibleCorp.Focus();
        }

        private void txtRecargoCorp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtCopagoCorp.Focus();
            // As in the Conv group, Down jumps to the pay button and Return goes to
            // txtDscAdicionalCorp.
            if (e.KeyCode == Keys.Down) btnPagarCorporativo.Focus();
            if (e.KeyCode == Keys.Return) txtDscAdicionalCorp.Focus();
            if (e.KeyCode == Keys.Up) txtAutCredito.Focus();
        }

        private void txtDscAdicionalCorp_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Up is handled, matching txtDscAdicional.
            if (e.KeyCode == Keys.Up) txtCopagoCorp.Focus();
        }

        private void txtNotaCredito_KeyDown(object sender, KeyEventArgs e)
        {
            // Return goes to the search button rather than to the next field; Down is the way into
            // the amount.
            if (e.KeyCode == Keys.Return) btnBuscarNC.Focus();
            if (e.KeyCode == Keys.Down) txtValorPagar.Focus();
        }

        private void txtValorPagar_KeyDown(object sender, KeyEventArgs e)
        {
            // Up is validated too, so even going back to txtNotaCredito needs an empty or accepted
            // amount, and a rejected one disables btnPagarNC.
            if (e.KeyCode == Keys.Up)
                ValidarValorYAvanzar(txtValorPagar, txtNotaCredito, btnPagarNC);
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
                ValidarValorYAvanzar(txtValorPagar, txtValorPAgado, btnPagarNC);
            if (e.KeyCode == Keys.Down)
                ValidarValorYAvanzar(txtValorPagar, txtSaldoaPagarNC, btnPagarNC);
        }

        private void txtValorPAgado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left) txtValorPagar.Focus();
            // Left returns to the amount unchecked; Down and Return both continue down the column.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return) txtSaldoaPagarNC.Focus();
        }

        private void txtSaldoaPagarNC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) txtValorPagar.Focus();
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return) txtFexhaNCR.Focus();
        }

        private void txtFexhaNCR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) txtSaldoaPagarNC.Focus();
            // Return ends the group on the pay button; Down is not handled.
            if (e.KeyCode == Keys.Return) btnPagarNC.Focus();
        }

        private void txtCodBono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down) txtNombreBono.Focus();
            // The code box moves on without any validation; Return and Right both go to
            // txtValorBonoPagar.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Right) txtValorBonoPagar.Focus();
        }
    }
}
