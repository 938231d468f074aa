/*
 * Takes a manually keyed card payment from the form's text boxes and combos, checks it, and books
 * it into the sale's payment tables. Before booking, it can rerun promotions for the chosen card.
 * The live promotion tables are snapshotted twice: into the *SinTarjeta fields, which are the
 * merge base, and into local Aux copies, which are a clean backup. A new clsProcesarDatos then
 * computes the card's results, which are filtered by unique-barcode lists, by earlier no-card
 * grants and by a barcode dialog, merged over the *SinTarjeta base and made live. Totals, balance
 * and discounts are recomputed from dgDetalle before the payment rows are written, so the order of
 * these steps matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Promociones.Clases;
using Promociones.CodigoBarra;
using Promociones.Reportes;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        #region validar tarjeta
        /// <summary>
        /// Records one manually entered card payment. The input checks are nested ifs. A failed
        /// amount, minimum, balance or security-code check shows its own message and returns. Most
        /// of the other failures fall through to the generic message at the end. When the checks
        /// pass, card-linked promotions are reapplied and totals recalculated. The payment is then
        /// appended to dgFormasPago, dtFormasPago, dtTar, dtDatosFP and sd_tar_aut, in that order.
        /// </summary>
        private void PagarTar()
        {
            // These Aux locals start as empty objects. They only receive real data when the
            // promotion branch runs, where they become a second copy of the pre-card promotion
            // state.
            DataSet dsCondicionesAux = new DataSet();
            DataSet dsPremiosAux = new DataSet();
            DataSet dsPremios1Aux = new DataSet();
            // dtTablaResultadoPromocionAux, dtPromocionesCumplidasRespaldo and the tables below
            // pair one-to-one with the *SinTarjeta fields they later restore. The met-promotions
            // backup is the one whose name does not end in Aux.
            DataTable dtTablaResultadoPromocionAux = new DataTable();
            DataTable dtPromocionesCumplidasRespaldo = new DataTable();
            DataTable dtPremiosAux = new DataTable();
            DataTable dtPremiosCupon_OAux = new DataTable();
            DataTable dtDatosPromocionesAux = new DataTable();
            // Holds a filtered copy of one condition table at a time while the card and no-card
            // conditions are merged.
            DataTable dtCondicionAux;
            // Receives a table name in the merge loops. That name is the key used to replace a
            // same-named table in the no-card DataSet.
            string tabla;
            // One counter shared by every for loop in the method. Each loop resets it to 0, so the
            // loops must stay sequential and never nest on i.
            int i;
            // valorcobrado keeps the value 0 throughout this method. The later update of
            // txtvalortarjeta therefore writes back the same amount it reads, for example 30.00 −
            // 0 = 30.00.
            decimal valorcobrado = 0;
            decimal valorTarAnt = 0;
            decimal valorNuevo = 0;
            // Starts true. The proforma and normal-sale checks overwrite it. When it is false,
            // nothing is recorded and the "less or equal" message is shown instead.
            bool recorrerDT = true;
            // One row buffer shared by dgFormasPago and dtFormasPago. Its four slots are the card
            // name, the amount, a third column and the row id, so both targets must take four
            // values in that order.
            object[] fila = new object[4];
            decimal valorapagar = 0;
            // dtTar is replaced by whatever schemaTARJETA returns at the start of every call,
            // before any check. Even an attempt that is later rejected resets it.
            dtTar = schemaTARJETA();
            // An empty or blank box counts as 0, which the next check rejects. Any other text that
            // is not a decimal makes Convert.ToDecimal throw a FormatException, because no try
            // block surrounds this line.
            valorapagar = Convert.ToDecimal(txtvalortarjeta.Text.Trim().Equals("") ? "0" : txtvalortarjeta.Text);
            // The amount must be strictly positive. With 0.00 or a blank box, the code goes
            // straight to the else branch and stops.
            if (valorapagar > 0)
            {
                // Each required text field is tested only against the exact empty string. A value
                // made only of spaces passes these checks, and an empty value falls through to the
                // generic message at the end.
                if (!txtNoVoucher.Text.Equals(""))
                {
                    // The card number must be longer than 13 characters. Only its length is
                    // checked, so non-digit characters are still accepted.
                    if (!txtTarjetaManual.Text.Equals("") && txtTarjetaManual.Text.Length > 13)
                    {
                        // The authorization, lot and phone checks below follow the same rule as
                        // the voucher: only the exact empty string is rejected, and no format is
                        // checked.
                        if (!txtAutorizacionTar.Text.Equals(""))
                        {
                            if (!txtLoteTar.Text.Equals(""))
                            {
                                if (!txtTelefonoTar.Text.Equals(""))
                                {
                                    // SelectedIndex is −1 when no card is chosen in the combo,
                                    // which sends the flow to the generic message.
                                    if (!(cboTarjeta.SelectedIndex == -1))
                                    {

                                        #region "VERIFICANDO VALIDEZ DE LA TARJETA"

                                        // Only the date parts are compared, so a card whose
                                        // validity ends today is still accepted.
                                        if (dtValidezTar.Value.Date >= dtFechaActual.Date)
                                        {
                                            // Only the combo's text is tested here. The row behind
                                            // it, cbotipocredito.SelectedItem, is read when the
                                            // detail row is built.
                                            if (!cbotipocredito.Text.Equals(""))
                                            {
                                                // plazoCredito is a form field compared with
                                                // string.Empty. A null value is not equal to
                                                // string.Empty, so it passes this test.
                                                if (plazoCredito != string.Empty)
                                                {
                                                    // Defaults to true, so for anything that is not an
                                                    // order the security code is never required.
                                                    bool confirmarpago = true;
                                                    // Orders (sd_esPedido) also need the security code.
                                                    // Without it, confirmarpago goes false and the user
                                                    // is asked for the code at the end of this branch.
                                                    if (sd_esPedido)
                                                    {
                                                        if (txt_SDSeguridad.Text == "")
                                                        {
                                                            confirmarpago = false;
                                                        }
                                                    }
                                                    //aqui verigica el valor a cancelar
                                                    //****************AQUI VEROFICA EL VALOR A PAGAR***************//
                                                    if (esProforma)
                                                    {
                                                        // For a proforma, the card has to cover at least the
                                                        // remaining balance, so an amount below txtEfectivo
                                                        // is rejected. An amount above it is not rejected
                                                        // here. That is because recorrerDT is set true
                                                        // without the "less or equal" test that normal sales
                                                        // get.
                                                        if (valorapagar < Convert.ToDecimal(txtEfectivo.Text))
                                                        {
                                                            // Parsing txtEfectivo with Convert.ToDecimal needs
                                                            // the balance box to hold a decimal. Setting
                                                            // recorrerDT here has no effect on the result,
                                                            // because the method returns right after the
                                                            // message.
                                                            recorrerDT = false;
                                                            MessageBox.Show("El valor a cancelar debe ser igual al valor restante [" + txtEfectivo.Text + "]...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                            return;
                                                        }
                                                        // For a proforma, every amount that reaches this
                                                        // line is accepted for recording. An amount above
                                                        // the balance is therefore also booked.
                                                        recorrerDT = true;
                                                    }
                                                    else
                                                    {
                                                        // The try covers only the minimum check. The balance
                                                        // comparison after the catch runs outside it, so a
                                                        // non-numeric txtEfectivo still throws.
                                                        try
                                                        {
                                                            // If the minimum label does not parse as a decimal,
                                                            // the exception is swallowed and the minimum check
                                                            // is skipped entirely. The payment then continues to
                                                            // the balance check.
                                                            decimal value = Convert.ToDecimal(lblminimotarjeta.Text);
                                                            // For example, with a minimum of 10.00, an amount of
                                                            // 9.99 is refused here and 10.00 goes on to the
                                                            // balance check.
                                                            if (valorapagar < value)
                                                            {
                                                                // The return means the balance and security-code
                                                                // checks are not reached, so an amount under the
                                                                // minimum shows only this one message.
                                                                MessageBox.Show("El valor debe ser mayor o igual al mínimo establecido [" + lblminimotarjeta.Text + "]", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                                return;
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {

                                                        }

                                                        // For a normal sale, the card amount may not exceed
                                                        // the remaining balance. For example, with 50.00
                                                        // pending, 50.00 passes and 50.01 is rejected by the
                                                        // message in the else branch below.
                                                        if (valorapagar <= Convert.ToDecimal(txtEfectivo.Text))
                                                            recorrerDT = true;
                                                        else
                                                            recorrerDT = false;
                                                    }
                                                    // The amount checks run before this test. An order
                                                    // missing its security code can therefore first show
                                                    // the minimum message or the proforma message, and
                                                    // it only gets the security-code message once its
                                                    // amount is acceptable.
                                                    if (confirmarpago)
                                                    {
                                                        // When false, the branch below shows the "must be
                                                        // less or equal to the remaining value" message and
                                                        // returns, with nothing recorded.
                                                        if (recorrerDT)
                                                        {
                                                            #region "VERIFICANDO SI LA PROFORMA CARGA PROMOCIONES"
                                                            // Card promotions are only evaluated when promotion
                                                            // data is already loaded for the sale. Otherwise
                                                            // aplicaPromocion is cleared and the payment is
                                                            // recorded as is.
                                                            if (dtDatosPromociones != null && dtDatosPromociones.Rows.Count > 0 && dsTablasPromociones.Tables.Count > 0)
                                                            {
                                                                //Aqui aplico las promociones
                                                                dsCondicionesSinTarjeta = dsCondiciones.Copy();
                                                                // Together with the copy just above, these lines set
                                                                // every *SinTarjeta field to the current live state.
                                                                // They are the base that the card's results are
                                                                // later laid over before it becomes the live state
                                                                // again.
                                                                dsPremiosSinTarjeta = dsPremios.Copy();
                                                                dtTablaResultadoPromocionSinTarjeta = dtTablaResultadoPromocion.Copy();
                                                                dtPromocionesCumplidasSinTarjeta = dtPromocionesCumplidas.Copy();
                                                                dsPremios1SinTarjeta = dsPremios1.Copy();
                                                                dtPremiosSinTarjeta = dtPremios.Copy();
                                                                dtPremiosCupon_OSinTarjeta = dtPremiosCupon_O.Copy();
                                                                dtDatosPromocionesSinTarjeta = dtDatosPromociones.Copy();

                                                                // A second, separate snapshot of the same pre-card
                                                                // state. Neither the processor nor the merge touches
                                                                // these locals. They are only read at the end to
                                                                // reset the *SinTarjeta fields.
                                                                dsCondicionesAux = dsCondiciones.Copy();
                                                                dsPremiosAux = dsPremios.Copy();
                                                                dsPremios1Aux = dsPremios1.Copy();
                                                                dtTablaResultadoPromocionAux = dtTablaResultadoPromocion.Copy();
                                                                dtPromocionesCumplidasRespaldo = dtPromocionesCumplidas.Copy();
                                                                dtPremiosAux = dtPremios.Copy();
                                                                dtPremiosCupon_OAux = dtPremiosCupon_O.Copy();
                                                                dtDatosPromocionesAux = dtDatosPromociones.Copy();
                                                                // The rows are cleared so that the next call refills
                                                                // dtDatosPromociones with the promotions tied to the
                                                                // selected card's name only.
                                                                dtDatosPromociones.Rows.Clear();
                                                                // The combo's items must be DataRowView objects, as
                                                                // they are when it is bound to a DataTable or
                                                                // DataView. Any other item type makes this cast
                                                                // throw InvalidCastException.
                                                                DataRowView tarjetaSeleccionada = ((DataRowView)cboTarjeta.SelectedItem);
                                                                cargarDatosPromocionesTarjetaVoucherManual(tarjetaSeleccionada["nombre"].ToString());
                                                                DataTable dtIpServidor = null;
                                                                // The server address is looked up again on every
                                                                // card payment and passed to the processor below.
                                                                dtIpServidor = consultasGenerales.ObtenerIpServidor();
                                                                // Needs at least one row from ObtenerIpServidor. An
                                                                // empty table throws an IndexOutOfRangeException
                                                                // here.
                                                                string ipServidor = dtIpServidor.Rows[0]["ipServidor"].ToString();
                                                                // A fresh processor is created for each attempt and
                                                                // stored in the procesar field. It gets the card's
                                                                // dtDatosPromociones, the promotion tables, user,
                                                                // office and branch, and dgDetalle by reference.
                                                                procesar = new Promociones.Clases.clsProcesarDatos(dtDatosPromociones, dsTablasPromociones, ipServidor, strUsuario, strOficina, strSucursal, ref dgDetalle);
                                                                // The invoice total is read from the text box, so it
                                                                // must hold a plain decimal at this point.
                                                                // decimal.Parse throws on empty text.
                                                                procesar.ValorFactura = decimal.Parse(txtTotalFactura.Text);
                                                                // ValorFacturaPVP is turned into text and parsed
                                                                // back. This only works while its string form is a
                                                                // valid decimal in the current culture.
                                                                procesar.ValorFacturaPVP = decimal.Parse(ValorFacturaPVP.ToString());
                                                                // When iniciarProceso returns false, nothing in this
                                                                // block runs. dsCondiciones, dsPremios and the
                                                                // result and met tables stay as they were, and
                                                                // aplicaPromocion is not changed.
                                                                bool btmp_procesado = procesar.iniciarProceso();
                                                                if (btmp_procesado) //se hizo el procesamiento de la Si proceso la promocion
                                                                {
                                                                    // Collects the ids held in lstPromCBUnica. If that
                                                                    // list is empty, the string stays "" and no filter
                                                                    // is applied.
                                                                    string strIDPromocionesCodBarraUnica = "";
                                                                    // Builds a comma-separated id list, for example
                                                                    // "4,7,9", for use inside a DataView IN(...) filter.
                                                                    // The ids are inserted unquoted, so they must be
                                                                    // numeric.
                                                                    for (i = 0; i < this.lstPromCBUnica.Count; i++)
                                                                    {
                                                                        // The first id is taken as is and every later one is
                                                                        // prefixed with a comma. For the list 4, 7, 9 this
                                                                        // gives "4,7,9" with no leading or trailing comma.
                                                                        if (strIDPromocionesCodBarraUnica == "")
                                                                            strIDPromocionesCodBarraUnica = this.lstPromCBUnica[i];
                                                                        else
                                                                            strIDPromocionesCodBarraUnica = strIDPromocionesCodBarraUnica + "," + this.lstPromCBUnica[i];
                                                                    }

                                                                    if (strIDPromocionesCodBarraUnica != "")
                                                                    {
                                                                        // When unique-barcode promotions exist, only those
                                                                        // are kept among the promotions the processor found
                                                                        // met.
                                                                        procesar.dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES IN(" + strIDPromocionesCodBarraUnica + ")";
                                                                        // ToTable keeps only the rows that pass the filter.
                                                                        // The processor's table then holds just those rows,
                                                                        // whatever filter its view has later.
                                                                        procesar.dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                                    }
                                                                    //Verificando Codigos de Barra
                                                                    dsCondiciones = procesar.dsCondiciones.Copy();
                                                                    // The processor's card results replace the live
                                                                    // fields here, including dsCondiciones on the line
                                                                    // above. The no-card versions survive only in the
                                                                    // *SinTarjeta fields and the Aux locals.
                                                                    dsPremios = procesar.dsPremios.Copy();
                                                                    dtTablaResultadoPromocion = procesar.dtTablaResultadoPromocion.Copy();
                                                                    dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.Copy();
                                                                    // idPromocionesSinTarjeta must be a comma-separated
                                                                    // list of numeric ids, or "" when the sale granted
                                                                    // none. With "" no filter is applied.
                                                                    if (idPromocionesSinTarjeta != "")
                                                                    {
                                                                        // Promotions already granted in the no-card sale are
                                                                        // removed, so the card does not grant them a second
                                                                        // time.
                                                                        dtPromocionesCumplidas.DefaultView.RowFilter = " idpromociones not in(" + idPromocionesSinTarjeta + ")";
                                                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                                    }
                                                                    // dsPremios1 and dtPromocionesCumplidasAux are kept
                                                                    // in step with the filtered state, because the
                                                                    // barcode loop below removes rejected promotions
                                                                    // from them as well.
                                                                    dsPremios1 = dsPremios.Copy();
                                                                    dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();

                                                                    // Starts as a table with no columns. It is passed to
                                                                    // the barcode checks even when no branch below fills
                                                                    // it.
                                                                    DataTable dtTablaFiltro = new DataTable();
                                                                    // With no met promotions left, the else branch at
                                                                    // the end clears aplicaPromocion, but only when the
                                                                    // no-card sale had none either.
                                                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                                                    {
                                                                        // Every branch below assigns tmpAplicaProm before
                                                                        // the test that follows, so it is never read unset.
                                                                        DialogResult tmpAplicaProm;
                                                                        // Previously accepted promotions skip the barcode
                                                                        // dialog. Only the barcode promotions recorded for
                                                                        // the no-card sale go into dtTablaFiltro. If that
                                                                        // list is empty, dtTablaFiltro stays an empty table.
                                                                        if (AplicaPromocion && promocionYESNO == DialogResult.Yes)
                                                                        {
                                                                            // The earlier Yes is reused, so the customer is not
                                                                            // asked again and no barcode dialog opens on this
                                                                            // path.
                                                                            tmpAplicaProm = DialogResult.Yes;
                                                                            // The id string is reused for a new list. It is
                                                                            // reset first, so the unique-barcode ids collected
                                                                            // above do not leak into this filter.
                                                                            strIDPromocionesCodBarraUnica = "";
                                                                            if (lstPromoCBSintarjeta.Count > 0)
                                                                            {
                                                                                // Same comma-joining as above, this time over the
                                                                                // barcode promotions recorded for the no-card sale,
                                                                                // for example "3,8".
                                                                                for (i = 0; i < lstPromoCBSintarjeta.Count; i++)
                                                                                {
                                                                                    if (strIDPromocionesCodBarraUnica == "")
                                                                                        strIDPromocionesCodBarraUnica = lstPromoCBSintarjeta[i];
                                                                                    else
                                                                                        strIDPromocionesCodBarraUnica = strIDPromocionesCodBarraUnica + "," + lstPromoCBSintarjeta[i];
                                                                                }
                                                                            }
                                                                            if (strIDPromocionesCodBarraUnica != "")
                                                                            {
                                                                                dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones in(" + strIDPromocionesCodBarraUnica + ")";
                                                                                // Only dtTablaFiltro receives the subset.
                                                                                // dtPromocionesCumplidas itself keeps every row,
                                                                                // although its DefaultView now carries this filter.
                                                                                dtTablaFiltro = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // Abort is treated as "ask for barcodes". Only
                                                                            // promotions flagged 'S' or 'E' for barcode
                                                                            // validation are shown in the dialog, and the
                                                                            // dialog's result decides whether the promotions
                                                                            // apply.
                                                                            if (promocionYESNO == DialogResult.Abort)
                                                                            {
                                                                                // The filter is set on the live table's default
                                                                                // view. The filtered copy is what the dialog shows,
                                                                                // while the full table is also handed over.
                                                                                dtPromocionesCumplidas.DefaultView.RowFilter = "pro_valida_codigo_barra='S' or pro_valida_codigo_barra='E'";
                                                                                dtTablaFiltro = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                                                // The dialog is modal. The code after ShowDialog
                                                                                // runs only once the user has closed it.
                                                                                frmIngresarCodigoBarra IngCode = new frmIngresarCodigoBarra(dtTablaFiltro, dtPromocionesCumplidas);
                                                                                IngCode.ShowDialog();
                                                                                // The dialog's own resultado field decides the
                                                                                // outcome, not the DialogResult returned by
                                                                                // ShowDialog.
                                                                                tmpAplicaProm = IngCode.resultado;
                                                                                if (tmpAplicaProm == DialogResult.Yes)
                                                                                    aplicaPromocion = true;
                                                                                // The dialog's version of the met table, holding
                                                                                // what was entered there, replaces the filter table.
                                                                                // That version is what
                                                                                // verificarPromocionesCodigoBarras checks next.
                                                                                dtTablaFiltro = IngCode.dtPromocionesCumplidas.Copy();
                                                                            }
                                                                            else
                                                                            {
                                                                                // Any other earlier answer means the customer
                                                                                // declined, so aplicaPromocion is cleared below.
                                                                                tmpAplicaProm = DialogResult.No;
                                                                            }
                                                                        }
                                                                        // On any answer other than Yes, none of the
                                                                        // filtering, merging or total recalculation below
                                                                        // runs, and aplicaPromocion is cleared.
                                                                        if (tmpAplicaProm == DialogResult.Yes)
                                                                        {
                                                                            //Validando condicion de codigo de barra
                                                                            List<String> lstPromErroneas = verificarPromocionesCodigoBarras(dtTablaFiltro);
                                                                            // The warning appears only when some barcodes failed
                                                                            // and gen.confirmarMensaje agrees for this filter
                                                                            // table. The failed promotions are removed in the
                                                                            // loop below either way.
                                                                            if (lstPromErroneas.Count > 0 && gen.confirmarMensaje(dtTablaFiltro))
                                                                            {
                                                                                // The message is informational only. It offers no
                                                                                // way to retry the barcodes before the failed
                                                                                // promotions are dropped.
                                                                                MessageBox.Show("Algunos códigos de barra ingresados no son los correctos.\nO no fueron ingresados.", "Promociones", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                                            }

                                                                            // Each rejected promotion is removed everywhere it
                                                                            // appears. That covers its PROMOCION_<id> tables in
                                                                            // the condition and prize sets and its rows in the
                                                                            // result and met tables. A removal missed in any one
                                                                            // place leaves that promotion partly applied.
                                                                            for (i = 0; i < lstPromErroneas.Count; i++)
                                                                            {
                                                                                //Eliminando promocion codigo barra
                                                                                if (dsCondiciones.Tables.Contains("PROMOCION_" + lstPromErroneas[i].ToString()))
                                                                                    dsCondiciones.Tables.Remove("PROMOCION_" + lstPromErroneas[i].ToString());

                                                                                // The Contains test comes before each Remove, so a
                                                                                // promotion with no prize table is simply skipped
                                                                                // there.
                                                                                if (dsPremios.Tables.Contains("PROMOCION_" + lstPromErroneas[i].ToString()))
                                                                                    dsPremios.Tables.Remove("PROMOCION_" + lstPromErroneas[i].ToString());

                                                                                // The filter holds one id at a time. For example,
                                                                                // "IDPROMOCIONES not in(7)" keeps every result row
                                                                                // except those of promotion 7, and the ids must be
                                                                                // numeric because they are not quoted.
                                                                                dtTablaResultadoPromocion.DefaultView.RowFilter = "IDPROMOCIONES not in(" + lstPromErroneas[i].ToString() + ")";
                                                                                // Rebuilding the table from the view makes the
                                                                                // removal real. Setting RowFilter alone would only
                                                                                // hide the rows from that view.
                                                                                dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                                                dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + lstPromErroneas[i].ToString() + ")";
                                                                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                                                                // dsPremios1 has its own PROMOCION_<id> tables and
                                                                                // needs the same removal as dsPremios. It was copied
                                                                                // from dsPremios before this loop.
                                                                                if (dsPremios1.Tables.Contains("PROMOCION_" + lstPromErroneas[i].ToString()))
                                                                                    dsPremios1.Tables.Remove("PROMOCION_" + lstPromErroneas[i].ToString());

                                                                                // The Aux met table is trimmed the same way, so it
                                                                                // matches dtPromocionesCumplidas after each rejected
                                                                                // id.
                                                                                dtPromocionesCumplidasAux.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + lstPromErroneas[i].ToString() + ")";
                                                                                dtPromocionesCumplidasAux = dtPromocionesCumplidasAux.DefaultView.ToTable().Copy();
                                                                            }

                                                                            // Builds the id list of lstPromocionSinPregunta, for
                                                                            // example "2,5". Those promotions are then taken out
                                                                            // of the met table.
                                                                            string strIDPromocionesCumplidas = "";
                                                                            for (i = 0; i < lstPromocionSinPregunta.Count; i++)
                                                                            {
                                                                                if (strIDPromocionesCumplidas == "")
                                                                                    strIDPromocionesCumplidas = lstPromocionSinPregunta[i].ToString();
                                                                                else
                                                                                    strIDPromocionesCumplidas = strIDPromocionesCumplidas + "," + lstPromocionSinPregunta[i].ToString();
                                                                            }
                                                                            if (lstPromocionSinPregunta.Count > 0 && strIDPromocionesCumplidas != "")
                                                                            {
                                                                                // Only dtPromocionesCumplidas is filtered here.
                                                                                // dsPremios, dsPremios1 and
                                                                                // dtPromocionesCumplidasAux keep these promotions.
                                                                                dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + strIDPromocionesCumplidas + ")";
                                                                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable();
                                                                            }

                                                                            // Prizes and discounts are only recomputed if some
                                                                            // promotion survived, and only when the customer
                                                                            // passes verificarClientePromociones.
                                                                            if (dtPromocionesCumplidas.Rows.Count > 0)
                                                                            {
                                                                                // promoMet receives the current prize set, the met
                                                                                // table and whether this is a discount card before
                                                                                // the customer check runs.
                                                                                promoMet.DsPremios = dsPremios;
                                                                                promoMet.DtPromocionesCumplidas = dtPromocionesCumplidas;
                                                                                promoMet.esTarjetaDescuento = EsTarjeta;
                                                                                // The check runs with the customer's id number,
                                                                                // cedulaCliente. When it returns false, the coupon
                                                                                // update, merge and total recalculation below are
                                                                                // all skipped, and aplicaPromocion is not changed
                                                                                // here.
                                                                                if (promoMet.verificarClientePromociones(cedulaCliente))
                                                                                {
                                                                                    // promoMet's version of the met table replaces the
                                                                                    // local one, so any rows the customer check removed
                                                                                    // are gone from here on.
                                                                                    dtPromocionesCumplidas = promoMet.dtPromocionesCumplidas.Copy();
                                                                                    // Runs before the coupon marks are changed and the
                                                                                    // discount tables are emptied. The order must stay
                                                                                    // that way.
                                                                                    prepararTablasPremiosCupon();
                                                                                    // Coupon marks 'C' are turned into 'S' so that the
                                                                                    // articles count as already holding a coupon once
                                                                                    // the card promotions apply.
                                                                                    for (i = 0; i < dtArticulosCupon.Rows.Count; i++)
                                                                                    {
                                                                                        // The mark is compared as text, so only an exact
                                                                                        // uppercase "C" is converted.
                                                                                        if (dtArticulosCupon.Rows[i]["TieneCupon"].ToString() == "C")
                                                                                        {
                                                                                            dtArticulosCupon.Rows[i]["TieneCupon"] = "S";
                                                                                        }
                                                                                    }
                                                                                    // The discount tables are emptied before the totals
                                                                                    // are rebuilt from the merged data, so earlier
                                                                                    // discount rows are not counted twice.
                                                                                    dtDescuentosTabla.Rows.Clear();
                                                                                    dtDescuentosTabla2.Rows.Clear();
                                                                                    // The prize copy and the Aux met table are
                                                                                    // resynchronised after promoMet's changes, before
                                                                                    // the merge.
                                                                                    dsPremios1 = dsPremios.Copy();
                                                                                    dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();

                                                                                    //Uniendo las condiciones cumplidas con las de la venta sin tarjeta
                                                                                    for (i = 0; i < dsCondiciones.Tables.Count; i++)
                                                                                    {
                                                                                        try
                                                                                        {
                                                                                            // A condition table replaces the no-card version
                                                                                            // only if at least one of its rows has
                                                                                            // RESULTADO='V'. Any exception, for example a table
                                                                                            // without a RESULTADO column, skips that table
                                                                                            // silently.
                                                                                            dtCondicionAux = dsCondiciones.Tables[i].Copy();
                                                                                            // For example, a condition table whose rows read
                                                                                            // RESULTADO 'F' and 'V' passes. A table where every
                                                                                            // row is 'F' leaves the no-card version in place.
                                                                                            dtCondicionAux.DefaultView.RowFilter = "RESULTADO='V'";
                                                                                            dtCondicionAux = dtCondicionAux.DefaultView.ToTable();
                                                                                            if (dtCondicionAux.Rows.Count > 0)
                                                                                            {
                                                                                                // The copy keeps the original table's name, and that
                                                                                                // name is the key for the replacement in the no-card
                                                                                                // set.
                                                                                                tabla = dtCondicionAux.TableName;
                                                                                                // A DataSet cannot hold two tables with the same
                                                                                                // name. The old table is removed first so that Add
                                                                                                // does not throw DuplicateNameException.
                                                                                                if (dsCondicionesSinTarjeta.Tables.Contains(tabla))
                                                                                                    dsCondicionesSinTarjeta.Tables.Remove(tabla);
                                                                                                // A copy is added because a DataTable that already
                                                                                                // belongs to dsCondiciones cannot be added to a
                                                                                                // second DataSet.
                                                                                                dsCondicionesSinTarjeta.Tables.Add(dsCondiciones.Tables[i].Copy());
                                                                                            }
                                                                                        }
                                                                                        catch (Exception ex)
                                                                                        {

                                                                                        }
                                                                                    }

                                                                                    // Every prize table from the card run overwrites the
                                                                                    // table of the same name in the no-card set, whether
                                                                                    // or not it was met.
                                                                                    for (i = 0; i < dsPremios.Tables.Count; i++)
                                                                                    {
                                                                                        // Same replace-by-name pattern as the conditions,
                                                                                        // but there is no RESULTADO filter.
                                                                                        tabla = dsPremios.Tables[i].TableName;
                                                                                        if (dsPremiosSinTarjeta.Tables.Contains(tabla))
                                                                                            dsPremiosSinTarjeta.Tables.Remove(tabla);
                                                                                        // The Copy is needed for the same reason: the
                                                                                        // original table still belongs to dsPremios.
                                                                                        dsPremiosSinTarjeta.Tables.Add(dsPremios.Tables[i].Copy());
                                                                                    }

                                                                                    // If the no-card result table was never given a
                                                                                    // schema, it takes the card result's schema with no
                                                                                    // rows, so that ImportRow has matching columns.
                                                                                    if (!dtTablaResultadoPromocionSinTarjeta.Columns.Contains("IdPromociones"))
                                                                                    {
                                                                                        dtTablaResultadoPromocionSinTarjeta = dtTablaResultadoPromocion.Copy();
                                                                                        dtTablaResultadoPromocionSinTarjeta.Rows.Clear();
                                                                                    }
                                                                                    // Result rows are appended without checking for an
                                                                                    // existing IdPromociones, unlike the met-promotion
                                                                                    // rows below.
                                                                                    for (i = 0; i < dtTablaResultadoPromocion.Rows.Count; i++)
                                                                                    {
                                                                                        // ImportRow copies values into the no-card table's
                                                                                        // columns by name. This is why that table was given
                                                                                        // the card result's schema above when it had none.
                                                                                        dtTablaResultadoPromocionSinTarjeta.ImportRow(dtTablaResultadoPromocion.Rows[i]);
                                                                                    }

                                                                                    // Same schema rule as above, this time keyed on the
                                                                                    // IDPROMOCIONES column of the met table.
                                                                                    if (!dtPromocionesCumplidasSinTarjeta.Columns.Contains("IDPROMOCIONES"))
                                                                                    {
                                                                                        dtPromocionesCumplidasSinTarjeta = dtPromocionesCumplidas.Copy();
                                                                                        dtPromocionesCumplidasSinTarjeta.Rows.Clear();
                                                                                    }
                                                                                    // Each met promotion is added once. A row is
                                                                                    // imported only if its IDPROMOCIONES is not already
                                                                                    // present in the no-card table.
                                                                                    for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                                                    {
                                                                                        // The id is inserted unquoted, for example
                                                                                        // "IDPROMOCIONES=7", so it must be numeric. The
                                                                                        // filter is rewritten on every pass of the loop.
                                                                                        dtPromocionesCumplidasSinTarjeta.DefaultView.RowFilter = "IDPROMOCIONES=" + dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString();
                                                                                        DataTable dtExistente = dtPromocionesCumplidasSinTarjeta.DefaultView.ToTable().Copy();
                                                                                        // A row is imported only when the filter found no
                                                                                        // existing row with that id, so ids already granted
                                                                                        // without the card stay single.
                                                                                        if (dtExistente.Rows.Count == 0)
                                                                                            dtPromocionesCumplidasSinTarjeta.ImportRow(dtPromocionesCumplidas.Rows[i]);
                                                                                    }

                                                                                    // The merged no-card+card state becomes the live
                                                                                    // promotion state of the sale. dtPremios and
                                                                                    // dtPremiosCupon_O go back to their pre-card copies.
                                                                                    dsCondiciones = dsCondicionesSinTarjeta.Copy();
                                                                                    dsPremios = dsPremiosSinTarjeta.Copy();
                                                                                    dtTablaResultadoPromocion = dtTablaResultadoPromocionSinTarjeta.Copy();
                                                                                    dtPromocionesCumplidas = dtPromocionesCumplidasSinTarjeta.Copy();
                                                                                    // dsPremios1 and the Aux met table follow the merged
                                                                                    // state, so later code sees the same promotions in
                                                                                    // all copies.
                                                                                    dsPremios1 = dsPremios.Copy();
                                                                                    dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();
                                                                                    dtPremios = dtPremiosSinTarjeta.Copy();
                                                                                    dtPremiosCupon_O = dtPremiosCupon_OSinTarjeta.Copy();

                                                                                    // The *SinTarjeta fields are restored from the
                                                                                    // untouched *Aux copies. Another card payment then
                                                                                    // merges again from the no-card state instead of
                                                                                    // from a state that already includes this card.
                                                                                    dsCondicionesSinTarjeta = dsCondicionesAux.Copy();
                                                                                    // These resets use the Aux locals taken before the
                                                                                    // processor ran, not the merged tables.
                                                                                    dsPremiosSinTarjeta = dsPremiosAux.Copy();
                                                                                    dtTablaResultadoPromocionSinTarjeta = dtTablaResultadoPromocionAux.Copy();
                                                                                    dtPromocionesCumplidasSinTarjeta = dtPromocionesCumplidasRespaldo.Copy();
                                                                                    dtPremiosSinTarjeta = dtPremiosAux.Copy();
                                                                                    dtPremiosCupon_OSinTarjeta = dtPremiosCupon_OAux.Copy();

                                                                                    //Recalculando totales
                                                                                    clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                                                                                    // regresarTotales recomputes from the detail grid
                                                                                    // with IVA1, and total takes its ValorTotal before
                                                                                    // any card, retention or extra amount is applied.
                                                                                    total = clsDistrDesc.ValorTotal;
                                                                                    // The card-related recalculation and the retention
                                                                                    // run only when the price list is not locked and the
                                                                                    // card panel is active. Rental invoices always
                                                                                    // recompute the retention.
                                                                                    if (!listaprecio && pTarjetas.Enabled)
                                                                                    {
                                                                                        // aplicret and desdeTarjeta are set before
                                                                                        // calcularchequetar runs. desdeTarjeta is set back
                                                                                        // to false further down, before the second
                                                                                        // calcularchequetar call.
                                                                                        aplicret = false;
                                                                                        desdeTarjeta = true;
                                                                                        calcularchequetar();
                                                                                        // Runs after calcularchequetar, so the retention is
                                                                                        // worked out on the values that call leaves behind.
                                                                                        calcularretencion(true);
                                                                                    }
                                                                                    if (es_factura_alquiler.Equals("SI"))
                                                                                        calcularretencion(true);
                                                                                    // Runs before the new total is written to
                                                                                    // txtTotalFactura.
                                                                                    ver_premiosPromociones();
                                                                                    // Rounds half away from zero, so a total plus extra
                                                                                    // of 10.125 becomes 10.13 instead of banker's 10.12.
                                                                                    txtTotalFactura.Text = Math.Round(total + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();
                                                                                    // The second Math.Round uses its default midpoint
                                                                                    // mode, which rounds to even, and keeps 4 decimals.
                                                                                    // For example, 100.00 − 2.5 gives 97.5.
                                                                                    if (EsCalravex)
                                                                                        txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();

                                                                                    // Payments already stored in dtFormasPago are summed
                                                                                    // from their valor_pagado column. Each value must
                                                                                    // parse as a decimal.
                                                                                    decimal totalPagado = 0;
                                                                                    // Remaining balance = new invoice total − sum of
                                                                                    // valor_pagado of the payments already recorded. For
                                                                                    // example, 120.00 − (50.00 + 20.00) = 50.00.
                                                                                    for (int j = 0; j < dtFormasPago.Rows.Count; j++)
                                                                                        totalPagado += Convert.ToDecimal(dtFormasPago.Rows[j]["valor_pagado"].ToString());
                                                                                    txtEfectivo.Text = (Convert.ToDecimal(txtTotalFactura.Text) - totalPagado).ToString();
                                                                                    // The total without the extra amount. For example,
                                                                                    // 105.00 with an extra of 5.00 gives 100.00.
                                                                                    decimal valorSinExtra = decimal.Parse(txtTotalFactura.Text);
                                                                                    valorSinExtra -= valorExtra;
                                                                                    if (txtEfectivo.Text != "")
                                                                                    {
                                                                                        // The card amount is read back from its text box,
                                                                                        // which the earlier checks required to be a positive
                                                                                        // decimal.
                                                                                        valorTarAnt = decimal.Parse(txtvalortarjeta.Text);
                                                                                        valorNuevo = valorTarAnt - valorcobrado;
                                                                                        txtvalortarjeta.Text = valorNuevo.ToString();
                                                                                    }
                                                                                    // Set true just before the test, so the dialog
                                                                                    // condition depends only on totalDescuento and
                                                                                    // valorAnteriorDescuento.
                                                                                    esClienteEspecifico = true;
                                                                                    // The discount breakdown dialog is shown only when a
                                                                                    // positive discount differs from the one shown last
                                                                                    // time. Remembering the value stops it from
                                                                                    // reappearing for the same amount.
                                                                                    if (totalDescuento > 0 && esClienteEspecifico && totalDescuento != valorAnteriorDescuento)
                                                                                    {
                                                                                        // The rounded value is the one stored as the last
                                                                                        // shown discount. A later total that rounds to the
                                                                                        // same cents will not reopen the dialog.
                                                                                        totalDescuento = Math.Round(totalDescuento, 2, MidpointRounding.AwayFromZero);
                                                                                        // The dialog lists dtDescuentosTabla as it stands
                                                                                        // after the recalculation above. It is modal, so
                                                                                        // recording waits until it closes.
                                                                                        frmVerPromocionesDescuento verDescuentos = new frmVerPromocionesDescuento(dtDescuentosTabla);
                                                                                        verDescuentos.ShowDialog();
                                                                                        valorAnteriorDescuento = totalDescuento;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                                if (dtPromocionesCumplidasSinTarjeta == null || dtPromocionesCumplidasSinTarjeta.Rows.Count == 0)
                                                                                    aplicaPromocion = false;
                                                                        }
                                                                        else
                                                                            aplicaPromocion = false;
                                                                    }
                                                                    else
                                                                        if (dtPromocionesCumplidasSinTarjeta == null || dtPromocionesCumplidasSinTarjeta.Rows.Count == 0)
                                                                            aplicaPromocion = false;
                                                                }
                                                            }
                                                            else
                                                                aplicaPromocion = false;
                                                            #endregion
                                                            //Cambiando valores
                                                            valorapagar = decimal.Parse(txtvalortarjeta.Text);
                                                            // The card amount on the line above is reread from
                                                            // the text box, because the promotion recalculation
                                                            // may have rewritten it. listaprecio becomes true
                                                            // here, so on a later call the guarded card
                                                            // recalculation is skipped unless other code clears
                                                            // the flag.
                                                            desdeTarjeta = false;
                                                            listaprecio = true;
                                                            // Runs with desdeTarjeta false, which is unlike the
                                                            // call inside the promotion block.
                                                            calcularchequetar();
                                                            // valorTarjeta keeps the recorded card amount as a
                                                            // decimal for other parts of the form.
                                                            valorTarjeta = Convert.ToDecimal(txtvalortarjeta.Text);
                                                            // The corporate and agreement panels are locked once
                                                            // the first payment of the sale is a card.
                                                            if (dgFormasPago.Rows.Count == 0)
                                                            {
                                                                // The check runs before this payment is added to the
                                                                // grid, so a Count of 0 means the card is the sale's
                                                                // first payment.
                                                                pCorporativo.Enabled = false;
                                                                pConvenio.Enabled = false;
                                                            }

                                                            // The grid row shows the card name and the amount
                                                            // text exactly as typed in the boxes.
                                                            fila[0] = cboTarjeta.Text;
                                                            fila[1] = txtvalortarjeta.Text;
                                                            // tabtarcredito fills the third grid column.
                                                            // dtFormasPago gets 0 in the same slot.
                                                            fila[2] = tabtarcredito;
                                                            // The row id is the previous grid row's gvdatos + 1,
                                                            // or 1 for the first payment. The same id goes to
                                                            // dtDatosFP as IDFILA, which ties the detail row to
                                                            // the grid row.
                                                            if (dgFormasPago.Rows.Count > 0)
                                                                fila[3] = Convert.ToInt32(dgFormasPago.Rows[dgFormasPago.Rows.Count -
                                                                1].Cells["gvdatos"].Value) + 1;
                                                            else
                                                                fila[3] = 1;
                                                            //carga en la tabla forma de pago
                                                            dgFormasPago.Rows.Add(fila);
                                                            // The same array is reused for the grid and the
                                                            // table. Column 2 is set to 0 after the grid row is
                                                            // added, so dtFormasPago stores 0 where the grid row
                                                            // keeps tabtarcredito.
                                                            fila[2] = 0;
                                                            // dtFormasPago must accept four values in the same
                                                            // order as the grid row. The valor_pagado summed
                                                            // during the recalculation is read from this table.
                                                            dtFormasPago.Rows.Add(fila);
                                                            // New balance = previous balance − card amount,
                                                            // shown with 2 decimals. For example, 50.00 − 30.00
                                                            // leaves 20.00.
                                                            valorapagar = Convert.ToDecimal(txtEfectivo.Text) - valorapagar;
                                                            // Math.Round(decimal, 2) uses its default rounding
                                                            // to even. For example, a balance of 20.005 shows as
                                                            // 20.00.
                                                            txtEfectivo.Text = Math.Round(valorapagar, 2).ToString();
                                                            //carga en la tabla tarjeta                  
                                                            DataRow datoTar = dtTar.NewRow();
                                                            // The values are text from the controls. The DataRow
                                                            // converts them to each column's type, and it throws
                                                            // if a value does not fit.
                                                            datoTar["valor"] = txtvalortarjeta.Text;
                                                            datoTar["novoucher"] = txtNoVoucher.Text;
                                                            // SelectedValue is read with ToString. It must not
                                                            // be null, which requires the combo to have a value
                                                            // member.
                                                            datoTar["idtarjeta"] = cboTarjeta.SelectedValue.ToString();
                                                            datoTar["tarjeta"] = cboTarjeta.Text;
                                                            //CONVENIOS
                                                            dtConvenios.DefaultView.RowFilter = "idtarjeta = '" + cboTarjeta.SelectedValue.ToString() + "'";
                                                            // The filter quotes the card id, for example
                                                            // "idtarjeta = '12'". At least one agreement row
                                                            // must match, because Rows[0] throws on an empty
                                                            // result, and with several matches only the first is
                                                            // used.
                                                            DataTable dtConvPromocionN = dtConvenios.DefaultView.ToTable();
                                                            datoTar["idformapago"] = dtConvPromocionN.Rows[0]["idformapago"].ToString();
                                                            datoTar["formapago"] = dtConvPromocionN.Rows[0]["descripcion"].ToString();
                                                            datoTar["abreviatura"] = dtConvPromocionN.Rows[0]["abreviatura"].ToString();
                                                            // Dates are stored as text in yyyy/MM/dd form in
                                                            // every record.
                                                            datoTar["validez"] = dtValidezTar.Value.ToString("yyyy/MM/dd");
                                                            // The full card number, as typed, goes into the card
                                                            // table.
                                                            datoTar["notarjeta"] = txtTarjetaManual.Text;
                                                            datoTar["autorizacion"] = txtAutorizacionTar.Text;
                                                            datoTar["nolote"] = txtLoteTar.Text;
                                                            datoTar["telefono"] = txtTelefonoTar.Text;
                                                            // Even if dtTar has just been reset by
                                                            // schemaTARJETA, this row is added to it before the
                                                            // detail and audit rows are written.
                                                            dtTar.Rows.Add(datoTar);

                                                            //carga en el datatable Datos FP
                                                            DataRow rowFP = dtDatosFP.NewRow();
                                                            // "TAR" and CUENTA "MANUAL" mark this detail row as
                                                            // a manually keyed card payment. The cheque and
                                                            // retention fields stay empty strings.
                                                            rowFP["ABREVIATURA"] = "TAR";
                                                            // NOMBREFP holds the card's display text. The
                                                            // issuing bank and the short name come from the
                                                            // selected card's own row further down.
                                                            rowFP["NOMBREFP"] = cboTarjeta.Text;
                                                            rowFP["VALOR"] = txtvalortarjeta.Text;
                                                            rowFP["NOVOUCHER"] = txtNoVoucher.Text;
                                                            rowFP["VALIDEZ"] = dtValidezTar.Value.ToString("yyyy/MM/dd");
                                                            rowFP["NOTARJETA"] = txtTarjetaManual.Text;
                                                            rowFP["AUTORIZACION"] = txtAutorizacionTar.Text;
                                                            rowFP["TELEFONO"] = txtTelefonoTar.Text;
                                                            rowFP["LOTE"] = txtLoteTar.Text;
                                                            rowFP["NORETENCION"] = "";
                                                            rowFP["TIPORETENCION"] = "";
                                                            rowFP["NOCHEQUE"] = "";
                                                            // banco_emisor is read from the DataRow behind the
                                                            // selected combo item. The bound table must
                                                            // therefore have this column, like the other columns
                                                            // read from that row.
                                                            rowFP["CODIGOBANCO"] = ((DataRowView)cboTarjeta.SelectedItem).Row["banco_emisor"].ToString();
                                                            rowFP["CUENTA"] = "MANUAL";
                                                            rowFP["AUTMATRIZ"] = "";
                                                            rowFP["DEDUCIBLE"] = "";
                                                            rowFP["COPAGO"] = "";
                                                            rowFP["RECARGO"] = "";
                                                            rowFP["DSCADICIONAL"] = "";
                                                            rowFP["NOMBRECORTO"] = ((DataRowView)cboTarjeta.SelectedItem).Row["codigo_alterno"].ToString();
                                                            // Uses the same id as the grid row's gvdatos cell,
                                                            // for example 3 when the grid already ends at row 2.
                                                            rowFP["IDFILA"] = fila[3];
                                                            rowFP["IDEMISOR"] = ((DataRowView)cboTarjeta.SelectedItem).Row["tipo_idemisor"].ToString();
                                                            // The issuer id type and number come from the
                                                            // selected card's row, under the column names
                                                            // tipo_idemisor and numero_idemisor.
                                                            rowFP["NOEMISOR"] = ((DataRowView)cboTarjeta.SelectedItem).Row["numero_idemisor"].ToString();
                                                            // An empty term is saved as "0".
                                                            rowFP["PLAZOVENCIMIENTO"] = cboplazo.Text == string.Empty ? "0" : cboplazo.Text;
                                                            // This value comes from the card row's own tarjeta
                                                            // column and can differ from the combo's display
                                                            // text stored in NOMBREFP.
                                                            rowFP["TARJETA"] = ((DataRowView)cboTarjeta.SelectedItem).Row["tarjeta"].ToString();
                                                            // A credit type must be selected in the combo. An
                                                            // empty text is rejected earlier, but SelectedItem
                                                            // is what is read here.
                                                            rowFP["TIPOCREDITO"] = ((DataRowView)cbotipocredito.SelectedItem).Row["tipo_credito"].ToString();
                                                            // The detail row is added only after every column is
                                                            // set. A missing column name above would throw
                                                            // before anything is added here.
                                                            dtDatosFP.Rows.Add(rowFP);

                                                            //carga en el datatable auditoria sd
                                                            DataRow rowSD = sd_tar_aut.NewRow();
                                                            // The audit row is filled by position, not by column
                                                            // name. sd_tar_aut must have at least 13 columns in
                                                            // this exact order.
                                                            rowSD[0] = txtvalortarjeta.Text;
                                                            // Outside orders the security code is not required,
                                                            // so this slot can hold an empty string.
                                                            rowSD[1] = txt_SDSeguridad.Text;
                                                            rowSD[2] = cboBancoTar.Text;
                                                            rowSD[3] = cboTarjeta.Text;
                                                            rowSD[4] = cbotipocredito.Text;
                                                            rowSD[5] = cboplazo.Text;
                                                            rowSD[6] = txtTarjetaManual.Text;
                                                            rowSD[7] = dtValidezTar.Value.ToString("yyyy/MM/dd");
                                                            rowSD[8] = txtTelefonoTar.Text;
                                                            // The tax bases and VAT are copied as label text, so
                                                            // they keep whatever display format the labels show.
                                                            rowSD[9] = lblbase0.Text;
                                                            rowSD[10] = lblbase12.Text;
                                                            rowSD[11] = lbliva.Text;
                                                            rowSD[12] = lblminimotarjeta.Text;

                                                            // The audit row is added last. Its failure therefore
                                                            // comes after the grid, dtFormasPago, dtTar and
                                                            // dtDatosFP have already received this payment.
                                                            try
                                                            {
                                                                // Adding to sd_tar_aut fails when one of its
                                                                // constraints rejects the row, which the message
                                                                // reports as a repeated card number. The form then
                                                                // closes, even though the payment was already added
                                                                // to the other tables above.
                                                                sd_tar_aut.Rows.Add(rowSD);
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                MessageBox.Show("El número de la tarjeta ya fue ingresado, por favor ingrese nuevamente la forma de pago");
                                                                // Close does not end this method. The lines after
                                                                // the catch still run, clearing the card inputs and
                                                                // locking note-of-credit payment.
                                                                this.Close();
                                                            }

                                                            // The card inputs are cleared, and note-of-credit
                                                            // payment is locked once a card has been recorded.
                                                            borrarTarjetas();
                                                            // pagoTarCheque records that a card or cheque
                                                            // payment has been made in this sale.
                                                            pagoTarCheque = true;
                                                            pNotasCredito.Enabled = false;
                                                            // The return skips the generic "fill every field"
                                                            // message at the end of the method.
                                                            return;
                                                        }
                                                        else
                                                        {
                                                            // Reached for a normal sale whose card amount is
                                                            // above the balance. For example, 50.01 against
                                                            // 50.00 pending shows this with the balance in
                                                            // brackets.
                                                            MessageBox.Show("El valor a cancelar debe ser menor o igual al valor restante [" + txtEfectivo.Text + "]...", "Información...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                            return;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Reached only for an order with an empty security
                                                        // code whose amount already passed the checks above.
                                                        MessageBox.Show("Ingrese el Codigo de Seguridad de la Tarjeta", "Información...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                    else
                        MessageBox.Show("El número de Tarjeta debe ser mayor a 13 dígitos", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                // Zero or negative amounts are rejected before any other field is looked at.
                MessageBox.Show("El valor a cancelar debe ser mayor que cero...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // This return also skips the generic message, so a non-positive amount shows only
                // one message.
                return;
            }
            // Reached only when one of the nested checks fails without showing its own message: an
            // empty voucher, authorization, lot or phone, no card selected, an expired validity
            // date, an empty credit type or an empty term. It is also reached after the
            // card-length message, so the user then sees both messages.
            MessageBox.Show("Por favor ingrese todos los campos necesarios antes de proceder a cancelar...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
