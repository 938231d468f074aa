/*
 * Sets up and drives the payment-methods form: Load prepares the work tables, loads banks, cards
 * and agreements, and preselects the agreement or corporate tab from the client's group and the
 * quote state. KeyDown maps function keys to tab jumps and to the pay action of the tab in view.
 * The two LostFocus handlers, which Load attaches, show the term controls when the current
 * agreement requires them. All three read and reassign dtConvenios.DefaultView.RowFilter, so
 * whatever reads that view next sees the last filter set, not the full table. Load must finish
 * CargarConvenios before any of that filtering, and it locks tabs and buttons at the end, after
 * the preselection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using modClientes;
using LogicaNegociosPV.Proxy;
using Generales;
using Promociones;
using System.Linq.Expressions;
using MedicacionFrecuente;
using modControles;
using System.ComponentModel;
using IngresoKardex;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {

        /// <summary>
        /// Runs however the form closes, including the Close call made by Escape or F12, so every
        /// path out goes through Salir.
        /// </summary>
        private void frmFormasPago_FormClosed(object sender, FormClosedEventArgs e)
        {
            Salir();
        }


        /// <summary>
        /// Compares e.KeyData, which includes modifier bits, so only the bare key matches;
        /// Shift+F9, for example, does nothing. F12 is the exception, tested on KeyCode, so it also
        /// matches with modifiers held.
        /// </summary>
        private void frmFormasPago_KeyDown(object sender, KeyEventArgs e)
        {
            char tecla = (char)e.KeyData;

            if (e.KeyData == Keys.Return)
            {
                if (tabtarcredito != null)
                {

                }
                else
                    MessageBox.Show("No existe la forma de pago CHEQUE...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (e.KeyData == Keys.Escape || e.KeyCode == Keys.F12)
            {
                // Closing is only allowed while panel3 is enabled; when it is disabled, Escape and
                // F12 are ignored.
                if (panel3.Enabled)
                {
                    Close();
                }
            }

            else if (e.KeyData == Keys.F1)
            {
                // The tab is selected before the focus calls because controls on an unselected
                // page are not visible and cannot take focus; focus ends on txtNoRet.
                if (tabRetenciones != null)
                {
                    tabFormasPago.SelectedTab = tabRetenciones;
                    tabRetenciones.Focus();
                    tabRetenciones.Focus();
                    txtNoRet.Focus();
                }
                else
                    MessageBox.Show("No existe la forma de pago RETENCION...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (e.KeyData == Keys.F2)
            {
                // F2 depends on the tab in view: on the credit-notes tab it calls Nuevo, and on
                // any other tab it calls borrarBono, each only while its panel is enabled.
                if (tabFormasPago.SelectedTab == tabNotasCredito)
                {
                    if (pNotasCredito.Enabled)
                        Nuevo();
                }
                else
                {
                    if (pBonos.Enabled)
                        borrarBono();
                }
            }
            else if (e.KeyData == Keys.F3)
            {
                // F3 on the credit-notes tab calls BuscarNC while pNotasCredito is enabled; on
                // other tabs, apart from the agreement case below, it does nothing.
                if (tabFormasPago.SelectedTab == tabNotasCredito)
                {
                    if (pNotasCredito.Enabled)
                        BuscarNC();
                }
                else if (tabFormasPago.SelectedTab == tabConvenio)
                {
                    // Financial authorisation is offered only for the agreement whose id is "15".
                    // With nothing selected, SelectedValue is null and the check is false.
                    if (pcredito.Enabled && cboConvenios.SelectedValue != null && cboConvenios.SelectedValue.ToString().Equals("15"))
                        AutorizacionFinanciera();
                }
            }

            else if (e.KeyData == Keys.F4)
            {
                // Same pattern as F1: select the cheques tab, then move focus down to the cheque
                // amount box.
                if (tabCheques != null)
                {
                    tabFormasPago.SelectedTab = tabCheques;
                    tabCheques.Focus();
                    pCheques.Focus();
                    txtValorChq.Focus();
                }
                else
                    MessageBox.Show("No existe la forma de pago CHEQUE...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (e.KeyData == Keys.F5)
            {
                // F5 calls FunGrabar from any tab with no check here, so any state it needs must
                // be checked inside FunGrabar.
                FunGrabar();
            }

            else if (e.KeyData == Keys.F6)
            {
                // Selects the card tab and leaves the cursor in the card amount box.
                if (tabtarcredito != null)
                {
                    tabFormasPago.SelectedTab = tabtarcredito;
                    tabtarcredito.Focus();
                    tabtarcredito.Focus();
                    txtvalortarjeta.Focus();
                }
                else
                    MessageBox.Show("No existe la forma de pago TARJETAS...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (e.KeyData == Keys.F10)
            {
                // Unlike F1, F4, F6 and F7, F10 has no null check on its tab field before
                // selecting it.
                tabFormasPago.SelectedTab = tabNotasCredito;
                tabNotasCredito.Focus();
                tabNotasCredito.Focus();
                txtNotaCredito.Focus();
            }
            else if (e.KeyData == Keys.F7)
            {
                // Selects the agreement tab with focus on the agreement amount, the box whose
                // LostFocus handler may reveal the term combo.
                if (tabConvenio != null)
                {
                    tabFormasPago.SelectedTab = tabConvenio;
                    tabConvenio.Focus();
                    tabConvenio.Focus();
                    txtValorConv.Focus();
                }
                else
                    MessageBox.Show("No existe la forma de pago CONVENIOS...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            else if (e.KeyData == Keys.F9)
            {
                // F9 pays with the method of the tab in view, and never while iniciarProforma is
                // set. The checks are separate ifs, not else-ifs, so each one reads SelectedTab
                // again after the previous pay call.
                if (!iniciarProforma)
                {
                    // When the agreement or corporate amount box has focus, paying may have to
                    // wait until a term is chosen, so that case is handled on its own below.
                    if (!txtValorConv.ContainsFocus && !txtValorCorporativo.ContainsFocus)
                    {
                        if (tabFormasPago.SelectedTab == tabRetenciones)
                            if (btnPagarRet.Enabled) PagarRet();

                        if (tabFormasPago.SelectedTab == tabCheques)
                        {
                            if (btnPagarChq.Enabled) PagarChq();
                        }
                        if (tabFormasPago.SelectedTab == tabtarcredito)
                            if (btnPagarTar.Enabled) PagarTar();
                        if (tabFormasPago.SelectedTab == tabConvenio || tabFormasPago.SelectedTab == tabCorporativo)
                        {
                            // Agreement and corporate credit both pay through PagarCon. The
                            // button of the selected tab must be enabled.
                            if ((tabFormasPago.SelectedTab == tabCorporativo && btnPagarCorporativo.Enabled == true) || (tabFormasPago.SelectedTab == tabConvenio && btnPagarCon.Enabled == true))
                                PagarCon();
                        }
                        if (tabFormasPago.SelectedTab == tabNotasCredito)
                        {
                            if (btnPagarNC.Enabled == true)
                                PagarNC();
                        }
                        if (tabFormasPago.SelectedTab == tabBonos)
                            if (btnPagarBono.Enabled) PagarBono();

                    }
                    else
                    {
                        // If a term combo is showing, F9 only moves focus into it and does not
                        // pay; moving focus also raises the amount box's LostFocus handler. A
                        // second F9, from the combo, then takes the pay path above.
                        if (cmbPlazo.Visible || cmbPlazoC.Visible)
                        {
                            // If esConvenio and esCorporativo are both set, the second Focus call
                            // wins and cmbPlazoC ends up focused.
                            if (esConvenio) cmbPlazo.Focus();
                            if (esCorporativo) cmbPlazoC.Focus();
                        }

                        else
                        {
                            // With no term combo showing, the same dispatch as the branch above
                            // runs even though an amount box has focus.
                            if (tabFormasPago.SelectedTab == tabRetenciones)
                                if (btnPagarRet.Enabled) PagarRet();

                            if (tabFormasPago.SelectedTab == tabCheques)
                            {
                                if (btnPagarChq.Enabled) PagarChq();
                            }
                            if (tabFormasPago.SelectedTab == tabtarcredito)
                                if (btnPagarTar.Enabled) PagarTar();
                            if (tabFormasPago.SelectedTab == tabConvenio || tabFormasPago.SelectedTab == tabCorporativo)
                            {
                                if ((tabFormasPago.SelectedTab == tabCorporativo && btnPagarCorporativo.Enabled == true) || (tabFormasPago.SelectedTab == tabConvenio && btnPagarCon.Enabled == true))
                                    PagarCon();
                            }
                            if (tabFormasPago.SelectedTab == tabNotasCredito)
                            {
                                if (btnPagarNC.Enabled == true)
                                    PagarNC();
                            }
                            if (tabFormasPago.SelectedTab == tabBonos)
                                if (btnPagarBono.Enabled) PagarBono();

                        }
                    }
                }
            }

            else if (e.KeyData == Keys.F8)
            {
                // F8 selects the corporate tab without a null check and puts the cursor in the
                // corporate amount box.
                tabFormasPago.SelectedTab = tabCorporativo;
                tabCorporativo.Focus();
                txtValorCorporativo.Focus();
            }

            else if (e.KeyData == Keys.F11)
            {

                // Reloads the voucher ("BON") payment parameters for strOficina on every F11.
                // valorFPPar and valorVPEncontrado are read from consultasGenerales right after,
                // so they reflect this query and not an earlier one.
                consultasGenerales.DatosFormasPago(strOficina, "BON");

                valorFPPar = consultasGenerales.ValorFPPar;
                valorVPEncontrado = consultasGenerales.ExisteParamFP;

                tabFormasPago.SelectedTab = tabBonos;
                tabBonos.Focus();
                txtCodBono.Focus();
            }
        }

        /// <summary>
        /// Narrows dtConvenios to the agreement in strIdConvenio and shows the term controls when
        /// that row's porc_valida_plazo is "S", passing the typed amount. Rows[0] needs the filter
        /// to match a row, or the access throws. The filter is left in place, so later readers of
        /// dtConvenios.DefaultView see only this agreement.
        /// </summary>
        private void txtValorConv_lostFocus(object sender, EventArgs e)
        {
            // strIdConvenio is concatenated without quotes, so the filter compares it as a number
            // against id_convenio.
            dtConvenios.DefaultView.RowFilter = "id_convenio=" + strIdConvenio;
            DataTable dtConvenios1 = dtConvenios.DefaultView.ToTable().Copy();
            if (dtConvenios1.Rows[0]["porc_valida_plazo"].ToString() == "S")
            {
                mostrarOcultarcontrolesConvenios(true, strIdConvenio, txtValorConv.Text); 

            }
        }

        /// <summary>
        /// Same logic as the agreement handler, sharing the strIdConvenio id and the leftover
        /// filter, but passing the corporate amount.
        /// </summary>
        private void txtValorCorporativo_lostFocus(object sender, EventArgs e)
        {
            dtConvenios.DefaultView.RowFilter = "id_convenio=" + strIdConvenio;
            DataTable dtConvenios1 = dtConvenios.DefaultView.ToTable().Copy();
            if (dtConvenios1.Rows[0]["porc_valida_plazo"].ToString() == "S")
            {
                mostrarOcultarcontrolesConvenios(true, strIdConvenio, txtValorCorporativo.Text);

            }
        }

        /// <summary>
        /// Order matters here. Lookups load first, then the client fields and the agreement
        /// preselection run, then the cheque mode is decided, and the quote locks come last so they
        /// override any tab chosen earlier. The handlers are attached here rather than in the
        /// designer, so they are added again on each Load.
        /// </summary>
        private void frmFormasPago_Load(object sender, EventArgs e)
        {
            txtValorConv.LostFocus += new System.EventHandler(txtValorConv_lostFocus);
            txtValorCorporativo.LostFocus += new System.EventHandler(txtValorCorporativo_lostFocus);

            // dtDatosFP is emptied of rows but keeps its columns, so payment lines from a previous
            // use of the form do not carry over.
            if (dtDatosFP != null)
                this.dtDatosFP.Rows.Clear();

            // The active consumer-base extensions are loaded once per Load into dtBaseConsFinal.
            dtBaseConsFinal = facturaPV.EjecutarConsulta("select bcf_extensiones from PV_BaseConsumidorFinal where bcf_estado='A'");


            bool quitarCorporativoConvenio = false;
            // dtCheque gets a fresh table from schemaCHEQUE, dropping any previous rows.
            dtCheque = schemaCHEQUE();
            noaplicacupon = "";



            cargarBancos();
            cargarBancosTar();
            // After the bank combo is filled, index -1 clears the selection, so the user must pick
            // a bank.
            cboBancoChq.SelectedIndex = -1;
            // The card validity picker cannot go before the date returned by
            // facturaPV.ObtenerFecha.
            dtValidezTar.MinDate = Convert.ToDateTime(facturaPV.ObtenerFecha());


            // CargarConvenios must run before every dtConvenios read and filter below.
            CargarConvenios();
            string idConvenios = LlenarConvenios();
            idConvenios = "'" + idConvenios + "'";

            idConvenios = LlenarCorporativo();
            idConvenios = "'" + idConvenios + "'";
            // Clear removes rows but keeps columns, so these two Columns.Add calls need a table
            // without those names; adding a name that already exists throws
            // DuplicateNameException.
            cuponesqsedebenimprimir.Clear();
            cuponesqsedebenimprimir.Columns.Add("codArticulo");
            cuponesqsedebenimprimir.Columns.Add("cantidad");
            consultaSaldo();
            LlenarTarjetas();
            CargarTipoCredito();
            CargarPlazoTipoCredito();
            // This is the same object as dtConvenios, so the RowFilter on the next line also
            // filters dtConvenios.DefaultView. ToTable then gives dtConvenioInstitucion its own
            // copy of the rows whose id_institucion is empty.
            dtConvenioInstitucion = dtConvenios;
            dtConvenioInstitucion.DefaultView.RowFilter = "id_institucion=''";
            dtConvenioInstitucion = dtConvenioInstitucion.DefaultView.ToTable();
            // The first such row's id goes to idConvCredInstituciones; if there is no such row,
            // the field keeps its previous value.
            if (dtConvenioInstitucion.Rows.Count > 0) idConvCredInstituciones = int.Parse(dtConvenioInstitucion.Rows[0]["id_convenio"].ToString());
            ValidarRestoFormasPago();

            // chbRetencion is only enabled here when tipo_idcliente is "R"; otherwise it keeps its
            // designer state.
            if (dtClientes.Rows[0]["tipo_idcliente"].ToString().Equals("R"))
                chbRetencion.Enabled = true;

            // Ordinary invoicing takes the client fields from dtClientesFact, and service
            // invoicing, in the else branch, takes them from dtClientes. Both then filter the
            // agreements by the client's group.
            if (!esFacturacionServicios)
            {
                txtRucChq.Text = dtClientesFact.Rows[0]["numero_idcliente"].ToString();
                txtNomChq.Text = dtClientesFact.Rows[0]["nombre_razon"].ToString();
                txtRucRet.Text = dtClientesFact.Rows[0]["numero_idcliente"].ToString();
                txtNomRet.Text = dtClientesFact.Rows[0]["nombre_razon"].ToString();
                numeroGrupo = dtClientesFact.Rows[0]["numeroid_grupo"].ToString();
                // For an electronic prescription, both the group and idConvCliente come from the
                // prescription, not from the client.
                if (esRecetaElectronica)
                {
                    numeroGrupo = rucRecetaElectronica;
                    idConvCliente = idConvenioRecetaElectronica;
                }
                // From here on, every dtConvenios.DefaultView.ToTable() call reads only the
                // agreements of this group, until the filter is changed again.
                dtConvenios.DefaultView.RowFilter = "id_institucion='" + numeroGrupo + "'";
                if (dtConvenios.DefaultView.ToTable().Rows.Count > 0)
                {
                    // dtConvGrupoActivo narrows the group's agreements to active office and state
                    // "A". Example: a group with three agreements, two of them active, gives
                    // rowsConv = 2, and further down the corporate combo is refilled with those
                    // two and left enabled.
                    DataTable dtConvGrupoActivo = dtConvenios.DefaultView.ToTable();
                    dtConvGrupoActivo.DefaultView.RowFilter = "estadoOficina='ACTIVO' and estado='A'";
                    dtConvGrupoActivo = dtConvGrupoActivo.DefaultView.ToTable();
                    int rowsConv = dtConvGrupoActivo.Rows.Count;
                    // Outside quote-start mode, a card-discount agreement (DESCUENTO_TARJETA "S")
                    // of type CORPORATIVO or CONVENIOS disables both credit panels when esTarjeta
                    // is false. The flag set here later moves the selection to cheques.
                    if (!iniciarProforma)
                    {
                        if (esRecetaElectronica)
                        {
                            // This refilter narrows the view to the prescription's agreement, so
                            // rowsConv and the later Rows[0] reads refer to that agreement
                            // whatever its active state.
                            dtConvenios.DefaultView.RowFilter = "id_convenio=" + idConvenioRecetaElectronica;
                            rowsConv = dtConvenios.DefaultView.ToTable().Rows.Count;
                        }
                        if (dtConvenios.DefaultView.ToTable().Rows[0]["DESCUENTO_TARJETA"].ToString().Equals("S"))
                        {
                            if (!esTarjeta)
                            {
                                if (dtConvenios.DefaultView.ToTable().Rows[0]["tipoConvenio"].ToString().Equals("CORPORATIVO") ||
                                    dtConvenios.DefaultView.ToTable().Rows[0]["tipoConvenio"].ToString().Equals("CONVENIOS"))
                                {
                                    pCorporativo.Enabled = false;
                                    pConvenio.Enabled = false;
                                    quitarCorporativoConvenio = true;
                                }
                            }
                        }
                    }
                    // Works out the agreement id i: the first active one if any exists, the
                    // prescription's id for an electronic prescription, or else the first row of
                    // the group whatever its state. Example: rowsConv = 0 and no prescription
                    // gives the id of the group's first row.
                    if (!esProforma)
                    {
                        int i = 0;
                        if (rowsConv > 0)
                        {
                            if (esRecetaElectronica)
                                i = idConvenioRecetaElectronica;
                            else
                                i = int.Parse(dtConvGrupoActivo.Rows[0]["id_convenio"].ToString());
                        }
                        else
                            i = int.Parse(dtConvenios.DefaultView.ToTable().Rows[0]["id_convenio"].ToString());

                        // filaConv takes the name and type from the same row as i, except that for
                        // an electronic prescription it uses the filtered view.
                        DataRow filaConv = (rowsConv > 0 && !esRecetaElectronica) ? dtConvGrupoActivo.Rows[0] : dtConvenios.DefaultView.ToTable().Rows[0];
                        // idConvCliente and nombreConvCliente are only overwritten when the client
                        // has a group number.
                        if (numeroGrupo != string.Empty)
                        {
                            idConvCliente = i;
                            nombreConvCliente = filaConv["nombre_convenio"].ToString();
                        }
                        string tipoConvenio = filaConv["tipoConvenio"].ToString();
                        // For an authorised quote, the preselection follows the quote's recorded
                        // method. CHQ and TAR leave the tabs as they are, and any other value
                        // skips the switch.
                        if (autorizarprof)
                        {
                            switch (formaPagoProforma)
                            {
                                case "CHQ":
                                    break;
                                case "TAR":
                                    break;
                                case "CORP":
                                    if (tipoConvenio == "CORPORATIVO")
                                    {
                                        tabFormasPago.SelectedTab = tabCorporativo;
                                        // dtConvenios is swapped for the active-only rows just for
                                        // the LlenarCorporativo call and restored right after, so
                                        // the rest of Load keeps the group table and its filter.
                                        if (rowsConv > 1)
                                        {
                                            DataTable dtConveniosRespaldo = dtConvenios;
                                            dtConvenios = dtConvGrupoActivo.DefaultView.ToTable();
                                            LlenarCorporativo();
                                            dtConvenios = dtConveniosRespaldo;
                                            cboCorporativo.Enabled = true;
                                        }
                                        else
                                            cboCorporativo.Enabled = false;
                                        cboCorporativo.SelectedValue = i.ToString();
                                    }

                                    break;
                                case "CONV":
                                    // CONV only preselects for CONVENIOS or OTROS agreements; in
                                    // that case the agreement combo is locked, and the corporate
                                    // panel is disabled whether or not the tab was selected.
                                    if (!(tipoConvenio == "CONVENIOS" || tipoConvenio == "OTROS")) { break; }
                                    else
                                    {
                                        if (esRecetaElectronica || esProforma)
                                        {
                                            tabFormasPago.SelectedTab = tabConvenio;
                                            cboConvenios.SelectedValue = i.ToString();
                                            cboConvenios.Enabled = false;
                                        }
                                    }
                                    pCorporativo.Enabled = false;
                                    break;
                            }
                        }
                        else
                        {
                            // A recovered quote locks cash entry, vouchers, credit notes and
                            // withholding, then selects the tab named in formaPagoProforma. The
                            // substring checks run in order, so a value containing "CH" goes to
                            // cheques before "TAR", "CONV" or "CORP" are tested.
                            if (proformaRecuperada)
                            {
                                pBonos.Enabled = false;
                                pNotasCredito.Enabled = false;
                                pRetenciones.Enabled = false;
                                txtEfectivo.Enabled = false;
                                txtPago.Enabled = false;
                                txtVuelto.Enabled = false;
                                if (proformaRecuperada || autorizarprof)
                                {

                                    if (formaPagoProforma.Contains("CH"))
                                    {
                                        tabFormasPago.SelectedTab = tabCheques;
                                    }
                                    else if (formaPagoProforma.Contains("TAR"))
                                    {
                                        tabFormasPago.SelectedTab = tabtarcredito;
                                    }
                                    else if (formaPagoProforma.Contains("CONV"))
                                    {
                                        tabFormasPago.SelectedTab = tabConvenio;
                                    }
                                    else if (formaPagoProforma.Contains("CORP"))
                                    {
                                        tabFormasPago.SelectedTab = tabCorporativo;
                                    }
                                }

                            }
                            else
                            {
                                // With neither an authorised nor a recovered quote, the tab is
                                // chosen from the agreement type alone.
                                if (tipoConvenio == "CORPORATIVO")
                                {
                                    tabFormasPago.SelectedTab = tabCorporativo;
                                    if (rowsConv > 1)
                                    {
                                        DataTable dtConveniosRespaldo = dtConvenios;
                                        dtConvenios = dtConvGrupoActivo.DefaultView.ToTable();
                                        LlenarCorporativo();
                                        dtConvenios = dtConveniosRespaldo;
                                        cboCorporativo.Enabled = true;
                                    }
                                    else
                                        cboCorporativo.Enabled = false;
                                    cboCorporativo.SelectedValue = i;
                                }
                                else if (tipoConvenio == "CONVENIOS" || tipoConvenio == "OTROS")
                                {
                                    if (esRecetaElectronica || esProforma || autorizarprof || proformaRecuperada)
                                    {
                                        tabFormasPago.SelectedTab = tabConvenio;
                                       
                                        // A quote's own agreement id, when positive, takes
                                        // precedence over the id worked out from the group.
                                        if (IdConvenioProforma > 0)
                                            i = IdConvenioProforma;
                                        cboConvenios.SelectedValue = i.ToString();
                                        if (rowsConv > 1)
                                            cboConvenios.Enabled = true;
                                        else
                                        {
                                            cboConvenios.Enabled = false;
                                        }

                                    }
                                    pCorporativo.Enabled = false;
                                }

                            }
                        }
                        // The card-discount case overrides any tab chosen above and leaves cheques
                        // selected.
                        if (quitarCorporativoConvenio)
                            tabFormasPago.SelectedTab = tabCheques;
                    }
                    else
                    {
                        // In quote mode, preselection only happens when the recovered method is
                        // CONV or CORP. The first row of the group filter supplies i, and the
                        // combos are always locked.
                        if (FormaPagoRecuperadaProformaFact.Equals("CONV") || FormaPagoRecuperadaProformaFact.Equals("CORP"))
                        {
                            int i = int.Parse(dtConvenios.DefaultView.ToTable().Rows[0]["id_convenio"].ToString());
                            if (IdConvenioProforma > 0)
                            {
                                i = IdConvenioProforma;
                                // A positive quote agreement id is written to idConvCliente even
                                // when the group is empty.
                                idConvCliente = i;
                            }

                            if (numeroGrupo != string.Empty)
                            {
                                idConvCliente = i;
                                nombreConvCliente = dtConvenios.DefaultView.ToTable().Rows[0]["nombre_convenio"].ToString();
                            }
                            string tipoConvenio = dtConvenios.DefaultView.ToTable().Rows[0]["tipoConvenio"].ToString();
                            if (autorizarprof)
                            {
                                switch (formaPagoProforma)
                                {
                                    case "CHQ":
                                        break;
                                    case "TAR":
                                        break;
                                    case "CORP":
                                        if (tipoConvenio == "CORPORATIVO")
                                        {
                                            tabFormasPago.SelectedTab = tabCorporativo;
                                            cboCorporativo.SelectedValue = i.ToString();
                                            cboCorporativo.Enabled = false;
                                        }
                                        break;
                                    case "CONV":
                                        if (!(tipoConvenio == "CONVENIOS" || tipoConvenio == "OTROS")) { break; }
                                        else
                                            if (esRecetaElectronica || esProforma || autorizarprof)
                                        {
                                            tabFormasPago.SelectedTab = tabConvenio;
                                            cboConvenios.SelectedValue = i.ToString();
                                            cboConvenios.Enabled = false;
                                        }
                                        pCorporativo.Enabled = false;
                                        break;
                                }
                            }
                            else
                            {
                                if (tipoConvenio == "CORPORATIVO")
                                {
                                    tabFormasPago.SelectedTab = tabCorporativo;
                                    cboCorporativo.SelectedValue = i.ToString();
                                    cboCorporativo.Enabled = false;
                                }
                                else if (tipoConvenio == "CONVENIOS" || tipoConvenio == "OTROS")
                                {
                                    if (esRecetaElectronica || esProforma || autorizarprof)
                                    {
                                        tabFormasPago.SelectedTab = tabConvenio;
                                        cboConvenios.SelectedValue = i.ToString();
                                        cboConvenios.Enabled = false;
                                    }
                                    pCorporativo.Enabled = false;
                                }
                            }
                        }
                        // For EsCalravex the same preselection runs, but the agreement combo is
                        // left enabled.
                        if (EsCalravex)
                        {
                            // Same derivation as in the CONV/CORP block: the first row of the
                            // group, overridden by a positive IdConvenioProforma.
                            int i = int.Parse(dtConvenios.DefaultView.ToTable().Rows[0]["id_convenio"].ToString());
                            if (IdConvenioProforma > 0)
                            {
                                i = IdConvenioProforma;
                                idConvCliente = i;
                            }

                            if (numeroGrupo != string.Empty)
                            {
                                idConvCliente = i;
                                nombreConvCliente = dtConvenios.DefaultView.ToTable().Rows[0]["nombre_convenio"].ToString();
                            }
                            string tipoConvenio = dtConvenios.DefaultView.ToTable().Rows[0]["tipoConvenio"].ToString();

                            if (tipoConvenio == "CORPORATIVO")
                            {
                                tabFormasPago.SelectedTab = tabCorporativo;
                                cboCorporativo.SelectedValue = i.ToString();
                                cboCorporativo.Enabled = false;
                            }
                            else if (tipoConvenio == "CONVENIOS" || tipoConvenio == "OTROS")
                            {

                                if (esRecetaElectronica || esProforma || autorizarprof)
                                {
                                    tabFormasPago.SelectedTab = tabConvenio;
                                    cboConvenios.SelectedValue = i.ToString();
                                    if (!EsCalravex)
                                        cboConvenios.Enabled = false;
                                }
                                pCorporativo.Enabled = false;
                            }
                        }

                    }


                }
            }
            else
            {
                // The service-invoicing branch does not check iniciarProforma or the quote
                // authorisation, and it does not set idConvCliente or nombreConvCliente.
                txtRucChq.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                txtNomChq.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                txtRucRet.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
                txtNomRet.Text = dtClientes.Rows[0]["nombre_razon"].ToString();
                numeroGrupo = dtClientes.Rows[0]["numeroid_grupo"].ToString();
                if (esRecetaElectronica)
                    numeroGrupo = rucRecetaElectronica;
                dtConvenios.DefaultView.RowFilter = "id_institucion='" + numeroGrupo + "'";

                if (dtConvenios.DefaultView.ToTable().Rows.Count > 0)
                {
                    DataTable dtConvGrupoActivo = dtConvenios.DefaultView.ToTable();
                    dtConvGrupoActivo.DefaultView.RowFilter = "estadoOficina='ACTIVO' and estado='A'";
                    dtConvGrupoActivo = dtConvGrupoActivo.DefaultView.ToTable();
                    int rowsConv = dtConvGrupoActivo.Rows.Count;
                    // Here the card-discount check always runs, not just outside quote-start mode,
                    // and it sets no flag, so the tab is not moved to cheques.
                    if (dtConvenios.DefaultView.ToTable().Rows[0]["DESCUENTO_TARJETA"].ToString().Equals("S"))
                    {
                        if (!esTarjeta)
                        {
                            if (dtConvenios.DefaultView.ToTable().Rows[0]["tipoConvenio"].ToString().Equals("CORPORATIVO") ||
                                dtConvenios.DefaultView.ToTable().Rows[0]["tipoConvenio"].ToString().Equals("CONVENIOS"))
                            {
                                pCorporativo.Enabled = false;
                                pConvenio.Enabled = false;
                            }
                        }
                    }
                    if (!esProforma)
                    {
                        int i = 0;
                        if (rowsConv > 0)
                            i = int.Parse(dtConvGrupoActivo.Rows[0]["id_convenio"].ToString());
                        else
                            i = int.Parse(dtConvenios.DefaultView.ToTable().Rows[0]["id_convenio"].ToString());
                        // The type comes from the first row of the group filter, even when i came
                        // from an active row further down the list.
                        string tipoConvenio = dtConvenios.DefaultView.ToTable().Rows[0]["tipoConvenio"].ToString();
                        if (tipoConvenio == "CORPORATIVO")
                        {
                            if (rowsConv > 1)
                            {
                                DataTable dtConveniosRespaldo = dtConvenios;
                                dtConvenios = dtConvGrupoActivo.DefaultView.ToTable();
                                LlenarCorporativo();
                                dtConvenios = dtConveniosRespaldo;
                                cboCorporativo.Enabled = true;
                            }
                            else
                                cboCorporativo.Enabled = false;
                            cboCorporativo.SelectedValue = i.ToString();
                        }
                        else if (tipoConvenio == "CONVENIOS" || tipoConvenio == "OTROS")
                        {
                            if (esRecetaElectronica || esProforma)
                            {
                                tabFormasPago.SelectedTab = tabConvenio;
                                cboConvenios.SelectedValue = i.ToString();
                                if (rowsConv > 1)
                                    cboConvenios.Enabled = true;
                                else
                                {
                                    cboConvenios.Enabled = false;
                                }
                            }
                            pCorporativo.Enabled = false;
                        }
                    }
                }
            }
            // The rest of this block runs only while ventanaCerrada is false.
            if (!ventanaCerrada)
            {
                // dtFechaActual is only updated when the date query returns exactly one column.
                DataTable resp1 = consultasGenerales.ObtenerFecha();
                if (resp1.Columns.Count == 1)
                    dtFechaActual = Convert.ToDateTime(resp1.Rows[0]["fecha"].ToString());
                if (!EsCalravex)
                verificarMedicacionFrecuente();
                txtNoTarjeta.Text = "";
                // For a rental invoice, the agreement, voucher and TabMonto pages are removed. The
                // fields still hold the pages, so the null checks in KeyDown still pass for them.
                if (es_factura_alquiler.Equals("SI"))
                {
                    pConvenio.Enabled = pcredito.Enabled = false;
                    tabFormasPago.TabPages.Remove(tabConvenio);
                    tabFormasPago.TabPages.Remove(tabBonos);
                    tabFormasPago.TabPages.Remove(TabMonto);
                }
                // EsProforma is a separate member from esProforma; this call hands the recovered
                // method to InactivarFormasPago.
                if (EsProforma)
                {
                    InactivarFormasPago(FormaPagoRecuperadaProformaFact);
                }

            }

            // Decidir si el crear cheque debe ser manual o automático
            if (ConfiguracionGeneral.Usuariocheque == "")
            {
                // With no cheque user configured, only manual cheques are possible and the
                // automatic option cannot be chosen.
                rbtManual.Checked = true;
                rbtAutomatico.Enabled = false;
                manualcheque();
            }
            else
            {
                try
                {
                    string s_respuesta = "";

                    // The host read from the first row of ObtenerTablaTablas is pinged with a 2500
                    // ms timeout. If the table is empty or the value is blank, neither mode branch
                    // runs and the radio buttons keep their designer state.
                    Ping ping1 = new Ping();
                    DataTable dt_direccion = consultasGenerales.ObtenerTablaTablas();
                    if ((dt_direccion != null) && (dt_direccion.Rows.Count > 0))
                    {
                        string direccion = dt_direccion.Rows[0]["tabladescripcion"].ToString();
                        if (!direccion.Equals(""))
                        {
                            // Ping.Send throws when the host cannot be resolved. The catch below
                            // then shows the error.
                            PingReply p_respuesta = ping1.Send(direccion, 2500);
                            s_respuesta = p_respuesta.Status.ToString();
                            // Status.ToString() is "Success" only for IPStatus.Success; a timeout
                            // or unreachable host falls to manual mode.
                            if (s_respuesta.Equals("Success"))
                            {
                                // In automatic mode the bank list comes from cargarBancosGestiona,
                                // the RUC and name become editable with the RUC cleared, and the
                                // authorisation is fixed to "Automática".
                                rbtAutomatico.Checked = true;
                                pchequeaut.Enabled = true;
                                cargarBancosGestiona();
                                txtRucChq.ReadOnly = false;
                                txtNomChq.ReadOnly = false;
                                txtAutorizacionChq.ReadOnly = true;
                                txtAutorizacionChq.Text = "Automática";
                                this.txtRucChq.Text = "";
                            }
                            else
                            {
                                rbtManual.Checked = true;
                                rbtAutomatico.Checked = false;
                                pchequeaut.Enabled = true;
                                // Manual mode reloads the bank list with cargarBancos, replacing
                                // whatever the earlier load had selected.
                                cargarBancos();
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The error is shown and Load carries on with the remaining steps.
                    MessageBox.Show("Error: " + ex.Message);
                }
            }

            // A recovered or authorised quote that was recorded with withholding starts
            // with withholding ticked.
            if(proformaRecuperada||autorizarprof) {
                if (aplicaRetencionProforma)
                    chbRetencion.Checked = true;
            }

            #region sd_tar_aut
            // All columns are added by name only, so each one is a string column, amounts
            // included. This is the table for card authorisations.
            this.sd_tar_aut.Columns.Add("Valor");
            this.sd_tar_aut.Columns.Add("Autorizacion");
            this.sd_tar_aut.Columns.Add("Banco");
            this.sd_tar_aut.Columns.Add("Tarjeta");
            this.sd_tar_aut.Columns.Add("TipoCredito");
            this.sd_tar_aut.Columns.Add("Plazo");
            this.sd_tar_aut.Columns.Add("NoTarjeta");
            this.sd_tar_aut.Columns.Add("Validez");
            this.sd_tar_aut.Columns.Add("Telefono");
            this.sd_tar_aut.Columns.Add("Base0");
            this.sd_tar_aut.Columns.Add("Base12");
            this.sd_tar_aut.Columns.Add("iva");
            this.sd_tar_aut.Columns.Add("minimoTarjeta");
            // NoTarjeta is the key, so adding a second row with the same card number throws
            // ConstraintException, and so does a row with no card number.
            this.sd_tar_aut.PrimaryKey = new DataColumn[] { this.sd_tar_aut.Columns["NoTarjeta"] };

            // An authorised or recovered quote disables the keypad buttons and keeps only the tab
            // of its recorded method. That tab's pay button is disabled too, so F9, which checks
            // Enabled, cannot pay either. "CHQ" is tested first, then "TAR", "CONV" and "CORP".
            if (autorizarprof || proformaRecuperada)
            {
                ctrButtonI1.Enabled = false;
                ctrButtonI15.Enabled = false;
                ctrButtonI3.Enabled = false;
                ctrButtonI5.Enabled = false;
                ctrButtonI6.Enabled = false;
                btn1.Enabled = false;
                btn2.Enabled = false;
                btn3.Enabled = false;
                if (formaPagoProforma.Contains("CHQ"))
                {
                    tabFormasPago.TabPages.Remove(tabtarcredito);
                    tabFormasPago.TabPages.Remove(tabConvenio);
                    tabFormasPago.TabPages.Remove(tabRetenciones);
                    tabFormasPago.TabPages.Remove(tabCorporativo);
                    tabFormasPago.TabPages.Remove(tabBonos);
                    tabFormasPago.TabPages.Remove(tabNotasCredito);
                    btnPagarChq.Enabled = false;
                }
                else if (formaPagoProforma.Contains("TAR"))
                {
                    tabFormasPago.TabPages.Remove(tabCheques);
                    tabFormasPago.TabPages.Remove(tabConvenio);
                    tabFormasPago.TabPages.Remove(tabRetenciones);
                    tabFormasPago.TabPages.Remove(tabCorporativo);
                    tabFormasPago.TabPages.Remove(tabBonos);
                    tabFormasPago.TabPages.Remove(tabNotasCredito);
                    btnPagarTar.Enabled = false;
                }
                else if (formaPagoProforma.Contains("CONV"))
                {
                    tabFormasPago.TabPages.Remove(tabCheques);
                    tabFormasPago.TabPages.Remove(tabtarcredito);
                    tabFormasPago.TabPages.Remove(tabRetenciones);
                    tabFormasPago.TabPages.Remove(tabCorporativo);
                    tabFormasPago.TabPages.Remove(tabBonos);
                    tabFormasPago.TabPages.Remove(tabNotasCredito);
                    // IdConvenioProforma is assigned as an int here, while earlier preselections
                    // pass a string.
                    cboConvenios.SelectedValue = IdConvenioProforma;
                    cboConvenios.Enabled = false;

                    btnPagarCon.Enabled = false;
                }
                else if (formaPagoProforma.Contains("CORP"))
                {
                    tabFormasPago.TabPages.Remove(tabCheques);
                    tabFormasPago.TabPages.Remove(tabConvenio);
                    tabFormasPago.TabPages.Remove(tabRetenciones);
                    tabFormasPago.TabPages.Remove(tabtarcredito);
                    tabFormasPago.TabPages.Remove(tabBonos);
                    tabFormasPago.TabPages.Remove(tabNotasCredito);
                    cboCorporativo.SelectedValue = IdConvenioProforma;
                    cboCorporativo.Enabled = false;
                    btnPagarCorporativo.Enabled = false;
                }
            }
            #endregion


            // The authorisation-request button is shown only when EsCalravex is set and hidden
            // otherwise.
            this.btnpedirautorizacion.Visible = EsCalravex;
            
        }




        /// <summary>
        /// Replaces dtPV_PromocionesValidaCodigosExternos with a new, empty table of three string
        /// columns, so rows held by the previous table are no longer reachable through the field.
        /// </summary>
        private void crearEstructuraTableCodExternos()
        {
            dtPV_PromocionesValidaCodigosExternos = new DataTable();
            dtPV_PromocionesValidaCodigosExternos.Columns.Add("Idpromociones");
            dtPV_PromocionesValidaCodigosExternos.Columns.Add("empresa");
            dtPV_PromocionesValidaCodigosExternos.Columns.Add("CodigoExternoIngresado");

        }

    }
}
