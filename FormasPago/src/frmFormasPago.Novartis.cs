/*
 * Handles several steps of the payment form: a per-user cap on a payment value, registration of a
 * bonus-product sale, a cash-discount quota lookup and charge, a consent prompt, key filters and
 * the choice of receipt type. The bonus sale sends the sale to facturaPV, then walks the returned
 * "ventasconBen" rows to build redemption rows in dtarticuloscanje and a whole/fraction summary in
 * dtMFNovartis, zeroing any bonus it cannot grant. aplicarDescuento always calls consultaSaldo
 * first, because consultaSaldo reloads dtConsultaDescuento, the quota text boxes and
 * existeCupoEfectivo, which aplicarDescuento then reads and updates.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using LogicaNegociosPV;
using LogicaNegociosPV.Proxy;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        #region TABLA DE VALIDACIÓN POR USUARIO CON VALRORES PAR DE FP CRÉDITO DE PLANTA
        /// <summary>
        /// Returns true whenever valorVPEncontrado is false, or when the value is within
        /// valorFPPar. Above the cap, an order or proforma only gets a warning and still returns
        /// true, while any other sale is refused: with a cap of 100, a value of 150 returns false
        /// on a plain invoice but true on an order.
        /// </summary>
        private bool ValidaValorFP(decimal valorFP)
        {
            if (valorVPEncontrado)
            {
                if (valorFP <= valorFPPar)
                    return true;
                else
                {
                    if (SD_EsPedido || iniciarProforma)
                    {
                        // An order or proforma may go over the cap, so this branch warns and still
                        // accepts the value.
                        MessageBox.Show(string.Concat("Solo puede facturar un valor máximo de " + valorFPPar.ToString() + " dólares."), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("Valor máximo en ésta forma de pago " + valorFPPar.ToString() + " dólares.\nComuníquese con Operaciones.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            else
                return true;
        }

        #endregion
        /// <summary>
        /// respD decides whether bonus units are granted: only "Yes" sets rptDevolucion to "SI",
        /// and any other answer leaves "N", so every bonus is cleared. The second product set at
        /// the end is processed even when the first dataset is null, and it receives the same
        /// choice.
        /// </summary>
        public void SD_Novartis(DialogResult respD)
        {
            // Starts as "N" so the second routine gets a definite answer even when the first block
            // is skipped.
            string rptDevolucion = "N";

            if (dsProductosNovartis != null)
            {
                if (respD.ToString().Equals("Yes"))
                    rptDevolucion = "SI";

                DataTable dtMF = cargarDTArticulosMFNovartis();
                dtMF.TableName = "tbl_productos";
                // mensajeError is passed by ref and filled by the call. The register code is
                // left-padded to three digits (7 becomes "007"). serieFact.Substring(4) drops the
                // first four characters, so serieFact must hold at least four. The error counter
                // is sent plus one.
                String mensajeError = "";

                //Realizar el proceso de registro de venta novartis 
                dsVentaNovartis = facturaPV.getDSVenta_Novartis(ref mensajeError, strUsuario, codCajaRegistrador.ToString().PadLeft(3, '0'), autorizacionSRI, numFactura,
                    serieFact.Substring(4), dsProductosNovartis, dtMF, "", GetErroresFactura + 1);

                // A null dataset means the sale was not registered, and no redemption or summary
                // rows are built.
                if (dsVentaNovartis != null)
                {
                    DataTable dtnovartis = dsVentaNovartis.Tables["ventasconBen"];

                    // The redemption table is only created when missing or without columns, so
                    // rows from earlier calls stay and new rows are appended.
                    if (dtarticuloscanje == null || dtarticuloscanje.Columns.Count == 0)
                    {
                        dtarticuloscanje = new DataTable();
                        dtarticuloscanje.Columns.Add("codigo");
                        dtarticuloscanje.Columns.Add("cantidad");
                        dtarticuloscanje.Columns.Add("estado");
                        dtarticuloscanje.Columns.Add("saldo");
                        dtarticuloscanje.Columns.Add("actualizar");
                        dtarticuloscanje.Columns.Add("devolucion");
                        dtarticuloscanje.Columns.Add("fecha_canje");
                        dtarticuloscanje.Columns.Add("numero_factura_canje");
                        dtarticuloscanje.Columns.Add("id_articulos_promocion");
                        dtarticuloscanje.Columns.Add("id_premio");
                        dtarticuloscanje.Columns.Add("auxiliar");
                        dtarticuloscanje.Columns.Add("forma_pago");
                        dtarticuloscanje.Columns.Add("codigo_original");
                    }
                    // The summary table is rebuilt on every call, so it holds only the products
                    // from this sale.
                    dtMFNovartis = new DataTable();
                    dtMFNovartis.Columns.Add("codigo");
                    dtMFNovartis.Columns.Add("descripcion");
                    dtMFNovartis.Columns.Add("entero");
                    dtMFNovartis.Columns.Add("fraccion");
                    dtMFNovartis.Columns.Add("codigonovartis");

                    int existencia = 0, fraccionBonifica = 0, fraccionCompra = 0;
                    DataRow[] drMFart = null, drMFVentaNov = null;
                    int enteros, fracciones, fraccionesEnteros;
                    DataRow rowAdd = null;
                    foreach (DataRow row in dtnovartis.Rows)
                    {
                        // Each sold product must have at least one row in dtProductosAsignados
                        // with the same code, because only element 0 is read. Otherwise the
                        // indexing throws.
                        drMFart = dtProductosAsignados.Select("codigonovartis = '" + row["idenproducto"] + "'");
                        // Finds the row in the sale table that this loop clears. If codes repeat,
                        // only the first match is changed.
                        drMFVentaNov = dsVentaNovartis.Tables["ventasconBen"].Select("idenproducto = '" + drMFart[0]["codigonovartis"] + "'");

                        existencia = System.Convert.ToInt32(drMFart[0]["existenciak"]);
                        fraccionBonifica = System.Convert.ToInt32(row["fraccionbonifica"]);
                        fraccionCompra = System.Convert.ToInt32(row["fraccioncompra"]);

                        // Stock must cover both the bought and the bonus fractions. With
                        // existencia 30, fraccioncompra 10 and fraccionbonifica 25, the total is
                        // 35 > 30, so the bonus is cleared.
                        if (existencia >= fraccionBonifica + fraccionCompra)
                        {
                            // Bonus units are only handed out when the user answered Yes.
                            if (rptDevolucion.Equals("SI"))
                            {
                                // Integer division splits the bonus into whole packs and leftover
                                // fractions: fraccionbonifica 25 with valor_pos 10 gives enteros = 2, fraccionesEnteros
                                // = 20, fracciones = 5. A valor_pos of zero throws DivideByZeroException.
                                enteros = (System.Convert.ToInt32(row["fraccionbonifica"]) / System.Convert.ToInt32(drMFart[0]["valor_pos"]));
                                //Calcular el total de enteros
                                fraccionesEnteros = enteros * System.Convert.ToInt32(drMFart[0]["valor_pos"]);
                                //Calcular el total de las fracciones
                                fracciones = System.Convert.ToInt32(row["fraccionbonifica"]) - fraccionesEnteros;
                                // enteros + fracciones is zero only when fraccionbonifica is zero. In that case
                                // no redemption row is added and the bonus is cleared.
                                if (enteros + fracciones > 0)
                                {
                                    // Each granted bonus becomes a redemption row marked
                                    // PROCESADA, with saldo "-1", payment code "CPMF", the invoice
                                    // series and the current user. The full bonus fraction is
                                    // stored as the quantity.
                                    rowAdd = dtarticuloscanje.NewRow();

                                    rowAdd["codigo"] = drMFart[0]["codigo"];
                                    rowAdd["cantidad"] = row["fraccionbonifica"];
                                    rowAdd["estado"] = "PROCESADA";
                                    rowAdd["saldo"] = "-1";
                                    rowAdd["actualizar"] = "SI";
                                    rowAdd["devolucion"] = "";
                                    rowAdd["fecha_canje"] = DateTime.Now;
                                    rowAdd["numero_factura_canje"] = serieFact;
                                    rowAdd["id_articulos_promocion"] = "0";
                                    rowAdd["id_premio"] = "0";
                                    rowAdd["auxiliar"] = strUsuario;
                                    rowAdd["forma_pago"] = "CPMF";
                                    rowAdd["codigo_original"] = drMFart[0]["codigo"];

                                    dtarticuloscanje.Rows.Add(rowAdd);

                                    // The summary row keeps the split computed above, e.g. entero
                                    // 2 and fraccion 5 for a bonus of 25 with valor_pos 10.
                                    DataRow row3 = dtMFNovartis.NewRow();
                                    row3["codigo"] = drMFart[0]["codigo"];
                                    row3["descripcion"] = drMFart[0]["descripcion"];
                                    row3["entero"] = enteros;
                                    row3["fraccion"] = fracciones;
                                    row3["codigonovartis"] = row["idenproducto"];
                                    dtMFNovartis.Rows.Add(row3);
                                }
                                else
                                {
                                    // Clearing fraccionbonifica in the sale dataset drops the
                                    // bonus from this product's sale.
                                    drMFVentaNov[0]["fraccionbonifica"] = 0;
                                }
                            }
                            else
                            {
                                // The user declined, so the bonus is removed from the sale.
                                drMFVentaNov[0]["fraccionbonifica"] = 0;
                            }
                        }
                        else
                        {
                            // Not enough stock for bought plus bonus fractions, so only the
                            // purchase stays.
                            drMFVentaNov[0]["fraccionbonifica"] = 0;
                        }
                    }
                }
            }

            // Runs separately from the block above and only needs its own dataset.
            if (dsProductosPfizer != null)
            {
                VentasPfizer(rptDevolucion);
            }
        }

        #region TARJETAS DE CRÉDITO - DESCUENTO EFECTIVO
        /// <summary>
        /// Right arrow or Enter moves focus to the validity date, but only in order mode. In any
        /// other mode the key is left to the default handling.
        /// </summary>
        private void txt_SDSeguridad_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
            {
                if (sd_esPedido)
                {
                    dtValidezTar.Focus();
                }
            }
        }

        /// <summary>
        /// Refreshes the quota, then charges monto against it. If the charge would go over the cap,
        /// it is cut to what is left: cap 100, used 80 and monto 50 gives 130 &gt; 100, so monto
        /// becomes 20 and used becomes 100. With no quota row, esTarjetaDescuento is returned
        /// unchanged.
        /// </summary>
        public bool aplicarDescuento(decimal monto)
        {
            consultaSaldo();
            if (dtConsultaDescuento != null && dtConsultaDescuento.Rows.Count > 0)
            {
                decimal usado = Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"].ToString());
                decimal cupo = Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"].ToString());

                // No quota left: the flag is still set, but false is returned so the caller can
                // ask for another payment form.
                if (cupo > usado)
                {
                    usado += monto;
                    if (usado > (Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"])))
                    {
                        monto = Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"]) - Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"]);
                        dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"] = Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"]);
                    }
                    else
                    {
                        dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"] = usado;
                    }
                    // The possibly reduced monto is registered with zero as the second amount, and
                    // the returned table is kept in dtFacturasCupoEfectivo.
                    dtFacturasCupoEfectivo = consultasGenerales.RegistroCupoEfectivo(strOficina, strUsuario, cedulaCliente, Tipo_IdCliente, monto, Convert.ToDecimal(0), NumeroFactura);
                    esTarjetaDescuento = true;
                }
                else
                {
                    MessageBox.Show("No Dispone Cupo de Descuento Efectivo, cancele con otra forma de pago", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    esTarjetaDescuento = true;
                    return false;
                }
            }
            return esTarjetaDescuento;
        }


        /// <summary>
        /// Reads the remote host address from the first row of ObtenerTablaTablas and pings it with
        /// a 2.5 s timeout. Only on "Success" does it call the credit web service. Cap, used and
        /// balance are rounded to two decimals and shown in the text boxes: cap 100 and used 30
        /// give a balance of 70 and existeCupoEfectivo true. Any exception resets all three boxes
        /// to "0" and clears the flag.
        /// </summary>
        public void consultaSaldo()
        {
            try
            {
                String estadoIP = "";
                System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping();
                DataTable tbConsultaIP = consultasGenerales.ObtenerTablaTablas();
                // Without a row holding the address, no ping or web call is made.
                if (tbConsultaIP != null && tbConsultaIP.Rows.Count != 0)
                {
                    string direccionIP = tbConsultaIP.Rows[0]["tabladescripcion"].ToString();
                    if (!direccionIP.Equals(""))
                    {
                        System.Net.NetworkInformation.PingReply reply = myPing.Send(direccionIP, 2500);
                        estadoIP = reply.Status.ToString();
                        if (estadoIP.Equals("Success"))
                        {
                            decimal cupoEfectivo = new decimal(0);
                            decimal cupoUsado = new decimal(0);
                            WSCreditoPV.ServiceSoapClient WSCredito = new WSCreditoPV.ServiceSoapClient();
                            dtConsultaDescuento = WSCredito.CupoClienteEfectivo(cedulaCliente, Tipo_IdCliente);
                            // A non-null table with no rows changes nothing, so the text boxes and
                            // flag keep their previous values.
                            if (dtConsultaDescuento != null)
                            {
                                if (dtConsultaDescuento.Rows.Count > 0)
                                {
                                    // An empty cap leaves cupoEfectivo at zero, which later makes
                                    // the balance zero or negative and clears the flag.
                                    if (dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"].ToString() != "")
                                        cupoEfectivo = Math.Round(Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_autorizado_efectivo"]), 2);
                                    txtCupoEfectivo.Text = cupoEfectivo.ToString();
                                    if (dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"].ToString() != "")
                                        cupoUsado = Math.Round(Convert.ToDecimal(dtConsultaDescuento.Rows[0]["cct_monto_utilizado_efectivo"]), 2);
                                    // The displayed used amount is capped at the quota, so it
                                    // never shows more than was granted.
                                    if (cupoEfectivo > cupoUsado)
                                        txtUsadoEfectivo.Text = cupoUsado.ToString();
                                    else
                                        txtUsadoEfectivo.Text = cupoEfectivo.ToString();
                                    // The balance is the text box value just written minus the
                                    // used amount. A result of zero or less shows "0.00" and marks
                                    // no quota.
                                    cupoUsado = Math.Round((Convert.ToDecimal(txtCupoEfectivo.Text) - cupoUsado), 2);
                                    if (cupoUsado > 0)
                                    {
                                        txtSaldoEfectivo.Text = cupoUsado.ToString();
                                        existeCupoEfectivo = true;
                                    }
                                    else
                                    {
                                        txtSaldoEfectivo.Text = "0.00";
                                        existeCupoEfectivo = false;
                                    }

                                }
                            }
                            else
                            {
                                MessageBox.Show("No existe cupo en efectivo para el cliente registrado en la tarjeta.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                existeCupoEfectivo = false;
                            }
                        }
                        else
                        {
                            // A failed ping (for example a timeout) zeroes the boxes and clears
                            // the flag before warning the user.
                            txtCupoEfectivo.Texto = "0";
                            txtSaldoEfectivo.Texto = "0";
                            txtUsadoEfectivo.Text = "0";
                            existeCupoEfectivo = false;
                            MessageBox.Show("No existe conección a la Matriz\nComuniquese con Redes");
                        }
                    }
                    else
                    {
                        // The message appends the support extension from the first row of
                        // dtBaseConsFinal, so that table must hold a row.
                        MessageBox.Show("Error la Ip se Encuentra Vacia en la Base de Datos\nComuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                        existeCupoEfectivo = false;
                    }
                }
                else
                {
                    MessageBox.Show("Error al Sacar la Ip de la Matriz de la Base de Datos\nComuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                    existeCupoEfectivo = false;
                }
                // Final guard: an empty cap box always means no quota, whichever branch ran.
                if (txtCupoEfectivo.Text.Trim().Equals(""))
                    existeCupoEfectivo = false;
            }
            catch (Exception er)
            {
                txtCupoEfectivo.Texto = "0";
                txtSaldoEfectivo.Texto = "0";
                txtUsadoEfectivo.Text = "0";
                existeCupoEfectivo = false;
                MessageBox.Show("Conexión Credito: " + er.Message, "ERROR.....!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }
        #endregion

        /// <summary>
        /// Only acts when aceptaMF and productosNovartis are both set. A found client whose consent
        /// is empty or "0" is asked, and Yes stores 1 while No stores 2. A client with consent
        /// already recorded is left unchanged. No row marks a new client and asks the same
        /// question. A null table does nothing.
        /// </summary>
        private void ConsentimientoNovartis(string cedula)
        {
            /*Revisar consentimiento de novartis y preguntar 
             * por la firma del consentimiento*/

            DialogResult rsp = System.Windows.Forms.DialogResult.None;
            if (aceptaMF && productosNovartis)
            {
                dtConsentimiento = consultasMF.ObtenerClienteNovartis(cedula);
                if (dtConsentimiento != null)
                    if (dtConsentimiento.Rows.Count > 0)
                    {
                        // A DBNull value converts to an empty string, so a missing consent is
                        // caught by the empty check.
                        if (dtConsentimiento.Rows[0]["cli_consentimiento"].ToString() == null
                            || dtConsentimiento.Rows[0]["cli_consentimiento"].ToString() == ""
                            || dtConsentimiento.Rows[0]["cli_consentimiento"].ToString().Equals("0"))
                        {
                            rsp = MessageBox.Show("Cliente desea firmar el consentimiento\n" + consentimiento, "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (rsp.ToString().Trim().Equals("Yes"))
                            {
                                aplicaConsentimiento = true;
                                ValorConsentimiento = 1;
                            }
                            else
                            {
                                aplicaConsentimiento = false;
                                ValorConsentimiento = 2;
                            }

                            esClienteNuevo = false;
                        }
                    }
                    else
                    {
                        esClienteNuevo = true;
                        rsp = MessageBox.Show("Cliente desea firmar el consentimiento\n" + consentimiento, "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (rsp.ToString().Trim().Equals("Yes"))
                        {
                            aplicaConsentimiento = true;
                            ValorConsentimiento = 1;
                        }
                        else
                        {
                            aplicaConsentimiento = false;
                            ValorConsentimiento = 2;
                        }
                    }
            }
        }

        /// <summary>
        /// Only digits and backspace (char 8) reach the box, and every other key is swallowed by
        /// setting Handled.
        /// </summary>
        private void txtTarjetaManual_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (Char.IsNumber(e.KeyChar) || e.KeyChar == 8)
                    e.Handled = false;
                else
                    e.Handled = true;
            }
            catch { }
        }

        /// <summary>
        /// Metodo que verifica si hay conexion a la matriz a travez de un ping
        /// </summary>
        private string validarenlace()
        {
            // Returns "OK" when the ping succeeds, otherwise the status name, such as "TimedOut".
            string estado = "";

            System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping();

                // direccionIP starts empty, so the address always comes from the IpEnlaceMatriz
                // app setting, and the ping waits up to 1000 ms.
                string direccionIP = "";
                if (direccionIP.Equals(""))
                    direccionIP = System.Configuration.ConfigurationManager.AppSettings["IpEnlaceMatriz"];
                System.Net.NetworkInformation.PingReply reply = myPing.Send(direccionIP, 1000);
                estado = reply.Status.ToString();
                if (estado.Equals("Success"))
                {
                    return "OK";
                }
                else
                {
                    return estado.ToString();
                }
        }

        private void btnpedirautorizacion_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Pedira autorizacion financiera de deferido
        /// </summary>
        private void AutorizacionFinanciera()
        {
            String Resultado = "";

            // Moves the pending order to state "AF". Only an "OK" reply shows the waiting notice,
            // and any other reply is shown as the error text.
            string pedCalravex = facturaPV.LN_Convenios_ModificarEstadoPedidoCalravex(NumeroPedidoCalravex, "AF");
            if (pedCalravex.Equals("OK"))
                MessageBox.Show("Se ha enviado la notificación para la aprobación, por favor espere mientras se procesa... ", "CALRAVEX");
            else
                MessageBox.Show("Error:  " + pedCalravex, "CALRAVEX");
        }

        /// <summary>
        /// The two checkboxes act as a pair: checking electronic unchecks physical, sets "E" and
        /// disables the manual retention number, date and authorization fields. Unchecking a box
        /// does nothing, so both can end up unchecked with the last type kept.
        /// </summary>
        private void chxElectronica_CheckedChanged(object sender, EventArgs e)
        {

            if (chxElectronica.Checked)
            {
                chxFisica.Checked = false;
                strTipoComprobante = "E";
                txtNoRet.Enabled = false;
                dtValidezRet.Enabled = false;
                txtautorizacionret.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of the electronic handler: sets "F" and enables the manual retention fields that
        /// a physical receipt needs.
        /// </summary>
        private void chxFisica_CheckedChanged(object sender, EventArgs e)
        {
            if (chxFisica.Checked)
            {
                chxElectronica.Checked = false;
                strTipoComprobante = "F";
                txtNoRet.Enabled = true;
                dtValidezRet.Enabled = true;
                txtautorizacionret.Enabled = true;
            }
        }

        /// <summary>
        /// Limpia los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are only disposed on an explicit Dispose, not on the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
