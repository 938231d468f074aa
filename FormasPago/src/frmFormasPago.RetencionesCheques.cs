/*
 * Records two kinds of payment on the payment form: a tax withholding (retención) and a cheque.
 * Pressing Enter in the withholding RUC box looks up a client and fills the name boxes for both
 * the withholding and the cheque. When a lookup is ambiguous or empty, it opens the client search
 * dialog. PagarRet and PagarChq each check their inputs in a fixed order and stop at the first
 * failure with a message. On success, each adds one row to the dgFormasPago grid, to dtFormasPago,
 * to its own table (dtRet or dtCheque) and to dtDatosFP, all sharing one row id that counts up
 * from the last grid row. The automatic-cheque radio button pings an address read from a table and
 * falls back to manual mode when the ping does not succeed.
 */
using MedicacionFrecuente;
using modClientes;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        //------------------------------------------------------Retenciones-------------------------------------------
        private void txtRucRet_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the RUC clears the shown name. PagarRet needs both RUC and name to be
            // filled, so an edited RUC has to be confirmed again with Enter before a withholding
            // can be added.
            if (!txtNomRet.Text.Equals(""))
                txtNomRet.Text = "";
        }

        /// <summary>
        /// Enter (char 13) runs the client lookup and Backspace (char 8) clears both name boxes.
        /// The lookup first passes the typed text as the second argument of ObtenerCliente. If that
        /// gives no direct match and not several rows, it retries with the text as the third
        /// argument. If that also finds nothing, it opens the search dialog empty.
        /// </summary>
        private void txtRucRet_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(13))
            {
                // The text is trimmed here, but the dialogs below receive the untrimmed
                // txtRucRet.Text.
                DataTable dt = facturaPV.ObtenerCliente("", txtRucRet.Text.Trim(), "");

                // A result with two or fewer columns is ignored, so Enter then changes nothing on
                // the form.
                if (dt.Columns.Count > 2)
                {
                    // Exactly one row whose compania is not "-1" counts as a direct match. A
                    // single row reading "-1" has only one row, so it goes on to the retry with
                    // the third argument.
                    if (dt.Rows.Count == 1 && !dt.Rows[0]["compania"].ToString().Equals("-1"))
                    {
                        // On a direct match only the two name boxes are filled. txtRucChq keeps
                        // whatever it held, unlike the dialog paths, which also copy the id into
                        // it.
                        txtNomRet.Text = dt.Rows[0]["nombre_razon"].ToString();
                        txtNomChq.Text = dt.Rows[0]["nombre_razon"].ToString();
                    }
                    else
                    {
                        if (dt.Rows.Count > 1)
                        {
                            // Several matches: the rows are handed to the search dialog so the
                            // user can choose. ShowDialog blocks until the dialog closes, and its
                            // dtResultado is then read. Only the first row of that result is used.
                            modClientes.frm_buscarcliente c = new modClientes.frm_buscarcliente("", txtRucRet.Text, dt, strUbicacionLogicaNegocios, objConexion, strUbicacionSistema, strUsuario, strOficina);
                            c.ShowDialog();
                            dt = c.dtResultado;
                            if (dt.Rows.Count > 0)
                            {
                                // If txtRucRet_TextChanged is attached to this box, this
                                // assignment clears txtNomRet. For that reason the name is written
                                // after the RUC and not before.
                                txtRucRet.Text = dt.Rows[0]["numero_idcliente"].ToString();
                                txtNomRet.Text = dt.Rows[0]["nombre_razon"].ToString();
                                txtRucChq.Text = dt.Rows[0]["numero_idcliente"].ToString();
                                txtNomChq.Text = dt.Rows[0]["nombre_razon"].ToString();
                            }
                            else
                            {
                                // An empty dialog result means nothing was chosen. The RUC box is
                                // blanked, so PagarRet will refuse the withholding until a client
                                // is found.
                                MessageBox.Show("No se ha seleccionado ningun cliente...", "Información",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtRucRet.Text = "";
                            }
                        }
                        else 
                        {
                             // Retry with the typed text as the third argument. The same one-row,
                             // "-1" and several-row rules apply as in the first lookup.
                             dt = facturaPV.ObtenerCliente("", "", txtRucRet.Text.Trim());
                             if (dt.Rows.Count == 1 && !dt.Rows[0]["compania"].ToString().Equals("-1"))
                             {
                                 txtNomRet.Text = dt.Rows[0]["nombre_razon"].ToString();
                                 txtNomChq.Text = dt.Rows[0]["nombre_razon"].ToString();
                             }
                            else if (dt.Rows.Count > 1)
                            {
                                modClientes.frm_buscarcliente c = new modClientes.frm_buscarcliente("", txtRucRet.Text, dt, strUbicacionLogicaNegocios, objConexion, strUbicacionSistema, strUsuario, strOficina);
                                c.ShowDialog();
                                dt = c.dtResultado;
                                if (dt.Rows.Count > 0)
                                {
                                    txtRucRet.Text = dt.Rows[0]["numero_idcliente"].ToString();
                                    txtNomRet.Text = dt.Rows[0]["nombre_razon"].ToString();
                                    txtRucChq.Text = dt.Rows[0]["numero_idcliente"].ToString();
                                    txtNomChq.Text = dt.Rows[0]["nombre_razon"].ToString();
                                }
                                else
                                {
                                    MessageBox.Show("No se ha seleccionado ningun cliente...", "Información",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    txtRucRet.Text = "";
                                }                            
                            }
                            else 
                            {                          
                                // Neither lookup found anything, so the dialog opens with an empty
                                // table named "dtDatos" instead of preloaded rows. The user's
                                // choice is handled the same way as in the other dialog paths.
                                modClientes.frm_buscarcliente c = new modClientes.frm_buscarcliente("", txtRucRet.Text, new DataTable("dtDatos"), strUbicacionLogicaNegocios, objConexion, strUbicacionSistema, strUsuario, strOficina);
                                c.ShowDialog();
                                dt = c.dtResultado;
                                if (dt.Rows.Count > 0)
                                {
                                    txtRucRet.Text = dt.Rows[0]["numero_idcliente"].ToString();
                                    txtNomRet.Text = dt.Rows[0]["nombre_razon"].ToString();
                                    txtRucChq.Text = dt.Rows[0]["numero_idcliente"].ToString();
                                    txtNomChq.Text = dt.Rows[0]["nombre_razon"].ToString();
                                }
                                else
                                {
                                    MessageBox.Show("No se ha seleccionado ningun cliente...", "Información",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    txtRucRet.Text = "";
                                } 
                            }
                        }

                    }
                }
            }
            else
                if (e.KeyChar == Convert.ToChar(8))
                {
                    // Backspace empties both names. e.Handled is not set, so the key still deletes
                    // a character from the RUC.
                    txtNomChq.Clear();
                    txtNomRet.Clear();
                }
        }

        /// <summary>
        /// Adds a withholding payment after checking the inputs. When strTipoComprobante is "F", it
        /// requires a 15-character number, a selected type, a RUC and name, a validity date not
        /// before today and a 10-character authorization. When it is "E", only the RUC and name are
        /// checked. Success appends rows to the grid, dtFormasPago, dtRet and dtDatosFP, and
        /// disables further withholding entry. Every exit path other than success shows a message.
        /// </summary>
        private void PagarRet()
        {

            object[] arregloDatos = new object[4];
            decimal cantidadPago = 0;
            bool pasapago = false;
            // dtRet is replaced by whatever schemaRETENCION returns on every call, before any
            // check runs. Even a rejected attempt resets it.
            dtRet = schemaRETENCION();
            int norretencion = 0;
            // A null or empty type stops here. A type other than "F" or "E" passes this check but
            // adds nothing and ends at the general message at the end.
            if (strTipoComprobante == null || strTipoComprobante == "")
            {
                MessageBox.Show("Por favor seleccione el tipo de retención", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {

                // An empty box reads as "0" and is rejected by the check below. Text that is not a
                // decimal makes Convert.ToDecimal throw, and this method does not catch it.
                cantidadPago = Convert.ToDecimal(txtValorRet.Text.Trim().Equals("") ? "0" : txtValorRet.Text);
                if (cantidadPago > 0)
                {
                    if (strTipoComprobante.Equals("F"))
                    {
                        if (!txtNoRet.Text.Equals(""))
                        {
                            try
                            {
                                // The stored withholding number is the 9 characters after the
                                // first 6. For example, "001002000012345" gives Substring(6, 9) =
                                // "000012345", which becomes 12345. A number of any other length
                                // leaves norretencion at 0 and is rejected further down.
                                if (txtNoRet.Text.Length == 15)
                                    norretencion = Convert.ToInt32(txtNoRet.Text.Substring(6, 9));
                            }
                            catch (Exception ex)
                            {
                                // Any exception from the conversion shows this message and leaves
                                // without adding anything.
                                MessageBox.Show("Los últimos 9 dígitos no debe ser mayor a " + int.MaxValue, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            // With no type selected, or with an empty RUC or name, these ifs are
                            // skipped and the method falls through to the general message at the
                            // end.
                            if (cboTipoRet.SelectedIndex != -1)
                            {
                                if (!txtRucRet.Text.Equals("") && !txtNomRet.Text.Equals(""))
                                {
                                    // Compares whole days through the Ticks of each date. A
                                    // validity date equal to today's date passes, and an earlier
                                    // one is rejected.
                                    if (!(dtValidezRet.Value.Date.Ticks < dtFechaActual.Date.Ticks))
                                    {
                                        if (txtNoRet.Text.Length == 15)
                                        {
                                            // The authorization must be non-blank and exactly 10
                                            // characters long. Both a shorter and a longer one are
                                            // rejected.
                                            if (!txtautorizacionret.Text.Trim().Equals("") && txtautorizacionret.Text.Length == 10)
                                            {
                                                // The corporate and agreement panels are disabled
                                                // only when this is the first payment in the grid.
                                                if (dgFormasPago.Rows.Count == 0)
                                                {
                                                    pCorporativo.Enabled = false;
                                                    pConvenio.Enabled = false;
                                                }

                                                // Array layout: label, value text, tab page, row id.
                                                // The row id is the last grid row's gvdatos value
                                                // plus 1; for example, a last id of 3 gives 4, and
                                                // an empty grid gives 1. The same id goes into
                                                // IDFILA below, which ties the grid row to its
                                                // dtDatosFP row.
                                                arregloDatos[0] = "RETENCION";
                                                arregloDatos[1] = txtValorRet.Text;
                                                arregloDatos[2] = tabRetenciones;
                                                if (dgFormasPago.Rows.Count > 0)
                                                    arregloDatos[3] = Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1;
                                                else
                                                    arregloDatos[3] = 1;

                                                // The grid row gets the tab page object in the third
                                                // slot. That slot is then set to 0 before
                                                // dtFormasPago receives the same array. Reusing the
                                                // array does not change the grid row, because both
                                                // Add calls copy the values into their rows.
                                                dgFormasPago.Rows.Add(arregloDatos);
                                                arregloDatos[2] = 0;
                                                dtFormasPago.Rows.Add(arregloDatos);

                                                // Together with disabling chbRetencion below, this
                                                // allows only one withholding per entry.
                                                pRetenciones.Enabled = false;

                                                DataRow dtRow = dtRet.NewRow();
                                                dtRow["valor"] = txtValorRet.Text;
                                                dtRow["noretencion"] = norretencion;
                                                // dtRet keeps year and month only, while dtDatosFP
                                                // gets the full date. In .NET format strings, "/" is
                                                // replaced by the current culture's date separator.
                                                dtRow["validez"] = dtValidezRet.Value.ToString("yyyy/MM");
                                                dtRow["ruc"] = txtRucRet.Text;
                                                dtRow["nombrerazon"] = txtNomRet.Text;
                                                // dtRet stores only the first character of the type
                                                // text, while dtDatosFP stores the whole text.
                                                dtRow["tiporetencion"] = cboTipoRet.Text.Substring(0, 1);
                                                dtRet.Rows.Add(dtRow);

                                                DataRow dr = dtDatosFP.NewRow();
                                                dr["ABREVIATURA"] = "RET";
                                                dr["NOMBREFP"] = "RETENCION";
                                                dr["VALOR"] = txtValorRet.Text;
                                                dr["NOVOUCHER"] = "";
                                                dr["VALIDEZ"] = dtValidezRet.Value.ToString("yyyy/MM/dd");
                                                dr["NOTARJETA"] = "";
                                                dr["AUTORIZACION"] = txtautorizacionret.Text;
                                                dr["TELEFONO"] = "";
                                                dr["LOTE"] = "";
                                                dr["NORETENCION"] = norretencion;
                                                dr["TIPORETENCION"] = cboTipoRet.Text;
                                                dr["NOCHEQUE"] = "";
                                                dr["CODIGOBANCO"] = "";
                                                dr["CUENTA"] = "";
                                                dr["AUTMATRIZ"] = "";
                                                dr["DEDUCIBLE"] = "";
                                                dr["COPAGO"] = "";
                                                dr["RECARGO"] = "";
                                                dr["DSCADICIONAL"] = "";
                                                dr["NOMBRECORTO"] = "RET";
                                                dr["IDFILA"] = arregloDatos[3];
                                                // PLAZOVENCIMIENTO comes from a separate picker,
                                                // dtAnioRet, and holds only its four-digit year.
                                                dr["PLAZOVENCIMIENTO"] = dtAnioRet.Value.ToString("yyyy");
                                                dtDatosFP.Rows.Add(dr);

                                                // Set on success, as PagarChq also does before a
                                                // cheque is recorded.
                                                listaprecio = true;
                                                chbRetencion.Enabled = false;
                                                return;
                                            }
                                            else
                                            {
                                                MessageBox.Show("Ingrese el Nro. Correcto de Autorizacíon...\nMáximo 10 dígitos."
                                                        , "Información...!!!",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                txtautorizacionret.Focus();
                                                return;
                                            }
                                        }
                                        // Reached when the withholding number is not 15 characters
                                        // long. Nothing is added.
                                        MessageBox.Show("Ingrese el Nro. Correcto de Retención...\nMáximo 15 dígitos."
                                                        , "INFORMACION!!!",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        txtautorizacionret.Focus();
                                        return;

                                    }
                                    else
                                    {
                                        // The validity date is earlier than today's date.
                                        MessageBox.Show("La fecha de validez debe ser mayor o igual a la fecha actual...",
                                                        "Información..!!!",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The withholding number box is empty.
                            MessageBox.Show("Ingrese el Nro. de retención...", "Información...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtNoRet.Focus();
                            return;
                        }

                    }
                    else
                    {
                        // "E" path: the number, authorization, selected type and date are not
                        // checked here. norretencion stays 0 in both stored rows. The rows written
                        // are the same as in the "F" path.
                        if (strTipoComprobante.Equals("E"))
                        {
                            if (!txtRucRet.Text.Equals("") && !txtNomRet.Text.Equals(""))
                            {
                                if (dgFormasPago.Rows.Count == 0)
                                {
                                    pCorporativo.Enabled = false;
                                    pConvenio.Enabled = false;
                                }

                                arregloDatos[0] = "RETENCION";
                                arregloDatos[1] = txtValorRet.Text;
                                arregloDatos[2] = tabRetenciones;
                                if (dgFormasPago.Rows.Count > 0)
                                    arregloDatos[3] = Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1;
                                else
                                    arregloDatos[3] = 1;

                                dgFormasPago.Rows.Add(arregloDatos);
                                arregloDatos[2] = 0;
                                dtFormasPago.Rows.Add(arregloDatos);

                                pRetenciones.Enabled = false;

                                DataRow dtRow = dtRet.NewRow();
                                dtRow["valor"] = txtValorRet.Text;
                                dtRow["noretencion"] = norretencion;
                                dtRow["validez"] = dtValidezRet.Value.ToString("yyyy/MM");
                                dtRow["ruc"] = txtRucRet.Text;
                                dtRow["nombrerazon"] = txtNomRet.Text;
                                dtRow["tiporetencion"] = cboTipoRet.Text.Substring(0, 1);
                                dtRet.Rows.Add(dtRow);

                                DataRow dr = dtDatosFP.NewRow();
                                dr["ABREVIATURA"] = "RET";
                                dr["NOMBREFP"] = "RETENCION";
                                dr["VALOR"] = txtValorRet.Text;
                                dr["NOVOUCHER"] = "";
                                dr["VALIDEZ"] = dtValidezRet.Value.ToString("yyyy/MM/dd");
                                dr["NOTARJETA"] = "";
                                dr["AUTORIZACION"] = txtautorizacionret.Text;
                                dr["TELEFONO"] = "";
                                dr["LOTE"] = "";
                                dr["NORETENCION"] = norretencion;
                                dr["TIPORETENCION"] = cboTipoRet.Text;
                                dr["NOCHEQUE"] = "";
                                dr["CODIGOBANCO"] = "";
                                dr["CUENTA"] = "";
                                dr["AUTMATRIZ"] = "";
                                dr["DEDUCIBLE"] = "";
                                dr["COPAGO"] = "";
                                dr["RECARGO"] = "";
                                dr["DSCADICIONAL"] = "";
                                dr["NOMBRECORTO"] = "RET";
                                dr["IDFILA"] = arregloDatos[3];
                                dr["PLAZOVENCIMIENTO"] = dtAnioRet.Value.ToString("yyyy");
                                dtDatosFP.Rows.Add(dr);

                                listaprecio = true;
                                chbRetencion.Enabled = false;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // The amount is zero, negative or blank.
                    MessageBox.Show("El valor a cancelar debe ser mayor que cero...",
                                                            "Información...!!!",
                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Shown when no earlier branch returned: the "F" type without a selected type or
                // without RUC and name, the "E" type without RUC and name, or a type other than
                // "F" or "E".
                MessageBox.Show("Por favor ingrese todos los campos necesarios antes de proceder a cancelar...", "Información...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Pings the host named in the first row of ObtenerTablaTablas. A success reply enables
        /// automatic cheque mode; any other reply switches to manual mode. The handler does not
        /// look at rbtAutomatico.Checked, so it runs this check on any change of the button's
        /// state.
        /// </summary>
        private void rbtAutomatico_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                string desc = "";
                Ping pingDireccion = new Ping();
                DataTable dtpingdireccion = consultasGenerales.ObtenerTablaTablas();
                if (dtpingdireccion != null && dtpingdireccion.Rows.Count != 0)
                {
                    // The address is read from the tabladescripcion column of the first row. An
                    // empty value only shows a message and leaves the cheque panel unchanged.
                    string ipMatriz = dtpingdireccion.Rows[0]["tabladescripcion"].ToString();
                    if (!ipMatriz.Equals(""))
                    {
                        // Waits up to 2500 ms. A host that cannot be resolved or reached makes
                        // Send throw, which is shown by the catch below. A reply that is not a
                        // success takes the manual branch.
                        PingReply connect = pingDireccion.Send(ipMatriz, 2500);
                        // The IPStatus is compared through its name, so only IPStatus.Success
                        // turns on automatic mode.
                        desc = connect.Status.ToString();
                        if (desc.Equals("Success"))
                        {
                            // Automatic mode loads the bank list through cargarBancosGestiona,
                            // unlocks RUC and name, locks the authorization and fills it with
                            // "Automática". That fixed text satisfies PagarChq's check for a
                            // non-empty authorization. The cheque RUC is also cleared.
                            pchequeaut.Enabled = true;
                            cargarBancosGestiona();
                            txtRucChq.ReadOnly = false;
                            txtNomChq.ReadOnly = false;
                            txtAutorizacionChq.ReadOnly = true;
                            txtAutorizacionChq.Text = "Automática";
                            txtRucChq.Text = "";
                        }
                        else
                        {
                                // Fallback to manual mode with the cheque panel still enabled and
                                // banks loaded through cargarBancos. Checking rbtManual raises its
                                // CheckedChanged, which calls manualcheque if that handler is
                                // attached.
                                MessageBox.Show("No existe conección, se asignará como manual");
                                    rbtManual.Checked = true;
                                    rbtAutomatico.Checked = false;
                                    pchequeaut.Enabled = true;
                                cargarBancos();
                        }
                    }
                    else
                    {
                        MessageBox.Show("No existe ip de Matriz");
                    }
                    
                }
                else
                {
                    MessageBox.Show("No existe datos de ip Matriz");
                }
            }
            catch (Exception ex)
            {
                // Covers ping errors and any failure while reading the table or loading banks. The
                // mode is left as it was when the error happened.
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        private void rbtManual_CheckedChanged(object sender, EventArgs e)
        {
                    // Runs on every change of the manual button, both when it becomes checked and
                    // when it becomes unchecked.
                    manualcheque();
        }

        private void cboTipoDoc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 needs a year of birth, so the year box is enabled. Index 1 disables and
            // empties the box, which PagarChq later stores as "0". Any other index leaves the box
            // as it is.
            if (cboTipoDoc.SelectedIndex.Equals(0))
            {
                txtaniocheque.Enabled = true;
            }
            if (cboTipoDoc.SelectedIndex.Equals(1))
            {
                txtaniocheque.Enabled = false;
                txtaniocheque.Text = "";
            }
        }

        private void txtaniocheque_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks a fifth digit once four characters are present. Non-digit keys such as
            // Backspace still pass, and pasted text is not limited by this handler.
            if (txtaniocheque.Text.Length == 4 && char.IsNumber(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Adds a cheque payment after checks run in this order: amount, cheque number, bank,
        /// account, phone, authorization, document type against RUC length, year, gender, document
        /// validity (automatic mode only), amount against the remaining balance, and duplicate
        /// cheque number. The first failure shows a message and usually focuses the control
        /// involved. Success records the cheque, lowers the remaining balance shown in txtEfectivo
        /// and clears the cheque inputs.
        /// </summary>
        private void PagarChq()
        {
            object[] arregloDatos = new object[4];
            decimal cantidadPago = 0;
            bool pasapago = true;

            // Same conversion as in PagarRet: blank reads as 0, and text that is not a decimal
            // throws.
            cantidadPago = Convert.ToDecimal(txtValorChq.Text.Trim().Equals("") ? "0" : txtValorChq.Text);
            if (cantidadPago > 0)
            {
                if (!txtNoChq.Text.Equals(""))
                {        
                        if (cboBancoChq.SelectedIndex != -1)
                        {
                            if (!txtcuentaChq.Text.Equals(""))
                            {
                                if (!txtTelefonoChq.Text.Equals(""))
                                {
                                    if (!txtAutorizacionChq.Text.Equals(""))
                                    {
                                            // Index 0 must pair with a 10-character RUC and index
                                            // 1 with a 13-character one. For example, index 1 with
                                            // 10 characters is rejected here. A matching pair only
                                            // moves the focus and continues.
                                            if ((cboTipoDoc.SelectedIndex == 0 && txtRucChq.Text.Length == 10))
                                                cboTipoDoc.Focus();
                                            else if (cboTipoDoc.SelectedIndex == 1 && txtRucChq.Text.Length == 13)
                                                cboTipoDoc.Focus();
                                            else
                                            {
                                                MessageBox.Show("Seleccione el Tipo de Documento Cédula/Ruc");
                                                cboTipoDoc.Focus();
                                                return;
                                            }

                                            // The year checks apply only while the year box is
                                            // enabled, meaning index 0. Each failure shows a
                                            // message and ends the method through the else-if
                                            // chain without a return. A year that is not a
                                            // number gets the 1910 message.
                                            if (txtaniocheque.Enabled && txtaniocheque.Text.Equals(""))
                                            {
                                                txtaniocheque.SelectAll();
                                                MessageBox.Show("Ingrese la fecha de Nacimiento");
                                                txtaniocheque.Focus();
                                            }
                                            else if (txtaniocheque.Enabled && (!long.TryParse(txtaniocheque.Text, out long anio) || anio < 1910))
                                            {
                                                txtaniocheque.SelectAll();
                                                MessageBox.Show("La fecha de Nacimiento debe ser mayor a 1910");
                                                txtaniocheque.Focus();
                                                txtaniocheque.SelectAll();
                                            }
                                            else if (txtaniocheque.Enabled && Convert.ToInt64(txtaniocheque.Text) > 9999)
                                            {
                                                txtaniocheque.SelectAll();
                                                MessageBox.Show("La fecha de Nacimiento debe ser menor a 9999");
                                                txtaniocheque.Focus();
                                                txtaniocheque.SelectAll();
                                            }
                                            else if (cboGenerocheque.SelectedIndex == -1)
                                            {
                                                MessageBox.Show("Seleccione el Género");
                                                cboGenerocheque.Focus();
                                            }
                                            else
                                            {

                                                // Only automatic mode sends the document to
                                                // Generales.Validaciones.validarDocumento. Any reply
                                                // other than "OK" is shown as the error detail and
                                                // stops the payment.
                                                if (rbtAutomatico.Checked)
                                                {
                                                    if (txtRucChq.Text.Length != 10 && txtRucChq.Text.Length != 13)
                                                    {

                                                        MessageBox.Show("La Cédula/Ruc debe tener 10 ó 13 dígitos");
                                                        txtRucChq.Focus();
                                                        txtRucChq.SelectAll();
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        Generales.Validaciones FuncionesValidar = new Generales.Validaciones();
                                                        string desc = FuncionesValidar.validarDocumento(txtRucChq.Text.Trim());
                                                        if (!desc.Equals("OK"))
                                                        {
                                                            MessageBox.Show("La Cédula/Ruc están Incorrectos\nError: " + desc);
                                                            txtRucChq.Focus();
                                                            txtRucChq.SelectAll();
                                                            return;
                                                        }
                                                        if (cboTipoDoc.SelectedIndex == 1)
                                                        {
                                                            if (txtRucChq.Text.Length != 13)
                                                            {
                                                                MessageBox.Show("No concuerda la Cédula/Ruc con el tipo de Documento");
                                                                cboTipoDoc.Focus();
                                                                return;
                                                            }
                                                        }
                                                    }
                                                }

                                                // For a proforma, the cheque must cover at least the
                                                // remaining balance; otherwise it must not exceed
                                                // it. With a balance of 50: a proforma accepts 50 or
                                                // 60 and rejects 30; a normal sale accepts 30 or 50
                                                // and rejects 60.
                                                if (esProforma)
                                                {
                                                    if (cantidadPago < Convert.ToDecimal(txtEfectivo.Text))
                                                    {
                                                        pasapago = false;
                                                        MessageBox.Show("El valor a cancelar debe ser igual al valor restante [" + txtEfectivo.Text + "]...",
                                                                                "Información!!!",
                                                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        return;
                                                    }
                                                    else
                                                        pasapago = true;

                                                }
                                                else
                                                {
                                                    if (cantidadPago <= Convert.ToDecimal(txtEfectivo.Text))
                                                        pasapago = true;
                                                    else
                                                        pasapago = false;
                                                }

                                                if (pasapago)
                                                {
                                                    // A cheque number already in dtCheque is refused.
                                                    // Single quotes are doubled so the number can sit
                                                    // inside the quoted Select filter. The check is
                                                    // skipped when dtCheque is null or empty.
                                                    if (dtCheque != null && dtCheque.Rows.Count != 0)
                                                    {
                                                        if (
                                                       dtCheque.Select("nocheque = '" + txtNoChq.Text.Replace("'", "''") + "'").Length > 0)
                                                        {
                                                            MessageBox.Show("Ya existe registrado este número de cheque");
                                                            txtNoChq.Focus();
                                                            txtNoChq.SelectAll();
                                                            return;
                                                        }
                                                    }
                                                    listaprecio = true;
                                                    // Runs before this cheque is added to the grid and
                                                    // tables, so it sees the payments as they were
                                                    // before it.
                                                    calcularchequetar();
                                                    if (dgFormasPago.Rows.Count == 0)
                                                    {
                                                        pCorporativo.Enabled = false;
                                                        pConvenio.Enabled = false;
                                                    }
                                                    // The grid row is labelled with the bank name, not
                                                    // with a fixed "CHEQUE" text.
                                                    arregloDatos[0] = cboBancoChq.Text;
                                                    arregloDatos[1] = txtValorChq.Text;
                                                    arregloDatos[2] = tabCheques;
                                                    if (dgFormasPago.Rows.Count > 0)
                                                        arregloDatos[3] = Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1;
                                                    else
                                                        arregloDatos[3] = 1;

                                                    dgFormasPago.Rows.Add(arregloDatos);
                                                    arregloDatos[2] = 0;
                                                    dtFormasPago.Rows.Add(arregloDatos);

                                                    // The balance shrinks by the cheque amount and is
                                                    // rounded to two decimals. For example, 120.50 −
                                                    // 20.25 leaves 100.25. A proforma cheque larger than
                                                    // the balance leaves a negative value; 50 − 60 gives
                                                    // −10.
                                                    cantidadPago = Convert.ToDecimal(txtEfectivo.Text) - cantidadPago;
                                                    txtEfectivo.Text = Math.Round(cantidadPago, 2).ToString();
                                                    DataRow drw = dtCheque.NewRow();
                                                    drw["valor"] = txtValorChq.Text;
                                                    drw["nocheque"] = txtNoChq.Text;
                                                    // dtCheque keeps the whole SelectedValue.
                                                    // CODIGOBANCO below keeps only the part before the
                                                    // first '|', so "X|Y" gives "X".
                                                    drw["idbanco"] = cboBancoChq.SelectedValue.ToString();
                                                    drw["banco"] = cboBancoChq.Text;
                                                    drw["cuenta"] = txtcuentaChq.Text;
                                                    drw["telefono"] = txtTelefonoChq.Text;
                                                    drw["autorizacion"] = txtAutorizacionChq.Text;
                                                    drw["tipodoc"] = cboTipoDoc.SelectedItem.ToString();
                                                    drw["numerodoc"] = txtRucChq.Text;
                                                    // A blank year, as left by document index 1, is
                                                    // stored as "0".
                                                    drw["anio"] = txtaniocheque.Text.Equals("") ? "0" : txtaniocheque.Text;
                                                    // Gender is taken from the selected item. The check
                                                    // at the gender step ensures an index is selected
                                                    // before this line runs.
                                                    drw["sexo"] = cboGenerocheque.SelectedItem.ToString();

                                                    dtCheque.Rows.Add(drw);


                                                    DataRow dr = dtDatosFP.NewRow();

                                                    dr["ABREVIATURA"] = "CHQ";
                                                    dr["NOMBREFP"] = cboBancoChq.Text;
                                                    dr["VALOR"] = txtValorChq.Text;
                                                    dr["NOVOUCHER"] = "";
                                                    dr["VALIDEZ"] = "";
                                                    dr["NOTARJETA"] = "";
                                                    dr["AUTORIZACION"] = txtAutorizacionChq.Text;
                                                    dr["TELEFONO"] = txtTelefonoChq.Text;
                                                    dr["LOTE"] = "";
                                                    dr["NORETENCION"] = "";
                                                    dr["TIPORETENCION"] = "";
                                                    dr["NOCHEQUE"] = txtNoChq.Text;
                                                    dr["CODIGOBANCO"] = cboBancoChq.SelectedValue.ToString().Split('|')[0];
                                                    dr["CUENTA"] = txtcuentaChq.Text;
                                                    dr["AUTMATRIZ"] = "";
                                                    dr["DEDUCIBLE"] = "";
                                                    dr["COPAGO"] = "";
                                                    dr["RECARGO"] = "";
                                                    dr["DSCADICIONAL"] = "";
                                                    dr["NOMBRECORTO"] = "CHQ";
                                                    dr["IDFILA"] = arregloDatos[3];

                                                    dtDatosFP.Rows.Add(dr);

                                                    // Runs only after all values have been copied into
                                                    // dtCheque and dtDatosFP, so clearing the inputs
                                                    // does not affect the stored rows.
                                                    borrarCheques();

                                                    // After a cheque is accepted, the flag is set and
                                                    // the credit notes panel is disabled.
                                                    pagoTarCheque = true;
                                                    pNotasCredito.Enabled = false;
                                                }
                                                else
                                                {
                                                    // Only a non-proforma sale reaches this branch, when
                                                    // the amount exceeds the remaining balance. Nothing
                                                    // is recorded.
                                                    MessageBox.Show("El valor a cancelar debe ser menor o igual al valor restante [" + txtEfectivo.Text + "]...",
                                                                                "Información...!!!",
                                                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    txtValorChq.Focus();
                                                    txtValorChq.SelectAll();
                                                }
                                            }
                                    }
                                    else
                                    {
                                        // The authorization box is empty. In automatic mode it
                                        // already holds "Automática", so this message appears only
                                        // in manual mode.
                                        MessageBox.Show("Ingrese el número de Autorización", "Información..!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        txtAutorizacionChq.Focus();
                                        txtAutorizacionChq.SelectAll();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Ingrese el número de telefono", "Información..!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    txtTelefonoChq.Focus();
                                    txtTelefonoChq.SelectAll();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Ingrese el número de cuenta", "Información..!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtcuentaChq.Focus();
                                txtcuentaChq.SelectAll();
                            }
                        }
                        else
                        {
                            // No bank is selected in the combo box.
                            MessageBox.Show("Seleccione el Banco", "Información..!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            cboBancoChq.Focus();
                            cboBancoChq.SelectAll();
                        }
                }
                else
                {
                    MessageBox.Show("Ingrese el número del Cheque", "Información..!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtNoChq.Focus();
                    txtNoChq.SelectAll();
                }
                
            }
            else
            {
                // The cheque amount is zero, negative or blank, so nothing else is checked.
                MessageBox.Show("El valor a cancelar debe ser mayor que cero...", "Información..!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtValorChq.Focus();
                txtValorChq.SelectAll();
            }
        }
    }
}
