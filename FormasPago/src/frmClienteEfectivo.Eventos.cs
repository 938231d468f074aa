/*
 * Event handlers for a cash-payment customer form. They move focus between fields on arrow and
 * Enter keys, apply a barcode discount, add or remove a tax withholding through a dialog, and work
 * out change from the amount paid. On Enter on the accept button they check the sale total against
 * final-consumer limits before saving. The handlers share the first row of dtClientes, the totals
 * kept in clsDistrDesc, and txtTotalFactura, whose text serves as the running amount due. The
 * discount, withholding and payment handlers all read and rewrite that text. So a payment typed
 * earlier is reset to 0 whenever the total is rebuilt.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using Generales;
using System.Windows.Forms;
using modControles;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {

        /// <summary>
        /// Reloads the current customer by id number and copies the reference place, address id,
        /// address, email and both phones into dtClientes row 0. If an address id is on record, the
        /// fetched rows are filtered by that address. Otherwise they are filtered by id number plus
        /// id type. Row 0 of the filtered copy is then used, so at least one fetched row must match
        /// the filter.
        /// </summary>
        public void ObtenerClienteActualizado()
        {
            DataTable dtclienteAux= facturaPV.ObtenerCliente("", dtClientes.Rows[0]["numero_idcliente"].ToString(), "");

            if (dtClientes.Rows[0]["id_direccion"].ToString() != null && !dtClientes.Rows[0]["id_direccion"].ToString().Equals(""))
                dtclienteAux.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "' and id_direccion='" + dtClientes.Rows[0]["id_direccion"].ToString() + "'";
            else                                    
                dtclienteAux.DefaultView.RowFilter = "numero_idcliente='" + dtClientes.Rows[0]["numero_idcliente"].ToString() + "'and tipo_idcliente='" + dtClientes.Rows[0]["tipo_idcliente"].ToString()+ "'";

            // ToTable materialises only the rows passing the RowFilter, so Rows[0] below is the
            // first match and not the first fetched row.
            dtclienteAux = dtclienteAux.DefaultView.ToTable();
            dtClientes.Rows[0]["cli_id_lugar_referencia"] = dtclienteAux.Rows[0]["cli_id_lugar_referencia"];
            dtClientes.Rows[0]["id_direccion"] = dtclienteAux.Rows[0]["id_direccion"];
            dtClientes.Rows[0]["direccion"] = dtclienteAux.Rows[0]["direccion"];
            dtClientes.Rows[0]["email"] = dtclienteAux.Rows[0]["email"];
            dtClientes.Rows[0]["num_fono1"] = dtclienteAux.Rows[0]["num_fono1"];
            dtClientes.Rows[0]["num_fono2"] = dtclienteAux.Rows[0]["num_fono2"];
        }
        #region Eventos

        /// <summary>
        /// Enter in manual promotion-redemption mode jumps straight to the accept button, but only
        /// when the payment box is disabled and cannot take focus.
        /// </summary>
        private void txtnombres_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                if(esCanjeManualPromociones)
                    if(!txtPago.Enabled)
                        btnAceptar.Focus();
        }

        private void txtnombres_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                txtcedula.Focus();
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                txtdireccion.Focus();
        }

        /// <summary>
        /// Down or Enter skips the barcode-discount box when it is disabled and goes to the payment
        /// box instead.
        /// </summary>
        private void txtdireccion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                txtnombres.Focus();
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                if(txtBarrasDesc.Enabled)
                    txtBarrasDesc.Focus();
                else
                    txtPago.Focus();
        }

        private void txtBarrasDesc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode==Keys.Down)
                chbRetencion.Focus();
            // Up returns to the id box, passing over the name and address fields.
            if (e.KeyCode == Keys.Up)
                txtcedula.Focus();
        }

        /// <summary>
        /// Every keystroke first clears descuento, valdescuento and barrasdesc. Only Enter with no
        /// discount applied yet looks up the typed code in dtBarrasDesc. When the code is found,
        /// the discount is valid, and employee-only discounts have a customer row marked as
        /// employee, the discount is spread over the detail grid. After that descAplicado blocks a
        /// second application until something resets it.
        /// </summary>
        private void txtBarrasDesc_KeyPress(object sender, KeyPressEventArgs e)
        {
            descuento = 0;
            valdescuento = 0;
            barrasdesc = "";

            if (e.KeyChar == '\r' && !descAplicado)
            {
                if (!txtBarrasDesc.Text.Trim().Equals(""))
                {
                    
                    dtBarrasDesc.DefaultView.RowFilter = "cod_barra='" + txtBarrasDesc.Text.Trim() + "'";
                    dtdesc = dtBarrasDesc.DefaultView.ToTable();
                    if (dtdesc != null && dtdesc.Rows.Count != 0)
                    {
                        // The validity window is inclusive at both ends and uses the date from
                        // facturaPV.ObtenerFecha, not the local clock.
                        DateTime fecSistema = facturaPV.ObtenerFecha();
                        DateTime fecInicio = Convert.ToDateTime(dtdesc.Rows[0]["FECHA_INICIO"]);
                        DateTime fecFin = Convert.ToDateTime(dtdesc.Rows[0]["FECHA_FIN"]);

                        if (fecInicio <= fecSistema && fecFin >= fecSistema)
                        {
                            bool desAplica = true;
                            
                            // An employee-only discount needs at least one dtClientes row with
                            // esempleado = 'S'. If none has it, nothing is applied and no message
                            // is shown.
                            if ((bool)dtdesc.Rows[0]["valida_empleado"])
                            {
                                if (dtClientes.Select("esempleado='S'").Length == 0)                                
                                    desAplica = false;                                
                            }

                            if (desAplica)
                            {
                                decimal porcentaje;
                                // A discount with no agreement id sets valdescuento and rounds the
                                // shown total to 4 decimals. A discount with an agreement id
                                // rounds to 2 and leaves valdescuento at 0. For example, a
                                // ValorTotal of 10.005 with no extra shows 10.005 in the first
                                // case and 10.01 in the second (midpoint away from zero).
                                if (dtdesc.Rows[0]["id_convenio"].ToString().Equals(""))
                                {
                                    porcentaje = Convert.ToDecimal(dtdesc.Rows[0]["porc_desc"]) / 100;

                                    // porc_desc is passed as a whole percent; the /100 value in
                                    // porcentaje is not what distDescuentos receives.
                                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, Convert.ToDecimal(dtdesc.Rows[0]["porc_desc"]), false, dtArticulosDesc, IVA1, "");
                                    AsignarCamposDistDescuentos(false, false, clsDistrDesc);

                                    MessageBox.Show(this, "Se Aplica el Descuento de " + dtdesc.Rows[0]["descripcion"].ToString().Trim(), "Descuento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    txtTotalFactura.Text = System.Math.Round(clsDistrDesc.ValorTotal + valorExtra, 4, MidpointRounding.AwayFromZero).ToString();
                                    valTotalAux = clsDistrDesc.ValorTotal; 
                                    valdescuento = clsDistrDesc.TotalDescCabecera;
                                    txtPago.Text = "0";
                                    txtVuelto.Text = "0";
                                    barrasdesc = txtBarrasDesc.Text.Trim();
                                }
                                else
                                {
                                    porcentaje = Convert.ToDecimal(dtdesc.Rows[0]["porc_desc"]) / 100;
                                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, Convert.ToDecimal(dtdesc.Rows[0]["porc_desc"]), false, dtArticulosDesc, IVA1, "");
                                    AsignarCamposDistDescuentos(false, false, clsDistrDesc);

                                    MessageBox.Show(this, "Se Aplica el Descuento de " + dtdesc.Rows[0]["descripcion"].ToString().Trim(), "Descuento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    valTotalAux = clsDistrDesc.ValorTotal;
                                    txtTotalFactura.Text = System.Math.Round(clsDistrDesc.ValorTotal + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();
                                    txtPago.Text = "0";
                                    txtVuelto.Text = "0";
                                    barrasdesc = txtBarrasDesc.Text.Trim();
                                }
                                descAplicado = true;
                            }
                        }
                        else
                        {
                            // An expired code undoes the distribution only when no other discount
                            // total is held. The total is rebuilt only if valorExtra is positive.
                            MessageBox.Show(this, "El Código de barra se encuentra:\nCADUCADO.....!!!!", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            
                            if (totalDescuento == 0)
                            {
                                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                AsignarCamposDistDescuentos(false, true, clsDistrDesc);
                            }

                            if (valorExtra > 0)
                            {
                                txtTotalFactura.Text = System.Math.Round(clsDistrDesc.ValorTotal + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();
                            }
                            txtPago.Text = "0";
                            txtVuelto.Text = "0";
                        }
                    }
                    else
                    {
                        // An unknown code restores the undiscounted totals unless a promotion is
                        // in force. With a promotion, the promotion's totals are left untouched.
                        if (!AplicaPromocion)  // NO ESTA INGRESADO en el sistema
                        {                            
                            clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                            AsignarCamposDistDescuentos(false, true, clsDistrDesc);
                        
                            txtPago.Text = "0";
                            txtVuelto.Text = "0";
                        }
                    }
                }
                else
                {
                    txtPago.Text = "0";
                    txtVuelto.Text = "0";
                }

                // After Enter the focus goes to the withholding check box if it is enabled,
                // otherwise to the payment box.
                if (chbRetencion.Enabled.Equals(true))
                chbRetencion.Focus();
                else txtPago.Focus();
                
            }

            // Because barrasdesc was cleared at the top, this runs on any key except a successful
            // Enter whenever the box holds text. It resets the shown total to clsDistrDesc plus
            // valorExtra and clears payment and change, so editing the code always invalidates a
            // payment already entered.
            if (!barrasdesc.Equals(txtBarrasDesc.Text.Trim()))
            {
                txtTotalFactura.Text = System.Math.Round(clsDistrDesc.ValorTotal + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();
                valTotalAux = clsDistrDesc.ValorTotal;
                txtPago.Text = "0";
                txtVuelto.Text = "0";
            }
        }

        /// <summary>
        /// Final-consumer sales ignore the box. In proforma mode, ticking it only raises
        /// aplicaRetencionProforma. Otherwise ticking opens the withholding dialog and subtracts
        /// valRet from the shown total, and unticking adds valRet back. For example, a total of 100
        /// with a 2 withholding shows 98, and unticking returns it to 100 with valRet reset to 0.
        /// </summary>
        private void chbRetencion_CheckedChanged(object sender, EventArgs e)
        {
            if (!esconfinal)
            {
                if (chbRetencion.Checked == true)
                {
                    if (!iniciarProforma)
                    {
                        // Establishment and cash-register codes are right-aligned to width 3 with
                        // spaces, so 1 becomes "  1".
                        retencion = new frm_retencion(ref dgDetalle, UbicacionLogicaNegocios, Conexion, string.Format("{0,3}", establecimientoSRI), string.Format("{0,3}", codCajaRegistradora));
                        // The first valRet is a preliminary figure on the taxed plus untaxed
                        // subtotals. It is overwritten once the dialog closes.
                        valRet = retencion.calcularretencion(Convert.ToDecimal(txtsubtotaliva.Text) + Convert.ToDecimal(txtsubtotalnoiva.Text));
                        retencion.txtNomRet.Text = txtnombres.Text;
                        retencion.txtRucRet.Text = txtcedula.Text;
                        retencion.dtArticulosVirtualesRecargas = dtArticulosVirtualesRecargas.Copy();
                        retencion.dtClientes = dtClientes.Copy();
                        retencion.IVA = IVA1;                        
                        retencion.ShowDialog();

                        if (retencion.bien)
                        {
                            chbRetencion.Checked = retencion.bien;
                            valRet = retencion.valorTotalRetencion;
                            dtDatosRetencion = retencion.dtDatosRetencion.Copy();
                        }
                        else
                        {
                            // valRet is zeroed before unticking because setting Checked to false
                            // raises this handler again. The unticked branch then adds 0 back
                            // instead of a withholding that was never subtracted.
                            valRet = 0;
                            chbRetencion.Checked = retencion.bien;
                        }

                        txtTotalFactura.Text = System.Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valRet, 2, MidpointRounding.AwayFromZero).ToString();
                        txttotal.Text = txtTotalFactura.Text;
                    }
                    else
                        aplicaRetencionProforma=true;
                }
                else
                {
                    txtTotalFactura.Text = System.Math.Round(Convert.ToDecimal(txtTotalFactura.Text) + valRet, 2, MidpointRounding.AwayFromZero).ToString();
                    txttotal.Text = txtTotalFactura.Text;
                    valRet = 0;
                }
            
            }

            // Focus moves to the payment box on every change, including the final-consumer and
            // proforma cases.
            txtPago.Focus();
        }

        private void chbRetencion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
                txtPago.Focus();
            if (e.KeyCode == Keys.Up)
                txtBarrasDesc.Focus();
        }

        private void txtPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                chbRetencion.Focus();            
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                btnAceptar.Focus();
            
        }

        /// <summary>
        /// Only digits, the decimal point, Backspace and Enter reach the box; every other key is
        /// swallowed. On Enter with a cash ceiling in force (valorVPEncontrado), a total at or
        /// under valorEfectivoPar moves on to accept. Above it, orders get a warning and still move
        /// on. Other sales get a warning and keep focus here, so the accept button cannot be
        /// reached this way.
        /// </summary>
        private void txtPago_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsNumber(e.KeyChar))
            {
                e.Handled = false;
            }
            else if (e.KeyChar == '.')
                e.Handled = false;
           
            else
            {
                if (e.KeyChar == (int)Keys.Back || e.KeyChar == (int)Keys.Enter)
                    e.Handled = false;
                else
                    e.Handled = true;
            }

            if (e.KeyChar == '\r')
            {
                if (!txtTotalFactura.Text.Equals(""))
                {
                    decimal valorfaltanoPago = Convert.ToDecimal(txtTotalFactura.Text);
                                            
                    if (valorVPEncontrado)
                    {
                        if (valorfaltanoPago <= valorEfectivoPar)
                        {
                            btnAceptar.Focus();
                        }
                        else
                        {
                            if (SD_EsPedido)
                            {
                                MessageBox.Show("Solo puede facturar un valor máximo de " + valorEfectivoPar.ToString() + " dólares.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                btnAceptar.Focus();

                            }
                            else
                            {
                                MessageBox.Show("Valor máximo en ésta forma de pago " + valorEfectivoPar.ToString() + " dólares.\nComuníquese con Operaciones.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        btnAceptar.Focus();
                    }
                }
                else
                {
                    btnAceptar.Focus();
                }

                
            }
        }

        /// <summary>
        /// Change is paid minus total, shown as 0 when negative, and an empty payment counts as 0.
        /// For example, a total of 12.50 paid with 20 shows 7.50. Text that cannot be converted is
        /// reported in a message box, and the previous change stays on screen.
        /// </summary>
        private void txtPago_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!txtTotalFactura.Text.Equals(""))
                {
                    valTotal = Convert.ToDecimal(txtTotalFactura.Text);
                    if (!txtPago.Text.Equals(""))
                        valPagado = Convert.ToDecimal(txtPago.Text);
                    else
                        valPagado = 0;

                    valorVuelto = valPagado - valTotal;

                    if (valorVuelto >= 0)
                        txtVuelto.Text = valorVuelto.ToString();
                    else
                        txtVuelto.Text = "0";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void txtVuelto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
                btnAceptar.Focus();

            if (e.KeyCode == Keys.Up)
                txtPago.Focus();
        }

        private void btnAceptar_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only in the EsCalravex case is total re-read from the screen; otherwise the
                // value already held in total is compared.
                if (EsCalravex) total = double.Parse(txtTotalFactura.Text);
                // Anonymous buyers (tipo_cliente "0") without a promotion face two limits from
                // dtBaseConsFinal. Above bcf_base_sri the sale is refused. Above bcf_base_torrarex
                // an observation is required. At or below it the sale is saved directly.
                if (dtClientes.Rows[0]["tipo_cliente"].ToString().Equals("0") && !aplicaPromocion)
                {                                     
                    // Refusal clears id, name and address and returns focus to the id box, so the
                    // cashier must enter an identified customer before trying again.
                    if (total > double.Parse(dtBaseConsFinal.Rows[0]["bcf_base_sri"].ToString()))
                    {
                        MessageBox.Show("\n No se permite facturar a consumidor final cuando el total de la venta es mayor a $20", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtcedula.Clear();
                        txtnombres.Clear();
                        txtdireccion.Clear();
                        txtcedula.Focus();

                    }
                    else
                    {
                        if (total > double.Parse(dtBaseConsFinal.Rows[0]["bcf_base_torrarex"].ToString()))
                        {
                            // Under EsCalravex the final-consumer entry is run first. A non-empty
                            // observation from fConsumidorFinal then replaces the stored one,
                            // while an empty one keeps whatever was stored before.
                            if (EsCalravex) FacturarConsumidorFinal();
                            if (fConsumidorFinal.observacionconsfinal != null && fConsumidorFinal.observacionconsfinal != "")
                            {
                                observacionconsfinal = fConsumidorFinal.observacionconsfinal;
                            }

                            if (!observacionconsfinal.Equals(""))
                            {
                                // The sale is saved first. cumplebase is set to "S" only
                                // afterwards, just before the final-consumer record is inserted.
                                grabar();
                                cumplebase = "S";
                                InsertarFacturacionConsFinal();
                            }
                            else
                            {
                                MessageBox.Show("\n Debe ingresar una observación para facturar a consumidor final!!", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtcedula.Clear();
                                txtnombres.Clear();
                                txtdireccion.Clear();
                                txtcedula.Focus();
                            }                       
                        }
                        else
                        {                            
                            grabar();
                        }
                    }
                }
                else 
                {
                    grabar();
                }
            }         
         
        }

        /// <summary>
        /// Enter on the exit button disposes the form and then closes it, with no confirmation.
        /// </summary>
        private void btnSalir_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Dispose();
                Close();
            }
        }

        /// <summary>
        /// Replaces any previous result table with an empty one of five columns. Columns.Add with
        /// only a name makes each column a string column.
        /// </summary>
        private void generarTablaResultadoCupoPromociones()
        {
            dtResultadoCupoPromociones = new DataTable();
            dtResultadoCupoPromociones.Columns.Add("idPromociones");
            dtResultadoCupoPromociones.Columns.Add("pro_tipo_valor");
            dtResultadoCupoPromociones.Columns.Add("valorCompleto");
            dtResultadoCupoPromociones.Columns.Add("valorNeto");
            dtResultadoCupoPromociones.Columns.Add("PorcentajeNeto");
        }
        #endregion

        /// <summary>
        /// For real invoices ("F"), a total at or above valorfacturacion requires a customer
        /// through verificaDocumento. The label then states that the invoice will be printed for
        /// the customer. Starting a proforma instead forces tipoDocumento to "P" and skips both
        /// checks.
        /// </summary>
        public void validarNotaVenta()
        {
            if (!iniciarProforma)
            {
                if (tipoDocumento.Equals("F"))
                {
                    if (valTotal >= valorfacturacion)
                        verificaDocumento("\n El Monto Facturado exige el ingreso de un Cliente...!!");
                }

                if (tipoDocumento.Equals("F"))
                    lblTexto.Text = "LA FACTURA SE IMPRIMIRA AL CLIENTE";
            }
            else
                tipoDocumento = "P";
        }

        #region convenios
        /// <summary>
        /// Builds a SQL filter for payment agreements: open-ended ones, ones whose date range
        /// contains today, or rows with no payment method, limited to those shown in invoicing.
        /// Style 111 renders dates as yyyy/mm/dd, so comparing the strings orders them like the
        /// dates themselves.
        /// </summary>
        private void CargarConvenios()
        {            
            string convenios = " (((ES_INDEFINIDO  = 'S')  or (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111)))  or (c.FORMA_PAGO is null)) and vistaFacturacion = 'S'";
            dtConvenios = facturaPV.ObtenerFormaPago2(convenios, strOficina);
            
        }

        /// <summary>
        /// Joins the agreement ids of CONVENIO rows that have an id or cover every office,
        /// separated by ','. The outer quotes are left to the caller, so ids 5 and 7 give 5','7.
        /// When dtConvenios is empty, a notice is shown and an empty string is returned.
        /// </summary>
        private string LlenarConvenios()
        {
            DataTable dt = null;            

            string convenios = "";


            if (dtConvenios.Rows.Count > 0)
            {                
                dtConvenios.DefaultView.RowFilter = "(id_convenio is not null or todas_oficina = 'S') and tipo='CONVENIO'";                 
                dt = dtConvenios.DefaultView.ToTable();

                foreach (DataRow dr in dt.Rows)
                {                    
                    if (convenios.Equals(""))
                        convenios = dr["id_convenio"].ToString();
                    else
                        convenios = convenios + "','" + dr["id_convenio"];
                }
            }
            else
                MessageBox.Show("No existen datos de los convenios...", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return convenios;
        }
        #endregion
    }
}
