/*
 * Prepares a cash-payment customer form when it loads and handles its function keys. On load it
 * fills the buyer fields from the first row of dtClientes, loads agreements and discount barcodes,
 * distributes discounts over dgDetalle and loads promotions. Flags set before loading
 * (iniciarProforma, esProforma, sd_esPedido, esCanjeManualPromociones, EsCalravex,
 * proformaRecuperada) decide which of these steps run. In several branches it simulates an Enter
 * key on the ID box so that txtcedula_KeyPress runs its lookup. Later, F5 reads dtClientes,
 * dtBaseConsFinal and total to decide whether to save, F7 opens the card form, and F12 or Escape
 * closes the form.
 */
using LogicaNegociosPV.Proxy;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using FormasPago.Clases;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        #region Forma

        /// <summary>
        /// Steps run in a fixed order: buyer fields first, then agreements and discounts, then
        /// promotions, then ID checks, and finally enabling the controls. Later steps read text
        /// that earlier steps wrote.
        /// </summary>
        private void frmClienteEfectivo_Load(object sender, EventArgs e)
        {
            if (iniciarProforma)
            {
                // Reads row 0 with no count check, so dtClientes must already hold at least one
                // row when starting a proforma.
                txtcedula.Text = dtClientes.Rows[0]["numero_idCliente"].ToString();
                txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString();
                txtBarrasDesc.Enabled = false;
                txtPago.Enabled = false;
                txtVuelto.Enabled = false;
                // Retention is only ever enabled here; nothing in this branch disables it.
                if (proformaRecuperada || autorizarprof)
                    chbRetencion.Enabled = true;
            }
            else
            {
                if (sd_esPedido)  {
                    // Order mode copies the buyer only when there is exactly one row. With zero
                    // rows or several rows the fields stay as they were.
                    if (dtClientes.Rows.Count == 1)  {
                        txtcedula.Text = dtClientes.Rows[0]["numero_idCliente"].ToString();
                        txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                        txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString();
                    }
                }

            }

            noaplicacupon = "";
            validarNotaVenta();
            CargarConvenios();
            String strConvenios = LlenarConvenios();

            // The agreement list is wrapped in single quotes before it is passed on; for example,
            // A,B becomes 'A,B'.
            strConvenios = "'" + strConvenios + "'";

            CargarBarrasDesc(strConvenios);

            txtcedula.Enabled = true;

            if (esCanjeManualPromociones == false) {
                if (!EsCalravex)
                    verificarMedicacionFrecuente();

                // The discount spread over the detail grid is recomputed only outside a manual
                // promotion swap.
                clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados,
                   0, false, dtArticulosDesc, IVA1, "");
            }

            
            else {

                // A manual swap locks panel2 and the ID box. txtcedula is enabled again near the
                // end of this handler.
                this.panel2.Enabled = false;
                this.txtcedula.Enabled = false;

                // decimal.Parse throws if txtTotalFactura does not hold a parseable number.
                decimal totalFactura = decimal.Parse(this.txtTotalFactura.Text);

                // A total of exactly 0.01 is paid in full at once: the payment is set to the
                // total, and retention and panel1 are locked.
                if (totalFactura == Convert.ToDecimal(0.01))
                {
                    txtPago.Text = txtTotalFactura.Text;
                    chbRetencion.Enabled = false;
                    panel1.Enabled = false;
                }
            }

            if (esProforma)
            {
                // The promotion flag is copied before CalcularDescuentos runs, so the calculation
                // sees it.
                PromocionProforma = aplicaPromocion;
                CalcularDescuentos();
            }

            generarTablaResultadoCupoPromociones();
            ObtenerPromociones();

            // Any ID other than the thirteen-nines value is remembered in numCedula. That value
            // instead clears the buyer fields, unless a proforma is being started.
            if (!txtcedula.Text.Equals("9999999999999"))
                numCedula = txtcedula.Text;
            else
                if (iniciarProforma == false)
                {
                    txtnombres.Clear();
                    txtdireccion.Clear();
                    txtcedula.Clear();
                    txtcedula.SelectAll();
                }


            if (sd_es_pedido != "SI")
            {
                if (EsPsicotropico == true)
                {
                    if (!txtcedula.Text.Equals("9999999999999"))
                        numCedula = txtcedula.Text;

                    // numCedula can still hold an earlier value when the box shows the nines ID.
                    // An empty value leads to the prompt branch instead.
                    if (numCedula.Equals("") == false)
                    {
                        MessageBox.Show(this, "Revise que la información del Cliente sea la Correcta...!!", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        txtcedula.Text = numCedula;
                        // Character 13 is Enter. Passing it runs the ID lookup in
                        // txtcedula_KeyPress as if the user had pressed the key.
                        txtcedula_KeyPress(sender, new KeyPressEventArgs((char)13));

                        txtPago.Focus();

                        
                        txtPago.SelectAll();
                        // The payment is reset to 0 and selected, so typing replaces it. The ID
                        // box is then locked for this sale.
                        txtPago.Text = "0";
                        txtPago.SelectAll();
                        txtcedula.Enabled = false;
                        txtPago.Select();
                    }
                    else
                    {
                        txtcedula.Text = "";
                        txtnombres.Text = "";
                        txtdireccion.Text = "";
                        // The prompt to enter an ID is suppressed when a promotion is applied.
                        if (aplicaPromocion == false)
                            MessageBox.Show(this, "Ingrese el número de cédula del Cliente...!!", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                }
            }

            if (esProforma)
            {
                txtcedula.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                txtnombres.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                txtdireccion.Text = dtClientes.Rows[0]["direccion"].ToString();
                // esLoadProforma is cleared before the simulated Enter, so the key handler runs
                // with it false.
                esLoadProforma = false;

                //SE LANZA EVENTO PRESICIONAR ENTER PARA CONTINUAR FLUJO
                KeyPressEventArgs p = new KeyPressEventArgs((char)13);
                txtcedula_KeyPress(sender, p);

                txtcedula.ReadOnly = true;
                // Worked example: with ValorTotal 12.50, valorExtra 1.00 and valRet 0.375, the
                // text first becomes 13.50 and then 13.125, which rounds away from zero to 13.13.
                txtTotalFactura.Text = Math.Round(clsDistrDesc.ValorTotal + valorExtra, 2) + "";
                // valTotalAux keeps the discount total without valorExtra or the retention.
                valTotalAux = clsDistrDesc.ValorTotal;
                txtTotalFactura.Text = Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valRet), 2, MidpointRounding.AwayFromZero) + "";
                txtBarrasDesc.Enabled = false;
                txtPago.Focus();
            }

            // Any tipoDocumento other than F or P falls through to the sales-note wording.
            if (tipoDocumento.Equals("F"))
                lblTexto.Text = "LA FACTURA SE IMPRIMIRA AL CLIENTE";
            else if (tipoDocumento.Equals("P"))
                lblTexto.Text = "LA PROFORMA SE IMPRIMIRA AL CLIENTE";
            else
                lblTexto.Text = "LA NOTA DE VENTA SE IMPRIMIRA AL CLIENTE";

            // The form, panel3 and the ID box are enabled last. Escape can close the form only
            // once panel3 is enabled.
            Enabled = true;
            panel3.Enabled = true;
            txtcedula.Enabled = true;
            if (esProforma)
            {
                panel1.Enabled = true;
                txtPago.Focus();
                txtPago.SelectAll();
            }
            else
                if (txtcedula.Focused)
                    txtcedula.Focus();



            if (proformaRecuperada)
            {
                if (aplicaRetencionProforma)
                    chbRetencion.Checked = true;

                // For EsCalravex, retention is enabled and the final-consumer flag is dropped when
                // the ID check below leaves cedulaNueves false.
                if (EsCalravex)
                {
                    bool cedulaNueves = false;

                    // The digit loop below runs only when the ID is a single character, equals the
                    // nines ID, or contains four nines in a row.
                    if (txtcedula.Text.Trim().Length == 1 || txtcedula.Text.Trim().Equals("9999999999999") || txtcedula.Text.Trim().Contains("9999"))
                    {

                        for (int i = 0; i < txtcedula.Text.Trim().Length; i++)
                        {
                            if (txtcedula.Text[i].ToString().Equals("9"))
                                cedulaNueves = true;
                            else
                                cedulaNueves = false;
                        }
                    }
                    // Retention is unlocked and esconfinal cleared only when cedulaNueves ends
                    // false.
                    if (!cedulaNueves)
                    {
                        chbRetencion.Enabled = true;
                        esconfinal = false;
                    }
                }

            }

            // Orders always finish loading by simulating Enter on the ID box.
            if (sd_esPedido) {
                
                var p = new KeyPressEventArgs((char)13);
                txtcedula_KeyPress(e, p);
            }
        }

        #region " Grabar Promociones Canje Externo"

        /// <summary>
        /// Builds a new, empty three-column table and replaces any earlier one. The columns are
        /// added without a type, so each one holds strings.
        /// </summary>
        private void crearEstructuraTableCodExternos()
        {
            dtPV_PromocionesValidaCodigosExternos = new DataTable();
            dtPV_PromocionesValidaCodigosExternos.Columns.Add("Idpromociones");
            dtPV_PromocionesValidaCodigosExternos.Columns.Add("empresa");
            dtPV_PromocionesValidaCodigosExternos.Columns.Add("CodigoExternoIngresado");



        }

        #endregion

        private void frmClienteEfectivo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape does nothing while panel3 is disabled.
            if (e.KeyChar == (char)Keys.Escape)
                if (panel3.Enabled)
                {
                    this.Close();
                }
        }

        private void frmClienteEfectivo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // total is only refreshed from txtTotalFactura here when EsCalravex. In every
                // other case the threshold checks below use whatever total already holds.
                if (EsCalravex)
                    total = double.Parse(txtTotalFactura.Text);

                if (!validarVacios())
                {
                    // A buyer of type "0" with no promotion applied is limited by two thresholds
                    // from dtBaseConsFinal. A total above bcf_base_sri refuses the sale and clears
                    // the buyer fields. A total above bcf_base_torrarex but within bcf_base_sri
                    // needs an observation before saving. Any lower total saves directly.
                    if (dtClientes.Rows[0]["tipo_cliente"].ToString().Equals("0") && aplicaPromocion == false)
                    {
                        // The base values are parsed from the text of dtBaseConsFinal row 0, so
                        // that table must hold a row with numeric text.
                        if (total > double.Parse(dtBaseConsFinal.Rows[0]["bcf_base_sri"].ToString()))
                        {

                            MessageBox.Show("\n No se permite facturar a consumidor final cuando el total de la venta es mayor a $20", "INFORMACIÓN!!!",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                            txtcedula.Clear();
                            txtnombres.Clear();
                            txtdireccion.Clear();
                            txtcedula.Focus();
                        }
                        else
                        {
                            if (total > double.Parse(dtBaseConsFinal.Rows[0]["bcf_base_torrarex"].ToString()))
                            {

                                // For EsCalravex, FacturarConsumidorFinal runs before the
                                // observation is read.
                                if (EsCalravex)
                                    FacturarConsumidorFinal();

                                // The observation from fConsumidorFinal replaces the stored one
                                // only when it is non-empty. Otherwise an earlier value can still
                                // satisfy the check below.
                                if (fConsumidorFinal.observacionconsfinal != null && fConsumidorFinal.observacionconsfinal != "")
                                {
                                    observacionconsfinal = fConsumidorFinal.observacionconsfinal;

                                }

                                if (!observacionconsfinal.Equals(""))
                                {
                                    // Saving is skipped whenever validaF5 is set. The same guard
                                    // appears in every save branch.
                                    if (!validaF5)
                                    {
                                        grabar();
                                        // cumplebase is set to S after grabar and before the
                                        // consumer-final record is inserted, so the insert sees
                                        // it.
                                        cumplebase = "S";
                                        InsertarFacturacionConsFinal();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("\n Debe ingresar una observación para facturar a consumidor final!!", "INFORMACIÓN!!!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    // EsCalravex keeps the buyer fields after a missing
                                    // observation, while other setups clear them and return focus
                                    // to the ID box.
                                    if (!EsCalravex)
                                    {
                                        txtcedula.Clear();
                                        txtnombres.Clear();
                                        txtdireccion.Clear();
                                        txtcedula.Focus();
                                    }

                                }
                            }
                            else
                            {
                                if (!validaF5)
                                {
                                    grabar();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!validaF5)
                        {
                            // Buyers whose type is not 0, and any sale with a promotion applied,
                            // skip both thresholds and save directly.
                            grabar();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "Ingrese los campos requeridos....", "INFORMACIÓN!!!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (e.KeyCode == Keys.F7)
            {
                // Opens the card form non-modally, passing the current ID and ID type. A new
                // instance replaces TarjEfect on each F7 press.
                TarjEfect = new frmTarjetaEfectivo(UbicacionLogicaNegocios, Conexion, strOficina);
                TarjEfect.Cedula = txtcedula.Text;
                TarjEfect.Tipo_IdCliente = Tipo_IdCliente;
                TarjEfect.Show();
            }

            if (e.KeyCode == Keys.F12)
            {
                // F12 closes the form without checking panel3, unlike Escape.
                this.Close();
            }
        }

        #endregion
    }
}
