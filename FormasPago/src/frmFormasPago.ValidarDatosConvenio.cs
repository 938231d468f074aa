/*
 * Applies the settings of the chosen agreement ("convenio"), or of a corporate agreement when
 * esCorporativo is set, to the payment form. It filters the cached agreement table by the id and
 * checks that the client belongs to it, through the client's group id or the institution id. When
 * the client belongs, it recalculates prices, promotions, the agreement discount and the copay and
 * deductible split. It then fills and locks the matching text boxes and checks the invoice against
 * the agreement's maximum and minimum amounts. Most results are kept in form fields such as total,
 * valdescuento, ValorIva, aceptaPago and valAntesDesc, so the outcome depends on earlier calls and
 * on the flags set before this one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using System.Data.SqlClient;
using Generales;


namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        private void ValidarDatosConvenio(string idconvenio)
        {
            // The proforma helper is rebuilt on every call from the form's current state. It takes
            // dgDetalle by reference, so its price methods change the same grid rows that the
            // form's own methods change.
            proforma = new FormasPago.Clases.clsProforma(strUbicacionLogicaNegocios, objConexion, ipOficina, listaPreciosCargada, sucursalPrecios, IVA1, ref dgDetalle, strSucursal, proformaRecuperada, porcentajeProformaInicial);

            // The filter stays on dtConvenios.DefaultView after this call. The proforma branch
            // further down reads dtConvenios.DefaultView.ToTable() and depends on it. At least one
            // row must match, or every dt.Rows[0] access below throws IndexOutOfRangeException.
            dtConvenios.DefaultView.RowFilter = "id_convenio = " + idconvenio;
            DataTable dt = dtConvenios.DefaultView.ToTable();

            dtformapconv.DefaultView.RowFilter = "id_convenio = " + idconvenio;
            DataTable dtFormasPagoConvenio = dtformapconv.DefaultView.ToTable();

            // For an agreement of type "FORMA PAGO", only the value box for the current mode is
            // locked: the agreement box when not corporate, the corporate box when corporate. The
            // other box is enabled.
            if (dt.Rows[0]["tipo"].ToString().Equals("FORMA PAGO") && !esCorporativo)
                txtValorConv.Enabled = false;
            else
                txtValorConv.Enabled = true;

            if (dt.Rows[0]["tipo"].ToString().Equals("FORMA PAGO") && esCorporativo)
                txtValorCorporativo.Enabled = false;
            else
                txtValorCorporativo.Enabled = true;

            // Deductible and copay start empty and are filled again from the agreement row near
            // the end of the valid-client path. On the invalid path they stay empty.
            strdeducible = strcopago = "";
            string resp;

            // The culture's decimal separator is used later to build the text "-1.0000" or
            // "0.0000" as DataRow.ToString() would print it. That lets the sentinel values be
            // matched as strings.
            System.Globalization.CultureInfo Cultura = Application.CurrentCulture;
            string CaracterDecimalSist = Cultura.NumberFormat.NumberDecimalSeparator;

            strIdConvenio = dt.Rows[0]["ID_CONVENIO"].ToString();
            strNombreConv = dt.Rows[0]["nombre_convenio"].ToString();
            strPorConv = dt.Rows[0]["porc_comision"].ToString();
            strFactura = dt.Rows[0]["TIPO_FACTURACION"].ToString();
            strRucConvenio = dt.Rows[0]["ID_INSTITUCION"].ToString().Trim();
            tiponombreconvenio = dt.Rows[0]["tipoConvenio"].ToString().Trim();
            pacienteConv = dt.Rows[0]["SOLICITA_PACIENTE"].ToString().Trim();
            convenioTMF = dt.Rows[0]["TODAS_MF"].ToString().Trim();
            convenioTP = dt.Rows[0]["TODAS_PROMO"].ToString().Trim();
            strNoCopias = dt.Rows[0]["NO_COPIAS"].ToString();
            strCubreIva = dt.Rows[0]["CUBRE_IVA"].ToString();
            strLeyenda = dt.Rows[0]["LEYENDA"].ToString();
            string strMontoRecargoAdicional = dt.Rows[0]["NOMBRE_RECARGO_ADICIONAL"].ToString();

            // The field is split on '|'. One part means the generic case. With two or more parts,
            // the second part says whether the agreement is for an institution ("SI"). For
            // example, "X|SI" gives a length of 2 and datosconvenio[1] == "SI".
            string[] datosconvenio = strMontoRecargoAdicional.Split('|');
            // The client's group id is compared with the agreement's institution id
            // (strRucConvenio). The first client row is taken as the selected client.
            string numGrupoCliente = DtClientes.Rows[0]["numeroid_grupo"].ToString().Trim();
            bool bolCumple = false;
            strFacturaA = dt.Rows[0]["cli_logica_convenios"].ToString().Trim();

            // A generic agreement, like an institution agreement, needs the client's group id to
            // equal the institution id exactly. Otherwise a message is shown and bolCumple stays
            // false.
            if (datosconvenio.Length == 1) //Generico
            {
                //Si el cliente seleccionado en la facturacion tambien es codigo convenio
                if (strRucConvenio.Equals(numGrupoCliente))
                    bolCumple = true;
                else
                    if (esCorporativo)
                        MessageBox.Show("El Cliente no está asociado a este Corporativo, confirme el nombre de la Empresa...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("El Cliente no está asociado a este Convenio, confirme el nombre de la Empresa...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (datosconvenio[1].ToString().Trim().Equals("SI")) //Institucion
                {
                    //Si el cliente seleccionado en la facturacion tambien es codigo convenio
                    if (strRucConvenio.Equals(numGrupoCliente))
                        bolCumple = true;
                    else
                        if (esCorporativo)
                            MessageBox.Show("El Cliente no está asociado a este Corporativo, confirme el nombre de la Empresa...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("El Cliente no está asociado a este Convenio, confirme el nombre de la Empresa...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // For a non-institution agreement, an empty institution id accepts only
                    // clients with an empty group id. Any non-empty institution id accepts every
                    // client.
                    if (strRucConvenio.Equals(""))
                    {
                        if (numGrupoCliente.Equals(""))
                            bolCumple = true;
                        else
                        {
                            if (esCorporativo)
                                MessageBox.Show("El Cliente no está asociado a este Corporativo, confirme el nombre de la Empresa...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show("El Cliente no está asociado a este Convenio, confirme el nombre de la Empresa...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            bolCumple = false;
                        }
                    }
                    else
                    {
                        bolCumple = true;
                    }
                }
            }

            // Everything that follows runs only for an accepted client. A rejected client gets
            // just the earlier message, and none of the form fields or totals are touched.
            if (bolCumple)
            {
                //Si tiene cuenta(TipoPago) y Convenio puede pagar con cuenta     
                if (dt.Select("abreviatura='CTA'").Length == 1)
                {
                    string nombreCliente = "";

                    // For "INSTITUCION" billing, the credit is checked against the institution
                    // looked up by its id. Otherwise it is checked against the selected client.
                    // The lookup's first row is used, so it must return one. While a proforma is
                    // being started, cargarcredito is skipped.
                    if (strFactura.Equals("INSTITUCION"))
                    {
                        DataTable dtCliente = facturaPV.ObtenerCliente("", strRucConvenio, "");
                        nombreCliente = dtCliente.Rows[0]["nombre_razon"].ToString();
                        strRUCtipo = dtCliente.Rows[0]["tipo_idcliente"].ToString();
                        if (!iniciarProforma)
                            cargarcredito(strRUCtipo, strRucConvenio);
                    }
                    else
                    {
                        nombreCliente = dtClientes.Rows[0]["nombre_razon"].ToString();
                        if (!iniciarProforma)
                            cargarcredito(dtClientes.Rows[0]["tipo_idcliente"].ToString(), dtClientes.Rows[0]["numero_idcliente"].ToString());
                    }

                    // The state of pcredito decides the outcome. When it is enabled, the payment
                    // type becomes "CTA" and the matrix authorization is set to "Automático" and
                    // locked for the current mode.
                    if (pcredito.Enabled)
                    {
                        tipopa = "CTA";
                        if (esCorporativo)
                        {
                            txtValorCorporativo.Enabled = true;
                            txtAutMatrizCorp.Text = "Automático";
                            txtAutMatrizCorp.Enabled = false;
                            resp = txtAutCredito.Text;
                        }
                        else
                        {
                            txtValorConv.Enabled = true;
                            txtAutMatriz.Text = "Automático";
                            txtAutMatriz.Enabled = false;
                            resp = txtAutConvenio.Text;
                        }
                        pcredito.Visible = true;
                    }
                    else
                    {
                        // With no credit available, prices are rebuilt from sucursalPrecios with
                        // no increment. The proforma object is used while a proforma is being
                        // started, and the form's own methods otherwise.
                        DataTable dtnew;


                        if (iniciarProforma)
                        {
                            dtnew = proforma.GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);
                            proforma.ColocarNewPrecios(dtnew);
                        }
                        else
                        {
                            dtnew = GenerarDTNuevosPrecios(dgDetalle, sucursalPrecios, 0);
                            ColocarNewPrecios(dtnew);
                        }

                        // Without a promotion, the initial proforma percentage is restored as the
                        // discount, totals are recalculated, and the cash field is set to the
                        // invoice total rounded to 2 places.
                        if (!aplicaPromocion)
                        {
                            valorDescuento = porcentajeProformaInicial;
                            calcularTotales();
                            txtEfectivo.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text), 2).ToString();

                        }
                        // Outside the proforma flows, the method ends here. It warns that the
                        // client has no credit limit and disables the agreement pay button. No
                        // agreement prices or discounts are applied.
                        if (!esProforma && !iniciarProforma)
                        {
                            if (aplicret == false && chbRetencion.Checked == true)
                                calcularretencion(false);
                            MessageBox.Show("No existe Cupo Asignado para " + nombreCliente, "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            btnPagarCon.Enabled = false;
                            txtAutMatriz.Enabled = false;
                            pcredito.Visible = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Without a 'CTA' row, the agreement value box is locked and the credit panel
                    // is hidden.
                    txtValorConv.Enabled = false;
                    pcredito.Visible = false;
                }


                // Proforma and recovered-proforma flows keep the price list already loaded. A
                // fresh sale takes ID_LISTAPRECIO from the agreement row.
                if (esProforma)
                    strListaPrecio = listaPreciosCargada.ToString().Trim();
                else
                    if (proformaRecuperada)
                {
                    strListaPrecio = listaPreciosCargada.ToString().Trim();
                }
                else
                    strListaPrecio = dt.Rows[0]["ID_LISTAPRECIO"].ToString().Trim();

                decimal increAdicional = 0;
                // The extra increment follows the same choice as the price list. A row value that
                // is DBNull or not numeric makes Convert.ToDecimal throw, and the catch turns that
                // into 0.
                try
                {
                    if (esProforma)
                        increAdicional = incrementoConvCargada;
                    else
                        if (proformaRecuperada)
                    {
                        increAdicional = incrementoConvCargada;
                    }
                    else
                        increAdicional = Convert.ToDecimal(dt.Rows[0]["INCREMENTO_ADICIONAL"]);
                }
                catch (Exception ex)
                {
                    increAdicional = 0;
                }
                // This flag is set only in the branch where listaprecio is true. It later chooses
                // the one-off header discount path.
                bool aplicarIncrAdicPreciosFact = false;

                decimal porcIVA = IVA1;

                // Agreement prices are recalculated only when listaprecio is false. A price list
                // of "PRI" stands for the branch's own list (sucursalPrecios).
                if (!listaprecio)
                {

                    if (strListaPrecio.Equals("PRI"))
                        strListaPrecio = sucursalPrecios;

                    if (esProforma)
                    {
                        // An existing proforma is repriced with the agreement list and increment.
                        // A recovered cash ("EFE") payment uses the normal price setter, and any
                        // other payment uses the proforma setter.
                        DataTable dtnew = GenerarDTNuevosPreciosArticulosNuevos(dgDetalle, strListaPrecio, increAdicional);
                        if (FormaPagoRecuperadaProformaFact.Equals("EFE"))
                            ColocarNewPrecios(dtnew);
                        else
                            ColocarNewPreciosProformas(dtnew);

                    }
                    else
                        if (iniciarProforma)
                    {
                        decimal incrAdici = 0;
                        decimal descuentoAdici = 0;

                        // A new proforma is priced through the proforma object. A recovered
                        // proforma is repriced using its stored payment form and detail table.
                        if (!proformaRecuperada)
                        {

                            proforma.FormaPagoProforma = formaPagoProforma;
                            DataTable dtnew = proforma.GenerarDTNuevosPrecios(dgDetalle, strListaPrecio, increAdicional);
                            proforma.ColocarNewPrecios(dtnew);
                        }
                        else
                        {
                            formaPagoRecuperada = formaPagoProforma;
                            proforma.FormaPagoProforma = formaPagoProforma;
                            proforma.Dtproformadet = dtproformaDetalle;
                            DataTable dtnew;

                            // For a recovered agreement or corporate payment, the list, increment
                            // and discount come from the first row of the still-filtered agreement
                            // view. "PRI" maps to strListaPrecio, and a negative discount is
                            // clamped to 0. Any other payment form passes its own code with no
                            // increment, and "CHQ" is passed as "TAR".
                            if (formaPagoRecuperada.Equals("CONV") || formaPagoRecuperada.Equals("CORP"))
                            {
                                if (dtConvenios.DefaultView.ToTable().Rows.Count > 0)
                                {
                                    sucursalPrecios = dtConvenios.DefaultView.ToTable().Rows[0]["id_listaprecio"].ToString().Trim();
                                    incrAdici = Convert.ToDecimal(dtConvenios.DefaultView.ToTable().Rows[0]["incremento_adicional"].ToString());
                                    descuentoAdici = Convert.ToDecimal(dtConvenios.DefaultView.ToTable().Rows[0]["descuento_adicional"].ToString());

                                    if (sucursalPrecios.Equals("PRI"))
                                        sucursalPrecios = strListaPrecio;

                                    if (descuentoAdici < 0)
                                        descuentoAdici = 0;
                                }

                                proforma.SucursalPrecios = sucursalPrecios;

                                dtnew = proforma.GenerarDTNuevosPreciosArticulosNuevos(dgDetalle, formaPagoRecuperada, incrAdici);
                            }
                            else
                            {
                                dtnew = proforma.GenerarDTNuevosPreciosArticulosNuevos(dgDetalle, formaPagoRecuperada.Equals("CHQ") ? "TAR" : formaPagoRecuperada, 0);
                            }
                            ColocarNewPrecios(dtnew);
                        }
                    }
                    else
                    {
                        DataTable dtnew = GenerarDTNuevosPrecios(dgDetalle, strListaPrecio, increAdicional);
                        ColocarNewPrecios(dtnew);
                    }

                    // Discounts are redistributed over the grid with a value of 0. total is then
                    // read from clsDistrDesc.ValorTotal, so it reflects the new prices.
                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, 0, true, dtArticulosDesc, IVA1, "");

                    if (esProforma)
                        CalcularDescuentoProforma();
                    else
                        if (iniciarProforma)
                    {
                        CalcularDescuentoProforma();
                    }

                    total = clsDistrDesc.ValorTotal;

                    #region Proceso Promociones
                    // The view is filtered again using the id selected in the combo box (corporate
                    // or agreement), not the idconvenio argument. The copy keeps this block's row
                    // apart from later filter changes.
                    string strIdConvenio;
                    if (esCorporativo)
                    {
                        strIdConvenio = cboCorporativo.SelectedValue.ToString();
                    }
                    else
                    {
                        strIdConvenio = cboConvenios.SelectedValue.ToString();
                    }
                    dtConvenios.DefaultView.RowFilter = "Id_Convenio=" + strIdConvenio;
                    DataTable dtPromociones = dtConvenios.DefaultView.ToTable().Copy();
                    // Prizes are applied only when promotions are active and the agreement allows
                    // all promotions ("S"). The prize table is grouped by the listed columns with
                    // summed quantities. The grouped table has a "resultado" column, which is
                    // removed before cargarPremiosDescuentos.
                    if (aplicaPromocion == true && dtPromociones.Rows[0]["TODAS_PROMO"].ToString() == "S")
                    {
                        if (dtPremios.Rows.Count > 0)
                        {
                            dtPremios = DataTableOperaciones.DataTable.GroupBy(dtPremios, "SUM(Cantidad)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION,LEYENDAPREMIO");
                            dtPremios.Columns.Remove("resultado");
                            cargarPremiosDescuentos(dtPremios);
                            total = clsDistrDesc.ValorTotal;
                            txtTotalFactura.Text = Math.Round(total + valorExtra, 2).ToString();

                            if (EsCalravex)
                                txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();

                            txtEfectivo.Text = txtTotalFactura.Text;
                            // aplicret is cleared here so that the next check recalculates the
                            // withholding whenever the retention box is checked.
                            aplicret = false;
                            if (aplicret == false && chbRetencion.Checked == true)
                                calcularretencion(false);
                        }
                    }
                    // An agreement that does not allow all promotions drops any extra value and
                    // disables promotions for the rest of the sale.
                    if (dtPromociones.Rows[0]["TODAS_PROMO"].ToString() != "S")
                    {

                        valorExtra = 0;
                        permitePromociones = false;
                    }
                    #endregion
                    if (aplicret == false && chbRetencion.Checked == true)
                        calcularretencion(false);

                    ValorIva = clsDistrDesc.SubtotalIva;
                    // This uses the current taxed subtotal from clsDistrDesc, which the next line
                    // also stores in ValorSubtotalIva. ValorIva is recomputed at
                    // line 651.
                    ValorIva = clsDistrDesc.SubtotalIva * porcIVA / 100;
                    ValorSubtotalIva = clsDistrDesc.SubtotalIva;
                    // This rounding uses AwayFromZero, unlike the default banker's rounding used
                    // elsewhere. For example, 10.125 becomes 10.13 here but 10.12 with
                    // Math.Round(x, 2).
                    txtTotalFactura.Text = Math.Round(total + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();

                    // For EsCalravex the proforma difference is subtracted and the total is
                    // rounded to 4 places instead of 2.
                    if (EsCalravex)
                        txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();

                    txtEfectivo.Text = txtTotalFactura.Text;
                    // The payment forms allowed by the agreement are applied from
                    // dtFormasPagoConvenio, the view filtered at the top of the method.
                    bloquearformas(dtFormasPagoConvenio);
                }
                else
                {
                    if (aplicret == false && chbRetencion.Checked == true)
                        calcularretencion(false);

                    // When listaprecio is true, prices are left as they are. total becomes the
                    // cash value minus the withholding, and the header discount is applied further
                    // down.
                    total = Convert.ToDecimal(txtEfectivo.Text) - Convert.ToDecimal(txtValorRet.Text);
                    aplicarIncrAdicPreciosFact = true;
                }
                //Campos traidos del convenio
                strdeducible = dt.Rows[0]["deducible"].ToString().Equals("-1.0000".Replace('.', CaracterDecimalSist.ToCharArray()[0])) ? "0" : dt.Rows[0]["deducible"].ToString();
                strcopago = dt.Rows[0]["copago"].ToString().Equals("-1.0000".Replace('.', CaracterDecimalSist.ToCharArray()[0])) ? "0" : dt.Rows[0]["copago"].ToString();

                if (esRecetaElectronica)
                    strcopago = copagoReceta.ToString();

                string strmonRec;
                // The surcharge is "0" when the row holds -1.0000 or 0.0000. Otherwise it is the
                // row's text as printed in the current culture.
                if (dt.Rows[0]["monto_recargo_adicional"].ToString().Equals("-1.0000".Replace('.', CaracterDecimalSist.ToCharArray()[0])) || dt.Rows[0]["monto_recargo_adicional"].ToString().Equals("0.0000".Replace('.', CaracterDecimalSist.ToCharArray()[0])))
                    strmonRec = "0";
                else
                    strmonRec = dt.Rows[0]["monto_recargo_adicional"].ToString();

                string strdesadi = dt.Rows[0]["descuento_adicional"].ToString().Equals("-1.0000".Replace('.', CaracterDecimalSist.ToCharArray()[0])) ? "0" : dt.Rows[0]["descuento_adicional"].ToString();

                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["porc_valida_plazo"].ToString() == "S")
                    {
                        // When porc_valida_plazo is "S", the agreement's extra controls are shown,
                        // with the current total passed as text.
                        mostrarOcultarcontrolesConvenios(true, idconvenio, total.ToString());
                    }
                }

                // In proforma mode, or when the proforma is authorized, the additional discount is
                // the proforma's agreement discount instead of the row value.
                if (esProforma)
                    strdesadi = dsctoConvProforma.ToString();

                if (autorizarprof)
                    strdesadi = dsctoConvProforma.ToString();

                string strAutMatriz = dt.Rows[0]["autorizacion_matriz"].ToString();
                resp = dt.Rows[0]["autorizacion_convenio"].ToString();

                // A zero deductible locks the mode's box at "0" when either box is empty.
                // Otherwise, text already typed in either box wins and is copied into
                // strdeducible. Otherwise, a non-zero agreement value is shown and locked.
                if (strdeducible.Equals("0") && (txtDeducible.Text.Equals("") || txtDeducibleCorp.Text.Equals("")))
                {
                    if (esCorporativo)
                    {
                        txtDeducibleCorp.Text = "0";
                        txtDeducibleCorp.Enabled = false;
                    }
                    else
                    {
                        txtDeducible.Text = "0";
                        txtDeducible.Enabled = false;
                    }
                }
                else
                    if (!txtDeducible.Text.Equals("") || !txtDeducibleCorp.Text.Equals(""))
                {
                    if (esCorporativo)
                    {
                        strdeducible = txtDeducibleCorp.Text;
                        txtDeducibleCorp.Enabled = true;
                    }
                    else
                    {
                        strdeducible = txtDeducible.Text;
                        txtDeducible.Enabled = true;
                    }
                }
                else
                    if (Convert.ToDecimal(strdeducible) != 0)
                {
                    if (esCorporativo)
                    {
                        txtDeducibleCorp.Text = strdeducible;
                        txtDeducibleCorp.Enabled = false;
                    }
                    else
                    {
                        txtDeducible.Text = strdeducible;
                        txtDeducible.Enabled = false;
                    }
                }

                // The copay follows the same three cases as the deductible: it is locked at "0",
                // or taken from text already entered, or filled from the agreement and locked.
                if (strcopago.Equals("0") && (txtCopago.Text.Equals("") || txtCopagoCorp.Text.Equals("")))
                {
                    if (esCorporativo)
                    {
                        txtCopagoCorp.Text = "0";
                        txtCopagoCorp.Enabled = false;
                    }
                    else
                    {
                        txtCopago.Text = "0";
                        txtCopago.Enabled = false;
                    }
                }
                else
                    if (!txtCopago.Text.Equals("") || !txtCopagoCorp.Text.Equals(""))
                {
                    if (esCorporativo)
                    {
                        strcopago = txtCopagoCorp.Text;
                        txtCopagoCorp.Enabled = true;
                    }
                    else
                    {
                        strcopago = txtCopago.Text;
                        txtCopago.Enabled = true;
                    }
                }
                else
                    if (Convert.ToDecimal(strcopago) != 0)
                {
                    if (esCorporativo)
                    {
                        txtCopagoCorp.Text = strcopago;
                        txtCopagoCorp.Enabled = false;
                    }
                    else
                    {
                        txtCopago.Text = strcopago;
                        txtCopago.Enabled = false;
                    }
                }


                // The surcharge is always written into the box for the current mode. It is locked
                // only when it is "0".
                if (esCorporativo)
                    txtRecargoCorp.Text = strmonRec;
                else
                    txtRecargo.Text = strmonRec;

                if (strmonRec.Equals("0"))
                {
                    if (esCorporativo)
                        txtRecargoCorp.Enabled = false;
                    else
                        txtRecargo.Enabled = false;
                }

                if (esCorporativo)
                    txtDscAdicionalCorp.Text = strdesadi;
                else
                    txtDscAdicional.Text = strdesadi;

                // The additional discount box and its label are hidden when the value is "0" or
                // any text other than "0.0000". They are shown only when the text is exactly
                // "0.0000".
                if (strdesadi.Equals("0"))
                {
                    if (esCorporativo)
                    {
                        txtDscAdicionalCorp.Enabled = false;
                        txtDscAdicionalCorp.Visible = false;
                        label62.Visible = false;
                    }
                    else
                    {
                        txtDscAdicional.Enabled = false;
                        txtDscAdicional.Visible = false;
                        label38.Visible = false;
                    }
                }
                else
                    if (!strdesadi.Equals("0.0000"))
                {
                    if (esCorporativo)
                    {
                        txtDscAdicionalCorp.Visible = false;
                        label62.Visible = false;
                    }
                    else
                    {
                        txtDscAdicional.Visible = false;
                        label38.Visible = false;
                    }
                }
                else
                {
                    if (esCorporativo)
                    {
                        txtDscAdicionalCorp.Visible = true;
                        label62.Visible = true;
                    }
                    else
                    {
                        txtDscAdicional.Visible = true;
                        label38.Visible = true;
                    }
                }

                //autm



                if ((strAutMatriz.Equals("N")))
                {
                    // An agreement that needs no matrix authorization ("N") shows "N/A" and locks
                    // the box. Otherwise, existing text in the non-corporate box is kept and
                    // locked, and an empty box is left editable.
                    if (esCorporativo)
                    {
                        txtAutMatrizCorp.Text = "N/A";
                        txtAutMatrizCorp.Enabled = false;
                    }
                    else
                    {
                        txtAutMatriz.Text = "N/A";
                        txtAutMatriz.Enabled = false;
                    }
                }
                else
                    if (!txtAutMatriz.Text.Equals(""))
                {
                    strAutMatriz = txtAutMatriz.Text;
                    txtAutMatriz.Enabled = false;
                }
                else
                {
                    txtAutMatriz.Text = "";
                    txtAutMatriz.Enabled = true;
                }

                //Si existe texto en AutMatrizCorp se almacena en strAutMatriz.
                if (!txtAutMatrizCorp.Text.Equals(""))
                {
                    // Text in the corporate matrix box is checked in every mode. It is copied into
                    // strAutMatriz and locked, overriding the value chosen above.
                    strAutMatriz = txtAutMatrizCorp.Text;
                    txtAutMatrizCorp.Enabled = false;
                }
                else
                {
                    txtAutMatrizCorp.Text = "";
                    txtAutMatrizCorp.Enabled = true;
                }


                //autconvenio
                if ((resp.Equals("N")))
                {
                    // When the agreement needs no authorization ("N"), the box for the mode shows
                    // "N/A". Otherwise both authorization boxes stay editable. When both hold
                    // text, the credit box's text is the one left in resp, because it is read
                    // last.
                    if (esCorporativo)
                    {
                        txtAutCredito.Text = "N/A";
                        txtAutCredito.Enabled = false;
                    }
                    else
                    {
                        txtAutConvenio.Text = "N/A";
                        txtAutConvenio.Enabled = false;
                    }
                }
                else
                {

                    if (!txtAutConvenio.Text.Equals(""))
                    {
                        txtAutConvenio.Enabled = true;
                        resp = txtAutConvenio.Text;
                    }
                    else
                    {
                        txtAutConvenio.Text = "";
                        txtAutConvenio.Enabled = true;
                    }

                    if (!txtAutCredito.Text.Equals(""))
                    {
                        txtAutCredito.Enabled = true;
                        resp = txtAutCredito.Text;
                    }
                    else
                    {
                        txtAutCredito.Text = "";
                        txtAutCredito.Enabled = true;
                    }
                }

                btnPagarCon.Enabled = true;
                btnPagarCorporativo.Enabled = true;

                // The agreement's payment-form and office lists are fetched only when it does not
                // cover all of them ("N"). Promotions are fetched only when it covers all
                // promotions ("S"). The id is concatenated into each filter.
                strTodasFP = dt.Rows[0]["TODAS_FORMAPAGO"].ToString();
                strTodasOficinas = dt.Rows[0]["TODAS_OFICINA"].ToString();
                strTodasPromociones = dt.Rows[0]["TODAS_PROMO"].ToString();
                DataTable dtConvenioFP = null;
                DataTable dtConvenioOF = null;
                dtConvenioPromo = null;

                if (strTodasFP.Equals("N"))
                    dtConvenioFP = facturaPV.ObtenerConvenioFormaPago("id_convenio = " + idconvenio);
                if (strTodasOficinas.Equals("N"))
                    dtConvenioOF = facturaPV.ObtenerConvenioOficinas("id_convenio = " + idconvenio);
                if (strTodasPromociones.Equals("S"))
                    dtConvenioPromo = facturaPV.ObtenerConvenioPromociones("id_convenio = " + idconvenio);

                #region Calculo de DESCUENTO CONVENIO
                // Example with total 112, taxed subtotal 100, IVA at 12% (ValorIva 12) and a 10%
                // discount. The untaxed part is 112 - (12 + 100) = 0, clamped at 0 if negative.
                // valdescuento grows by (0 + 100) * 10 / 100 = 10. The taxed subtotal becomes 90
                // and the IVA becomes 10.8.
                descuento = Convert.ToDecimal(strdesadi);
                decimal sobretotaldescuento = (total - (ValorIva + ValorSubtotalIva));

                if (sobretotaldescuento < 0)
                    sobretotaldescuento = 0;

                valdescuento += (sobretotaldescuento + ValorSubtotalIva) * descuento / 100;
                ValorSubtotalIva -= ValorSubtotalIva * descuento / 100;
                sobretotaldescuento -= sobretotaldescuento * descuento / 100;
                ValorIva = ValorSubtotalIva * porcIVA / 100;

                valorSubtotalNoIva = sobretotaldescuento;


                // The one-off path runs when listaprecio is true and the payment has not yet been
                // accepted. It uses the saved pre-discount amount if there is one. Example: a
                // total of 200 at 5% spreads a discount of 10 over the grid. aceptaPago then
                // blocks any second application.
                if (aplicarIncrAdicPreciosFact && !aceptaPago)
                {

                    if (valAntesDesc > 0)
                        total = valAntesDesc;

                    decimal totaldescuentoRecibir = total * (descuento / 100);
                    clsDistrDesc.distValDesc(ref dgDetalle, dtProductosAsignados, totaldescuentoRecibir, IVA1);
                    valdescuento = clsDistrDesc.TotalDescCabecera;

                    valAntesDesc = total;
                    total -= valdescuento;



                    // If a pre-discount amount was saved, the total is shown after the discount.
                    // Otherwise the distributed discount is subtracted from the total already
                    // shown.
                    if (valAntesDesc > 0)
                        txtTotalFactura.Text = Math.Round(total, 2).ToString();
                    else
                        txtTotalFactura.Text = Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valdescuento), 2).ToString();

                    if (EsCalravex)
                        txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();

                    aceptaPago = true;

                }
                else
                {



                    // When aceptaPago is already true, none of the discount work below runs, and
                    // total keeps the value set above.
                    if (!aceptaPago)
                    {
                        if (dtConvenioPromo != null && dtConvenioPromo.Rows.Count > 0)
                        {
                            if (dtArticulosDesc.Rows.Count > 0 && aplicaPromocion == true)
                            {
                                // Grid totals are reset first. Then each discounted article's own
                                // discount is applied again, filtering by its code. The filter
                                // stays on dtArticulosDesc.DefaultView afterwards.
                                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                total = clsDistrDesc.ValorTotal;
                                for (int i = 0; i < dtArticulosDesc.Rows.Count; i++)
                                {
                                    dtArticulosDesc.DefaultView.RowFilter = "codigo=" + dtArticulosDesc.Rows[i]["codigo"].ToString();
                                    DataTable dtArt = dtArticulosDesc.DefaultView.ToTable();
                                    clsDistrDesc.distDescuentos(ref dgDetalle, dtArt, Convert.ToDecimal(dtArt.Rows[0]["valorDescuento"]), true, dtArticulosDesc, IVA1, "");
                                }
                            }
                        }

                        // With a positive agreement discount, the totals are reset and the
                        // percentage is distributed over the assigned products. Proforma flags
                        // decide whether the proforma discount is recalculated before promotions
                        // run.
                        if (descuento > 0)
                        {
                            #region Aplicar Descuento Convenio
                            clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                            total = clsDistrDesc.ValorTotal;
                            if (valAntesDesc > 0)
                                total = valAntesDesc;

                            decimal totaldescuento = total * (descuento / 100);
                            clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, descuento, false, dtArticulosDesc, IVA1, "");



                            #endregion
                            #region Calculo para convenio con promociones
                            string strIdConvenio;
                            if (esCorporativo)
                            {
                                strIdConvenio = cboCorporativo.SelectedValue.ToString();
                            }
                            else
                            {
                                strIdConvenio = cboConvenios.SelectedValue.ToString();
                            }
                            dtConvenios.DefaultView.RowFilter = "Id_Convenio=" + strIdConvenio;
                            DataTable dtPromociones = dtConvenios.DefaultView.ToTable().Copy();
                            if (esProforma)
                            {
                                clsDistrDesc.EsProforma = true;
                                CalcularDescuentoProforma();
                            }
                            else
                                if (iniciarProforma)
                            {
                                clsDistrDesc.EsProforma = true;
                                CalcularDescuentoProforma();
                            }
                            else
                                clsDistrDesc.EsProforma = false;
                            total = clsDistrDesc.ValorTotal;
                            if (aplicaPromocion == true && dtPromociones.Rows[0]["TODAS_PROMO"].ToString() == "S")
                            {
                                if (dtPremios.Rows.Count > 0)
                                {


                                    dtPremios = DataTableOperaciones.DataTable.GroupBy(dtPremios, "SUM(Cantidad)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION,LEYENDAPREMIO");
                                    dtPremios.Columns.Remove("resultado");

                                    cargarPremiosDescuentos(dtPremios);
                                    total = clsDistrDesc.ValorTotal;
                                    txtTotalFactura.Text = Math.Round(total + valorExtra, 2).ToString();

                                    if (EsCalravex)
                                        txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();

                                    txtEfectivo.Text = txtTotalFactura.Text;
                                    aplicret = false;
                                    if (aplicret == false && chbRetencion.Checked == true)
                                        calcularretencion(false);
                                }
                            }
                            if (dtPromociones.Rows[0]["TODAS_PROMO"].ToString() != "S")
                            {

                                valorExtra = 0;
                                permitePromociones = false;
                            }

                            #endregion

                            // The pre-discount total is saved in valAntesDesc, and total becomes
                            // the discounted grid total. The shown total adds valorExtra in both
                            // cases.
                            valdescuento = clsDistrDesc.TotalDescCabecera;

                            valAntesDesc = total;
                            total = clsDistrDesc.ValorTotal;

                            if (valAntesDesc > 0)
                                txtTotalFactura.Text = Math.Round(total + valorExtra, 2).ToString();
                            else
                                txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valdescuento + valorExtra, 2).ToString();

                            if (EsCalravex)
                                txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();

                        }
                        else
                        {
                            #region Aplicar Descuento Convenio
                            // With no agreement discount, totals are still reset. The percentage
                            // distribution runs only when all promotions apply, and then together
                            // with the prizes.
                            clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                            total = clsDistrDesc.ValorTotal;
                            if (valAntesDesc > 0)
                                total = valAntesDesc;

                            decimal totaldescuento = total * (descuento / 100);
                            #endregion
                            #region Calculo para convenio con promociones
                            string strIdConvenio;
                            if (esCorporativo)
                            {
                                strIdConvenio = cboCorporativo.SelectedValue.ToString();
                            }
                            else
                            {
                                strIdConvenio = cboConvenios.SelectedValue.ToString();
                            }
                            dtConvenios.DefaultView.RowFilter = "Id_Convenio=" + strIdConvenio;
                            DataTable dtPromociones = dtConvenios.DefaultView.ToTable().Copy();
                            if (esProforma)
                            {
                                clsDistrDesc.EsProforma = true;
                                CalcularDescuentoProforma();
                            }
                            else
                                if (iniciarProforma)
                            {
                                clsDistrDesc.EsProforma = true;
                                CalcularDescuentoProforma();
                            }
                            else
                                clsDistrDesc.EsProforma = false;

                            if (aplicaPromocion == true && dtPromociones.Rows[0]["TODAS_PROMO"].ToString() == "S")
                            {


                                clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, descuento, false, dtArticulosDesc, IVA1, "");

                                if (dtPremios.Rows.Count > 0)
                                {
                                    dtPremios = DataTableOperaciones.DataTable.GroupBy(dtPremios, "SUM(Cantidad)", "", "IDPROMOCIONES,CODIGOARTICULO,TIPOARTICULO,TIPOMOV,CANTIDAD,VTOTAL,REQUIERECUPON,TIENECUPON,ESACUMULABLE,UMEDIDA,LEYENDA,NOMBREPROMOCION,LEYENDAPREMIO");
                                    dtPremios.Columns.Remove("resultado");

                                    cargarPremiosDescuentos(dtPremios);
                                    total = clsDistrDesc.ValorTotal;
                                    txtTotalFactura.Text = Math.Round(total + valorExtra, 2).ToString();

                                    if (EsCalravex)
                                        txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();

                                    txtEfectivo.Text = txtTotalFactura.Text;
                                    aplicret = false;
                                    if (aplicret == false && chbRetencion.Checked == true)
                                        calcularretencion(false);
                                }
                            }
                            if (dtPromociones.Rows[0]["TODAS_PROMO"].ToString() != "S")
                            {

                                valorExtra = 0;
                                permitePromociones = false;
                            }

                            #endregion

                            // In this branch total comes back from the cash field minus
                            // valorExtra. The discount comes from strTxtDescuento instead of the
                            // calculator.
                            total = Convert.ToDecimal(txtEfectivo.Text) - valorExtra;
                            valdescuento = Convert.ToDecimal(strTxtDescuento);

                        }
                    }
                }
                #endregion
                #region Calculo de Copago convenio
                // The copay percentage, deductible amount and surcharge are parsed here. They must
                // be numeric text in the current culture, because Convert.ToDecimal throws
                // otherwise.
                decimal copagocon = Convert.ToDecimal(strcopago);
                decimal deduciblecon = Convert.ToDecimal(strdeducible);
                decimal recargoconv = Convert.ToDecimal(strmonRec);
                decimal deducible = 0;

                this.recargo = recargoconv;

                // When the agreement does not cover IVA, the client pays the deductible plus the
                // copay percentage of the rest, and the agreement covers the remainder. Example:
                // total 100, deductible 5, copay 20% gives (100 - 5) * 20 / 100 = 19, plus 5 = 24.
                // The agreement value is then 76. A fixed-value prescription copay is used as is.
                if (strCubreIva.Equals("N"))
                {
                    if (esRecetaElectronica)
                    {
                        if (esValorCopagoReceta)
                            deducible = copagocon;
                        else
                            deducible = (total - deduciblecon) * copagocon / 100;
                    }
                    else
                        deducible = (total - deduciblecon) * copagocon / 100;
                    deducible += deduciblecon;
                    valorCopagoReceta = deducible;
                    // In this sum the deducible terms cancel, so the cash field receives total
                    // plus the surcharge plus valorExtra, rounded to 2 places.
                    this.txtEfectivo.Text = Math.Round(deducible + recargoconv + total - deducible + valorExtra, 2).ToString();

                    if (esCorporativo)
                        txtValorCorporativo.Text = Math.Round(total - deducible, 2).ToString();
                    else
                        txtValorConv.Text = Math.Round(total - deducible, 2).ToString();
                    totalCorpConvProforma = total - deducible;
                }
                else
                {
                    // When the agreement covers IVA, the copay is taken on the total without IVA
                    // and the deductible, and then the whole IVA is added to the client's share.
                    // Example: total 112, IVA 12, no deductible, 10% copay gives 10 + 12 = 22, so
                    // the agreement value is 90.
                    if (esRecetaElectronica)
                    {
                        if (esValorCopagoReceta)
                            deducible = copagocon;
                        else
                            deducible = (total - ValorIva - deduciblecon) * copagocon / 100;
                    }
                    else
                        deducible = (total - ValorIva - deduciblecon) * copagocon / 100;

                    deducible += ValorIva;
                    deducible += deduciblecon;
                    valorCopagoReceta = deducible;
                    this.txtEfectivo.Text = Math.Round(deducible + recargoconv + total - deducible, 2).ToString();

                    if (esCorporativo)
                        txtValorCorporativo.Text = Math.Round(total - deducible, 2).ToString();
                    else
                        txtValorConv.Text = Math.Round(total - deducible, 2).ToString();
                }

                // The surcharge is added to total only after the agreement and client shares are
                // set, so neither share includes it. The shown total is refreshed only when
                // listaprecio is false.
                total += recargoconv;
                #endregion

                if (!listaprecio)
                    txtTotalFactura.Text = Math.Round(total + valorExtra, 2).ToString();

                #region Calculo Maximos y minimos
                // A limit of 0 turns its check off. The limits are compared with the agreement or
                // corporate value, not with the invoice total. Both limits are inclusive: a value
                // equal to the maximum also fails. Close() is called after the message, but the
                // method's remaining statements still run.
                this.MaxFactura = Convert.ToDecimal(dt.Rows[0]["MONTO_MAX_FACTURA"].ToString());
                this.MinFactura = Convert.ToDecimal(dt.Rows[0]["MONTO_MIN_FACTURA"].ToString());

                if (esCorporativo)
                {
                    if (this.MaxFactura != 0 && this.MaxFactura <= Convert.ToDecimal(txtValorCorporativo.Text))
                    {
                        MessageBox.Show("Monto Sobrepasa al Valor Máximo de Factura Permitida: " + Math.Round(this.MaxFactura, 2), "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                    if (this.MinFactura != 0 && this.MinFactura >= Convert.ToDecimal(txtValorCorporativo.Text))
                    {
                        MessageBox.Show("Monto no cumple al Valor Mínimo de Factura Permitida: " + Math.Round(this.MinFactura, 2), "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Close();
                    }
                }
                else
                {
                    if (this.MaxFactura != 0 && this.MaxFactura <= Convert.ToDecimal(txtValorConv.Text))
                    {
                        MessageBox.Show("Monto Sobrepasa al Valor Máximo de Factura Permitida: " + Math.Round(this.MaxFactura, 2), "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                    if (this.MinFactura != 0 && this.MinFactura >= Convert.ToDecimal(txtValorConv.Text))
                    {
                        MessageBox.Show("Monto no cumple al Valor Mínimo de Factura Permitida: " + Math.Round(this.MinFactura, 2), "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Close();
                    }
                }
                #endregion
            }

        }
    }
}
