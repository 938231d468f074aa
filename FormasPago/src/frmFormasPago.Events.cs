/*
 * Event handlers for the payment-methods form. They cover choosing a corporate credit, redeeming a
 * credit note, paying with a voucher (bono), keeping the grid of added payments in step, applying
 * a retention, and moving between the retention fields with the keyboard. txtEfectivo holds the
 * amount still due. Each payment added here lowers it, and deleting a grid row with the Delete key
 * adds the row's amount back. Every added payment is written to dgFormasPago, dtFormasPago and
 * dtDatosFP under one sequential id, kept in the grid's gvdatos cell. Deletion uses that id to
 * find and remove the matching table rows. BuscarNC fills the fields that PagarNC later reads, so
 * a credit note must be looked up before it is paid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace FormasPago
{
    /// <summary>
    /// Clase que contiene eventos o manejadores de evento de controles del formulario de Formas de Pago
    /// </summary>
    public partial class frmFormasPago : Form
    {


        #region canjearnotaCredito

        /// <summary>
        /// Evento de cambio en el indice del combo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void cboCorporativo_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Clears the previous message and drops the corporate flag first, so an empty or
            // invalid selection leaves the form in non-corporate mode.
            lblmsgcorporatvo.Text = "";

            esCorporativo = false;

            // "System.Data.DataRowView" is the text a bound combo shows when it displays the row
            // object instead of a display value. Such text does not count as a real selection.
            if (!cboCorporativo.Text.Equals("") && !cboCorporativo.Text.Equals("System.Data.DataRowView") && !CreditoBuscado)
            {
                CreditoBuscado = true;
            }

            // Only a real selection goes on. If anything inside the try throws, such as a
            // SelectedValue that is not numeric, the empty catch ends the handler quietly.
            if (cboCorporativo.SelectedValue != null && cboCorporativo.SelectedIndex != -1 && !cboCorporativo.Text.Equals("System.Data.DataRowView"))
            {
                try
                {
                    esCorporativo = true;

                    long idConvenio;
                    string estadoCartera = string.Empty;
                    // estado_cartera is read only when the client table has rows, so an empty
                    // table leaves it as an empty string.
                    if (DtClientes.Rows.Count > 0)
                        estadoCartera = DtClientes.Rows[0]["estado_cartera"].ToString();

                    aplicret = false;
                    // Clears any earlier corporate data before the new agreement is checked, and
                    // resets aplicret so the retention is worked out again.
                    borrarCorporativo();

                    // convrep checks whether this corporate credit was already added. A repeat
                    // warns the user and undoes the selection without loading anything, passing
                    // this handler to QuitarSeleccion.
                    if (dtCon != null && convrep(cboCorporativo.Text))
                    {
                        MessageBox.Show("Este Crédito Corporativo ya se Encuentra Ingresado",
                            "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        QuitarSeleccion(cboCorporativo, cboCorporativo_SelectedIndexChanged);

                        return;
                    }

                    // SelectedValue holds the agreement id. It is parsed as a long and used to
                    // load the agreement's articles.
                    idConvenio = Convert.ToInt64(cboCorporativo.SelectedValue.ToString());

                    cargararticulosconv(idConvenio);

                    // If some cart articles fall outside the agreement, the user is warned and the
                    // panel is disabled, so the agreement cannot be used for this sale.
                    if (!validararticulosconvenio())
                    {
                        MessageBox.Show("Existen Artículos que no Pertenecen a éste Corporativo: " + nombreConvCliente +
                                "\nSe encuentran marcado de rojo", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        if (esCorporativo)
                            pCorporativo.Enabled = false;
                        else
                            pConvenio.Enabled = false;
                    }
                    else
                    {
                        ValidarDatosConvenio(idConvenio.ToString());

                        #region Validacion de pozo-generar cupon
                        // The coupon, document and discount settings, the document prompt and the
                        // promotion checks below run only while the credit panel is enabled.
                        if (pcredito.Enabled)
                        {
                            // The row filter stays set on dtConvenios.DefaultView after this handler
                            // returns.
                            dtConvenios.DefaultView.RowFilter = "id_Convenio = " + idConvenio;
                            // Reads the agreement's settings from the first filtered row. With no
                            // matching row, aplicaCupon, requiereDocumentos and
                            // autorizacionDescuento keep the values they had before.
                            if (dtConvenios.DefaultView.ToTable().Rows.Count > 0)
                            {
                                aplicaCupon = dtConvenios.DefaultView.ToTable().Rows[0]["todas_MF"].ToString();
                                requiereDocumentos = dtConvenios.DefaultView.ToTable().Rows[0]["documentosrequeridos"].ToString();
                                autorizacionDescuento = dtConvenios.DefaultView.ToTable().Rows[0]["autorizaciondescuento"].ToString();
                            }

                            //Validación nueva sobre si se requieren documentos adicionales al pagar con tarjeta
                            if (!iniciarProforma)
                            {
                                // Required documents are shown only outside the proforma start
                                // mode, and only for card or proforma sales with a non-empty
                                // document list.
                                if (esTarjeta || esProforma)
                                {
                                    if (!requiereDocumentos.Equals(""))
                                    {

                                        // Turns each line of the list into a bullet. For example
                                        // "Cédula\nRol" becomes "Cédula\n* Rol", and the message's
                                        // leading "* " completes "* Cédula\n* Rol".
                                        requiereDocumentos = requiereDocumentos.Replace("\n", "\n* ");
                                        MessageBox.Show("DOCUMENTOS QUE EL CAJERO DEBE SOLICITAR:\n\n* " + requiereDocumentos, "Documentos Requeridos", MessageBoxButtons.OK);
                                    }
                                }
                            }


                            // esMF is an empty string when every frequent-medication article
                            // belongs to the agreement. Otherwise it lists the articles that will
                            // get no coupon.
                            string esMF = validararticulosmedicacionfrecuenteconvenio();

                            // When todas_MF is "N" the agreement gives no coupon at all, so the
                            // general warning is shown and the article list is skipped.
                            if (aplicaCupon.Equals("N"))
                                MessageBox.Show("No se emitirá el cupón de Medicación Frecuente de los siguientes artículos",
                                    "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            else if (esMF != "")
                            {
                                MessageBox.Show("Existen Artículos de Medicación Frecuente  que no estan dentro de este Coorporativo\n" +
                                        "No se emitirá el cupón de Medicación Frecuente de los siguientes artículos\n" +
                                        esMF, "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }

                            // Only agreements whose convenioTP is "S" go through the promotion
                            // check. Any other value sets promocionesconvenio to "-1," and the
                            // user is told no promotion applies.
                            if (convenioTP.Equals("S"))
                                validarpromocionesconvenio();
                            else
                            {
                                promocionesconvenio = "-1,";
                                MessageBox.Show("El Crédito Corporativo no permite ninguna promoción" + esMF,
                                    "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            // In proforma start mode the id is also kept as an int for the
                            // proforma. Convert.ToInt32 throws for ids beyond the int range, and
                            // the outer catch absorbs that.
                            if (iniciarProforma)
                                IdConvenioProforma = Convert.ToInt32(idConvenio);
                        }
                        #endregion
                    }

                    // Setting Checked raises chbRetencion_CheckedChanged whenever the value
                    // actually changes.
                    if (esProforma)
                        chbRetencion.Checked = aplicaretencionProforma;

                }
                catch { }
            }
        }


        /// <summary>
        /// Evento para la validación del formato de la cantidad de los artículos ingresados, valor máximo permitido.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void txtValorCorporativo_TextChanged(object sender, EventArgs e)
        {
            // Runs only when tipopa is "CTA" and the box is not blank. Otherwise the pay button's
            // state is left as it is.
            if (tipopa.Equals("CTA"))
                if (!txtValorCorporativo.Text.Trim().Equals(""))
                {
                    // The typed value must be a number and pass ValidaValorFP before it is
                    // compared with the cash still due. Otherwise the pay button is disabled.
                    decimal valorCorp;
                    if (decimal.TryParse(txtValorCorporativo.Text, out valorCorp) && ValidaValorFP(valorCorp))
                    {

                        #region notacredito
                        // A corporate amount larger than the cash still due is cleared. With
                        // efectivo 20, typing 25 clears the box, while 15 is kept. In a proforma
                        // with retention the limit is not applied.
                        decimal valorCorporativo = Convert.ToDecimal(txtValorCorporativo.Text);
                        decimal efectivo = Convert.ToDecimal(txtEfectivo.Text);
                        if (esProforma)
                        {
                            if (!aplicaretencionProforma)
                                if (valorCorporativo > efectivo)
                                    txtValorCorporativo.Clear();
                        }
                        else
                        {
                            // Clear raises this handler again with empty text. That nested call
                            // stops at the blank check, and this call then continues to the line
                            // below.
                            if (valorCorporativo > efectivo)
                                txtValorCorporativo.Clear();
                        }

                        #endregion
                        // Reached for any number that passed ValidaValorFP, whether or not the box
                        // was just cleared.
                        btnPagarCorporativo.Enabled = true;
                    }
                    else
                        btnPagarCorporativo.Enabled = false;
                }
        }
        /// <summary>
		/// Evento para que al presionar 'Enter' en el txtNotaCredito, buscar la Nota de Crédito
		/// </summary>       
		private void txtNotaCredito_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key, so pressing Enter in the note-number box starts the search.
            if (e.KeyChar == '\r')
            {
                BuscarNC();
            }
        }

        /// <summary>
        /// Busca la Nota de Crédito ingresada
        /// </summary>
        private void BuscarNC()
        {
            // Numbers shorter than 13 characters are rejected at once, without querying.
            string numeroNotaCredito = txtNotaCredito.Text;
            if (numeroNotaCredito.Length >= 13)
            {
                // A fresh table is created for each search so an earlier note's rows cannot be
                // read. BuscarNotaCredito returns "ok" on success, another text to show as an
                // error, or null, which resets the search controls.
                dt_notacreditocanje = new DataTable();
                string Error = BuscarNotaCredito(numeroNotaCredito);
                if (Error != null)
                {
                    if (Error.Equals("ok"))
                    {
                        if (dt_notacreditocanje.Rows.Count > 0)
                        {
                            string tipoidcliente = "";
                            string numeroidcliente = "";

                            tipoidcliente = dtClientes.Rows[0]["tipo_idcliente"].ToString();
                            numeroidcliente = dtClientes.Rows[0]["numero_idcliente"].ToString();

                            // The note is accepted only if its id type and number match the first
                            // row of dtClientes, the client being billed.
                            if (dt_notacreditocanje.Rows[0]["tipo_idcliente"].ToString().Equals(tipoidcliente) && dt_notacreditocanje.Rows[0]["numero_idcliente"].ToString().Equals(numeroidcliente))
                            {
                                VigenciaNotaCredito();

                                // The expiry is the document date plus vigencia_notascredito days,
                                // loaded by VigenciaNotaCredito just above.
                                DateTime fechaVencimiento = Convert.ToDateTime(dt_notacreditocanje.Rows[0]["fecha_documento"].ToString());

                                fechaVencimiento = fechaVencimiento.AddDays(vigencia_notascredito);
                                // Both dates are rebuilt at midnight so only the day counts. A
                                // note dated day D with a validity of 30 days is still accepted on
                                // day D+30, because the comparison uses "<=".
                                fechaVencimiento = Convert.ToDateTime(fechaVencimiento.Year.ToString() + "/" + fechaVencimiento.Month.ToString() + "/" + fechaVencimiento.Day.ToString() + " 00:00:00");
                                DateTime fechaActual = Convert.ToDateTime(DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + " 00:00:00");

                                if (fechaActual <= fechaVencimiento)
                                {
                                    double valorpagar = Convert.ToDouble(dt_notacreditocanje.Rows[0]["valor_apagar"].ToString());
                                    double valorpagado = Convert.ToDouble(dt_notacreditocanje.Rows[0]["valor_pagado"].ToString());
                                    // The open balance is the amount to pay minus the amount
                                    // already paid. For example 50 - 20 gives 30.
                                    double total = valorpagar - valorpagado;
                                    txtSaldoaPagarNC.Text = total.ToString();
                                    txtValorPagar.Text = valorpagar.ToString();
                                    txtValorPAgado.Text = valorpagado.ToString();
                                    txtFexhaNCR.Text = dt_notacreditocanje.Rows[0]["fecha_documento"].ToString();

                                    // After a successful lookup the number box and search button
                                    // are locked until Nuevo is used. Paying is allowed only while
                                    // some balance remains.
                                    btnBuscarNC.Enabled = false;
                                    btnNuevo.Enabled = true;
                                    txtNotaCredito.Enabled = false;
                                    if (total > 0)
                                    {
                                        btnPagarNC.Enabled = true;
                                    }
                                    else
                                    {
                                        btnPagarNC.Enabled = false;
                                    }
                                }
                                else
                                {
                                    // An expired note re-enables the search and clears every
                                    // detail field, so PagarNC has no balance to read.
                                    MessageBox.Show("La Nota de Crédito esta caducada!!!!");
                                    txtNotaCredito.Enabled = true;
                                    btnNuevo.Enabled = false;
                                    btnBuscarNC.Enabled = true;
                                    txtSaldoaPagarNC.Text = "";
                                    txtValorPagar.Text = "";
                                    txtValorPAgado.Text = "";
                                    txtFexhaNCR.Text = "";
                                    txtNotaCredito.Focus();
                                }
                            }
                            else
                            {
                                // A note of another client clears the details but leaves the
                                // buttons and the number box as they were.
                                MessageBox.Show("La Nota de Crédito pertenece a un cliente diferente del que se desea facturar!!!!");
                                txtSaldoaPagarNC.Text = "";
                                txtValorPagar.Text = "";
                                txtValorPAgado.Text = "";
                                txtFexhaNCR.Text = "";
                                txtNotaCredito.Focus();
                            }
                        }
                        else
                        {
                            // An "ok" result with no rows means no pending note has that number.
                            MessageBox.Show("No existe esa nota de crédito como pendiente a pagar");
                            txtNotaCredito.Enabled = true;
                            btnNuevo.Enabled = false;
                            btnBuscarNC.Enabled = true;
                            txtSaldoaPagarNC.Text = "";
                            txtValorPagar.Text = "";
                            txtValorPAgado.Text = "";
                            txtFexhaNCR.Text = "";
                            txtNotaCredito.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Error);
                    }
                }
                else
                {
                    // A null result from BuscarNotaCredito gets the same reset as the other
                    // failures, but no message.
                    txtNotaCredito.Enabled = true;
                    btnNuevo.Enabled = false;
                    btnBuscarNC.Enabled = true;
                    txtSaldoaPagarNC.Text = "";
                    txtValorPagar.Text = "";
                    txtValorPAgado.Text = "";
                    txtFexhaNCR.Text = "";
                    txtNotaCredito.Focus();
                }
            }
            else
            {
                // Reset used when the number is too short.
                MessageBox.Show("No es un número de nota de crédito válido!!!!");
                txtNotaCredito.Enabled = true;
                btnNuevo.Enabled = false;
                btnBuscarNC.Enabled = true;
                txtSaldoaPagarNC.Text = "";
                txtValorPagar.Text = "";
                txtValorPAgado.Text = "";
                txtFexhaNCR.Text = "";
                txtNotaCredito.Focus();
            }
        }
        /// <summary>
        /// Habilita Componentes para pagar con otra Nota de Crédito
        /// </summary>
        private void Nuevo()
        {
            // Reopens the number box and disables payment, so a new note must be searched before
            // PagarNC can run again.
            txtNotaCredito.Text = "";
            txtNotaCredito.Enabled = true;
            btnPagarNC.Enabled = false;
            LimpiarCamposNotaCredito();
        }

        /// <summary>
        /// Agrega el pago con la Nota de Crédito buscada
        /// </summary>
        private void PagarNC()
        {
            try
            {
                // saldopagar is the note's open balance from BuscarNC, and pago is the amount
                // still due in txtEfectivo. Non-numeric text throws and is absorbed by the empty
                // catch.
                double saldopagar = Convert.ToDouble(txtSaldoaPagarNC.Text);
                double pago = Convert.ToDouble(txtEfectivo.Text);
                object[] nuevafila = new object[5];

                // The first payment locks both the corporate and the agreement panels, even when
                // the note is then refused below.
                if (dgFormasPago.Rows.Count == 0)
                {
                    pCorporativo.Enabled = false;
                    pConvenio.Enabled = false;
                }
                nuevafila[0] = "Nota de Crédito";

                // A note worth more than the amount due is refused and no row is added.
                if (saldopagar > pago)
                {
                    nuevafila[1] = txtEfectivo.Text;
                    MessageBox.Show("El Total de la Factura debe ser mayor o igual a la Nota de Crédito");
                }
                else
                {
                    btnNuevo.Enabled = false;
                    btnBuscarNC.Enabled = true;
                    // Whatever remains due is rounded to two places. For example, 100 due minus a
                    // 30 note leaves 70 in txtEfectivo.
                    double resultado = pago - saldopagar;
                    txtEfectivo.Text = Math.Round(resultado, 2).ToString();
                    nuevafila[1] = txtSaldoaPagarNC.Text;
                    // The grid row keeps the tab page, which the Delete key later uses to reselect
                    // this tab.
                    nuevafila[2] = tabNotasCredito;
                    // The row id is the last grid row's gvdatos plus one, or 1 for an empty grid.
                    // This id links the grid row to its rows in dtFormasPago and dtDatosFP.
                    if (dgFormasPago.Rows.Count > 0)
                        nuevafila[3] = Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1;
                    else
                        nuevafila[3] = 1;
                    // The grid copies the array's values into its cells, so the tab page can be
                    // swapped for 0 before the same array is added to dtFormasPago.
                    dgFormasPago.Rows.Add(nuevafila);
                    nuevafila[2] = 0;
                    dtFormasPago.Rows.Add(nuevafila);

                    // dtDatosFP keeps the detail of each payment. Columns that do not apply to a
                    // credit note are set to empty strings.
                    DataRow filas = dtDatosFP.NewRow();
                    filas["ABREVIATURA"] = "NCR";
                    filas["NOMBREFP"] = "NOTA DE CREDITO";
                    filas["VALOR"] = nuevafila[1].ToString();
                    filas["NOVOUCHER"] = "";
                    filas["VALIDEZ"] = "";
                    filas["NOTARJETA"] = "";
                    filas["AUTORIZACION"] = txtNotaCredito.Tag.ToString();
                    filas["TELEFONO"] = "";
                    filas["LOTE"] = "";
                    filas["NORETENCION"] = "";
                    filas["TIPORETENCION"] = "";
                    filas["NOCHEQUE"] = "";
                    filas["CODIGOBANCO"] = "";
                    filas["CUENTA"] = "";
                    filas["AUTMATRIZ"] = "";
                    filas["DEDUCIBLE"] = "";
                    filas["COPAGO"] = "";
                    filas["RECARGO"] = "";
                    filas["DSCADICIONAL"] = "";
                    filas["NOMBRECORTO"] = "NCR";
                    filas["IDFILA"] = nuevafila[3];
                    // For a credit note, the plazo column holds the note's document date.
                    filas["PLAZOVENCIMIENTO"] = txtFexhaNCR.Text;
                    dtDatosFP.Rows.Add(filas);

                    // Builds the note reference as "002R", the full number, "D", then the number
                    // from its seventh character. A 15-character number "001002000012345" gives
                    // "002R001002000012345D000012345".
                    notascredito_pago = "002R" + txtNotaCredito.Text + "D" + (txtNotaCredito.Text.Substring(6));
                    // Once a note is paid, the note, agreement, cheque, credit and card panels are
                    // all disabled. Deleting the note's row re-enables the last four.
                    pNotasCredito.Enabled = pConvenio.Enabled = pCheques.Enabled = pcredito.Enabled = pTarjetas.Enabled = false;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Bonos
        /// <summary>
        /// On Enter, validates the scanned voucher code, rejects one already added and loads its
        /// data through cargarbono. Any exception is reported in a message box.
        /// </summary>
        private void txtCodBono_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!txtCodBono.Text.Trim().Equals(""))
                {
                    if (e.KeyChar == '\r')
                    {
                        #region Verificar que no tenga mas de un separador '-'
                        // Normalizes the code: drops the first character, turns '/' and "'" into
                        // '-', and removes '@' and '_'. For example "%123/456_" becomes "123-456".
                        String strValidacion = txtCodBono.Text.Trim().Substring(1).Replace('/', '-').Replace("'", "-").Replace("@", "").Replace("_", "");
                        // The normalized code must contain exactly one '-'. "123-456" splits into
                        // 2 parts and passes, while "123456" or "1-2-3" is rejected.
                        if (strValidacion.Split('-').Length == 2)
                        {
                            #endregion

                            #region Verificar si ya fue agregado al pago

                            // contienebon receives the same normalized code that cargarbono loads
                            // and that PagarBono stores as AUTORIZACION.
                            if (contienebon(txtCodBono.Text.Trim().Substring(1).Replace('/', '-').Replace("'", "-").Replace("@", "").Replace("_", "")))
                            {
                                MessageBox.Show("Este Bono ya se encuentra cargado");
                                return;
                            }

                            #endregion

                            #region Cargar Datos del Bono
                            cargarbono(txtCodBono.Text.Trim().Substring(1).Replace('/', '-').Replace("'", "-").Replace("@", "").Replace("_", ""));
                            #endregion

                        }
                        else
                        {
                            MessageBox.Show("BONO Incorrecto");
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Error al Leer los datos de la Tarjeta\nErro: " + er.Message);
            }
        }

        /// <summary>
        /// Adds the loaded voucher as a payment, for the amount typed in txtValorBonoPagar, once
        /// that amount passes the checks below.
        /// </summary>
        private void PagarBono()
        {
            if (txtValorBonoPagar.Text.Trim().Equals(""))
            {
                MessageBox.Show("Ingrese el Valor a pagar");
                txtValorBonoPagar.SelectAll();
            }
            else
            {
                try
                {
                    double valorBono = Convert.ToDouble(txtValorBonoPagar.Text);
                    double saldopagar = Convert.ToDouble(txtValorBono.Text);
                    double pago = Convert.ToDouble(txtEfectivo.Text);
                    object[] nuevafila = new object[5];
                    nuevafila[0] = "BONO" + txtNombreBono.Text;

                    #region Validaciones de Valores
                    // The checks run in order: the amount may not exceed the voucher's value, must
                    // be above zero, and may not exceed the amount still due.
                    if (valorBono > saldopagar)
                    {
                        MessageBox.Show("El Valor a pagar deber ser menor al del bono");
                        txtValorBonoPagar.SelectAll();
                        return;
                    }

                    if (valorBono <= 0)
                    {
                        MessageBox.Show("El Valor a pagar deber ser mayor a cero");
                        return;
                    }

                    if (valorBono > pago)
                    {
                        MessageBox.Show("El Total de la Factura debe ser mayor o igual al BONO");
                    }
                    else
                    {
                        #region Verificar que el bono no haya sido agregado información

                        if (contienebon(txtCodBono.Text))
                        {
                            MessageBox.Show("Este Bono ya se encuentra cargado");
                            return;
                        }

                        #endregion

                        btnNuevoBono.Enabled = false;
                        // The remaining due is rounded to two places. With 100 due and 25 paid by
                        // voucher, txtEfectivo shows 75.
                        double resultado = pago - valorBono;
                        txtEfectivo.Text = Math.Round(resultado, 2).ToString();
                        nuevafila[1] = txtValorBonoPagar.Text;
                        nuevafila[2] = tabBonos;


                        #region Agregar Filas a la Grilla

                        // Same row id and three-way insert as for credit notes: the grid keeps the
                        // tab page and dtFormasPago gets 0 in its place.
                        if (dgFormasPago.Rows.Count > 0)
                            nuevafila[3] = (Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count - 1].Cells["gvdatos"].Value) + 1);
                        else
                            nuevafila[3] = 1;
                        dgFormasPago.Rows.Add(nuevafila);
                        nuevafila[2] = 0;
                        dtFormasPago.Rows.Add(nuevafila);
                        DataRow filas = dtDatosFP.NewRow();
                        filas["ABREVIATURA"] = "BON";
                        filas["NOMBREFP"] = txtNombreBono.Text;
                        filas["VALOR"] = (nuevafila[1].ToString());
                        filas["NOVOUCHER"] = "";
                        // For a voucher, VALIDEZ holds the start date, PLAZOVENCIMIENTO the end
                        // date, and AUTORIZACION the normalized code.
                        filas["VALIDEZ"] = txtFechaDesdeBono.Text;
                        filas["NOTARJETA"] = "";
                        filas["AUTORIZACION"] = txtCodBono.Text.Trim().Substring(1).Replace('/', '-').Replace("'", "-").Replace("@", "").Replace("_", "");
                        filas["TELEFONO"] = "";
                        filas["LOTE"] = "";
                        filas["NORETENCION"] = "";
                        filas["TIPORETENCION"] = "";
                        filas["NOCHEQUE"] = "";
                        filas["CODIGOBANCO"] = "";
                        filas["CUENTA"] = "";
                        filas["AUTMATRIZ"] = "";
                        filas["DEDUCIBLE"] = "";
                        filas["COPAGO"] = "";
                        filas["RECARGO"] = "";
                        filas["DSCADICIONAL"] = "";
                        filas["NOMBRECORTO"] = "BON";
                        filas["IDFILA"] = nuevafila[3];
                        filas["PLAZOVENCIMIENTO"] = txtFechaHastaBono.Text;
                        dtDatosFP.Rows.Add(filas);
                        #endregion

                        // Clears the voucher fields once the payment is recorded.
                        borrarBono();
                    }
                    #endregion
                }
                catch (Exception er)
                {
                    MessageBox.Show("Error: " + er.Message);
                }
            }
        }
        #endregion
        #region dgFormasPago
        /// <summary>
        /// fila tracks the grid row in use, for the Delete branch below and for the arrow-key
        /// handlers.
        /// </summary>
        private void dgFormasPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgFormasPago.CurrentCell != null)
            {
                fila = dgFormasPago.CurrentCell.RowIndex;
                // On key down the grid has not moved yet, so the row below is worked out here.
                // With 3 rows and the last one current, fila becomes 3, equal to the count, and is
                // set back to 2.
                if (e.KeyCode == Keys.Down)
                {
                    fila = dgFormasPago.CurrentCell.RowIndex;
                    fila++;
                    if (fila == dgFormasPago.Rows.Count)
                    {
                        fila--;
                        valorFormaPago = Convert.ToDecimal(dgFormasPago.Rows[fila].Cells["valor_pagado"].Value);
                    }
                    else
                        valorFormaPago = Convert.ToDecimal(dgFormasPago.Rows[fila].Cells["valor_pagado"].Value);
                }
                else if (e.KeyData == Keys.Delete)
                {
                    ((TabPage)dgFormasPago.Rows[fila].Cells["gvTAB"].Value).Controls[0].Enabled = true;
                    // Reselects the payment's tab. dgFormasPago_UserDeletingRow picks its restore
                    // branch from tabFormasPago.SelectedTab, and the tab's first control is
                    // re-enabled just before.
                    tabFormasPago.SelectedTab = ((TabPage)dgFormasPago.Rows[fila].Cells["gvTAB"].Value);
                    // A retention row's amount is not added back to the amount due.
                    if (!tabFormasPago.SelectedTab.Name.Equals("tabRetenciones"))
                    {
                        // Adds the deleted payment back to the amount due. For example 70 due plus
                        // a 30 row gives 100.
                        txtEfectivo.Text = Math.Round((Convert.ToDecimal(txtEfectivo.Text) + Convert.ToDecimal(dgFormasPago.Rows[fila].Cells["valor_pagado"].Value)), 2).ToString();
                    }
                }
            }
        }
        /// <summary>
        /// On key up the grid has already moved, so the current row itself is read after Up.
        /// </summary>
        private void dgFormasPago_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    if (dgFormasPago.Rows.Count > 0)
                    {
                        fila = dgFormasPago.CurrentCell.RowIndex;
                        valorFormaPago = Convert.ToDecimal(dgFormasPago.Rows[fila].Cells["valor_pagado"].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "...", "Error....!!!",
MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region dgFormasPago_UserDeletingRow
        private void dgFormasPago_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // gvdatos holds the row id, which is used as the key to find the matching dtDatosFP
            // row.
            DataRow rowdatos = (dtDatosFP.Rows.Find(e.Row.Cells["gvdatos"].Value));

            string autorizacion;
            try
            {
                autorizacion = "";
                // If the detail row's column at index 5 is filled, its value is used as the key of
                // the row removed from sd_tar_aut. Any failure here is ignored and deletion goes
                // on.
                if (rowdatos[5] != null && !rowdatos[5].ToString().Equals(""))
                {
                    autorizacion = rowdatos[5].ToString();
                    DataRow tar_Aut = sd_tar_aut.Rows.Find(autorizacion);
                    sd_tar_aut.Rows.Remove(tar_Aut);
                }
            }
            catch (System.Exception) { }

            // The row is looked up in a copy of the table. That copy is not changed by the
            // removals below, so filavalor can still be passed to the llenar methods.
            DataRow filavalor = rowdatos.Table.Copy().Rows.Find(e.Row.Cells["gvdatos"].Value);
            dtFormasPago.Rows.Remove(dtFormasPago.Rows.Find(e.Row.Cells["gvdatos"].Value));
            dtDatosFP.Rows.Remove(rowdatos);

            // The tab selected by the Delete key in dgFormasPago_KeyDown decides what is restored.
            switch (tabFormasPago.SelectedTab.Name)
            {
                case "tabConvenio":
                    llenarConvenios(filavalor);
                    break;
                // For a corporate payment the plazo combo in use is re-enabled, if it is shown.
                case "tabCorporativo":
                    if (esDifereidoCorporativo)
                    {
                        if (cmbPlazoC.Visible)
                            cmbPlazoC.Enabled = true;
                    }
                    else
                    {
                        if (cmbPlazo.Visible)
                            cmbPlazo.Enabled = true;
                    }
                    llenarCorporativos(filavalor);
                    break;
                case "tabCheques":
                    llenarCheques(filavalor);
                    // The count is taken after the removal, so 0 means the deleted row was the
                    // last payment. The corporate or agreement panel then opens again.
                    if (dtFormasPago.Rows.Count == 0)
                    {
                        if (esCorporativo)
                            pCorporativo.Enabled = true;
                        else
                            pConvenio.Enabled = true;
                    }
                    break;
                case "tabtarcredito":
                    llenarTarjetas(filavalor);
                    if (dtFormasPago.Rows.Count == 0)
                    {
                        if (esCorporativo)
                            pCorporativo.Enabled = true;
                        else
                            pConvenio.Enabled = true;
                    }
                    break;
                // Undoes PagarNC: clears the note fields and its reference. If no payment is left,
                // the panels it disabled are re-enabled for the mode in use.
                case "tabNotasCredito":
                    LimpiarCamposNotaCredito();
                    notascredito_pago = "";
                    if (dtFormasPago.Rows.Count == 0)
                    {
                        if (esCorporativo)
                        {
                            pCorporativo.Enabled = pCheques.Enabled = pcredito.Enabled = pTarjetas.Enabled = true;
                            if (cmbPlazoC.Visible)
                                cmbPlazoC.Enabled = true;
                        }
                        else
                        {
                            pConvenio.Enabled = pCheques.Enabled = pcredito.Enabled = pTarjetas.Enabled = true;
                            if (cmbPlazo.Visible)
                                cmbPlazo.Enabled = true;
                        }
                    }
                    break;
                case "tabBonos":
                    borrarBono();
                    break;
            }

            // listaprecio is reset only when no payment detail rows are left.
            if (dtDatosFP.Rows.Count == 0) listaprecio = false;
            // Removing a retention row lets the retention box be used again.
            if (tabFormasPago.SelectedTab.Name.Equals("tabRetenciones")) chbRetencion.Enabled = true;
        }
        #endregion
        #region Retenciones
        /// <summary>
        /// Evento que habilita o deshabilita las retenciones y recalcula sus valores
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>		
        private void chbRetencion_CheckedChanged(object sender, EventArgs e)
        {
            // Outside the proforma start mode, checking the box computes the retention and takes
            // it off the corporate or agreement amount. Unchecking adds it back to the amount due.
            if (!iniciarProforma)
            {
                if (chbRetencion.Checked)
                {
                    aplicret = false;
                    // aplicret is reset before calcularretencion runs, and txtValorRet is read
                    // after it.
                    calcularretencion(true);
                    pRetenciones.Enabled = true;
                    // Takes the retention off the value in use: a corporate value of 100 with a
                    // retention of 2 becomes 98. Setting txtValorCorporativo.Text raises its
                    // TextChanged check.
                    if (esCorporativo)
                        txtValorCorporativo.Text = Math.Round((Convert.ToDecimal(txtValorCorporativo.Text) - Convert.ToDecimal(txtValorRet.Text)), 2).ToString();
                    else if (esConvenio)
                        txtValorConv.Text = Math.Round((Convert.ToDecimal(txtValorConv.Text) - Convert.ToDecimal(txtValorRet.Text)), 2).ToString();

                    cargarBancosTar();
                }
                else
                {
                    // Adds the retention back to the amount due and sets it to 0. With 98 due and
                    // a retention of 2 the amount becomes 100.
                    txtEfectivo.Text = Math.Round((Convert.ToDecimal(txtEfectivo.Text) + Convert.ToDecimal(txtValorRet.Text)), 2).ToString();
                    txtValorRet.Text = "0";
                    pRetenciones.Enabled = false;
                    chbRetencion.Enabled = true;
                    aplicret = false;

                }
            }
            else
            {
                // In proforma start mode only a flag is set. Unchecking leaves
                // aplicaRetencionProforma unchanged.
                if (chbRetencion.Checked)
                    aplicaRetencionProforma = true;

            }
        }
        #endregion
        #region pagos
        private void txtPago_Click(object sender, EventArgs e)
        {
            txtPago.SelectAll();
        }

        /// <summary>
        /// Enter moves to the accept button only when nothing is left to pay, that is when
        /// txtEfectivo is 0.
        /// </summary>
        private void txtPago_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!txtEfectivo.Text.Equals(""))
            {
                if (Convert.ToDecimal(txtEfectivo.Text) == 0)
                {
                    if (e.KeyChar == '\r')
                    {
                        btn_AceptarP.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Payments are recalculated on every change to the text.
        /// </summary>
        private void txtPago_TextChanged(object sender, EventArgs e)
        {
            realizapagos();
        }

        /// <summary>
        /// Right or Return moves to the retention number, and Down to the validity date. An empty
        /// value is allowed and enables the pay button. A non-empty value enables it only if it
        /// passes ValidaValorFP.
        /// </summary>
        private void txtValorRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
            {
                if (!txtValorRet.Text.Equals(""))
                {
                    if (ValidaValorFP(Convert.ToDecimal(txtValorRet.Text)))
                    {
                        txtNoRet.Focus();
                        btnPagarRet.Enabled = true;
                    }
                    else
                        btnPagarRet.Enabled = false;
                }
                else
                {
                    txtNoRet.Focus();
                    btnPagarRet.Enabled = true;
                }
            }

            if (e.KeyCode == Keys.Down)
            {
                if (!txtValorRet.Text.Equals(""))
                {
                    if (ValidaValorFP(Convert.ToDecimal(txtValorRet.Text)))
                    {
                        dtValidezRet.Focus();
                        btnPagarRet.Enabled = true;
                    }
                    else
                        btnPagarRet.Enabled = false;
                }
                else
                {
                    dtValidezRet.Focus();
                    btnPagarRet.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The handlers from here on only move focus between the retention fields with the arrow
        /// and Enter keys.
        /// </summary>
        private void txtNoRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
                txtValorRet.Focus();
            if (e.KeyCode == Keys.Down)
                txtRucRet.Focus();
            if (e.KeyCode == Keys.Return)
                dtValidezRet.Focus();
        }

        private void dtValidezRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                txtValorRet.Focus();
            if (e.KeyCode == Keys.Return)
                txtRucRet.Focus();
        }

        private void txtRucRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                txtNomRet.Focus();
            if (e.KeyCode == Keys.Left)
                dtValidezRet.Focus();
            if (e.KeyCode == Keys.Up)
                txtNoRet.Focus();
        }

        private void txtNomRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
                txtautorizacionret.Focus();
            if (e.KeyCode == Keys.Up)
                dtValidezRet.Focus();
        }

        /// <summary>
        /// Right or Return goes to the year field, except when cboTipoRet has focus, which then
        /// keeps it.
        /// </summary>
        private void txtautorizacionret_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                dtAnioRet.Focus();
            if (e.KeyCode == Keys.Up)
                txtNomRet.Focus();
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
            {
                if (!cboTipoRet.Focused)
                    dtAnioRet.Focus();
                else
                    cboTipoRet.Focus();
            }
        }

        /// <summary>
        /// Return moves to the year field, and Left goes back to the authorization box.
        /// </summary>
        private void cboTipoRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                dtAnioRet.Focus();
            if (e.KeyCode == Keys.Left)
                txtautorizacionret.Focus();
        }

        /// <summary>
        /// Up goes back to the authorization box.
        /// </summary>
        private void dtAnioRet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                txtautorizacionret.Focus();
        }

        #endregion

    }

}
