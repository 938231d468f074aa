/*
 * Handles arrow and Enter key navigation between the voucher (bono) fields, checks typed payment
 * amounts, and prepares promotion data for the payment form. Each amount TextChanged handler
 * parses its text as a decimal, asks ValidaValorFP whether the amount is allowed, and enables or
 * disables the matching pay button. The promotion methods build the quota result table, trim the
 * loaded promotion table, and run the won-prizes dialog, which records cumulative prize movements.
 * They also check promotion barcodes or external codes and show extra promotion messages. They
 * read and write form fields such as dsTablasPromociones, dtPremios, dtClientes and
 * dtPV_PROMOCIONES_MOVPREMIOS, so those tables must be loaded before the dialog step runs.
 */
namespace FormasPago
{
    using Clases;
    using FormasPago.Clases;
    using Generales;
    using modClientes;
    using modControles;
    using Promociones;
    using Promociones.PremiosGanados;
    using Promociones.Reportes;
    using LogicaNegociosPV.Proxy;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmFormasPago : Form
    {
        /// <summary>
        /// Left goes back to txtCodBono, and Down or Enter goes on to txtNombreBono. Keys that no
        /// handler below lists change no focus, and e.Handled is never set, so each key still
        /// reaches the control.
        /// </summary>
        private void txtValorBonoPagar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
                this.txtCodBono.Focus();
            if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Return))
                this.txtNombreBono.Focus();
        }

        /// <summary>
        /// Up returns to txtCodBono, and Down or Enter moves to txtValorBono, which starts the grid
        /// of the remaining voucher fields.
        /// </summary>
        private void txtNombreBono_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Return))
                this.txtValorBono.Focus();
            if (e.KeyCode == Keys.Up)
                this.txtCodBono.Focus();
        }

        /// <summary>
        /// The remaining voucher fields behave as a two-column grid. The left column holds
        /// txtValorBono, txtManejaSaldoBono and txtSaldoBono, and the right column holds
        /// txtFechaDesdeBono and txtFechaHastaBono. Here Down stays in the left column while Enter
        /// or Right crosses to the right column.
        /// </summary>
        private void txtValorBono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                this.txtManejaSaldoBono.Focus();
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Right))
                this.txtFechaDesdeBono.Focus();
            if (e.KeyCode == Keys.Up)
                this.txtNombreBono.Focus();
        }

        /// <summary>
        /// Enter crosses back to the left column, one row lower. Chained Enter presses therefore
        /// visit, in zigzag, ValorBono, FechaDesde, ManejaSaldo, FechaHasta and then SaldoBono.
        /// </summary>
        private void txtFechaDesdeBono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
                this.txtValorBono.Focus();
            if (e.KeyCode == Keys.Down)
                this.txtFechaHastaBono.Focus();
            // Enter and Down differ here: Enter zigzags to the left column, while Down stays in
            // the right column.
            if (e.KeyCode == Keys.Return)
                this.txtManejaSaldoBono.Focus();
            if (e.KeyCode == Keys.Up)
                this.txtNombreBono.Focus();
        }

        /// <summary>
        /// Middle row of the left column: Down reaches txtSaldoBono, and Enter or Right moves to
        /// txtFechaHastaBono on the right.
        /// </summary>
        private void txtManejaSaldoBono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                this.txtSaldoBono.Focus();
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Right))
                this.txtFechaHastaBono.Focus();
            if (e.KeyCode == Keys.Up)
                this.txtValorBono.Focus();
        }

        /// <summary>
        /// Last row of the right column. Enter ends the zigzag at txtSaldoBono, and Up goes back to
        /// txtFechaDesdeBono.
        /// </summary>
        private void txtFechaHastaBono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
                this.txtManejaSaldoBono.Focus();
            if (e.KeyCode == Keys.Return)
                this.txtSaldoBono.Focus();
            if (e.KeyCode == Keys.Up)
                this.txtFechaDesdeBono.Focus();
        }

        /// <summary>
        /// txtSaldoBono ends the chain, so only Up leaves it, returning to txtManejaSaldoBono.
        /// </summary>
        private void txtSaldoBono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                this.txtManejaSaldoBono.Focus();
        }

        /// <summary>
        /// Empty text leaves btnPagarChq as it was. Text that Convert.ToDecimal cannot read under
        /// the current culture throws; so does any exception from ValidaValorFP. Both are shown in
        /// a message box and disable the button.
        /// </summary>
        private void txtValorChq_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The check is against the exact empty string, so text of only spaces still
                // reaches Convert.ToDecimal, throws there, and ends in the catch.
                if (!this.txtValorChq.Text.Equals(""))
                {
                    if (this.ValidaValorFP(Convert.ToDecimal(this.txtValorChq.Text)))
                        this.btnPagarChq.Enabled = true;
                    else
                        this.btnPagarChq.Enabled = false;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                this.btnPagarChq.Enabled = false;
            }
        }

        /// <summary>
        /// The amount decides the card controls together. While iniciarProforma is set, the amount
        /// is still checked, but the controls are left untouched.
        /// </summary>
        private void txtvalortarjeta_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.iniciarProforma)
                {
                    if (!this.txtvalortarjeta.Text.Equals(""))
                    {
                        if (this.ValidaValorFP(Convert.ToDecimal(this.txtvalortarjeta.Text)))
                        {
                            // For an order (pedido), a valid amount forces a manual voucher, locks
                            // the card and voucher inputs, and enables the pay button.
                            if (this.sd_esPedido)
                            {
                                this.txtNoTarjeta.Enabled = false;
                                this.chVoucherManual.Checked = true;
                                this.chVoucherManual.Enabled = false;
                                this.txtNoVoucher.Enabled = false;
                                this.btnPagarTar.Enabled = true;
                            }
                            else
                            {
                                // Outside an order, a valid amount unlocks the pay button, the
                                // manual-voucher check box and the card-number box for the cashier
                                // to fill in.
                                this.btnPagarTar.Enabled = true;
                                this.chVoucherManual.Enabled = true;
                                this.txtNoTarjeta.Enabled = true;
                            }
                        }
                        else
                        {
                            // A rejected amount also clears the manual-voucher check. A value left
                            // over from an order cannot then carry into the next attempt.
                            this.btnPagarTar.Enabled = false;
                            this.chVoucherManual.Enabled = false;
                            this.chVoucherManual.Checked = false;
                            this.txtNoTarjeta.Enabled = false;
                        }
                    }
                }
                else
                {
                    // In proforma mode the result of ValidaValorFP is ignored. The call still runs
                    // its own checks, and an exception from it or from parsing disables
                    // btnPagarTar in the catch.
                    if (!this.txtvalortarjeta.Text.Equals(""))
                    {
                        this.ValidaValorFP(Convert.ToDecimal(this.txtvalortarjeta.Text));
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                this.btnPagarTar.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule as the cheque handler, applied to txtValorPagar and btnPagarNC. Empty text
        /// keeps the button's current state.
        /// </summary>
        private void txtValorPagar_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.txtValorPagar.Text.Equals(""))
                {
                    if (this.ValidaValorFP(Convert.ToDecimal(this.txtValorPagar.Text)))
                        this.btnPagarNC.Enabled = true;
                    else
                        this.btnPagarNC.Enabled = false;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                this.btnPagarNC.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule again for the voucher value: an amount accepted by ValidaValorFP enables
        /// btnPagarBono, and unreadable text disables it.
        /// </summary>
        private void txtValorBono_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.txtValorBono.Text.Equals(""))
                {
                    if (this.ValidaValorFP(Convert.ToDecimal(this.txtValorBono.Text)))
                        this.btnPagarBono.Enabled = true;
                    else
                        this.btnPagarBono.Enabled = false;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                this.btnPagarBono.Enabled = false;
            }
        }

        /// <summary>
        /// Replaces any earlier quota table with an empty one of five columns. Columns added by
        /// name alone are typed as string. ver_premiosPromocionesDescuento hands this same table to
        /// frmPremiosGanados, so it must be built before that dialog opens.
        /// </summary>
        private void generarTablaResultadoCupoPromociones()
        {
            this.dtResultadoCupoPromociones = new DataTable();
            this.dtResultadoCupoPromociones.Columns.Add("idPromociones");
            this.dtResultadoCupoPromociones.Columns.Add("pro_tipo_valor");
            this.dtResultadoCupoPromociones.Columns.Add("valorCompleto");
            this.dtResultadoCupoPromociones.Columns.Add("valorNeto");
            this.dtResultadoCupoPromociones.Columns.Add("PorcentajeNeto");
        }

        private void cargarDatosPromociones()
        {
            // Copy gives this field, the card auxiliary table and the dataset new instances
            // holding the same rows. Later changes here then do not reach the tables these fields
            // pointed to before.
            this.dtDatosPromociones = this.dtDatosPromociones.Copy();
            // The auxiliary card table is copied before the filter and removals below, so it keeps
            // every loaded promotion row.
            this.dtDatosPromocionesTarjetasAux = this.dtDatosPromociones.Copy();
            this.dsTablasPromociones = this.dsTablasPromociones.Copy();
            // The filtered copy only tests whether a matching row exists. RowFilter acts on the
            // DefaultView alone, so the removals below work on positions in the Rows collection of
            // dtDatosPromociones itself. The filter stays set on that view afterwards.
            this.dtDatosPromociones.DefaultView.RowFilter = "VALOR LIKE '99999999%'";
            DataTable table = this.dtDatosPromociones.DefaultView.ToTable();
            if (table.Rows.Count > 0)
            {
                // RemoveAt takes the row out of the collection at once, so Rows[0] moves on to the
                // next row after each removal.
                this.dtDatosPromociones.Rows.RemoveAt(0);
                this.dtDatosPromociones.Rows.RemoveAt(0);
                this.dtDatosPromociones.Rows.RemoveAt(0);
                // AcceptChanges then commits the table's pending changes.
                this.dtDatosPromociones.AcceptChanges();
            }
        }

        /// <summary>
        /// Runs only when dtTablaResultadoPromocion is set. The dialog receives the prize,
        /// condition and result tables and the quota table, and is opened for the card payment
        /// type.
        /// </summary>
        private void ver_premiosPromocionesDescuento()
        {
            if (this.dtTablaResultadoPromocion != null)
            {
                frmPremiosGanados ganados = new frmPremiosGanados(this.dsPremios, this.dsCondiciones, this.dtTablaResultadoPromocion, this.dtPromocionesCumplidas, this.dsTablasPromociones.Tables["PV_PROMOCION_ARTICULO_CONVERSION"], this.dsTablasPromociones);
                ganados.formapago = "TAR";
                ganados.dtResultadoCupoPromociones = this.dtResultadoCupoPromociones;
                ganados.ShowDialog();
                // On acceptance the confirmed prizes and totals are taken over. If the user
                // declines, the whole payment form is closed.
                if (ganados.acepto)
                {
                    this.dtPremios = ganados.dtPremiosConfirmados.Copy();
                    // decimal.Parse throws on text it cannot read, and nothing in this method
                    // catches it, so the dialog must return numeric strings.
                    this.valorExtra = decimal.Parse(ganados.totalExtra);
                    this.pago = decimal.Parse(ganados.pago);
                    this.cambio = decimal.Parse(ganados.cambio);
                    this.cargarPremiosDescuentos(this.dtPremios);
                    // The extra value from the prizes is added to the invoice total. For example,
                    // a total of 100.00 with an extra of 5.50 becomes 105.50. When EsCalravex is
                    // set, valorPorcentajeProformaDif is then subtracted and the result rounded to
                    // four decimals: 105.50 minus 2.125 gives 103.375.
                    this.txtTotalFactura.Text = (decimal.Parse(this.txtTotalFactura.Text) + this.valorExtra).ToString();
                    if (this.EsCalravex)
                        this.txtTotalFactura.Text = Math.Round((Convert.ToDecimal(this.txtTotalFactura.Text) - valorPorcentajeProformaDif), 4).ToString();
                    List<string> lstCodFinal = new List<string>();
                    decimal cantidadGanada = 0M;
                    string idPromociones = "";
                    decimal cantidadTotal = 0M;
                    // Prize movements are collected in a fresh table from consultaPromociones, and
                    // rows are only added to it in memory here.
                    this.dtPV_PROMOCIONES_MOVPREMIOS = this.consultaPromociones.ObtenerPROMOCIONES_MOVPREMIOS();
                    this.dtPV_PROMOCIONES_MOVPREMIOS.TableName = "PV_PROMOCIONES_MOVPREMIOS";
                    // With this nine-column primary key, Rows.Add throws ConstraintException for a
                    // row whose nine values all match an existing row.
                    DataColumn[] columnasClave = new DataColumn[9];
                    columnasClave[0] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["COMPANIA"];
                    columnasClave[1] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["SUCURSAL"];
                    columnasClave[2] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["OFICINA"];
                    columnasClave[3] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["IDCLIENTE"];
                    columnasClave[4] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["IDPROMOCIONES"];
                    columnasClave[5] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["CODIGOARTICULO"];
                    columnasClave[6] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["TIPOARTICULO"];
                    columnasClave[7] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["NUMEROMOV"];
                    columnasClave[8] = this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["SERIE_FACTURA"];
                    this.dtPV_PROMOCIONES_MOVPREMIOS.PrimaryKey = columnasClave;
                    this.dtPV_PROMOCIONES_MOVPREMIOS.Columns["NUMEROMOV"].AutoIncrement = true;
                    // Only cumulative prizes (EsAcumulable S) get a movement row. The filter stays
                    // on dtPremios.DefaultView after this method returns.
                    this.dtPremios.DefaultView.RowFilter = "EsAcumulable='S'";
                    DataTable dtAcumulables = this.dtPremios.DefaultView.ToTable();
                    DataTable dtAcumulablesTodos = dtAcumulables.Copy();
                    // promoMet.CodigoProductos fills lstCodFinal, and each entry is then used as a
                    // CODIGOARTICULO value to group the cumulative prizes.
                    promoMet.CodigoProductos(dtAcumulables, lstCodFinal); //premios acumulables
                    if (dtAcumulables.Rows.Count > 0)
                    {
                        // Each pass narrows the unfiltered copy to one article code, adds up the
                        // won quantity and takes the promotion id for that group.
                        for (int i = 0; i < lstCodFinal.Count; i++)
                        {
                            // Doubling single quotes keeps a code that contains an apostrophe from
                            // breaking the filter expression.
                            dtAcumulablesTodos.DefaultView.RowFilter = "CODIGOARTICULO='" + lstCodFinal[i].Replace("'", "''") + "'";
                            dtAcumulables = dtAcumulablesTodos.DefaultView.ToTable();
                            cantidadGanada = promoMet.sumarCantidad(dtAcumulables);
                            idPromociones = promoMet.obtenerIdPromociones(dtAcumulables);
                            if (dtAcumulables.Rows.Count > 0)
                            {
                                // Asks for the client's latest movement for this article and type,
                                // so the running total can carry on from it. dtClientes must hold
                                // at least one row.
                                DataTable dtUltimoMovimiento = this.consultaPromociones.ObtenerPROMOCIONES_MOVPREMIOSTOP1(lstCodFinal[i].ToString(), dtAcumulables.Rows[0]["TIPOARTICULO"].ToString(), this.dtClientes.Rows[0]["numero_idcliente"].ToString(), this.strOficina, this.strSucursal);
                                // With no earlier movement, the running total starts at the
                                // quantity just won.
                                if (dtUltimoMovimiento.Rows.Count == 0)
                                {
                                    DataRow row = this.dtPV_PROMOCIONES_MOVPREMIOS.NewRow();
                                    row["COMPANIA"] = this.strCompania;
                                    row["SUCURSAL"] = this.strSucursal;
                                    row["OFICINA"] = this.strOficina;
                                    row["IDCLIENTE"] = this.dtClientes.Rows[0]["numero_idcliente"].ToString();
                                    row["IDPROMOCIONES"] = idPromociones;
                                    row["CODIGOARTICULO"] = lstCodFinal[i];
                                    row["TIPOARTICULO"] = dtAcumulables.Rows[0]["TIPOARTICULO"].ToString();
                                    row["NUMEROMOV"] = 0;
                                    row["TIPOMOV"] = dtAcumulables.Rows[0]["TIPOMOV"].ToString();
                                    row["FECHAMOV"] = DateTime.Now.ToString();
                                    row["CANTIDAD"] = cantidadGanada;
                                    row["CANTIDADTOTAL"] = cantidadGanada;
                                    row["SERIE_FACTURA"] = "0";
                                    row["ESTADO"] = "ACTIVO";
                                    row["OBSERVACION"] = "GANADO POR EL CLIENTE";
                                    this.dtPV_PROMOCIONES_MOVPREMIOS.Rows.Add(row);
                                }
                                else
                                {
                                    DataRow row2 = this.dtPV_PROMOCIONES_MOVPREMIOS.NewRow();
                                    row2["COMPANIA"] = this.strCompania;
                                    row2["SUCURSAL"] = this.strSucursal;
                                    row2["OFICINA"] = this.strOficina;
                                    row2["IDCLIENTE"] = this.dtClientes.Rows[0]["numero_idcliente"].ToString();
                                    row2["IDPROMOCIONES"] = idPromociones;
                                    row2["CODIGOARTICULO"] = lstCodFinal[i];
                                    row2["TIPOARTICULO"] = dtAcumulables.Rows[0]["TIPOARTICULO"].ToString();
                                    row2["NUMEROMOV"] = 0;
                                    row2["TIPOMOV"] = dtAcumulables.Rows[0]["TIPOMOV"].ToString();
                                    row2["FECHAMOV"] = DateTime.Now.ToString();
                                    // With an earlier movement, its CANTIDADTOTAL is carried
                                    // forward. For example, a previous total of 3 and 2 just won
                                    // gives CANTIDAD 2 and CANTIDADTOTAL 5.
                                    cantidadTotal = decimal.Parse(dtUltimoMovimiento.Rows[0]["CANTIDADTOTAL"].ToString());
                                    cantidadTotal += cantidadGanada;
                                    row2["CANTIDAD"] = cantidadGanada;
                                    row2["CANTIDADTOTAL"] = cantidadTotal;
                                    row2["SERIE_FACTURA"] = "0";
                                    row2["ESTADO"] = "ACTIVO";
                                    row2["OBSERVACION"] = "GANADO POR EL CLIENTE";
                                    this.dtPV_PROMOCIONES_MOVPREMIOS.Rows.Add(row2);
                                }
                            }
                        }
                    }
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Returns the IDPROMOCIONES of promotions whose barcode or external-code check is not met.
        /// It also queues entered external codes in dtPV_PromocionesValidaCodigosExternos.
        /// </summary>
        private List<string> verificarPromocionesCodigoBarras(DataTable dtPromocionesCodigoB)
        {
            List<string> listaDevolver = new List<string>();
            DataTable tablaAux;
            //ANALIZANDO CODIGOS DE BARRAS O EXTERNOS DE PROMOCIONES
            DataTable dtPromocionesCodigoBarras = this.dsTablasPromociones.Tables["PV_PAR_PromocionesCodigoBarras"].Copy();

            // The codigobarras column is added when absent, so the copy below and both loops can
            // read it. Rows without a code then read as an empty string.
            if(!dtPromocionesCodigoB.Columns.Contains("codigobarras"))
                dtPromocionesCodigoB.Columns.Add("codigobarras");

            // The copy keeps every row, because the second loop below also covers promotions that
            // the first filter leaves out.
            DataTable dtPromocionesValidaCodigo = dtPromocionesCodigoB.Copy(); //PARA CARGAR PROMOCIONES QUE NO TIENEN CODIGO DE BARRAS O EXTERNOS PERO QUE TIENEN OTRAS VALIDACIONES
            if (dtPromocionesCodigoB != null && dtPromocionesCodigoB.Rows.Count > 0)
            {
                // Only promotions marked S (barcode) or E (external code) are checked against the
                // configured codes in the first loop.
                dtPromocionesCodigoB.DefaultView.RowFilter = "pro_valida_codigo_barra='S' or pro_valida_codigo_barra='E'";
                dtPromocionesCodigoB = dtPromocionesCodigoB.DefaultView.ToTable().Copy();

                for (int i = 0; i < dtPromocionesCodigoB.Rows.Count; i++)
                {
                    // The id is placed into the IN list without quotes, so it is read as a literal
                    // of the filter expression.
                    dtPromocionesCodigoBarras.DefaultView.RowFilter = "IDPROMOCIONES in(" + dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString() + ")";
                    tablaAux = dtPromocionesCodigoBarras.DefaultView.ToTable().Copy();

                    // For E, a promotion with configured codes and a code entered by the customer
                    // gets a row queued with its company code and the entered value. Nothing is
                    // added to the returned list at this point.
                    if (dtPromocionesCodigoB.Rows[i]["pro_valida_codigo_barra"].ToString() == "E")
                    {
                        if (tablaAux != null && tablaAux.Rows.Count > 0)
                        {
                            if (dtPromocionesCodigoB.Rows[i]["codigobarras"].ToString() != "")
                            {
                                DataRow row = dtPV_PromocionesValidaCodigosExternos.NewRow();
                                row["Idpromociones"] = dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString();
                                row["empresa"] = tablaAux.Rows[0]["pcb_codigo_empresa"].ToString();
                                row["CodigoExternoIngresado"] = dtPromocionesCodigoB.Rows[i]["codigobarras"].ToString();

                                dtPV_PromocionesValidaCodigosExternos.Rows.Add(row);
                            }
                        }
                    }
                    else
                    {

                        dtPromocionesCodigoBarras.DefaultView.RowFilter = "IDPROMOCIONES in(" + dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString() + ")";
                        tablaAux = dtPromocionesCodigoBarras.DefaultView.ToTable().Copy();
                        // For S, the promotion is rejected when codes are configured but none
                        // equals the entered code, or when it has no configured codes at all.
                        if (tablaAux.Rows.Count > 0)
                        {
                            tablaAux.DefaultView.RowFilter = "pcb_codigo_barra='" + dtPromocionesCodigoB.Rows[i]["codigobarras"].ToString().Replace("'", "''") + "'";
                            tablaAux = tablaAux.DefaultView.ToTable().Copy();
                            if (tablaAux.Rows.Count == 0)
                                listaDevolver.Add(dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString());

                        }
                        else
                        {
                            listaDevolver.Add(dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString());
                        }
                    }
                }

                // This pass covers every row not marked S, including E. A promotion among them is
                // rejected when its code is empty or is the NOEXISTE marker, so an E promotion
                // without an entered code is rejected here.
                dtPromocionesValidaCodigo.DefaultView.RowFilter = "pro_valida_codigo_barra<>'S'";
                dtPromocionesValidaCodigo = dtPromocionesValidaCodigo.DefaultView.ToTable().Copy();
                string codigoBarrasRecibido = "";
                for (int i = 0; i < dtPromocionesValidaCodigo.Rows.Count; i++)
                {
                    codigoBarrasRecibido = dtPromocionesValidaCodigo.Rows[i]["codigobarras"].ToString();
                    if (codigoBarrasRecibido == "NOEXISTE" || dtPromocionesValidaCodigo.Rows[i]["codigobarras"].ToString()=="")
                        listaDevolver.Add(dtPromocionesValidaCodigo.Rows[i]["IDPROMOCIONES"].ToString());
                }
            }
            //FIN ANALIZANDO CODIGOS DE BARRAS O EXTERNOS DE PROMOCIONES

            return listaDevolver;
        }

        /// <summary>
        /// Shows each configured additional message in turn, one modal dialog per row of
        /// PV_PAR_PromocionesMensajeAdicional. Each dialog takes that row's title, text, font
        /// styles and background image.
        /// </summary>
        private void mostrarMensajeAdicional(string idpromocionesMensaje)
        {
            DataTable dtPV_PAR_PromocionesMensajeAdicional = new DataTable();
            dtPV_PAR_PromocionesMensajeAdicional = dsTablasPromociones.Tables["PV_PAR_PromocionesMensajeAdicional"].Copy();
            int ij = 0;
            // When the table has no rows, the cashier gets an information box instead of any
            // promotion message.
            if (dtPV_PAR_PromocionesMensajeAdicional != null && dtPV_PAR_PromocionesMensajeAdicional.Rows.Count > 0) {
                for (ij = 0; ij < dtPV_PAR_PromocionesMensajeAdicional.Rows.Count; ij++)
                {
                    frmMensajePromociones frm = new frmMensajePromociones();
                    frm.textoTituloEstilo = dtPV_PAR_PromocionesMensajeAdicional.Rows[ij]["pma_estilo_fuente_titulo"].ToString();
                    frm.textoMensajeEstilo = dtPV_PAR_PromocionesMensajeAdicional.Rows[ij]["pma_estilo_fuente_mensaje"].ToString();
                    // When pma_imagen_fondo is DBNull, no background image is passed (null).
                    frm.imagenFondoGuardar = dtPV_PAR_PromocionesMensajeAdicional.Rows[ij]["pma_imagen_fondo"] as byte[];
                    frm.textoMensaje = dtPV_PAR_PromocionesMensajeAdicional.Rows[ij]["pma_texto_mensaje"].ToString();
                    frm.textoTitulo = dtPV_PAR_PromocionesMensajeAdicional.Rows[ij]["pma_texto_titulo"].ToString();
                    // ShowDialog blocks until the message is closed, so the messages appear one at
                    // a time, in table order.
                    frm.ShowDialog();
                }
            } else
                MessageBox.Show("No se puede mostrar el mensaje adicional de promociones.", "Promociones", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
