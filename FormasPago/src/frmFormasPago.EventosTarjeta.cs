/*
 * Drives the card-payment controls of the payment form: validating the card amount, taking card
 * data through txtNoTarjeta, switching to a manual voucher, and cascading bank, card, credit-type
 * and term lists. Pressing Enter on the amount either locks the form into the order path, with
 * zeroed voucher fields, or enables paying and card entry. txtNoTarjeta collects two
 * Enter-terminated entries into trackI and trackII, starting timerTarjeta on the first and
 * stopping it before RealizarProcesoTarjetaM on the second. Checking the manual voucher box
 * reloads banks, and each bank, card or credit-type selection reloads the lists below it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        private void txtvalortarjeta_KeyPress(object sender, KeyPressEventArgs e)
        {
            // While iniciarProforma is set, amount entry is ignored entirely.
            if (!iniciarProforma)
            {
                // Key code 13 is Enter; other keys fall through and are typed normally.
                if (e.KeyChar == 13)
                {
                    if (!txtvalortarjeta.Text.Equals(""))
                    {
                        // Text that is not a number fails the parse, so only numeric
                        // input reaches the amount check.
                        decimal valorTarjeta;
                        if (decimal.TryParse(txtvalortarjeta.Text, out valorTarjeta) && ValidaValorFP(valorTarjeta))
                        {
                            // On an order, the pay button is not enabled here; the voucher,
                            // authorization and lot fields are fixed at "0" and locked, and focus
                            // jumps to txtCodAutorizacion.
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
                                txtCodAutorizacion.Focus();
                            }
                            else
                            {
                                focus((Control)sender);
                                btnPagarTar.Enabled = true;
                                chVoucherManual.Enabled = true;
                                txtNoTarjeta.Enabled = true;
                            }
                        }
                        else
                        {
                            // A rejected amount, whether non-numeric or refused by ValidaValorFP,
                            // turns card entry off. Order matters: unchecking the box runs
                            // chVoucherManual_CheckedChanged, which re-enables txtNoTarjeta, so
                            // the next line must disable it again.
                            btnPagarTar.Enabled = false;
                            chVoucherManual.Enabled = false;
                            chVoucherManual.Checked = false;
                            txtNoTarjeta.Enabled = false;
                        }
                    }
                }
                
            }
        }

        private void txtNoTarjeta_KeyPress(object sender, KeyPressEventArgs e)
        {
                        if (e.KeyChar == 13)
                        {
                            if (txtNoTarjeta.Text != "")
                            {
                                // The first non-empty entry fills trackI and the second fills
                                // trackII; once both hold text, further entries are discarded
                                // apart from clearing the box.
                                if (trackI.Equals(""))
                                {
                                    {
                                        trackI = txtNoTarjeta.Text;

                                        timerTarjeta.Start();
                                    }
                                }
                                else if (trackII.Equals(""))
                                {
                                    trackII = txtNoTarjeta.Text;
                                    // trackI is uppercased only once the second entry arrives,
                                    // just before processing.
                                    trackI = trackI.ToUpper();
                                        timerTarjeta.Stop();
                                        RealizarProcesoTarjetaM();
                                        
                                }

                                // Clearing after every accepted entry makes the next Enter deliver
                                // only the new text.
                                txtNoTarjeta.Text = "";
                                
                            }            
                        }
        }

        private void txtNoTarjeta_MultilineChanged(object sender, EventArgs e)
        {
            
                        // Counts every change of the Multiline property, which txtNoVoucher_KeyUp
                        // toggles.
                        numEnter++;
                    
        }

        private void chVoucherManual_CheckedChanged(object sender, EventArgs e)
        {
            if (chVoucherManual.Checked)
            {
                groupBox1.Enabled = true;
                txtNoTarjeta.Enabled = false;
                // Detaching the old source first makes cargarBancosTar rebind the list from
                // scratch.
                cboBancoTar.DataSource = null;
                cargarBancosTar();
            }
            else
            {
                groupBox1.Enabled = false;
                txtNoTarjeta.Enabled = true;
            }
        }

        private void cboBancoTar_SelectedIndexChanged(object sender, EventArgs e)
        {

            // While a table is being bound, SelectedValue can be the row view itself, whose
            // ToString is the type name; those events are skipped so the loaders run only for a
            // real key.
            if (cboBancoTar .SelectedValue != null)
                if (cboBancoTar.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    LlenarTarjetas();
                    CargarTipoCredito();
                    CargarPlazoTipoCredito();
                }
        }

        private void cboTarjeta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboTarjeta .SelectedValue != null)
                if (cboTarjeta.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    bool tarjetaValida=false;

                    // With aplicret set, only card value "21" is accepted; any other card shows
                    // the warning and empties the credit-type list.
                    if (aplicret == true && cboTarjeta.SelectedValue.ToString().Equals("21") == false)
                    {
                        tarjetaValida = false;
                    }
                    else
                    {
                        tarjetaValida = true;
                    }

                    if (tarjetaValida)
                    {
                        CargarTipoCredito();
                    }
                    else
                    {
                        MessageBox.Show("No puede aplicar forma de pago de retención si la tarjeta no es de débito","Aviso",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                        cbotipocredito.DataSource = null;
                        
                    }
                }
        }

        private void cbotipocredito_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbotipocredito .SelectedValue != null)
                if (cbotipocredito.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    CargarPlazoTipoCredito();
                    if (cboplazo != null)
                    {
                        // The term box is locked only when exactly one term row exists and its
                        // Inicio is "0"; one row with Inicio 3, or two rows, leave it enabled.
                        if (dtPlazoTipoCredito.Rows.Count == 1)
                        {
                            if (dtPlazoTipoCredito.Rows[0]["Inicio"].ToString() == "0")
                                cboplazo.Enabled = false;
                            else
                                cboplazo.Enabled = true;
                        }
                        else
                            cboplazo.Enabled = true;
                    }
                }
        }

        private void cboplazo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // plazoCredito keeps the displayed text, not the selected value.
            if (cboplazo != null)
                plazoCredito = cboplazo.Text;
        }

        private void txtNoVoucher_KeyUp(object sender, KeyEventArgs e)
        {
            // An empty voucher number returns the card field to multiline with white text. The
            // first non-empty keystroke switches it to single-line black text and clears it once,
            // because esManual then stays true.
            if (txtNoVoucher.Text.Trim().Equals(""))
            {
                txtNoTarjeta.ForeColor = Color.White;
                esManual = false;
                txtNoTarjeta.Multiline = true;
                txtNoTarjeta.Clear();
            }
            else
            {
                txtNoTarjeta.ForeColor = Color.Black;
                txtNoTarjeta.Multiline = false;
                if (!esManual)
                    txtNoTarjeta.Clear();
                esManual = true;
            }
        }
    }
}
